namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Counts for a customer purge, one per related table, plus how many branches are touched.
/// </summary>
public class PurgaReceptoresPreviewDTO
{
    public int TotalReceptores { get; set; }
    public int ReceptorBalances { get; set; }
    public int ReceptorCxc { get; set; }
    public int ReceptorNotas { get; set; }
    public int ReceptorTelefonos { get; set; }
    public int ReceptorRecibos { get; set; }
    public int ReceptorSuscripciones { get; set; }
    public int ReceptorOtrosValores { get; set; }
    public int Facturas { get; set; }
    public int FacturaProformas { get; set; }
    public int DevolucionesCliente { get; set; }
    public int Descuentos { get; set; }
    public int Encomiendas { get; set; }
    public int JalvofenEquipos { get; set; }
    public int SucursalesAfectadas { get; set; }
}

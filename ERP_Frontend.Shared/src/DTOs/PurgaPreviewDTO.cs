namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Representa el resumen de datos historicos afectados por la purga de inventario.
/// </summary>
public class PurgaPreviewDTO
{
    /// <summary>
    /// Counts of the records the purge would remove, one per affected table, shown before the purge
    /// runs.
    /// </summary>
    public int TotalProductos { get; set; }
    public int ProductoPrecios { get; set; }
    public int ProductoImpuestos { get; set; }
    public int ProductoLineaPaquetes { get; set; }
    public int ProductoEquivalencias { get; set; }
    public int BitacoraExistencias { get; set; }
    public int AjusteDetalles { get; set; }
    public int DetalleFacturas { get; set; }
    public int DetalleFacturaCompras { get; set; }
    public int DetalleEncomiendas { get; set; }
    public int FacturaProformas { get; set; }
    public int Descuentos { get; set; }
    public int PeltatiaClienteProductos { get; set; }
    public int PeltatiaDocumentoDetalles { get; set; }
    public int PeltatiaInfos { get; set; }
}

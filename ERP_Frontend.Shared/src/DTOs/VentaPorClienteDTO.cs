namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Sales totals for one receiver, in the currency given by NombreMoneda.
/// </summary>
public class VentaPorClienteDTO
{
    public string? NombreMoneda { get; set; }
    
    public string? SimboloMoneda { get; set; }
    
    public string? R_Identificacion_Numero { get; set; }
    
    public string? R_Nombre { get; set; }
    
    public decimal Subtotal { get; set; }

    public decimal TotalDescuentos { get; set; }

    public decimal TotalImpuesto { get; set; }

    public decimal TotalComprobante { get; set; }
}

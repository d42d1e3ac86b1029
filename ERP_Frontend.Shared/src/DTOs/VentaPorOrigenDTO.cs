namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Sales totals for one document origin, in one currency.
/// </summary>
public class VentaPorOrigenDTO
{
    public string? NombreMoneda { get; set; }
    
    public string? SimboloMoneda { get; set; }
    
    public int? IdOrigenDocumento { get; set; }
    
    public string? NombreOrigen { get; set; }

    public string? NumeroConsecutivo { get; set; }

    public decimal Subtotal { get; set; }

    public decimal TotalDescuentos { get; set; }

    public decimal TotalImpuesto { get; set; }

    public decimal TotalComprobante { get; set; }
}

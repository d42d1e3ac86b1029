using System;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Sales totals for one sale type, in one currency.
/// </summary>
public class VentaPorTipoVentaDTO
{
    public string? NombreMoneda { get; set; }
    
    public string? SimboloMoneda { get; set; }
    
    public int? IdTipoVenta { get; set; }
    
    public string? NombreTipoVenta { get; set; }

    public string? NumeroConsecutivo { get; set; }

    public decimal Subtotal { get; set; }

    public decimal TotalDescuentos { get; set; }

    public decimal TotalImpuesto { get; set; }

    public decimal TotalComprobante { get; set; }

    public DateTime FechaEmision { get; set; }
}

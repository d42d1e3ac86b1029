using System;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Sales summary for a taxpayer, user, branch or terminal. Each id is nullable when its grouping is
/// not used.
/// </summary>
public class VentaDTO
{
    public int? IdContribuyente { get; set; }

    public int? IdUsuario { get; set; }

    public string? NombreUsuario { get; set; }

    public string? IdSucursal { get; set; }
    
    public string? NombreSucursal { get; set; }
    
    public string? IdTerminal { get; set; }

    public string? NombreTerminal { get; set; }
    
    public decimal VentasContado { get; set; }

    public decimal VentasCredito { get; set; }

    public decimal Abonos { get; set; }

    /// <summary>
    /// Sent as a separate value, not computed here from the other amounts.
    /// </summary>
    public decimal Total { get; set; }

    /// <summary>
    /// Fecha mínima de emisión disponible para cruce en devoluciones (Factura normal)
    /// </summary>
    public DateTime? FechaEmision { get; set; }

    public string? NombreMoneda { get; set; }
    
    public string? SimboloMoneda { get; set; }
}

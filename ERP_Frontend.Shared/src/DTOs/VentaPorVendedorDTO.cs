namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Sales totals for one user, department and sale type.
/// </summary>
public class VentaPorVendedorDTO
{
    public string? NombreMoneda { get; set; }
    
    public string? SimboloMoneda { get; set; }

    public string? NombreDepartamento { get; set; }
    
    public int? CodigoDepartamento { get; set; }

    public string? IdTipoVenta { get; set; }
    
    public string? NombreTipoVenta { get; set; }

    public int? IdUsuario { get; set; }

    public string? NombreUsuario { get; set; }

    /// <summary>
    /// Only TotalComprobante is non-nullable. The other amounts may be absent.
    /// </summary>
    public decimal? Subtotal { get; set; }

    public decimal? TotalDescuentos { get; set; }

    public decimal? TotalImpuesto { get; set; }

    public decimal TotalComprobante { get; set; }
}

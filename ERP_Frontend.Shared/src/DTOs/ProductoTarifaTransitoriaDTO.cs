namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Product row with its price and applied tax rate, as code, description and percentage.
/// </summary>
public class ProductoTarifaTransitoriaDTO
{
    public long IdProducto { get; set; }
    public string Codigo { get; set; } = string.Empty;
    public string Detalle { get; set; } = string.Empty;
    public decimal PrecioUnitario { get; set; }
    public string IdTarifaImpuesto { get; set; } = string.Empty;
    public string DescripcionTarifa { get; set; } = string.Empty;
    public decimal PorcentajeTarifa { get; set; }
    public string IdTipoImpuesto { get; set; } = string.Empty;
}

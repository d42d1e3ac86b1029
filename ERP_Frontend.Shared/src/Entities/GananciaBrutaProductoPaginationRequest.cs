/*
 * Extends the paging request with optional product and supplier filters and an accepted-only flag
 * that starts true.
 */
namespace ERP_Frontend.Shared.Entities;

/// <summary>
/// Request para paginar el reporte de ganancia bruta por producto.
/// </summary>
public class GananciaBrutaProductoPaginationRequest : PaginationRequest
{
    public long? IdProducto { get; set; }
    public int? IdProveedor { get; set; }
    public bool SoloAceptados { get; set; } = true;
}

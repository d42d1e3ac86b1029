/*
 * One price tier of a product, identified by IdTipoPrecio, with its price, its price with tax and
 * a margin percentage.
 */
namespace ERP_Service.Model;

public partial class ProductoPrecio
{
    public int IdPrecio { get; set; }

    public long IdProducto { get; set; }

    public short IdTipoPrecio { get; set; }

    public decimal Precio { get; set; }

    public decimal PrecioConImpuesto { get; set; }

    public decimal UtilidadPorcentaje { get; set; }

    public virtual Producto IdProductoNavigation { get; set; } = null!;
}

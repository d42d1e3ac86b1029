using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.FilterBuilder;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

// -----------------------------------------------------------------------
// ProductoPrecio
// -----------------------------------------------------------------------
public class ProductoPrecio
{
    /// <summary>
    /// Price ids are caller-assigned, not generated.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int IdPrecio { get; set; }

    public long IdProducto { get; set; }

    [Column(TypeName = "decimal(18, 4)")]
    public decimal UtilidadPorcentaje { get; set; }

    [Column(TypeName = "decimal(18, 4)")]
    public decimal Precio { get; set; }

    /// <summary>
    /// Same short type as Receptor.IdTipoPrecio, which lets a customer's price type be matched to a
    /// row here.
    /// </summary>
    public short IdTipoPrecio { get; set; }

    /// <summary>
    /// Two decimals here against four in Precio, so 10.12345 is kept as 10.1235 in Precio but 10.12
    /// with tax.
    /// </summary>
    [Column(TypeName = "decimal(16, 2)")]
    public decimal PrecioConImpuesto { get; set; }

    [Column(TypeName = "decimal(18, 4)")]
    public decimal MargenPorcentaje { get; set; }

    [ForeignKey("IdProducto")]
    [InverseProperty("ProductoPrecios")]
    public virtual Producto IdProductoNavigation { get; set; } = null!;
}

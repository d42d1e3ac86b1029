using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.FilterBuilder;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

[Table("ProductoLineaPaquete")]
public class ProductoLineaPaquete
{
    /// <summary>
    /// The only identity key in these entities: the database assigns it, so leave it 0 on insert.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int IdProductoLineaPaquete { get; set; }

    /// <summary>
    /// Both ids point to Producto: IdProducto is the bundle and IdProductoLinea is the component,
    /// with one navigation for each.
    /// </summary>
    public long IdProducto { get; set; }

    public long IdProductoLinea { get; set; }

    /// <summary>
    /// Three decimals allow fractional quantities such as 0.125 units per bundle.
    /// </summary>
    [Column(TypeName = "decimal(18, 3)")]
    public decimal Cantidad { get; set; }

    [Column(TypeName = "decimal(18, 4)")]
    public decimal PrecioUnitarioConImpuestos { get; set; }

    [StringLength(13)]
    [Unicode(false)]
    public string? CodigoCabys { get; set; }

    [StringLength(2)]
    [Unicode(false)]
    public string? IdTarifaImpuesto { get; set; }

    [Column(TypeName = "decimal(5, 4)")]
    public decimal? FactorIva { get; set; }

    [StringLength(15)]
    [Unicode(false)]
    public string? UnidadMedida { get; set; }

    /// <summary>
    /// Not stored; an in-memory flag only, always false on load.
    /// </summary>
    [NotMapped]
    public bool Eliminado { get; set; } = false;

    // --- Navegaciones opcionales ---

    [ForeignKey("IdProducto")]
    [InverseProperty("ProductoLineaPaqueteIdProductoNavigations")]
    public virtual Producto? IdProductoNavigation { get; set; }

    [ForeignKey("IdProductoLinea")]
    [InverseProperty("ProductoLineaPaqueteIdProductoLineaNavigations")]
    public virtual Producto? IdProductoLineaNavigation { get; set; }
}

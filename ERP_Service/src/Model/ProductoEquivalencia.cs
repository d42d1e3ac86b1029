using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.FilterBuilder;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

// -----------------------------------------------------------------------
// ProductoEquivalencia
// -----------------------------------------------------------------------
public class ProductoEquivalencia
{
    /// <summary>
    /// Caller-assigned 64-bit key; the database does not generate it.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public long IdProductoEquivalencias { get; set; }

    /// <summary>
    /// Both product ids are nullable, and only IdProducto has a navigation, so
    /// IdProductoEquivalente is a bare value with no enforced link here.
    /// </summary>
    public long? IdProducto { get; set; }

    public long? IdProductoEquivalente { get; set; }

    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string? Codigo { get; set; } = null!;

    [StringLength(50)]
    [Unicode(false)]
    public string? Detalle { get; set; }

    [ForeignKey("IdProducto")]
    [InverseProperty("ProductoEquivalenciaIdProductoNavigations")]
    public virtual Producto? IdProductoNavigation { get; set; }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.FilterBuilder;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

// -----------------------------------------------------------------------
// ProductoPresentacion
// -----------------------------------------------------------------------
public class ProductoPresentacion
{
    /// <summary>
    /// Caller-assigned key; the database does not generate it.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public long IdProductoPresentacion { get; set; }

    public long IdProducto { get; set; }

    public int IdPresentacion { get; set; }

    /// <summary>
    /// Units per presentation, three decimals; for example 12.000 for a box of twelve.
    /// </summary>
    [Column(TypeName = "decimal(16,3)")]
    public decimal CantidadUnidades { get; set; }

    /// <summary>
    /// Five decimals; null means no override is set for this presentation.
    /// </summary>
    [Column(TypeName = "decimal(18,5)")]
    public decimal? PrecioOverride { get; set; }

    public bool Activo { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime FechaModifica { get; set; }

    [ForeignKey("IdProducto")]
    [InverseProperty("ProductoPresentacions")]
    public virtual Producto IdProductoNavigation { get; set; } = null!;

    /// <summary>
    /// No InverseProperty: PresentacionProducto has no collection back to these rows.
    /// </summary>
    [ForeignKey("IdPresentacion")]
    public virtual PresentacionProducto IdPresentacionNavigation { get; set; } = null!;
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.FilterBuilder;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

// -----------------------------------------------------------------------
// ProductoImpuesto
// -----------------------------------------------------------------------
public class ProductoImpuesto
{
    /// <summary>
    /// One half of a composite key with IdProducto; attribute keys alone do not set the order, so
    /// the model configuration must declare it.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [StringLength(2)]
    [Unicode(false)]
    public string IdTipoImpuesto { get; set; } = null!;

    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public long IdProducto { get; set; }

    /// <summary>
    /// Four decimals; values beyond that are rounded by the column.
    /// </summary>
    [Column(TypeName = "decimal(16, 4)")]
    public decimal Monto { get; set; }

    public bool Eliminado { get; set; }

    [StringLength(2)]
    [Unicode(false)]
    public string? IdTarifaImpuesto { get; set; }

    /// <summary>
    /// decimal(5, 4) allows values up to 9.9999, so a factor like 0.1300 fits but a percent like 13
    /// does not.
    /// </summary>
    [Column("FactorIVA", TypeName = "decimal(5, 4)")]
    public decimal? FactorIva { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? FechaModifica { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    [ForeignKey("IdProducto")]
    [InverseProperty("ProductoImpuestos")]
    public virtual Producto IdProductoNavigation { get; set; } = null!;
}

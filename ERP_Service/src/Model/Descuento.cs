using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// Discount rule for a taxpayer. The key is assigned by the caller; IdReceptor, IdProducto,
/// IdDepartamento and IdLinea are all optional.
/// </summary>
public class Descuento
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public long IdDescuento { get; set; }

    public int IdContribuyente { get; set; }

    [StringLength(80)]
    [Unicode(false)]
    public string Naturaleza { get; set; }

    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string IdOrigenDescuento { get; set; } = null!;

    [Required]
    [StringLength(2)]
    [Unicode(false)]
    public string IdTipoDescuento { get; set; } = null!;

    public int? IdReceptor { get; set; }

    public long? IdProducto { get; set; }

    public int? IdDepartamento { get; set; }

    public int? IdLinea { get; set; }

    /// <summary>
    /// decimal(5,2) holds at most 999.99, so 12.5 is stored as 12.50.
    /// </summary>
    [Column(TypeName = "decimal(5, 2)")]
    public decimal PorcentajeDescuento { get; set; }

    public DateOnly FechaInicio { get; set; }

    /// <summary>
    /// Null means the rule has no end date.
    /// </summary>
    public DateOnly? FechaFin { get; set; }

    /// <summary>
    /// Activo and Eliminado are nullable, so null must be read as distinct from false.
    /// </summary>
    public bool? Activo { get; set; }

    public int IdUsuario { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    public int? IdUsuarioModifica { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? FechaModifica { get; set; }

    public bool? Eliminado { get; set; }
}

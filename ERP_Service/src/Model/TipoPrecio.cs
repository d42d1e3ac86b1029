using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;
[Table("TipoPrecio")]
public class TipoPrecio
{
    /// <summary>
    /// Not database-generated. The caller picks the id, a short to match Terminal.IdTipoPrecio.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public short IdTipoPrecio { get; set; }

    [StringLength(30)]
    [Unicode(false)]
    public string? Nombre { get; set; }

    public short? Prioridad { get; set; }

    /// <summary>
    /// Only new instances start active. This initializer sets no database default.
    /// </summary>
    public bool Activo { get; set; } = true;

    public int? IdContribuyente { get; set; }

    [StringLength(3)]
    [Unicode(false)]
    public string? IdSucursal { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? FechaRegistro { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? FechaModifica { get; set; }
}

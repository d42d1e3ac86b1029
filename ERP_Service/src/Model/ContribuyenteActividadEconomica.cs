using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// Links a taxpayer to an economic activity code. The composite key allows each code only once per
/// taxpayer; removal is flagged with Eliminado, not by deleting the row.
/// </summary>
[Table("ContribuyenteActividadEconomica")]
[PrimaryKey("IdContribuyente", "IdActividadEconomica")]
public class ContribuyenteActividadEconomica
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int IdContribuyente { get; set; }

    [Key]
    [StringLength(6)]
    [Unicode(false)]
    public string IdActividadEconomica { get; set; } = null!;

    /// <summary>
    /// Nothing in this model limits how many rows per taxpayer are marked principal.
    /// </summary>
    public bool ActividadPrincipal { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    public bool Eliminado { get; set; }

    [ForeignKey("IdContribuyente")]
    [InverseProperty("ContribuyenteActividadEconomicas")]
    public virtual Contribuyente IdContribuyenteNavigation { get; set; } = null!;
}

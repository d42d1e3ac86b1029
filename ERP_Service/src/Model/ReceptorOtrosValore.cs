using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.FilterBuilder;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// Explicit table name because the class name lacks the trailing s the table has.
/// </summary>
[Table("ReceptorOtrosValores")]
public class ReceptorOtrosValore
{
    /// <summary>
    /// Caller-assigned key; the database does not generate it.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int IdReceptorOtrosValores { get; set; }

    public int IdReceptor { get; set; }

    [Required]
    [StringLength(60)]
    [Unicode(false)]
    public string Nombre { get; set; } = null!;

    public bool Requerido { get; set; }

    /// <summary>
    /// This column lacks Unicode(false), so unlike its neighbours it maps to a Unicode string type.
    /// </summary>
    [Required]
    [StringLength(2)]
    public string IdTipoCampo { get; set; } = null!;

    /// <summary>
    /// Column name NombreXML differs in case from the property name.
    /// </summary>
    [Required]
    [Column("NombreXML")]
    [StringLength(500)]
    [Unicode(false)]
    public string NombreXml { get; set; } = null!;

    [StringLength(500)]
    [Unicode(false)]
    public string? ValorPredeterminado { get; set; }

    [ForeignKey("IdReceptor")]
    [InverseProperty("ReceptorOtrosValores")]
    public virtual Receptor IdReceptorNavigation { get; set; } = null!;
}

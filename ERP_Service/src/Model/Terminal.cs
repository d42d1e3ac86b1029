using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// A terminal code is unique only within one branch of one contribuyente.
/// </summary>
[PrimaryKey(nameof(IdContribuyente), nameof(IdSucursal), nameof(IdTerminal))]
[Table("Terminal")]
public class Terminal
{
    [Key]
    public int IdContribuyente { get; set; }

    [Key]
    [StringLength(3)]
    [Unicode(false)]
    public string IdSucursal { get; set; } = null!;

    [Key]
    [StringLength(5)]
    [Unicode(false)]
    public string IdTerminal { get; set; } = null!;

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Nombre { get; set; } = null!;

    /// <summary>
    /// Same type as TipoPrecio.IdTipoPrecio, but no navigation is declared, so the model adds no
    /// constraint between them.
    /// </summary>
    public short? IdTipoPrecio { get; set; }

    public int? IdOrigenDocumento { get; set; }

    [StringLength(2)]
    [Unicode(false)]
    public string? IdTipoDocumentoDefecto { get; set; }

    public bool? SustituyeTabPorEnter { get; set; }

    public bool? BuscaProdTiempoReal { get; set; }

    public bool? BuscaClientTiempoReal { get; set; }

    [Column("UsaDatafonoBN")]
    public bool? UsaDatafonoBn { get; set; }

    [Column("BNDatafonoId")]
    [StringLength(10)]
    [Unicode(false)]
    public string? BndatafonoId { get; set; }

    public bool? BloqueaSelectorTipoPrecio { get; set; }

    public bool EsTactil { get; set; }

    public int? MaxDocumentosEnCurso { get; set; }

    [StringLength(10)]
    [Unicode(false)]
    public string? FormatoImpresion { get; set; }

    /// <summary>
    /// These names must follow the key order declared on Sucursal, or EF pairs the wrong columns.
    /// </summary>
    [ForeignKey("IdContribuyente, IdSucursal")]
    [InverseProperty("Terminals")]
    public virtual Sucursal Sucursal { get; set; } = null!;
}

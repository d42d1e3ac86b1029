using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ERP_Frontend.Shared.FilterBuilder;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

// -----------------------------------------------------------------------
// PresentacionProducto — clave simple
// -----------------------------------------------------------------------
public class PresentacionProducto
{
    /// <summary>
    /// Presentation catalog keyed by a caller-supplied id; nothing here generates it.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int IdPresentacion { get; set; }

    public int IdContribuyente { get; set; }

    /// <summary>
    /// Required and capped at 50 single-byte characters, as the column is declared non-Unicode.
    /// </summary>
    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Nombre { get; set; } = null!;

    [StringLength(10)]
    [Unicode(false)]
    public string? Codigo { get; set; }

    [Required]
    [StringLength(3)]
    [Unicode(false)]
    public string? IdSucursal { get; set; }

    [StringLength(100)]
    [Unicode(false)]
    public string? Descripcion { get; set; }

    public bool Activo { get; set; }
}

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

/// <summary>
/// Many-to-many link between taxpayers and users, with per-link admin flag and quick-access code.
/// </summary>
[Table("ContribuyenteUsuario")]
[PrimaryKey("IdContribuyente", "IdUsuario")]
public class ContribuyenteUsuario
{
    /// <summary>
    /// Composite key (IdContribuyente, IdUsuario): a user can be linked to a given taxpayer only
    /// once.
    /// </summary>
    [Key]
    public int IdContribuyente { get; set; }

    [Key]
    public int IdUsuario { get; set; }

    public bool Administrador { get; set; }

    [StringLength(50)]
    [Unicode(false)]
    public string CodigoAccesoRapido { get; set; }

    [ForeignKey("IdContribuyente")]
    [InverseProperty("ContribuyenteUsuarios")]
    public virtual Contribuyente IdContribuyenteNavigation { get; set; } = null!;

    [ForeignKey("IdUsuario")]
    [InverseProperty("ContribuyenteUsuarios")]
    public virtual Usuario IdUsuarioNavigation { get; set; } = null!;
}

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Model;

[Table("Usuario")]
public class Usuario
{
    /// <summary>
    /// The database does not generate this id. The caller must assign a unique one before insert,
    /// and a duplicate fails on save.
    /// </summary>
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    public int IdUsuario { get; set; }

    [Required]
    [StringLength(20)]
    [Unicode(false)]
    public string Cedula { get; set; } = null!;

    [Required]
    [StringLength(80)]
    [Unicode(false)]
    public string Nombre { get; set; } = null!;

    [Required]
    [StringLength(50)]
    [Unicode(false)]
    public string Correo { get; set; } = null!;

    [Required]
    [StringLength(200)]
    [Unicode(false)]
    public string Contrasena { get; set; } = null!;

    public bool IsContribuyente { get; set; }

    public bool IsContador { get; set; }

    public bool IsAdministrador { get; set; }

    /// <summary>
    /// Nullable, so the link to Contribuyente is optional and a user can exist without one.
    /// </summary>
    public int? IdContribuyente { get; set; }

    /// <summary>
    /// Not nullable. If it is never set, DateTime.MinValue is what gets saved.
    /// </summary>
    [Column(TypeName = "datetime")]
    public DateTime FechaRegistro { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? UltimoLogin { get; set; }

    public bool Estado { get; set; }

    public bool IsEmpleado { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? FechaModifica { get; set; }

    public bool Terminos { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? TerminosFecha { get; set; }

    [Column("TerminosIP")]
    [StringLength(20)]
    [Unicode(false)]
    public string? TerminosIp { get; set; }

    public bool ImpresionTexto { get; set; }

    [Column(TypeName = "datetime")]
    public DateTime? UltimoCambioContrasena { get; set; }

    [StringLength(25)]
    [Unicode(false)]
    public string? Codigo { get; set; }

    /// <summary>
    /// The column name differs in case from the property, so hand-written queries must use the
    /// column name.
    /// </summary>
    [Column("fbclid")]
    [StringLength(100)]
    [Unicode(false)]
    public string? Fbclid { get; set; }

    public int? IdReferido { get; set; }

    [ForeignKey("IdContribuyente")]
    [InverseProperty("Usuarios")]
    public virtual Contribuyente? IdContribuyenteNavigation { get; set; }

    /// <summary>
    /// Filled through UsuarioAcceso.IdUsuarioNavigation, which joins on IdUsuario.
    /// </summary>
    [InverseProperty("IdUsuarioNavigation")]
    public virtual ICollection<UsuarioAcceso> UsuarioAccesos { get; set; } = new List<UsuarioAcceso>();

    [InverseProperty("IdUsuarioNavigation")]
    public virtual ICollection<ContribuyenteUsuario> ContribuyenteUsuarios { get; set; } = new List<ContribuyenteUsuario>();

}

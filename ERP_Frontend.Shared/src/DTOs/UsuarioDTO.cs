using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Account data of a user. Access settings travel in Acceso.
/// </summary>
public class UsuarioDTO
{
    public int IdUsuario { get; set; }

    [Required(ErrorMessage = "Campo requerido")]
    public string Cedula { get; set; } = null!;

    [Required(ErrorMessage = "Campo requerido")]
    public string Nombre { get; set; } = null!;

    [Required(ErrorMessage = "Campo requerido")]
    [EmailAddress(ErrorMessage = "No es una dirección de correo válido")]
    public string Correo { get; set; } = null!;

    /// <summary>
    /// Nullable, so a user can be sent without a password.
    /// </summary>
    public string? Contrasena { get; set; } = null!;

    public int IdContribuyente { get; set; }

    public bool IsContribuyente { get; set; }

    public bool IsContador { get; set; }

    public bool IsAdministrador { get; set; }

    public DateTime FechaRegistro { get; set; }

    public DateTime? UltimoLogin { get; set; }

    public bool Estado { get; set; }

    public bool IsEmpleado { get; set; }

    public DateTime? FechaModifica { get; set; }

    public bool Terminos { get; set; }

    public DateTime? TerminosFecha { get; set; }

    public string? TerminosIp { get; set; }

    public bool ImpresionTexto { get; set; }

    public DateTime? UltimoCambioContrasena { get; set; }

    public string? Codigo { get; set; }

    public string? Fbclid { get; set; }

    public int? IdReferido { get; set; }

    public bool ModoDark { get; set; }

    /// <summary>
    /// Never serialised to JSON, so it is lost on a round trip.
    /// </summary>
    [JsonIgnore]
    public virtual ContribuyenteDTO Contribuyente { get; set; } = null!;

    public UsuarioAccesoDTO? Acceso { get; set; }

    public ContribuyenteAdministracionDTO? ContribuyenteAdministracion { get; set; }

    public string? CodigoAccesoRapido { get; set; }

    /// <summary>
    /// Excluded from JSON, so these values exist only inside the process that sets them.
    /// </summary>
    [JsonIgnore]
    public bool IsServicioLocal { get; set; }

    [JsonIgnore]
    public int? IdServicioLocal { get; set; }

    /// <summary>
    /// Shows only the ids, with no personal data.
    /// </summary>
    public override string ToString()
    {
        return $" IdUsuario : {IdUsuario}|| IdContribuyente: {IdContribuyente} ";
    }

    /// <summary>
    /// Zero or negative means the user has not been saved or identified yet.
    /// </summary>
    public bool HasValidId()
    {
        return IdUsuario > 0;
    }

}

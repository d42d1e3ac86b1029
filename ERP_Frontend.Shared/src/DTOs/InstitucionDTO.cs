using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Reference catalogue of institutions, keyed by a two-character code.
/// </summary>
public class InstitucionDTO
{
    [StringLength(2)]
    public string IdInstitucion { get; set; } = null!;

    [StringLength(250)]
    public string Nombre { get; set; } = null!;
}

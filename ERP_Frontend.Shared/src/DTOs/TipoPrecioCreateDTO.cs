using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoPrecioCreateDTO
{
    /// <summary>
    /// Only the name is sent on create. Required rejects null and empty strings.
    /// </summary>
    [Required]
    [StringLength(30)]
    public string Nombre { get; set; } = string.Empty;
}

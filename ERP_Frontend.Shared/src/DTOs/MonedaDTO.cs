using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Currency catalogue, keyed by a three-character code.
/// </summary>
public class MonedaDTO
{
    [StringLength(3)]
    public string IdMoneda { get; set; } = null!;

    [StringLength(50)]
    public string Nombre { get; set; } = null!;
}

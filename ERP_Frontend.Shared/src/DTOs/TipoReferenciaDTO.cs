using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoReferenciaDTO
{
    /// <summary>
    /// Two-character reference code that serves as the key.
    /// </summary>
    [Key]
    [StringLength(2)]
    public string Codigo { get; set; } = null!;

    [StringLength(60)]
    public string Nombre { get; set; } = null!;

    /// <summary>
    /// Nullable so that Required rejects a missing value, while false still passes validation.
    /// </summary>
    [Required]
    public bool? Estado { get; set; }
}

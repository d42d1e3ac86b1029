using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoCampoDTO
{
    /// <summary>
    /// Two-character catalog code that serves as the key.
    /// </summary>
    [Key]
    [StringLength(2)]
    public string IdTipoCampo { get; set; } = null!;

    [StringLength(40)]
    public string Nombre { get; set; } = null!;

    [StringLength(200)]
    public string? Descripcion { get; set; }
}

using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoDescuentoDTO
{
    /// <summary>
    /// Two-character key for a discount type.
    /// </summary>
    [Key]
    [StringLength(2)]
    public string IdTipoDescuento { get; set; } = null!;

    [StringLength(80)]
    public string Nombre { get; set; } = null!;
}

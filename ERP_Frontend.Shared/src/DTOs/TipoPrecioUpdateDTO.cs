using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoPrecioUpdateDTO
{
    /// <summary>
    /// Identifies the price type to rename. Only Nombre is updated through this contract.
    /// </summary>
    public short IdTipoPrecio { get; set; }

    [Required]
    [StringLength(30)]
    public string Nombre { get; set; } = string.Empty;
}

using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoExoneracionDTO
{
    /// <summary>
    /// Two-character key for a tax exemption type.
    /// </summary>
    [Key]
    [StringLength(2)]
    public string IdTipoExoneracion { get; set; } = null!;

    [StringLength(100)]
    public string Nombre { get; set; } = null!;
}

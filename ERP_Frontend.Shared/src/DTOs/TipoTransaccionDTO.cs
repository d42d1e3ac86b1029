using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoTransaccionDTO
{
    /// <summary>
    /// Two-character transaction type code.
    /// </summary>
    [StringLength(2)]
    public string IdTipoTransaccion { get; set; } = null!;

    [StringLength(100)]
    public string Descripcion { get; set; } = null!;
}

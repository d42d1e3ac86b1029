using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoIvacobradoFabricaDTO
{
    /// <summary>
    /// Two-character code. Its name can run to 250 characters.
    /// </summary>
    [StringLength(2)]
    public string IdTipoIvacobradoFabrica { get; set; } = null!;

    [StringLength(250)]
    public string Nombre { get; set; } = null!;
}

using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoTelefonoDTO
{
    /// <summary>
    /// Phone type catalog entry with a numeric key.
    /// </summary>
    public int IdTipoTelefono { get; set; }

    [StringLength(20)]
    public string Nombre { get; set; } = null!;
}

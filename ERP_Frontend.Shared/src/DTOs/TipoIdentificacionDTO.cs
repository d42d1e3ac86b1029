namespace ERP_Frontend.Shared.DTOs;

public partial class TipoIdentificacionDTO
{
    /// <summary>
    /// Code of an identification type, with no length limit declared here.
    /// </summary>
    public string IdTipoIdentificacion { get; set; } = null!;

    public string Nombre { get; set; } = null!;
}

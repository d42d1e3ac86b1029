namespace ERP_Frontend.Shared.DTOs;

public partial class TipoVentaDTO
{
    /// <summary>
    /// Sale type code, with no length limit declared here.
    /// </summary>
    public string IdTipoVenta { get; set; } = null!;

    public string Nombre { get; set; } = null!;
}

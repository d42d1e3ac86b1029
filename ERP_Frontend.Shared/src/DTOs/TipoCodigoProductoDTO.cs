using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoCodigoProductoDTO
{
    /// <summary>
    /// Code that identifies a product code type, with no length limit declared here.
    /// </summary>
    public string IdTipoCodigoProducto { get; set; } = null!;

    [StringLength(45)]
    public string Nombre { get; set; } = null!;
}

using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoDocumentoReferenciaDTO
{
    /// <summary>
    /// Two-character key for a reference document type.
    /// </summary>
    [Key]
    [StringLength(2)]
    public string IdTipoDocumentoReferencia { get; set; } = null!;

    [StringLength(80)]
    public string Nombre { get; set; } = null!;
}

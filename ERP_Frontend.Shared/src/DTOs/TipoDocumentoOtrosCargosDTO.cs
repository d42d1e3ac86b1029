using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoDocumentoOtrosCargosDTO
{
    /// <summary>
    /// Two-character key for a document type used for other charges.
    /// </summary>
    [Key]
    [StringLength(2)]
    public string IdTipoDocumento { get; set; } = null!;

    [StringLength(80)]
    public string Descripcion { get; set; } = null!;
}

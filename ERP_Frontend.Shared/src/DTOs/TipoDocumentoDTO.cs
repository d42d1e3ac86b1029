using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs;

public partial class TipoDocumentoDTO
{
    /// <summary>
    /// Code of a document type. Proforma marks whether this type is a proforma document.
    /// </summary>
    public string IdTipoDocumento { get; set; } = null!;

    public string Nombre { get; set; } = null!;

    public bool Proforma { get; set; }
}

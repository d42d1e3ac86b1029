using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Code attached to a proforma line. The composite key is proforma, line and type.
/// </summary>
public class DetalleFacturaProformaCodigoDTO
{
    [Key]
    public long IdFacturaProforma { get; set; }
    [Key]
    public short NumeroLinea { get; set; }
    [Key]
    [StringLength(2)]
    public string Tipo { get; set; } = null;
    [StringLength(20)]
    public string Codigo { get; set; } = null;
}

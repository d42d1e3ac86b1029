using ERP_Frontend.Shared.UI.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// A discount tied to a proforma invoice instead of a regular invoice.
/// </summary>
public class FacturaProformaDescuentoDTO : DescuentoDocumento
{
    [Key]
    public int IdFacturaProformaDescuento { get; set; }
    public long IdFacturaProforma { get; set; }
}

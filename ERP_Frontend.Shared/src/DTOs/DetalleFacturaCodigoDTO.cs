using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// One product code of a given Tipo for an invoice line. The key is invoice, line and type.
/// </summary>
public class DetalleFacturaCodigoDTO
{
    [Key]
    public long IdFactura { get; set; }

    [Key]
    public short NumeroLinea { get; set; }

    [Key]
    [StringLength(2)]
    public string? Tipo { get; set; } = null!;

    [StringLength(20)]
    public string? Codigo { get; set; } = null!;
}

using ERP_Frontend.Shared.UI.Interfaces;
using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Uses a composite key of invoice id plus charge id. RemoveIds zeroes both parts.
/// </summary>
public class FacturaOtrosCargosDTO : DocumentoOtrosCargos
{
    [Key]
    public long IdFactura { get; set; }
    [Key]
    public int IdFacturaOtrosCargos { get; set; }

}

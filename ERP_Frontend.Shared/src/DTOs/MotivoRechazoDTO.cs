/*
 * Holds the tax authority's answer for one invoice: a state code, when it answered and the message
 * detail, each of them optional.
 */
namespace ERP_Frontend.Shared.DTOs;

public class MotivoRechazoDTO
{
    public long IdFactura { get; set; }
    public string Consecutivo { get; set; } = string.Empty;
    public string? IndEstado { get; set; }
    public DateTime? FechaRespuesta { get; set; }
    public string? DetalleMensaje { get; set; }
}

/*
 * Reports the outcome of removing one receivable, with its invoice, consecutive number and a
 * message.
 */
namespace ERP_Frontend.Shared.DTOs;

public class EliminarCxcResultadoDTO
{
    public int IdCuentaPorCobrar { get; set; }
    public long IdFactura { get; set; }
    public string Consecutivo { get; set; } = string.Empty;
    public bool Exitoso { get; set; }
    public string Mensaje { get; set; } = string.Empty;
}

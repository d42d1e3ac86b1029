namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Resultado del envío de mensaje OTP por WhatsApp
/// </summary>
public class WhatsAppSendResultDTO
{
    /// <summary>
    /// CodigoEstado and RespuestaBody carry the response, and MensajeError explains a failure.
    /// </summary>
    public bool Exitoso { get; set; }
    public int CodigoEstado { get; set; }
    public string? RespuestaBody { get; set; }
    public string? MensajeError { get; set; }
}

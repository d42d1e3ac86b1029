using System;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Per-taxpayer settings, including the messaging credentials and the schedule for payment
/// reminders.
/// </summary>
public class PELTATIAInfoDTO
{
    public int IdPELTATIAInfo { get; set; }
    public int IdContribuyente { get; set; }
    public long IdProducto { get; set; }
    public string? NombreEmpresa { get; set; }
    public string? NombreCorto { get; set; }
    public string? Telefono { get; set; }
    public string? Correo { get; set; }
    public bool EnviarColaHacienda { get; set; }
    public bool ObtieneEstadoHacienda { get; set; }
    public int DuracionContrasena { get; set; }
    public long? IdProductoAnuncios { get; set; }
    public long? IdProductoAnunciosAnual { get; set; }
    public bool EnviaDocumentos { get; set; }

    // Campos WhatsApp
    public string? WhatsAppApiKey { get; set; }
    public string? WhatsAppApiUrl { get; set; }
    public bool HabilitaRecordatorioPago { get; set; }
    public string? PlantillaMensaje { get; set; }
    /// <summary>
    /// Time of day the reminder is sent; null means no time has been set.
    /// </summary>
    public TimeSpan? HoraEnvioRecordatorio { get; set; }
    public string? TelefonoAdminNotificacion { get; set; }
    public string? TextoAdicionalMensaje { get; set; }
}

/// <summary>
/// Client that has chosen not to receive payment reminders by messaging.
/// </summary>
public class ClienteOptOutDTO
{
    public int IdContribuyente { get; set; }
    public string? Nombre { get; set; }
    public string? IdentificacionNumero { get; set; }
    public string? WhatsAppCobro { get; set; }
}

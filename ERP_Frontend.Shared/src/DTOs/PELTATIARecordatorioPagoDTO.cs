using System;
using System.Collections.Generic;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Log entry for one reminder attempt, keeping the API response and status code even when the
/// attempt fails.
/// </summary>
public class PELTATIARecordatorioPagoDTO
{
    public int IdPELTATIARecordatorioPago { get; set; }
    public int IdContribuyenteCliente { get; set; }
    public string? NombreCliente { get; set; }
    public int IdPELTATIADocumento { get; set; }
    public string? NumeroTelefono { get; set; }
    public string? Mensaje { get; set; }
    public DateTime FechaEnvio { get; set; }
    public bool Exitoso { get; set; }
    public string? RespuestaApi { get; set; }
    /// <summary>
    /// Null when no HTTP status came back.
    /// </summary>
    public int? CodigoEstadoApi { get; set; }
    public string? MensajeError { get; set; }
    public decimal MontoNotaCobro { get; set; }
}

/// <summary>
/// Every criterion is optional; null leaves it unfiltered.
/// </summary>
public class PELTATIARecordatorioFiltroDTO
{
    public DateTime? FechaDesde { get; set; }
    public DateTime? FechaHasta { get; set; }
    public bool? Exitoso { get; set; }
    public int? IdContribuyenteCliente { get; set; }
}

/// <summary>
/// One client's batch of pending notes, grouped so a single message can cover them all.
/// </summary>
public class RecordatorioParaEnviarDTO
{
    public int IdContribuyenteCliente { get; set; }
    public string NombreCliente { get; set; } = string.Empty;
    public string? NumeroTelefono { get; set; }
    public List<NotaCobroPendienteDTO> NotasPendientes { get; set; } = new();
}

public class NotaCobroPendienteDTO
{
    public int IdPELTATIADocumento { get; set; }
    public decimal Monto { get; set; }
    public string? Moneda { get; set; }
    public DateTime FechaEmision { get; set; }
}

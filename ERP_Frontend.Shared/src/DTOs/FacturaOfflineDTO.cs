namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// Summary row for an invoice stored offline, including the last error recorded for it.
/// </summary>
public class FacturaOfflineDTO
{
    public long? IdFacturaOffline { get; set; }
    public DateTime? FechaEmision { get; set; }
    public string? RNombre { get; set; }
    public string? RIdentificacionNumero { get; set; }
    public decimal TotalComprobante { get; set; }
    public string? Moneda { get; set; }
    public string? UltimoError { get; set; }
}

/*
 * Lists one document rejected by the tax authority with its receiver, amount, currency and branch.
 * It also carries flags for whether inventory was reversed and whether a credit sale's receivable
 * is pending or voided.
 */
namespace ERP_Frontend.Shared.DTOs;

public class DocumentoRechazadoDTO
{
    public long IdFactura { get; set; }
    public string Consecutivo { get; set; } = string.Empty;
    public DateTime FechaEmision { get; set; }
    public string? IdReceptor { get; set; }
    public string? NombreReceptor { get; set; }
    public decimal Total { get; set; }
    public string? Moneda { get; set; }
    public string? SimboloMoneda { get; set; }

    public string TipoDocumento { get; set; } = string.Empty;
    public string IdTipoDocumento { get; set; } = string.Empty;
    public bool InventarioRevertido { get; set; }

    public string? Sucursal { get; set; }

    public bool EsCredito { get; set; }
    public bool TieneCxcPendiente { get; set; }
    /// <summary>
    /// Nullable together with SaldoCxc, so a document without a receivable can leave both empty.
    /// </summary>
    public int? IdCuentaPorCobrar { get; set; }
    public decimal? SaldoCxc { get; set; }
    public bool CxcAnulada { get; set; }
}

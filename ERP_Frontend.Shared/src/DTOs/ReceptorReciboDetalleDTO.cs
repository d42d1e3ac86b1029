using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs;

/// <summary>
/// One invoice line of a customer receipt, holding the balance before and after the payment.
/// </summary>
public class ReceptorReciboDetalleDTO
{
    [Key]
    public int IdReciboDetalle { get; set; }

    public int IdRecibo { get; set; }

    public int IdCuenta { get; set; }

    public decimal SaldoAnterior { get; set; }

    public decimal Abono { get; set; }

    public decimal? Intereses { get; set; }

    public decimal SaldoActual { get; set; }

    /// <summary>
    /// Stored as decimal, so it can hold fractional days.
    /// </summary>
    public decimal DiasInteresPago { get; set; }

    public string FacturaConsecutivo { get; set; }

    public long? IdFactura { get; set; }

    public decimal? PorcentajeDescuento { get; set; }

    public decimal? MontoDescuento { get; set; }
}

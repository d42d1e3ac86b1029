using System.ComponentModel.DataAnnotations;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// One invoice paid on a supplier receipt: opening balance, payment, interest and remaining
    /// balance.
    /// </summary>
    public class ProveedorReciboDetalleDTO
    {
        [Key]
        public int IdReciboDetalle { get; set; }

        public int IdRecibo { get; set; }

        /// <summary>
        /// Null when the line is not tied to an invoice.
        /// </summary>
        public long? IdFactura { get; set; }

        public decimal SaldoAnterior { get; set; }

        public decimal Abono { get; set; }

        public decimal? Intereses { get; set; }

        public decimal SaldoActual { get; set; }

        public int DiasInteresPago { get; set; }

        public int IdCuenta { get; set; }

        public string FacturaConsecutivo { get; set; }
    }
}

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Receivable account with client-side payment application; AbonoTotal and Cancela are kept in
    /// step by the setters below.
    /// </summary>
    public class CuentaPorCobrarDTO
    {
        private decimal _abono;
        private bool _cancela;
        private decimal _montoDescuento = 0;

        [Key]
        public int IdCuenta { get; set; }
        public int IdReceptor { get; set; }
        public long? IdFactura { get; set; }
        public int IdUsuario { get; set; }
        public DateOnly FechaVence { get; set; }
        public decimal MontoInicial { get; set; }
        public decimal SaldoActual { get; set; }
        public DateTime FechaRegistro { get; set; }
        public bool Eliminado { get; set; }
        [StringLength(20)]
        public string? ConsecutivoFactura { get; set; }
        public int? PlazoCredito { get; set; }
        [StringLength(50)]
        public string? Nota { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? FechaModifica { get; set; }
        public int? IdUsuarioModifica { get; set; }

        /// <summary>
        /// Principal portion of the payment, separate from AbonoIntereses.
        /// </summary>
        public decimal Abono { get; set; }

        // Este campo no se almacena en la DB. Incluye todo lo que se pagará en esta operación.
        private decimal saldoConDescuentoEIntereses  => (SaldoActual + Intereses - MontoDescuento)!;
        /// <summary>
        /// Reading returns the full payable amount while Cancela is set. Writing clamps to
        /// 0..(SaldoActual + Intereses - MontoDescuento) and sets Cancela when the clamp reaches
        /// that amount. Example: balance 100, interest 10, discount 5; setting 200 stores 105 and
        /// Cancela becomes true.
        /// </summary>
        public decimal AbonoTotal
        {
            get { return Cancela ? saldoConDescuentoEIntereses : _abono; }
            set
            {
                if (value > saldoConDescuentoEIntereses)
                    _abono = saldoConDescuentoEIntereses;
                else
                    _abono = value < 0 ? 0 : value;

                _cancela = _abono >= saldoConDescuentoEIntereses ? true : false;
            }
        }
        /// <summary>
        /// Setting Cancela directly does not touch _abono, so clearing it makes AbonoTotal return
        /// the last stored partial amount.
        /// </summary>
        public bool Cancela { get { return _cancela; } set { _cancela = value; } }
        public decimal Intereses { get; set; }
        public decimal AbonoIntereses { get; set; }
        public string? NombreCliente { get; set; }

        [JsonIgnore]
        public decimal? PorcentajeDescuento { get; set; }

        [JsonIgnore]
        public decimal MontoDescuento { get { return _montoDescuento; } set { _montoDescuento = value; } }

        /// <summary>
        /// Applies part of a running payment to this account and returns the change left for the
        /// next account. Interest is paid before principal. Example: balance 100, interest 10, no
        /// discount, amount 50 gives AbonoIntereses 10, Abono 40, return 0.
        /// </summary>
        public decimal AplicarAbono(decimal montoAplicar)
        {
            decimal saldoConDescuento = (SaldoActual - MontoDescuento);
            decimal abonosCalculados = montoAplicar;
            decimal vuelto;
            // Full payoff: the change is the amount minus (balance - discount + interest). Abono
            // records the whole SaldoActual even when a discount applies.
            if ((montoAplicar - (saldoConDescuento + Intereses)) >= 0)
            {//El monto es mas que suficiente para cancelar la cuenta actual. 
                Abono = SaldoActual;
                AbonoIntereses = Intereses;
                abonosCalculados -= saldoConDescuento + Intereses;
                Cancela = true;
            }
            else if (abonosCalculados > 0)
            {//El monto aun es mas que cero pero no suficiente para cancelar esta cuenta.
                AbonoIntereses = abonosCalculados >= Intereses ? Intereses : abonosCalculados;
                abonosCalculados -= AbonoIntereses;
                Abono = abonosCalculados >= SaldoActual ? SaldoActual : abonosCalculados;
                // Goes through the clamping setter, so Cancela is recomputed from the amount.
                AbonoTotal = montoAplicar;
                abonosCalculados = 0;
            }
            else
            {//El monto quedo en cero por abonos anteriores. Aqui todo debe de quedar en cero.
                // Zero or negative input leaves this account untouched, and the negative value
                // itself is returned as change.
                AbonoIntereses = 0;
                Abono = 0;
                AbonoTotal = 0;
            }
            vuelto = abonosCalculados;
            return vuelto;
        }
        [JsonIgnore]
        public decimal SaldoConIntereses { get { return SaldoActual + Intereses; } set { } }
    }
}

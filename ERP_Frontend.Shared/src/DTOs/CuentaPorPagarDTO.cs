using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Payable account; unlike receivables there is no interest or discount.
    /// </summary>
    public class CuentaPorPagarDTO
    {
        private decimal _abono;
        private bool _cancela;

        [Key]
        public int IdCuenta { get; set; }
        public int IdProveedor { get; set; }
        public long? IdFacturaCompra { get; set; }
        public int IdUsuario { get; set; }
        public DateOnly FechaVence { get; set; }
        [Column(TypeName = "decimal(18, 2)")]
        public decimal MontoInicial { get; set; }
        [Column(TypeName = "decimal(18, 2)")]
        public decimal SaldoActual { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime FechaRegistro { get; set; }
        public DateOnly FechaFactura { get; set; }
        public short Plazo { get; set; }
        public bool Eliminado { get; set; }
        [StringLength(30)]
        [MaxLength(30, ErrorMessage = "El número de factura no debe ser mayor a 30 caracteres.")]
        public string? NumeroFactura { get; set; } = null;

        /// <summary>
        /// Reading returns SaldoActual while Cancela is set. Writing clamps to 0..SaldoActual but
        /// never sets Cancela.
        /// </summary>
        public decimal Abono
        {
            get { return Cancela ? SaldoActual : _abono; }
            set
            {
                if (value > SaldoActual)
                    _abono = SaldoActual;
                else
                    _abono = value < 0 ? 0 : value;
            }
        }
        public bool Cancela { get { return _cancela; } set { _cancela = value; } }
        public string? NombreProveedor { get; set; }
    }
}

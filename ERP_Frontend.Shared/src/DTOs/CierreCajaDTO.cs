using ERP_Frontend.Shared.Extensions;
using System;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Totals for one register closing, by tax type, sale type and payment method.
    /// </summary>
    public class CierreCajaDTO
    {
        public int IdCierreCaja { get; set; }

        public int IdContribuyente { get; set; }

        public int IdUsuario { get; set; }

        public string? NombreContribuyente { get; set; }

        public string? NombreUsuario { get; set; }

        public string? IdSucursal { get; set; }

        public string? IdTerminal { get; set; }

        public decimal TotalGravado { get; set; }

        public decimal TotalExento { get; set; }

        /// <summary>
        /// The nullable totals may be absent, and readers must handle null separately from zero.
        /// </summary>
        public decimal? TotalNoSujeto { get; set; }

        public decimal? TotalOtrosCargos { get; set; }

        public decimal TotalDescuentos { get; set; }

        public decimal TotalImpuesto { get; set; }

        public decimal TotalComprobante { get; set; }

        public decimal VentasCredito { get; set; }

        public decimal VentasContado { get; set; }

        public decimal? TotalExonerado { get; set; }

        public decimal? TotalIvadevuelto { get; set; }

        public decimal Abono { get; set; }

        public decimal Intereses { get; set; }

        public decimal MontoRecibo { get; set; }

        public decimal TotalEfectivo { get; set; }

        public decimal TotalCheque { get; set; }

        public decimal TotalTarjeta { get; set; }

        public decimal TotalTransferencias { get; set; }

        public decimal TotalDevoluciones { get; set; }

        public decimal TotalExoneraciones { get; set; }

        public decimal TotalDolares { get; set; }

        public decimal? TotalRecaudadoPorTeceros { get; set; }
        public decimal? TotalSinpe { get; set; }
        public decimal? TotalPlataformaDigital { get; set; }
        public decimal? TotalOtros { get; set; }
        public decimal? TotalDevolucionesAplicadas { get; set; }

        // Totales de Movimientos de Efectivo
        public decimal TotalDepositos { get; set; }
        public decimal TotalRetiros { get; set; }
        /// <summary>
        /// Stored as sent; it is not computed here from deposits and withdrawals.
        /// </summary>
        public decimal DiferenciaMovimientos { get; set; }

        // Totales de Movimientos de Efectivo (Tarjeta)
        public decimal TotalDepositosTarjeta { get; set; }
        public decimal TotalRetirosTarjeta { get; set; }
        public decimal DiferenciaMovimientosTarjeta { get; set; }

        public decimal? TotalVueltoDevoluciones { get; set; }

        public DateTime? FechaDesde { get; set; }

        public DateTime? FechaHasta { get; set; }

        /// <summary>
        /// Stored as sent rather than derived from the totals above.
        /// </summary>
        public decimal TotalNeto { get; set; }

        public string TotalNetoString
        {
            // Always formatted from TotalNeto. The empty setter throws away any incoming value, so
            // deserialized text never overrides the number.
            get { return TotalNeto.ToMoney(); }
            set { }
        }

        public string TotalDolaresString
        {
            // Formatted with a dollar sign from TotalDolares; assigned values are discarded.
            get { return TotalDolares.ToMoney("$"); }
            set { }
        }

        public DateTime FechaRegistro { get; set; }

        public bool isValid { get; set; }

        public string? NombreSucursal { get; set; }

        public string? NombreTerminal { get; set; }

        public int? Consecutivo { get; set; }

        /// <summary>
        /// Total de medios de pago aceptado por método de pago efectivo
        /// Esta validación permite los valores en monedas extranjeras
        /// </summary>
        public decimal? TotalMediosPago { get; set; }

        /// <summary>
        /// Total de tarjeta de crédito procesadas por SOLVAVIO
        /// </summary>
        public decimal? EncTotalCredito { get; set; }   
        
        /// <summary>
        /// Total de tarjeta de débito procesadas por SOLVAVIO
        /// </summary>
        public decimal? EncTotalDestito { get; set; }

        /// <summary>
        /// Total de Puntos de Flotillas V-Power procesados por SOLVAVIO
        /// </summary>
        public decimal? EncTotalOficina { get; set; }

        /// <summary>
        /// Total procesado por SOLVAVIO
        /// </summary>
        public decimal? EncTotal { get; set; }

        /// <summary>
        /// Total de los productos combustibles en Solvavio en Colones
        /// </summary>
        public decimal? TotalSolvavioColones { get; set; }

        /// <summary>
        /// Total de los productos combustibles en Solvavio en Puntos
        /// </summary>
        public decimal? TotalSolvavioPuntos { get; set; }
    }
}

using System;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Cliente con inactividad detectada por ventas o por notas de cobro no pagadas.
    /// </summary>
    public class PELTATIAClienteInactivoDTO
    {
        /// <summary>
        /// A customer flagged as inactive either because of its sales or because of unpaid
        /// collection notes.
        /// </summary>
        public int IdContribuyente { get; set; }

        public string NombreCliente { get; set; } = string.Empty;

        public string IdentificacionNumero { get; set; } = string.Empty;

        /// <summary>
        /// Null when the customer has never been invoiced.
        /// </summary>
        public DateTime? UltimaFactura { get; set; }

        public int MesesSinFacturar { get; set; }

        /// <summary>
        /// NotasPendientesMonto is the total amount of these notes. Both are 0 when none are
        /// pending.
        /// </summary>
        public int NotasPendientesCount { get; set; }

        public decimal NotasPendientesMonto { get; set; }

        public DateTime? UltimaNotaCobro { get; set; }
    }
}

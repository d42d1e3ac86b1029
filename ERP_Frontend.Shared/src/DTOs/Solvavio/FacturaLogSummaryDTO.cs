using System;

namespace ERP_Frontend.Shared.DTOs.Solvavio
{
    /// <summary>
    /// Factura con al menos una operación Solvavio asociada.
    /// Se usa en la lista de búsqueda del backoffice para mostrar el resumen
    /// y permitir al admin clickear por las operaciones detalladas.
    /// </summary>
    public class FacturaLogSummaryDTO
    {
        /// <summary>
        /// A nullable date or total means the invoice did not provide that value.
        /// </summary>
        public long IdFactura { get; set; }
        public string NumeroConsecutivo { get; set; }
        public string Clave { get; set; }
        public DateTime? FechaEmision { get; set; }
        public string IdTipoDocumento { get; set; }
        /// <summary>
        /// Receiver identification and name taken from the invoice.
        /// </summary>
        public string RIdentificacionNumero { get; set; }
        public string RNombre { get; set; }
        public decimal? TotalComprobante { get; set; }
        public bool Anulada { get; set; }
    }
}

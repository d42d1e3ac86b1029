using System;

namespace ERP_Frontend.Shared.DTOs
{
    /// <summary>
    /// Header of a billing note; Estado false means pending and true means invoiced, per the
    /// filter's convention.
    /// </summary>
    public class PELTATIADocumentoDTO
    {
        public int IdPELTATIADocumento { get; set; }
        public int IdContribuyente { get; set; }
        public string? NombreContribuyente { get; set; }
        /// <summary>
        /// Null until the note has been turned into an invoice.
        /// </summary>
        public long? IdFactura { get; set; }
        public bool Estado { get; set; }
        public string? IdMoneda { get; set; }
        public string? NombreMoneda { get; set; }
        public DateTime FechaEmision { get; set; }
        public DateTime? FechaCancela { get; set; }
        public int CantidadDocumentos { get; set; }
        public decimal TotalDocumento { get; set; }
        public decimal TotalImpuesto { get; set; }
        public string? XInvoiceNum { get; set; }
    }
}

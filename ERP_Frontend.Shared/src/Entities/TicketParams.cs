/*
 * Groups ticket print options: boolean switches that start false, plus a signature label, document
 * text and terminal name.
 */
namespace ERP_Frontend.Shared.Entities
{
    /// <summary>
    /// Clase que contiene los parámetros del ticket
    /// </summary>
    public class TicketParams
    {
        public bool ShowDiscountInLine { get; set; }
        /// <summary>
        /// No initializer, so it is null unless set, unlike the flags.
        /// </summary>
        public string SignatureLabel { get; set; }
        public bool ShowTotalInDolars { get; set; } = false;
        public bool ShowBoxes { get; set; } = false;
        public bool ShowSpaceSignatureInCash { get; set; } = false;
        public bool ShowTerminalName { get; set; } = false;
        public string? textoDocumento { get; set; }
        public bool ShowProductCode { get; set; } = false;
        public string? NombreTerminal { get; set; }
    }
}

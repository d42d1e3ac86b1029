using ERP_Frontend.Shared.Entities;

namespace ERP_Frontend.Shared.DTOs
{
    public class PrintTicketRequest
    {
        public string? Html { get; set; }
        public string? Css { get; set; }
        /// <summary>
        /// tipoImpresion defaults to 1 unless the caller changes it.
        /// </summary>
        public int? tipoImpresion { get; set; } = 1;
        public int Copias { get; set; }
        /// <summary>
        /// Each document kind travels with its own parameter object; unused pairs stay null.
        /// </summary>
        public FacturaDTO? documento { get; set; }
        public TicketParams? ticketParams { get; set; }

        public ReceptorReciboDTO? reciboCxc { get; set; }
        public ReciboParams? reciboParams { get; set; }
        public EncomiendaDTO? encomienda { get; set; }
        public EncomiendaParams? encomiendaParams { get; set; }

    }

}

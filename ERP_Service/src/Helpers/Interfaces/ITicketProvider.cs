using PrintIt.Core;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;

namespace ERP_Service.Helpers.Interfaces
{
    public interface ITicketProvider
    {
        /// <summary>
        /// Encomienda and totalBultos are optional; omit them for plain invoice tickets.
        /// </summary>
        PosTicketBuilder GetFacturaTicket(FacturaDTO documento, TicketParams ticketParams, EncomiendaDTO encomienda = null, int totalBultos = 0);
        PosTicketBuilder GetReciboTicket(ReceptorReciboDTO documento, ReciboParams ticketParams);
    }
}

using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    /// <summary>
    /// Invoices saved while offline, held until they are sent to the server.
    /// </summary>
    public interface IFacturaOfflineRepository
    {
        /// <summary>
        /// Flags a stored invoice as delivered so later sync pages skip it.
        /// </summary>
        bool MarkAsSent(long IdFacturaOffline);
        
        bool SaveDocument(FacturaDTO document);
        
        bool DeleteDocument(long IdFacturaOffline);
        
        /// <summary>
        /// Pages through stored invoices for one taxpayer so they can be sent in batches.
        /// </summary>
        List<FacturaDTO> ListSync(int IdContribuyente, int page);
        
        PaginationResponse<FacturaOfflineDTO> ListPendingPaginated(int IdContribuyente, FacturaOfflinePaginationRequest paginationRequest);

        /// <summary>
        /// Keeps the last send failure on the record so it can be shown and retried.
        /// </summary>
        bool UpdateError(long IdFacturaOffline, string error);

        bool ClearError(long IdFacturaOffline);
    }
}

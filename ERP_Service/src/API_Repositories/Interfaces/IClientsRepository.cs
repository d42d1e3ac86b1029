using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IClientsRepository
    {
        Task<List<Receptor>> ListSync(DateTime date, int page);
        /// <summary>
        /// Pulls a single customer by id instead of a full date-based sync.
        /// </summary>
        Task<List<Receptor>> SyncClient(long idReceptor);
    }
}

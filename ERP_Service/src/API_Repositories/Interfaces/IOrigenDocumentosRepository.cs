using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IOrigenDocumentosRepository
    {
        Task<List<OrigenDocumento>> ListSync(DateTime date, int page);
    }
}

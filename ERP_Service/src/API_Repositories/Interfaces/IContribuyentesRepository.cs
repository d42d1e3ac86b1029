using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IContribuyentesRepository
    {
        Task<List<Contribuyente>> ListSync(DateTime date, int page);
    }
}

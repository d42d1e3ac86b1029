using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IActividadEconomicasRepository
    {
        /// <summary>
        /// Fetches one page of records changed since the given date; call with increasing page
        /// numbers until a page comes back empty.
        /// </summary>
        Task<List<ActividadEconomica>> ListSync(DateTime date, int page);
    }
}

using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface ITipoPreciosRepository
    {
        Task<List<TipoPrecio>> ListSync(DateTime date, int page);
    }
}

using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IDiscountsRepository
    {
        Task<List<Descuento>> ListSync(DateTime date, int page);
    }
}

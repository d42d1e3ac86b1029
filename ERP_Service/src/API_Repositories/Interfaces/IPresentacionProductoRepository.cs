using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IPresentacionProductoRepository
    {
        Task<List<PresentacionProducto>> ListSync(DateTime date, int page);
    }
}

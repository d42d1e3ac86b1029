using ERP_Service.Model;

namespace ERP_Service.API_Repositories.Interfaces
{
    public interface IProductsRepository
    {
        /// <summary>
        /// Same paging as the other sync calls, limited to one branch.
        /// </summary>
        Task<List<Producto>> ListSync(DateTime date, int page, string idSucursal);
        Task<List<Producto>> SyncProduct(long idProducto);
    }
}

using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    public interface ITipoPrecioLocalRepository
    {
        void Save(List<TipoPrecio> items);
        /// <summary>
        /// Price types come back for one branch of the given taxpayer.
        /// </summary>
        List<TipoPrecio> GetByBranch(int idContribuyente, string idSucursal);
    }
}

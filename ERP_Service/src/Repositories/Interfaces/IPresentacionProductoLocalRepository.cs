using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IPresentacionProductoLocalRepository
    {
        public void SavePresentaciones(List<PresentacionProducto> presentaciones);
        /// <summary>
        /// Returns only active presentations unless soloActivos is passed as false.
        /// </summary>
        List<PresentacionProducto> GetByContribuyente(int idContribuyente, bool soloActivos = true);
        /// <summary>
        /// Narrows the list to a single branch, and like GetByContribuyente it defaults to active
        /// items only.
        /// </summary>
        List<PresentacionProducto> GetBySucursal(int idContribuyente, string idSucursal, bool soloActivos = true);
    }
}

/*
 * Binds the shared ListSync reader to "PresentacionProducto"; the URL uses only this kind string,
 * not the class name with its API suffix.
 */
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;

namespace ERP_Service.API_Repositories
{
    public class PresentacionProductoAPIRepository : ListSyncRepository<PresentacionProducto>, IPresentacionProductoRepository
    {
        public PresentacionProductoAPIRepository(IHttpService httpService) : base(httpService, "PresentacionProducto")
        {
        }
    }
}

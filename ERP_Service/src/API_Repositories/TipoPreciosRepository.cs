/*
 * Binds the shared ListSync reader to the singular kind "TipoPrecio", so pages come from
 * "TipoPrecio/ListSync".
 */
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;

namespace ERP_Service.API_Repositories
{
    public class TipoPreciosRepository : ListSyncRepository<TipoPrecio>, ITipoPreciosRepository
    {
        public TipoPreciosRepository(IHttpService httpService) : base(httpService, "TipoPrecio")
        {
        }
    }
}

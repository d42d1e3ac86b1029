/*
 * Binds the shared ListSync reader to the singular kind "Usuario", so pages come from
 * "Usuario/ListSync".
 */
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;

namespace ERP_Service.API_Repositories
{
    public class UsuariosRepository : ListSyncRepository<Usuario>, IUsuariosRepository
    {
        public UsuariosRepository(IHttpService httpService) : base(httpService, "Usuario")
        {
        }
    }
}

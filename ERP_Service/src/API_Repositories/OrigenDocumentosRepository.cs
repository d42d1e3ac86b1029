/*
 * Binds the shared ListSync reader to the kind "OrigenDocumento", so pages come from
 * "OrigenDocumento/ListSync" as OrigenDocumento records.
 */
using ERP_Frontend.Shared.Http.Interfaces;
using ERP_Service.API_Repositories.Interfaces;
using ERP_Service.Model;

namespace ERP_Service.API_Repositories
{
    public class OrigenDocumentosRepository : ListSyncRepository<OrigenDocumento>, IOrigenDocumentosRepository
    {
        public OrigenDocumentosRepository(IHttpService httpService) : base(httpService, "OrigenDocumento")
        {
        }
    }
}

using ERP_Service.Model;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IOrigenDocumentoLocalRepository
    {
        /// <summary>
        /// Takes a whole batch of document origins in a single call.
        /// </summary>
        void Save(List<OrigenDocumento> items);
        List<OrigenDocumento> FindByContribuyente(int idContribuyente);
    }
}

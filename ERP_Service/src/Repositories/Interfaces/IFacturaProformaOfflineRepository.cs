using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.Utilities;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using System.Linq.Expressions;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IFacturaProformaOfflineRepository
    {
        bool SaveDocument(FacturaProformaOffline document);
        /// <summary>
        /// rowsCount is the total number of matches before paging, so a caller can work out how
        /// many pages there are.
        /// </summary>
        IEnumerable<FacturaProformaOffline> Find(PaginationRequest paginationRequest, Expression<Func<FacturaProformaOffline, bool>> predicate, out int rowsCount);
        /// <summary>
        /// Also takes the taxpayer id, so a lookup by id alone cannot reach another taxpayer's
        /// document.
        /// </summary>
        FacturaProformaOffline GetCompleteDocument(long id, int idContribuyente);
        void Remove(long id);
        /// <summary>
        /// The current user travels with the document, and the result comes back as a GlobalResult
        /// rather than a bool.
        /// </summary>
        GlobalResult UpdateEntireDocument(FacturaProformaOffline documento, UsuarioDTO currentUser);
        GlobalResult ConvertToTemporal(long idProforma, int idContribuyente);
    }
}

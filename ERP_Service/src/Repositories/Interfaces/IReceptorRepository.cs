using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.Utilities;
using ERP_Service.Model;
using System.Linq.Expressions;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IReceptorRepository
    {
        (int added, int updated) SaveClients(List<Receptor> receptores);
        IEnumerable<Receptor> Find(Expression<Func<Receptor, bool>> predicate);
        IEnumerable<Receptor> Find(PaginationRequest paginationRequest, Expression<Func<Receptor, bool>> predicate, out int rowsCount);
        /// <summary>
        /// Returns the first match without change tracking, so changes to it are not saved by the
        /// context.
        /// </summary>
        Receptor GetFirstAsNoTracking(Expression<Func<Receptor, bool>> predicate);


    }
}

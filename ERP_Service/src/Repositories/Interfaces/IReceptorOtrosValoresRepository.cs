using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.Utilities;
using ERP_Service.Model;
using System.Linq.Expressions;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IReceptorOtrosValoresRepository
    {
        /// <summary>
        /// The filter predicate is passed straight in from the caller.
        /// </summary>
        IEnumerable<ReceptorOtrosValore> Find(Expression<Func<ReceptorOtrosValore, bool>> predicate);
    }
}

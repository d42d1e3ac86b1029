using ERP_Service.Model;
using ERP_Frontend.Shared.Entities;
using System.Linq.Expressions;

namespace ERP_Service.Repositories.Interfaces
{
    public interface IActividadEconomicaRepository
    {
        /// <summary>
        /// Filters with the predicate, then pages; rowsCount returns the total match count before
        /// paging.
        /// </summary>
        IEnumerable<ActividadEconomica> Find(PaginationRequest paginationRequest, Expression<Func<ActividadEconomica, bool>> predicate, out int rowsCount);

        void Save(List<ActividadEconomica> actividades);
    }
}

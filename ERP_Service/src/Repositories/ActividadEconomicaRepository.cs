/*
 * Pages and sorts the ActividadEconomica catalogue for a grid and upserts incoming entries by
 * code. Find filters, counts, sorts and pages in that order. Save loads the matching stored rows
 * in one query and writes every insert and update with a single SaveChanges.
 */
using ERP_Frontend.Shared.Entities;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Reflection;

namespace ERP_Service.Repositories
{
    public class ActividadEconomicaRepository : IActividadEconomicaRepository
    {
        protected readonly AppDbContext _context;

        public ActividadEconomicaRepository(AppDbContext context)
        {
            _context = context;
        }

        public IEnumerable<ActividadEconomica> Find(PaginationRequest paginationRequest, Expression<Func<ActividadEconomica, bool>> predicate, out int rowsCount)
        {
            var query = _context.ActividadEconomicas.AsQueryable();
            if (predicate != null)
                query = query.Where(predicate);

            // Counted after the filter but before Skip/Take, so rowsCount is the total of matching
            // rows, not the size of the returned page.
            rowsCount = query.Count();

            // Sorted by the first order entry when it names an ActividadEconomica property,
            // otherwise by code.
            var sortColumn = paginationRequest?.order?.Count > 0 ? paginationRequest.columns?[paginationRequest.order[0].column].data : null;
            // Only a column name that matches a public instance property, ignoring case, reaches
            // the dynamic OrderBy string; dir is lowercased and passed as it is.
            if (!string.IsNullOrEmpty(sortColumn)
                && typeof(ActividadEconomica).GetProperty(sortColumn, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) != null)
                query = query.OrderBy($"{sortColumn} {paginationRequest!.order![0].dir?.ToLower()}");
            else
                query = query.OrderBy(x => x.IdActividadEconomica);

            // With no request, start is 0 and length is 10; with start 20 and length 10, rows 21
            // to 30 of the sorted query come back.
            return query.Skip(paginationRequest?.start ?? 0).Take(paginationRequest?.length ?? 10).ToList();
        }

        /// <summary>
        /// Upserts the catalogue by code; nothing is deleted.
        /// </summary>
        public void Save(List<ActividadEconomica> actividades)
        {
            var ids = actividades.Select(x => x.IdActividadEconomica).ToList();
            // Tracked rows whose code appears in the input, keyed by code, so SetValues below
            // marks changed columns as modified; stored codes absent from the input are left
            // untouched.
            var actividadesInDB = _context.ActividadEconomicas.Where(x => ids.Contains(x.IdActividadEconomica)).ToDictionary(x => x.IdActividadEconomica);
            foreach (var actividad in actividades)
            {
                if (actividadesInDB.TryGetValue(actividad.IdActividadEconomica, out var actividadToUpdate))
                    _context.Entry(actividadToUpdate).CurrentValues.SetValues(actividad);
                else
                    _context.ActividadEconomicas.Add(actividad);
            }
            // Nothing reaches the database before this call.
            _context.SaveChanges();
        }
    }
}

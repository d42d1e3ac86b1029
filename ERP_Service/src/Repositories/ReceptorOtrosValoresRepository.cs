/*
 * Reads ReceptorOtrosValore rows without tracking, filtered by a predicate the caller supplies and
 * ordered by id.
 */
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace ERP_Service.Repositories
{
    public class ReceptorOtrosValoresRepository : IReceptorOtrosValoresRepository
    {
        protected readonly AppDbContext _context;

        public ReceptorOtrosValoresRepository(AppDbContext context)
        {
            _context = context;
        }

        public IEnumerable<ReceptorOtrosValore> Find(Expression<Func<ReceptorOtrosValore, bool>> predicate)
        {
            // The predicate goes straight to Where and is not tested for null, so a null predicate
            // throws instead of returning every row.
            return _context.ReceptorOtrosValores.AsNoTracking().Where(predicate).OrderBy(x => x.IdReceptorOtrosValores).ToList();
        }
    }
}

/*
 * Keeps the local price types. Save upserts incoming ones by IdTipoPrecio with a single
 * SaveChanges, and GetByBranch lists a branch's active ones.
 */
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Repositories
{
    public class TipoPrecioLocalRepository : ITipoPrecioLocalRepository
    {
        protected readonly AppDbContext _context;

        public TipoPrecioLocalRepository(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Upserts by IdTipoPrecio; an inactive price type keeps its row with Activo false.
        /// </summary>
        public void Save(List<TipoPrecio> items)
        {
            var ids = items.Select(x => x.IdTipoPrecio).ToList();
            // Tracked load of the stored rows among the incoming ids, keyed by id for the lookup
            // in the loop below.
            var itemsInDB = _context.TipoPrecios.Where(x => ids.Contains(x.IdTipoPrecio)).ToDictionary(x => x.IdTipoPrecio);
            foreach (var item in items)
            {
                if (itemsInDB.TryGetValue(item.IdTipoPrecio, out var itemToUpdate))
                    _context.Entry(itemToUpdate).CurrentValues.SetValues(item);
                else
                    _context.TipoPrecios.Add(item);
            }
            // EF runs every insert and update of this call in one transaction, so if it fails none
            // of them is written.
            _context.SaveChanges();
        }

        /// <summary>
        /// The branch's active price types, by priority.
        /// </summary>
        public List<TipoPrecio> GetByBranch(int idContribuyente, string idSucursal)
        {
            // ThenBy on the id fixes the order when priorities tie; priorities 1, 1, 2 with ids 5,
            // 3, 4 come back as ids 3, 5, 4.
            return _context.TipoPrecios.AsNoTracking()
                .Where(x => x.IdContribuyente == idContribuyente && x.IdSucursal == idSucursal && x.Activo)
                .OrderBy(x => x.Prioridad).ThenBy(x => x.IdTipoPrecio).ToList();
        }
    }
}

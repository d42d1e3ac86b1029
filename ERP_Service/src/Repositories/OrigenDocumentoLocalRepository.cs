/*
 * Keeps the local copy of document origins. Save upserts incoming origins by IdOrigenDocumento
 * with a single SaveChanges, and FindByContribuyente reads a taxpayer's live origins without
 * tracking.
 */
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Repositories
{
    public class OrigenDocumentoLocalRepository : IOrigenDocumentoLocalRepository
    {
        protected readonly AppDbContext _context;

        public OrigenDocumentoLocalRepository(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Upserts by IdOrigenDocumento; an origin flagged Eliminado keeps its row with the flag.
        /// </summary>
        public void Save(List<OrigenDocumento> items)
        {
            var ids = items.Select(x => x.IdOrigenDocumento).ToList();
            // Loaded with tracking so SetValues below marks changed columns as modified; stored
            // origins not in items stay as they are.
            var itemsInDB = _context.OrigenDocumentos.Where(x => ids.Contains(x.IdOrigenDocumento)).ToDictionary(x => x.IdOrigenDocumento);
            foreach (var item in items)
            {
                // For example, items with ids 1 and 2 where only 1 is stored update row 1 and
                // insert row 2.
                if (itemsInDB.TryGetValue(item.IdOrigenDocumento, out var itemToUpdate))
                    _context.Entry(itemToUpdate).CurrentValues.SetValues(item);
                else
                    _context.OrigenDocumentos.Add(item);
            }
            _context.SaveChanges();
        }

        /// <summary>
        /// The taxpayer's origins not flagged Eliminado, by name.
        /// </summary>
        public List<OrigenDocumento> FindByContribuyente(int idContribuyente)
        {
            // The rows come back detached, so changing them has no effect on a later SaveChanges
            // on this context.
            return _context.OrigenDocumentos.AsNoTracking()
                .Where(x => x.IdContribuyente == idContribuyente && !x.Eliminado)
                .OrderBy(x => x.Nombre).ToList();
        }
    }
}

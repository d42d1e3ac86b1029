/*
 * Stores and reads the local product presentations. SavePresentaciones upserts them by
 * IdPresentacion. The two getters list one taxpayer's or one branch's presentations ordered by
 * name, and return only active ones unless asked otherwise.
 */
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Repositories
{
    public class PresentacionProductoLocalRepository : IPresentacionProductoLocalRepository
    {
        protected readonly AppDbContext _context;

        public PresentacionProductoLocalRepository(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Upserts by IdPresentacion; an inactive presentation is stored with Activo false, not
        /// deleted, since product presentations refer to it.
        /// </summary>
        public void SavePresentaciones(List<PresentacionProducto> presentaciones)
        {
            var ids = presentaciones.Select(x => x.IdPresentacion).ToList();
            // Tracked load of the stored presentations among the incoming ids, keyed by id for the
            // lookup in the loop; presentations not sent are not touched.
            var presentacionesInDB = _context.PresentacionProducto.Where(x => ids.Contains(x.IdPresentacion)).ToDictionary(x => x.IdPresentacion);
            foreach (var presentacion in presentaciones)
            {
                if (presentacionesInDB.TryGetValue(presentacion.IdPresentacion, out var presentacionToUpdate))
                    _context.Entry(presentacionToUpdate).CurrentValues.SetValues(presentacion);
                else
                    _context.PresentacionProducto.Add(presentacion);
            }
            // All inserts and updates are written here in one call.
            _context.SaveChanges();
        }

        /// <summary>
        /// With soloActivos false the Activo test is dropped, so inactive presentations are
        /// returned as well.
        /// </summary>
        public List<PresentacionProducto> GetByContribuyente(int idContribuyente, bool soloActivos = true)
        {
            return _context.PresentacionProducto.AsNoTracking()
                .Where(x => x.IdContribuyente == idContribuyente && (!soloActivos || x.Activo))
                .OrderBy(x => x.Nombre).ToList();
        }

        public List<PresentacionProducto> GetBySucursal(int idContribuyente, string idSucursal, bool soloActivos = true)
        {
            // Same as GetByContribuyente with an exact match on the branch code added.
            return _context.PresentacionProducto.AsNoTracking()
                .Where(x => x.IdContribuyente == idContribuyente && x.IdSucursal == idSucursal && (!soloActivos || x.Activo))
                .OrderBy(x => x.Nombre).ToList();
        }
    }
}

/*
 * Keeps one row of last-synchronization timestamps per taxpayer, with one mark per synchronized
 * entity kind, and reads and writes those marks for the rest of the service. Readers turn a
 * DateTime.MinValue mark into a moment 99 years before the current local time. Writers look up the
 * taxpayer's row, create it if absent, set a single mark and save at once. The product and client
 * methods spell this out inline. The remaining kinds share the two private helpers at the end,
 * whose Expression selector and Action setter pick the mark.
 */
using System;
using ERP_Service.Model;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Data;
using System.Linq.Expressions;
using ERP_Service.Repositories.Interfaces;

namespace ERP_Service.Repositories
{
    public class FechaSincronizacionRepository : IFechaSincronizacionRepository
    {
        /// <summary>
        /// Each call in this class runs its own query on this context, and every update saves
        /// before returning.
        /// </summary>
        protected readonly AppDbContext _context;

        public FechaSincronizacionRepository(AppDbContext context)
        {
            _context = context;
        }

        public DateTime? GetLastProductSyncDate(int IdContribuyente)
        {
            // FirstOrDefault lets a taxpayer with no row through without throwing. The Productos
            // projection is built into the query, so only that one column is read.
            var lastSync = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).Select(x => x.Productos).FirstOrDefault();
            // A mark equal to DateTime.MinValue is swapped for a fallback that is 99 years back
            // from now.
            return lastSync != DateTime.MinValue ? lastSync : DateTime.Now.AddYears(-99);
        }

        public void UpdateLastProductSyncDate(int IdContribuyente, DateTime datetime)
        {
            var item = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).FirstOrDefault();

            if (item == null)
            {
                // A first product sync creates the row and sets Clientes to the 99-year fallback
                // explicitly instead of leaving it at its default.
                item = new FechaSincronizacion() { IdContribuyente = IdContribuyente, Clientes = DateTime.Now.AddYears(-99), Productos = datetime };
                _context.FechaSincronizacion.Add(item);
            }
            else
            {
                item.Productos = datetime;
            }
            
            _context.SaveChanges();
        }

        public DateTime? GetLastClientSyncDate(int IdContribuyente)
        {
            // Same read as the product mark, projected onto Clientes instead.
            var lastSync = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).Select(x => x.Clientes).FirstOrDefault();
            return lastSync != DateTime.MinValue ? lastSync : DateTime.Now.AddYears(-99);
        }

        public void UpdateLastClientSyncDate(int IdContribuyente, DateTime datetime)
        {
            var item = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).FirstOrDefault();

            if (item == null)
            {
                // Mirror of the product case: Productos gets the 99-year fallback and Clientes
                // gets the given value.
                item = new FechaSincronizacion() { IdContribuyente = IdContribuyente, Clientes = datetime, Productos = DateTime.Now.AddYears(-99) };
                _context.FechaSincronizacion.Add(item);
            }
            else
            {
                item.Clientes = datetime;
            }

            _context.SaveChanges();
        }

        public FechaSincronizacion Get(int IdContribuyente)
        {
            // Returns null when the taxpayer has no row. The generic update helper relies on that
            // to decide whether to insert.
            return _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).FirstOrDefault();
        }

        public void UpdateLastDiscountSyncDate(int IdContribuyente, DateTime datetime)
        {
            // Discounts have an update here but no matching reader in this class.
            UpdateLastSyncDate(IdContribuyente, item => item.Descuentos = datetime);
        }

        public DateTime? GetLastUserSyncDate(int IdContribuyente)
        {
            return GetLastSyncDate(IdContribuyente, x => x.Usuarios);
        }

        public void UpdateLastUserSyncDate(int IdContribuyente, DateTime datetime)
        {
            UpdateLastSyncDate(IdContribuyente, item => item.Usuarios = datetime);
        }

        public DateTime? GetLastContribuyenteSyncDate(int IdContribuyente)
        {
            return GetLastSyncDate(IdContribuyente, x => x.Contribuyentes);
        }

        public void UpdateLastContribuyenteSyncDate(int IdContribuyente, DateTime datetime)
        {
            UpdateLastSyncDate(IdContribuyente, item => item.Contribuyentes = datetime);
        }

        public DateTime? GetLastActividadEconomicaSyncDate(int IdContribuyente)
        {
            return GetLastSyncDate(IdContribuyente, x => x.ActividadesEconomicas);
        }

        public void UpdateLastActividadEconomicaSyncDate(int IdContribuyente, DateTime datetime)
        {
            UpdateLastSyncDate(IdContribuyente, item => item.ActividadesEconomicas = datetime);
        }

        public DateTime? GetLastPresentacionProductoSyncDate(int IdContribuyente)
        {
            return GetLastSyncDate(IdContribuyente, x => x.PresentacionesProducto);
        }

        public void UpdateLastPresentacionProductoSyncDate(int IdContribuyente, DateTime datetime)
        {
            UpdateLastSyncDate(IdContribuyente, item => item.PresentacionesProducto = datetime);
        }

        public DateTime? GetLastOrigenDocumentoSyncDate(int IdContribuyente)
        {
            return GetLastSyncDate(IdContribuyente, x => x.OrigenDocumentos);
        }

        public void UpdateLastOrigenDocumentoSyncDate(int IdContribuyente, DateTime datetime)
        {
            UpdateLastSyncDate(IdContribuyente, item => item.OrigenDocumentos = datetime);
        }

        public DateTime? GetLastTipoPrecioSyncDate(int IdContribuyente)
        {
            return GetLastSyncDate(IdContribuyente, x => x.TipoPrecios);
        }

        public void UpdateLastTipoPrecioSyncDate(int IdContribuyente, DateTime datetime)
        {
            UpdateLastSyncDate(IdContribuyente, item => item.TipoPrecios = datetime);
        }

        /// <summary>
        /// Same rule as the product and client dates: a mark never recorded reads as 99 years back.
        /// </summary>
        private DateTime? GetLastSyncDate(int IdContribuyente, Expression<Func<FechaSincronizacion, DateTime>> mark)
        {
            // Because mark is an Expression, Select is translated into the query. A taxpayer
            // without a row yields default(DateTime), which is MinValue, so it also falls back.
            var lastSync = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).Select(mark).FirstOrDefault();
            return lastSync != DateTime.MinValue ? lastSync : DateTime.Now.AddYears(-99);
        }

        /// <summary>
        /// Sets one mark on the taxpayer's row, creating the row when there is none; the other
        /// marks are left as they are.
        /// </summary>
        private void UpdateLastSyncDate(int IdContribuyente, Action<FechaSincronizacion> setMark)
        {
            var item = Get(IdContribuyente);

            if (item == null)
            {
                // Marks not set by setMark stay at their default. A later GetLastSyncDate on those
                // marks therefore returns the 99-year fallback.
                item = new FechaSincronizacion() { IdContribuyente = IdContribuyente };
                _context.FechaSincronizacion.Add(item);
            }
            // The setter runs after the entity is added or loaded, so the change tracker records
            // it in either case.
            setMark(item);

            _context.SaveChanges();
        }
    }
}

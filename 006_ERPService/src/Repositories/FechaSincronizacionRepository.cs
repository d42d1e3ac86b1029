using System;
using ERP_Service.Model;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Data;
using ERP_Service.Repositories.Interfaces;

namespace ERP_Service.Repositories
{
    public class FechaSincronizacionRepository : IFechaSincronizacionRepository
    {
        protected readonly AppDbContext _context;

        public FechaSincronizacionRepository(AppDbContext context)
        {
            _context = context;
        }

        public DateTime? GetLastProductSyncDate(int IdContribuyente)
        {
            var r = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).Select(x => x.Productos).FirstOrDefault();
            return r != DateTime.MinValue ? r : DateTime.Now.AddYears(-99);
        }

        public void UpdateLastProductSyncDate(int IdContribuyente, DateTime datetime)
        {
            var item = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).FirstOrDefault();

            if (item == null)
            {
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
            var r = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).Select(x => x.Clientes).FirstOrDefault();
            return r != DateTime.MinValue ? r : DateTime.Now.AddYears(-99);
        }

        public void UpdateLastClientSyncDate(int IdContribuyente, DateTime datetime)
        {
            var item = _context.FechaSincronizacion.Where(x => x.IdContribuyente == IdContribuyente).FirstOrDefault();

            if (item == null)
            {
                item = new FechaSincronizacion() { IdContribuyente = IdContribuyente, Clientes = datetime, Productos = DateTime.Now.AddYears(-99) };
                _context.FechaSincronizacion.Add(item);
            }
            else
            {
                item.Clientes = datetime;
            }

            _context.SaveChanges();
        }
    }
}

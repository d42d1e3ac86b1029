/*
 * Syncs a batch of Receptor records into the store and pages through them for list views.
 * SaveClients splits the batch by whether each IdReceptor is already stored. It then updates,
 * deletes or inserts through the private helpers, which only stage changes on the shared
 * AppDbContext until the one SaveChanges at the end.
 */
using ERP_Frontend.Shared.Entities;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Reflection;

namespace ERP_Service.Repositories
{
    public class ReceptorRepository : IReceptorRepository
    {
        protected readonly AppDbContext _context;

        public ReceptorRepository(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Example: stored IDs 1 (active) and 2 (inactive) plus new IDs 3 (active) and 4 (inactive)
        /// give an update of 1, a delete of 2, an insert of 3, and nothing for 4.
        /// </summary>
        public (int added, int updated) SaveClients(List<Receptor> receptores)
        {
            // One round trip finds which incoming IDs already exist, so the loops below can split
            // the batch without a query per record.
            var receptorIdsInDB = _context.Receptor
                .Where(i => receptores.Select(i => i.IdReceptor).Contains(i.IdReceptor))
                .Select(i => i.IdReceptor)
                .ToList();
            int added = 0, updated = 0;

            foreach (var receptor in receptores.Where(x => receptorIdsInDB.Contains(x.IdReceptor)))
            {
                // The stored row is loaded so its tracked entity can be changed or removed; the
                // null check skips a row that has vanished since the ID query.
                var receptorToUpdate = _context.Receptor.FirstOrDefault(x => x.IdReceptor == receptor.IdReceptor);

                if (receptorToUpdate == null)
                {
                    continue;
                }

                updated++;
                if (!receptor.Estado)
                {
                    RemoveReceptor(receptorToUpdate);

                    continue;
                }

                UpdateReceptorProperties(receptor, receptorToUpdate);
            }

            // New records are added only when active; an inactive record with an unknown ID is
            // dropped.
            foreach (var receptor in receptores.Where(x => !receptorIdsInDB.Contains(x.IdReceptor) && x.Estado))
            {
                InsertReceptor(receptor);
                added++;
            }

            // Nothing reaches the database before this call, so updates, deletes and inserts are
            // all committed together here.
            _context.SaveChanges();
            return (added, updated);
        }

        /// <summary>
        /// Copies every incoming field except the key and FechaRegistro, so the first registration
        /// time is kept.
        /// </summary>
        private void UpdateReceptorProperties(Receptor receptor, Receptor receptorToUpdate)
        {
            receptorToUpdate.Estado = receptor.Estado;
            receptorToUpdate.FechaModifica = DateTime.Now;
            receptorToUpdate.IdContribuyente = receptor.IdContribuyente;
            receptorToUpdate.Nombre = receptor.Nombre;
            receptorToUpdate.IdentificacionTipo = receptor.IdentificacionTipo;
            receptorToUpdate.IdentificacionNumero = receptor.IdentificacionNumero;
            receptorToUpdate.IdentificacionExtranjero = receptor.IdentificacionExtranjero;
            receptorToUpdate.NombreComercial = receptor.NombreComercial;
            receptorToUpdate.Provincia = receptor.Provincia;
            receptorToUpdate.Canton = receptor.Canton;
            receptorToUpdate.Distrito = receptor.Distrito;
            receptorToUpdate.Barrio = receptor.Barrio;
            receptorToUpdate.OtrasSenas = receptor.OtrasSenas;
            receptorToUpdate.TelCodigoPais = receptor.TelCodigoPais;
            receptorToUpdate.TelNumTelefono = receptor.TelNumTelefono;
            receptorToUpdate.FaxCodigoPais = receptor.FaxCodigoPais;
            receptorToUpdate.FaxNumTelefono = receptor.FaxNumTelefono;
            receptorToUpdate.CorreoElectronico = receptor.CorreoElectronico;
            receptorToUpdate.LimiteCredito = receptor.LimiteCredito;
            receptorToUpdate.SaldoActual = receptor.SaldoActual;
            receptorToUpdate.PlazoCredito = receptor.PlazoCredito;
            receptorToUpdate.Observaciones = receptor.Observaciones;
            receptorToUpdate.IdTipoPrecio = receptor.IdTipoPrecio;
            receptorToUpdate.ClienteJalvofen = receptor.ClienteJalvofen;
            receptorToUpdate.IdTipoPuntoVenta = receptor.IdTipoPuntoVenta;
            receptorToUpdate.IdJalvofenRuta = receptor.IdJalvofenRuta;
            receptorToUpdate.IdJalvofenZonaVenta = receptor.IdJalvofenZonaVenta;
            receptorToUpdate.IdJalvofenVendedor = receptor.IdJalvofenVendedor;
            receptorToUpdate.Latitud = receptor.Latitud;
            receptorToUpdate.Longitud = receptor.Longitud;
            receptorToUpdate.CodigoJalvofen = receptor.CodigoJalvofen;
            receptorToUpdate.EstadoPv = receptor.EstadoPv;
            receptorToUpdate.IdSucursal = receptor.IdSucursal;
            receptorToUpdate.NombreRuta = receptor.NombreRuta;
            receptorToUpdate.EsPatentado = receptor.EsPatentado;
            receptorToUpdate.CodigoActividad = receptor.CodigoActividad;
            receptorToUpdate.IdTipoDocumento = receptor.IdTipoDocumento;
            receptorToUpdate.TiqueteSimplificado = receptor.TiqueteSimplificado;
            receptorToUpdate.Activo = receptor.Activo;
        }

        private void InsertReceptor(Receptor receptorToInsert)
        {
            receptorToInsert.FechaRegistro = DateTime.Now;
            receptorToInsert.FechaModifica = DateTime.Now;

            _context.Receptor.Add(receptorToInsert);
        }

        private void RemoveReceptor(Receptor receptorToRemove)
        {
            _context.Receptor.Remove(receptorToRemove);
        }

        /// <summary>
        /// Returns the query unexecuted, so the predicate runs in the database each time the result
        /// is enumerated.
        /// </summary>
        public IEnumerable<Receptor> Find(Expression<Func<Receptor, bool>> predicate)
        {
            return _context.Receptor.Where(predicate);
        }

        public Receptor GetFirstAsNoTracking(Expression<Func<Receptor, bool>> predicate)
        {
            return _context.Receptor.AsNoTracking().FirstOrDefault(predicate);
        }

        public IEnumerable<Receptor> Find(PaginationRequest paginationRequest, Expression<Func<Receptor, bool>> predicate, out int rowsCount)
        {
            var query = _context.Receptor.AsQueryable();

            if (predicate != null)
            {
                query = query.Where(predicate);
            }

            // Counted after filtering but before sorting and paging, so rowsCount is the total
            // number of matching rows for the pager.
            rowsCount = query.Count();

            if (paginationRequest.order != null)
            {
                // Only the first sort entry is used, and its index picks a column name: column 2
                // with data "Nombre" and dir Desc gives "Nombre desc".
                var sortColumn = paginationRequest.columns[paginationRequest.order[0].column].data;
                var sortDirection = paginationRequest.order[0].dir.ToString().ToLower();

                // The name must match a public Receptor property, ignoring case, before it is put
                // into the dynamic OrderBy string; any other name leaves the query unsorted.
                if (!string.IsNullOrEmpty(sortColumn)
                    && typeof(Receptor).GetProperty(sortColumn, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) != null)
                {
                    query = query.OrderBy($"{sortColumn} {sortDirection}");
                }
            }

            // With no values this returns the first 10 rows; start 20 with length 10 returns rows
            // 21 to 30.
            query = query.Skip(paginationRequest?.start ?? 0).Take(paginationRequest?.length ?? 10);

            return query;
        }
    }
}

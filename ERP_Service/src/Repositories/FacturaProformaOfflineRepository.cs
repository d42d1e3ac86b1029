using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Entities;
using ERP_Frontend.Shared.Utilities;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Reflection;

namespace ERP_Service.Repositories
{
    /// <summary>
    /// Proformas kept on the till. The lines travel with their header: they are added, replaced and
    /// deleted with it.
    /// </summary>
    public class FacturaProformaOfflineRepository : IFacturaProformaOfflineRepository
    {
        protected readonly AppDbContext _context;

        public FacturaProformaOfflineRepository(AppDbContext context)
        {
            _context = context;
        }

        public bool SaveDocument(FacturaProformaOffline document)
        {
            _context.FacturaProformaOffline.Add(document);
            return _context.SaveChanges() > 0;
        }

        /// <summary>
        /// Headers only, without lines; the newest first unless the request orders by a property.
        /// </summary>
        public IEnumerable<FacturaProformaOffline> Find(PaginationRequest paginationRequest, Expression<Func<FacturaProformaOffline, bool>> predicate, out int rowsCount)
        {
            var query = _context.FacturaProformaOffline.AsNoTracking();
            if (predicate != null)
                query = query.Where(predicate);

            rowsCount = query.Count();

            var sortColumn = paginationRequest?.order?.Count > 0 ? paginationRequest.columns?[paginationRequest.order[0].column].data : null;
            if (!string.IsNullOrEmpty(sortColumn)
                && typeof(FacturaProformaOffline).GetProperty(sortColumn, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) != null)
                query = query.OrderBy($"{sortColumn} {paginationRequest!.order![0].dir?.ToLower()}");
            else
                query = query.OrderByDescending(x => x.IdFacturaProformaOffline);

            return query.Skip(paginationRequest?.start ?? 0).Take(paginationRequest?.length ?? 10).ToList();
        }

        public FacturaProformaOffline GetCompleteDocument(long id, int idContribuyente)
        {
            return _context.FacturaProformaOffline.AsNoTracking()
                .Include(x => x.DetalleFacturaProformas.OrderBy(d => d.NumeroLinea))
                .FirstOrDefault(x => x.IdFacturaProformaOffline == id && x.IdContribuyente == idContribuyente);
        }

        /// <summary>
        /// Deletes the row; its lines go with it by cascade. An unknown id does nothing.
        /// </summary>
        public void Remove(long id)
        {
            var document = _context.FacturaProformaOffline.FirstOrDefault(x => x.IdFacturaProformaOffline == id);
            if (document == null)
                return;
            _context.FacturaProformaOffline.Remove(document);
            _context.SaveChanges();
        }

        /// <summary>
        /// Overwrites the stored header of the current user's taxpayer with the document's values
        /// and replaces all its lines. Id, taxpayer and FechaRegistro stay as stored.
        /// </summary>
        public GlobalResult UpdateEntireDocument(FacturaProformaOffline documento, UsuarioDTO currentUser)
        {
            var stored = _context.FacturaProformaOffline.Include(x => x.DetalleFacturaProformas)
                .FirstOrDefault(x => x.IdFacturaProformaOffline == documento.IdFacturaProformaOffline && x.IdContribuyente == currentUser.IdContribuyente);
            if (stored == null)
                return new ErrorResult("No se encontró la proforma.") { StatusCode = 404 };

            documento.IdContribuyente = stored.IdContribuyente;
            documento.FechaRegistro = stored.FechaRegistro;
            documento.FechaModifica = DateTime.Now;
            _context.Entry(stored).CurrentValues.SetValues(documento);

            // Deleted and re-added lines that share a key are written by EF as updates, all in the
            // one SaveChanges.
            _context.DetalleFacturaProformaOffline.RemoveRange(stored.DetalleFacturaProformas);
            foreach (var detalle in documento.DetalleFacturaProformas)
            {
                detalle.IdFacturaProformaOffline = stored.IdFacturaProformaOffline;
                detalle.IdFacturaProformaOfflineNavigation = null;
                _context.DetalleFacturaProformaOffline.Add(detalle);
            }
            _context.SaveChanges();
            return new SuccessResult("Proforma actualizada.") { StatusCode = 200 };
        }

        /// <summary>
        /// Marks the proforma as a temporary document, the type "02" that
        /// FacturaProformaDTO.esDocumentoTemporal recognises.
        /// </summary>
        public GlobalResult ConvertToTemporal(long idProforma, int idContribuyente)
        {
            var document = _context.FacturaProformaOffline.FirstOrDefault(x => x.IdFacturaProformaOffline == idProforma && x.IdContribuyente == idContribuyente);
            if (document == null)
                return new ErrorResult("No se encontró la proforma.") { StatusCode = 404 };

            document.TipoDocumentoTemporal = "02";
            document.FechaModifica = DateTime.Now;
            _context.SaveChanges();
            return new SuccessResult("Proforma convertida en documento temporal.") { StatusCode = 200 };
        }
    }
}

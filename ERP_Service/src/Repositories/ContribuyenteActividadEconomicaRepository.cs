/*
 * Lists the current user's taxpayer economic activities as DTOs, taking each activity's name from
 * the catalogue, and reads them without tracking.
 */
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using ERP_Service.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Repositories
{
    public class ContribuyenteActividadEconomicaRepository : IContribuyenteActividadEconomicaRepository
    {
        protected readonly AppDbContext _context;

        public ContribuyenteActividadEconomicaRepository(AppDbContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The current user's taxpayer activities not flagged Eliminado, the principal one first,
        /// each named from the ActividadEconomica catalogue (null when the code is not there).
        /// </summary>
        public IEnumerable<ContribuyenteActividadEconomicaDTO> Find(UsuarioDTO currentUser)
        {
            // The filter, the ordering and the name lookup are translated into one database query,
            // with the lookup as a correlated subquery. Descending order on ActividadPrincipal
            // puts true before false, and ties are ordered by code. currentUser must not be null,
            // because its IdContribuyente is read to build the filter.
            return _context.ContribuyenteActividadEconomicas.AsNoTracking()
                .Where(x => x.IdContribuyente == currentUser.IdContribuyente && !x.Eliminado)
                .OrderByDescending(x => x.ActividadPrincipal).ThenBy(x => x.IdActividadEconomica)
                .Select(x => new ContribuyenteActividadEconomicaDTO
                {
                    IdContribuyente = x.IdContribuyente,
                    IdActividadEconomica = x.IdActividadEconomica,
                    ActividadPrincipal = x.ActividadPrincipal,
                    Nombre = _context.ActividadEconomicas.Where(a => a.IdActividadEconomica == x.IdActividadEconomica).Select(a => a.Nombre).FirstOrDefault()
                })
                .ToList();
        }
    }
}

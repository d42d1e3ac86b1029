/*
 * Reads one taxpayer's administration row without tracking and maps it to
 * ContribuyenteAdministracionDTO for the auth side.
 */
using AutoMapper;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Repositories
{
    public class ContribuyenteAdministracionRepository : IContribuyenteAdministracionAuthService
    {
        protected readonly AppDbContext _context;
        private readonly IMapper _mapper;

        public ContribuyenteAdministracionRepository(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        /// <summary>
        /// Null when the taxpayer has no administration row; the token then takes its defaults.
        /// </summary>
        public ContribuyenteAdministracionDTO GetContribuyenteAdministracion(int idContribuyente)
        {
            // FirstOrDefault gives no row when the taxpayer has none. If several rows share the
            // taxpayer, the first one found is used, and the query sets no order for it.
            return _mapper.Map<ContribuyenteAdministracionDTO>(_context.ContribuyenteAdministracion.AsNoTracking()
                .FirstOrDefault(x => x.IdContribuyente == idContribuyente));
        }
    }
}

using AutoMapper;
using AutoMapper.QueryableExtensions;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace ERP_Service.Repositories
{
    /// <summary>
    /// Reads the local user accesses for the login and the till. The predicate is written against
    /// the DTO, so the entities are projected first and the filter runs in the database on the
    /// projection. Only active accesses not flagged Eliminado are found.
    /// </summary>
    public class UsuarioAccesoRepository : IUserAccessAuthRepository
    {
        protected readonly AppDbContext _context;
        private readonly IMapper _mapper;

        public UsuarioAccesoRepository(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        private IQueryable<UsuarioAccesoDTO> Query(Expression<Func<UsuarioAccesoDTO, bool>> dtoPredicate)
        {
            return _context.UsuarioAccesos.AsNoTracking()
                .Where(x => x.Activo && !x.Eliminado)
                .ProjectTo<UsuarioAccesoDTO>(_mapper.ConfigurationProvider)
                .Where(dtoPredicate);
        }

        public UsuarioAccesoDTO Find(Expression<Func<UsuarioAccesoDTO, bool>> dtoPredicate)
        {
            return Query(dtoPredicate).OrderBy(x => x.IdAcceso).FirstOrDefault();
        }

        public List<UsuarioAccesoDTO> FindAllOrdered(Expression<Func<UsuarioAccesoDTO, bool>> dtoPredicate)
        {
            return Query(dtoPredicate)
                .OrderBy(x => x.IdContribuyente).ThenBy(x => x.IdSucursal).ThenBy(x => x.IdTerminal).ThenBy(x => x.IdAcceso)
                .ToList();
        }
    }
}

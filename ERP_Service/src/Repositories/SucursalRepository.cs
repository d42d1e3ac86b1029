/*
 * Looks up one branch of a taxpayer by its code for the auth side and returns it as SucursalDTO,
 * read without tracking.
 */
using AutoMapper;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Service.Model;
using Microsoft.EntityFrameworkCore;

namespace ERP_Service.Repositories
{
    public class SucursalRepository : ISucursalAuthService
    {
        protected readonly AppDbContext _context;
        private readonly IMapper _mapper;

        public SucursalRepository(AppDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        /// <summary>
        /// Null when the taxpayer has no branch with that code.
        /// </summary>
        public SucursalDTO GetSucursal(int IdContribuyente, string IdSucursal)
        {
            // Both the taxpayer id and the branch code must match, so a branch with the same code
            // under another taxpayer is not found.
            return _mapper.Map<SucursalDTO>(_context.Sucursals.AsNoTracking()
                .FirstOrDefault(x => x.IdContribuyente == IdContribuyente && x.IdSucursal == IdSucursal));
        }
    }
}

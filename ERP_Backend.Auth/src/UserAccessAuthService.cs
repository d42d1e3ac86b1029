/*
 * Resolves which access record applies to a user at login. GetUserAccess builds a predicate from
 * the user id plus whichever of IdContribuyente, IdSucursal and IdTerminal were supplied. Only
 * when all three are present does it ask the repository for a single match. Otherwise it fetches
 * every ordered match and prefers one not restricted to local access.
 */
using AutoMapper;
using ERP_Backend.Auth.Interfaces;
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace ERP_Backend.Auth
{
    public class UserAccessAuthService : IUserAccessAuthService
    {
        private readonly IUserAccessAuthRepository _usuarioAccesoRepository;
        private readonly IMapper _mapper;

        public UserAccessAuthService(
            IUserAccessAuthRepository usuarioAccesoRepository,
            IMapper mapper
        )
        {
            _usuarioAccesoRepository = usuarioAccesoRepository;
            _mapper = mapper;
        }

        public UsuarioAccesoDTO GetUserAccess(int IdUsuario, int? IdContribuyente = 0, string IdSucursal = "", string IdTerminal = "")
        {
            // Every lookup is scoped to the user; the optional criteria below are added with And.
            System.Linq.Expressions.Expression<Func<UsuarioAccesoDTO, bool>> DtoPredicate = x => x.IdUsuario == IdUsuario;

            // Example: IdContribuyente 5, IdSucursal "01" and IdTerminal "" give false, so the
            // filtered set goes through the non-local preference instead of Find. A null
            // IdContribuyente counts as 0 and adds no filter.
            bool exactMatch = (IdContribuyente ?? 0) > 0 && !string.IsNullOrEmpty(IdSucursal) && !string.IsNullOrEmpty(IdTerminal);
            if ((IdContribuyente ?? 0) > 0)
            {
                DtoPredicate = DtoPredicate.And(x => x.IdContribuyente == IdContribuyente);
            }
            if (!string.IsNullOrEmpty(IdSucursal))
            {
                DtoPredicate = DtoPredicate.And(x => x.IdSucursal == IdSucursal);
            }

            if (!string.IsNullOrEmpty(IdTerminal))
            {
                DtoPredicate = DtoPredicate.And(x => x.IdTerminal == IdTerminal);
            }

            if (!exactMatch)
            {
                return GetUserAccessPrioritizingNonLocalOnly(DtoPredicate);
            }

            return _usuarioAccesoRepository.Find(DtoPredicate);
        }

        /// <summary>
        /// Returns null when nothing matches; otherwise the first record whose SoloAccesoLocal is
        /// false or null, else the first record, so the repository's order decides which one wins.
        /// </summary>
        private UsuarioAccesoDTO GetUserAccessPrioritizingNonLocalOnly(System.Linq.Expressions.Expression<Func<UsuarioAccesoDTO, bool>> dtoPredicate)
        {
            // Obtener todos los registros que cumplen los criterios
            var allAccess = _usuarioAccesoRepository.FindAllOrdered(dtoPredicate);

            if (allAccess == null || !allAccess.Any())
            {
                return null; // Si no hay registros, retornar null
            }

            // Intentar encontrar el primer registro donde SoloAccesoLocal sea False o no tenga valor
            var nonLocalOnlyAccess = allAccess.FirstOrDefault(x => !x.SoloAccesoLocal.GetValueOrDefault());

            // Si existe uno con SoloAccesoLocal=False, retornarlo, de lo contrario retornar el primero que encontró
            return nonLocalOnlyAccess ?? allAccess.First();
        }

    }
}

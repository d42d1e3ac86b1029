using ERP_Frontend.Shared.DTOs;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ERP_Frontend.Shared.Auth
{
    public interface IUserAccessAuthRepository
    {
        /// <summary>
        /// The predicate targets the DTO, so callers filter without depending on storage types.
        /// </summary>
        UsuarioAccesoDTO Find(Expression<System.Func<UsuarioAccesoDTO, bool>> dtoPredicate);

        List<UsuarioAccesoDTO> FindAllOrdered(Expression<System.Func<UsuarioAccesoDTO, bool>> dtoPredicate);
    }
}

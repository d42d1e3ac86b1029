/*
 * Builds a LINQ predicate that lists clients of the current user's taxpayer. It starts from a
 * matching IdContribuyente and Estado true. It then adds, with AND, a text search, the active and
 * patented flags and a branch filter, each only when its input asks for it. The expression is
 * returned without being run.
 */
using System;
using System.Linq.Expressions;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Utilities;
using ERP_Frontend.Shared.Entities;

namespace ERP_Frontend.Shared.FilterBuilder;

public static class ClientsFilterBuilder
{
    public static Expression<Func<T, bool>> Build<T>(UsuarioDTO currentUser, ClientsPaginationRequest paginationRequest)
        where T : class, IClientFilterable
    {
        // currentUser must not be null, because the branch check below dereferences it directly.
        Expression<Func<T, bool>> predicate = x => x.IdContribuyente == currentUser.IdContribuyente && x.Estado;

        var search = paginationRequest?.search?.value;
        if (!string.IsNullOrEmpty(search))
        {
            // tipoBusqueda 2 matches prefixes; any other value, including null, matches substrings
            // of the name, email or identification.
            if (paginationRequest?.tipoBusqueda == 2)
            {
                predicate = predicate.And(x =>
                    x.Nombre.StartsWith(search)
                    || (x.CorreoElectronico != null && x.CorreoElectronico.StartsWith(search))
                    || (x.IdentificacionNumero != null && x.IdentificacionNumero.StartsWith(search)));
            }
            else
            {
                predicate = predicate.And(x =>
                    x.Nombre.Contains(search)
                    || (x.CorreoElectronico != null && x.CorreoElectronico.Contains(search))
                    || (x.IdentificacionNumero != null && x.IdentificacionNumero.Contains(search)));
            }
        }
        if (paginationRequest?.filtraActivos ?? false)
        {
            predicate = predicate.And(x => x.Activo == true);
        }

        if (paginationRequest?.filtraPatentados ?? false)
        {
            predicate = predicate.And(x => x.EsPatentado == true);
        }

        var idSucursal = currentUser.Acceso?.IdSucursal ?? string.Empty;
        // Branch filtering applies only when the taxpayer's SepararPorSucursal is true and the
        // user's access has a non-empty branch id.
        if (( currentUser.ContribuyenteAdministracion?.SepararPorSucursal ?? false) && !string.IsNullOrEmpty(idSucursal))
        {
            predicate = predicate.And(x => x.IdSucursal == idSucursal);
        }

        return predicate;
    }
}

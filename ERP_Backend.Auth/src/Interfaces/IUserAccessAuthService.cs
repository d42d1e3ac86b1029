/*
 * Declares finding a user's access record, filtered by optional IdContribuyente, IdSucursal,
 * IdTerminal.
 */
using ERP_Frontend.Shared.DTOs;

namespace ERP_Backend.Auth.Interfaces;

public interface IUserAccessAuthService
{
    public UsuarioAccesoDTO GetUserAccess(int IdUsuario, int? IdContribuyente = 0, string IdSucursal = "", string IdTerminal = "");
}

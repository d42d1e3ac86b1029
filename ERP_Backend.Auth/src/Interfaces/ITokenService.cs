/*
 * Declares how a UserToken is produced from a UsuarioDTO user.
 */
using ERP_Frontend.Shared.DTOs;

namespace ERP_Backend.Auth.Interfaces;

public interface ITokenService
{
    UserToken GenerateToken(UsuarioDTO user);
}

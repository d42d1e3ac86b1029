/*
 * Declares login by credentials or by access code, and token generation that yields a token paired
 * with a ContribuyenteDTO, or null.
 */
using ERP_Frontend.Shared.DTOs;

namespace ERP_Backend.Auth.Interfaces;

public interface IAuthenticationManager
{
    public AuthenticationResponseDTO Login(AuthenticationRequestDTO loginData);
    public AuthenticationResponseDTO Login(AuthenticationRequestByAccessCodeDTO loginData);
    public (UserToken, ContribuyenteDTO)? GenerateToken(UsuarioDTO usuario, int? IdContribuyente = null, string IdSucursal = "", string IdTerminal = "");
    public (UserToken, ContribuyenteDTO)? GenerateToken(UsuarioDTO usuario);
}

/*
 * Declares authenticating a login request, either by access code or by identification and
 * password.
 */
using ERP_Frontend.Shared.DTOs;

namespace ERP_Backend.Auth.Interfaces;

public interface IUserAuthenticationService
{
    public AuthenticationResponseDTO Authenticate(AuthenticationRequestByAccessCodeDTO loginData);
    public AuthenticationResponseDTO Authenticate(AuthenticationRequestDTO loginData);
}

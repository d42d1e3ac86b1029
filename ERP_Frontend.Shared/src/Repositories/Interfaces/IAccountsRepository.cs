using ERP_Frontend.Shared.DTOs;
using Microsoft.AspNetCore.JsonPatch;

namespace ERP_Frontend.Shared.Repositories.Interfaces
{
    /// <summary>
    /// Login flows that each return a token response: password, security code, or access code.
    /// </summary>
    public interface IAccountsRepository
    {
        Task<AuthenticationResponseDTO> Login(AuthenticationRequestDTO data);

        /// <summary>
        /// Checks a security code within one taxpayer's scope before the code-based login uses it.
        /// </summary>
        Task<Utilities.GlobalResult> ValidateSecurityCode(string securityCode, int idContribuyente);

        Task<AuthenticationResponseDTO> Login(AuthenticationRequestBySecurityCodeDTO data);

        Task<AuthenticationResponseDTO> LoginUsingAccessCode(AuthenticationRequestByAccessCodeDTO data);

        /// <summary>
        /// Issues a fresh token from the current token info so the session does not have to log in
        /// again.
        /// </summary>
        Task<UserToken> RegenerateToken(TokenInfo loginData);
    }
}

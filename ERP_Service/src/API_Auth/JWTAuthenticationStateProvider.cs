/*
 * Keeps the service's session with the main ERP server as a stored JWT, and exposes it both as an
 * ASP.NET Core authentication state and through ILoginService. Every method reads or writes the
 * token through the token provider, and claims are decoded from it on each call rather than
 * cached, so the stored token is the only shared state. Login and Logout replace that token, then
 * raise the authentication-state change and the claims reader's change notice, in that order.
 * TryRenewToken builds its request from the current token's claims, so it must run while the old
 * token is still stored, and it ends in Login or Logout.
 */
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.DTOs;
using ERP_Frontend.Shared.Repositories.Interfaces;
using ERP_Frontend.Shared.Utilities.Interfaces;
using ERP_Service.API_Auth.Interfaces;
using Microsoft.AspNetCore.Components.Authorization;
using System.Security.Claims;

namespace ERP_Service.API_Auth
{
    /// <summary>
    /// The service's session with the main ERP server: the stored token, its claims as the
    /// authentication state, and its login, logout and renewal.
    /// </summary>
    public class JWTAuthenticationStateProvider : AuthenticationStateProvider, ILoginService
    {
        private readonly ITokenProvider _tokenProvider;
        private readonly IClaimsHandler _claimsHandler;
        private readonly IAccountsRepository _accountsRepository;
        private readonly IJWTClaims _jwtClaims;

        /// <summary>
        /// A new principal on each use, with an identity that has no authentication type, so it
        /// does not count as authenticated.
        /// </summary>
        private static AuthenticationState Anonymous => new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity()));

        public JWTAuthenticationStateProvider(ITokenProvider tokenProvider, IClaimsHandler claimsHandler,
            IAccountsRepository accountsRepository, IJWTClaims jwtClaims)
        {
            _tokenProvider = tokenProvider;
            _claimsHandler = claimsHandler;
            _accountsRepository = accountsRepository;
            _jwtClaims = jwtClaims;
        }

        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            var token = await _tokenProvider.GetTokenAsync();
            // An expired token is treated like no token: both give the anonymous state.
            if (string.IsNullOrEmpty(token) || IsTokenExpired()) return Anonymous;
            // The "jwt" authentication type is what makes this identity count as authenticated.
            return new AuthenticationState(new ClaimsPrincipal(new ClaimsIdentity(_claimsHandler.GetClaimsFromJwt(token), "jwt")));
        }

        public void Login(UserToken userToken)
        {
            // A null userToken stores null, which later reads as no token.
            _tokenProvider.SetTokenAsync(userToken?.Token).GetAwaiter().GetResult();
            NotifyAuthenticationStateChanged(GetAuthenticationStateAsync());
            _jwtClaims.NotifyTokenChanged();
        }

        public void Logout()
        {
            _tokenProvider.Remove().GetAwaiter().GetResult();
            NotifyAuthenticationStateChanged(Task.FromResult(Anonymous));
            _jwtClaims.NotifyTokenChanged();
        }

        /// <summary>
        /// Asks the main server for a fresh token for the same taxpayer, branch and terminal; a
        /// refused renewal ends the session.
        /// </summary>
        public async Task TryRenewToken()
        {
            var token = await _tokenProvider.GetTokenAsync();
            if (string.IsNullOrEmpty(token)) return;
            var newToken = await _accountsRepository.RegenerateToken(new TokenInfo
            {
                IdContribuyente = await _jwtClaims.GetIntAsync("IdContribuyente"),
                IdSucursal = await _jwtClaims.Get("IdSucursal"),
                IdTerminal = await _jwtClaims.Get("IdTerminal")
            });
            // A null or empty renewed token ends the session instead of keeping the old token.
            if (string.IsNullOrEmpty(newToken?.Token)) Logout();
            else Login(newToken);
        }

        /// <summary>
        /// True for no token, an unreadable one or one past its "exp" time.
        /// </summary>
        public bool IsTokenExpired()
        {
            var token = _tokenProvider.GetTokenAsync().GetAwaiter().GetResult();
            var exp = _claimsHandler.GetClaimsFromJwt(token)?.FirstOrDefault(x => x.Type == "exp")?.Value;
            // A missing "exp" or a non-numeric one such as "abc" fails the parse and counts as
            // expired; "exp" is seconds since the Unix epoch, and a time equal to now is already
            // expired.
            if (!long.TryParse(exp, out var seconds)) return true;
            return DateTimeOffset.FromUnixTimeSeconds(seconds) <= DateTimeOffset.UtcNow;
        }
    }
}

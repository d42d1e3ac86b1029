/*
 * Reads single claims from whichever token the token provider holds at the moment of each call,
 * decoding it afresh every time, and relays token-change notices to subscribers. Get underlies the
 * typed readers, which turn a missing or unparseable value into false or 0.
 */
using ERP_Frontend.Shared.Auth;
using ERP_Frontend.Shared.Utilities.Interfaces;

namespace ERP_Service.API_Auth
{
    /// <summary>
    /// Reads the claims of the stored main-server token.
    /// </summary>
    public class JWTClaims : IJWTClaims
    {
        private readonly ITokenProvider _tokenProvider;
        private readonly IClaimsHandler _claimsHandler;

        public event Func<Task> OnTokenChanged;

        public JWTClaims(ITokenProvider tokenProvider, IClaimsHandler claimsHandler)
        {
            _tokenProvider = tokenProvider;
            _claimsHandler = claimsHandler;
        }

        public async Task<string> Get(string claimType)
        {
            var claims = _claimsHandler.GetClaimsFromJwt(await _tokenProvider.GetTokenAsync());
            return claims?.FirstOrDefault(x => x.Type == claimType)?.Value;
        }

        public async Task<bool> GetBooleanAsync(string claimType)
        {
            bool.TryParse(await Get(claimType), out var value);
            return value;
        }

        public async Task<int> GetIntAsync(string claimType)
        {
            // For example "12" gives 12, while a missing claim or "12a" gives 0.
            int.TryParse(await Get(claimType), out var value);
            return value;
        }

        public async Task NotifyTokenChanged()
        {
            // With no subscriber the notice completes at once.
            if (OnTokenChanged != null) await OnTokenChanged.Invoke();
        }
    }
}

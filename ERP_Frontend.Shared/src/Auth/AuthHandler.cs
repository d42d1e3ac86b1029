using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace ERP_Frontend.Shared.Auth
{
    /// <summary>
    /// Attaches the bearer token to every request and reports an expired session through the
    /// callback.
    /// </summary>
    public class AuthHandler : DelegatingHandler
    {
        private readonly ITokenProvider _tokenProvider;
        private readonly Action<string> _onUnauthorized;

        /// <summary>
        /// Paths that should NOT trigger a 401 redirect.
        /// Login endpoints legitimately return 401 for bad credentials,
        /// and redirecting would wipe out the error message the user needs to see.
        /// </summary>
        private static readonly HashSet<string> AuthPaths = new(StringComparer.OrdinalIgnoreCase)
        {
            "/api/Authentication/Login",
            "/api/Authentication/LoginUsingAccessCode",
            "/api/Authentication/LoginWithCode",
            "/api/Authentication/RegenerateToken"
        };

        public AuthHandler(ITokenProvider tokenProvider, Action<string> onUnauthorized = null)
        {
            _tokenProvider = tokenProvider;
            _onUnauthorized = onUnauthorized;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The token is fetched on every request, so a token refreshed after login is picked up
            // without rebuilding the client.
            var token = await _tokenProvider.GetTokenAsync();
            // A null or empty token sends the request without an Authorization header.
            if (!string.IsNullOrEmpty(token))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            var response = await base.SendAsync(request, cancellationToken);

            // Detect expired/invalid token (JWT expired or user deactivated)
            // Skip auth endpoints — 401 there means bad credentials, not expired session
            if (response.StatusCode == HttpStatusCode.Unauthorized && _onUnauthorized is not null)
            {
                // AbsolutePath excludes the query string, and the set ignores case, so
                // "/api/authentication/login?x=1" still matches.
                var path = request.RequestUri?.AbsolutePath ?? "";
                if (!AuthPaths.Contains(path))
                {
                    // The callback receives the redirect target. The 401 response is still
                    // returned to the caller afterwards.
                    _onUnauthorized("/login?expired=true");
                }
            }

            return response;
        }
    }
}

using ERP_Frontend.Shared.Auth;
using ERP_Service.Helpers.Interfaces;

namespace ERP_Service.API_Auth
{
    /// <summary>
    /// The token for the main ERP server, kept in the service's AppStorage (one per process) so
    /// every scope and worker sends the same session; AuthHandler reads it on each call.
    /// </summary>
    public class TokenProvider : ITokenProvider
    {
        private readonly IAppStorage _appStorage;

        public TokenProvider(IAppStorage appStorage)
        {
            _appStorage = appStorage;
        }

        public Task<string> GetTokenAsync() => Task.FromResult(_appStorage.Get(_appStorage.TOKENKEY) as string);

        public Task SetTokenAsync(string token)
        {
            _appStorage.Set(_appStorage.TOKENKEY, token);
            return Task.CompletedTask;
        }

        public Task Remove()
        {
            _appStorage.RemoveFromStorage(_appStorage.TOKENKEY);
            return Task.CompletedTask;
        }
    }
}

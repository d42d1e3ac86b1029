using System.Threading.Tasks;

namespace ERP_Frontend.Shared.Auth
{
    public interface ITokenProvider
    {
        /// <summary>
        /// May return null or empty when no token is stored. AuthHandler then sends the request
        /// without a header.
        /// </summary>
        Task<string> GetTokenAsync();
        Task SetTokenAsync(string token);
        Task Remove();
    }
}

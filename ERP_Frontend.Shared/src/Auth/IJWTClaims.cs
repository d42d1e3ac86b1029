using System;
using System.Threading.Tasks;

namespace ERP_Frontend.Shared.Auth
{
    public interface IJWTClaims
    {
        /// <summary>
        /// Returns the claim value as a string.
        /// </summary>
        Task<string> Get(string claimType);
        Task<bool> GetBooleanAsync(string claimType);
        Task<int> GetIntAsync(string claimType);

        /// <summary>
        /// Event raised when the token changes (added, updated, or removed).
        /// The MainLayout subscribes to this for instant UI updates after login.
        /// </summary>
        event Func<Task> OnTokenChanged;

        /// <summary>
        /// Raises the OnTokenChanged event manually.
        /// Call this from MainLayout after login to force re-evaluation of claims.
        /// </summary>
        Task NotifyTokenChanged();
    }
}

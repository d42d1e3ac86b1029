using System.Security.Claims;

namespace ERP_Frontend.Shared.Utilities.Interfaces
{
    /// <summary>
    /// Reads the claims out of a JWT string. The keys are matched against the JWTClaimType
    /// constants.
    /// </summary>
    public interface IClaimsHandler
    {
        IEnumerable<Claim> ParseClaimsFromJwt(string jwt);

        IEnumerable<Claim> GetClaimsFromJwt(string token);
    }
}

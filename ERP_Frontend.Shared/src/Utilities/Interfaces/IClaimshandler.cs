/*
 * Declares two operations, each turning a JWT string into a sequence of claims.
 */
using System.Collections.Generic;
using System.Security.Claims;

namespace ERP_Frontend.Shared.Utilities.Interfaces
{
	public interface IClaimsHandler
	{
		IEnumerable<Claim> ParseClaimsFromJwt(string jwt);
		IEnumerable<Claim> GetClaimsFromJwt(string token);
	}
}

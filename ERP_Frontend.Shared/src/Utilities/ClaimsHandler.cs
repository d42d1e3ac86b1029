using ERP_Frontend.Shared.Utilities.Interfaces;
using System;
using System.Security.Claims;
using System.Text.Json;

namespace ERP_Frontend.Shared.Utilities
{
    public class ClaimsHandler : IClaimsHandler
    {
        /// <summary>
        /// Reads the token payload without checking its signature, so the claims serve only for
        /// display and routing decisions.
        /// </summary>
        public IEnumerable<Claim> ParseClaimsFromJwt(string jwt)
        {
            var claims = new List<Claim>();

            var parts = jwt.Split('.');
            // A token with no dot yields an empty claim list instead of an error.
            if (parts.Length < 2)
                return claims;

            var payload = parts[1];
            var jsonBytes = ParseBase64WithoutPadding(payload);
            var keyValuePairs = JsonSerializer.Deserialize<Dictionary<string, object>>(jsonBytes);

            // Roles can arrive either as one string or as a JSON array, and both shapes become one
            // Role claim per value.
            keyValuePairs.TryGetValue(ClaimTypes.Role, out var roles);

            if (roles != null)
            {
                if (roles.ToString().Trim().StartsWith("["))
                {
                    // The raw JsonElement text is parsed again as a string array, so each role
                    // becomes its own claim.
                    var parsedRoles = JsonSerializer.Deserialize<string[]>(roles.ToString());
                    
                    foreach (string role in parsedRoles)
                    {
                        claims.Add(new Claim(ClaimTypes.Role, role));
                    }
                    
                }
                else
                {
                    claims.Add(new Claim(ClaimTypes.Role, roles.ToString()));
                }

                // The role key is removed so the generic pass below does not add it a second time
                // as a single combined claim.
                keyValuePairs.Remove(ClaimTypes.Role);
            }

            // Every other payload value becomes a claim holding its JSON text, so nested objects
            // arrive as raw JSON strings.
            claims.AddRange(keyValuePairs.Select(kvp => new Claim(kvp.Key, kvp.Value.ToString())));

            return claims;
        }

        public IEnumerable<Claim> GetClaimsFromJwt(string token)
        {
            //Si el token esta vacio retornar null
            if(string.IsNullOrEmpty(token))
            {
                // An empty token returns null, not an empty list, so callers have to handle null.
                return null;
            }

            return ParseClaimsFromJwt(token);
           
        }

        #region||Personnal Helpers Methods

        private byte[] ParseBase64WithoutPadding(string base64)
        {
            try
            {
                // JWT segments drop base64 padding; a length of 2 mod 4 needs "==" and 3 mod 4
                // needs "=", while 0 needs nothing.
                base64 = base64.Replace('-', '+').Replace('_', '/');
                switch (base64.Length % 4)
                {
                    case 2:
                        base64 += "==";
                        break;
                    case 3:
                        base64 += "=";
                        break;
                }
                return Convert.FromBase64String(base64);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // The error is written out and then rethrown, so a malformed payload still stops
                // the parse.
                throw;
            }
        }
        #endregion
    }
}

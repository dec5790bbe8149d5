/*
 * Decodes a JWT into a JwtSecurityToken so its claims can be read, without validating signature or
 * lifetime.
 */
using System;
using System.IdentityModel.Tokens.Jwt;

namespace Tortara.Framework.WebAPI.Authentication.Shared.Utils 
{
    public static class JWTDecoder
    {
        public static JwtSecurityToken DecodeJWT(string jwt)
        {

            try
            {
                var handler = new JwtSecurityTokenHandler();

                // Malformed input makes ReadToken throw; the catch rethrows it unchanged.
                return handler.ReadToken(jwt) as JwtSecurityToken;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}

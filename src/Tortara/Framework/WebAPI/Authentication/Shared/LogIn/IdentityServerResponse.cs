/*
 * Data shapes for JSON exchanged with the identity server: the token response that
 * RefreshAccessToken and LogInUsingIAM deserialize with Json.NET, plus profile, JWT token, site
 * and role records. The lowercase snake_case property names match the JSON field names as written,
 * since no mapping attributes are applied.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Authentication;
using Newtonsoft.Json;

namespace Tortara.Framework.WebAPI.Authentication.Shared.LogIn
{
    /// <summary>
    /// The token response from the identity server
    /// </summary>
    public class IdentityServerResponse
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        /// <summary>
        /// Token lifetime in seconds; callers add it to the current UTC time to get
        /// AccessTokenExpires.
        /// </summary>
        public long expires_in { get; set; }
        public string scope { get; set; }

        private List<IdentitySites> sites { get; set; }
    }

    public class IdentitySites
    {
        public string name { get; set; }
        public string id { get; set; }
    }

    /// <summary>
    /// The user profile data returned by the identity server
    /// </summary>
    public class ProfileResponse
    {
        public string id { get; set; }
        public string org_id { get; set; }
        public string user_name { get; set; }
        public string email_address { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string ssn { get; set; }
        public string phone_number { get; set; }
        public string phone_number_ext { get; set; }
        public bool require_password_change { get; set; }
        public string active_directory_user_name { get; set; }
        public bool is_system_user { get; set; }
        public string photo { get; set; }
        public Role[] roles { get; set; }
        public Site[] sites { get; set; }
    }

    public class JWTTokenResponse
    {
        public string token_type { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        /// <summary>
        /// Lifetime in seconds, held as int here, unlike the long used in IdentityServerResponse.
        /// </summary>
        public int expires_in { get; set; }
        public Site[] sites { get; set; }
    }

    public class Site
    {
        public string id { get; set; }
        public string name { get; set; }
        public string url { get; set; }
    }

    public class Role
    {
        /// <summary>
        /// Json.NET matches property names case-insensitively by default, so lowercase id and name
        /// JSON fields also bind to these.
        /// </summary>
        public string ID { get; set; }
        public string Name { get; set; }
    }
}

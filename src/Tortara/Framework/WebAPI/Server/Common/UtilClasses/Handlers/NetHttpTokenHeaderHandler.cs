using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Tortara.Framework.WebAPI.Server.Common.UtilClasses.Handlers
{
    /// <summary>
    /// Puts the caller's token on every request of the chain, read when the request is sent so a
    /// new log on or unlock is picked up by the process-wide clients.
    /// enuDefault sends the secure web API key token as the "AuthToken" header; enuIAM sends the
    /// identity server access token (refreshed shortly before it expires) as "Authorization: Bearer".
    /// </summary>
    public class NetHttpTokenHeaderHandler : DelegatingHandler
    {
        public const string AuthTokenHeaderName = "AuthToken";

        private readonly AuthMode authMode;

        /// <summary>
        /// The media type asked for in the Accept header ("application/json", "application/xml", "text/xml").
        /// </summary>
        public string mediaTypeWithQualityHeaderValue { get; set; }

        /// <summary>
        /// When set, sent instead of the token of MasterAuthTokenSingleton.
        /// </summary>
        public string OverrideAuthToken { get; set; }

        public NetHttpTokenHeaderHandler(AuthMode authMode)
        {
            this.authMode = authMode;
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            if (!string.IsNullOrEmpty(mediaTypeWithQualityHeaderValue) && request.Headers.Accept.Count == 0)
            {
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(mediaTypeWithQualityHeaderValue));
            }

            string token = OverrideAuthToken;
            MasterAuthTokenSingleton master = MasterAuthTokenSingleton.Instance;

            if (authMode == AuthMode.enuIAM)
            {
                if (string.IsNullOrEmpty(token) && master.IAMUser != null)
                {
                    token = await master.IAMUser.GetValidToken(master.RefreshType, master.IAMUser.RefreshToken).ConfigureAwait(false);
                }
                if (string.IsNullOrEmpty(token))
                {
                    token = master.AuthToken;
                }
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(token))
                {
                    token = master.AuthToken;
                }
                if (!string.IsNullOrEmpty(token))
                {
                    request.Headers.Remove(AuthTokenHeaderName);
                    request.Headers.TryAddWithoutValidation(AuthTokenHeaderName, token);
                }
            }

            return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
        }
    }
}

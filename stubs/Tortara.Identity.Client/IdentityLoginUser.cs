// Stand-in for the identity client library's signed-in user, written from the project's callers
// (Solsalio.Client IAMLogin, IAMInactivityLogin, MainForm.LoginAndListeners SetMainAuthTokenSingletonFromIAMUser, MainForm.BiometricsAndIdle
// UnlockFromInactivityIAM): the tokens, the site and the app server one sign-in gives.
using System;

namespace Tortara.Identity.Client
{
    /// <summary>What a sign-in on the identity server's page gives the client.</summary>
    public class IdentityLoginUser : EventArgs
    {
        public string AccessToken { get; set; }

        /// <summary>When the access token runs out (UTC).</summary>
        public DateTime AccessTokenExpires { get; set; }

        public string RefreshToken { get; set; }

        public Guid SiteId { get; set; }

        public string SiteName { get; set; }

        /// <summary>The app server (web API) the user's site is served by.</summary>
        public string AppServer { get; set; }

        /// <summary>The identity server the user signed in on; the caller stamps it.</summary>
        public string IAMServer { get; set; }
    }
}

// Stand-in for the identity client library's sign-in control, written from the project's callers
// (Solsalio.Client IAMLogin, IAMInactivityLogin): it shows the identity server's sign-in page at LoginUrl in a
// browser and raises Authenticated once the page has signed the user in. The page ends by going to
// its "next" address (LoginUrl's next=..., e.g. /iam/solsalio) with the result in the address'
// fragment or query: access_token, refresh_token, expires_in (seconds), app_server, site_id,
// site_name. A browser is needed, so this is not run here.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Windows.Forms;

namespace Tortara.Identity.Client
{
    /// <summary>The identity server's sign-in page in a browser.</summary>
    public class IdentityLogin : UserControl
    {
        private readonly WebBrowser browser;
        private string loginUrl;

        /// <summary>Raised once the page has signed the user in.</summary>
        public event EventHandler<IdentityLoginUser> Authenticated;

        public IdentityLogin()
        {
            browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            browser.Navigated += Browser_Navigated;
            Controls.Add(browser);
        }

        /// <summary>The sign-in page; the page is loaded once the control is shown.</summary>
        public string LoginUrl
        {
            get { return loginUrl; }
            set
            {
                loginUrl = value;
                if (IsHandleCreated)
                    browser.Navigate(loginUrl);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!string.IsNullOrEmpty(loginUrl))
                browser.Navigate(loginUrl);
        }

        private void Browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            IdentityLoginUser user = ReadSignIn(e.Url);
            if (user != null)
                Authenticated?.Invoke(this, user);
        }

        /// <summary>The signed-in user the page's address carries, or null while it carries none.</summary>
        private static IdentityLoginUser ReadSignIn(Uri url)
        {
            if (url == null)
                return null;

            string result = url.Fragment.Length > 1 ? url.Fragment.Substring(1) : url.Query.TrimStart('?');
            NameValueCollection values = HttpUtility.ParseQueryString(result);
            if (string.IsNullOrEmpty(values["access_token"]))
                return null;

            int expiresIn;
            int.TryParse(values["expires_in"], out expiresIn);
            Guid siteId;
            Guid.TryParse(values["site_id"], out siteId);

            return new IdentityLoginUser
            {
                AccessToken = values["access_token"],
                RefreshToken = values["refresh_token"],
                AccessTokenExpires = DateTime.UtcNow.AddSeconds(expiresIn),
                AppServer = values["app_server"],
                SiteId = siteId,
                SiteName = values["site_name"]
            };
        }
    }
}

/*
 * Builds embed URLs for a fixed set of cloud pages, using credentials and a server address read
 * from the application's preferences; the key and password are decrypted first. The constructor
 * fills the page list, and the list's setter stamps each page with the current Basic authorization
 * header and base URL. Pages therefore pick up later credential or URL changes only when the list
 * is assigned again. BuildTortaraCloudPageURI finds a page by name and adds embedding, time zone,
 * timestamp and any caller parameters to its combined URL.
 */
using Tortara.Framework.Cryptography;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Shared.Classes.TortaraCloud;
using Tortara.Framework.WebAPI.Shared.TortaraCloud;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Solsalio.Integration
{


    public class TortaraCloudIntegrationHelper
    {
        private List<TortaraCloudPageInfo> tortaraCloudPageInfos;
        private Preferences _preferences;
        private Tortara.Framework.Common.Forms.App AppObject;

        public string CloudServerURL { get; set; }
        public string APIKey { get; set; }
        public string APIPassword { get; set; }

        public List<TortaraCloudPageInfo> TortaraCloudPageInfos
        {
            get
            {
                return tortaraCloudPageInfos;
            }
            set
            {
                tortaraCloudPageInfos = value;
                // The setter overwrites whatever header and base URL each page already had, and
                // assigning null throws here.
                foreach (var i in tortaraCloudPageInfos)
                {
                    i.CloudPageAuthHeader = AuthHeader;
                    i.BaseURL = CloudServerURL;
                }
            }
        }

        public string Token
        {
            get
            {
                // Basic credentials are the key and password joined by a colon, ASCII encoded and
                // then Base64 encoded, so key k and password p give "k:p" and then "azpw".
                // Characters outside ASCII become question marks.
                return Convert
                    .ToBase64String(System.Text.ASCIIEncoding.ASCII.GetBytes(APIKey + ":" + APIPassword));
            }
        }
        public string AuthHeader
        {
            get
            {
                // Ends with CR LF, so it is a complete header line rather than a bare value.
                return "Authorization: Basic " + Token + "\r\n";
            }
        }
        public string TimeZoneOffset
        {
            get
            {
                // Local offset from UTC in the form +01:00 or -05:00.
                return DateTimeOffset.Now.ToString("zzz");
            }
        }

        public TortaraCloudIntegrationHelper(Tortara.Framework.Common.Forms.App appObject)
        {
            AppObject = appObject;
            _preferences = appObject.Preferences;
            APIKey = CryptoService.DecryptStringAES(_preferences.GetPreference("CloudAPIKey"));
            APIPassword = CryptoService.DecryptStringAES(_preferences.GetPreference("CloudAPIPassword"));
            CloudServerURL = _preferences.GetPreference("CloudAPIURL");

            TortaraCloudPageInfos = new List<TortaraCloudPageInfo>()
            {
                new TortaraCloudPageInfo(){IsPatientAware = false, Name = "ClinicSearch", BaseURL = CloudServerURL, RelativePath = "/portal/common/clinicsearch", CloudPageAuthHeader = AuthHeader},
                new TortaraCloudPageInfo(){IsPatientAware = false, Name = "Insights", BaseURL = CloudServerURL, RelativePath = "", CloudPageAuthHeader = AuthHeader},
                new TortaraCloudPageInfo(){IsPatientAware = false, Name = "MobileTransactions", BaseURL = CloudServerURL, RelativePath = "", CloudPageAuthHeader = AuthHeader},
                new TortaraCloudPageInfo(){IsPatientAware = false, Name = "Notifications", BaseURL = CloudServerURL, RelativePath = "", CloudPageAuthHeader = AuthHeader},
                new TortaraCloudPageInfo(){IsPatientAware = false, Name = "Users", BaseURL = CloudServerURL, RelativePath = "", CloudPageAuthHeader = AuthHeader}
            };
        }

        public Uri BuildTortaraCloudPageURI(string pageToLoadName, List<CloudPageParameter> pageSpecificUrlParameters = null)
        {
            try
            {
                // Page names compare case-insensitively, and Single throws unless exactly one page
                // matches. tz is escaped, so +01:00 becomes %2B01%3A00, and ts is the current tick
                // count, so each call yields a different URL.
                return new Uri($"{TortaraCloudPageInfos.Where(m => m.Name.ToLower() == pageToLoadName.ToLower()).Single().CombinedURL}?embed=true&tz={ Uri.EscapeDataString(TimeZoneOffset) }&ts={DateTime.Now.Ticks.ToString()}{ (pageSpecificUrlParameters != null && pageSpecificUrlParameters.Count > 0 ? BuildPageSpecificParamString(pageSpecificUrlParameters) : "")}");
            }
            catch (Exception)
            {
                throw;
            }
        }

        private string BuildPageSpecificParamString(List<CloudPageParameter> pageSpecificUrlParameters)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                // Parameters are sorted by Order and each is appended as "&name=value" with the value
                // URL encoded. For example, Order 2 b=y and Order 1 a=x produce "&a=x&b=y".
                foreach (var i in pageSpecificUrlParameters.OrderBy(o => o.Order))
                {
                    builder.Append($"&{i.ParameterName}={Uri.EscapeDataString($"{i.ParameterValue}")}");
                }
                return builder.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

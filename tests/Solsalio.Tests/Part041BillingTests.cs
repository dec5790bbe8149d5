using System;
using System.Net;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// 041 area E (billing): the billing web-service proxies send every request with the user's
    /// AuthToken header and refuse to build one without it.
    /// </summary>
    public class Part041BillingTests
    {
        private sealed class BillingProbe : Solsalio.Client.BillingService.BillingService
        {
            public WebRequest Request(Uri uri) => GetWebRequest(uri);
        }

        private sealed class EligibilityProbe : Solsalio.Client.Billing270271Service.Billing270271Service
        {
            public WebRequest Request(Uri uri) => GetWebRequest(uri);
        }

        private static Func<Uri, WebRequest> Proxy(string service, string token)
        {
            if (service == "billing")
            {
                var probe = new BillingProbe { authToken = token };
                return probe.Request;
            }
            var eligibility = new EligibilityProbe { authToken = token };
            return eligibility.Request;
        }

        [Theory]
        [InlineData("billing")]
        [InlineData("270/271")]
        public void Request_carries_the_auth_token(string service)
        {
            var request = Proxy(service, "token-123")(new Uri("http://127.0.0.1/BillingService.asmx"));

            Assert.Equal("token-123", request.Headers["AuthToken"]);
        }

        [Theory]
        [InlineData("billing", "")]
        [InlineData("billing", null)]
        [InlineData("270/271", "")]
        [InlineData("270/271", null)]
        public void Request_without_a_token_is_refused(string service, string token)
        {
            var request = Proxy(service, token);

            var error = Assert.Throws<ApplicationException>(() => request(new Uri("http://127.0.0.1/BillingService.asmx")));
            Assert.Equal("No Auth Token", error.Message);
        }
    }
}

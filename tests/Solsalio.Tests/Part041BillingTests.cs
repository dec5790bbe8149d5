/*
 * Checks the billing web-service proxies through subclasses that expose their protected
 * GetWebRequest, so requests are only built and never sent. It also checks the card-selection
 * form, reaching its private list and OK handler through reflection. Proxy maps any service key
 * other than "billing" to the eligibility proxy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client (billing): the billing web-service proxies send every request with the user's
    /// AuthToken header and refuse to build one without it; the card picker of the Payments
    /// screen offers only the patient's cards of the chosen payment method.
    /// </summary>
    public class Part041BillingTests
    {
        /// <summary>
        /// Exposes the proxy's protected request builder, so the headers can be read without
        /// calling the service.
        /// </summary>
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
                // The token is set before any request is built, since the header is read from it
                // then.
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
            // The address is never contacted; only the request object is built and its AuthToken
            // header inspected.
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
            // Creating the probe with an empty or null token does not throw; the refusal comes
            // only when a request is built below.
            var request = Proxy(service, token);

            var error = Assert.Throws<ApplicationException>(() => request(new Uri("http://127.0.0.1/BillingService.asmx")));
            Assert.Equal("No Auth Token", error.Message);
        }

        private static PaymentProfile Card(long id, int methodTypeId, string number)
        {
            return new PaymentProfile { PaymentProfileID = id, PaymentMethodTypeID = methodTypeId, CreditCard = new CreditCard { CardNumber = number } };
        }

        [Fact]
        public void Card_picker_lists_the_cards_of_the_chosen_method_and_returns_the_one_picked()
        {
            // Two cards of method 1 (ids 11 and 13) and one of method 2 (id 12); the form is told
            // to show method 1.
            var cards = new List<PaymentProfile> { Card(11, 1, "XXXX1111"), Card(12, 2, "XXXX2222"), Card(13, 1, "XXXX3333") };
            using (var form = new Solsalio.Client.CreditCardSelectionForm(cards, 1))
            {
                var list = (ListBox)typeof(Solsalio.Client.CreditCardSelectionForm)
                    .GetField("lstCards", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                // Each list item is a DictionaryEntry keyed by profile id, so only 11 and 13
                // appear and 12 is filtered out.
                Assert.Equal(new object[] { 11L, 13L }, new[] { ((DictionaryEntry)list.Items[0]).Key, ((DictionaryEntry)list.Items[1]).Key });

                list.SelectedIndex = 1;
                // Index 1 is card 13; the OK handler is invoked directly, with the form as sender,
                // instead of clicking the button.
                typeof(Solsalio.Client.CreditCardSelectionForm).GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { form, EventArgs.Empty });

                // The selected profile is returned as an id-to-card-number pair: 13 with
                // "XXXX3333".
                Assert.Equal(13L, form.SelectedPaymentProfile.Key);
                Assert.Equal("XXXX3333", form.SelectedPaymentProfile.Value);
            }
        }
    }
}

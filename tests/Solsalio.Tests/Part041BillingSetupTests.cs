using System.Data;
using System.Linq;
using Solsalio.Client;
using Xunit;
using static Solsalio.Tests.Part041BillingWindow;

namespace Solsalio.Tests
{
    /// <summary>
    /// 041 area E, billing setup: a billing provider added on Billing Providers is listed again
    /// and offered by Billable Services, whose service saved for it is listed again.
    /// </summary>
    public class Part041BillingSetupTests : IClassFixture<Part041BillingWindow>
    {
        private readonly Part041BillingWindow billing;

        public Part041BillingSetupTests(Part041BillingWindow billing)
        {
            this.billing = billing;
        }

        [Fact]
        public void A_provider_added_is_listed_and_a_billable_service_saved_for_it_is_listed()
        {
            var shown = Dialogs(() =>
            {
                BillingProviders providers = billing.Open<BillingProviders>("mnuBillingProviders");
                Assert.True(Click(providers, "btnNew"));
                Type(providers, "txtCode", "BP1");
                Type(providers, "txtName", "Main Billing");
                Type(providers, "txtAbbreviation", "MB");
                Assert.True(Click(providers, "btnSave"));

                providers = billing.Open<BillingProviders>("mnuBillingProviders");
                Assert.Contains("BP1|Main Billing|MB", Rows(Get<DataSet>(providers, "dsBillingProviders").Tables[0]).Single().Split(new[] { '|' }, 2)[1]);

                BillableServices services = billing.Open<BillableServices>("mnuBillableServices");
                Assert.True(Click(services, "btnNew"));
                Pick(services, "cboBillingProvider", "Main Billing");
                Pick(services, "cboBillableService", "Medication Assisted Treatment");
                Pick(services, "cboServiceType", "Daily Dosing");
                Type(services, "txtProcedureCode", "H0020");
                Type(services, "ntxtServiceRate", "12.50");
                Assert.True(Click(services, "btnSave"));

                services = billing.Open<BillableServices>("mnuBillableServices");
                DataRow service = Get<DataSet>(services, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal("Main Billing", service["billing_provider_desc"]);
                Assert.Equal("H0020", service["procedure_code"]);
                Assert.Equal(12.5m, service["rate"]);
            });
            Assert.Empty(shown);
        }
    }
}

/*
 * Drives the billing setup screens of a shared main window by control name: it enters values,
 * saves, then reopens each screen from its menu and reads back the data set that screen loaded.
 * Each test runs its steps inside Dialogs, which returns the text of every message box shown
 * meanwhile. Most tests expect that list to be empty, while the rendering-provider test expects
 * exactly one refusal. The window fixture is shared by all tests of the class, so each test works
 * on its own screens and expects a single listed row there.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Xunit;
using static Solsalio.Tests.Part041BillingWindow;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client billing setup: a billing provider added on Billing Providers is listed again
    /// and offered by Billable Services, whose service saved for it is listed again; a payment
    /// rate change and a patient's billing authorization are saved and listed again; a service
    /// rate changed is listed with its new rate; a rendering provider is refused without its
    /// required fields, and added is listed again.
    /// </summary>
    public class Part041BillingSetupTests : IClassFixture<Part041BillingWindow>
    {
        /// <summary>
        /// Window fixture that xUnit creates once for this class and hands to the constructor, so
        /// screens opened by one test stay on the same window for the next.
        /// </summary>
        private readonly Part041BillingWindow billing;

        public Part041BillingSetupTests(Part041BillingWindow billing)
        {
            this.billing = billing;
        }

        [Fact]
        public void A_provider_added_is_listed_and_a_billable_service_saved_for_it_is_listed()
        {
            // The collected dialog texts are checked after the block, so a save that silently
            // showed an error still fails the test.
            var shown = Dialogs(() =>
            {
                BillingProviders providers = billing.Open<BillingProviders>("mnuBillingProviders");
                Assert.True(Click(providers, "btnNew"));
                Type(providers, "txtCode", "BP1");
                Type(providers, "txtName", "Main Billing");
                Type(providers, "txtAbbreviation", "MB");
                Assert.True(Click(providers, "btnSave"));

                // Reopening from the menu reads the listing again instead of looking at the row
                // still held by the form that saved it.
                providers = billing.Open<BillingProviders>("mnuBillingProviders");
                // Single requires exactly one provider; Split with a count of 2 drops the row
                // text's first field, so "7|BP1|Main Billing|MB" leaves "BP1|Main Billing|MB", and
                // Contains lets further fields follow the abbreviation.
                Assert.Contains("BP1|Main Billing|MB", Rows(Get<DataSet>(providers, "dsBillingProviders").Tables[0]).Single().Split(new[] { '|' }, 2)[1]);

                BillableServices services = billing.Open<BillableServices>("mnuBillableServices");
                Assert.True(Click(services, "btnNew"));
                // Picking by display text only succeeds because the provider saved above is now
                // offered in this combo.
                Pick(services, "cboBillingProvider", "Main Billing");
                Pick(services, "cboBillableService", "Medication Assisted Treatment");
                Pick(services, "cboServiceType", "Daily Dosing");
                Type(services, "txtProcedureCode", "H0020");
                // The typed "12.50" is compared below as 12.5m; decimal equality ignores trailing
                // zeros, so the stored scale does not matter.
                Type(services, "ntxtServiceRate", "12.50");
                Assert.True(Click(services, "btnSave"));

                services = billing.Open<BillableServices>("mnuBillableServices");
                DataRow service = Get<DataSet>(services, "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
                // The description column, rather than a key, shows that the service is joined to
                // the provider picked by name.
                Assert.Equal("Main Billing", service["billing_provider_desc"]);
                Assert.Equal("H0020", service["procedure_code"]);
                Assert.Equal(12.5m, service["rate"]);
            });
            Assert.Empty(shown);
        }

        [Fact]
        public void A_rendering_provider_is_refused_without_its_required_fields_and_added_is_listed_again()
        {
            var shown = Dialogs(() =>
            {
                // Rendering providers are edited on a generic property grid, so their fields are
                // reached through its panel's controls by property id.
                GenericPropertyGrid providers = billing.Open<GenericPropertyGrid>("mnuBillingRenderingProviders");
                Assert.True(Click(providers, "btnNew"));
                // Click still reports true for this refused save; the refusal shows only as the
                // single dialog asserted after the block.
                Assert.True(Click(providers, "btnSave"));

                // the property panel's controls, by property id: provider, NPI, taxonomy code
                var controls = Get<Solsalio.Controls.GenericControlCollection>(Get<Solsalio.Controls.GenericPropertyPanel>(providers, "currentGeneralPanel"), "controls");
                foreach (var entered in new[] { ("2", "Dr. Rendering"), ("3", "1234567893"), ("4", "261QM0801X") })
                {
                    Control box = controls[entered.Item1].Control;
                    box.Text = entered.Item2;
                    // Setting Text does not push the value into the bound data until validation,
                    // so each binding is written now for the save to see it.
                    foreach (Binding binding in box.DataBindings)
                        binding.WriteValue();
                }
                // The second save passes without a further dialog, since the shown list holds only
                // the first refusal.
                Assert.True(Click(providers, "btnSave"));

                DataRow provider = Get<DataSet>(billing.Open<GenericPropertyGrid>("mnuBillingRenderingProviders"), "gridData").Tables[0].Rows.Cast<DataRow>().Single();
                // Active is never entered, so the true read back is the value a new provider gets.
                Assert.Equal(new object[] { "Dr. Rendering", "1234567893", "261QM0801X", true }, new[] { provider["Provider"], provider["NPI"], provider["Taxonomy Code"], provider["Active"] });
            });
            // Exactly one dialog is expected, the refusal of the empty save, word for word
            // including its double space.
            Assert.Equal(new[] { "Rendering Providers: One or more required fields are missing or invalid.  Update the highlighted fields and try again." }, shown);
        }

        [Fact]
        public void A_payment_rate_change_and_a_billing_authorization_are_saved_and_listed()
        {
            var shown = Dialogs(() =>
            {
                PaymentRateChange rates = billing.Open<PaymentRateChange>("mnuPaymentRateChange");
                Assert.True(Click(rates, "btnNew"));
                // A date one week ahead is set on the calendar's Value directly, and is read back
                // as a DateTime below.
                Get<Janus.Windows.CalendarCombo.CalendarCombo>(rates, "dteProcessDate").Value = DateTime.Today.AddDays(7);
                Pick(rates, "cboFromChargeOption", "Per Dose");
                Type(rates, "txtFromChargeAmount", "10.00");
                Pick(rates, "cboToChargeOption", "Per Dose");
                Type(rates, "txtToChargeAmount", "12.00");
                Assert.True(Click(rates, "btnSave"));

                DataRow change = Get<DataSet>(billing.Open<PaymentRateChange>("mnuPaymentRateChange"), "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal(DateTime.Today.AddDays(7), (DateTime)change["process_date"]);
                Assert.Equal(12m, (decimal)change["to_amount"]);

                // The patient is added and selected first, so the authorization is saved for it;
                // the returned id is compared with the saved row's patient_id.
                int patient = Part041Patients.AddAndSelect(billing.Window, billing.Server, "Abe", "Authorized", "P-3001");
                var authorizations = billing.Open<Tortara.Framework.Forms.SdiChildDoc>("mnuBillingAuthorizations");
                Assert.True(Click(authorizations, "btnNew"));
                Pick(authorizations, "cboAuthorizationType", "Dosing");
                Pick(authorizations, "cboJournalType", "Take-home Bottle");
                Get<Janus.Windows.CalendarCombo.CalendarCombo>(authorizations, "dteStartDate").Value = DateTime.Today;
                Get<Janus.Windows.CalendarCombo.CalendarCombo>(authorizations, "dteEndDate").Value = DateTime.Today.AddDays(30);
                // Typed as text, the unit count comes back as an int 30.
                Type(authorizations, "txtNoofUnits", "30");
                Type(authorizations, "txtAuthorizationNo", "A-77");
                Assert.True(Click(authorizations, "btnSave"));

                DataRow authorization = Get<DataSet>(billing.Open<Tortara.Framework.Forms.SdiChildDoc>("mnuBillingAuthorizations"), "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal(patient, (int)authorization["patient_id"]);
                Assert.Equal("A-77", authorization["authorization_number"]);
                Assert.Equal(30, (int)authorization["number_of_units"]);
            });
            Assert.Empty(shown);
        }

        [Fact]
        public void A_service_rate_changed_is_listed_with_its_new_rate()
        {
            var shown = Dialogs(() =>
            {
                BillingServiceFunctionCodeRates rates = billing.Open<BillingServiceFunctionCodeRates>("mnuBillingServiceRates");
                // The rates screen offers no New, so the existing rate row is edited.
                Assert.False(Get<Control>(rates, "btnNew").Enabled);
                Assert.True(Click(rates, "btnEdit"));
                // typed as keys, the box left by Tab as the keyboard sends it, into the admin rate's box
                var box = Get<TextBox>(rates, "txtUOSRates");
                box.Focus();
                // With the text selected, the typed keys replace the current rate instead of being
                // appended to it.
                box.SelectAll();
                Part045ControlsTests.Type(box, "15.00");
                var tab = Message.Create(box.Handle, 0x100, (IntPtr)Keys.Tab, IntPtr.Zero);
                // PreProcessMessage hands the Tab to the control's key preprocessing, as a real
                // key press would, so focus moves on as the keyboard would move it.
                box.PreProcessMessage(ref tab);
                Part045ControlsTests.Type(Get<TextBox>(rates, "txtUOSAdminRate"), "1.75");
                // Focusing Save leaves the admin rate box before the click, as a user's mouse
                // click would.
                Get<Control>(rates, "btnSave").Focus();
                Assert.True(Click(rates, "btnSave"));

                DataRow rate = Get<DataSet>(billing.Open<BillingServiceFunctionCodeRates>("mnuBillingServiceRates"), "dataSet").Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal("Methadone Dosing", rate["service_function_code_desc"]);
                Assert.Equal(new[] { 15m, 1.75m }, new[] { (decimal)rate["uos_rate"], (decimal)rate["uos_admin_rate"] });
            });
            Assert.Empty(shown);
        }
    }
}

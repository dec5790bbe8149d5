using System;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Xunit;
using static Solsalio.Tests.Part041BillingWindow;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client charges: Charge Manager lists the charges the server keeps for a payer's
    /// services in a date range (the seed's dosing charge), and a charge's patient
    /// responsibility changed in it is listed again with its new amount.
    /// </summary>
    public class Part041ChargesTests : IClassFixture<Part041BillingWindow>
    {
        private readonly Part041BillingWindow billing;

        public Part041ChargesTests(Part041BillingWindow billing)
        {
            this.billing = billing;
        }

        /// <summary>Charge Manager opened on the payer's dosing charges of January 2026 (View Existing).</summary>
        private BillingChargeMgmt ViewExisting()
        {
            BillingChargeMgmt charges = billing.Open<BillingChargeMgmt>("mnuChargeManager");
            Get<NJanusCalendar>(charges, "dteFromDate").Value = new DateTime(2026, 1, 1);
            Get<NJanusCalendar>(charges, "dteToDate").Value = new DateTime(2026, 1, 31);
            Pick(charges, "cboPayer", "MC - Medi-Cal");
            Get<NCheckedListBox>(charges, "clbServices").SelectedIndicesList = "1,";
            Assert.True(Click(charges, "btnViewExisting"));
            return charges;
        }

        /// <summary>Types keys over the text of a box of the screen as a user does, the focus in it and its text
        /// selected: each key the box takes is entered.</summary>
        private static void Keys(object screen, string box, string keys)
        {
            var text = Get<TextBox>(screen, box);
            text.Focus();
            text.SelectAll();
            Part045ControlsTests.Type(text, keys);
        }

        [Fact]
        public void A_charge_is_listed_and_its_patient_responsibility_changed_is_listed_again()
        {
            var shown = Dialogs(() =>
            {
                BillingChargeMgmt charges = ViewExisting();
                var grid = Get<Xceed.Grid.GridControl>(charges, "grdMain");
                Assert.Equal("P-1001", grid.DataRows.Cast<Xceed.Grid.DataRow>().Single().Cells["DisplayId"].Value);

                Assert.True(Click(charges, "btnEdit"));
                Keys(charges, "ntxtPatientResponsibility", "6.20");
                // Tab, as the keyboard sends it (key down), enters the payer's box ("$5.00"): the amount typed replaces it
                var patient = Get<TextBox>(charges, "ntxtPatientResponsibility");
                var tab = Message.Create(patient.Handle, 0x100, (IntPtr)System.Windows.Forms.Keys.Tab, IntPtr.Zero);
                patient.PreProcessMessage(ref tab);
                Part045ControlsTests.Type(Get<TextBox>(charges, "ntxtPayerResponsibility"), "3.10");
                Get<Control>(charges, "btnSave").Focus();
                Assert.Equal("$9.30", Get<Control>(charges, "lblChargeTotalVal").Text);
                Assert.True(Click(charges, "btnSave"));

                grid = Get<Xceed.Grid.GridControl>(ViewExisting(), "grdMain");
                Assert.Equal(new[] { 6.20m, 3.10m, 9.30m }, new[] { "PatientResponsibility", "ThirdPartyResponsibility", "Total" }.Select(c => (decimal)grid.DataRows.Cast<Xceed.Grid.DataRow>().Single().Cells[c].Value));
            });
            Assert.Empty(shown);
        }
    }
}

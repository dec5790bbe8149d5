using System.Data;
using System.Linq;
using Solsalio.Client;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// 041 area F, treatment planning: a SNAP note (strengths, needs, abilities, preferences) saved for
    /// the patient, and a preselected plan item, as their screens list them again.
    /// </summary>
    public class Part041TreatmentPlanTests : IClassFixture<Part041ServerStandIn>
    {
        private readonly Part041ServerStandIn server;

        public Part041TreatmentPlanTests(Part041ServerStandIn server)
        {
            this.server = server;
            // SNAP
            server.SetUpsellPaid(1054);
            // Treatment Plan Preselected Items
            server.SetUpsellPaid(1093);
        }

        [Fact]
        public void ASnapNoteSavedForThePatientIsListedWhenTheScreenOpensAgain()
        {
            using (var messages = AreaF.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                int patient = Part041Patients.AddAndSelect(window, server, "Sam", "Snap", "S-3001");

                var snap = (SNAPNotes)window.Open(window.Leaf("mnuSNAPNotes"));
                messages.None();
                AreaF.Click(snap, "btnNew_Click");
                AreaF.Enter(AreaF.Get<System.Windows.Forms.Control>(snap, "dteNoteDate"), "BindableValue", System.DateTime.Today);
                foreach (var field in new[] { "txtStrengths", "txtNeeds", "txtAbilities", "txtPreferences" })
                    AreaF.Enter(AreaF.Get<System.Windows.Forms.Control>(snap, field), "Text", field.Substring(3) + " noted");
                AreaF.Click(snap, "btnSave_Click");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                snap = (SNAPNotes)window.Open(window.Leaf("mnuSNAPNotes"));
                DataTable listed = AreaF.Get<DataSet>(snap, "dataSet").Tables[0];
                Assert.Contains(listed.Rows.Cast<DataRow>(), r => r["strengths"].Equals("Strengths noted") && r["patient_id"].Equals(patient));
                messages.None();
            }
        }

        [Fact]
        public void APreselectedProblemSavedIsListedWhenTheScreenOpensAgain()
        {
            using (var messages = AreaF.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                messages.None();
                AreaF.Click(items, "btnNew_Click");
                AreaF.Enter(AreaF.Get<System.Windows.Forms.Control>(items, "txtItemText"), "Text", "Opioid use disorder");
                AreaF.Click(items, "btnSave_Click");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                DataTable listed = AreaF.Get<DataSet>(items, "dataSet").Tables[0];
                // a problem: item type 0, level 2 (the screen's first type)
                Assert.Contains(listed.Rows.Cast<DataRow>(), r => r["item_text"].Equals("Opioid use disorder") && r["item_type_id"].Equals(0) && r["level"].Equals(2));
                messages.None();
            }
        }
    }
}

using System.Data;
using System.Linq;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Core.Shared;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client groups: a group defined on Group Definition, as the screen lists it again.
    /// </summary>
    public class Part041GroupsTests : IClassFixture<Part041ServerStandIn>
    {
        private readonly Part041ServerStandIn server;

        public Part041GroupsTests(Part041ServerStandIn server)
        {
            this.server = server;
            // Group Definition
            server.SetUpsellPaid(1058);
        }

        [Fact]
        public void AGroupSavedOnGroupDefinitionIsListedWhenTheScreenOpensAgain()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                // Leaf takes the single menu item whose AccessibleName is this name; Open returns
                // the screen, cast here to GroupDefinition.
                var groups = (GroupDefinition)window.Open(window.Leaf("mnuGroupDefinition"));
                messages.None();

                Part041Forms.Click(groups, "btnNew_Click");
                // Enter sets the property and writes it through the control's bindings, so the new
                // row holds the value before the save.
                Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(groups, "txtName"), "Text", "Tuesday Relapse Prevention");
                Part041Forms.Enter(Part041Forms.Get<NStandardCombo>(groups, "cboSite"), "SelectedValue", 1);
                Part041Forms.Click(groups, "btnSave_Click");
                messages.None();

                // The screen is hidden and opened again from the menu, so the rows read next are
                // those the reopened screen holds.
                window.Form.dwManager.ActiveDocument.Hide();
                groups = (GroupDefinition)window.Open(window.Leaf("mnuGroupDefinition"));
                DataTable listed = Part041Forms.Get<DataSet>(groups, "dsGroupDefinition").Tables[0];
                // Equals on the boxed value compares type as well, so site_id must come back as an
                // Int32 1.
                Assert.Contains(listed.Rows.Cast<DataRow>(), r => r["description"].Equals("Tuesday Relapse Prevention") && r["site_id"].Equals(1));
                messages.None();
            }
        }

        [Fact]
        public void APatientChosenForANewGroupIsListedAsItsMemberWhenTheScreenOpensAgain()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                int patient = Part041Patients.AddAndSelect(window, server, "Rosa", "Delgado", "G-100");
                messages.Clear();
                var groups = (GroupDefinition)window.Open(window.Leaf("mnuGroupDefinition"));
                Part041Forms.Click(groups, "btnNew_Click");
                Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(groups, "txtName"), "Text", "Thursday Family Group");
                Part041Forms.Enter(Part041Forms.Get<NStandardCombo>(groups, "cboSite"), "SelectedValue", 1);

                // The answer is set up before the click, because btnPatients_Click shows the
                // dialog modally and returns only once it closes; meanwhile the timer runs this
                // action on it.
                var chosen = Part041Forms.When<Solsalio.Client.PatientSelection>(d =>
                {
                    Assert.Contains(Part041Forms.Get<SelectionFormCollection>(d, "AvailableCollection"), i => i.Key == patient.ToString() && i.Description == "Delgado, Rosa");
                    // Add All moves every available patient, and OK closes the dialog with a
                    // result, so When does not cancel it.
                    Part041Forms.Get<System.Windows.Forms.Button>(d, "btnAddAll").PerformClick();
                    Part041Forms.Get<System.Windows.Forms.Button>(d, "btnOK").PerformClick();
                });
                Part041Forms.Click(groups, "btnPatients_Click");
                // This rethrows a failed assertion from inside the dialog action, or fails if no
                // selection dialog ever appeared.
                chosen.Check();
                Part041Forms.Click(groups, "btnSave_Click");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                groups = (GroupDefinition)window.Open(window.Leaf("mnuGroupDefinition"));
                DataSet listed = Part041Forms.Get<DataSet>(groups, "dsGroupDefinition");
                DataRow group = listed.Tables[0].Rows.Cast<DataRow>().Single(r => r["description"].Equals("Thursday Family Group"));
                // The members are the group row's child rows through the data set's GroupName
                // relation.
                Assert.Contains(group.GetChildRows("GroupName"), r => r["patient_id"].Equals(patient) && r["display_id"].Equals("G-100") && r["patient_name"].Equals("Delgado, Rosa"));
                // the screen's patient list shows the members of the group chosen
                Part041Forms.Get<System.Windows.Forms.CurrencyManager>(groups, "cm").Position = listed.Tables[0].Rows.IndexOf(group);
                var members = Part041Forms.Get<NListBox>(groups, "lstPatients");
                // GetItemText gives each item's displayed text; exactly the one chosen member is
                // expected.
                Assert.Equal(new[] { "Delgado, Rosa" }, members.Items.Cast<object>().Select(members.GetItemText));
                messages.None();
            }
        }
    }
}

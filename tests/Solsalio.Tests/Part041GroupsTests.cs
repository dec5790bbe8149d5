using System.Data;
using System.Linq;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// 041 area F, groups: a group defined on Group Definition, as the screen lists it again.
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
            using (var messages = AreaF.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var groups = (GroupDefinition)window.Open(window.Leaf("mnuGroupDefinition"));
                messages.None();

                AreaF.Click(groups, "btnNew_Click");
                AreaF.Enter(AreaF.Get<System.Windows.Forms.Control>(groups, "txtName"), "Text", "Tuesday Relapse Prevention");
                AreaF.Enter(AreaF.Get<NStandardCombo>(groups, "cboSite"), "SelectedValue", 1);
                AreaF.Click(groups, "btnSave_Click");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                groups = (GroupDefinition)window.Open(window.Leaf("mnuGroupDefinition"));
                DataTable listed = AreaF.Get<DataSet>(groups, "dsGroupDefinition").Tables[0];
                Assert.Contains(listed.Rows.Cast<DataRow>(), r => r["description"].Equals("Tuesday Relapse Prevention") && r["site_id"].Equals(1));
                messages.None();
            }
        }
    }
}

using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Counseling;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// 041 area F, treatment planning: a plan template and a patient's plan (added, renamed) as Treatment Plan
    /// Templates and Treatment Plans list them again, a problem added to a plan listed under it, a SNAP note
    /// (strengths, needs, abilities, preferences) saved for the patient, and preselected plan items of each kind, as their
    /// screens list them again.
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
            // Treatment Plans, Treatment Plan Templates
            server.SetUpsellPaid(1052);
            server.SetUpsellPaid(1053);
        }

        /// <summary>Adds a plan as Add Plan does: the New Treatment Plan dialog, named and created.</summary>
        private static void AddPlan(TxPlans2 plans, string name)
        {
            var created = AreaF.When<NewTreatmentPlan>(dialog =>
            {
                AreaF.Get<Control>(dialog, "txtName").Text = name;
                AreaF.Click(dialog, "btnCreate_Click");
            });
            AreaF.Click(plans, "btnAddHighlighted_Click");
            created.Check();
        }

        private static TxPlanCollection Listed(TxPlans2 plans)
        {
            return AreaF.Get<TxPlanCollection>(plans, "txPlanCol");
        }

        [Fact]
        public void ATemplateAddedIsListedWhenTheScreenOpensAgain()
        {
            using (var messages = AreaF.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlanTemplates"));
                messages.None();
                AddPlan(plans, "Opioid use template");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlanTemplates"));
                Assert.Contains(Listed(plans), p => p.Plan_Description == "Opioid use template" && p.Template && p.Patient_Id == 0);
                Assert.Contains(AreaF.Get<TreeView>(plans, "trvTxPlanItems").Nodes.Cast<TreeNode>(), n => n.Text == "Treatment Plan (Opioid use template)");
                messages.None();
            }
        }

        [Fact]
        public void APatientsPlanAddedAndRenamedIsListedForThePatientWhenTheScreenOpensAgain()
        {
            using (var messages = AreaF.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                int patient = Part041Patients.AddAndSelect(window, server, "Tara", "Plan", "T-4001");
                var plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                messages.None();
                AreaF.Get<ComboBox>(plans, "cboType").SelectedValue = 1; // Initial
                AddPlan(plans, "Initial plan");
                messages.None();

                // the plan edited: its name saved by the screen itself
                var tree = AreaF.Get<TreeView>(plans, "trvTxPlanItems");
                tree.SelectedNode = tree.Nodes[0];
                AreaF.Click(plans, "btnEditHighlighted_Click");
                AreaF.Enter(AreaF.Get<Control>(plans, "txtPlanName"), "Text", "Initial plan, revised");
                AreaF.Click(plans, "btnEnter_Click");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                AreaF.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                Assert.Contains(Listed(plans), p => p.Plan_Description == "Initial plan, revised" && !p.Template && p.Patient_Id == patient && p.Type_Id == 1);
                // the plan chosen: its name and status, made today; Print's detailed plan is printed (README "Start")
                tree = AreaF.Get<TreeView>(plans, "trvTxPlanItems");
                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal("Treatment Plan (Initial plan, revised) [INACTIVE]", tree.Nodes[0].Text);
                Assert.Equal(System.DateTime.Today.ToShortDateString(), AreaF.Get<Control>(plans, "txtCreatedOn").Text);
                string[] before = Part041Printer.Printed();
                var detailed = AreaF.When<Tortara.Framework.Forms.SelectOption>(dialog => AreaF.Get<Button>(dialog, "btnOK").PerformClick());
                AreaF.Get<Button>(plans, "btnPrint").PerformClick();
                detailed.Check();
                Assert.Equal(new[] { true }, Part041Printer.Inked(before));
                messages.None();
            }
        }

        [Fact]
        public void AProblemOfAPreselectedTypeAddedToAPlanIsListedUnderItWhenTheScreenOpensAgain()
        {
            using (var messages = AreaF.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                AreaF.Click(items, "btnNew_Click");
                AreaF.Enter(AreaF.Get<Control>(items, "txtItemText"), "Text", "Chronic pain");
                AreaF.Click(items, "btnSave_Click");
                window.Form.dwManager.ActiveDocument.Hide();
                Part041Patients.AddAndSelect(window, server, "Pat", "Problem", "T-4002");
                var plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                AreaF.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                AddPlan(plans, "Pain plan");
                messages.None();

                // the new plan expanded (a click on its plus): its items read
                var tree = AreaF.Get<TreeView>(plans, "trvTxPlanItems");
                AreaF.Call(plans, "trvTxPlanItems_AfterExpand", tree, new TreeViewEventArgs(tree.Nodes[0]));
                messages.None();

                // the plan's Add Problem: the preselected problem's type (its text taken), status Active
                tree.SelectedNode = tree.Nodes[0];
                AreaF.Click(plans, "btnAddChild1_Click");
                var type = AreaF.Get<ComboBox>(plans, "cboProblemType");
                type.SelectedIndex = type.FindStringExact("Chronic pain");
                AreaF.Get<ComboBox>(plans, "cboStatusProblem").SelectedValue = 1;
                AreaF.Click(plans, "btnEnter_Click");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                AreaF.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                var plan = Listed(plans).Single(p => p.Plan_Description == "Pain plan");
                Assert.Contains(plan.Problems, p => p.Problem_Description == "Chronic pain" && p.Problem_Status_Id == 1);
                tree = AreaF.Get<TreeView>(plans, "trvTxPlanItems");
                var listed = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Problem : Chronic pain");
                // chosen, the problem shows its details
                tree.SelectedNode = listed;
                Assert.Equal("Chronic pain", AreaF.Get<Control>(plans, "txtProblemText").Text);
                messages.None();
            }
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
                // a problem, a goal related to it, a method and an outcome related to the goal, an intervention at the
                // goals' level related to the goal: each kind chosen, New, its text (and level), its related item checked, Save
                string[] texts = { "Opioid use disorder", "Stay abstinent", "Weekly counseling", "Negative screens", "Relapse plan" };
                int[] levels = { 2, 3, 4, 5, 3 }, parents = { -1, 0, 1, 1, 1 };
                var ids = new int[5];
                var kind = AreaF.Get<ComboBox>(items, "cboTxPlanItem");
                var related = AreaF.Get<CheckedListBox>(items, "chklstRelatedItems");
                for (int k = 0; k < 5; k++)
                {
                    kind.SelectedIndex = k;
                    AreaF.Click(items, "btnNew_Click");
                    if (k == 4)
                        AreaF.Get<ComboBox>(items, "cboInterventionLevel").SelectedValue = 3; // Goals
                    AreaF.Enter(AreaF.Get<Control>(items, "txtItemText"), "Text", texts[k]);
                    if (k > 0)
                        related.SetItemChecked(related.FindStringExact(texts[parents[k]]), true);
                    AreaF.Click(items, "btnSave_Click");
                    messages.None();
                    ids[k] = (int)AreaF.Get<DataSet>(items, "dataSet").Tables[0].Rows.Cast<DataRow>().Single(r => r["item_text"].Equals(texts[k]))["item_id"];
                }

                window.Form.dwManager.ActiveDocument.Hide();
                items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                kind = AreaF.Get<ComboBox>(items, "cboTxPlanItem");
                for (int k = 0; k < 5; k++)
                {
                    kind.SelectedIndex = k;
                    var listed = AreaF.Get<DataSet>(items, "dataSet").Tables[0].Rows.Cast<DataRow>().ToList();
                    // each kind lists its own items only (item type = the kind), with its level and related item
                    Assert.All(listed, r => Assert.Equal(k, r["item_type_id"]));
                    Assert.Contains(listed, r => r["item_text"].Equals(texts[k]) && r["level"].Equals(levels[k])
                        && r["related_item_ids"].ToString() == (k > 0 ? ids[parents[k]] + "," : ""));
                }
                messages.None();
            }
        }
    }
}

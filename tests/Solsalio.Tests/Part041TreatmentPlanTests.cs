using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Counseling;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client treatment planning: a plan template (printed as the template report) and a patient's plan (added,
    /// renamed) as Treatment Plan Templates and Treatment Plans list them again, a plan activated with a problem, goal,
    /// method and outcome added shown under it again, a SNAP note (strengths, needs, abilities, preferences) saved for
    /// the patient, preselected plan items of each kind, as their screens list them again, and an add to a signed plan
    /// answered No, which adds nothing and leaves the screen browsing.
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

        /// <summary>Adds a plan as Add Plan does: the New Treatment Plan dialog, named (what to copy chosen) and created.</summary>
        private static void AddPlan(TxPlans2 plans, string name, System.Action<NewTreatmentPlan> copy = null)
        {
            var created = Part041Forms.When<NewTreatmentPlan>(dialog =>
            {
                Part041Forms.Get<Control>(dialog, "txtName").Text = name;
                copy?.Invoke(dialog);
                Part041Forms.Click(dialog, "btnCreate_Click");
            });
            Part041Forms.Click(plans, "btnAddHighlighted_Click");
            created.Check();
        }

        private static TxPlanCollection Listed(TxPlans2 plans)
        {
            return Part041Forms.Get<TxPlanCollection>(plans, "txPlanCol");
        }

        [Fact]
        public void ATemplateAddedIsListedWhenTheScreenOpensAgainAndPrintsAsTheTemplateReport()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                dialogs.Shown.Clear(); // what the window's setup showed (not this area's screens)
                dialogs.Use = dialog => Part041Forms.Find<NewTreatmentPlan>(dialog) != null;
                var plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlanTemplates"));
                AddPlan(plans, "Opioid use template");

                window.Form.dwManager.ActiveDocument.Hide();
                plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlanTemplates"));
                Assert.Contains(Listed(plans), p => p.Plan_Description == "Opioid use template" && p.Template && p.Patient_Id == 0);
                var tree = Part041Forms.Get<TreeView>(plans, "trvTxPlanItems");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "Treatment Plan (Opioid use template)");
                // a template is given its problems
                Assert.True(Button(plans, "btnAddChild1").Enabled);
                // its Print: the template report (128), with no choice of the patient plan's reports asked
                string sent = Part041Printer.Sent(window, server.Url, Button(plans, "btnPrint").PerformClick);
                Assert.Contains("/Solsalio Reports/Treatment Plan Template", sent);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void APatientsPlanAddedAndRenamedIsListedForThePatientWhenTheScreenOpensAgain()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                int patient = Part041Patients.AddAndSelect(window, server, "Tara", "Plan", "T-4001");
                var plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                messages.None();
                Part041Forms.Get<ComboBox>(plans, "cboType").SelectedValue = 1; // Initial
                AddPlan(plans, "Initial plan");
                messages.None();

                // the plan edited: its name saved by the screen itself
                var tree = Part041Forms.Get<TreeView>(plans, "trvTxPlanItems");
                tree.SelectedNode = tree.Nodes[0];
                Part041Forms.Click(plans, "btnEditHighlighted_Click");
                Part041Forms.Enter(Part041Forms.Get<Control>(plans, "txtPlanName"), "Text", "Initial plan, revised");
                Part041Forms.Click(plans, "btnEnter_Click");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                Part041Forms.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                Assert.Contains(Listed(plans), p => p.Plan_Description == "Initial plan, revised" && !p.Template && p.Patient_Id == patient && p.Type_Id == 1);
                // the plan chosen: its name and status, made today; Print's detailed plan is printed (README "Start")
                tree = Part041Forms.Get<TreeView>(plans, "trvTxPlanItems");
                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal("Treatment Plan (Initial plan, revised) [INACTIVE]", tree.Nodes[0].Text);
                Assert.Equal(System.DateTime.Today.ToShortDateString(), Part041Forms.Get<Control>(plans, "txtCreatedOn").Text);
                string[] before = Part041Printer.Printed();
                var detailed = Part041Forms.When<Tortara.Framework.Forms.SelectOption>(dialog => Part041Forms.Get<Button>(dialog, "btnOK").PerformClick());
                Part041Forms.Get<Button>(plans, "btnPrint").PerformClick();
                detailed.Check();
                Assert.Equal(new[] { true }, Part041Printer.Inked(before));
                messages.None();
            }
        }

        private static Button Button(TxPlans2 plans, string name)
        {
            return Part041Forms.Get<Button>(plans, name);
        }

        /// <summary>Chooses an entry of one of the screen's lists by its text.</summary>
        private static void Choose(TxPlans2 plans, string list, string text)
        {
            var combo = Part041Forms.Get<ComboBox>(plans, list);
            combo.SelectedIndex = combo.FindStringExact(text);
            Assert.Equal(text, combo.Text);
        }

        [Fact]
        public void APlanActivatedWithAProblemGoalMethodAndOutcomeAddedShowsThemWhenTheScreenOpensAgain()
        {
            using (var dialogs = new Part041Dialogs { Answer = DialogResult.Yes })
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                dialogs.Shown.Clear(); // what the window's setup showed (not this area's screens)
                // Preselected Items: a problem, and a goal related to it
                var items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                Part041Forms.Click(items, "btnNew_Click");
                Part041Forms.Enter(Part041Forms.Get<Control>(items, "txtItemText"), "Text", "Insomnia");
                Part041Forms.Click(items, "btnSave_Click");
                Part041Forms.Get<ComboBox>(items, "cboTxPlanItem").SelectedIndex = 1;
                Part041Forms.Click(items, "btnNew_Click");
                Part041Forms.Enter(Part041Forms.Get<Control>(items, "txtItemText"), "Text", "Sleeps seven hours");
                var related = Part041Forms.Get<CheckedListBox>(items, "chklstRelatedItems");
                related.SetItemChecked(related.FindStringExact("Insomnia"), true);
                Part041Forms.Click(items, "btnSave_Click");
                window.Form.dwManager.ActiveDocument.Hide();
                Part041Patients.AddAndSelect(window, server, "Sam", "Shift", "T-4002");
                var plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                Part041Forms.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                dialogs.Use = dialog => Part041Forms.Find<NewTreatmentPlan>(dialog) != null;
                AddPlan(plans, "Sleep and shift-work plan");

                // the screen browses again: the new plan chosen shows its name; activated from its button (answered Yes)
                var tree = Part041Forms.Get<TreeView>(plans, "trvTxPlanItems");
                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal("Sleep and shift-work plan", Part041Forms.Get<Control>(plans, "txtPlanName").Text);
                Button(plans, "btnAddChild2").PerformClick();
                Assert.EndsWith("[ACTIVE]", tree.Nodes[0].Text);
                var offered = new[] { "btnEditHighlighted", "btnAddChild1", "btnAddChild2", "btnComplete" }.Select(b => Button(plans, b)).Where(b => b.Visible && b.Enabled);
                Assert.Equal(new[] { "&Edit Plan", "Add &Problem", "&Deactivate", "&Complete" }, offered.Select(b => b.Text));

                // Add Problem shows the problem's tab: a preselected problem, status Active
                tree.SelectedNode = tree.Nodes[0];
                Button(plans, "btnAddChild1").PerformClick();
                Assert.Equal(new[] { "tabProblem" }, Part041Forms.Get<TabControl>(plans, "tabDetails").TabPages.Cast<TabPage>().Select(t => t.Name));
                Choose(plans, "cboProblemType", "Insomnia");
                Part041Forms.Get<ComboBox>(plans, "cboStatusProblem").SelectedValue = 1;
                Button(plans, "btnEnter").PerformClick();
                TreeNode problem = tree.SelectedNode;
                // its Add Goal: a preselected goal related to the problem, a term and a duration
                Button(plans, "btnAddChild1").PerformClick();
                Choose(plans, "cboGoalType", "Sleeps seven hours");
                Choose(plans, "cboTerm", "Short Term");
                Choose(plans, "cboDuration", "90");
                Button(plans, "btnEnter").PerformClick();
                TreeNode goal = tree.SelectedNode;
                // the goal's Add Method and Add Outcome, each in the user's own words
                Button(plans, "btnAddChild1").PerformClick();
                Choose(plans, "cboMethodType", "Other");
                Part041Forms.Get<Control>(plans, "txtMethodText").Text = "Keep a sleep diary";
                Part041Forms.Get<Janus.Windows.CalendarCombo.CalendarCombo>(plans, "dteMethodTargetDate").Value = System.DateTime.Today.AddDays(30);
                Button(plans, "btnEnter").PerformClick();
                tree.SelectedNode = goal;
                Button(plans, "btnAddChild2").PerformClick();
                Choose(plans, "cboOutcomeType", "Other");
                Part041Forms.Get<Control>(plans, "txtOutcomeText").Text = "Sleeps through the night";
                Choose(plans, "cboOutcomeStatus", "Met");
                Button(plans, "btnEnter").PerformClick();
                // the problem chosen again shows its type; Edit Problem, a severity chosen with the focus in its list and Save
                // pressed as its key does (the focus left there): the problem's tab shows again
                tree.SelectedNode = problem;
                Assert.Equal("Insomnia", Part041Forms.Get<ComboBox>(plans, "cboProblemType").Text);
                Button(plans, "btnEditHighlighted").PerformClick();
                Part041Forms.Get<ComboBox>(plans, "cboSeverity").Focus();
                Choose(plans, "cboSeverity", "Moderate");
                Button(plans, "btnEnter").PerformClick();
                Assert.Equal(new[] { "tabProblem" }, Part041Forms.Get<TabControl>(plans, "tabDetails").TabPages.Cast<TabPage>().Select(t => t.Name));

                window.Form.dwManager.ActiveDocument.Hide();
                plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                Part041Forms.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                tree = Part041Forms.Get<TreeView>(plans, "trvTxPlanItems");
                Part041Forms.Call(plans, "trvTxPlanItems_AfterExpand", tree, new TreeViewEventArgs(tree.Nodes[0]));
                TxPlan plan = Listed(plans).Single(p => p.Plan_Description == "Sleep and shift-work plan");
                TxPlanGoal kept = plan.Problems.Cast<TxPlanProblem>().Single().Goals.Cast<TxPlanGoal>().Single();
                TxPlanOutcome outcome = kept.Outcomes.Cast<TxPlanOutcome>().Single();
                Assert.Equal(new object[] { 1, "Keep a sleep diary", "Sleeps through the night", 2 }, new object[] { plan.Status_Id,
                    kept.Methods.Cast<TxPlanMethod>().Single().Method_Description, outcome.Outcome_Description, outcome.Outcome_Status_Id });
                // the goal chosen shows its type, term and duration
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Problem : Insomnia").Nodes.Cast<TreeNode>().Single(n => n.Text == "Goal : Sleeps seven hours");
                Assert.Equal(new[] { "Sleeps seven hours", "Short Term", "90" }, new[] { "cboGoalType", "cboTerm", "cboDuration" }.Select(c => Part041Forms.Get<ComboBox>(plans, c).Text));
                // the plan's Case Notes chosen: no box, its Add Case Note offered
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Case Notes");
                Assert.True(Button(plans, "btnAddHighlighted").Enabled);
                Assert.Equal("&Add Case Note", Button(plans, "btnAddHighlighted").Text);
                // pressed: Case Notes opens on a new review note (no box), which, written and saved, is listed with its date and type
                Button(plans, "btnAddHighlighted").PerformClick();
                var notes = (CaseNotesAdvanced)window.Form.dwManager.ActiveDocument.Child;
                Assert.Equal("Treatment Plan Review", Part041Forms.Get<Control>(notes, "lblTemplateDesc").Text);
                ((CaseNoteAdvancedTabItem)Part041Forms.Get<TabControl>(notes, "tabNoteText").TabPages[0]).txtNote1.Text = "Sleeping better.";
                Part041Forms.Get<Button>(notes, "btnSave").PerformClick();
                var row = Part041Forms.Get<Xceed.Grid.GridControl>(notes, "grdDetails").DataRows.Cast<Xceed.Grid.DataRow>().Single();
                Assert.Equal(new object[] { System.DateTime.Today, "Treatment Plan Review" }, new[] { ((System.DateTime)row.Cells["NoteDate"].Value).Date, row.Cells["CaseNoteTypeDescription"].Value });
                window.Form.dwManager.ActiveDocument.Hide();
                window.Form.dwManager.ActiveDocument.Hide();

                // Add Plan copying the active plan's problem, the new plan activated: reopened, the first is inactive and
                // the new one active with the problem and its goal
                plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                Part041Forms.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                AddPlan(plans, "Sleep plan, second", dialog =>
                {
                    Part041Forms.Get<CheckBox>(dialog, "chkCopyFrom").Checked = true;
                    Part041Forms.Get<RadioButton>(dialog, "optActivePlan").Checked = true;
                    Part041Forms.Get<ComboBox>(dialog, "cboTxPlanType").SelectedValue = 1;
                    var problems = Part041Forms.Get<CheckedListBox>(dialog, "lstProblems");
                    problems.SetItemChecked(problems.FindStringExact("Insomnia"), true);
                });
                tree = Part041Forms.Get<TreeView>(plans, "trvTxPlanItems");
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("Treatment Plan (Sleep plan, second)"));
                Button(plans, "btnAddChild2").PerformClick();
                window.Form.dwManager.ActiveDocument.Hide();
                plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                Part041Forms.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                tree = Part041Forms.Get<TreeView>(plans, "trvTxPlanItems");
                foreach (TreeNode node in tree.Nodes)
                    Part041Forms.Call(plans, "trvTxPlanItems_AfterExpand", tree, new TreeViewEventArgs(node));
                TxPlan second = Listed(plans).Single(p => p.Plan_Description == "Sleep plan, second");
                TxPlanProblem copied = second.Problems.Cast<TxPlanProblem>().Single();
                Assert.Equal(new object[] { 0, 1, "Insomnia", "Sleeps seven hours" }, new object[] { Listed(plans).Single(p => p.Plan_Description == "Sleep and shift-work plan").Status_Id,
                    second.Status_Id, copied.Problem_Description, copied.Goals.Cast<TxPlanGoal>().Single().Goal_Description });
                Assert.Equal(Enumerable.Repeat("Activate?: This will activate the Treatment Plan for this Patient. Any existing Active Treatment Plans will be deactivated in the Process. Would you like to do this now?", 2), dialogs.Shown);
            }
        }

        [Fact]
        public void AnAddToASignedPlanAnsweredNoAddsNothingAndLeavesTheScreenBrowsing()
        {
            using (var dialogs = new Part041Dialogs { Answer = DialogResult.Yes })
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                Part041Patients.AddAndSelect(window, server, "Sig", "Ned", "T-4003");
                var plans = (TxPlans2)window.Open(window.Leaf("mnuTXPlans"));
                Part041Forms.Get<ComboBox>(plans, "cboType").SelectedValue = 1;
                dialogs.Use = dialog => Part041Forms.Find<NewTreatmentPlan>(dialog) != null;
                AddPlan(plans, "Signed plan");
                var tree = Part041Forms.Get<TreeView>(plans, "trvTxPlanItems");
                tree.SelectedNode = tree.Nodes[0];
                Button(plans, "btnAddChild2").PerformClick();
                Button(plans, "btnAddChild1").PerformClick();
                Choose(plans, "cboProblemType", "Other");
                Part041Forms.Get<Control>(plans, "txtProblemText").Text = "Back pain";
                Part041Forms.Get<ComboBox>(plans, "cboStatusProblem").SelectedValue = 1;
                Button(plans, "btnEnter").PerformClick();
                TreeNode problem = tree.SelectedNode;
                // the plan listed as signed: Add Problem on the plan and on its problem, each answered No
                Listed(plans).Single().IsSigned = 1;
                dialogs.Answer = DialogResult.No;
                dialogs.Shown.Clear();
                foreach (var (node, button) in new[] { (tree.Nodes[0], "btnAddChild1"), (problem, "btnAddHighlighted") })
                {
                    tree.SelectedNode = node;
                    Button(plans, button).PerformClick();
                    Assert.Equal(button + " enuBrowseMode", button + " " + Part041Forms.Get<object>(plans, "CurrentMode"));
                }
                Assert.Equal(2, dialogs.Shown.Count(s => s.StartsWith("Change Signed Plan?") || s.StartsWith("Cannot Edit Signed Objects")));
                Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("Problem"));
            }
        }

        [Fact]
        public void ASnapNoteSavedForThePatientIsListedWhenTheScreenOpensAgain()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                int patient = Part041Patients.AddAndSelect(window, server, "Sam", "Snap", "S-3001");

                var snap = (SNAPNotes)window.Open(window.Leaf("mnuSNAPNotes"));
                messages.None();
                Part041Forms.Click(snap, "btnNew_Click");
                Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(snap, "dteNoteDate"), "BindableValue", System.DateTime.Today);
                foreach (var field in new[] { "txtStrengths", "txtNeeds", "txtAbilities", "txtPreferences" })
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(snap, field), "Text", field.Substring(3) + " noted");
                Part041Forms.Click(snap, "btnSave_Click");
                messages.None();

                window.Form.dwManager.ActiveDocument.Hide();
                snap = (SNAPNotes)window.Open(window.Leaf("mnuSNAPNotes"));
                DataTable listed = Part041Forms.Get<DataSet>(snap, "dataSet").Tables[0];
                Assert.Contains(listed.Rows.Cast<DataRow>(), r => r["strengths"].Equals("Strengths noted") && r["patient_id"].Equals(patient));
                // the note is the patient's own: a second patient's SNAP Notes list none
                window.Form.dwManager.ActiveDocument.Hide();
                Part041Patients.AddAndSelect(window, server, "Tess", "Second", "S-3002");
                snap = (SNAPNotes)window.Open(window.Leaf("mnuSNAPNotes"));
                Assert.Empty(Part041Forms.Get<DataSet>(snap, "dataSet").Tables[0].Rows);
                messages.None();
            }
        }

        [Fact]
        public void APreselectedProblemSavedIsListedWhenTheScreenOpensAgain()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                messages.None();
                // a problem, a goal related to it, a method and an outcome related to the goal, an intervention at the
                // goals' level related to the goal and a second at the problems' level related to the problem: each kind
                // chosen, New, its text (and level), its related item checked, Save
                string[] texts = { "Opioid use disorder", "Stay abstinent", "Weekly counseling", "Negative screens", "Relapse plan", "Pain diary" };
                int[] kinds = { 0, 1, 2, 3, 4, 4 }, levels = { 2, 3, 4, 5, 3, 2 }, parents = { -1, 0, 1, 1, 1, 0 };
                var ids = new int[6];
                var kind = Part041Forms.Get<ComboBox>(items, "cboTxPlanItem");
                var related = Part041Forms.Get<CheckedListBox>(items, "chklstRelatedItems");
                for (int k = 0; k < 6; k++)
                {
                    kind.SelectedIndex = kinds[k];
                    Part041Forms.Click(items, "btnNew_Click");
                    if (kinds[k] == 4)
                        Part041Forms.Get<ComboBox>(items, "cboInterventionLevel").SelectedValue = levels[k];
                    Part041Forms.Enter(Part041Forms.Get<Control>(items, "txtItemText"), "Text", texts[k]);
                    if (k > 0)
                        related.SetItemChecked(related.FindStringExact(texts[parents[k]]), true);
                    Part041Forms.Click(items, "btnSave_Click");
                    messages.None();
                    ids[k] = (int)Part041Forms.Get<DataSet>(items, "dataSet").Tables[0].Rows.Cast<DataRow>().Single(r => r["item_text"].Equals(texts[k]))["item_id"];
                }
                // after the second level's save the current row is the first intervention: the goals' list, its goal ticked
                Assert.Equal(new[] { texts[1] }, related.CheckedItems.Cast<object>().Select(related.GetItemText));

                window.Form.dwManager.ActiveDocument.Hide();
                items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                kind = Part041Forms.Get<ComboBox>(items, "cboTxPlanItem");
                for (int k = 0; k < 6; k++)
                {
                    kind.SelectedIndex = kinds[k];
                    var listed = Part041Forms.Get<DataSet>(items, "dataSet").Tables[0].Rows.Cast<DataRow>().ToList();
                    // each kind lists its own items only (item type = the kind), with its level and related item
                    Assert.All(listed, r => Assert.Equal(kinds[k], r["item_type_id"]));
                    Assert.Contains(listed, r => r["item_text"].Equals(texts[k]) && r["level"].Equals(levels[k])
                        && r["related_item_ids"].ToString() == (k > 0 ? ids[parents[k]] + "," : ""));
                }
                messages.None();
            }
        }

        [Fact]
        public void APreselectedProblemWithAnApostropheIsListedAsTypedWhenTheScreenOpensAgain()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                Part041Forms.Click(items, "btnNew_Click");
                Part041Forms.Enter(Part041Forms.Get<Control>(items, "txtItemText"), "Text", "Patient's back pain");
                Part041Forms.Click(items, "btnSave_Click");

                window.Form.dwManager.ActiveDocument.Hide();
                items = (TxPlanPreselectedItems)window.Open(window.Leaf("mnuTxPlanPreselectedItems"));
                Assert.Contains(Part041Forms.Get<DataSet>(items, "dataSet").Tables[0].Rows.Cast<DataRow>(), r => r["item_text"].Equals("Patient's back pain"));
                messages.None();
            }
        }

        [Fact]
        public void AMethodCollectionIsReadOnItsListingRoute()
        {
            using (new Part041MainWindow(server.Url))
            {
                var dto = new Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs.TxPlanMethodCollectionDTO { MethodCollection = new TxPlanMethodCollection() };
                Assert.NotNull(System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans.TxPlanMethodCollectionServiceWrapper.GetAllInterventions(server.Url, dto)).Result);
            }
        }
    }
}

/*
 * Adds items to a treatment-plan tree and handles several related buttons on the same form. The
 * add handler branches on the current node type. A new plan goes through a modal dialog and then
 * the tree reloads. A case note or review opens a separate document and flags the caller for a
 * refresh. A problem, goal, method, intervention or outcome gets an unsaved placeholder node next
 * to the selected node, and the form switches to add mode with only Save and Cancel enabled. The
 * handlers share _currentTxPlanNodeType, CurrentMode, the screen lock, refreshToMode and
 * NeedsPatientRefresh. Handlers report errors through Error.Show, while EnableQuickIndividualize
 * rethrows them to its caller.
 */
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Microsoft.Data.SqlClient;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Solsalio.Client
{
    public partial class TxPlans2 : MethCenteredSDIChildDoc
    {
        #region main events
        /// <summary>
        /// The add action depends entirely on _currentTxPlanNodeType, which must already describe
        /// the highlighted tree node; the new item is created as a sibling of that node, under the
        /// same parent.
        /// </summary>
        private void btnAddHighlighted_Click(System.Object sender, System.EventArgs e)
        {
            const string ProcedureName = "btnAddHighlighted_Click";
            // Set to true when the try begins; only the problem, goal, method, intervention and
            // outcome cases can turn it false, through CheckPlanForSignedStatus. The plan and
            // case-note cases leave it true.
            bool bIsValidNodeType = default;
            // Only the goal case uses tnNewNode; the other node-building cases put their node in
            // tnNewNodeMaster.
            System.Windows.Forms.TreeNode tnNewNodeMaster = default;
            System.Windows.Forms.TreeNode tnNewNode = default;

            try
            {
                bIsValidNodeType = true;
                // Hidden before any branch runs, so the complete button stays hidden even when the
                // handler exits early.
                btnComplete.Visible = false;
                // Stays 0 for plan nodes and when the selected node is a root with no Parent; the
                // outcome case refuses to continue while it is 0 or below.
                long nParentId = 0;  // get parent id for valid nodes
                // lock screen
                if (IsPatientAware)
                {
                    // Takes the screen lock for patient-aware forms. The exits for a missing
                    // selection and a missing plan type release it again by checking IsLocked.
                    MainSDIForm.Lock_Click();
                }

                // Find the ID of the Parent and store it
                if (_currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodePlan)
                {
                    // Every non-plan case below reads trvTxPlanItems.SelectedNode, so a missing
                    // selection has to stop the handler here, before the mode changes.
                    if (trvTxPlanItems.SelectedNode != null)
                    {
                        if (trvTxPlanItems.SelectedNode.Parent != null)
                        {
                            // The id comes from the selection's parent because the new node
                            // becomes a sibling. For example, with an existing goal highlighted,
                            // this returns the id of the node holding that goal.
                            nParentId = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode.Parent);
                        }
                    }
                    else
                    {
                        // With nothing selected, the new node has no place in the tree. The user
                        // is told, the lock is released, and CurrentMode is left unchanged.
                        MessageBox.Show("Addition of New Node Failed. Please close the Form and Try again.");
                        if (IsLocked)
                        {
                            MainSDIForm.toolmnuLockUnlockScreen_Click(null, null);
                        }
                        return;
                    }
                }

                // A second lock request is limited to the types that insert a node into the tree;
                // plan, case-note and case-note-text nodes skip it.
                if (IsPatientAware && _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodePlan && _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodeCaseNote && _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.nodeCaseNoteText)
                {
                    // Set before the switch so that the post-switch block disables the add
                    // buttons. Cases that open another form reset it to browse inside their
                    // branch.
                    MainSDIForm.Lock_Click();
                }

                // mode is add
                CurrentMode = Mode.enuAddMode;

                // determine what node to insert
                switch (_currentTxPlanNodeType)
                {
                    case CommonEnumerators.TxPlanNodeTypes.nodePlan:
                        {
                            // new plan from scratch
                            DialogResult result = DialogResult.Cancel;

                            // Both operands of the non-short-circuit & are evaluated. The type
                            // check applies only while the combo is visible, so a hidden combo
                            // with no selection falls through to the dialog.
                            if (cboType.SelectedIndex == -1 & cboType.Visible)
                            {
                                MessageBox.Show("Please Select the Treatment Plan Type and try again", "Application Message");
                                CurrentMode = Mode.enuBrowseMode;
                                if (IsLocked)
                                {
                                    MainSDIForm.toolmnuLockUnlockScreen_Click(null, null);
                                }
                                return;
                            }
                            else
                            {
                                // A patient plan passes three arguments to the dialog: the patient
                                // plan-type enum formatted as an Int16 string, the patient id and
                                // the selected plan type value. A template passes only "0".
                                if (PlanType == TxPlanTypes.PatientTxPlan)
                                {
                                    // plan type 1/5 = initial 2/6 = followup 3/7 = discharge
                                    result = MainSDIForm.ShowDialogDoc("Solsalio.Client.NewTreatmentPlan", "New Treatment Plan", 0, false, 0, 0, new string[] { Convert.ToInt16(MethEnumerators.TxPlanTypes.enuPatient).ToString(), mlPatientId.ToString(), cboType.SelectedValue.ToString() });
                                }
                                else
                                {
                                    result = MainSDIForm.ShowDialogDoc("Solsalio.Client.NewTreatmentPlan", "New Treatment Plan Template", 0, false, 0, 0, new string[] { "0" });
                                } // template
                            }

                            if (result == DialogResult.OK)
                            {
                                // RetrieveData is only called on OK (the new plan listed). Either
                                // way the form returns to browse mode and releases the lock it took.
                                RetrieveData();
                            }
                            // Runs whatever the dialog returned, so a cancelled dialog also leaves
                            // add mode and gives focus back to the tree.
                            CurrentMode = Mode.enuBrowseMode;
                            trvTxPlanItems.Focus();
                            // unlock screen
                            if (IsLocked)
                            {
                                MainSDIForm.toolmnuLockUnlockScreen_Click(null, null);
                            }

                        }

                        break;
                    // The problem, goal, method, intervention and outcome cases share one pattern.
                    // Each checks the signed status, builds a tagged placeholder node, inserts it
                    // after the last sibling of a chosen type, selects it, and locks the form down
                    // to Save and Cancel.
                    case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                        {
                            // adding new problem
                            bIsValidNodeType = CheckPlanForSignedStatus();

                            // When CheckPlanForSignedStatus returns false, nothing is inserted,
                            // and the block after the switch puts the form back into browse mode.
                            if (bIsValidNodeType)
                            {
                                // instantiate the new node
                                tnNewNodeMaster = new TreeNode("Problem: ");
                                // The Tag packs values into one dash-separated string: the parent
                                // id, a fixed level of 3, the numeric node type, then "0", "0" and
                                // "False". With parent id 42, the Tag reads "42-3-", then the
                                // nodeProblem value, then "-0-0-False".
                                tnNewNodeMaster.Tag = nParentId + "-3-" + (int)CommonEnumerators.TxPlanNodeTypes.nodeProblem + "-0-0-False";
                                tnNewNodeMaster.ImageIndex = 0;
                                // Determine where to place the Selected Tag. If there are problems, then place it after the last one
                                int? dLastIndex = Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Parent.Nodes, (int)CommonEnumerators.TxPlanNodeTypes.nodeProblem);
                                // GetLastNodeIndexOfType returns null when no sibling has the
                                // type. For example, if the siblings are problem, problem, goal,
                                // the last problem is at index 1, so the new node is inserted at
                                // 2, ahead of the goal. With no problems at all, it is appended at
                                // Count.
                                if (dLastIndex is null)
                                {
                                    // no other problems. just add it to the end
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(trvTxPlanItems.SelectedNode.Parent.Nodes.Count, tnNewNodeMaster);
                                }
                                else
                                {
                                    // if there are other problems. find the last one and place it after 
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(Convert.ToInt32(dLastIndex + 1), tnNewNodeMaster);
                                }

                                // show detail panel
                                trvTxPlanItems.SelectedNode = tnNewNodeMaster;
                                // Assigned after the selection moves, so Save and the checks after
                                // the switch treat the placeholder as a problem.
                                _currentTxPlanNodeType = CommonEnumerators.TxPlanNodeTypes.nodeProblem;
                                tabDetails.SelectedTab = tabProblem;
                                // The identified and added dates default to the main form's
                                // CurrentDate, cast through MainForm.
                                this.dteIdentified.BindableValue = ((MainForm)MainSDIForm).CurrentDate;
                                this.dteAdded.BindableValue = ((MainForm)MainSDIForm).CurrentDate;
                                // Turns off every button and the tree itself, so the selection
                                // cannot leave the unsaved placeholder. The only ways out are Save
                                // (btnEnter) and Cancel (btnCancelClose).
                                EnableAllButtons(false);
                                trvTxPlanItems.Enabled = false;
                                EnableButton(btnEnter, true, "Save");
                                btnEnter.Visible = true;
                                EnableButton(btnComplete, false, true);
                                EnableButton(btnCancelClose, true, "Cancel");
                                EnableControlsinPanel(true);
                                chkViewDeleted.Enabled = false;
                                ClearDetail();
                            }
                        }

                        break;
                    case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                        {
                            bIsValidNodeType = CheckPlanForSignedStatus();

                            if (bIsValidNodeType)
                            {
                                // instantiate the new node
                                tnNewNode = new TreeNode("Goal: ");
                                // This is the same Tag layout as for a problem, with the nodeGoal
                                // value in the type field.
                                tnNewNode.Tag = nParentId + "-3-" + (int)CommonEnumerators.TxPlanNodeTypes.nodeGoal + "-0-0-False";
                                tnNewNode.ImageIndex = 0;
                                // Determine where to place the Selected Tag. If there are goals, then place it after the last one
                                int? dLastIndex = Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Parent.Nodes, (int)CommonEnumerators.TxPlanNodeTypes.nodeGoal);
                                // A new goal goes after the last goal among its siblings, or at
                                // the end when the parent has none.
                                if (dLastIndex is null)
                                {
                                    // no other goals. just add it to the end
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(trvTxPlanItems.SelectedNode.Parent.Nodes.Count, tnNewNode);
                                }
                                else
                                {
                                    // if there are other goals. find the last one and place it after 
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(Convert.ToInt32(dLastIndex + 1), tnNewNode);
                                }

                                // show detail panel
                                trvTxPlanItems.SelectedNode = tnNewNode;
                                _currentTxPlanNodeType = CommonEnumerators.TxPlanNodeTypes.nodeGoal;
                                tabDetails.SelectedTab = tabGoal;
                                EnableAllButtons(false);
                                trvTxPlanItems.Enabled = false;
                                EnableButton(btnEnter, true, "Save");
                                btnEnter.Visible = true;
                                EnableButton(btnComplete, false, true);
                                EnableButton(btnCancelClose, true, "Cancel");
                                EnableControlsinPanel(true);
                                chkViewDeleted.Enabled = false;
                                ClearDetail();
                            }
                        }

                        break;
                    case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                        {
                            bIsValidNodeType = CheckPlanForSignedStatus();

                            if (bIsValidNodeType)
                            {
                                // instantiate the new node
                                tnNewNodeMaster = new TreeNode("Method: ");
                                // This is the same Tag layout as for a problem, with the
                                // nodeMethod value in the type field.
                                tnNewNodeMaster.Tag = nParentId + "-3-" + (int)CommonEnumerators.TxPlanNodeTypes.nodeMethod + "-0-0-False";
                                tnNewNodeMaster.ImageIndex = 0;
                                // Determine where to place the Selected Tag. If there are methods, then place it after the last one
                                int? dLastIndex = Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Parent.Nodes, (int)CommonEnumerators.TxPlanNodeTypes.nodeMethod);
                                // A new method goes after the last method among its siblings, or
                                // at the end when there are none.
                                if (dLastIndex is null)
                                {
                                    // no other methods. just add it to the end
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(trvTxPlanItems.SelectedNode.Parent.Nodes.Count, tnNewNodeMaster);
                                }
                                else
                                {
                                    // if there are other methods. find the last one and place it after 
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(Convert.ToInt32(dLastIndex + 1), tnNewNodeMaster);
                                }

                                // show detail panel
                                trvTxPlanItems.SelectedNode = tnNewNodeMaster;
                                _currentTxPlanNodeType = CommonEnumerators.TxPlanNodeTypes.nodeMethod;
                                tabDetails.SelectedTab = tabMethod;
                                // The target date is set here, but both branches of the preference
                                // check below overwrite it after ClearDetail, so that check
                                // decides the final value.
                                this.dteMethodTargetDate.BindableValue = ((MainForm)MainSDIForm).CurrentDate;
                                EnableAllButtons(false);
                                trvTxPlanItems.Enabled = false;
                                EnableButton(btnEnter, true, "Save");
                                btnEnter.Visible = true;
                                EnableButton(btnComplete, false, true);
                                EnableButton(btnCancelClose, true, "Cancel");
                                EnableControlsinPanel(true);
                                chkViewDeleted.Enabled = false;
                                ClearDetail();
                                // When the DefaultMethodDateToGoalTarget preference is on, the
                                // method's target date is copied from its parent node. Otherwise
                                // the date field is left empty.
                                if (MainSDIForm.appObject.Preferences.GetBoolPreference("DefaultMethodDateToGoalTarget"))
                                {
                                    // nParentId is a long and is cast to int here; it is the id of
                                    // the node that holds the selected method.
                                    DateTime dTargetDate = GetTargetDateFromGoal((int)nParentId);
                                    this.dteMethodTargetDate.BindableValue = dTargetDate;
                                }
                                else
                                {
                                    // DBNull.Value leaves the date control empty, so no target
                                    // date is pre-filled.
                                    this.dteMethodTargetDate.BindableValue = DBNull.Value;
                                }
                            }
                        }

                        break;
                    case CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
                        {
                            bIsValidNodeType = CheckPlanForSignedStatus();

                            if (bIsValidNodeType)
                            {
                                // instantiate the new node
                                tnNewNodeMaster = new TreeNode("Intervention: ");
                                // Unlike the other cases, the level field is computed as the
                                // parent's level plus one. A parent at level 2 with id 42 gives a
                                // Tag beginning "42-3-", and a parent at level 3 gives "42-4-".
                                tnNewNodeMaster.Tag = nParentId + "-" + (Tree.GetLevelFromNode(trvTxPlanItems.SelectedNode.Parent) + 1) + "-" + (int)CommonEnumerators.TxPlanNodeTypes.nodeIntervention + "-0-0-False";
                                tnNewNodeMaster.ImageIndex = 0;
                                // Determine where to place the Selected Tag. If there are outcomes, then place it after the last one
                                int? dLastIndex = Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Parent.Nodes, (int)CommonEnumerators.TxPlanNodeTypes.nodeOutcome);
                                // The insertion point is taken from the last outcome sibling, so
                                // the intervention lands right after the outcomes, or at the end
                                // when there are none.
                                if (dLastIndex is null)
                                {
                                    // no outcomes. just add it to the end
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(trvTxPlanItems.SelectedNode.Parent.Nodes.Count, tnNewNodeMaster);
                                }
                                else
                                {
                                    // if there are outcomes. find the last one and place it after 
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(Convert.ToInt32(dLastIndex + 1), tnNewNodeMaster);
                                }

                                // show detail panel
                                trvTxPlanItems.SelectedNode = tnNewNodeMaster;
                                _currentTxPlanNodeType = CommonEnumerators.TxPlanNodeTypes.nodeIntervention;
                                tabDetails.SelectedTab = tabIntervention;
                                EnableAllButtons(false);
                                trvTxPlanItems.Enabled = false;
                                EnableButton(btnEnter, true, "Save");
                                btnEnter.Visible = true;
                                EnableButton(btnComplete, false, true);
                                EnableButton(btnCancelClose, true, "Cancel");
                                EnableControlsinPanel(true);
                                chkViewDeleted.Enabled = false;
                                ClearDetail();
                            }
                        }

                        break;
                    case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                        {
                            bIsValidNodeType = CheckPlanForSignedStatus();

                            if (bIsValidNodeType)
                            {
                                // An outcome needs a parent id from the tree. If the id is 0 or
                                // below, the handler shows a message and returns before any node
                                // is built.
                                if (nParentId <= 0)
                                {
                                    MessageBox.Show("Addition of New Node Failed. Please close the Form and Try again.");
                                    return;
                                }

                                // instantiate the new node
                                tnNewNodeMaster = new TreeNode("Outcome: ");
                                // This is the same fixed-level Tag layout as for a problem, with
                                // the nodeOutcome value in the type field.
                                tnNewNodeMaster.Tag = nParentId + "-3-" + (int)CommonEnumerators.TxPlanNodeTypes.nodeOutcome + "-0-0-False";
                                tnNewNodeMaster.ImageIndex = 0;
                                // Determine where to place the Selected Tag. If there are interventions, then place it after the last one
                                int? dLastIndex = Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Parent.Nodes, (int)CommonEnumerators.TxPlanNodeTypes.nodeIntervention);
                                // The insertion point is taken from the last intervention sibling;
                                // with no interventions, the outcome is appended at the end.
                                if (dLastIndex is null)
                                {
                                    // no interventions. just add it to the end
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(trvTxPlanItems.SelectedNode.Parent.Nodes.Count, tnNewNodeMaster);
                                }
                                else
                                {
                                    // if there are interventions. find the last one and place it after 
                                    trvTxPlanItems.SelectedNode.Parent.Nodes.Insert(Convert.ToInt32(dLastIndex + 1), tnNewNodeMaster);
                                }

                                // show detail panel
                                trvTxPlanItems.SelectedNode = tnNewNodeMaster;
                                // Assigned after selecting the new node, so the post-switch logic
                                // and Save treat it as an outcome.
                                _currentTxPlanNodeType = CommonEnumerators.TxPlanNodeTypes.nodeOutcome;
                                tabDetails.SelectedTab = tabOutcome;
                                EnableAllButtons(false);
                                trvTxPlanItems.Enabled = false;
                                EnableButton(btnEnter, true, "Save");
                                btnEnter.Visible = true;
                                EnableButton(btnComplete, false, true);
                                EnableButton(btnCancelClose, true, "Cancel");
                                EnableControlsinPanel(true);
                                chkViewDeleted.Enabled = false;
                                ClearDetail();
                            }
                        }

                        break;
                    case CommonEnumerators.TxPlanNodeTypes.nodeCaseNote:
                    case CommonEnumerators.TxPlanNodeTypes.nodeCaseNoteText:
                        {
                            // adding new case note
                            CurrentMode = Mode.enuBrowseMode;
                            // Case-note and case-note-text nodes open CaseNotesAdvanced with the
                            // patient id and 3; the review case below passes 2 instead. Nothing is
                            // added to this tree.
                            MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, new object[] { PatientID.ToString(), 3 });

                            // when we return from closing the above form - we need to tell the calling clients to refresh with a new Tx Plan
                            refreshToMode = Convert.ToInt32(cboType.SelectedValue);
                            // refreshToMode takes the current cboType value, so the caller can
                            // reload the plan in the same type once the case-note form closes.
                            NeedsPatientRefresh = true;
                            break;
                        }

                    case CommonEnumerators.TxPlanNodeTypes.nodeReview:
                    case CommonEnumerators.TxPlanNodeTypes.nodeReviewText:
                        {
                            // adding new case note
                            CurrentMode = Mode.enuBrowseMode;
                            // Review and review-text nodes open the same CaseNotesAdvanced
                            // document, with 2 as the second argument.
                            MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, new object[] { PatientID.ToString(), 2 });

                            // when we return from closing the above form - we need to tell the calling clients to refresh with a new Tx Plan
                            refreshToMode = Convert.ToInt32(cboType.SelectedValue);
                            // As in the case-note branch, the caller is flagged to reload the
                            // patient with the current plan type.
                            NeedsPatientRefresh = true;
                        }

                        break;

                    case CommonEnumerators.TxPlanNodeTypes.nodeDummyHeader:
                        {
                            // adding new case note
                            CurrentMode = Mode.enuBrowseMode;
                            // A header node has no type of its own, so its text decides. Only an
                            // exact "Case Notes" label passes 3; any other header passes 2.
                            if (trvTxPlanItems.SelectedNode.Text == "Case Notes")
                            {
                                MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, new object[] { PatientID.ToString(), 3 });
                            }
                            else
                            {
                                MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, new object[] { PatientID.ToString(), 2 });
                            }

                            // when we return from closing the above form - we need to tell the calling clients to refresh with a new Tx Plan
                            refreshToMode = Convert.ToInt32(cboType.SelectedValue);
                            NeedsPatientRefresh = true;
                        }

                        break;
                }

                // if it is ok lets off some bells and whistles
                if (bIsValidNodeType)
                {
                    // disable individualize options. Only based on problem selection can they be invoked
                    if (CurrentMode == Mode.enuAddMode || CurrentMode == Mode.enuEditMode)
                    {
                        // Only the node-building cases are still in add mode at this point, so
                        // these two buttons are disabled just for them. LoadTextBoxArray, however,
                        // runs for every case that passed, including plan and case-note additions.
                        // A failed signed check instead returns the form to browse mode.
                        btnAddHighlighted.Enabled = false;
                        btnQuickIndividualize.Enabled = false;
                    }

                    // load the words dataset
                    LoadTextBoxArray();
                }
                else
                {
                    // a refused or declined signed-plan check added nothing, so the screen browses again
                    CurrentMode = Mode.enuBrowseMode;
                }

                // if plan created from an edited plan then force the user to change either the summary or the frequency
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("RequireCounselingFrequencyOnTxPlan") || MainSDIForm.appObject.Preferences.GetBoolPreference("RequirePlanSummaryOnTxPlan"))
                {
                    // Templates skip the required-field pass. Patient plans run it after every
                    // add, whichever node type was added, whenever either preference is on.
                    if (PlanType != TxPlanTypes.TxPlanTemplates) // no need for template to go through this
                    {
                        // bRequiredFields is true only for the duration of the Edit() call below
                        // and is reset right after it, so Edit can see that it was called from
                        // this path.
                        bRequiredFields = true;
                        if (MainSDIForm.appObject.Preferences.GetBoolPreference("RequireCounselingFrequencyOnTxPlan"))
                        {
                            // Each required field's labels are coloured Firebrick to mark it as
                            // mandatory; the summary label below gets the same colour under its
                            // own preference.
                            lblCounseling.ForeColor = Color.Firebrick;
                            lblCounselingFrequency.ForeColor = Color.Firebrick;
                            lblTimesPer.ForeColor = Color.Firebrick;
                        }

                        if (MainSDIForm.appObject.Preferences.GetBoolPreference("RequirePlanSummaryOnTxPlan"))
                        {
                            lblTxPlanSummary.ForeColor = Color.Firebrick;
                        }

                        // Edit() runs after the labels are coloured, so they already show as
                        // required when the edit starts.
                        Edit();
                        bRequiredFields = false;
                    }
                }

                // all done release the lock
                if (IsLocked)
                {
                    // Releases any lock still held at the normal end of the handler. The early
                    // exits release it themselves, except the outcome one.
                    MainSDIForm.toolmnuLockUnlockScreen_Click(null, null);
                }
            }
            catch (TortaraException netEx)
            {
                // The call stack of an existing TortaraException gets this procedure pushed onto
                // it before it is shown. SQL errors and all other errors are wrapped in a new
                // TortaraException, so the event handler never lets an exception escape.
                netEx.CallStack.Push(CLASS_NAME, ProcedureName);
                Error.Show(netEx);
            }
            catch (SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, ex));
            }
        }

        /// <summary>
        /// Sets the quick individualize button for the current node type. When enable is true, the
        /// button is enabled only if words exist for that type. It is always disabled for other
        /// types or when enable is false.
        /// </summary>
        private void EnableQuickIndividualize(bool enable)
        {
            // This runs for the current _currentTxPlanNodeType, so it should be called after that
            // field has been updated for the node in question.
            const string ProcedureName = "EnableQuickIndividualize";
            try
            {
                // Problems, goals, methods and outcomes each have their own words flag; every
                // other node type disables the button, whatever enable is.
                switch (_currentTxPlanNodeType)
                {
                    case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                        {
                            if (!enable)
                            {
                                btnQuickIndividualize.Enabled = false;
                            }
                            else
                            {
                                // With enable true, the button follows mbWordsOnGoals. For
                                // example, if no goal words are loaded, the button stays disabled
                                // even though enable was requested.
                                btnQuickIndividualize.Enabled = mbWordsOnGoals;
                            }
                        }

                        break;
                    case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                        {
                            if (!enable)
                            {
                                btnQuickIndividualize.Enabled = false;
                            }
                            else
                            {
                                btnQuickIndividualize.Enabled = mbWordsOnMethods;
                            }

                            break;
                        }

                    case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                        {
                            if (!enable)
                            {
                                btnQuickIndividualize.Enabled = false;
                            }
                            else
                            {
                                btnQuickIndividualize.Enabled = mbWordsOnOutcomes;
                            }

                            break;
                        }

                    case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                        {
                            if (!enable)
                            {
                                btnQuickIndividualize.Enabled = false;
                            }
                            else
                            {
                                btnQuickIndividualize.Enabled = mbWordsOnProblems;
                            }

                            break;
                        }

                    default:
                        {
                            // Intervention, plan, case-note and header nodes have no words flag,
                            // so the button is always disabled for them.
                            btnQuickIndividualize.Enabled = false;
                            break;
                        }
                }
            }
            catch (TortaraException ex)
            {
                // Unlike the event handlers, this method pushes its name onto the call stack and
                // rethrows, so the caller's catch is the one that displays the error.
                ex.CallStack.Push(CLASS_NAME, ProcedureName);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                // SQL errors and all other errors are wrapped with this procedure's name and
                // thrown to the caller rather than shown here.
                throw new TortaraException("", CLASS_NAME, ProcedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ProcedureName, ex);
            }
        }

        /// <summary>
        /// Fills the problem text from the chosen problem type, but only while adding a problem.
        /// </summary>
        private void cboProblemType_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string ProcedureName = "cboProblemType_SelectedIndexChanged";
            try
            {
                // The handler does nothing during loading, outside add mode, or when the selection
                // is cleared (-1). This keeps programmatic changes to the combo from overwriting
                // problem text.
                if (cboProblemType.SelectedIndex > -1 && !bIsLoading && CurrentMode == Mode.enuAddMode)
                {
                    // A selected value of 1 clears the problem text for free entry; any other
                    // value copies the combo's display text into the text box.
                    if (Convert.ToInt32(cboProblemType.SelectedValue) == 1)
                    {
                        txtProblemText.Text = ""; // set item to null
                    }
                    else
                    {
                        txtProblemText.Text = cboProblemType.Text;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, ProcedureName);
                Error.Show(ex);
            }
            catch (SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, ex));
            }
        }

        /// <summary>
        /// Deletes the highlighted node and keeps the plan's signed state and the buttons
        /// consistent with what remains.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            const string ProcedureName = "btnDelete_Click";
            try
            {
                // Nothing else happens unless DeleteNode reports success.
                if (DeleteNode())
                {
                    // Unless the plan's IsSigned value is 0, -1 or -5, a deletion changes a signed
                    // plan, so its state is reset to 0. For example, a plan with IsSigned 1 drops
                    // to 0, and its top-level tree node goes back to image 0.
                    if (!(_currentPlan.IsSigned == 0 || _currentPlan.IsSigned == -1 || _currentPlan.IsSigned == -5))
                    {
                        _currentPlan.IsSigned = 0;
                        // The top-level node is found from whatever node is selected after the
                        // deletion. That node's icon then shows the plan as unsigned.
                        Tree.GetMasterParentFromNode(trvTxPlanItems.SelectedNode).ImageIndex = 0;  // set plan to unsigned
                    }
                    trvTxPlanItems.Focus();
                    if (trvTxPlanItems.SelectedNode != null)
                    {
                        // Button state follows the deleted flag read from the newly selected node.
                        // With no selection left, the buttons keep their current state.
                        SetButtonState(Tree.GetDeletedFromNode(trvTxPlanItems.SelectedNode));
                    }
                    // With the tree empty there is nothing left to show, so the detail panel is
                    // cleared.
                    if (trvTxPlanItems.Nodes.Count == 0)
                    {
                        ClearDetail();
                    }
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, ProcedureName);
                Error.Show(netEx);
            }
            catch (SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, ex));
            }
        }

        /// <summary>
        /// Opens the prescription information dialog for this patient, then marks the plan for a
        /// refresh.
        /// </summary>
        private void btnLaunchRxInfo_Click(object sender, EventArgs e)
        {
            const string ProcedureName = "btnLaunchRxInfo_Click";
            try
            {
                // The dialog is modal, so the lines below run only after it closes, whatever its
                // result.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.RxInfo", "Prescription Information", 18, false, 0, 0, new string[] { PatientID.ToString() });
                // when we return from closing the above form - we need to tell the calling clients to refresh with a new Tx Plan
                refreshToMode = Convert.ToInt32(cboType.SelectedValue);
                // The caller is flagged to reload the patient in the current plan type, because
                // the dialog may have changed prescription data.
                NeedsPatientRefresh = true;
                // The words array is reloaded right away, so the text boxes pick up any
                // prescription changes without waiting for a full refresh.
                LoadTextBoxArray();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, ProcedureName);
                Error.Show(netEx);
            }
            catch (SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, ex));
            }
        }

        private void btnLaunchRxInfo_MouseHover(object sender, EventArgs e)
        {
            const string ProcedureName = "btnLaunchRxInfo_MouseHover";
            try
            {
                // Each hover creates a new ToolTip and attaches the prescription text to
                // btnLaunchRxInfo.
                ToolTip tooltipBtn = new ToolTip();
                tooltipBtn.SetToolTip(btnLaunchRxInfo, "Launch Prescription Information");
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, ProcedureName);
                Error.Show(netEx);
            }
            catch (SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, ex));
            }
        }

        /// <summary>
        /// Sets the referral button's tooltip on hover, in the same way as the prescription button
        /// above.
        /// </summary>
        private void btnLaunchReferral_MouseHover(object sender, EventArgs e)
        {
            const string ProcedureName = "btnLaunchReferral_MouseHover";
            try
            {
                ToolTip tooltipBtn = new ToolTip();
                tooltipBtn.SetToolTip(btnLaunchReferral, "Launch Make Referral");
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, ProcedureName);
                Error.Show(netEx);
            }
            catch (SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, ex));
            }
        }

        #endregion
    }
}

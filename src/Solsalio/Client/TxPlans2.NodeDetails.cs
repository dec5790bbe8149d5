/*
 * Shows the details of whichever node is selected in the treatment-plan tree trvTxPlanItems, and
 * keeps the form's type lists in step with it. GetDetails is the entry point: outside Add and Edit
 * mode it reads the node type into _currentTxPlanNodeType and calls ShowHideTabs and FilterCombo.
 * It then finds the node's record in the in-memory _currentPlan with the Get...OnCurrentPlan
 * search helpers and copies its values into the controls where it has any. FilterCombo narrows the
 * goal, method, intervention and outcome type lists in dsLists to the types allowed under the
 * selected node's parent, and FilterDuration narrows the durations to the chosen term. Every
 * method except FilterDuration and ChangeLabels rethrows failures as TortaraException, recording a
 * frame under its CURRENT_METHOD_NAME.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WPF;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Billing.Shared;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.Counseling;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using CommonEnumerators = Tortara.Framework.WebAPI.Shared.CommonEnumerators;


namespace Solsalio.Client
{
    public partial class TxPlans2 : MethCenteredSDIChildDoc
    {
        /// <summary>
        /// filter combo box according to level of Tx Tree
        /// </summary>
        private void FilterCombo()
        {
            // Name pushed onto the TortaraException call stack when this method fails.
            string CURRENT_METHOD_NAME = "FilterCombo";
            try
            {
                long lId = 0;
                long lObjectType = 0;
                DataView dvAdapter = null;

                // The lists are filtered by the parent of the selected node, because the allowed
                // types of a child depend on what it hangs under. A null SelectedNode throws here
                // and is wrapped. A root node has no parent, so every combo keeps its previous
                // list and filter.
                TreeNode selectedNode = trvTxPlanItems.SelectedNode.Parent;
                if (!(selectedNode == null))
                {
                    long lTempId = 0;
                    
                    lTempId = Tree.GetIdFromNode(selectedNode);
                    // lId holds the parent's item type from GetItemTypeFromNode, not the parent's
                    // ID, and it is this type that the parent_id column is matched against below.
                    lId = Tree.GetItemTypeFromNode(selectedNode);
                    lObjectType = Tree.GetObjectTypeFromNode(selectedNode);
                    // Switches on the field, not on the parent's type, so _currentTxPlanNodeType
                    // must already hold the selected node's type when this runs; GetDetails sets
                    // it before calling here.
                    switch (_currentTxPlanNodeType)
                    {
                        case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                            dvAdapter = dsLists.Tables[0].DefaultView;
                            // Keeps the rows whose parent_id equals the parent's item type, plus
                            // the row with id 1, which is offered under every parent. Example:
                            // parent item type 4 gives "parent_id = 4 or id = 1".
                            dvAdapter.RowFilter = "parent_id = " + lId.ToString() + " or id = 1";
                            dvAdapter.Sort = "id ASC";
                            dvAdapter.ApplyDefaultSort = true;
                            // Existing bindings are cleared before the combo is pointed at the
                            // list again.
                            cboGoalType.DataBindings.Clear();
                            // Display and value member names are the names of the first table's
                            // second and first columns.
                            cboGoalType.DisplayMember = dvAdapter.DataViewManager.DataSet.Tables[0].Columns[1].ToString();
                            cboGoalType.ValueMember = dvAdapter.DataViewManager.DataSet.Tables[0].Columns[0].ToString();
                            // The combo is bound to the DataTable itself. A DataTable binds
                            // through its DefaultView, so the RowFilter and Sort set above decide
                            // what the user sees.
                            cboGoalType.DataSource = dvAdapter.DataViewManager.DataSet.Tables[0];
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                            dvAdapter = dsLists.Tables[1].DefaultView;
                            dvAdapter.RowFilter = "parent_id = " + lId.ToString() + " or id = 1";
                            dvAdapter.Sort = "id ASC";
                            dvAdapter.ApplyDefaultSort = true;
                            cboMethodType.DataBindings.Clear();
                            // The member names here are still read from Tables[0], so this binding
                            // relies on the method table having columns with those same names.
                            cboMethodType.DisplayMember = dvAdapter.DataViewManager.DataSet.Tables[0].Columns[1].ToString();
                            cboMethodType.ValueMember = dvAdapter.DataViewManager.DataSet.Tables[0].Columns[0].ToString();
                            cboMethodType.DataSource = dvAdapter.DataViewManager.DataSet.Tables[1];
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
                            // Both branches compare parent_type_id with the parent's object type
                            // plus one. A parent with object type 0 takes the else branch.
                            if (lObjectType != 0)
                            {
                                dvAdapter = dsLists.Tables[2].DefaultView;
                                // In a DataView expression AND binds tighter than OR, so this
                                // reads (parent_id = item type and parent_type_id = object type +
                                // 1) or parent_id = 1. Example: item type 5 with object type 2
                                // gives "parent_id = 5 and parent_type_id = 3 or parent_id = 1".
                                dvAdapter.RowFilter = "parent_id = " + lId.ToString() + " and parent_type_id = " + Convert.ToString(lObjectType + 1) + " or parent_id = 1";
                            }
                                
                            else
                            {
                                dvAdapter = dsLists.Tables[2].DefaultView;
                                
                                // With object type 0 this is "parent_id is null or parent_id = 1
                                // and parent_type_id = 1". It reads as parent_id is null, or
                                // (parent_id = 1 and parent_type_id = 1). The parent's item type
                                // plays no part here.
                                dvAdapter.RowFilter = "parent_id is null or parent_id = 1  and parent_type_id = " + Convert.ToString(lObjectType + 1);
                            }
                                
                                
                            dvAdapter.Sort = "id ASC";
                            dvAdapter.ApplyDefaultSort = true;
                            cboInterventionType.DataBindings.Clear();
                            cboInterventionType.DisplayMember = dvAdapter.DataViewManager.DataSet.Tables[0].Columns[1].ToString();
                            cboInterventionType.ValueMember = dvAdapter.DataViewManager.DataSet.Tables[0].Columns[0].ToString();
                            // The intervention combo is bound to the same table whichever branch
                            // set its filter.
                            cboInterventionType.DataSource = dvAdapter.DataViewManager.DataSet.Tables[2];
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                            dvAdapter = dsLists.Tables[3].DefaultView;
                            dvAdapter.RowFilter = "parent_id = " + lId.ToString() + " or id = 1";
                            dvAdapter.Sort = "id ASC";
                            dvAdapter.ApplyDefaultSort = true;
                            cboOutcomeType.DataBindings.Clear();
                            cboOutcomeType.DisplayMember = dvAdapter.DataViewManager.DataSet.Tables[0].Columns[1].ToString();
                            cboOutcomeType.ValueMember = dvAdapter.DataViewManager.DataSet.Tables[0].Columns[0].ToString();
                            cboOutcomeType.DataSource = dvAdapter.DataViewManager.DataSet.Tables[3];
                            break;
                        // The remaining node types have no type list, so nothing is filtered for
                        // them.
                        default:
                            break;
                    }
                }

            }
            catch (TortaraException exception)
            {
                // TortaraException keeps its original trace and gets this frame pushed on. Any
                // other exception is wrapped once, so callers only ever see TortaraException.
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }
    
        /// <summary>
        /// shows the details of the node selected on the tree
        /// </summary>
        private void GetDetails()
        {
            string CURRENT_METHOD_NAME = "GetDetails";
            try
            {
                long lId;
                // Stays false unless a record below is found and is marked deleted. In Add and
                // Edit mode nothing reads a record, so SetButtonState receives false.
                bool bDeleted = false;

                // In Add and Edit mode only the tabs and type lists are refreshed (a new item's tab and
                // its types). The record is not reloaded, so values the user is typing are kept.
                switch (CurrentMode)
                {
                    case Mode.enuAddMode:
                    case Mode.enuEditMode:
                        ShowHideTabs(_currentTxPlanNodeType);
                        FilterCombo();
                        break;
                    
                }

                // Outside Add and Edit mode the record is read again from the in-memory
                // _currentPlan. The only call to the database here is the next goal review date
                // for a patient plan.
                if (!(CurrentMode == Mode.enuAddMode ||
                    CurrentMode == Mode.enuEditMode))
                {
                    long lGoalType = 0;
                    long lMethodType = 0;
                    long lInterventionType = 0;
                    long lOutcomeType = 0;
                    long lDuration = 0;
                    lId = 0;

                    // The selected node's own ID, used by each lookup below to find its record.
                    lId = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);

                    // Set before ShowHideTabs and FilterCombo run, because both act on this field,
                    // and FilterCombo uses nothing else to pick its list.
                    _currentTxPlanNodeType = (CommonEnumerators.TxPlanNodeTypes)Tree.GetObjectTypeFromNode(trvTxPlanItems.SelectedNode);

                    if (_currentTxPlanNodeType == CommonEnumerators.TxPlanNodeTypes.nodePlan)
                    {
                        // _currentPlanID changes only when a plan node is shown. Selecting a child
                        // node leaves it at the last plan shown.
                        _currentPlanID = lId;
                    }

                    ShowHideTabs(_currentTxPlanNodeType);
                    
                    FilterCombo();

                    switch (_currentTxPlanNodeType)
                    {
                        case CommonEnumerators.TxPlanNodeTypes.nodePlan:

                            // Without a loaded plan the node cannot be matched to a record, so the
                            // user is told and the details are not shown.
                            if (_currentPlan != null)
                            {
                                bDeleted = _currentPlan.Deleted;

                                // Status 0 means inactive, 1 means active and any other value
                                // means complete. Example: Status_Id 2 sets bCurrentTxPlanComplete
                                // and clears bCurrentTxPlanIsActive.
                                if (_currentPlan.Status_Id == 0)
                                {
                                    bCurrentTxPlanIsActive = false;
                                    bCurrentTxPlanComplete = false;
                                }
                                else if (_currentPlan.Status_Id == 1)
                                {
                                    bCurrentTxPlanIsActive = true;
                                    bCurrentTxPlanComplete = false;
                                }
                                else
                                {
                                    bCurrentTxPlanIsActive = false;
                                    bCurrentTxPlanComplete = true;
                                }

                                // Only patient plans get a status label and a next goal review
                                // date.
                                if (PlanType == TxPlanTypes.PatientTxPlan && Tree.GetObjectTypeFromNode(trvTxPlanItems.SelectedNode) == 0)
                                {
                                    // Called after both flags are set, because the label is
                                    // written from them.
                                    ChangePlanActiveLabels();

                                    //ask the service to give the next goal review date
                                    string localNextIGoalReviewDate = "";
                                    DateTime dt = new System.DateTime();

                                    // Calls the stored procedure tx_get_next_goal_review_date_p
                                    // with the patient ID and the plan ID, then reads @review_date
                                    // from the output values it returns. Task.Run runs the call on
                                    // a pool thread, and .Result blocks the UI thread until it
                                    // ends. A failure surfaces as an AggregateException and is
                                    // wrapped by the catch below.
                                    localNextIGoalReviewDate = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("tx_get_next_goal_review_date_p", new object[] { mlPatientId, lId, "" })).Result["@review_date"].Value.ToString();


                                    // A value that does not parse as a date leaves
                                    // txtNextGoalReview unchanged.
                                    if (DateTime.TryParse(localNextIGoalReviewDate, out dt))
                                    {
                                        // Written in the current culture's short date format.
                                        txtNextGoalReview.Text = Convert.ToDateTime(dt).ToShortDateString();
                                    }
                                }
                            }
                            else
                            {
                                // Returning here skips UpdatePlanStatus, SetButtonState,
                                // EnableControlsinPanel and BindControls, so buttons and controls
                                // keep the state they had for the previous node. Every other
                                // not-found branch below returns the same way.
                                MessageBox.Show("Could Not find the Node in the Tree. Close the Form and Try Again.");
                                return;
                            }
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                            // For a problem only the deleted flag is read; no field of it is
                            // copied into a control here.
                            TxPlanProblem problem = GetProblemOnCurrentPlan(lId);

                            if (problem != null)
                            {
                                bDeleted = problem.Deleted;
                            }
                            else
                            {
                                MessageBox.Show("Could Not find the Node in the Tree. Close the Form and Try Again.");
                                return;
                            }
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                            TxPlanGoal goal = GetGoalOnCurrentPlan(lId);

                            if (goal != null)
                            {
                                bDeleted = goal.Deleted;

                                lGoalType = goal.Goal_Type_Id;

                                lDuration = goal.Duration;

                                // The goal type is picked from the list that FilterCombo has just
                                // narrowed, so a type outside that filter finds no matching item.
                                cboGoalType.SelectedValue = (int)lGoalType;

                                // Durations are filtered by the term currently chosen in cboTerm
                                // before the goal's duration is set. The goal's duration can only
                                // be selected if it is among that term's rows.
                                FilterDuration();

                                cboDuration.SelectedValue = (int)lDuration;

                                dteTarget.BindableValue = goal.Target_Date;

                                dteNextReview.BindableValue = goal.NextReviewDate;
                            }
                            else
                            {
                                MessageBox.Show("Could Not find the Node in the Tree. Close the Form and Try Again.");
                                return;
                            }
                            
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                        {
                            TxPlanMethod method = GetMethodOnCurrentPlan(lId);
                            if (method != null)
                            {
                                bDeleted = method.Deleted;

                                lMethodType = method.Method_Type_Id;

                                Int32 staff = method.Staff_Id;

                                // A staff ID of 0 counts as no staff, and -1 is selected instead
                                // of a staff entry.
                                if (method.Staff_Id != 0)
                                    cboStaff.SelectedValue = staff;
                                else
                                    cboStaff.SelectedValue = -1;
                                    

                                // The method type is matched against the list that FilterCombo
                                // narrowed for this node's parent.
                                cboMethodType.SelectedValue = lMethodType;
                            }
                            else
                            {
                                MessageBox.Show("Could Not find the Node in the Tree. Close the Form and Try Again.");
                                return;
                            }
                            break;
                        }
                        case CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
                            // An intervention can hang under a plan, problem, goal, method or
                            // outcome, so the parent node's type tells the lookup which lists to
                            // search.
                            TxPlanIntervention intervention = GetInterventionOnCurrentPlan(lId, (CommonEnumerators.TxPlanNodeTypes)Tree.GetObjectTypeFromNode(trvTxPlanItems.SelectedNode.Parent));
                            
                            if (intervention != null)
                            {
                                bDeleted = intervention.Deleted;
                                lInterventionType = intervention.Intervention_Type_Id;
                                // Matched against the intervention list that FilterCombo narrowed
                                // by the parent's item and object type.
                                cboInterventionType.SelectedValue = lInterventionType;
                            }
                            else
                            {
                                MessageBox.Show("Could Not find the Node in the Tree. Close the Form and Try Again.");
                                return;
                            }

                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                            TxPlanOutcome outcome = GetOutcomeOnCurrentPlan(lId);

                            if (outcome != null)
                            {
                                bDeleted = outcome.Deleted;

                                lOutcomeType = outcome.Outcome_Type_Id;

                                // Matched against the outcome list that FilterCombo narrowed for
                                // this node's parent.
                                cboOutcomeType.SelectedValue = lOutcomeType;
                            }
                            else
                            {
                                MessageBox.Show("Could Not find the Node in the Tree. Close the Form and Try Again.");
                                return;
                            }

                            break;

                        case CommonEnumerators.TxPlanNodeTypes.nodeCaseNote:
                        {
                            // The case note key is the node's ID read again as an int. A value of
                            // 0 or less is handled as a node that cannot be found.
                            int iColumnValue = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);

                            if (iColumnValue > 0)
                            {
                                // If no case note on the plan has this header ID, the lookup
                                // returns null and the reads below throw. That reaches the caller
                                // as a TortaraException, not as the message box.
                                AdvancedCaseNote currentCaseNote = GetCaseNoteOnCurrentPlan(iColumnValue);
                                dteCNEntryDate.BindableValue = Convert.ToDateTime(currentCaseNote.NoteDate);
                                txtCNBillableUnits.Text = currentCaseNote.BillableUnits.ToString();
                                // The note box shows every detail section of the note, joined by
                                // concatNoteText.
                                txtCNNote.Text = concatNoteText(currentCaseNote);
                                cboNoteType.SelectedValue = currentCaseNote.NoteTypeID;
                            }
                            else
                            {
                                MessageBox.Show("Could Not find the Node in the Tree. Close the Form and Try Again.");
                                return;
                            }
                            break;
                        }
                        case CommonEnumerators.TxPlanNodeTypes.nodeReview:
                        {
                            int iColumnValue = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);

                            if (iColumnValue > 0)
                            {
                                // Looked up in the plan's ReviewNotes list. Unlike a case note, a
                                // review sets no note type control.
                                AdvancedCaseNote currentCaseNote = GetReviewNoteOnCurrentPlan(iColumnValue);
                            
                                dteRevEntryDate.BindableValue = Convert.ToDateTime(currentCaseNote.NoteDate);
                                txtRevBillableUnits.Text = currentCaseNote.BillableUnits.ToString();
                                txtRevNote.Text = concatNoteText(currentCaseNote);
                            }
                            else
                            {
                                MessageBox.Show("Could Not find the Node in the Tree. Close the Form and Try Again.");
                                return;
                            }

                            break;
                        }

                        case CommonEnumerators.TxPlanNodeTypes.nodeCaseNoteText:
                        case CommonEnumerators.TxPlanNodeTypes.nodeReviewText:
                        // Text and header nodes have no record of their own, so only the tabs, the
                        // lists and the common steps below apply to them.
                        case CommonEnumerators.TxPlanNodeTypes.nodeDummyHeader:

                            break;
                    }
                    // Runs for every node type that reaches this point, after its record has been
                    // shown.
                    UpdatePlanStatus();

                    if (_currentTxPlanNodeType == CommonEnumerators.TxPlanNodeTypes.nodeGoal)
                    {
                        // Outcomes are counted only when a goal is shown.
                        CountOutcomes();
                    }
                }

                // Reached in every mode unless a lookup returned early; in Add and Edit mode
                // bDeleted is still false here.
                SetButtonState(bDeleted);

                // The panel's controls are disabled first and then bound, so a shown record is
                // left in disabled controls.
                EnableControlsinPanel(false);

                BindControls();
                
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }
    
        /// <summary>
        /// concatenate note for display
        /// </summary>
        private string concatNoteText(AdvancedCaseNote cn)
        {
            string CURRENT_METHOD_NAME = "concatNoteText";
            try
            {
                // Each detail becomes a header line with its type name between two dividers, then
                // its text, then three line breaks. Example: a detail named Assessment with text
                // "ok" adds the divider, "Assessment", the divider and a line break, then "ok" and
                // three line breaks. An empty NoteDetailCollection gives an empty string.
                StringBuilder noteText = new StringBuilder();
                const string divider = "---------------------------";
                foreach (CaseNoteDetailItem noteDetail in cn.NoteDetailCollection)
                {
                    noteText.Append(divider);
                    noteText.Append(noteDetail.DetailTypeName);
                    noteText.AppendLine(divider);
                    noteText.Append(noteDetail.NoteText);
                    // AppendLine(Environment.NewLine) adds two line breaks, and the AppendLine()
                    // that follows adds the third.
                    noteText.AppendLine(Environment.NewLine);
                    noteText.AppendLine();            
                }
                return noteText.ToString();
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// marks the name of the selected patient plan with its status: complete, active or inactive.
        /// </summary>
        private void ChangePlanActiveLabels()
        {
            string CURRENT_METHOD_NAME = "ChangePlanActiveLabels";
            try
            {
                // Acts only when the node type field says a plan is shown and the plan is a
                // patient plan; in every other case the node text is left as it is.
                if (_currentTxPlanNodeType == CommonEnumerators.TxPlanNodeTypes.nodePlan)
                {
                    if (PlanType != TxPlanTypes.PatientTxPlan)
                        return;

                    string stringPlusStatus = "";
                    // The node text must contain '['. With none, pos is -1 and Substring throws,
                    // which reaches the caller as a TortaraException.
                    var pos = trvTxPlanItems.SelectedNode.Text.LastIndexOf('[');
                    // Keeps the text up to the last '[' and drops the old status. Example: "Plan A
                    // [ACTIVE]" with the complete flag set becomes "Plan A [COMPLETE]".
                    stringPlusStatus = trvTxPlanItems.SelectedNode.Text.Substring(0, pos);
                    
                    if (PlanType == TxPlanTypes.PatientTxPlan)
                    {
                        // Complete is checked first, so a plan flagged both complete and active is
                        // labelled complete.
                        if (bCurrentTxPlanComplete)
                        {
                            trvTxPlanItems.SelectedNode.Text = stringPlusStatus + "[COMPLETE]";
                        }
                        else if (bCurrentTxPlanIsActive)
                        {
                            trvTxPlanItems.SelectedNode.Text = stringPlusStatus + "[ACTIVE]";
                        }
                        else
                        {
                            trvTxPlanItems.SelectedNode.Text = stringPlusStatus + "[INACTIVE]";
                        }
                    }
                    else
                    {
                        trvTxPlanItems.SelectedNode.Text = "Treatment Plan Template (" + _currentPlan.Description + ")";
                    }
               } //end if current plan
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// Returns the case note with a particular note header ID on the current plan
        /// </summary>
        /// <param name="cnId">note header ID of the case note</param>
        private AdvancedCaseNote GetCaseNoteOnCurrentPlan(int cnId)
        {
            string CURRENT_METHOD_NAME = "GetCaseNoteOnCurrentPlan";
            try
            {
                // Linear search in list order: the first note with a matching header ID is
                // returned, and null means none matched. A null _currentPlan throws here and is
                // wrapped as TortaraException.
                foreach (AdvancedCaseNote cn in _currentPlan.CaseNotes)
                {
                    if (cn.NoteHeaderID == cnId)
                        return cn;
                }
                return null;
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// Returns the review note with a particular note header ID on the current plan
        /// </summary>
        /// <param name="cnId">note header ID of the review note</param>
        private AdvancedCaseNote GetReviewNoteOnCurrentPlan(int cnId)
        {
            string CURRENT_METHOD_NAME = "GetReviewNoteOnCurrentPlan";
            try
            {
                // Same search as GetCaseNoteOnCurrentPlan, run over ReviewNotes instead of
                // CaseNotes.
                foreach (AdvancedCaseNote cn in _currentPlan.ReviewNotes)
                {
                    if (cn.NoteHeaderID == cnId)
                        return cn;
                }
                return null;
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// returns the Intervention on the Tx Tree
        /// </summary>
        /// <param name="interventionId">ID of the intervention</param>
        /// <param name="parentNodeType">determines which list to look under</param>
        private TxPlanIntervention GetInterventionOnCurrentPlan(long interventionId, CommonEnumerators.TxPlanNodeTypes parentNodeType)
        {
            string CURRENT_METHOD_NAME = "GetMethodOnCurrentPlan";
            try
            {
                // Stays null when no plan is loaded, when nothing matches, or when the parent type
                // is none of the five cases below.
                TxPlanIntervention localTxPlanIntervention = null;
                if (_currentPlan != null)
                {
                    // Each case searches only the intervention lists at the parent's level, across
                    // the whole plan. An ID is therefore matched only among interventions whose
                    // parent is of that kind, and the first one found wins.
                    switch (parentNodeType)
                    {
                        case CommonEnumerators.TxPlanNodeTypes.nodePlan:
                            if (_currentPlan != null)
                            {
                                // Plan-level interventions sit directly on the plan, so one loop
                                // is enough.
                                foreach (TxPlanIntervention intervention in _currentPlan.Interventions)
                                {
                                    //if the intervention id that was passed is found then return that intervention
                                    if (intervention.ID == interventionId)
                                    {
                                        localTxPlanIntervention = intervention;
                                        break;
                                    }
                                }
                            }
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                            if (_currentPlan != null)
                            {
                                foreach (TxPlanProblem theProblem in _currentPlan.Problems)
                                {
                                    // A break leaves only its own loop, so each outer loop checks
                                    // the result and breaks in turn to stop at the first match.
                                    foreach (TxPlanIntervention intervention in theProblem.Interventions)
                                    {
                                        //if the intervention id that was passed is found then return that intervention
                                        if (intervention.ID == interventionId)
                                        {
                                            localTxPlanIntervention = intervention;
                                            break;
                                        }
                                    }
                                    if (localTxPlanIntervention != null)
                                        break;
                                }
                            }
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                            if (_currentPlan != null)
                            {
                                foreach (TxPlanProblem theProblem in _currentPlan.Problems)
                                {
                                    foreach (TxPlanGoal theGoal in theProblem.Goals)
                                    {
                                        // Goal interventions are reached through problem and goal,
                                        // in list order.
                                        foreach (TxPlanIntervention intervention in theGoal.Interventions)
                                        {
                                            //if the intervention id that was passed is found then return that intervention
                                            if (intervention.ID == interventionId)
                                            {
                                                localTxPlanIntervention = intervention;
                                                break;
                                            }
                                        }
                                        if (localTxPlanIntervention != null)
                                            break;
                                    }
                                    if (localTxPlanIntervention != null)
                                        break;
                                }
                            }
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                            if (_currentPlan != null)
                            {
                                foreach (TxPlanProblem theProblem in _currentPlan.Problems)
                                {
                                    foreach (TxPlanGoal theGoal in theProblem.Goals)
                                    {
                                        foreach (TxPlanMethod method in theGoal.Methods)
                                        {
                                            // Method interventions are reached through problem,
                                            // goal and method, in list order.
                                            foreach (TxPlanIntervention intervention in method.Interventions)
                                            {
                                                //if the intervention id that was passed is found then return that intervention
                                                if (intervention.ID == interventionId)
                                                {
                                                    localTxPlanIntervention = intervention;
                                                    break;
                                                }
                                            }
                                            if (localTxPlanIntervention != null)
                                                break;
                                        }
                                        if (localTxPlanIntervention != null)
                                            break;
                                    }
                                    if (localTxPlanIntervention != null)
                                        break;
                                }
                            }
                            break;
                        case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                            if (_currentPlan != null)
                            {
                                foreach (TxPlanProblem theProblem in _currentPlan.Problems)
                                {
                                    foreach (TxPlanGoal theGoal in theProblem.Goals)
                                    {
                                        foreach (TxPlanOutcome outcome in theGoal.Outcomes)
                                        {
                                            // Outcome interventions are reached through problem,
                                            // goal and outcome, in list order.
                                            foreach (TxPlanIntervention intervention in outcome.Interventions)
                                            {
                                                //if the intervention id that was passed is found then return that intervention
                                                if (intervention.ID == interventionId)
                                                {
                                                    localTxPlanIntervention = intervention;
                                                    break;
                                                }
                                            }
                                            if (localTxPlanIntervention != null)
                                                break;
                                        }
                                        if (localTxPlanIntervention != null)
                                            break;
                                    }
                                    if (localTxPlanIntervention != null)
                                        break;
                                }
                            }
                            break;
                    }
                }
                return localTxPlanIntervention;
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// Returns a TxPlanMethod object with a particular Method ID for the current plan that's being viewed by this object
        /// </summary>
        /// <param name="methodId">ID of the method</param>
        private TxPlanMethod GetMethodOnCurrentPlan(long methodId)
        {
            string CURRENT_METHOD_NAME = "GetMethodOnCurrentPlan";
            try
            {
                // Depth-first search over problems, then goals, then methods, in list order. It
                // returns the first method with the ID, or null when nothing matches or no plan is
                // loaded.
                TxPlanMethod localTxPlanMethod = null;
                if (_currentPlan != null)
                {
                    foreach (TxPlanProblem theProblem in _currentPlan.Problems)
                    {
                        foreach (TxPlanGoal theGoal in theProblem.Goals)
                        {
                            foreach (TxPlanMethod method in theGoal.Methods)
                            {
                                //if the method id that was passed is found then return that method
                                if (method.ID == methodId)
                                {
                                    localTxPlanMethod = method;
                                    break;
                                }
                            }
                            // Once found, the match makes each outer loop break too, so later
                            // goals and problems are not scanned.
                            if (localTxPlanMethod != null)
                                break;
                        }
                        if (localTxPlanMethod != null)
                            break;
                    }
                }
                return localTxPlanMethod;
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// Returns a TxPlanOutcome object with a particular Outcome ID for the current plan that's being viewed by this object
        /// </summary>
        /// <param name="outcomeId">ID of the outcome</param>
        private TxPlanOutcome GetOutcomeOnCurrentPlan(long outcomeId)
        {
            string CURRENT_METHOD_NAME = "GetOutcomeOnCurrentPlan";
            try
            {
                // Same walk as GetMethodOnCurrentPlan over each goal's Outcomes, returning null
                // when nothing matches or no plan is loaded.
                TxPlanOutcome localTxPlanOutcome = null;
                if (_currentPlan != null)
                {
                    foreach (TxPlanProblem theProblem in _currentPlan.Problems)
                    {
                        foreach (TxPlanGoal theGoal in theProblem.Goals)
                        {
                            foreach (TxPlanOutcome outcome in theGoal.Outcomes)
                            {
                                //if the outcome id that was passed is found then return that outcome
                                if (outcome.ID == outcomeId)
                                {
                                    localTxPlanOutcome = outcome;
                                    break;
                                }
                            }
                            if (localTxPlanOutcome != null)
                                break;
                        }
                        if (localTxPlanOutcome != null)
                            break;
                    }
                }
                return localTxPlanOutcome;
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }

        }


        /// <summary>
        /// Returns a goal with a particular goal ID for the current plan that's being viewed by this object
        /// </summary>
        /// <param name="goalID">ID of the goal</param>
        private TxPlanGoal GetGoalOnCurrentPlan(long goalID)
        {
            string CURRENT_METHOD_NAME = "GetGoal";
            try
            {
                // Searches each problem's goals in order and returns the first goal with the ID,
                // or null when none matches or no plan is loaded.
                TxPlanGoal localTxPlanGoal = null;
        
                    if (_currentPlan != null)
                    {
                        foreach (TxPlanProblem problem in _currentPlan.Problems)
                        {
                            foreach (TxPlanGoal goal in problem.Goals)
                            {
                                //if the goal id that was passed is found then return that goal
                                if (goal.ID == goalID)
                                {
                                    localTxPlanGoal = goal;
                                    break;
                                }
                            }
                            if (localTxPlanGoal != null)
                                break;
                        }
                    } 
                return localTxPlanGoal;
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CURRENT_METHOD_NAME);
                throw exception;
            }
            catch (SqlException exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Offers only the durations of the selected term in the duration list.
        /// </summary>
        private void FilterDuration()
        {
            // Does nothing unless the duration list is bound directly to a DataTable with a term
            // column; any other data source is left unfiltered.
            DataTable dtDurations = cboDuration.DataSource as DataTable;
            if (dtDurations != null && dtDurations.Columns.Contains("term"))
            {
                // The term is compared as quoted text. Example: term value 3 gives "term = '3'".
                // The filter is set on the table's DefaultView, which the bound combo shows, and
                // stays until set again. There is no try block here, so errors reach the caller
                // unwrapped, and GetDetails wraps them.
                dtDurations.DefaultView.RowFilter = "term = '" + Convert.ToString(cboTerm.SelectedValue) + "'";
            }
        }

        /// <summary>
        /// Shows the patient the plans are loaded for in the patient field.
        /// </summary>
        private void ChangeLabels()
        {
            // Shows the numeric patient ID as text; no other control is changed.
            txtPatientId.Text = mlPatientId.ToString();
        }
    }
}

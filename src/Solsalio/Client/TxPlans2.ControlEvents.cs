/*
 * Handles the treatment-plan form's user events: hover tooltips, opening the referral, SNAP and
 * signature dialogs, switching plan type, tree selection and on-demand expansion, completing or
 * re-activating a plan, starting a new intervention, and pre-filling detail text from the type
 * combo boxes. Each handler with a try block records its own name in FUNCTION_NAME and sends any
 * TortaraException, SqlException or other exception to Error.Show, so those errors are shown to
 * the user instead of leaving the handler. The selection handlers set the shared form state
 * (_currentNode, _currentPlan, _currentPlanID and _currentTxPlanNodeType), and the button handlers
 * read it, so they act on whatever node was last selected. Service calls run as
 * Task.Run(...).Result, which blocks the calling UI thread until the server answers. After a
 * dialog or a save, handlers set NeedsPatientRefresh and reload through RefreshScreen or
 * LoadTextBoxArray.
 */
using System;
using System.Windows.Forms;

using Solsalio.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;

using System.Data;
using System.Web.Services;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Tortara.Framework.Report.Rendering;

using Solsalio.Client;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Forms;

using System.Web.Services.Protocols;
using System.Collections;
using System.Threading.Tasks;

using Solsalio.Common.Forms;

using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;
using DataSet = System.Data.DataSet;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans;
using Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs;
using System.Linq;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
    public partial class TxPlans2 : MethCenteredSDIChildDoc
    {
        #region UI Events

        #region "SNAP"

        /// <summary>
        /// Each hover creates a new ToolTip and registers the button's caption with it. The
        /// three-level catch shared by every handler below is explained here once.
        /// </summary>
        private void btnLaunchSNAP_MouseHover(object sender, EventArgs e)
        {
            // Holds this handler's name so that every catch block can tag the reported error with
            // CLASS_NAME and the handler that raised it.
            var FUNCTION_NAME = "";
            

            FUNCTION_NAME = "btnLaunchSNAP_MouseHover";
            try
            {
                ToolTip toolTip1 = new ToolTip();

                toolTip1.SetToolTip(this.btnLaunchSNAP, "Launch SNAP");               
            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries a call stack, so this frame is pushed onto it
                // and the same exception is shown, rather than being wrapped again.
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                // SQL errors are wrapped in a new TortaraException with an empty message, this
                // class, the handler name and the original exception, so Error.Show gets a single
                // exception type.
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                // This catch comes last because C# uses the first matching catch; placed earlier,
                // it would take TortaraException and SqlException away from their own handling.
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        #endregion

        #region "EditSignatures"

        /// <summary>
        /// Uses the same tooltip and error pattern as the SNAP hover handler, here for the
        /// signature button.
        /// </summary>
        private void btnEditSignatures_MouseHover(object sender, EventArgs e)
        {
            var FUNCTION_NAME = "";


            FUNCTION_NAME = "btnEditSignatures_MouseHover";
            try
            {
                ToolTip toolTip1 = new ToolTip();

                toolTip1.SetToolTip(this.btnEditSignatures, "Manage Signatures");
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        #endregion 

        /// <summary>
        /// Opens the referral document for this patient, then prepares the form to reload. The plan
        /// type chosen before the dialog is kept in refreshToMode, and the patient is flagged for a
        /// refresh.
        /// </summary>
        private void btnLaunchReferral_Click(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";


            FUNCTION_NAME = "btnLaunchReferral_Click";
            try
            {
                // The patient id is passed as text, followed by a fixed second string argument.
                // The numeric and boolean arguments are passed through unchanged.
                this.MainSDIForm.ShowDialogDoc("Solsalio.Client.MakeReferral", "Make Referral",
                42, false, 0, 0, new string[] { this.PatientID.ToString(), "2" });

                // Convert.ToInt32 turns a null SelectedValue into 0, so having no plan type
                // selected stores mode 0 instead of throwing.
                this.refreshToMode = Convert.ToInt32(cboType.SelectedValue);

                NeedsPatientRefresh = true;

                // Runs only after ShowDialogDoc returns, so the text boxes are reloaded after the
                // user has left the referral document.
                LoadTextBoxArray();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Follows the same sequence as the referral handler, but opens the SNAP notes document
        /// with only the patient id as its argument.
        /// </summary>
        private void btnLaunchSNAP_Click(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";


            FUNCTION_NAME = "btnLaunchSNAP_Click";
            try
            {
                this.MainSDIForm.ShowDialogDoc("Solsalio.Client.SNAPNotes", "SNAP",
                169, false, 0, 0, new string[] { this.PatientID.ToString() });

                this.refreshToMode = Convert.ToInt32(cboType.SelectedValue);

                NeedsPatientRefresh = true;

                LoadTextBoxArray();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Does nothing unless a tree node is selected. Otherwise it builds a SignableEntity for
        /// _currentPlan, which NodeChanged last set from the selected node's top-level parent, and
        /// opens the signature manager on it. The whole screen is then refreshed so that changed
        /// signatures appear.
        /// </summary>
        private void btnEditSignatures_Click(object sender, System.EventArgs e)
        {
            SignableEntity signItem = null;
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "btnEditSignatures_Click";
            try
            {
                if (this.trvTxPlanItems.SelectedNode != null)
                {
                    // The plan's Type_Id is sent as the object subtype and its ID as the key. Both
                    // come from _currentPlan, so a stale or null plan reference would carry into
                    // the dialog.
                    signItem = new SignableEntity
                    {
                        SignatureObjectType = SignatureObjectTypes.TreatmentPlan,
                        ObjectSubtypeId = _currentPlan.Type_Id,
                        KeyId = _currentPlan.ID
                    };

                    // The dialog is opened through SdiParent rather than MainSDIForm. The argument
                    // array carries the entity object itself instead of strings.
                    this.SdiParent.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0, new object[]
                    {
                        signItem
                    });

                    NeedsPatientRefresh = true;

                    // RefreshScreen reloads everything rather than only the text boxes, because
                    // signing can change the plan's state as well as its text.
                    RefreshScreen();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }
                    
        /// <summary>
        /// Reacts to a change of plan type only when an item is selected and bIsLoading is clear,
        /// so changes made by code during loading do not trigger a reload. After RetrieveData, the
        /// selection context is reset to plan level.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "cboType_SelectedIndexChanged";
            try
            {
                if (cboType.SelectedIndex > -1 && !this.bIsLoading)
                {
                    RetrieveData();

                    this._currentTxPlanNodeType = CommonEnumerators.TxPlanNodeTypes.nodePlan;

                    // When CanEditInactive returns false, every add, edit, child and delete button
                    // is disabled. Otherwise the highlighted-node buttons are relabelled for plan
                    // level, and their enabled state is left as it is.
                    if (this.MainSDIForm.CanEditInactive() == false)
                    {
                        this.btnAddHighlighted.Enabled = false;
                        this.btnEditHighlighted.Enabled = false;
                        this.btnAddChild1.Enabled = false;
                        this.btnAddChild2.Enabled = this.btnAddChild3.Enabled = this.btnAddChild4.Enabled = false;
                        this.btnDelete.Enabled = false;
                    }
                    else
                    {
                        this.btnAddHighlighted.Text = "Add Plan";
                        this.btnEditHighlighted.Text = "Edit Plan";

                        // Add Plan is disabled only when mlPatientId and PlanType are both 0. A
                        // non-zero value in either one leaves the button's current state
                        // unchanged.
                        if (this.mlPatientId == 0 && this.PlanType == 0)
                        {
                            this.btnAddHighlighted.Enabled = false;
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Makes the given node the current selection. It records the node, derives the node type
        /// through the Tree helper, takes the plan id from the top-level parent of the selected
        /// node, looks that plan up in txPlanCol, and then loads the details and text boxes for it.
        /// </summary>
        private void NodeChanged(TreeNode node)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "NodeChanged";
            try
            {
                this._currentNode = node;

                // The numeric object type read from the node is cast straight to the node-type
                // enumeration, so it must hold one of that enumeration's values.
                this._currentTxPlanNodeType = (CommonEnumerators.TxPlanNodeTypes)Tree.GetObjectTypeFromNode(this._currentNode);

                // The plan id is read from trvTxPlanItems.SelectedNode, not from the node
                // argument. The two are the same when this is called from AfterSelect, because
                // e.Node is the newly selected node.
                this._currentPlanID = Tree.GetIdFromNode(Tree.GetMasterParentFromNode( trvTxPlanItems.SelectedNode));

                // Performs a linear search by ID that stops at the first match. If no plan
                // matches, _currentPlan keeps the value from the previous selection.
                foreach (TxPlan t in txPlanCol)
                {
                    if (t.ID == this._currentPlanID)
                    {
                        this._currentPlan = t;
                        break;
                    }
                }

                // GetDetails runs before LoadTextBoxArray, so the text boxes are filled from the
                // details of the plan and node just chosen.
                GetDetails();

                LoadTextBoxArray();

                // Copying ImageIndex into SelectedImageIndex makes the node keep its own icon
                // while highlighted, instead of showing the tree's default selected image.
                _currentNode.SelectedImageIndex = _currentNode.ImageIndex;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Has no try block of its own because NodeChanged catches its own errors.
        /// _afterSelectFired is set only after the node has been processed.
        /// </summary>
        private void trvTxPlanItems_AfterSelect(object sender, TreeViewEventArgs e)
        {
            NodeChanged((TreeNode)e.Node);
            _afterSelectFired = true;
        }

        #region UseCaseManager

        /// <summary>
        /// Downloads a plan's items the first time its node is expanded, then expands the whole
        /// subtree. The bIsLoading flag makes nested expand events raised during this work skip the
        /// download, and the finally block clears the flag even when the service call throws.
        /// </summary>
        private void trvTxPlanItems_AfterExpand(object sender, TreeViewEventArgs e)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "trvTxPlanItems_AfterExpand";
            try
            {
                bool blnUnlockControls;

                if (!bIsLoading)
                {
                    bIsLoading = true;
                    try
                    {

                    TreeNode expandedNode = e.Node;

                    // The node tag is a dash-separated key (the plan's Key_ID); field 1 holds the
                    // node type and field 4 the plan's id, by which txPlanCol is looked up.
                    var g = expandedNode.Tag.ToString().Split('-');

                    // Example: a tag of 10-2-0-0-57 splits into five fields, with g[1] = 2 and
                    // plan id g[4] = 57. A tag with fewer than five fields raises an
                    // IndexOutOfRangeException, which the outer catch reports.
                    var planIndex = Convert.ToInt32(g[4]);

                        if (Convert.ToInt32(g[1]) == (int)CommonEnumerators.TxPlanNodeTypes.nodePlan)
                        {
                            // Only plan-level nodes are downloaded. Two or fewer children mean the
                            // items have not been fetched yet; a plan node with more children is
                            // only expanded.
                            if (expandedNode.Nodes.Count <= 2)
                            {
                                // txPlanCol is indexed by the plan id cast to long, so the plan is
                                // looked up by its id, not by its position in the collection.
                                var planToDownload = txPlanCol[(long)planIndex];

                                var dto = new TxPlanDTO
                                {
                                    Plan = planToDownload,
                                    GetDeleted = chkViewDeleted.Checked
                                };

                                // The downloaded plan replaces the entry of the same id, which
                                // keeps the id stored in every existing node tag valid for the
                                // rebind that follows.
                                txPlanCol[(long)planIndex] = Task.Run(() => TxPlanServiceWrapper.GetAllTxPlanItems(MainSDIForm.Server, dto)).Result;

                                // BindTree rebuilds the tree, which detaches the old expandedNode.
                                // The node is then found again by its unchanged tag among the new
                                // nodes.
                                BindTree();

                                expandedNode = Tree.FindNode(trvTxPlanItems.Nodes, expandedNode.Tag.ToString());
                            }
                        }

                    // Runs for every expansion that is not nested, whether or not a download
                    // happened, so all descendants are opened as well.
                    expandedNode.ExpandAll();

                    }
                    finally
                    {
                        bIsLoading = false;
                    }
                }

                // Runs even for nested expand events, so the control lock for batch signing or the
                // single-grid select window is applied again after each expansion.
                blnUnlockControls = base.LoadedForBatchSigning || this.FormDisplayMode == FormDisplayModeEnum.SingleGridSelectModelessWindow;

                DisableControlsForChartOrBatchSigning(blnUnlockControls);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        #endregion

        #region "COMPLETE"

        /// <summary>
        /// Acts only when the current selection is at plan level. A plan with status 1 is offered
        /// for completion and a plan with status 2 for re-activation, as the prompts state. Any
        /// other node type or status goes straight to the refresh without saving anything.
        /// </summary>
        private void btnComplete_Click(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "btnComplete_Click";
            try
            {
                int refreshToIndex = cboType.SelectedIndex; //Store current CboType Index, to refresh tree to this after Complete is clicked.

                bool promptPassed = false;

                if (this._currentTxPlanNodeType == CommonEnumerators.TxPlanNodeTypes.nodePlan)
                {
                    if (this._currentPlan.Status_Id == 1)
                    {
                        // Answering No to this prompt takes the else branch below. That branch
                        // returns before the refresh, so the tree and the type combo stay as they
                        // are.
                        if (MessageBox.Show("This will complete this Treatment Plan for this Patient. Would you like to do this now?", "Complete?",
                                System.Windows.Forms.MessageBoxButtons.YesNo) ==
                            System.Windows.Forms.DialogResult.Yes)
                        {
                            if (requireTxPlanCompletion)
                            {
                                // Repeats until promptPassed is set. That happens when a non-empty
                                // note has been saved, or when the note dialog is closed without
                                // OK. An empty note shows a message and opens the dialog again.
                                while (!promptPassed)
                                {
                                    TextZoom completionNoteZoom = new TextZoom();

                                    if (completionNoteZoom.Display("", "Treatment Plan Completion Note",
                                            "Please enter your treatment plan completion note below.", true) ==
                                        System.Windows.Forms.DialogResult.OK)
                                    {
                                        // Only an empty string fails this check. Text made up only
                                        // of whitespace has a length above zero and is accepted as
                                        // a note.
                                        if (completionNoteZoom.NoteText.Length > 0)
                                        {
                                            // The completion note is a single-detail case note for
                                            // this patient. It is not attended, not billable, does
                                            // not count as a session, and is dated with the form's
                                            // current date.
                                            var advCaseNote = new AdvancedCaseNote();
                                            var caseNoteDetails = new CaseNoteDetailItem();
                                            caseNoteDetails.DetailTypeName = "Treatment Plan Completion";
                                            caseNoteDetails.NoteText = completionNoteZoom.NoteText;
                                            caseNoteDetails.Required = false;
                                            caseNoteDetails.Sequence = 1;

                                            advCaseNote.Attended = false;
                                            advCaseNote.BillableUnits = 0; // 0 billable units
                                            advCaseNote.CountAsSession = false;
                                            advCaseNote.CaseNoteTypeDescription = "Treatment Plan Completion";
                                            advCaseNote.UserName = MainSDIForm.appObject.UserName;
                                            advCaseNote.NoteHeaderID = 0; // default
                                            advCaseNote.NoteDetailCollection = new CaseNoteDetailItemCollection();
                                            advCaseNote.NoteDetailCollection.Add(caseNoteDetails);
                                            advCaseNote.EndTime = "";
                                            advCaseNote.StartTime = "";
                                            advCaseNote.UserID = MainSDIForm.appObject.UserID;
                                            advCaseNote.PatientID = PatientID;
                                            advCaseNote.NoteDate = MainSDIForm.CurrentDate;
                                            advCaseNote.GroupID = 0; // 0 signifies a regular case note, not a group note
                                            advCaseNote.ModifiedBy = MainSDIForm.appObject.UserID;
                                            advCaseNote.NoteTypeID = 14; // Hard code treatment plan completion note type id
                                            advCaseNote.SiteID = MainSDIForm.appObject.SiteID;

                                            // advCaseNote is replaced with the note returned by
                                            // the save, and the case_note_id parameter below reads
                                            // NoteHeaderID from that returned note.
                                            advCaseNote = Task.Run(() => CaseNotesServiceWrapper.SaveAdvancedCaseNote(this.MainSDIForm.Server, advCaseNote)).Result;

                                            var goalIdList = "";

                                            // The goal ids arrive as a comma-separated string.
                                            // Example: "4,9,15" splits into three parts, so
                                            // goalCount is 3.
                                            goalIdList = this._currentPlan.getTxPlanGoalIdList();

                                            int goalCount = 0;

                                            ArrayList arrayParameters = new ArrayList();

                                            // The check on Length matters because an empty string
                                            // split on commas still gives one element. Without it,
                                            // a plan with no goals would send a goalCount of 1
                                            // instead of 0.
                                            if (goalIdList.Length > 0)
                                            {
                                                goalCount = goalIdList.Split(',').Length;
                                            }

                                            // These names, SQL types and sizes must match the
                                            // parameters of tx_plan_save_case_note_association_p.
                                            // The goal list is sent as a VarChar of up to 6000
                                            // characters.
                                            arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, PatientID));
                                            arrayParameters.Add(CommonMethods.CreateParamObject("@goal_ids", System.Data.SqlDbType.VarChar, 6000, ParameterDirection.Input, goalIdList));
                                            arrayParameters.Add(CommonMethods.CreateParamObject("@case_note_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, advCaseNote.NoteHeaderID));
                                            arrayParameters.Add(CommonMethods.CreateParamObject("@goal_count", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, goalCount));

                                            var result = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("tx_plan_save_case_note_association_p", false, arrayParameters)).Result;

                                            // The status is set to 2 only after the note and its
                                            // goal link have been saved. The plan itself is saved
                                            // further down.
                                            this._currentPlan.Status_Id = 2;

                                            promptPassed = true;
                                        }
                                        else
                                        {
                                            MessageBox.Show("You must enter a valid completion note.", "Invalid Completion Note", MessageBoxButtons.OK);
                                            promptPassed = false;
                                        }
                                    }
                                    else
                                    {
                                        // Closing the note dialog without OK ends the loop without
                                        // setting status 2. The save below then runs with the
                                        // plan's status unchanged.
                                        promptPassed = true;
                                    }

                                }

                            }
                            else
                            {
                                // When no completion note is required, completing the plan only
                                // changes its status before the save.
                                this._currentPlan.Status_Id = 2;
                            }

                            // Every path that got Yes to the completion prompt reaches this point.
                            // It stamps the current user and the local time before the plan is
                            // saved.
                            this._currentPlan.Modified_By = this.MainSDIForm.appObject.UserID;
                            this._currentPlan.Modified_Date = System.DateTime.Now;

                            _ = Task.Run(() => TxPlanServiceWrapper.SaveTxPlan(this.MainSDIForm.Server, _currentPlan)).Result;

                            // Raises trigger 3 for this patient and user on the current server,
                            // after the save has returned.
                            Solsalio.Common.Common.ProcessSolsalioTrigger(3, PatientID, MainSDIForm.appObject.UserID, MainSDIForm.Server.ToString());
                        }
                        else
                        {
                            trvTxPlanItems.Focus();
                            return;
                        }
                    }
                    else if (_currentPlan.Status_Id == 2)
                    {
                        // Re-activation stops at this prompt if the user answers No.
                        if (MessageBox.Show("This will RE-ACTIVATE the Treatment Plan for this Patient. Any existing Active Treatment Plans " +
                                            "will be deactivated in the Process. Would you like to do this now?", "Re-Activate?",
                                System.Windows.Forms.MessageBoxButtons.YesNo) ==
                            System.Windows.Forms.DialogResult.Yes)
                        {
                            // Every other plan in txPlanCol with status 1 is set to 0 locally so
                            // that only one plan shows as active. Only _currentPlan is sent to
                            // ActivateTxPlan.
                            foreach (TxPlan txPlan in txPlanCol)
                            {
                                if (txPlan.Status_Id == 1)
                                {
                                    txPlan.Status_Id = 0;
                                }
                            }

                            this._currentPlan.Status_Id = 1;
                            this._currentPlan.Modified_By = this.MainSDIForm.appObject.UserID;
                            this._currentPlan.Modified_Date = System.DateTime.Now;

                            // Blocks until the activation call returns, so the refresh below shows
                            // the state after activation.
                            _ = Task.Run(() => TxPlanServiceWrapper.ActivateTxPlan(this.MainSDIForm.Server, _currentPlan)).Result;
                        }
                        else
                        {
                            trvTxPlanItems.Focus();
                            return;
                        }
                    }
                }   

                //  Refresh the tx plans on screen.
                this.NeedsPatientRefresh = true;
                // RefreshScreen reloads the plans after NeedsPatientRefresh has been set.
                RefreshScreen();
                // Restores the type combo index saved at the start. Setting it raises
                // SelectedIndexChanged, and so RetrieveData, only if the index differs from the
                // current one and bIsLoading is clear.
                cboType.SelectedIndex = refreshToIndex;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        #endregion

        #region "INTERVENTION"

        /// <summary>
        /// Starts adding an intervention under the selected node when CheckPlanForSignedStatus
        /// allows it. A placeholder node is appended and selected, the form enters add mode with
        /// the tree locked and only Save and Cancel active, and the detail fields are cleared for
        /// input.
        /// </summary>
        private void btnAddIntervention_Click(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";
      

            FUNCTION_NAME = "btnAddIntervention_Click";
            try
            {
                if (CheckPlanForSignedStatus())
                {
                    this.CurrentMode = Mode.enuAddMode;

                    int currentLevel = 0;
                    int currentGroup = 0;

                    // The selected node's id becomes the first field of the new node's tag.
                    currentGroup = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);

                    // The level is one more than the level of the selected node's parent, or 1
                    // when the selected node is a root. Example: a parent at level 2 gives level
                    // 3.
                    if (this.trvTxPlanItems.SelectedNode.Parent != null)
                    {
                        currentLevel = Tree.GetLevelFromNode(this.trvTxPlanItems.SelectedNode.Parent) + 1;
                    }
                    else
                    {
                        currentLevel = 1;
                    }

                    TreeNode interventionNode = new TreeNode("Intervention: ");
                    // The tag reads group-level-type-0-0-0. For example, group 57 at level 3 gives
                    // 57-3-T-0-0-0, where T is the intervention node type's number.
                    interventionNode.Tag = currentGroup.ToString() + "-" + currentLevel.ToString() + "-" +
                                ((int) (CommonEnumerators.TxPlanNodeTypes.nodeIntervention)).ToString() + "-0-0-0";

                    interventionNode.ImageIndex = 0;

                    this.trvTxPlanItems.SelectedNode.Nodes.Add(interventionNode);
                    // Setting SelectedNode raises AfterSelect, so NodeChanged runs for the new
                    // node before the mode and button changes below.
                    this.trvTxPlanItems.SelectedNode = interventionNode;

                    // The node type is set to intervention after NodeChanged has run, so it
                    // replaces any type read from the new tag.
                    this._currentTxPlanNodeType = CommonEnumerators.TxPlanNodeTypes.nodeIntervention;

                    this.tabDetails.SelectedTab = this.tabIntervention;
                    this.EnableAllButtons(false);

                    // The tree stays disabled until Save or Cancel, so the selection cannot move
                    // away from the unsaved node.
                    this.trvTxPlanItems.Enabled = false;

                    EnableButton(btnEnter, true, "Save");
                    btnEnter.Visible = true;
                    EnableButton(btnComplete, false, true);
                    EnableButton(btnCancelClose, true, "Cancel");
                    this.btnAddHighlighted.Enabled = false;
                    EnableControlsinPanel(true);
                    chkViewDeleted.Enabled = false;

                    // The fields are cleared last, after NodeChanged has loaded details for the
                    // new node, so they start empty.
                    ClearDetail();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        #endregion

        /// <summary>
        /// Acts only in add mode, with an item selected and bIsLoading clear. A selected value of 1
        /// empties the goal text; any other value copies the chosen item's display text as a
        /// starting entry.
        /// </summary>
        private void cboGoalType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "cboGoalType_SelectedIndexChanged";
            try
            {
                if (this.cboGoalType.SelectedIndex > -1 && !bIsLoading)
                {
                    switch (CurrentMode)
                    {
                        case Mode.enuAddMode:

                            if (Convert.ToInt32(this.cboGoalType.SelectedValue) == 1)
                            {
                                this.txtGoalText.Text = "";
                            }
                            else
                            {
                                this.txtGoalText.Text = this.cboGoalType.Text;
                            }

                            break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Follows the same rule as the goal combo, for the outcome text. Outside add mode,
        /// changing the selection leaves the text untouched.
        /// </summary>
        private void cboOutcomeType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "cboOutcomeType_SelectedIndexChanged";
            try
            {
                if (this.cboOutcomeType.SelectedIndex > -1 && !bIsLoading)
                {
                    switch (CurrentMode)
                    {
                        case Mode.enuAddMode:

                            if (Convert.ToInt32(this.cboOutcomeType.SelectedValue) == 1)
                            {
                                this.txtOutcomeText.Text = "";
                            }
                            else
                            {
                                this.txtOutcomeText.Text = this.cboOutcomeType.Text;
                            }

                            break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Follows the same rule as the goal combo, for the method text.
        /// </summary>
        private void cboMethodType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "cboMethodType_TextChanged";
            try
            {
                if (this.cboMethodType.SelectedIndex > -1 && !bIsLoading)
                {
                    switch (CurrentMode)
                    {
                        case Mode.enuAddMode:

                            if (Convert.ToInt32(this.cboMethodType.SelectedValue) == 1)
                            {
                                this.txtMethodText.Text = "";
                            }
                            else
                            {
                                this.txtMethodText.Text = this.cboMethodType.Text;
                            }

                            break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Follows the same rule as the goal combo, for the intervention text.
        /// </summary>
        private void cboInterventionType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "cboInterventionType_SelectedIndexChanged";
            try
            {
                if (this.cboInterventionType.SelectedIndex > -1 && !bIsLoading)
                {
                    switch (CurrentMode)
                    {
                        case Mode.enuAddMode:

                            if (Convert.ToInt32(this.cboInterventionType.SelectedValue) == 1)
                            {
                                this.txtIntervention.Text = "";
                            }
                            else
                            {
                                this.txtIntervention.Text = this.cboInterventionType.Text;
                            }

                            break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Filters the duration choices to match the chosen term, except while the form is loading.
        /// </summary>
        private void cboTerm_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            var FUNCTION_NAME = "";

            FUNCTION_NAME = "cboTerm_SelectedIndexChanged";
            try
            {
                if (cboTerm.SelectedIndex > -1 && !this.bIsLoading)
                {
                    FilterDuration();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// The handler has an empty body, so the form's Load event does nothing here.
        /// </summary>
        private void TxPlans2_Load(object sender, EventArgs e)
        {
        }
        
        #endregion
    }

}

/*
 * Handles the Cancel/Close, Edit and Save buttons of the plan screen, which move the form between
 * the add, edit and browse modes held in CurrentMode. In add mode, Cancel drops the unsaved node
 * from trvTxPlanItems. In edit mode, Cancel runs GetDetails again for the kept node. In browse
 * mode, Cancel closes the screen. Save goes through SaveData and only on success puts the form
 * back in browse mode with the tree enabled. Edit takes the screen lock when IsPatientAware, and
 * Cancel and Save release it whenever IsLocked is set. All three handlers show their errors
 * through Error.Show instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.Shared;
using Xceed.Grid;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class TxPlans2 : MethCenteredSDIChildDoc
    {
        #region Public Events
        /// <summary>
        /// What the button does depends on CurrentMode. Add and edit modes fall through to the
        /// shared reset after the switch, and browse mode returns early because the form has been
        /// closed.
        /// </summary>
        private void btnCancelClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancelClose_Click";
            try
            {
                switch (this.CurrentMode)
                {
                    case Mode.enuAddMode:
                        // The parent is captured before the new node is removed, so it can be
                        // selected afterwards. With no selected node, reading Parent throws a
                        // NullReferenceException, which the last catch reports. For a root node tn
                        // is null and the tree ends with no selection.
                        TreeNode tn = null;
                        tn = this.trvTxPlanItems.SelectedNode.Parent;

                        // Only the tab that matches the node type being added gets RestoreLabels.
                        // A node type not listed here skips the step.
                        switch (this._currentTxPlanNodeType)
                        {
                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan:
                                CommonMethods.RestoreLabels(this.tabTxPlan, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                                CommonMethods.RestoreLabels(this.tabProblem, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                                CommonMethods.RestoreLabels(this.tabGoal, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                                CommonMethods.RestoreLabels(this.tabMethod, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
                                CommonMethods.RestoreLabels(this.tabIntervention, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                                CommonMethods.RestoreLabels(this.tabOutcome, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeCaseNote:
                                CommonMethods.RestoreLabels(this.tabCaseNote, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeReview:
                                CommonMethods.RestoreLabels(this.tabReview, Color.Empty);
                                break;
                        }
                        // CurrentMode is set to browse before the node is removed and the
                        // selection changes, so any handler that runs during those steps already
                        // sees browse mode.
                        CurrentMode = Mode.enuBrowseMode;

                        this.trvTxPlanItems.SelectedNode.Remove();

                        EnableControlsinPanel(false);
                        // Selecting the captured parent keeps the tree on the branch where the
                        // discarded node was being added.
                        this.trvTxPlanItems.SelectedNode = tn;
                        EnableButton(this.btnEnter, false, "Save");
                        this.btnEnter.Visible = false;
                        EnableButton(this.btnCancelClose, true, "Close");
                        this.trvTxPlanItems.Enabled = true;
                        break;

                    case Mode.enuEditMode:
                        // Unlike add mode, nodePlan is listed but restores nothing, so the plan
                        // tab labels are left as they are when an edit is cancelled.
                        switch (this._currentTxPlanNodeType)
                        {
                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                                CommonMethods.RestoreLabels(this.tabProblem, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                                CommonMethods.RestoreLabels(this.tabGoal, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                                CommonMethods.RestoreLabels(this.tabMethod, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
                                CommonMethods.RestoreLabels(this.tabIntervention, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                                CommonMethods.RestoreLabels(this.tabOutcome, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeCaseNote:
                                CommonMethods.RestoreLabels(this.tabCaseNote, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeReview:
                                CommonMethods.RestoreLabels(this.tabReview, Color.Empty);
                                break;

                            case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan:
                                break;
                        }
                        CurrentMode = Mode.enuBrowseMode;

                        EnableControlsinPanel(false);
                        // The node stays in the tree in edit mode, so GetDetails runs for it again
                        // after the panel controls are disabled.
                        GetDetails();
                        EnableButton(this.btnEnter, false, "Save");
                        this.btnEnter.Visible = false;
                        EnableButton(this.btnCancelClose, true, "Close");
                        this.trvTxPlanItems.Enabled = true;
                        // cboType is re-enabled here because edit mode disables it while editing.
                        // The shared tail below sets it again for both modes.
                        this.cboType.Enabled = true;
                        break;

                    // In browse mode the button reads "Close". With no Tag the whole parent form
                    // is closed, and otherwise the Tag's text is passed to Close.
                    case Mode.enuBrowseMode:
                        if (this.Tag == null)
                        {
                            this.ParentForm.Close();
                        }
                        else
                        {
                            this.Close(this.Tag.ToString());
                        }
                        // The lock is released after the close, and the return skips the reset
                        // below, which would act on a closed form.
                        if (this.IsLocked)
                        {
                            MainSDIForm.toolmnuLockUnlockScreen_Click(null, null);
                        }
                        return;
                }

                // The shared tail runs only for the add and edit modes and returns the screen to
                // its browse state.
                EnableQuickIndividualize(true);
                this.cboType.Enabled = true;
                this.lblRequired.Visible = false;
                resetLabelColor();
                this.chkViewDeleted.Enabled = true;
                this.trvTxPlanItems.Focus();

                // A lock taken by the Edit button is released here once the edit or add ends.
                if (this.IsLocked)
                {
                    MainSDIForm.toolmnuLockUnlockScreen_Click(null, null);
                }
            }
            catch (TortaraException nex)
            {
                // A TortaraException gets this method added to its call stack. Other exceptions
                // are wrapped with the class and method names, so every error is reported the same
                // way.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // A SqlException is wrapped with an empty message, so the report relies on the
                // inner exception's text.
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Starts editing the highlighted node. Save or Cancel later ends the edit.
        /// </summary>
        private void btnEditHighlighted_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnEditHighlighted_Click";
            try
            {
                // The screen is locked before Edit runs only when IsPatientAware. Save and Cancel
                // release the lock through toolmnuLockUnlockScreen_Click when IsLocked is set.
                if (IsPatientAware)
                {
                    MainSDIForm.Lock_Click();
                }
                Edit();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnEnter_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnEnter_Click";
            try
            {
                // The button takes the focus first, as a click on it does: pressed without it (as by its key) with the
                // focus in a detail field, the reload below clears the tab holding the focus, and Mono's tab control
                // then gives itself the focus and reads a page of its emptied list.
                this.btnEnter.Focus();
                // When SaveData returns false, none of the browse-mode steps run, so the form
                // stays in its current mode with the panel still enabled and the user can correct
                // the entry.
                if (this.SaveData())
                {
                    this.EnableButton(this.btnEnter, false, "Save");
                    this.btnEnter.Visible = false;
                    this.EnableButton(this.btnCancelClose, true, "Close");
                    this.trvTxPlanItems.Enabled = true;
                    this.EnableControlsinPanel(false);
                    // CurrentMode becomes browse before GetDetails, so the reload runs as it would
                    // for a plain selection in browse mode.
                    this.CurrentMode = Mode.enuBrowseMode;
                    this.chkViewDeleted.Enabled = true;
                    this.GetDetails();
                    this.trvTxPlanItems.Focus();
                    // EnableVisibleButtons runs after the mode change, so the buttons match browse
                    // mode.
                    this.EnableVisibleButtons();
                    this.cboType.Enabled = true;
                    this.EnableQuickIndividualize(true);
                    resetLabelColor();
                }
                // The lock check is outside the success branch, so it runs whether or not the save
                // succeeded.
                if (this.IsLocked)
                {
                    MainSDIForm.toolmnuLockUnlockScreen_Click(null, null);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        /// <summary>
        /// Puts back the default colour of the plan labels that the required-field check marks.
        /// </summary>
        private void resetLabelColor()
        {
            // Setting ForeColor to Color.Empty makes each label take its parent control's colour
            // again instead of keeping a fixed one.
            lblCounseling.ForeColor = Color.Empty;
            lblCounselingFrequency.ForeColor = Color.Empty;
            lblTimesPer.ForeColor = Color.Empty;
            lblTxPlanSummary.ForeColor = Color.Empty;
        }
    }
}

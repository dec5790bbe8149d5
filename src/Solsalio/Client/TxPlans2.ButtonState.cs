/*
 * Works out which tree action buttons the treatment-plan editor shows for the selected node, which
 * of them are enabled and what each one says. SetButtonState branches first on the plan type and
 * then on the selected node's type. Each node case hides the buttons its level has no use for and
 * sets the rest through the two EnableButton overloads and the blanket EnableAllButtons. After the
 * node switch come plan-wide overrides for templates, inactive plans and completed plans, and then
 * DisableControlsForChartOrBatchSigning, so each later step overwrites what the earlier ones set.
 * All of it reads shared form state: the permission flags, the plan's active and complete flags,
 * the current plan object, the current node type and the tree's selected node.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Counseling;
using TxPlanNodeTypes = Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes;

namespace Solsalio.Client
{
    public partial class TxPlans2 : MethCenteredSDIChildDoc
    {
        /// <summary>
        /// Sets the visibility, enabled state and captions of the plan editor's action buttons for
        /// the selected tree node. It draws on the plan type, the user's permissions, the deleted
        /// flags and the plan's active/complete state. bDeleted is the deleted state of the
        /// selected node and is used by the non-root cases. The root case reads the deleted flag
        /// from the tree node instead. A button it hides is shown again by the next caption
        /// EnableButton gives it.
        /// </summary>
        private void SetButtonState(bool bDeleted)
        {
            // Passed with CLASS_NAME into every exception raised or rethrown by the handlers at
            // the end of the method, so a failure here is labelled with this method's name.
            string METHOD_NAME = "SetButtonState";

            try
            {
                // Holds the Add caption for the current level. The node cases set it, and the
                // inactive-plan override near the end reuses it for btnAddHighlighted. If the node
                // type matches none of the cases it stays empty, and an inactive plan then gives
                // btnAddHighlighted an empty caption.
                string sButtonCaption = "";

                // In VIEW_RECORD mode the whole switch is skipped, so no caption or visibility is
                // touched. The final call to DisableControlsForChartOrBatchSigning then disables
                // the buttons as they stand.
                if (FormDisplayMode != FormDisplayModeEnum.VIEW_RECORD)
                {
                    // Only patient plans and templates have button rules. Any other plan type goes
                    // straight to the lock step at the end, which changes nothing unless batch
                    // signing or view mode applies.
                    switch (PlanType)
                    {
                        case TxPlanTypes.PatientTxPlan:
                        case TxPlanTypes.TxPlanTemplates:
                            {
                                // Edit Signatures starts disabled for every node type. Only the
                                // plan node can turn it back on, and only when all of its three
                                // conditions hold.
                                btnEditSignatures.Enabled = false;
                                EnableButton(btnPrint, true, "&Print Plan");

                                // Print is enabled only when MainSDIForm.CanEditInactive() returns
                                // true. The caption is the same either way.
                                if (MainSDIForm.CanEditInactive())
                                {
                                    EnableButton(btnPrint, true, "&Print Plan");
                                }
                                else
                                {
                                    EnableButton(btnPrint, false, "&Print Plan");
                                }

                                // The node cases reuse the same buttons under different captions.
                                // At plan level btnAddChild1 adds a problem, btnAddChild2 toggles
                                // Activate/Deactivate, and btnAddChild3 and btnAddChild4 add a
                                // case note and a review. At problem level btnAddChild1 adds a
                                // goal. At goal level btnAddChild1 adds a method and btnAddChild2
                                // adds an outcome. A button that a case hides comes back as soon
                                // as that case passes it to the caption overload of EnableButton.
                                switch (_currentTxPlanNodeType)
                                {
                                    case TxPlanNodeTypes.nodePlan:
                                        sButtonCaption = "&Add Plan";
                                        // Quick Individualize is never offered on the plan node;
                                        // no plan-level path turns it on.
                                        btnQuickIndividualize.Enabled = false;

                                        // Three conditions must all hold: the plan is signed, the
                                        // user holds the edit-signing permission (7, 52, as the
                                        // document manager checks it), and a tree node is selected.
                                        if ((_currentPlan.IsSigned != (int)DigitalSigning.SignatureStates.NotSigned) && (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 52)) && trvTxPlanItems.SelectedNode != null)
                                        {
                                            btnEditSignatures.Enabled = true;
                                        }

                                        // Runs only for the plan node, and before any of the
                                        // active/complete checks that follow.
                                        CheckPlanStatusForButtonState();

                                        // Templates bypass the CanEditInactive check, so a
                                        // template's plan node stays editable for a user without
                                        // that right. For a patient plan without it, the else
                                        // branch disables every tree action button.
                                        if (MainSDIForm.CanEditInactive() || PlanType == TxPlanTypes.TxPlanTemplates)
                                        {
                                            // The root reads its deleted flag straight from the
                                            // selected tree node, not from bDeleted. A deleted
                                            // plan cannot be edited or given problems,
                                            // interventions, case notes or reviews. With add
                                            // permission a new plan can still be started from it,
                                            // and with delete permission the Delete button becomes
                                            // Restore.
                                            if (Tree.GetDeletedFromNode(trvTxPlanItems.SelectedNode))
                                            {
                                                EnableButton(btnEditHighlighted, false, "&Edit Plan");
                                                EnableButton(btnAddChild1, false, "Add &Problem");
                                                EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                EnableButton(btnAddChild3, false, "Add &Case Note");
                                                EnableButton(btnAddChild4, false, "Add &Review");

                                                if (mbHasAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, "&Add Plan");
                                                }

                                                if (mbHasDeletePermission)
                                                {
                                                    if (Tree.GetDeletedFromNode(trvTxPlanItems.SelectedNode))
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                }

                                                // With edit permission the Activate/Deactivate
                                                // toggle is enabled, and its caption follows the
                                                // plan's state. A completed plan and an inactive
                                                // plan both show Activate with Complete disabled. An
                                                // active, incomplete plan shows Deactivate and an
                                                // enabled Complete. Example: complete false and
                                                // active true give Deactivate and Complete, both
                                                // enabled.
                                                if (mbHasEditPermission == true)
                                                {
                                                    if (bCurrentTxPlanComplete == true)
                                                    {
                                                        EnableButton(btnAddChild2, true, "&Activate");
                                                        EnableButton(btnComplete, false, "&Complete");
                                                    }
                                                    else if (bCurrentTxPlanIsActive == false)
                                                    {
                                                        EnableButton(btnAddChild2, true, "&Activate");
                                                        EnableButton(btnComplete, false, "&Complete");
                                                    }
                                                    else //Active
                                                    {
                                                        EnableButton(btnAddChild2, true, "&Deactivate");
                                                        EnableButton(btnComplete, true, "&Complete");
                                                    }
                                                }
                                                else
                                                {
                                                    // Without edit permission the same captions are
                                                    // chosen from the same state, but the toggle is
                                                    // disabled in all three states.
                                                    if (bCurrentTxPlanComplete == true)
                                                    {
                                                        EnableButton(btnAddChild2, false, "&Activate");
                                                        EnableButton(btnComplete, false, "&Complete");
                                                    }
                                                    else if (bCurrentTxPlanIsActive == false)
                                                    {
                                                        EnableButton(btnAddChild2, false, "&Activate");
                                                        EnableButton(btnComplete, false, "&Complete");
                                                    }
                                                    else //Active
                                                    {
                                                        EnableButton(btnAddChild2, false, "&Deactivate");
                                                        EnableButton(btnComplete, true, "&Complete");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // The root is not deleted. With edit permission,
                                                // Edit Plan is enabled and the toggle follows the
                                                // state as in the deleted branch, with one
                                                // difference: a completed plan offers UnComplete and
                                                // Add Plan, and the intervention, toggle, case-note
                                                // and review buttons are hidden through the
                                                // visibility overload.
                                                if (mbHasEditPermission == true)
                                                {
                                                    EnableButton(btnEditHighlighted, true, "&Edit Plan");

                                                    if (bCurrentTxPlanComplete == true)
                                                    {
                                                        EnableButton(btnAddChild2, false, "&Activate");
                                                        EnableButton(btnComplete, true, "&UnComplete");
                                                        EnableButton(btnAddHighlighted, true, "&Add Plan");

                                                        // The bool overload hides these buttons and leaves
                                                        // their captions alone. The add-permission and
                                                        // case-note blocks below pass captions again and so
                                                        // make some of them visible once more. The
                                                        // completed-plan block further down then hides them
                                                        // again.
                                                        EnableButton(btnAddIntervention, false, false);
                                                        EnableButton(btnAddChild2, false, false);
                                                        EnableButton(btnAddChild3, false, false);
                                                        EnableButton(btnAddChild4, false, false);
                                                    }
                                                    else if (bCurrentTxPlanIsActive == false)
                                                    {
                                                        EnableButton(btnAddChild2, true, "&Activate");
                                                        EnableButton(btnComplete, false, "&Complete");
                                                    }
                                                    else //Active
                                                    {
                                                        EnableButton(btnAddChild2, true, "&Deactivate");
                                                        EnableButton(btnComplete, true, "&Complete");
                                                    }
                                                }
                                                else
                                                {
                                                    // Without edit permission the toggle is disabled in
                                                    // every state, and its caption still matches the
                                                    // plan's state.
                                                    if (bCurrentTxPlanComplete == true)
                                                    {
                                                        EnableButton(btnAddChild2, false, "&Activate");
                                                        EnableButton(btnComplete, false, "&Complete");
                                                    }
                                                    else if (bCurrentTxPlanIsActive == false)
                                                    {
                                                        EnableButton(btnAddChild2, false, "&Activate");
                                                        EnableButton(btnComplete, false, "&Complete");
                                                    }
                                                    else //Active
                                                    {

                                                        EnableButton(btnAddChild2, false, "&Deactivate");
                                                        EnableButton(btnComplete, true, "&Complete");
                                                    }
                                                }

                                                // Add permission enables Add Problem and Add Plan.
                                                // Add Intervention at plan level also needs
                                                // mbAllowInterventionsAtPevvoNex, so with the flag
                                                // off it is shown disabled.
                                                if (mbHasAddPermission)
                                                {
                                                    EnableButton(btnAddChild1, true, "Add &Problem");
                                                    EnableButton(btnAddHighlighted, true, "&Add Plan");

                                                    if (mbAllowInterventionsAtPevvoNex == true)
                                                    {
                                                        EnableButton(btnAddIntervention, true, "Add &Intervention");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                    }
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, "&Add Plan");
                                                }

                                                // Case notes and reviews are gated by their own
                                                // permission, mbCaseNotesAddPermission, and not by
                                                // the general add permission.
                                                if (mbCaseNotesAddPermission)
                                                {
                                                    EnableButton(btnAddChild3, true, "Add &Case Note");
                                                    EnableButton(btnAddChild4, true, "Add &Review");
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddChild3, false, "Add &Case Note");
                                                    EnableButton(btnAddChild4, false, "Add &Review");
                                                }

                                                // Here Delete/Restore takes its caption from
                                                // _currentPlan.Deleted, the plan object, while the
                                                // deleted branch above read the tree node's flag.
                                                // Example: _currentPlan.Deleted false with delete
                                                // permission gives an enabled Delete. Without the
                                                // permission the same caption is shown disabled.
                                                if (mbHasDeletePermission)
                                                {
                                                    if (_currentPlan.Deleted == false)
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                }
                                                else
                                                {
                                                    if (_currentPlan.Deleted == false)
                                                    {
                                                        EnableButton(btnDelete, false, "&Delete");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Restore");
                                                    }
                                                }
                                            }

                                            // This block and the next one run after both the
                                            // deleted and the not-deleted branches and overwrite
                                            // them. A completed plan ends with Add Plan and
                                            // UnComplete enabled, and every other tree action is
                                            // hidden, Edit Plan and Delete included. Example: a
                                            // plan that is both complete and deleted shows
                                            // UnComplete and no Restore button.
                                            if (bCurrentTxPlanComplete == true)
                                            {
                                                EnableButton(btnAddChild2, false, "&Activate");
                                                EnableButton(btnComplete, true, "&UnComplete");
                                                EnableButton(btnAddHighlighted, true, "&Add Plan");

                                                EnableButton(btnAddIntervention, false, false);
                                                EnableButton(btnAddChild1, false, false);
                                                EnableButton(btnAddChild2, false, false);
                                                EnableButton(btnAddChild3, false, false);
                                                EnableButton(btnAddChild4, false, false);
                                                EnableButton(btnEditHighlighted, false, false);
                                                EnableButton(btnDelete, false, false);
                                            }

                                            // An inactive plan that is not complete ends with
                                            // Activate and Add Plan enabled and Complete disabled.
                                            // The problem, intervention, case-note, review and
                                            // edit buttons are hidden. Delete is not set here and
                                            // keeps its state until the inactive-plan override
                                            // after the switch.
                                            if ((bCurrentTxPlanIsActive == false) && (bCurrentTxPlanComplete == false))
                                            {
                                                EnableButton(btnAddChild2, true, "&Activate");
                                                EnableButton(btnComplete, false, "&Complete");
                                                EnableButton(btnAddHighlighted, true, "&Add Plan");

                                                EnableButton(btnAddIntervention, false, false);
                                                EnableButton(btnAddChild1, false, false);
                                                EnableButton(btnAddChild3, false, false);
                                                EnableButton(btnAddChild4, false, false);
                                                EnableButton(btnEditHighlighted, false, false);
                                            }
                                        }
                                        else
                                        {
                                            // Patient plan without the right to edit inactive
                                            // records: every tree action is disabled, and captions
                                            // and visibility stay as they were.
                                            EnableAllButtons(false);
                                        }
                                        break;
                                    // Problem level: the toggle, case-note, review and Complete
                                    // buttons are hidden, and btnAddChild1 becomes Add Goal.
                                    case TxPlanNodeTypes.nodeProblem:
                                        sButtonCaption = "&Add Problem";

                                        btnAddChild2.Visible = false;
                                        btnAddChild3.Visible = false;
                                        btnAddChild4.Visible = false;
                                        btnComplete.Visible = false;

                                        if (MainSDIForm.CanEditInactive() || PlanType == TxPlanTypes.TxPlanTemplates)
                                        {
                                            // When IsParentDeleted() returns true, nothing can be
                                            // added or edited under the problem. With delete
                                            // permission the Delete button shows Restore or Delete
                                            // according to bDeleted, the selected node's own flag.
                                            if (IsParentDeleted())
                                            {
                                                EnableButton(btnAddHighlighted, false, "&Add Problem");
                                                EnableButton(btnAddChild1, false, "Add &Goal");
                                                EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                EnableButton(btnEditHighlighted, false, "&Edit Problem");
                                                btnQuickIndividualize.Enabled = false;

                                                if (mbHasDeletePermission)
                                                {
                                                    if (bDeleted == true)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Outside a deleted parent, add permission enables
                                                // Add Problem. Add Intervention also needs
                                                // mbAllowInterventionsAtProblemLevel. Without add
                                                // permission both are disabled.
                                                if (mbHasAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, "&Add Problem");

                                                    if (mbAllowInterventionsAtProblemLevel == true)
                                                    {
                                                        EnableButton(btnAddIntervention, true, "Add &Intervention");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                    }
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, "&Add Problem");
                                                    EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                }
                                                if (bDeleted && bDeleted == true)
                                                {
                                                    // A deleted problem cannot be edited or given goals,
                                                    // and Quick Individualize is off. With delete
                                                    // permission the button offers Restore.
                                                    EnableButton(btnEditHighlighted, false, "&Edit Problem");
                                                    EnableButton(btnAddChild1, false, "Add &Goal");
                                                    btnQuickIndividualize.Enabled = false;
                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                }
                                                else
                                                {
                                                    // A live problem: edit permission enables Edit
                                                    // Problem, and Quick Individualize also needs
                                                    // mbWordsOnProblems. Example: edit permission true
                                                    // and mbWordsOnProblems false give an enabled Edit
                                                    // Problem with Quick Individualize disabled.
                                                    if (mbHasEditPermission)
                                                    {
                                                        EnableButton(btnEditHighlighted, true, "&Edit Problem");

                                                        if (mbWordsOnProblems)
                                                        {
                                                            btnQuickIndividualize.Enabled = true;
                                                        }
                                                        else
                                                        {
                                                            btnQuickIndividualize.Enabled = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        btnQuickIndividualize.Enabled = false;
                                                    }

                                                    // Add Goal follows the general add permission. In
                                                    // this branch the delete button always reads Delete
                                                    // and is enabled by the delete permission.
                                                    if (mbHasAddPermission)
                                                    {
                                                        EnableButton(btnAddChild1, true, "Add &Goal");
                                                    }

                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // EnableAllButtons does not cover Quick Individualize,
                                            // so it is disabled on its own line.
                                            EnableAllButtons(false);
                                            btnQuickIndividualize.Enabled = false;
                                        }
                                        break;
                                    // Goal level: the case-note, review and Complete buttons are
                                    // hidden. btnAddChild1 adds a method and btnAddChild2 adds an
                                    // outcome.
                                    case TxPlanNodeTypes.nodeGoal:
                                        sButtonCaption = "&Add Goal";

                                        btnAddChild3.Visible = false;
                                        btnAddChild4.Visible = false;
                                        btnComplete.Visible = false;

                                        if (MainSDIForm.CanEditInactive() || PlanType == TxPlanTypes.TxPlanTemplates)
                                        {
                                            // Under a deleted parent every add and edit action is
                                            // disabled. Delete shows Restore or Delete according
                                            // to bDeleted and is enabled only with delete
                                            // permission.
                                            if (IsParentDeleted())
                                            {
                                                EnableButton(btnAddHighlighted, false, "&Add Goal");
                                                EnableButton(btnAddChild1, false, "Add &Method");
                                                EnableButton(btnAddChild2, false, "Add &Outcome");
                                                EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                EnableButton(btnEditHighlighted, false, "&Edit Goal");
                                                btnQuickIndividualize.Enabled = false;

                                                if (mbHasDeletePermission)
                                                {
                                                    if (bDeleted == true)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                }
                                                else
                                                {
                                                    if (bDeleted == true)
                                                    {
                                                        EnableButton(btnDelete, false, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Delete");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Add Goal follows add permission, and Add
                                                // Intervention also needs
                                                // mbAllowInterventionsAtGoalLevel.
                                                if (mbHasAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, "&Add Goal");

                                                    if (mbAllowInterventionsAtGoalLevel == true)
                                                    {
                                                        EnableButton(btnAddIntervention, true, "Add &Intervention");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                    }
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, "&Add Goal");
                                                    EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                }

                                                // A deleted goal offers only Restore, which is
                                                // enabled with delete permission. Editing, new
                                                // methods, new outcomes and Quick Individualize are
                                                // all off.
                                                if (bDeleted == true)
                                                {
                                                    EnableButton(btnEditHighlighted, false, "&Edit Goal");
                                                    EnableButton(btnAddChild1, false, "Add &Method");
                                                    EnableButton(btnAddChild2, false, "Add &Outcome");
                                                    btnQuickIndividualize.Enabled = false;
                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Restore");
                                                    }
                                                }
                                                else
                                                {
                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Delete");
                                                    }

                                                    // Edit Goal follows edit permission. Quick
                                                    // Individualize needs both that permission and
                                                    // mbWordsOnGoals.
                                                    if (mbHasEditPermission)
                                                    {
                                                        EnableButton(btnEditHighlighted, true, "&Edit Goal");

                                                        if (mbWordsOnGoals)
                                                        {
                                                            btnQuickIndividualize.Enabled = true;
                                                        }
                                                        else
                                                        {
                                                            btnQuickIndividualize.Enabled = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnEditHighlighted, false, "&Edit Goal");
                                                        btnQuickIndividualize.Enabled = false;
                                                    }

                                                    // Add Method needs only the add permission. Add
                                                    // Outcome also depends on the goal's existing
                                                    // outcomes.
                                                    if (mbHasAddPermission)
                                                    {
                                                        EnableButton(btnAddChild1, true, "Add &Method");

                                                        // Add Outcome is offered only while the goal has no
                                                        // outcome that is not deleted. The loop clears
                                                        // addOutcomeButton at the first live outcome and
                                                        // stops. Example: outcomes marked deleted and then
                                                        // not deleted give false, so Add Outcome is
                                                        // disabled. A goal with no outcomes, or with only
                                                        // deleted ones, keeps it enabled. If
                                                        // GetGoalOnCurrentPlan returns null, the button is
                                                        // not touched.
                                                        TxPlanGoal goal = GetGoalOnCurrentPlan(Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));
                                                        bool addOutcomeButton = true;

                                                        if (goal != null)
                                                        {
                                                            foreach (TxPlanOutcome outcome in goal.Outcomes)
                                                            {
                                                                if (outcome.Deleted == false)
                                                                {
                                                                    addOutcomeButton = false;
                                                                    break;
                                                                }
                                                            }

                                                            EnableButton(btnAddChild2, addOutcomeButton, "Add &Outcome");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without add permission both child adds, Method and
                                                        // Outcome, are shown disabled.
                                                        EnableButton(btnAddChild1, false, "Add &Method");
                                                        EnableButton(btnAddChild2, false, "Add &Outcome");
                                                    }

                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Patient plan without the right to edit inactive
                                            // records: all goal actions and Quick Individualize
                                            // are disabled.
                                            EnableAllButtons(false);
                                            btnQuickIndividualize.Enabled = false;
                                        }
                                        break;
                                    // Method level: every child-add button and Complete are
                                    // hidden. What remains is Add Method, Edit Method, Add
                                    // Intervention, Delete and Quick Individualize.
                                    case TxPlanNodeTypes.nodeMethod:
                                        sButtonCaption = "&Add Method";

                                        btnAddChild1.Visible = false;
                                        btnAddChild2.Visible = false;
                                        btnAddChild3.Visible = false;
                                        btnAddChild4.Visible = false;
                                        btnComplete.Visible = false;

                                        if (MainSDIForm.CanEditInactive() || PlanType == TxPlanTypes.TxPlanTemplates)
                                        {
                                            // Under a deleted parent, adding and editing are off.
                                            // The delete button shows Restore or Delete according
                                            // to bDeleted and is enabled only with delete
                                            // permission.
                                            if (IsParentDeleted())
                                            {
                                                EnableButton(btnEditHighlighted, false, "&Edit Method");
                                                EnableButton(btnAddHighlighted, false, "&Add Method");
                                                EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                btnQuickIndividualize.Enabled = false;

                                                if (mbHasDeletePermission)
                                                {
                                                    if (bDeleted == true)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                }
                                                else
                                                {
                                                    if (bDeleted == true)
                                                    {
                                                        EnableButton(btnDelete, false, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Delete");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Add Method follows add permission, and Add
                                                // Intervention also needs
                                                // mbAllowInterventionsAtMethodLevel.
                                                if (mbHasAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, "&Add Method");

                                                    if (mbAllowInterventionsAtMethodLevel == true)
                                                    {
                                                        EnableButton(btnAddIntervention, true, "Add &Intervention");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                    }
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, "&Add Method");
                                                    EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                }

                                                // A deleted method cannot be edited or given
                                                // interventions. The button offers Restore, enabled
                                                // only with delete permission.
                                                if (bDeleted == true)
                                                {
                                                    EnableButton(btnEditHighlighted, false, "&Edit Method");
                                                    EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                    btnQuickIndividualize.Enabled = false;
                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Restore");
                                                    }
                                                }
                                                else
                                                {
                                                    // Edit Method follows edit permission, and Quick
                                                    // Individualize also needs mbWordsOnMethods.
                                                    if (mbHasEditPermission)
                                                    {
                                                        EnableButton(btnEditHighlighted, true, "&Edit Method");

                                                        if (mbWordsOnMethods)
                                                        {
                                                            btnQuickIndividualize.Enabled = true;
                                                        }
                                                        else
                                                        {
                                                            btnQuickIndividualize.Enabled = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnEditHighlighted, false, "&Edit Method");
                                                        btnQuickIndividualize.Enabled = false;
                                                    }

                                                    if (mbHasAddPermission)
                                                    {
                                                        if (mbAllowInterventionsAtMethodLevel == true)
                                                        {
                                                            EnableButton(btnAddIntervention, true, "Add &Intervention");
                                                        }
                                                        else
                                                        {
                                                            EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                    }

                                                    // A live method shows Delete, enabled only with
                                                    // delete permission.
                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Delete");
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Patient plan without the right to edit inactive
                                            // records: all method actions and Quick Individualize
                                            // are disabled.
                                            EnableAllButtons(false);
                                            btnQuickIndividualize.Enabled = false;
                                        }
                                        break;
                                    // Outcome level: even the sibling Add button is hidden, so an
                                    // outcome node shows only Edit, Add Intervention, Delete and
                                    // Quick Individualize. sButtonCaption is still set because the
                                    // inactive-plan override shows btnAddHighlighted again,
                                    // disabled, with this caption.
                                    case TxPlanNodeTypes.nodeOutcome:
                                        sButtonCaption = "&Add Outcome";

                                        btnAddHighlighted.Visible = false;
                                        btnAddChild1.Visible = false;
                                        btnAddChild2.Visible = false;
                                        btnAddChild3.Visible = false;
                                        btnAddChild4.Visible = false;
                                        btnComplete.Visible = false;

                                        if (MainSDIForm.CanEditInactive() || PlanType == TxPlanTypes.TxPlanTemplates)
                                        {
                                            // Under a deleted parent, editing and adding
                                            // interventions are off. Delete/Restore follows
                                            // bDeleted and the delete permission.
                                            if (IsParentDeleted())
                                            {
                                                EnableButton(btnEditHighlighted, false, "&Edit Outcome.");
                                                EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                btnQuickIndividualize.Enabled = false;

                                                if (mbHasDeletePermission)
                                                {
                                                    if (bDeleted == true)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                }
                                                else
                                                {
                                                    if (bDeleted == true)
                                                    {
                                                        EnableButton(btnDelete, false, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Delete");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A deleted outcome cannot be edited or given
                                                // interventions. Only Restore remains, and it is
                                                // enabled with delete permission.
                                                if (bDeleted == true)
                                                {
                                                    EnableButton(btnEditHighlighted, false, "&Edit Outcome");
                                                    EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                    btnQuickIndividualize.Enabled = false;
                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Restore");
                                                    }
                                                }
                                                else
                                                {
                                                    // Edit Outcome follows edit permission, and Quick
                                                    // Individualize also needs mbWordsOnOutcomes.
                                                    if (mbHasEditPermission)
                                                    {
                                                        EnableButton(btnEditHighlighted, true, "&Edit Outcome");

                                                        if (mbWordsOnOutcomes)
                                                        {
                                                            btnQuickIndividualize.Enabled = true;
                                                        }
                                                        else
                                                        {
                                                            btnQuickIndividualize.Enabled = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnEditHighlighted, false, "&Edit Outcome");
                                                        btnQuickIndividualize.Enabled = false;
                                                    }

                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Delete");
                                                    }

                                                    // Add Intervention from an outcome needs both add
                                                    // permission and mbAllowInterventionsAtOutcomeLevel;
                                                    // if either is missing it is disabled. Example: add
                                                    // permission true and the flag false give a disabled
                                                    // button.
                                                    if (mbHasAddPermission)
                                                    {
                                                        if (mbAllowInterventionsAtOutcomeLevel == true)
                                                        {
                                                            EnableButton(btnAddIntervention, true, "Add &Intervention");
                                                        }
                                                        else
                                                        {
                                                            EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                        }
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnAddIntervention, false, "Add &Intervention");
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            EnableAllButtons(false);
                                            btnQuickIndividualize.Enabled = false;
                                        }
                                        break;
                                    // Intervention level: no child button is shown. Every
                                    // child-add button, Complete and Add Intervention itself are
                                    // hidden, and siblings are added through btnAddHighlighted.
                                    case TxPlanNodeTypes.nodeIntervention:
                                        sButtonCaption = "&Add Intervention";

                                        btnAddChild1.Visible = false;
                                        btnAddChild2.Visible = false;
                                        btnAddChild3.Visible = false;
                                        btnAddChild4.Visible = false;
                                        btnComplete.Visible = false;
                                        btnAddIntervention.Visible = false;

                                        if (MainSDIForm.CanEditInactive() || PlanType == TxPlanTypes.TxPlanTemplates)
                                        {
                                            // Under a deleted parent, adding is off. With delete
                                            // permission the button shows Restore or Delete
                                            // according to bDeleted.
                                            if (IsParentDeleted())
                                            {
                                                EnableButton(btnAddHighlighted, false, "&Add Intervention");
                                                btnQuickIndividualize.Enabled = false;

                                                if (mbHasDeletePermission)
                                                {
                                                    if (bDeleted == true)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Add Intervention as a sibling follows the general
                                                // add permission.
                                                if (mbHasAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, "&Add Intervention");
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, "&Add Intervention");
                                                }

                                                // A deleted intervention cannot be edited. Restore
                                                // is enabled only with delete permission.
                                                if (bDeleted == true)
                                                {
                                                    EnableButton(btnEditHighlighted, false, "&Edit Interv.");
                                                    btnQuickIndividualize.Enabled = false;
                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Restore");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Restore");
                                                    }
                                                }
                                                else
                                                {
                                                    // Quick Individualize is disabled for an
                                                    // intervention in every branch, whether or not the
                                                    // user may edit it.
                                                    if (mbHasEditPermission)
                                                    {
                                                        EnableButton(btnEditHighlighted, true, "&Edit Interv.");
                                                        btnQuickIndividualize.Enabled = false;
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnEditHighlighted, false, "&Edit Interv.");
                                                        btnQuickIndividualize.Enabled = false;
                                                    }

                                                    if (mbHasDeletePermission)
                                                    {
                                                        EnableButton(btnDelete, true, "&Delete");
                                                    }
                                                    else
                                                    {
                                                        EnableButton(btnDelete, false, "&Delete");
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Patient plan without the right to edit inactive
                                            // records: every intervention action and Quick
                                            // Individualize are disabled.
                                            EnableAllButtons(false);
                                            btnQuickIndividualize.Enabled = false;
                                        }
                                        break;
                                    // Review level: Quick Individualize is off, and the child-add,
                                    // Complete and intervention buttons are hidden. Edit is hidden
                                    // here as well, but the caption calls in the editable path
                                    // below show it again.
                                    case TxPlanNodeTypes.nodeReview:
                                        sButtonCaption = "&Add Review";
                                        btnQuickIndividualize.Enabled = false;

                                        btnEditHighlighted.Visible = false;
                                        btnAddChild1.Visible = false;
                                        btnAddChild2.Visible = false;
                                        btnAddChild3.Visible = false;
                                        btnAddChild4.Visible = false;
                                        btnComplete.Visible = false;
                                        btnAddIntervention.Visible = false;

                                        if (MainSDIForm.CanEditInactive() || PlanType == TxPlanTypes.TxPlanTemplates)
                                        {
                                            if (IsParentDeleted())
                                            {
                                                EnableButton(btnAddHighlighted, false, "&Add Review");
                                                EnableButton(btnEditHighlighted, false, "&Edit Review");
                                            }
                                            else
                                            {
                                                // Reviews use the case-note permissions, not the
                                                // general ones: mbCaseNotesAddPermission for Add and
                                                // mbCaseNotesEditPermission for Edit.
                                                if (mbCaseNotesAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, "&Add Review");
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, "&Add Review");
                                                }
                                                if (mbCaseNotesEditPermission)
                                                {
                                                    EnableButton(btnEditHighlighted, true, "&Edit Review");
                                                }
                                                else
                                                {
                                                    EnableButton(btnEditHighlighted, false, "&Edit Review");
                                                }
                                            }

                                            if (mbHasDeletePermission)
                                            {
                                                EnableButton(btnDelete, false, "&Delete");
                                            }
                                            else
                                            {
                                                EnableButton(btnDelete, false, "&Delete");
                                            }
                                        }
                                        else
                                        {
                                            EnableAllButtons(false);
                                        }
                                        break;
                                    // Case-note level: the same layout as a review. Quick
                                    // Individualize is off, the child-add, Complete and
                                    // intervention buttons are hidden, and Edit comes back through
                                    // the caption calls below.
                                    case TxPlanNodeTypes.nodeCaseNote:
                                        sButtonCaption = "&Add Case Note";
                                        btnQuickIndividualize.Enabled = false;

                                        btnEditHighlighted.Visible = false;
                                        btnAddChild1.Visible = false;
                                        btnAddChild2.Visible = false;
                                        btnAddChild3.Visible = false;
                                        btnAddChild4.Visible = false;
                                        btnComplete.Visible = false;
                                        btnAddIntervention.Visible = false;

                                        if (MainSDIForm.CanEditInactive() || PlanType == TxPlanTypes.TxPlanTemplates)
                                        {
                                            if (IsParentDeleted())
                                            {
                                                EnableButton(btnAddHighlighted, false, "&Add Case Note");
                                                EnableButton(btnEditHighlighted, false, "&Edit Case Note");
                                            }
                                            else
                                            {
                                                // Add and Edit follow mbCaseNotesAddPermission and
                                                // mbCaseNotesEditPermission, as for reviews.
                                                if (mbCaseNotesAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, "&Add Case Note");
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, "&Add Case Note");
                                                }
                                                if (mbCaseNotesEditPermission)
                                                {
                                                    EnableButton(btnEditHighlighted, true, "&Edit Case Note");
                                                }
                                                else
                                                {
                                                    EnableButton(btnEditHighlighted, false, "&Edit Case Note");
                                                }
                                            }

                                            if (mbHasDeletePermission)
                                            {
                                                EnableButton(btnDelete, false, "&Delete");
                                            }
                                            else
                                            {
                                                EnableButton(btnDelete, false, "&Delete");
                                            }
                                        }
                                        else
                                        {
                                            EnableAllButtons(false);
                                        }
                                        break;
                                    // A header node offers only an Add button. Quick Individualize
                                    // and Delete are disabled, and the edit, child-add, Complete
                                    // and intervention buttons are hidden.
                                    case TxPlanNodeTypes.nodeDummyHeader:
                                        btnQuickIndividualize.Enabled = false;
                                        string sMyButtonCaption = "";

                                        btnEditHighlighted.Visible = false;
                                        btnAddChild1.Visible = false;
                                        btnAddChild2.Visible = false;
                                        btnAddChild3.Visible = false;
                                        btnAddChild4.Visible = false;
                                        btnComplete.Visible = false;
                                        btnAddIntervention.Visible = false;

                                        btnDelete.Enabled = false;

                                        // The header's display text picks the caption: exactly
                                        // "Case Notes" gives Add Case Note, and any other text
                                        // gives Add Review Note. Both captions also go into
                                        // sButtonCaption for the inactive-plan override.
                                        if (trvTxPlanItems.SelectedNode.Text == "Case Notes")
                                        {
                                            sButtonCaption = "&Add Case Note";
                                            sMyButtonCaption = "&Add Case Note";
                                        }
                                        else
                                        {
                                            sButtonCaption = "&Add Review Note";
                                            sMyButtonCaption = "&Add Review Note";
                                        }
                                        // Only CanEditInactive decides here, with no exception for
                                        // templates. The Add button follows
                                        // mbCaseNotesAddPermission.
                                        if (MainSDIForm.CanEditInactive())
                                        {
                                            if (IsParentDeleted())
                                            {
                                                if (mbCaseNotesAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, sMyButtonCaption);
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, sMyButtonCaption);
                                                }
                                            }
                                            else
                                            {
                                                if (mbCaseNotesAddPermission)
                                                {
                                                    EnableButton(btnAddHighlighted, true, sMyButtonCaption);
                                                }
                                                else
                                                {
                                                    EnableButton(btnAddHighlighted, false, sMyButtonCaption);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            EnableAllButtons(false);
                                        }
                                        break;
                                }

                                // For templates, Complete is disabled and hidden, and
                                // btnAddChild2, btnAddChild3 and btnAddChild4 are hidden whatever
                                // node is selected, after the node cases have run. Example: a
                                // template's goal node loses its Add Outcome button here.
                                if (PlanType == TxPlanTypes.TxPlanTemplates)
                                {
                                    btnComplete.Enabled = false;
                                    btnComplete.Visible = false;
                                    btnAddChild2.Visible = false;
                                    btnAddChild3.Visible = false;
                                    btnAddChild4.Visible = false;
                                }

                                // Runs after the node cases and overrides them for an inactive
                                // plan, whatever the node type. Example: an inactive patient
                                // plan's problem node ends with every action disabled. If the node
                                // itself is deleted and the user holds delete permission, it also
                                // gets an enabled Restore.
                                if (bCurrentTxPlanIsActive == false)
                                {
                                    //Deactivate all buttons except delete/restore
                                    EnableAllButtons(false);

                                    // The blanket disable above also turned off Delete, so Restore
                                    // is brought back here. This lets a user with the delete
                                    // permission still recover a deleted node under an inactive
                                    // plan. Delete itself stays off.
                                    if (mbHasDeletePermission && Tree.GetDeletedFromNode(trvTxPlanItems.SelectedNode))
                                    {
                                        EnableButton(btnDelete, true, "&Restore");
                                    }

                                    // At the root, btnAddChild2 keeps whatever caption the plan
                                    // case gave it and is enabled unless LoadedForBatchSigning.
                                    // Add Plan is enabled with the saved caption. Other levels get
                                    // their Add button back as visible but disabled.
                                    if (_currentTxPlanNodeType == TxPlanNodeTypes.nodePlan)
                                    {
                                        btnAddChild2.Enabled = !LoadedForBatchSigning;
                                        EnableButton(btnAddHighlighted, true, sButtonCaption);
                                    }
                                    else
                                    {
                                        EnableButton(btnAddHighlighted, false, sButtonCaption);
                                    }
                                }

                                // Comes after the inactive block, so for a completed plan it wins.
                                // Everything is disabled first. On the plan node, Add Plan and
                                // UnComplete are then re-enabled, and the toggle shows a disabled
                                // Deactivate. Example: a plan that is both inactive and complete
                                // ends with UnComplete enabled, not Activate.
                                if (bCurrentTxPlanComplete == true)
                                {
                                    EnableAllButtons(false);

                                    if (_currentTxPlanNodeType != TxPlanNodeTypes.nodePlan)
                                    {
                                        btnAddHighlighted.Enabled = false;
                                    }
                                    else
                                    {
                                        btnAddHighlighted.Enabled = !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.VIEW_RECORD;        //Enable Add button
                                        EnableButton(btnComplete, true, "&UnComplete");       //Enable Complete button
                                        EnableButton(btnAddChild2, false, "&Deactivate");     //Deactivate Active button
                                    }
                                }

                                break;
                            }
                    }
                }

                // Runs for every plan type and display mode, after the switch if it ran. Batch
                // signing or VIEW_RECORD locks every control. Otherwise the lock call changes
                // nothing, and the states set above stand.
                bool bLoadedForBatchOrViewRecord = LoadedForBatchSigning || FormDisplayMode == FormDisplayModeEnum.VIEW_RECORD;
                DisableControlsForChartOrBatchSigning(bLoadedForBatchOrViewRecord);
            }
            catch (TortaraException ex)
            {
                // A TortaraException raised further down gets this class and method pushed onto
                // its call stack and is rethrown, so the chain of calls builds up as the exception
                // travels upward.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                // A SQL Server client error is wrapped in a TortaraException that carries this
                // class and method, with the original exception passed along.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped the same way, so callers of this method receive a
                // TortaraException.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sets one action button's enabled state and caption, and shows it (a level that has no use
        /// for a button hides it, and the next level to give it a caption offers it again).
        /// </summary>
        private void EnableButton(Control button, bool bEnable, string sCaption)
        {
            // Visible is set unconditionally. That is how a button hidden by one node case comes
            // back when another case gives it a caption. A call with bEnable false still shows the
            // button, greyed out.
            button.Enabled = bEnable;
            button.Text = sCaption;
            button.Visible = true;
        }

        /// <summary>
        /// Sets one action button's enabled state and visibility; the caption stays as it is.
        /// </summary>
        private void EnableButton(Control button, bool bEnable, bool bVisible)
        {
            // Unlike the caption overload, this one can hide a button. Passing false for both
            // greys it and hides it, and the text stays until the next caption call replaces it.
            button.Enabled = bEnable;
            button.Visible = bVisible;
        }

        /// <summary>
        /// Sets the enabled state of every tree action button (add, edit, child adds, complete,
        /// delete); Save/Cancel and Print are left to the callers.
        /// </summary>
        private void EnableAllButtons(bool bEnable)
        {
            // Only Enabled changes here: hidden buttons stay hidden and captions stay. So a caller
            // that disables everything and then re-enables one button keeps the captions set
            // earlier. Quick Individualize and Edit Signatures are outside this set, which is why
            // callers disable them separately.
            btnAddHighlighted.Enabled = bEnable;
            btnEditHighlighted.Enabled = bEnable;
            btnAddChild1.Enabled = bEnable;
            btnAddChild2.Enabled = bEnable;
            btnAddChild3.Enabled = bEnable;
            btnAddChild4.Enabled = bEnable;
            btnAddIntervention.Enabled = bEnable;
            btnComplete.Enabled = bEnable;
            btnDelete.Enabled = bEnable;
        }

        /// <summary>
        /// Locks the screen for batch signing, read-only viewing or a modeless chart window: every
        /// action button, the quick-individualize and signature buttons and the detail fields are
        /// disabled. With bDisable false nothing is changed.
        /// </summary>
        private void DisableControlsForChartOrBatchSigning(bool bDisable)
        {
            // Only the true case acts, and nothing here turns anything back on. A later
            // SetButtonState call in an editable mode is what sets the buttons again.
            if (bDisable)
            {
                EnableAllButtons(false);
                btnQuickIndividualize.Enabled = false;
                btnEditSignatures.Enabled = false;
                EnableControlsinPanel(false);
            }
        }

        /// <summary>
        /// Locks the screen when it is shown read-only inside the chart.
        /// </summary>
        public void LockForChartMode()
        {
            // The lock lasts until the next SetButtonState call. Outside VIEW_RECORD mode and
            // batch signing, that call sets the buttons from the node rules again, and its own
            // lock step does nothing.
            DisableControlsForChartOrBatchSigning(true);
        }
    }
}

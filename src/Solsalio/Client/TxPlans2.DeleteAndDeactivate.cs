/*
 * Manages deletion, restore checks and activation for the treatment plan tree in trvTxPlanItems.
 * Each operation works on the selected node and its parent, the in-memory _currentPlan hierarchy
 * and txPlanCol. DeleteData stamps the matching item, deletes it through its service wrapper,
 * voids the plan's signatures, increments change counters and, unless deleted items are being
 * viewed, removes the item from its parent's collection in memory. AllowDeleteRestore decides
 * whether the selected item may be deleted or restored, based on the state of its children or
 * parent. DeactivatePlan toggles a plan's active status, rewrites the status tags on the top-level
 * nodes, saves the plan and reselects through SelectActivePlan. All five methods wrap failures in
 * TortaraException under their own method name.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Client
{
    public partial class TxPlans2 : Solsalio.Client.MethCenteredSDIChildDoc
	{
        //Used internally to delete current form variables.
        private bool DeleteData()
        {
            // Passed with CLASS_NAME to every TortaraException raised or extended below, so the
            // error's call stack shows this method.
            const string METHOD_NAME = "DeleteData";

            try
            {
                // Holds the id of the selected node's parent. The goal, method and intervention
                // cases use it to find the collection that holds the deleted item.
                long lParentId;
                Task<int> RetVal;
                int iRetVal;

                // The selected node's id is the id of the item to delete. Every lookup below
                // depends on trvTxPlanItems.SelectedNode still being the node the user acted on,
                // and on _currentTxPlanNodeType describing that node.
                long lId = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);
                lParentId = Tree.GetParentIdFromNode(trvTxPlanItems.SelectedNode);
                int iLoggedInUserId = MainSDIForm.appObject.UserID;
                // One timestamp is taken up front, so the Modified_Date sent with the delete
                // matches across the whole call.
                DateTime ModifyDateTime = DateTime.Now;

                // Picks the delete routine by the type of the selected node. A type with no
                // matching case does nothing and still returns true.
                switch (_currentTxPlanNodeType)
                {
                    #region Case TxPlanNodeTypes.nodePlan
                    // Plan deletion calls the service delete first and only then voids signatures.
                    // This case passes an extra trailing true to VoidSignatures that the other
                    // cases do not pass.
                    case CommonEnumerators.TxPlanNodeTypes.nodePlan:
                        _currentPlan.Modified_By = iLoggedInUserId;
                        _currentPlan.Modified_Date = ModifyDateTime;

                        // The async wrapper runs on a thread-pool thread and is waited on with
                        // Result, so the UI thread blocks until the server answers. A failure
                        // comes back as an AggregateException. That lands in the general Exception
                        // catch rather than the TortaraException catch.
                        RetVal = Task.Run(async () => await TxPlanServiceWrapper.DeleteTxPlan(MainSDIForm.Server, _currentPlan));
                        iRetVal = RetVal.Result;

                        //Void Digital Signature, if any Signatures exist
                        Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)SignatureObjectTypes.TreatmentPlan, _currentPlan.Type_Id, _currentPlan.ID, MainSDIForm.appObject.UserID, true);

                        //Increment Change counter
                        _currentPlan.Change_Counter += 1;

                        // When chkViewDeleted is checked, the deleted plan stays in txPlanCol so
                        // it can still be shown. Otherwise it is taken out of the in-memory list.
                        if (!chkViewDeleted.Checked)
                            txPlanCol.Remove(_currentPlan);
                        break;
                    #endregion
                    #region Case TxPlanNodeTypes.nodeProblem
                    // For child items, the plan's signatures are voided before the service delete.
                    // A change to any part of the plan therefore clears its signing.
                    case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                        // The problem is found on _currentPlan by its own id. Its Change_Counter
                        // and the plan's counter are both incremented after the delete returns.
                        TxPlanProblem currentTxPlanProblem = GetProblemOnCurrentPlan(lId);
                        //Void Digital Signature, if any Signatures exist
                        Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)SignatureObjectTypes.TreatmentPlan, _currentPlan.Type_Id, _currentPlan.ID, MainSDIForm.appObject.UserID);

                        currentTxPlanProblem.Modified_By = iLoggedInUserId;
                        currentTxPlanProblem.Modified_Date = ModifyDateTime;




                        RetVal = Task.Run(async () => await TxPlanProblemServiceWrapper.DeleteTxPlanProblem(MainSDIForm.Server, currentTxPlanProblem));
                        iRetVal = RetVal.Result;



                        //Increment Change Counter of Problem
                        currentTxPlanProblem.Change_Counter += 1;

                        //Increment Change Counter of Treatment Plan
                        _currentPlan.Change_Counter += 1;

                        if (!chkViewDeleted.Checked)
                            _currentPlan.Problems.Remove(currentTxPlanProblem);

                        break;
                    #endregion
                    #region Case TxPlanNodeTypes.nodeGoal
                    case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                            // The goal itself is found by the selected id. Its parent problem is
                            // then found by the parent id, because the goal must be removed from
                            // that problem's Goals list.
                            TxPlanGoal currentTxPlanGoal = GetGoalOnCurrentPlan(lId);

                            //Void Digital Signature, if any Signatures exist
                            Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)SignatureObjectTypes.TreatmentPlan, _currentPlan.Type_Id, _currentPlan.ID, MainSDIForm.appObject.UserID);

                            // Looked up only to remove the goal from its Goals collection when
                            // deleted items are hidden.
                            TxPlanProblem currentTxPlanProblem1 = GetProblemOnCurrentPlan(lParentId);

                            currentTxPlanGoal.Modified_By = iLoggedInUserId;
                            currentTxPlanGoal.Modified_Date = ModifyDateTime;

                            RetVal = Task.Run(async () => await TxPlanGoalServiceWrapper.DeleteTxPlanGoal(MainSDIForm.Server, currentTxPlanGoal));
                            iRetVal = RetVal.Result;



                            //Increment Change Counter of Goal
                            currentTxPlanGoal.Change_Counter += 1;

                            //Increment Change Counter of Treatment Plan
                            _currentPlan.Change_Counter += 1;

                            if (!chkViewDeleted.Checked)
                                currentTxPlanProblem1.Goals.Remove(currentTxPlanGoal);

                        break;
                    #endregion
                    #region Case TxPlanNodeTypes.nodeMethod
                    case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                            // Methods sit under goals, so the parent id locates the goal whose
                            // Methods list holds this method.
                            TxPlanMethod currentTxPlanMethod = GetMethodOnCurrentPlan(lId);

                            //Void Digital Signature, if any Signatures exist
                            Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)SignatureObjectTypes.TreatmentPlan, _currentPlan.Type_Id, _currentPlan.ID, MainSDIForm.appObject.UserID);

                            TxPlanGoal methodParentGoal = GetGoalOnCurrentPlan(lParentId);

                            currentTxPlanMethod.Modified_By = iLoggedInUserId;
                            currentTxPlanMethod.Modified_Date = ModifyDateTime;

                            RetVal = Task.Run(async () => await TxPlanMethodServiceWrapper.DeleteTxPlanMethod(MainSDIForm.Server, currentTxPlanMethod));
                            iRetVal = RetVal.Result;



                            //Increment Change Counter of Method
                            currentTxPlanMethod.Change_Counter += 1;

                            //Increment Change Counter of Treatment Plan
                            _currentPlan.Change_Counter += 1;

                            if (!chkViewDeleted.Checked)
                                methodParentGoal.Methods.Remove(currentTxPlanMethod);

                        break;
                    #endregion
                    #region Case TxPlanNodeTypes.nodeIntervention
                    case CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
                            //Void Digital Signature, if any Signatures exist
                            Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)SignatureObjectTypes.TreatmentPlan, _currentPlan.Type_Id, _currentPlan.ID, MainSDIForm.appObject.UserID);

                            // An intervention can hang off a plan, problem, goal, method or
                            // outcome. The parent node's object type decides both how the
                            // intervention is looked up and which collection it is removed from.
                            CommonEnumerators.TxPlanNodeTypes node = (CommonEnumerators.TxPlanNodeTypes)Tree.GetObjectTypeFromNode(trvTxPlanItems.SelectedNode.Parent);
                            // The lookup receives the parent's node type as well as the id,
                            // because the same id can only be resolved once it is known which kind
                            // of parent holds the intervention.
                            TxPlanIntervention currentTxPlanIntervention = GetInterventionOnCurrentPlan(lId, node);

                            currentTxPlanIntervention.Modified_By = iLoggedInUserId;
                            currentTxPlanIntervention.Modified_Date = ModifyDateTime;

                            RetVal = Task.Run(async () => await TxPlanInterventionServiceWrapper.DeleteTxPlanIntervention(MainSDIForm.Server, currentTxPlanIntervention));
                            iRetVal = RetVal.Result;




                            //Increment Change Counter of Intervention
                            currentTxPlanIntervention.Change_Counter += 1;

                            //Increment Change Counter of Treatment Plan
                            _currentPlan.Change_Counter += 1;

                            // The parent node type, read before the delete, picks the owning
                            // collection. For example, a parent of nodeGoal means removing from
                            // GetGoalOnCurrentPlan(lParentId).Interventions. A parent type outside
                            // these five cases leaves the intervention in memory.
                            switch (node)
                            {
                                case CommonEnumerators.TxPlanNodeTypes.nodePlan:
                                    if (!chkViewDeleted.Checked)
                                        _currentPlan.Interventions.Remove(currentTxPlanIntervention);
                                    break;
                                case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                                    if (!chkViewDeleted.Checked)
                                        GetProblemOnCurrentPlan(lParentId).Interventions.Remove(currentTxPlanIntervention);
                                    break;
                                case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                                    if (!chkViewDeleted.Checked)
                                        GetGoalOnCurrentPlan(lParentId).Interventions.Remove(currentTxPlanIntervention);
                                    break;
                                case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                                    if (!chkViewDeleted.Checked)
                                        GetMethodOnCurrentPlan(lParentId).Interventions.Remove(currentTxPlanIntervention);
                                    break;
                                case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                                    if (!chkViewDeleted.Checked)
                                        GetOutcomeOnCurrentPlan(lParentId).Interventions.Remove(currentTxPlanIntervention);
                                    break;


                            }
                        break;
                    #endregion
                    #region Case TxPlanNodeTypes.nodeOutcome
                    // Outcomes belong to goals, so the parent id resolves the goal whose Outcomes
                    // list is updated.
                    case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                            TxPlanOutcome currentTxPlanOutcome = GetOutcomeOnCurrentPlan(lId);

                            //Void Digital Signature, if any Signatures exist
                            Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)SignatureObjectTypes.TreatmentPlan, _currentPlan.Type_Id, _currentPlan.ID, MainSDIForm.appObject.UserID);

                            TxPlanGoal outcomeParentGoal = GetGoalOnCurrentPlan(lParentId);
                            currentTxPlanOutcome.Modified_By = iLoggedInUserId;
                            currentTxPlanOutcome.Modified_Date = ModifyDateTime;

                            RetVal = Task.Run(async () => await TxPlanOutcomeServiceWrapper.DeleteTxPlanOutcome(MainSDIForm.Server, currentTxPlanOutcome));
                            iRetVal = RetVal.Result;




                            //Increment Change Counter of Outcome
                            currentTxPlanOutcome.Change_Counter += 1;

                            //Increment Change Counter of Treatment Plan
                            _currentPlan.Change_Counter += 1;

                            if (!chkViewDeleted.Checked)
                                outcomeParentGoal.Outcomes.Remove(currentTxPlanOutcome);

                        break;
                        #endregion
                }
                // Reaching here means the chosen branch finished. Every failure leaves through an
                // exception, so this method reports false in no case.
                return true;
            }
            catch (TortaraException ex)
            {
                // An exception already in the framework's type keeps its identity and just gains
                // this method on its call stack before being rethrown.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                // SQL errors, and in the next block any other exception, are wrapped with an empty
                // message under this class and method name.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            
        }

        /// <summary>
        /// pbOp true checks a restore of the selected item and false checks a delete, as the
        /// messages show. A blocked action shows a message box and returns false. Deletes require
        /// every child to be deleted already, and restores require the parent to be undeleted.
        /// </summary>
        private bool AllowDeleteRestore(bool pbOp)
        {
            const string METHOD_NAME = "AllowDeleteRestore";
            try
            {
                bool retVal = true;

                // The selected node's id drives the lookups for the problem, goal, method and
                // outcome delete checks.
                long lId = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);

                if (trvTxPlanItems.SelectedNode.Parent != null)
                    Tree.GetIdFromNode(trvTxPlanItems.SelectedNode.Parent);

                // Each case looks at a different relationship. Plans check their problems and
                // plan-level interventions, problems check goals and interventions, goals check
                // methods, outcomes and interventions, and methods and outcomes check
                // interventions.
                switch (_currentTxPlanNodeType)
                {
                        #region Case TxPlanNodeTypes.nodePlan
                    // This case does not look at pbOp, so the same child checks run whether a plan
                    // is being deleted or restored. Problems are checked before interventions, so
                    // only the first blocking kind is reported.
                    case CommonEnumerators.TxPlanNodeTypes.nodePlan:
                                foreach (TxPlanProblem currentTxPlanProblem in _currentPlan.Problems)
                                {
                                if (!currentTxPlanProblem.Deleted)
                                {
                                    MessageBox.Show("All Problems associated with this Treatment Plan should be deleted first before you can delete this Treatment Plan.", "Cannot Delete Treatment Plan/Template.");
                                    return false;

                                }
                            }
                                foreach (TxPlanIntervention currentTxPlanIntervention in _currentPlan.Interventions)
                                {
                                if (!currentTxPlanIntervention.Deleted)
                                {
                                    MessageBox.Show("All Interventions associated with this Treatment Plan should be deleted first before you can delete this Treatment Plan.", "Cannot Delete Treatment Plan/Template.");
                                    return false;

                                }
                                }
                        break;
                    #endregion
                            #region Case TxPlanNodeTypes.nodeProblem
                    case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
                        // A problem's parent is the plan itself, so the restore check reads
                        // _currentPlan.Deleted directly instead of the tree node.
                        if (pbOp)
                        {
                            if ((_currentPlan.Deleted))
                            {
                                MessageBox.Show("The Treatment Plan associated with this Problem should be restored first before you can restore this Problem.", "Cannot Restore Treatment Plan/Template.");
                                return false;

                            }
                        }

                        else
                        {
                            // The first undeleted goal blocks the delete before interventions are
                            // looked at. An empty Goals and Interventions list allows it.
                            TxPlanProblem currentTxPlanProblem = GetProblemOnCurrentPlan(lId);
                            foreach (TxPlanGoal currentTxPlanGoal in currentTxPlanProblem.Goals)
                            {
                                if (!currentTxPlanGoal.Deleted)
                                {
                                    MessageBox.Show("All Goals associated with this Problem should be deleted first before you can delete this Problem.", "Cannot Delete Problem.");
                                    return false;

                                }
                            }

                            foreach (TxPlanIntervention currentTxPlanIntervention in currentTxPlanProblem.Interventions)
                            {
                                if (!currentTxPlanIntervention.Deleted)
                                {
                                    MessageBox.Show("All Interventions associated with this Problem should be deleted first before you can delete this Problem.", "Cannot Delete Problem.");

                                    return false;

                                }
                            }
                        }
                        break;
                    #endregion
                            #region Case TxPlanNodeTypes.nodeGoal
                    case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
                        if (pbOp)
                        {
                            // For goals, methods, interventions and outcomes, the parent's deleted
                            // state is read from the tree node rather than from the in-memory
                            // object.
                            if ((Tree.GetDeletedFromNode(trvTxPlanItems.SelectedNode.Parent)))
                            {
                                MessageBox.Show("The Problem associated with this Goal should be restored first before you can restore this Goal.", "Cannot Restore Goal.");
                                return false;

                            }
                        }

                        else
                        {
                            // Children are checked in the order methods, outcomes, interventions,
                            // and the message names the first kind still undeleted.
                            TxPlanGoal currentTxPlanGoal = GetGoalOnCurrentPlan(lId);

                            foreach (TxPlanMethod currentTxPlanMethod in currentTxPlanGoal.Methods)
                            {
                                if (!currentTxPlanMethod.Deleted)
                                {
                                    MessageBox.Show("All methods associated with this Goal should be deleted first before you can delete this Goal.", "Cannot delete Goal.");
                                    return false;

                                }
                            }
                            foreach (TxPlanOutcome currentTxPlanOutcome in currentTxPlanGoal.Outcomes)
                            {
                                if (!currentTxPlanOutcome.Deleted)
                                {
                                    MessageBox.Show("The outcome associated with this Goal should be deleted first before you can delete this Goal.", "Cannot delete Goal.");

                                    return false;

                                }
                            }
                            foreach (TxPlanIntervention currentTxPlanIntervention in currentTxPlanGoal.Interventions)
                            {
                                if (!currentTxPlanIntervention.Deleted)
                                {
                                    MessageBox.Show("All Interventions associated with this Goal should be deleted first before you can delete this Goal.", "Cannot Delete Goal.");
                                    return false;

                                }
                            }
                        }
                        break;
                    #endregion
                            #region Case TxPlanNodeTypes.nodeMethod
                    case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
                        if (pbOp)
                        {
                            if ((Tree.GetDeletedFromNode(trvTxPlanItems.SelectedNode.Parent)))
                            {
                                MessageBox.Show("The Goal associated with this Method should be restored first before you can restore this Method.", "Cannot restore Method.");
                                return false;

                            }
                        }
                        else
                        {
                            TxPlanMethod currentTxPlanMethod = GetMethodOnCurrentPlan(lId);

                            foreach (TxPlanIntervention currentTxPlanIntervention in currentTxPlanMethod.Interventions)
                            {
                                if (!currentTxPlanIntervention.Deleted)
                                {
                                    MessageBox.Show("All Interventions associated with this Method should be deleted first before you can delete this Method.", "Cannot delete Method.");

                                    return false;

                                }
                            }
                        }
                        break;
                    #endregion
                            #region Case TxPlanNodeTypes.nodeIntervention
                    // Interventions have no children, so a delete (pbOp false) passes with no
                    // check. Only a restore is tested against its parent.
                    case CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
                        if (pbOp)
                        {
                            if ((Tree.GetDeletedFromNode(trvTxPlanItems.SelectedNode.Parent)))
                            {
                                MessageBox.Show("The parent associated with this Intervention should be restored first before you can restore this Intervention.", "Cannot restore Intervention.");
                                return false;

                            }
                        }
                        break;
                    #endregion
                            #region Case TxPlanNodeTypes.nodeOutcome
                    // Restoring an outcome passes two tests. The parent goal must not be deleted,
                    // and the goal must have no other undeleted outcome.
                    case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
                        if (pbOp)
                        {
                            if ((Tree.GetDeletedFromNode(trvTxPlanItems.SelectedNode.Parent)))
                            {
                                MessageBox.Show("The Goal associated with this Outcome should be restored first before you can restore this Outcome.", "Cannot restore Outcome.");
                                return false;

                            }

                                // lId is reused to hold the parent goal's id. The selected
                                // outcome's own id is not needed in the restore branch.
                                lId = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode.Parent);
                                TxPlanGoal currentTxPlanGoal = GetGoalOnCurrentPlan(lId);
                                // The outcome being restored is still marked deleted, so only its
                                // siblings can trip this test. For example, a goal with outcome A
                                // deleted and outcome B live blocks restoring A, while a goal
                                // whose outcomes are all deleted allows it.
                                foreach (TxPlanOutcome currentTxPlanOutcome in currentTxPlanGoal.Outcomes)
                                {
                                    if (!currentTxPlanOutcome.Deleted)
                                    {
                                        MessageBox.Show("The Goal associated with this Outcome already has one Undeleted Outcome. A goal can have atmost one Undeleted Outcome at any time.", "Cannot restore Outcome.");

                                        return false;

                                    }
                                }
                        }
                        else
                        {
                            // The delete path looks only at the outcome's interventions. An
                            // outcome with an empty Interventions list can be deleted.
                            TxPlanOutcome currentTxPlanOutcome = GetOutcomeOnCurrentPlan(lId);
                            foreach (TxPlanIntervention currentTxPlanIntervention in currentTxPlanOutcome.Interventions)
                            {
                                if (!currentTxPlanIntervention.Deleted)
                                {
                                    MessageBox.Show("All Interventions associated with this Outcome should be deleted first before you can delete this Outcome.", "Cannot Delete Outcome.");
                                    return false;

                                }
                            }
                        }
                        break;
                        #endregion
                }
                // retVal is never changed, so reaching this line means no rule blocked the action.
                return retVal;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }

        }

       

        /// <summary>
        /// Toggles the current plan between active and not active after a Yes/No prompt, then
        /// updates the tree text, saves and reselects. Plans flagged complete through
        /// bCurrentTxPlanComplete are skipped entirely, with no prompt and no save.
        /// </summary>
        private void DeactivatePlan()
        {
            const string METHOD_NAME = "DeactivatePlan";
            try
            {
                // Reused inside the node loop below to hold each top-level node's id.
                long lId = 0;
                if (!bCurrentTxPlanComplete)
                {
                    // An active plan is offered deactivation. A plan in any other status, inactive
                    // or otherwise, is offered activation.
                    if (_currentPlan.Status_Id == (int)TxPlanStatusCodes.Active)
                    {
                        if (MessageBox.Show("This will deactivate this Treatment Plan for this Patient. Would you like to do this now?", "Deactivate?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Deactivation changes status only in memory here. It reaches the
                            // server through the SaveTxPlan call further down. The description is
                            // refreshed from the status code table so it matches the new id.
                            _currentPlan.Status_Id = (int)TxPlanStatusCodes.Inactive;
                            _currentPlan.Status_Description = ctCodeTables.GetCodeDescFromID(_currentPlan.Status_Id, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctTxPlanStatuses);
                            bCurrentTxPlanIsActive = false;
                        }
                        else
                        {
                            // Answering No returns before the tree text update and the save, so
                            // nothing changes.
                            trvTxPlanItems.Focus();
                            return;
                        }

                    }
                    else
                    {
                        // Activation first marks every other active plan in txPlanCol inactive in
                        // memory. Only the local collection is changed this way, so it ends with
                        // at most one active plan.
                        if (MessageBox.Show("This will activate the Treatment Plan for this Patient. Any existing Active Treatment Plans will be deactivated in the Process. Would you like to do this now?", "Activate?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            //Deactivate all existing active Caseload plan.
                            foreach (TxPlan txp in txPlanCol)
                            {
                                if (txp.Status_Id == (int)TxPlanStatusCodes.Active)
                                {
                                    txp.Status_Id = (int)TxPlanStatusCodes.Inactive;
                                    txp.Status_Description = ctCodeTables.GetCodeDescFromID(txp.Status_Id, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctTxPlanStatuses);
                                }
                            }

                            // The current plan is set active after the loop, because it may itself
                            // have been reset to inactive by that loop.
                            _currentPlan.Status_Id = (int)TxPlanStatusCodes.Active;
                            _currentPlan.Status_Description = ctCodeTables.GetCodeDescFromID(_currentPlan.Status_Id, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctTxPlanStatuses);

                            _currentPlan.Modified_By = MainSDIForm.appObject.UserID;
                            _currentPlan.Modified_Date = DateTime.Now;
                            // Activation calls ActivateTxPlan on the server and waits for it. The
                            // plan is then saved again through SaveTxPlan below, so the activate
                            // path makes two server calls.
                            Task<int> RetVal = Task.Run(async () => await TxPlanServiceWrapper.ActivateTxPlan(MainSDIForm.Server, _currentPlan));
                            int iRetVal = RetVal.Result;

                            // Tracks the current plan's active state for the rest of the form, set
                            // only after the server call returns.
                            bCurrentTxPlanIsActive = true;
                        }
                        else
                        {
                            trvTxPlanItems.Focus();
                            return;
                        }
                    }

                    //Set child tree node with current node image and text
                    for (int p = 0; p < trvTxPlanItems.Nodes.Count; p++)
                    {
                        // Each top-level node is matched to its plan in txPlanCol by id. Only
                        // patient treatment plans get a status tag rewritten.
                        lId = Tree.GetIdFromNode(trvTxPlanItems.Nodes[p]);
                        for (int n = 0; n < txPlanCol.Count; n++)
                        {
                            if (Convert.ToInt32(txPlanCol[n].ID) == lId && PlanType == TxPlanTypes.PatientTxPlan)
                            {
                                String status = "";
                                // The text up to the last '[' is kept and the new tag is appended.
                                // For example, "Plan A [ACTIVE]" keeps "Plan A " and becomes "Plan
                                // A [INACTIVE]". Text with no '[' gives index -1, and the
                                // Substring call then throws, which ends up wrapped as a
                                // TortaraException.
                                int index = trvTxPlanItems.Nodes[p].Text.LastIndexOf('[');
                                status = trvTxPlanItems.Nodes[p].Text.Substring(0, index);
                                if (Convert.ToInt32(txPlanCol[n].Status_Id) == (int)TxPlanStatusCodes.Completed)
                                    trvTxPlanItems.Nodes[p].Text = status + "[COMPLETE]";
                                else if (Convert.ToInt32(txPlanCol[n].Status_Id) == (int)TxPlanStatusCodes.Active)
                                    trvTxPlanItems.Nodes[p].Text = status + "[ACTIVE]";
                                else
                                    trvTxPlanItems.Nodes[p].Text = status + "[INACTIVE]";
                            }
                        }
                    }

                    // Focus returns to the tree before CollapseAll, which makes the nodes show
                    // their rewritten text.
                    trvTxPlanItems.Focus();

                    //Refresh treeview to update the displaytest.
                    trvTxPlanItems.CollapseAll();

                    //Save the changed plan.
                    _currentPlan.Modified_By = MainSDIForm.appObject.UserID;
                    _currentPlan.Modified_Date = DateTime.Now;
                    // Both branches reach this save with new Modified_By and Modified_Date values.
                    // After it finishes, the change counter is incremented, SelectActivePlan
                    // reselects, the first node is chosen if nothing ended up selected, and
                    // GetDetails refreshes the details view.
                    Task<TxPlan> SaveRetVal = Task.Run(async () => await TxPlanServiceWrapper.SaveTxPlan(MainSDIForm.Server, _currentPlan));
                    // Wait blocks the UI thread until the save finishes. A failed save surfaces
                    // here as an AggregateException and is wrapped by the general catch.
                    SaveRetVal.Wait();

                    //Increment Changer Counter
                    _currentPlan.Change_Counter += 1;

                    //Reselect active plan after changes were saved
                    SelectActivePlan();

                    //Sets the current treatment plan to the first in the list if none is active.
                    if (trvTxPlanItems.SelectedNode == null && trvTxPlanItems.Nodes.Count > 0)
                        trvTxPlanItems.SelectedNode = trvTxPlanItems.Nodes[0];

                    //Update the Audit Trail Viewer
                    GetDetails();

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Selects and expands the first top-level node whose plan in txPlanCol is active. If none
        /// is active, it selects the first node. With no nodes it does nothing.
        /// </summary>
        private void SelectActivePlan()
        {
            const string METHOD_NAME = "SelectActivePlan";
            try
            {
                // Set when an active plan is found, so the first-node fallback below is skipped.
                bool bActivePlanFound = false;

                for (int i = 0; i < trvTxPlanItems.Nodes.Count; i++)
                {
                    // The index i walks tree nodes but reads txPlanCol[i], so this relies on the
                    // top-level nodes and txPlanCol being in the same order and txPlanCol having
                    // at least as many entries as there are nodes; a shorter collection throws
                    // here and is rethrown as a TortaraException.
                    if (Convert.ToInt32(txPlanCol[i].Status_Id) == (int)TxPlanStatusCodes.Active)
                    {
                        // The flag is cleared before changing the selection. If nothing sets
                        // _afterSelectFired during the assignment, as can happen when the node is
                        // already selected, NodeChanged is called directly so the form still loads
                        // that plan exactly once.
                        _afterSelectFired = false;
                        trvTxPlanItems.SelectedNode = trvTxPlanItems.Nodes[i];
                        if (!_afterSelectFired)
                            NodeChanged(trvTxPlanItems.Nodes[i]);
                        trvTxPlanItems.SelectedNode.ExpandAll();
                        bActivePlanFound = true;
                        break;
                    }
                }
                // Nodes.Count is checked so an empty tree skips indexing Nodes[0].
                if (!bActivePlanFound && trvTxPlanItems.Nodes.Count > 0)
                {
                    // Uses the same flag pattern as above, so NodeChanged runs once whether or not
                    // the selection change set the flag.
                    _afterSelectFired = false;
                    trvTxPlanItems.SelectedNode = trvTxPlanItems.Nodes[0];
                    if (!_afterSelectFired)
                        NodeChanged(trvTxPlanItems.Nodes[0]);
                    trvTxPlanItems.SelectedNode.ExpandAll();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Enables the action buttons that are visible, while blocking them during batch signing
        /// and in Signing display mode. Hidden buttons always end up disabled.
        /// </summary>
        private void EnableVisibleButtons()
        {
            const string METHOD_NAME = "EnableVisibleButtons";

            try
            {
                // Each button follows the same rule. It is enabled only when it is visible, the
                // form is not loaded for batch signing and the display mode is not Signing.
                btnAddHighlighted.Enabled = btnAddHighlighted.Visible && !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.Signing;
                btnEditHighlighted.Enabled = btnEditHighlighted.Visible && !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.Signing;
                btnAddChild1.Enabled = btnAddChild1.Visible && !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.Signing;
                btnAddChild2.Enabled = btnAddChild2.Visible && !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.Signing;
                btnAddChild3.Enabled = btnAddChild3.Visible && !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.Signing;
                btnAddChild4.Enabled = btnAddChild4.Visible && !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.Signing;
                // The two digital-signature node types leave btnDelete untouched, so it keeps
                // whatever Enabled state it already had. All other node types apply the same rule
                // as the other buttons.
                if (_currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.TreatmentPlanDSPlaceholder && _currentTxPlanNodeType != CommonEnumerators.TxPlanNodeTypes.TreatmentPlanDSType)
                {
                    btnDelete.Enabled = btnDelete.Visible && !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.Signing;
                }
                btnPrint.Enabled = btnPrint.Visible && !LoadedForBatchSigning && FormDisplayMode != FormDisplayModeEnum.Signing;
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
	}
}

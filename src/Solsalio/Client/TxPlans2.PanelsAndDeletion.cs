/*
 * Manages the detail panel and the soft delete or restore of items in the TxPlan tree.
 * ShowHideTabs records the selected node type in _currentTxPlanNodeType and shows the one tab for
 * that type. EnableControlsinPanel and DeleteNode then read that field, so ShowHideTabs must run
 * first whenever the selection changes. DeleteNode flips the Deleted flag on the item behind the
 * selected tree node and rewrites that node's Tag through UpdateNodeTagDeletedBit. It then saves
 * through DeleteData and removes or recolours the node. The other helpers map plan status to two
 * flags, report a deleted parent plan and limit outcomes per goal through btnAddChild2.
 */
using System;
using System.Windows.Forms;
using Billing = Tortara.Framework.WebAPI.Billing;

using Tortara.Framework.WebAPI.Authentication;
using Tortara.Framework.WebAPI.Billing;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Inventory;
using Tortara.Framework.WebAPI.Shared;
using System.Drawing;
using Telerik.WinControls.UI;

using System.Transactions;
using Tortara.Framework.WebAPI.EDI;
using System.Net.Mail;
using Solsalio.Client.Pump;
using System.Web;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Solsalio.Common;
using System.Collections.Concurrent;

#region namespace Solsalio.Client
namespace Solsalio.Client
{
	public partial class TxPlans2 : MethCenteredSDIChildDoc
	{
		#region Private Methods

		/// <summary>
		/// Scans only _currentPlan.Problems, not the whole txPlanCol, and returns the first problem
		/// whose ID equals problemID. It returns null when no plan is loaded or nothing matches, so
		/// callers must handle null.
		/// </summary>
		private Tortara.Framework.WebAPI.Counseling.TxPlanProblem GetProblemOnCurrentPlan(long problemID)
		{
			// FUNCTION_NAME is used only by the catch blocks, to name this method when an
			// exception is passed on or wrapped; each method below follows the same pattern.
			string FUNCTION_NAME = "GetProblemOnCurrentPlan";
			Tortara.Framework.WebAPI.Counseling.TxPlanProblem retProblem = null;
			try
			{
				if (_currentPlan != null)
					foreach (Tortara.Framework.WebAPI.Counseling.TxPlanProblem thisProblem in _currentPlan.Problems)
					{
						if (thisProblem.ID == problemID) { retProblem = thisProblem; break; }
					}
				return retProblem;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				// The TortaraException is passed on as is, with this method added to its call
				// stack; any other exception is wrapped in a new one naming this class and method.
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}

		/// <summary>
		/// Chooses the tab by _currentTxPlanNodeType rather than by a parameter, so it acts on
		/// whichever tab ShowHideTabs last showed. A node type with no case here leaves every
		/// control as it was.
		/// </summary>
		private void EnableControlsinPanel(bool pbEnable)
		{
			string FUNCTION_NAME = "EnableControlsinPanel";
			try
			{
				switch (_currentTxPlanNodeType)
				{
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan:
						txtPlanName.Enabled = pbEnable;
						pnlRight.Enabled = pbEnable;
						// The frequency label is enabled whatever pbEnable is; only the inputs
						// beside it follow the flag.
						lblCounselingFrequency.Enabled = true;
						ntbCFTimes.Enabled = pbEnable;
						cboFrequencyTypes.Enabled = pbEnable;
						// During batch signing the summary stays enabled even when pbEnable is
						// false, but it is read-only so its text cannot be edited. Outside batch
						// signing, ReadOnly is false and Enabled simply follows pbEnable.
						txtSummary.Enabled = (pbEnable || LoadedForBatchSigning);
						txtSummary.ReadOnly = LoadedForBatchSigning;
						cboCounselingType.Enabled = pbEnable;
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem:
						// Each direct child of the tab is set first, then EnableControl applies
						// the same value to everything nested inside it.
						foreach (Control thisControl in tabProblem.Controls)
						{
							thisControl.Enabled = pbEnable;
							EnableControl(thisControl, pbEnable);
						}
						// This runs after the loop, so in edit mode the type combo ends up
						// disabled even when pbEnable is true. The type of an existing problem
						// therefore cannot be changed here.
						if (CurrentMode == Mode.enuEditMode)
						{
							cboProblemType.Enabled = false;
						}
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal:
						foreach (Control thisControl in tabGoal.Controls)
						{
							thisControl.Enabled = pbEnable;
							EnableControl(thisControl, pbEnable);
						}
						if (CurrentMode == Mode.enuEditMode)
						{
							cboGoalType.Enabled = false;
						}
						// The review date ignores pbEnable and the value the loop just gave it. It
						// is enabled only when the user holds the ReviewDate permission in the
						// counseling feature area.
						dteNextReview.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)Tortara.Framework.WebAPI.Shared.CommonEnumerators.FeatureAreasEnum.CounselingTabs, (int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.SecurityGroupCounselingPermissions.ReviewDate);
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod:
						foreach (Control thisControl in tabMethod.Controls)
						{
							thisControl.Enabled = pbEnable;
							EnableControl(thisControl, pbEnable);
						}
						if (CurrentMode == Mode.enuEditMode)
						{
							cboMethodType.Enabled = false;
						}
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
						foreach (Control thisControl in tabIntervention.Controls)
						{
							thisControl.Enabled = pbEnable;
							EnableControl(thisControl, pbEnable);
						}
						if (CurrentMode == Mode.enuEditMode)
						{
							cboInterventionType.Enabled = false;
						}
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
						foreach (Control thisControl in tabOutcome.Controls)
						{
							thisControl.Enabled = pbEnable;
							EnableControl(thisControl, pbEnable);
						}
						if (CurrentMode == Mode.enuEditMode)
						{
							cboOutcomeType.Enabled = false;
						}
						break;
					// Case note and review tabs have no edit-mode override; every control on them
					// follows pbEnable.
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeCaseNote:
						foreach (Control thisControl in tabCaseNote.Controls)
						{
							thisControl.Enabled = pbEnable;
							EnableControl(thisControl, pbEnable);
						}
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeReview:
						foreach (Control thisControl in tabReview.Controls)
						{
							thisControl.Enabled = pbEnable;
							EnableControl(thisControl, pbEnable);
						}
						break;
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}

		/// <summary>
		/// Walks pControl's children depth first and gives each descendant the same Enabled value.
		/// pControl itself is not changed, which is why callers set it before recursing. A control
		/// with no children returns at once.
		/// </summary>
		private void EnableControl(Control pControl, bool pbEnable)
		{
			string FUNCTION_NAME = "EnableControl";
			try
			{
				foreach (Control thisControl in pControl.Controls)
				{
					thisControl.Enabled = pbEnable;
					EnableControl(thisControl, pbEnable);
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}

		/// <summary>
		/// Turns _currentPlan.Status_Id into bCurrentTxPlanIsActive and bCurrentTxPlanComplete; for
		/// example, Completed gives false and true. Any other status code, or no current plan,
		/// leaves both flags at their previous values.
		/// </summary>
		private void UpdatePlanStatus()
		{
			string FUNCTION_NAME = "UpdatePlanStatus";
			try
			{
				if (_currentPlan != null)
				{
					if (_currentPlan.Status_Id == (int)TxPlanStatusCodes.Inactive)
					{
						bCurrentTxPlanIsActive = false;
						bCurrentTxPlanComplete = false;
					}
					else if (_currentPlan.Status_Id == (int)TxPlanStatusCodes.Active)
					{
						bCurrentTxPlanIsActive = true;
						bCurrentTxPlanComplete = false;
					}
					else if (_currentPlan.Status_Id == (int)TxPlanStatusCodes.Completed)
					{
						bCurrentTxPlanIsActive = false;
						bCurrentTxPlanComplete = true;
					}
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}
		/// <summary>
		/// Returns true only when _currentNode exists, its parent id finds a plan in txPlanCol, and
		/// that plan has Deleted set. A missing node or a null lookup result gives false.
		/// </summary>
		private bool IsParentDeleted()
		{
			string FUNCTION_NAME = "IsParentDeleted";
			try
			{
				bool retVal = false;
				if (_currentNode != null)
				{
					int ParentId = Tortara.Framework.Common.Forms.Tree.GetParentIdFromNode(_currentNode);
					// The int parent id is widened to long to index txPlanCol; the code expects a
					// null result, not an exception, when the id is absent.
					Tortara.Framework.WebAPI.Counseling.TxPlan parentPlan = txPlanCol[(long)ParentId];
					if (parentPlan != null)
					{
						if (parentPlan.Deleted) retVal = true;
					}
				}
				return retVal;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}
		/// <summary>
		/// Clears tabDetails and adds back only the tab that matches pTxPlanNodeType. One detail
		/// tab is visible at a time, and none for a type without a case. The type is stored in
		/// _currentTxPlanNodeType for the other methods in this class.
		/// </summary>
		private void ShowHideTabs(Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes pTxPlanNodeType)
		{
			string FUNCTION_NAME = "ShowHideTabs";
			try
			{
				// bIsLoading is held true while the tab set is rebuilt. It is reset to false at
				// the end of the try block.
				bIsLoading = true;
				tabDetails.TabPages.Clear();
				_currentTxPlanNodeType = pTxPlanNodeType;

				switch (pTxPlanNodeType)
				{
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan:
						tabDetails.TabPages.Add(tabTxPlan);
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem:
						tabDetails.TabPages.Add(tabProblem);
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal:
						tabDetails.TabPages.Add(tabGoal);
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod:
						tabDetails.TabPages.Add(tabMethod);
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
						tabDetails.TabPages.Add(tabIntervention);
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
						tabDetails.TabPages.Add(tabOutcome);
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeCaseNote:
						tabDetails.TabPages.Add(tabCaseNote);
						break;
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeReview:
						tabDetails.TabPages.Add(tabReview);
						break;
				}
				bIsLoading = false;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}
		/// <summary>
		/// Looks in every plan in txPlanCol for the goal whose ID matches the selected node. If
		/// that goal already has one or more outcomes, btnAddChild2 is disabled, so no further
		/// outcome can be added through it. The button is never re-enabled here; with no outcomes
		/// or no matching goal it keeps its current state.
		/// </summary>
		private void CountOutcomes()
		{
			string FUNCTION_NAME = "CountOutcomes";
			try
			{
				long Id = Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);
				long ParentId = Tortara.Framework.Common.Forms.Tree.GetParentIdFromNode(trvTxPlanItems.SelectedNode);
				Tortara.Framework.WebAPI.Counseling.TxPlanGoal currentGoal = null;
				foreach (Tortara.Framework.WebAPI.Counseling.TxPlan thisPlan in txPlanCol)
				{
					foreach (Tortara.Framework.WebAPI.Counseling.TxPlanProblem thisProblem in thisPlan.Problems)
					{
						foreach (Tortara.Framework.WebAPI.Counseling.TxPlanGoal thisGoal in thisProblem.Goals)
						{
							if (thisGoal.ID == Id) { currentGoal = thisGoal; break; }
						}
						// This break leaves only the problem loop, so the plan loop still visits
						// later plans. Each of those stops after its first problem, because
						// currentGoal is already set.
						if (currentGoal != null) break;
					}
				}
				if (currentGoal != null)
				{
					if (currentGoal.Outcomes.Count > 0)
					{
						btnAddChild2.Enabled = false;
					}

				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}
		/// <summary>
		/// Toggles the selected item between deleted and restored, and returns true when the user
		/// declines or the change is saved. It returns false when the signed-status check,
		/// AllowDeleteRestore or DeleteData refuses. The current Is_Deleted value decides the
		/// direction, so calling it on a deleted item restores it.
		/// </summary>
		private bool DeleteNode()
		{
			string FUNCTION_NAME = "DeleteNode";
			try
			{
				// When CheckPlanForSignedStatus returns false, no prompt is shown and nothing
				// changes.
				if (CheckPlanForSignedStatus())
				{
					DialogResult dr;
					bool restore;

					string deleteMessage = "Are you sure you want to delete this?";
					string restoreMessage = "Are you sure you want to restore this?";
					Tortara.Framework.WebAPI.Shared.ITreeNode currentItem;
					Tortara.Framework.WebAPI.Counseling.TxPlan currentPlan = null;
					Tortara.Framework.WebAPI.Counseling.TxPlanProblem currentProblem = null;
					Tortara.Framework.WebAPI.Counseling.TxPlanGoal currentGoal = null;
					Tortara.Framework.WebAPI.Counseling.TxPlanOutcome currentOutcome = null;
					Tortara.Framework.WebAPI.Counseling.TxPlanMethod currentMethod = null;
					Tortara.Framework.WebAPI.Counseling.TxPlanIntervention currentIntervention = null;

					switch (_currentTxPlanNodeType)
					{
						case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal:
							currentGoal = GetGoalOnCurrentPlan(Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));
							currentItem = currentGoal;
							break;
						case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
							// Interventions are looked up by their own node id plus the object
							// type read from the parent tree node, cast to TxPlanNodeTypes.
							currentIntervention = GetInterventionOnCurrentPlan(Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode), (Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes)Tortara.Framework.Common.Forms.Tree.GetObjectTypeFromNode(trvTxPlanItems.SelectedNode.Parent));
							currentItem = currentIntervention;
							break;
						case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod:
							currentMethod = GetMethodOnCurrentPlan(Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));
							currentItem = currentMethod;
							break;
						case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
							currentOutcome = GetOutcomeOnCurrentPlan(Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));
							currentItem = currentOutcome;
							break;
						case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan:
							// The plan case uses _currentPlan directly instead of looking it up by
							// the node's id.
							currentPlan = _currentPlan;
							currentItem = _currentPlan;
							break;
						case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem:
							currentProblem = GetProblemOnCurrentPlan(Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));
							currentItem = currentProblem;
							break;
						default:
							currentItem = null;
							break;
					}

					// Only goal, intervention, method, outcome, plan and problem nodes get an item
					// here; for a case note, review or any other node type currentItem is null and
					// reading Is_Deleted throws, which the catch below rewraps as a
					// TortaraException.
					restore = currentItem.Is_Deleted;

					// restore picks both the wording and the caption of the Yes/No prompt.
					if (restore)
					{
						dr = System.Windows.Forms.MessageBox.Show(restoreMessage, "Restore?", MessageBoxButtons.YesNo);
					}
					else
					{
						dr = System.Windows.Forms.MessageBox.Show(deleteMessage, "Delete?", MessageBoxButtons.YesNo);
					}

					// Declining returns true, the same value as a saved change, so the return
					// value does not tell the caller which one happened.
					if (dr == DialogResult.No)
					{
						return true;
					}
					else
					{
						// AllowDeleteRestore is told the direction and can refuse either one; on
						// refusal nothing is flagged and false is returned.
						if (AllowDeleteRestore(restore))
						{
							switch (_currentTxPlanNodeType)
							{
								case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal:
									if (restore)
									{
										currentGoal.Deleted = false;
										UpdateNodeTagDeletedBit(false);
									}
									else
									{
										currentGoal.Deleted = true;
										UpdateNodeTagDeletedBit(true);
									}
									break;
								case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
									if (restore)
									{
										currentIntervention.Deleted = false;
										UpdateNodeTagDeletedBit(false);
									}
									else
									{
										currentIntervention.Deleted = true;
										UpdateNodeTagDeletedBit(true);
									}
									break;
								case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod:
									if (restore)
									{
										currentMethod.Deleted = false;
										UpdateNodeTagDeletedBit(false);
									}
									else
									{
										currentMethod.Deleted = true;
										UpdateNodeTagDeletedBit(true);
									}
									break;
								case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
									if (restore)
									{
										currentOutcome.Deleted = false;
										UpdateNodeTagDeletedBit(false);
									}
									else
									{
										currentOutcome.Deleted = true;
										UpdateNodeTagDeletedBit(true);
									}
									break;

								// Restoring a plan also resets its Status_Id to Active, whatever
								// it was before. Deleting a plan leaves Status_Id as it is.
								case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan:
									if (restore)
									{
										currentPlan.Deleted = false;
										currentPlan.Status_Id = (int)TxPlanStatusCodes.Active;
										UpdateNodeTagDeletedBit(false);
									}
									else
									{
										currentPlan.Deleted = true;
										UpdateNodeTagDeletedBit(true);
									}
									break;
								case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem:
									if (restore)
									{
										currentProblem.Deleted = false;
										UpdateNodeTagDeletedBit(false);
									}
									else
									{
										currentProblem.Deleted = true;
										UpdateNodeTagDeletedBit(true);
									}
									break;
								default:
									break;
							}
							// The in-memory Deleted flag and the node Tag are already changed
							// before DeleteData runs. A false result returns false without setting
							// them back.
							if (DeleteData())
							{
								// With chkViewDeleted unchecked the node is removed from the tree
								// in either direction. With it checked, the node stays, shown gray
								// when deleted or in the default colour when restored, and
								// GetDetails refreshes the panel.
								if (chkViewDeleted.Checked == false)
								{
									trvTxPlanItems.SelectedNode.Remove();
								}
								else
								{
									if (restore)
										trvTxPlanItems.SelectedNode.ForeColor = System.Drawing.Color.Empty;
									else
										trvTxPlanItems.SelectedNode.ForeColor = System.Drawing.Color.Gray;
									GetDetails();
								}

								//If all plans are deleted, reload
								if (trvTxPlanItems.Nodes.Count == 0)
								{
									RetrieveData();
								}

								return true;
							}
							else return false;
						}
						else
						{
							return false;
						}
					}
				}
				else
				{
					return false;
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}

		/// <summary>
		/// Rebuilds the selected node's Tag as six hyphen-joined fields: parent id, level, object
		/// type, item type, id and deleted flag. The first five are read back from the current tag,
		/// so only the last field changes. For example, a node read as parent 12, level 2, object
		/// type 3, item type 0, id 45 becomes "12-2-3-0-45-True" on deletion. It acts on
		/// SelectedNode, so DeleteNode calls it before the node may be removed.
		/// </summary>
		private void UpdateNodeTagDeletedBit(bool deleted)
		{
			string FUNCTION_NAME = "UpdateNodeTagDeletedBit";
			try
			{
				TreeNode node = trvTxPlanItems.SelectedNode;
				string NodeTag = "";
				NodeTag = Tortara.Framework.Common.Forms.Tree.GetParentIdFromNode(trvTxPlanItems.SelectedNode).ToString()
					+ "-" + Tortara.Framework.Common.Forms.Tree.GetLevelFromNode(trvTxPlanItems.SelectedNode).ToString()
					+ "-" + Tortara.Framework.Common.Forms.Tree.GetObjectTypeFromNode(trvTxPlanItems.SelectedNode).ToString()
					+ "-" + Tortara.Framework.Common.Forms.Tree.GetItemTypeFromNode(trvTxPlanItems.SelectedNode).ToString()
					+ "-" + Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode).ToString()
					+ "-" + deleted.ToString();
				node.Tag = NodeTag;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException Exc)
			{
				Exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
				throw (Exc);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlExc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExc);
			}
			catch (Exception Exc)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, FUNCTION_NAME, Exc);
			}
		}
		#endregion Private Methods
	}
}
#endregion namespace

/*
 * Puts the treatment-plan tree form into edit or add mode for the selected node, or opens the
 * case-notes screen for note entries. Edit and the add handlers first run
 * CheckPlanForSignedStatus, which finds the plan at the root of the selected branch and refuses or
 * confirms changes to a signed plan. Each add path builds a placeholder child node, inserts it
 * under the selected node, selects it, sets _currentTxPlanNodeType and the detail tab by hand,
 * then rearranges buttons and loads the detail panel. Edit and CheckPlanForSignedStatus pass
 * errors upward as TortaraException, while the click handlers show them to the user.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using System.Xaml;
using System.Linq;

namespace Solsalio.Client
{
	public partial class TxPlans2 : MethCenteredSDIChildDoc
	{

        #region Events

        /// <summary>
        /// Enters edit mode for the selected tree node. Nothing changes unless
        /// CheckPlanForSignedStatus returns true: the mode stays, no lock call is made and
        /// LoadTextBoxArray is not run.
        /// </summary>
        private void Edit()
        {
            // Recorded with CLASS_NAME in the exception call stack or wrapper in the catch blocks.
            string STR_METHOD_NAME = "Edit";

            try
            {
                if (CheckPlanForSignedStatus())
                {
                    // The mode is set before the switch, so it is edit mode even for note nodes
                    // that leave this form for the case-notes screen.
                    CurrentMode = Mode.enuEditMode;
                    // On patient-aware forms the lock call is made for every node type except the
                    // plan node itself.
                    if (IsPatientAware)
                    {
                        if (_currentTxPlanNodeType != Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan)
                        {
                            MainSDIForm.Lock_Click();
                        }
                    }

                    // Note node types (case notes, reviews and their text nodes) are edited in
                    // the case-notes screen, using the ID of the selected node. Every other type
                    // is edited in place in the detail panel.
                    switch (_currentTxPlanNodeType)
                    {
                        case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeCaseNoteText:
                            {
                                if (IsPatientAware)
                                {
                                    if (_currentTxPlanNodeType != Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan)
                                    {
                                        MainSDIForm.Lock_Click();
                                    }
                                }

                                // The selected node's ID becomes the last ShowDoc argument, which
                                // selects the note to open.
                                long iCaseNoteID = 0;
                                iCaseNoteID = Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);
                                MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, PatientID.ToString(),1,iCaseNoteID);
                                // The current type combo value and the refresh flag are kept so
                                // the form can be refreshed to the same view after the case-notes
                                // screen is used.
                                refreshToMode = Convert.ToInt32(cboType.SelectedValue);
                                NeedsPatientRefresh = true;
                                break;
                            }
                        // Same handling as the case-note text node: open the case-notes screen
                        // with the selected node's ID.
                        case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeCaseNote:
                            {
                                if (IsPatientAware)
                                {
                                    if (_currentTxPlanNodeType != Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan)
                                    {
                                        MainSDIForm.Lock_Click();
                                    }
                                }

                                long iCaseNoteID = 0;
                                iCaseNoteID = Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);
                                MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, PatientID.ToString(), 1, iCaseNoteID);
                                refreshToMode = Convert.ToInt32(cboType.SelectedValue);
                                NeedsPatientRefresh = true;
                                break;
                            }
                        // Same handling again for review text nodes.
                        case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeReviewText:
                            {
                                if (IsPatientAware)
                                {
                                    if (_currentTxPlanNodeType != Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan)
                                    {
                                        MainSDIForm.Lock_Click();
                                    }
                                }

                                long iCaseNoteID = 0;
                                iCaseNoteID = Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);
                                MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, PatientID.ToString(), 1, iCaseNoteID);
                                refreshToMode = Convert.ToInt32(cboType.SelectedValue);
                                NeedsPatientRefresh = true;
                                break;
                            }
                        // Same handling again for review nodes.
                        case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeReview:
                            {
                                if (IsPatientAware)
                                {
                                    if (_currentTxPlanNodeType != Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan)
                                    {
                                        MainSDIForm.Lock_Click();
                                    }
                                }

                                long iCaseNoteID = 0;
                                iCaseNoteID = Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);
                                MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, PatientID.ToString(),1, iCaseNoteID);
                                refreshToMode = Convert.ToInt32(cboType.SelectedValue);
                                NeedsPatientRefresh = true;
                                break;
                            }
                        // nodePlan is the plan node itself. It is edited like the other in-place
                        // types, but the plan type combo is locked and the Complete button is
                        // hidden.
                        case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan:
                            {
                                // Editing layout: every button is switched off, then Save is
                                // switched back on, and the tree is disabled so the selection
                                // cannot move while the panel is being edited.
                                EnableAllButtons(false);
                                trvTxPlanItems.Enabled = false;
                                EnableButton(btnEnter, true, "Save");
                                btnEnter.Visible = true;
                                // Here the third argument is false, where the default branch
                                // passes true.
                                EnableButton(btnComplete, false, false);
                                // When bRequiredFields is set, Cancel is disabled, so the user can
                                // only leave edit mode by saving.
                                if (bRequiredFields)
                                {
                                    EnableButton(btnCancelClose, false, "Cancel");
                                }
                                else
                                {
                                    EnableButton(btnCancelClose, true, "Cancel");
                                }
                                // The panel's controls are enabled first, and the controls that
                                // must stay fixed are switched off after that.
                                EnableControlsinPanel(true);
                                chkViewDeleted.Enabled = false;
                                btnQuickIndividualize.Enabled = false;
                                cboType.Enabled = false;
                                btnAddHighlighted.Enabled = false;
                                btnComplete.Visible = false;

                                break;
                            }
                        // Problem, goal, method, outcome and any other in-place types share this
                        // layout, with one goal-specific rule.
                        default:
                            {
                                EnableAllButtons(false);
                                trvTxPlanItems.Enabled = false;

                                EnableButton(btnEnter, true, "Save");
                                btnEnter.Visible = true;
                                EnableButton(btnComplete, false, true);

                                if (bRequiredFields)
                                {
                                    EnableButton(btnCancelClose, false, "Cancel");
                                }
                                else
                                {
                                    EnableButton(btnCancelClose, true, "Cancel");
                                }

                                EnableControlsinPanel(true);
                                chkViewDeleted.Enabled = false;
                                btnQuickIndividualize.Enabled = false;

                                if (_currentTxPlanNodeType == Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal)
                                {
                                    // Expects a selected node. A goal with no child nodes can
                                    // change its goal type. One with, say, two methods has
                                    // Nodes.Count 2, so the combo is disabled.
                                    if (trvTxPlanItems.SelectedNode.Nodes.Count == 0)
                                    {

                                        cboGoalType.Enabled = true;
                                    }
                                    else
                                    {
                                        cboGoalType.Enabled = false;
                                    }
                                }


                                // The type combo is locked for every in-place edit, not only for
                                // the plan node.
                                cboType.Enabled = false;
                                btnAddHighlighted.Enabled = false;

                                break;
                            }
                    }


                    // Runs after every branch, including the note branches that open the
                    // case-notes screen.
                    LoadTextBoxArray();
                }
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException nex)
			{
				// A framework exception already carries its origin, so this method's frame is
				// added and the exception is thrown again. Other exceptions are wrapped so callers
				// only ever see TortaraException.
				nex.CallStack.Push( CLASS_NAME, STR_METHOD_NAME ); 

				// Rethrown after its frame is pushed, so the caller's handler receives the same
				// exception object.
				throw nex; 
			}
            catch(SqlException sqlEx) 
            {
                // SqlException and any other exception are wrapped with an empty message and this
                // method's name.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, sqlEx);
            }
            catch(Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, ex);
            } 
		}

		/// <summary>
		/// Decides whether the selected plan may be changed. The plan is found from the root of the
		/// selected node's branch, so any node in the tree checks the signature of the plan that
		/// owns it. A plan counts as signed when IsSigned is none of 0, NotSigned,
		/// SignatureNotSupported or Voided. Without TxPlanning access a signed plan
		/// is refused outright. With it, the user is asked to confirm, because altering the plan
		/// removes the signature.
		/// </summary>
		private bool CheckPlanForSignedStatus()
		{
			string STR_METHOD_NAME = "CheckPlanForSignedStatus";

			try
			{
				bool bEditOK = true;

				// Walks up to the root of the selected branch, so a goal or method checks the plan
				// that contains it.
				System.Windows.Forms.TreeNode tnNode = Tortara.Framework.Common.Forms.Tree.GetMasterParentFromNode(trvTxPlanItems.SelectedNode);

				// If no plan in txPlanCol has the root's ID, the check runs against this newly
				// constructed TxPlan.
				Tortara.Framework.WebAPI.Counseling.TxPlan plan = new Tortara.Framework.WebAPI.Counseling.TxPlan();
                long iTxID = Tortara.Framework.Common.Forms.Tree.GetIdFromNode(tnNode);
				// Linear search, and the first plan with a matching ID wins.
				foreach(Tortara.Framework.WebAPI.Counseling.TxPlan tmpPlan in txPlanCol)
				{
					if(tmpPlan.ID == iTxID)
					{
						plan = tmpPlan;
						break;
					}
				}

				// The refusal branch shows a message and returns false. It never asks the user a
				// question.
				if(!MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)7, 23))
				{
					if(plan.IsSigned != 0 && plan.IsSigned != (int)DigitalSigning.SignatureStates.NotSigned
						&& plan.IsSigned != (int)DigitalSigning.SignatureStates.SignatureNotSupported
						&& plan.IsSigned != (int)DigitalSigning.SignatureStates.Voided)
					{
						MessageBox.Show("This Plan is signed and you do not currently have permission to edit signed objects.", "Cannot Edit Signed Objects", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						bEditOK = false;
					}
				}
				else
				{
					// Case note and review nodes are note entries that open the case-notes
					// screen rather than changing the plan, so a user with access is not asked
					// about the signature for them. A user without access is still refused for
					// these nodes.
					bool bNotCaseNote = _currentTxPlanNodeType == Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeCaseNote
						|| _currentTxPlanNodeType == Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeReview;

					// Only nodeCaseNote and nodeReview are exempt. Their text nodes still get the
					// prompt. If IsSigned equals Voided, the plan counts as unsigned and no prompt
					// appears.
					if(plan.IsSigned != 0 && plan.IsSigned != (int)DigitalSigning.SignatureStates.NotSigned
						&& plan.IsSigned != (int)DigitalSigning.SignatureStates.SignatureNotSupported
						&& plan.IsSigned != (int)DigitalSigning.SignatureStates.Voided
						&& !bNotCaseNote)
					{
						if(MessageBox.Show("This Plan is signed. The plan will no longer be signed if you alter it.  Do you want to continue?", "Change Signed Plan?" , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							bEditOK = true;
						}
						else
						{
							bEditOK = false;
						}
					}
				}
			
				// True unless the user was refused or answered No.
				return bEditOK;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException nex)
			{
				nex.CallStack.Push( CLASS_NAME, STR_METHOD_NAME ); 

				throw nex; 
			}
			catch(SqlException sqlEx) 
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, sqlEx);
			}
			catch(Exception ex)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, ex);
			} 
		}

		/// <summary>
		/// First add button: adds the next level below the selected node. A plan gets a problem, a
		/// problem gets a goal and a goal gets a method. The new node is selected and the form
		/// enters add mode.
		/// </summary>
		private void btnAddChild1_Click(object sender, System.EventArgs e)
		{
			string STR_METHOD_NAME = "btnAddChild1_Click";

			try
			{
				bool bContinue = true;	

				// The selected node's ID is written into the new child's tag as its first field.
				long iPrevNodeTxID = Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);
				
				// The method target date is made required before the ID check, so it stays
				// required even when the add is abandoned.
				if(!dteMethodTargetDate.Required)
				{
					dteMethodTargetDate.Required = true;
				}

				// An ID of zero or less stops here, before any lock call or mode change.
				if(iPrevNodeTxID <= 0)
				{
					MessageBox.Show("Addition of New Node Failed. Please close the Form and Try again.");
					return;
				}

				// The lock call and the add mode come before the signed check, which is why the
				// declined branch at the end must undo both.
				if(IsPatientAware)
				{
					MainSDIForm.Lock_Click();
				}

				CurrentMode = Mode.enuAddMode;

				switch (_currentTxPlanNodeType)
				{
                    case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan:
						{
							// Refused or declined leaves bContinue false, and nothing is inserted.
							bContinue = CheckPlanForSignedStatus();

							if(bContinue)
							{
								System.Windows.Forms.TreeNode tnProblem = new System.Windows.Forms.TreeNode("Problem: ");

								// For a selected plan with ID 42, the tag is "42-3-" followed by
								// the problem type value and then "-0-0-False".
								tnProblem.Tag = iPrevNodeTxID + "-3-" + (int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem + "-0-0-False";
								tnProblem.ImageIndex = 0;

								// When the helper returns an index, the new node goes just after
								// it, so index 1 gives an insert at 2. When it returns null, the
								// node goes after all existing children.
								int? intNodeIndexToInsertAt = Tortara.Framework.Common.Forms.Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Nodes, (short)Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem);
								if(!intNodeIndexToInsertAt.HasValue)
								{
									trvTxPlanItems.SelectedNode.Nodes.Insert(trvTxPlanItems.SelectedNode.Nodes.Count, tnProblem);
								}
								else
								{
									trvTxPlanItems.SelectedNode.Nodes.Insert(Convert.ToInt32(intNodeIndexToInsertAt + 1), tnProblem);
								}

								// Selecting the new node alone is not relied on to update the node
								// type and tab. Both are set explicitly on the next lines.
								trvTxPlanItems.SelectedNode = tnProblem;

								_currentTxPlanNodeType = Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem;
								tabDetails.SelectedTab = tabProblem;
							}

							break;
						}
					// A problem node gets a goal, with the same tag format and the same insertion
					// rule.
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeProblem:
						{
							bContinue = CheckPlanForSignedStatus();

							if(bContinue)
							{
								System.Windows.Forms.TreeNode tnGoal = new System.Windows.Forms.TreeNode("Goal: ");

								tnGoal.Tag = iPrevNodeTxID + "-3-" + (int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal + "-0-0-False";
								tnGoal.ImageIndex = 0;

								int? intNodeIndexToInsertAt = Tortara.Framework.Common.Forms.Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Nodes, (short)Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal);
								if(!intNodeIndexToInsertAt.HasValue)
								{
									trvTxPlanItems.SelectedNode.Nodes.Insert(trvTxPlanItems.SelectedNode.Nodes.Count, tnGoal);
								}
								else
								{
									trvTxPlanItems.SelectedNode.Nodes.Insert(Convert.ToInt32(intNodeIndexToInsertAt + 1), tnGoal);
								}

								trvTxPlanItems.SelectedNode = tnGoal;

								_currentTxPlanNodeType = Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal;
								tabDetails.SelectedTab = tabGoal;
							}

							break;
						}
					// A goal node gets a method, with the same tag format and insertion rule, plus
					// a default target date.
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal:
						{
							bContinue = CheckPlanForSignedStatus();

							if(bContinue)
							{
								System.Windows.Forms.TreeNode tnMethod = new System.Windows.Forms.TreeNode("Method: ");

								tnMethod.Tag = iPrevNodeTxID + "-3-" + (int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod + "-0-0-False";
								tnMethod.ImageIndex = 0;

								int? intNodeIndexToInsertAt = Tortara.Framework.Common.Forms.Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Nodes, (short)Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod);
								if(!intNodeIndexToInsertAt.HasValue)
								{
									trvTxPlanItems.SelectedNode.Nodes.Insert(trvTxPlanItems.SelectedNode.Nodes.Count, tnMethod);
								}
								else
								{
									trvTxPlanItems.SelectedNode.Nodes.Insert(Convert.ToInt32(intNodeIndexToInsertAt + 1), tnMethod);
								}

								trvTxPlanItems.SelectedNode = tnMethod;

								_currentTxPlanNodeType = Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod;
								tabDetails.SelectedTab = tabMethod;
								
								// With this preference on, the method's target date starts at the
								// parent goal's target date. Otherwise it starts empty.
								if(MainSDIForm.appObject.Preferences.GetBoolPreference("DefaultMethodDateToGoalTarget"))
								{
									// The goal ID is converted from long to int for the lookup.
									DateTime dateDefault = GetTargetDateFromGoal((int)iPrevNodeTxID);

									dteMethodTargetDate.BindableValue = dateDefault;
								}
								else
								{
									// DBNull.Value clears the date control rather than leaving a
									// previous value in it.
									dteMethodTargetDate.BindableValue = DBNull.Value;
								}
								

								// Required is set again here after the date is bound.
								dteMethodTargetDate.Required = true;
							}

							break;
						}
					// For a method node no child is inserted and bContinue stays true, so the add
					// layout below is applied with the method node still selected.
					case Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeMethod:
						{
							break;
						}
				}

				// Add layout: like the edit layout, but Cancel is always enabled, whatever
				// bRequiredFields says.
				if(bContinue)
				{
					EnableAllButtons(false);
					trvTxPlanItems.Enabled = false;

					EnableButton(btnEnter, true, "Save");
					btnEnter.Visible = true;
					EnableButton(btnComplete, false, true);
					EnableButton(btnCancelClose, true, "Cancel");

					EnableControlsinPanel(true);
					btnQuickIndividualize.Enabled = false;
					btnAddHighlighted.Enabled = false;
					chkViewDeleted.Enabled = false;

					// The detail panel is cleared before the default dates are written, so the new
					// node starts blank apart from those dates.
					ClearDetail();

					// Identified and added dates both default to the main form's current date.
					dteIdentified.BindableValue = MainSDIForm.CurrentDate;
					dteAdded.BindableValue = MainSDIForm.CurrentDate;

					LoadTextBoxArray();
				}
				else
				{
					// A refused or declined signed-plan check adds nothing: the form browses again and
					// the lock taken above is toggled back.
					CurrentMode = Mode.enuBrowseMode;
					if(IsPatientAware)
					{
						MainSDIForm.Lock_Click();
					}
				}
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException nex)
			{
				nex.CallStack.Push( CLASS_NAME, STR_METHOD_NAME ); 
				// Event handlers end the chain, so errors are shown to the user here instead of
				// being thrown further.
				Tortara.Framework.Common.Error.Show(nex);
			}
			catch(SqlException sqlEx) 
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, sqlEx));
			}
			catch(Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, ex));
			} 
		}

		/// <summary>
		/// Second add button. On the plan node it deactivates the plan. On a goal node it adds an
		/// outcome. Every other node type does nothing.
		/// </summary>
		private void btnAddChild2_Click(object sender, System.EventArgs e)
		{
			string STR_METHOD_NAME = "btnAddChild2_Click";

			try
			{
				if(_currentTxPlanNodeType == Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan)
				{
					// No signed-plan check is made in this handler before DeactivatePlan.
					DeactivatePlan();
				}
				else if(_currentTxPlanNodeType == Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeGoal)
				{
					// Only a goal node reaches the signed check and the outcome insert.
					bool bContinue = CheckPlanForSignedStatus();

					if(bContinue)
					{
						CurrentMode = Mode.enuAddMode;
						btnQuickIndividualize.Enabled = false;

						long iPrevNodeTxID = Tortara.Framework.Common.Forms.Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);

						// An ID of zero or less shows the failure message and returns before a
						// node is built.
						if(iPrevNodeTxID <= 0)
						{
							MessageBox.Show("Addition of New Node Failed. Please close the Form and Try again.");
							return;
						}

						System.Windows.Forms.TreeNode tnOutcome = new System.Windows.Forms.TreeNode("Outcome: ");

						// Same tag format as the other adds: the parent goal's ID, then the
						// outcome type value.
						tnOutcome.Tag = iPrevNodeTxID.ToString() + "-3-" + ((int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeOutcome).ToString() + "-0-0-False";
						tnOutcome.ImageIndex = 0;

						// Same insertion rule as the other adds, with the type given as the
						// literal 4.
						int? intNodeIndexToInsertAt = Tortara.Framework.Common.Forms.Tree.GetLastNodeIndexOfType(trvTxPlanItems.SelectedNode.Nodes, 4);
						if(!intNodeIndexToInsertAt.HasValue)
						{
							trvTxPlanItems.SelectedNode.Nodes.Insert(trvTxPlanItems.SelectedNode.Nodes.Count, tnOutcome);
						}
						else
						{
							trvTxPlanItems.SelectedNode.Nodes.Insert(Convert.ToInt32(intNodeIndexToInsertAt + 1), tnOutcome);
						}

						// The new outcome is selected, and the node type and tab are then set to
						// match.
						trvTxPlanItems.SelectedNode = tnOutcome;

						_currentTxPlanNodeType = Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodeOutcome;
						tabDetails.SelectedTab = tabOutcome;

						// Same add layout as the first add button, but this path leaves
						// btnAddHighlighted untouched and makes no lock call.
						EnableAllButtons(false);
						trvTxPlanItems.Enabled = false;

						EnableButton(btnEnter, true, "Save");
						btnEnter.Visible = true;
						EnableButton(btnComplete, false, true);
						EnableButton(btnCancelClose, true, "Cancel");

						EnableControlsinPanel(true);
						chkViewDeleted.Enabled = false;

						ClearDetail();
						// The outcome status date defaults to the main form's current date,
						// written after the panel is cleared.
						dteOutcomeStatus.BindableValue = MainSDIForm.CurrentDate;

						LoadTextBoxArray();
					}
				}
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException nex)
			{
				nex.CallStack.Push( CLASS_NAME, STR_METHOD_NAME ); 
				Tortara.Framework.Common.Error.Show(nex);
			}
			catch(SqlException sqlEx) 
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, sqlEx));
			}
			catch(Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, ex));
			} 
		}

		/// <summary>
		/// Third add button: acts only when the plan node is selected. It opens the case-notes
		/// screen with final argument 3 and no note ID.
		/// </summary>
		private void btnAddChild3_Click(object sender, System.EventArgs e)
		{
			string STR_METHOD_NAME = "btnAddChild3_Click";

			try
			{
				if(_currentTxPlanNodeType == Tortara.Framework.WebAPI.Shared.CommonEnumerators.TxPlanNodeTypes.nodePlan)
				{
					MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, PatientID.ToString(),3);
					// Sets the same refresh flags as the note branches in Edit.
					refreshToMode = Convert.ToInt32(cboType.SelectedValue);
					NeedsPatientRefresh = true;
				}
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException nex)
			{
				nex.CallStack.Push( CLASS_NAME, STR_METHOD_NAME ); 
				Tortara.Framework.Common.Error.Show(nex);
			}
			catch(SqlException sqlEx) 
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, sqlEx));
			}
			catch(Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, ex));
			} 
		}

		/// <summary>
		/// Fourth add button: opens the case-notes screen for any selected node, with final
		/// argument 2 and no note ID.
		/// </summary>
		private void btnAddChild4_Click(object sender, System.EventArgs e)
		{
			string STR_METHOD_NAME = "btnAddChild4_Click";

			try
			{
				MainSDIForm.ShowDoc("Solsalio.Client.CaseNotesAdvanced", "Case Notes", null, "155", false, PatientID.ToString(),2);
				refreshToMode = Convert.ToInt32(cboType.SelectedValue);
				NeedsPatientRefresh = true;
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException nex)
			{
				nex.CallStack.Push( CLASS_NAME, STR_METHOD_NAME ); 
				Tortara.Framework.Common.Error.Show(nex);
			}
			catch(SqlException sqlEx) 
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, sqlEx));
			}
			catch(Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, ex));
			} 
		}

		/// <summary>
		/// Reloads the tree on every toggle. The in-place edit and add layouts disable this
		/// checkbox, so it cannot reload while a node is being edited or added there.
		/// </summary>
		private void chkViewDeleted_CheckedChanged(object sender, System.EventArgs e)
		{
			string STR_METHOD_NAME = "chkViewDeleted_CheckedChanged";

			try
			{
				RetrieveData();
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException nex)
			{
				nex.CallStack.Push( CLASS_NAME, STR_METHOD_NAME ); 
				Tortara.Framework.Common.Error.Show(nex);
			}
			catch(SqlException sqlEx) 
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, sqlEx));
			}
			catch(Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, STR_METHOD_NAME, ex));
			} 
		}
		#endregion
    }
}

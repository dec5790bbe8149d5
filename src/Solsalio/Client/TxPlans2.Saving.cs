/*
 * Validates and saves the treatment plan item selected in the tree, and reloads the form when the
 * current patient changes. SaveData switches on the selected node type: plan, problem, goal,
 * method, outcome or intervention. It validates that type's tab with ValidateDetails and fills a
 * new or existing entity from the controls, depending on CurrentMode. It then saves the entity
 * through its service wrapper, blocking until the call returns, and updates the selected tree node
 * and the in-memory plan hierarchy. After the switch, signatures on the plan are voided and a
 * signed plan is marked unsigned. Every method adds itself to a TortaraException's call stack and
 * rethrows it, and wraps any other exception in a TortaraException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans;
using Tortara.Framework.WebAPI.Counseling;
using N = Tortara.Framework.Controls;
using CommonEnumerators = Tortara.Framework.WebAPI.Shared.CommonEnumerators;
using Tortara.Framework.Controls;
using Tortara.Framework;
using System.Threading.Tasks;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	public partial class TxPlans2 : MethCenteredSDIChildDoc
	{
		#region Form Methods

		/// <summary>
		/// Returns true when no required field under pControl is missing. The labels under pControl
		/// are first restored to their default colour, then passed to CommonMethods.ResetLabel with
		/// Firebrick, and its return value is used as the error flag.
		/// </summary>
		protected bool ValidateDetails(Control pControl)
		{
			string CLASS_METHOD_NAME = "ValidateDetails()";
			try
			{
				//check the required fields
				bool bError = false;
				// Restoring first clears marks left by an earlier failed attempt, so a field
				// filled in since then is no longer flagged.
				CommonMethods.RestoreLabels(pControl, Color.Empty);
				lblRequired.Visible = false;
				bError = CommonMethods.ResetLabel(pControl, Color.Firebrick);
				// The required-fields label and the message box both follow the same error flag,
				// so they appear together or not at all.
				lblRequired.Visible = bError;
				if (bError == true)
					MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
				// Inverted so that true means valid; SaveData returns false right away on a false
				// result, before any entity is changed or saved.
				return !bError;
			}
			catch (TortaraException err)
			{
				// A TortaraException is rethrown with this method added to its call stack. Any
				// other exception is wrapped so that callers see a single exception type.
				err.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqle)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD_NAME, sqle);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Returns false only when validation fails; in every other path that doesn't throw it
		/// returns true, even when the node type matches no case. Exceptions from the service calls
		/// reach the catch blocks below and are rethrown as TortaraException.
		/// </summary>
		private bool SaveData()
		{
			string CLASS_METHOD_NAME = "SaveData";
			try
			{
				// The node type decides which tab is validated, which entity type is built and
				// which service wrapper saves it.
				switch (this._currentTxPlanNodeType)
				{
					#region TxPlan
					case (CommonEnumerators.TxPlanNodeTypes.nodePlan):
					{
						if (ValidateDetails(tabTxPlan) == false)
							return false;
						// In add mode every plan field is set here, including creation audit
						// fields and ID 0. The server's ID from results is copied back so later
						// child saves and the signature voiding use the real key.
						if (CurrentMode == Mode.enuAddMode)
						{
							// Patient plans are tied to PatientID; any other plan type is stored
							// as a template with Patient_Id 0.
							if (PlanType == TxPlanTypes.PatientTxPlan)
							{
								this._currentPlan.Template = false;
								this._currentPlan.Patient_Id = this.PatientID;
							}
							else
							{
								this._currentPlan.Template = true;
								this._currentPlan.Patient_Id = 0;
							}
							this._currentPlan.Plan_Description = this.txtPlanName.Text;
							this._currentPlan.Plan_Summary = this.txtSummary.Text;
							this._currentPlan.Frequency_Days = this.ntbCFTimes.Text;
							this._currentPlan.Frequency_Id = this.cboFrequencyTypes.SelectedValue.ToString();
							this._currentPlan.Deleted = false;
							this._currentPlan.Change_Counter = 0;
							this._currentPlan.Created_By = MainSDIForm.appObject.UserID;
							this._currentPlan.Created_Date = MainSDIForm.CurrentDate;
							this._currentPlan.Full_Name = MainSDIForm.appObject.UserName;
							this._currentPlan.ID = 0;
							this._currentPlan.Type_Id = Convert.ToInt32(this.cboType.SelectedValue);
							this._currentPlan.Status_Id = 1;
							this._currentPlan.CounselingTypeID = Convert.ToInt32(this.cboCounselingType.SelectedValue);
							this._currentPlan.Modified_By = MainSDIForm.appObject.UserID;
							this._currentPlan.Modified_Date = DateTime.Now;
							// The service call runs on a thread-pool thread and .Result blocks the
							// form until it finishes. A failure surfaces as an AggregateException,
							// which the general catch wraps.
							TxPlan results = Task.Run(() =>
							{
								return TxPlanServiceWrapper.SaveTxPlan(MainSDIForm.Server, this._currentPlan);
							}).Result;
							this._currentPlan.ID = results.ID;
						}
						else if (CurrentMode == Mode.enuEditMode)
						{
							// In edit mode only the editable fields and modification audit fields
							// are overwritten; Template, Patient_Id and creation fields keep their
							// loaded values.
							this._currentPlan.Plan_Description = this.txtPlanName.Text;
							this._currentPlan.Plan_Summary = this.txtSummary.Text;
							this._currentPlan.Frequency_Days = this.ntbCFTimes.Text;
							// With no frequency type selected, Frequency_Id becomes an empty
							// string instead of throwing on the null value.
							if (this.cboFrequencyTypes.SelectedValue != null)
							{ this._currentPlan.Frequency_Id = this.cboFrequencyTypes.SelectedValue.ToString(); }
							else
							{ this._currentPlan.Frequency_Id = ""; }
							// A missing selection, or a selected value of 0 or less, stores
							// CounselingTypeID as null; a value such as 3 is stored as 3.
							if (this.cboCounselingType.SelectedValue != null)
							{
								if (Convert.ToInt32(this.cboCounselingType.SelectedValue) > 0)
								{
									this._currentPlan.CounselingTypeID = Convert.ToInt32(this.cboCounselingType.SelectedValue);
								}
								else { this._currentPlan.CounselingTypeID = null; }
							}
							else { this._currentPlan.CounselingTypeID = null; }
							this._currentPlan.Modified_By = MainSDIForm.appObject.UserID;
							this._currentPlan.Modified_Date = DateTime.Now;
							TxPlan results = Task.Run(() =>
							{
								return TxPlanServiceWrapper.SaveTxPlan(MainSDIForm.Server, this._currentPlan);
							}).Result;
							// Incremented only after SaveTxPlan returns, so an exception from the
							// save leaves the local counter unchanged.
							this._currentPlan.Change_Counter++;
							// The plan node's label is rebuilt from the current name, e.g. a name
							// of Intake gives "Treatment Plan (Intake) [ACTIVE]".
							this.trvTxPlanItems.SelectedNode.Text = "Treatment Plan (" + this.txtPlanName.Text + ") [ACTIVE]";
						}
						this.ChangePlanActiveLabels();
						break;
					}
					#endregion
					#region Problem
					case (CommonEnumerators.TxPlanNodeTypes.nodeProblem):
						{
							TxPlanProblem problem = null;
							if (ValidateDetails(tabProblem) == false)
								return false;
							if (CurrentMode == Mode.enuAddMode)
							{
								// A new problem starts with ID 0 and counter 0; the ID is replaced
								// below by the value the save returns.
								problem = new TxPlanProblem();
								problem.ID = 0;
								problem.Change_Counter = 0;
							}
							else if (CurrentMode == Mode.enuEditMode)
							{
								// Edit mode fetches the problem object held by _currentPlan, by
								// the ID read from the selected node, so the assignments below
								// also change the in-memory plan.
								problem = GetProblemOnCurrentPlan(Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode));
							}

							problem.Problem_Description = this.txtProblemText.Text;
							problem.Notes = this.txtProblemNotes.Text;
							problem.Problem_Type_Id = Convert.ToInt32(this.cboProblemType.SelectedValue);
							problem.Problem_Type_Description = this.cboProblemType.Text;
							problem.Problem_Severity_Rating_Id = Convert.ToInt32(this.cboSeverity.SelectedValue);
							problem.Problem_Severity = this.cboSeverity.Text;
							problem.Problem_Status_Id = Convert.ToInt32(this.cboStatusProblem.SelectedValue);
							problem.Problem_Category_Id = Convert.ToInt32(this.cboIndex.SelectedValue);
							problem.Date_Identified = Convert.ToDateTime(this.dteIdentified.BindableValue);
							problem.Date_Created = Convert.ToDateTime(this.dteAdded.BindableValue);

							// Links the problem to the current plan's ID, which for a newly added
							// plan was set from the server result.
							problem.Tx_Plan_Id = this._currentPlan.ID;
							problem.Modified_By = MainSDIForm.appObject.UserID;
							problem.Modified_Date = DateTime.Now;
							// The plan's counter is raised before the service call, so it is
							// already incremented if the save throws.
							this._currentPlan.Change_Counter++;
							problem.ID = Task.Run(() =>
							{
								return TxPlanProblemServiceWrapper.SaveTxPlanProblem(MainSDIForm.Server, problem);
							}).Result;
							if (CurrentMode == Mode.enuEditMode)
								problem.Change_Counter++;
							// Tag and Text are refreshed from the saved object so the node carries
							// its new key and description.
							this.trvTxPlanItems.SelectedNode.Tag = problem.Key_ID;
							this.trvTxPlanItems.SelectedNode.Text = problem.Description;

							// Only new problems are appended; an edited problem already sits in
							// Problems because it was fetched from there.
							if (this.CurrentMode == Mode.enuAddMode)
								this._currentPlan.Problems.Add(problem);
						}
						break;
					#endregion
					#region Goal
					case (CommonEnumerators.TxPlanNodeTypes.nodeGoal):
						{
							if (ValidateDetails(tabGoal) == false)
								return false;
							TxPlanGoal goal = null;
							if (CurrentMode == Mode.enuAddMode)
							{
								goal = new TxPlanGoal();
								// A new goal starts with no scheduled event instance, ID 0 and
								// counter 0.
								goal.Sched_Event_Instance_id = 0;
                                goal.ID = 0;
								goal.Change_Counter = 0;
							}
							else if (CurrentMode == Mode.enuEditMode)
							{
								goal = GetGoalOnCurrentPlan(Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode));
							}

							goal.Duration = Convert.ToInt32(this.cboDuration.SelectedValue);
							goal.Goal_Description = this.txtGoalText.Text;
							goal.Goal_Type_Description = this.cboGoalType.Text;
							goal.Goal_Type_Id = Convert.ToInt32(this.cboGoalType.SelectedValue);
							goal.NextReviewDate = Convert.ToDateTime(this.dteNextReview.BindableValue);
							goal.Notes = this.txtGoalNotes.Text;
							goal.Target_Date = Convert.ToDateTime(this.dteTarget.BindableValue);
							goal.Term = this.cboTerm.SelectedValue.ToString();
							// The selected goal node's parent is its problem node; that ID becomes
							// Tx_Plan_Problem_Id and is used again to find tempProblem.
							goal.Tx_Plan_Problem_Id = Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode.Parent);
							goal.User_ID = MainSDIForm.appObject.UserID;
							goal.Modified_By = MainSDIForm.appObject.UserID;
							goal.Modified_Date = DateTime.Now;
							this._currentPlan.Change_Counter++;
							// Looked up before the save but only used in add mode, to attach the
							// new goal to its problem's Goals.
							TxPlanProblem tempProblem = GetProblemOnCurrentPlan(Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode.Parent));
							goal.ID = Task.Run(() =>
							{
								return TxPlanGoalServiceWrapper.SaveTxPlanGoal(MainSDIForm.Server, goal);
							}).Result;
							if (CurrentMode == Mode.enuEditMode)
								goal.Change_Counter++;
							// As for problems, the node is updated from the saved goal, and only a
							// newly added goal is appended to the parent's collection.
							this.trvTxPlanItems.SelectedNode.Tag = goal.Key_ID;
							this.trvTxPlanItems.SelectedNode.Text = goal.Description;

							if (this.CurrentMode == Mode.enuAddMode)
								tempProblem.Goals.Add(goal);
						}
						break;
					#endregion
					#region Method
					case (CommonEnumerators.TxPlanNodeTypes.nodeMethod):
						{
							TxPlanMethod method = null;
							if (ValidateDetails(tabMethod) == false)
								return false;
							if (CurrentMode == Mode.enuAddMode)
							{
								method = new TxPlanMethod();
								method.ID = 0;
								method.Change_Counter = 0;
							}
							else if (CurrentMode == Mode.enuEditMode)
							{
								method = GetMethodOnCurrentPlan(Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode));
							}

							// The parent node of a method is its goal; the goal's ID becomes
							// Tx_Plan_Goal_Id and a new method is appended to its Methods.
							TxPlanGoal tempGoal = GetGoalOnCurrentPlan(Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode.Parent));
							method.Method_Description = this.txtMethodText.Text;
							method.Method_Type_Description = this.cboMethodType.Text;
							method.Method_Type_Id = Convert.ToInt32(this.cboMethodType.SelectedValue);
							method.Notes = this.txtMethodNotes.Text;
							method.Staff_Id = Convert.ToInt32(this.cboStaff.SelectedValue);
							// An empty target date, either DBNull or null, defaults to the current
							// time instead of failing in Convert.ToDateTime.
							method.Target_Date = this.dteMethodTargetDate.BindableValue == DBNull.Value || this.dteMethodTargetDate.BindableValue == null ?
								DateTime.Now : Convert.ToDateTime(this.dteMethodTargetDate.BindableValue);
							method.Tx_Plan_Goal_Id = tempGoal.ID;
							method.Modified_By = MainSDIForm.appObject.UserID;
							method.Modified_Date = DateTime.Now;
							this._currentPlan.Change_Counter++;
							method.ID = Task.Run(() =>
							{
								return TxPlanMethodServiceWrapper.SaveTxPlanMethod(MainSDIForm.Server, method);
							}).Result;
							if (CurrentMode == Mode.enuEditMode)
								method.Change_Counter++;
							this.trvTxPlanItems.SelectedNode.Tag = method.Key_ID;
							this.trvTxPlanItems.SelectedNode.Text = method.Description;

							if (this.CurrentMode == Mode.enuAddMode)
								tempGoal.Methods.Add(method);
						}
						break;
					#endregion
					#region Outcome
					case (CommonEnumerators.TxPlanNodeTypes.nodeOutcome):
						{
							TxPlanOutcome outcome = null;
							if (ValidateDetails(tabOutcome) == false)
								return false;
							if (CurrentMode == Mode.enuAddMode)
							{
								// Unlike the other new entities, a new outcome only has its ID set
								// to 0 here.
								outcome = new TxPlanOutcome();
								outcome.ID = 0;
							}
							else if (CurrentMode == Mode.enuEditMode)
							{
								outcome = GetOutcomeOnCurrentPlan(Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode));
							}

							// The parent node of an outcome is its goal, which supplies
							// Tx_Plan_Goal_Id and receives new outcomes.
							TxPlanGoal tempGoal = GetGoalOnCurrentPlan(Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode.Parent));
							outcome.Notes = this.txtOutcomeNotes.Text;
							outcome.Outcome_Date = Convert.ToDateTime(this.dteOutcomeStatus.BindableValue);
							outcome.Outcome_Description = this.txtOutcomeText.Text;
							// Only patient plans take the chosen outcome status; for templates the
							// description is empty and the status ID is fixed at 1.
							if (PlanType == TxPlanTypes.PatientTxPlan)
							{
								outcome.Outcome_Status_Description = this.cboOutcomeStatus.Text;
								outcome.Outcome_Status_Id = Convert.ToInt32(this.cboOutcomeStatus.SelectedValue);
							}
							else
							{
								outcome.Outcome_Status_Description = "";
								outcome.Outcome_Status_Id = 1;
							}
							outcome.Outcome_Type_Description = this.cboOutcomeType.Text;
							outcome.Outcome_Type_Id = Convert.ToInt32(this.cboOutcomeType.SelectedValue);
							outcome.Tx_Plan_Goal_Id = tempGoal.ID;
							outcome.Modified_By = MainSDIForm.appObject.UserID;
							outcome.Modified_Date = DateTime.Now;
							this._currentPlan.Change_Counter++;
							outcome.ID = Task.Run(() =>
							{
								return TxPlanOutcomeServiceWrapper.SaveTxPlanOutcome(MainSDIForm.Server, outcome);
							}).Result;
							if (CurrentMode == Mode.enuEditMode)
								outcome.Change_Counter++;
							this.trvTxPlanItems.SelectedNode.Tag = outcome.Key_ID;
							this.trvTxPlanItems.SelectedNode.Text = outcome.Description;

							if (this.CurrentMode == Mode.enuAddMode)
								tempGoal.Outcomes.Add(outcome);
						}
						break;
					#endregion
					#region Intervention
					case (CommonEnumerators.TxPlanNodeTypes.nodeIntervention):
						{
							if (ValidateDetails(tabIntervention) == false)
								return false;
							TxPlanIntervention intervention = null;
                            // Read before the add/edit branch because the edit lookup needs the
                            // parent type and the switch below uses it to pick the level and the
                            // parent collection.
                            var parentNodeType = (CommonEnumerators.TxPlanNodeTypes)Tree.GetObjectTypeFromNode(this.trvTxPlanItems.SelectedNode.Parent);
							if (CurrentMode == Mode.enuAddMode)
							{
								intervention = new TxPlanIntervention();
								intervention.ID = 0;
								intervention.Change_Counter = 0;
							}
							else if (CurrentMode == Mode.enuEditMode)
							{
								intervention = GetInterventionOnCurrentPlan(Tree.GetIdFromNode(this.trvTxPlanItems.SelectedNode),
                                    parentNodeType);
							}
							intervention.Intervention_Description = this.txtIntervention.Text;
							intervention.Intervention_Type_Description = this.cboInterventionType.Text;
							intervention.Intervention_Type_Id = Convert.ToInt32(this.cboInterventionType.SelectedValue);
							// The parent ID is used again below to find the parent object when a
							// new intervention is added.
							intervention.Tx_Plan_Parent_Id = Tree.GetParentIdFromNode(this.trvTxPlanItems.SelectedNode);
							intervention.Modified_By = MainSDIForm.appObject.UserID;
							intervention.Modified_Date = DateTime.Now;
							this._currentPlan.Change_Counter++;

							// The level records the parent type: plan 1, problem 2, goal 3, method
							// 4, outcome 5. Each case saves the intervention and, in add mode,
							// appends it to that parent's Interventions. A parent type outside
							// these five saves nothing, yet the node below is still relabelled.
							switch (parentNodeType) // The new intervention's parent's node type
							{
								case (CommonEnumerators.TxPlanNodeTypes.nodePlan):
									intervention.Intervention_Level = 1;
									intervention.ID = Task.Run(() => { return TxPlanInterventionServiceWrapper.SaveTxPlanIntervention(MainSDIForm.Server, intervention); }).Result;
									if (CurrentMode == Mode.enuEditMode)
										intervention.Change_Counter++;
									if (this.CurrentMode == Mode.enuAddMode)
										this._currentPlan.Interventions.Add(intervention);
									break;
								// Parent is a problem
								case (CommonEnumerators.TxPlanNodeTypes.nodeProblem):
									intervention.Intervention_Level = 2;
									intervention.ID = Task.Run(() => { return TxPlanInterventionServiceWrapper.SaveTxPlanIntervention(MainSDIForm.Server, intervention); }).Result;
									if (CurrentMode == Mode.enuEditMode)
										intervention.Change_Counter++;
									if (this.CurrentMode == Mode.enuAddMode)
										this.GetProblemOnCurrentPlan(intervention.Tx_Plan_Parent_Id).Interventions.Add(intervention);
									break;
								// Parent is a GOAL
								case (CommonEnumerators.TxPlanNodeTypes.nodeGoal):
									intervention.Intervention_Level = 3;
									intervention.ID = Task.Run(() => { return TxPlanInterventionServiceWrapper.SaveTxPlanIntervention(MainSDIForm.Server, intervention); }).Result;
									if (CurrentMode == Mode.enuEditMode)
										intervention.Change_Counter++;
									if (this.CurrentMode == Mode.enuAddMode)
										this.GetGoalOnCurrentPlan(intervention.Tx_Plan_Parent_Id).Interventions.Add(intervention);
									break;
								// Parent is a METHOD
								case (CommonEnumerators.TxPlanNodeTypes.nodeMethod):
									intervention.Intervention_Level = 4;
									intervention.ID = Task.Run(() => { return TxPlanInterventionServiceWrapper.SaveTxPlanIntervention(MainSDIForm.Server, intervention); }).Result;
									if (CurrentMode == Mode.enuEditMode)
										intervention.Change_Counter++;
									if (this.CurrentMode == Mode.enuAddMode)
										this.GetMethodOnCurrentPlan(intervention.Tx_Plan_Parent_Id).Interventions.Add(intervention);
									break;
								// Parent is an Outcome
								case (CommonEnumerators.TxPlanNodeTypes.nodeOutcome):
									intervention.Intervention_Level = 5;
									intervention.ID = Task.Run(() => { return TxPlanInterventionServiceWrapper.SaveTxPlanIntervention(MainSDIForm.Server, intervention); }).Result;
									if (CurrentMode == Mode.enuEditMode)
										intervention.Change_Counter++;
									if (this.CurrentMode == Mode.enuAddMode)
										this.GetOutcomeOnCurrentPlan(intervention.Tx_Plan_Parent_Id).Interventions.Add(intervention);
									break;
							}

                            // The node is updated after the switch, so this runs for every parent
                            // type.
                            trvTxPlanItems.SelectedNode.Tag = intervention.Key_ID;
							trvTxPlanItems.SelectedNode.Text = intervention.Description;
						}
						break;
					#endregion
				}
				// Void plan signature
				Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.TreatmentPlan,
                    this._currentPlan.Type_Id, this._currentPlan.ID, MainSDIForm.appObject.UserID);
				// Once the plan's signatures have been voided through
				// DigitalSigning.VoidSignatures, the local state is reset to NotSigned unless it
				// was already NotSigned, SignatureNotSupported or Voided. The top-level tree
				// node's image is then set to index 0.
				if (_currentPlan.IsSigned != (int)DigitalSigning.SignatureStates.NotSigned &&
					_currentPlan.IsSigned != (int)DigitalSigning.SignatureStates.SignatureNotSupported &&
					_currentPlan.IsSigned != (int)DigitalSigning.SignatureStates.Voided)
				{
					_currentPlan.IsSigned = (int)DigitalSigning.SignatureStates.NotSigned;
					Tree.GetMasterParentFromNode(trvTxPlanItems.SelectedNode).ImageIndex = 0;
				}
				return true;
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqle)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD_NAME, sqle);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD_NAME, exc);
			}
		}

		/// <summary>
		/// Reloads the form for the patient selected in the main form. This happens only when the
		/// form is not locked, is patient-aware and has NeedsPatientRefresh set.
		/// </summary>
		public override void RefreshScreen()
		{
			string CLASS_METHOD_NAME = "RefreshScreen";
			try
			{
				if (!IsLocked && IsPatientAware && NeedsPatientRefresh)
				{
					// bIsLoading stays true while the type is reset and the detail and data are
					// reloaded, and is cleared before base.RefreshScreen runs.
					this.bIsLoading = true;
					mlPatientId = MainSDIForm.CurrentPatientID;
					PatientID = (int)mlPatientId;
					// The type combo returns to its first entry before ChangeLabels, ClearDetail
					// and RetrieveData run.
					this.cboType.SelectedIndex = 0;
					ChangeLabels();
					ClearDetail();
					RetrieveData();
					bIsLoading = false;
					// Cleared so that later calls skip the reload until the flag is set again.
					NeedsPatientRefresh = false;
					base.RefreshScreen();
					// A positive refreshToMode selects that value in cboType after the reload and
					// is then reset to 0, so it applies to one refresh only.
					if (refreshToMode > 0)
					{
						this.cboType.SelectedValue = this.refreshToMode;
						refreshToMode = 0;
					}
				}
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, CLASS_METHOD_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqle)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD_NAME, sqle);
			}
			catch (Exception exc)
			{
				throw new TortaraException("", CLASS_NAME, CLASS_METHOD_NAME, exc);
			}
		}

		#endregion

	}
}

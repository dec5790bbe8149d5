/*
 * Fills and clears the treatment-plan screen's detail tabs for whichever tree node is selected,
 * and loads the screen's lists and plans when it opens. Display sets the plan kind and patient,
 * fills every combo, puts the screen in browse mode with loading off, and then runs the plan-type
 * handler; RetrieveData fetches txPlanCol and BindTree rebuilds the tree from it. BindControls
 * first blanks every tab through ClearDetail and then picks one Bind method by
 * _currentTxPlanNodeType. Each Bind method reads the shared _currentPlan, PlanType, CurrentMode
 * and bIsLoading, and writes only when the screen is browsing and not loading. Every method
 * records its name on the TortaraException call stack before rethrowing.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Counseling;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Tortara.Framework.WebAPI;
using Tortara.Framework.WebAPI.Shared;
using Janus.Windows.GridEX.EditControls;

namespace Solsalio.Client
{
	public partial class TxPlans2 : MethCenteredSDIChildDoc
	{
   		#region BindControls
		
		/// <summary>
		/// Refreshes the detail tabs for the current selection. Header, case-note text and review
		/// text nodes leave every field empty, as do a null _currentPlan and any node type without
		/// a case below.
		/// </summary>
		public virtual void BindControls(  )
		{
			// The same name is pushed on a rethrown TortaraException or given to a new one, so the
			// call stack names each frame the error passed through.
			string METHOD_NAME = "BindControls()";

			try
			{
				// Clearing runs before dispatch, so fields filled for the previously selected node
				// never stay behind when the new node binds fewer fields or none.
				ClearDetail();
				if (_currentPlan != null)
				{
					// Every case calls one Bind method, and each of those writes only in browse
					// mode when bIsLoading is false. In any other mode the fields stay as
					// ClearDetail left them.
					switch (_currentTxPlanNodeType)
					{
						case CommonEnumerators.TxPlanNodeTypes.nodeDummyHeader:
						case CommonEnumerators.TxPlanNodeTypes.nodeCaseNoteText:
						case CommonEnumerators.TxPlanNodeTypes.nodeReviewText:
							break;
						case CommonEnumerators.TxPlanNodeTypes.nodePlan:
							BindPlan();
							break;
						case CommonEnumerators.TxPlanNodeTypes.nodeProblem:
							BindProblem();
							break;
						case CommonEnumerators.TxPlanNodeTypes.nodeGoal:
							BindGoal();
							break;
						case CommonEnumerators.TxPlanNodeTypes.nodeMethod:
							BindMethod();
							break;
						case CommonEnumerators.TxPlanNodeTypes.nodeOutcome:
							BindOutcome();
							break;
						case CommonEnumerators.TxPlanNodeTypes.nodeIntervention:
							BindIntervention();
							break;
						case CommonEnumerators.TxPlanNodeTypes.nodeCaseNote:
							BindCaseNote();
							break;
						case CommonEnumerators.TxPlanNodeTypes.nodeReview:
							BindReviewNote();
							break;
					}
				}
			}
			catch (TortaraException ne)
			{
				// A TortaraException already carries a call stack, so this frame is pushed onto
				// it and the exception is rethrown. SQL errors and other errors are wrapped in a
				// new TortaraException naming this class and method.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException Err)
			{
				// A SqlException is wrapped the same way as any other non-Tortara error, with an
				// empty message and the inner error kept.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}		
		}
		#endregion

        #region BindReviewNote
        /// <summary>
        /// Shows the selected review note's date, billable units and text.
        /// </summary>
        private void BindReviewNote()
        {
            string METHOD_NAME = "BindReviewNote";

            try
            {
                // Outside browse mode, or while loading, nothing is written, and the fields stay
                // blank from ClearDetail.
                if ((CurrentMode == Mode.enuBrowseMode) && !bIsLoading)
                {
                    // The note is found by the id stored on the selected tree node. A null result
                    // leaves the review tab empty.
                    AdvancedCaseNote oreviewnote = GetReviewNoteOnCurrentPlan(Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));

                    if (oreviewnote != null)
                    {
                        // Review note fields are filled only for patient plans. Other plan types
                        // keep them empty.
                        if (PlanType == TxPlanTypes.PatientTxPlan)
                        {
                            dteRevEntryDate.BindableValue = System.Convert.ToDateTime(oreviewnote.NoteDate);
                            txtRevBillableUnits.Text = oreviewnote.BillableUnits.ToString();
                            // The note box shows the text concatNoteText builds from the note, not
                            // a single field copied as it is.
                            txtRevNote.Text = concatNoteText(oreviewnote);
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException Err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion

        #region BindCaseNote
        /// <summary>
        /// Shows the selected case note's date, note type, billable units and text, using the same
        /// guards as BindReviewNote.
        /// </summary>
        private void BindCaseNote()
        {
            string METHOD_NAME = "BindCaseNote";

            try
            {
                if ((CurrentMode == Mode.enuBrowseMode) && !bIsLoading)
                {
                    AdvancedCaseNote ocasenote = GetCaseNoteOnCurrentPlan(Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));

                    if (ocasenote != null)
                    {
                        // Case note fields are filled only for patient plans.
                        if (PlanType == TxPlanTypes.PatientTxPlan)
                        {
                            dteCNEntryDate.BindableValue = System.Convert.ToDateTime(ocasenote.NoteDate);
                            // The note type is picked by its id. A value the combo does not hold
                            // leaves nothing selected.
                            cboNoteType.SelectedValue = ocasenote.NoteTypeID;
                            txtCNBillableUnits.Text = ocasenote.BillableUnits.ToString();
                            txtCNNote.Text = concatNoteText(ocasenote);
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException Err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion

		#region BindOutcome

		/// <summary>
		/// Shows the selected outcome, found by the tree node's id, and does nothing when no
		/// outcome matches.
		/// </summary>
		private void BindOutcome()
		{
			string METHOD_NAME = "BindOutcome";

			try
			{
				if ((CurrentMode == Mode.enuBrowseMode) && !bIsLoading)
				{
                    Tortara.Framework.WebAPI.Counseling.TxPlanOutcome ooutcome = GetOutcomeOnCurrentPlan(Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));

					if (ooutcome != null)
					{
						txtOutcomeText.Text = ooutcome.Outcome_Description;
						cboOutcomeType.SelectedValue = ooutcome.Outcome_Type_Id;

						// Description and type always show. Notes, date and status are filled only
						// for patient plans.
						if (PlanType == TxPlanTypes.PatientTxPlan)
						{
							txtOutcomeNotes.Text = ooutcome.Notes;
							// The status date is assigned without conversion, unlike the method
							// target date, which passes through Convert.ToDateTime.
							dteOutcomeStatus.BindableValue = ooutcome.Outcome_Date;
							cboOutcomeStatus.SelectedValue = ooutcome.Outcome_Status_Id;
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException Err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}		
		}
		#endregion

		#region BindMethod

		/// <summary>
		/// Shows the selected method's description and type, and for patient plans its notes,
		/// target date and assigned staff member.
		/// </summary>
		private void BindMethod()
		{
			string METHOD_NAME = "BindMethod";

			try
			{
				if ((CurrentMode == Mode.enuBrowseMode) && !bIsLoading)
				{
                    Tortara.Framework.WebAPI.Counseling.TxPlanMethod omethod = GetMethodOnCurrentPlan(Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));

					if (omethod != null)
					{
						txtMethodText.Text = omethod.Method_Description;
						cboMethodType.SelectedValue = omethod.Method_Type_Id;

						// Notes, target date and staff are filled only for patient plans.
						// Description and type always show.
						if (PlanType == TxPlanTypes.PatientTxPlan)
						{
							txtMethodNotes.Text = omethod.Notes;
							// The target date goes through Convert.ToDateTime before reaching the
							// calendar's BindableValue.
							dteMethodTargetDate.BindableValue = System.Convert.ToDateTime(omethod.Target_Date);
							cboStaff.SelectedValue = omethod.Staff_Id;
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException Err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}		
		}
		#endregion

		#region BindIntervention

		/// <summary>
		/// Shows the selected intervention's description and type.
		/// </summary>
		private void BindIntervention()
		{
			string METHOD_NAME = "BindIntervention";

			try
			{
				if ((CurrentMode == Mode.enuBrowseMode) && !bIsLoading)
				{
                    // Besides the node's id, the lookup gets the object type of the node's parent,
                    // read from the tree. The selected node therefore needs a parent node.
                    Tortara.Framework.WebAPI.Counseling.TxPlanIntervention ointervention = GetInterventionOnCurrentPlan(Tree.GetIdFromNode(trvTxPlanItems.SelectedNode), (CommonEnumerators.TxPlanNodeTypes)Tree.GetObjectTypeFromNode(trvTxPlanItems.SelectedNode.Parent));
					
					txtIntervention.Text = ointervention.Intervention_Description;
					cboInterventionType.SelectedValue = ointervention.Intervention_Type_Id;
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException Err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}		
		}
		#endregion

		#region BindPlan

		/// <summary>
		/// Shows the current plan's header fields: status, frequency, counseling type, summary,
		/// name, creation date and creator.
		/// </summary>
		private void BindPlan()
		{
			string METHOD_NAME = "BindPlan";

			try
			{
				if ((CurrentMode == Mode.enuBrowseMode) && !bIsLoading)
				{
					if (_currentPlan != null)
					{
						txtPlanStatus.Text = _currentPlan.Status_Description;
						ntbCFTimes.Text = _currentPlan.Frequency_Days;

						// An empty Frequency_Id sets SelectedValue to -1, which clears the combo's
						// selection instead of selecting the empty value.
						if (_currentPlan.Frequency_Id != "")
						{
							cboFrequencyTypes.SelectedValue = _currentPlan.Frequency_Id;
						}
						else
						{
							cboFrequencyTypes.SelectedValue = -1;
						}

                        // A null counseling type likewise clears the combo with -1.
                        if (_currentPlan.CounselingTypeID != null)
                        {
                            cboCounselingType.SelectedValue = _currentPlan.CounselingTypeID;
                        }
                        else
                        {
                            cboCounselingType.SelectedValue = -1;
                        }

						txtSummary.Text = _currentPlan.Plan_Summary;
						txtPlanName.Text = _currentPlan.Plan_Description;
						// Only the date part is shown, formatted by the current culture's short
						// date pattern.
						txtCreatedOn.Text = _currentPlan.Created_Date.ToShortDateString();
						txtCreatedby.Text = _currentPlan.User_Name;
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException Err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}		
		}
		#endregion

		#region BindProblem

		/// <summary>
		/// Shows the selected problem, found by the tree node's id.
		/// </summary>
		private void BindProblem()
		{
			string METHOD_NAME = "BindProblem";

			try
			{
				if ((CurrentMode == Mode.enuBrowseMode) && !bIsLoading)
				{
                    Tortara.Framework.WebAPI.Counseling.TxPlanProblem oproblem = GetProblemOnCurrentPlan(Tree.GetIdFromNode(trvTxPlanItems.SelectedNode));

					if (oproblem != null)
					{
						// Template plans leave notes, identified date and added date empty.
						// Description, type, category, status and severity always show.
						if (!_currentPlan.Template)
						{
							txtProblemNotes.Text = oproblem.Notes;
							dteIdentified.BindableValue = oproblem.Date_Identified;
							dteAdded.BindableValue = oproblem.Date_Created;
						}

						txtProblemText.Text = oproblem.Problem_Description;
						// as the Int64 its list holds (Mono's combo matches a value by Equals: an int finds none)
						cboProblemType.SelectedValue = (long)oproblem.Problem_Type_Id;
						cboIndex.SelectedValue = oproblem.Problem_Category_Id;
						cboStatusProblem.SelectedValue = oproblem.Problem_Status_Id;
						cboSeverity.SelectedValue = oproblem.Problem_Severity_Rating_Id;
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException Err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}		
		}
		#endregion

		#region BindGoal

		/// <summary>
		/// Finds the selected goal by walking the plan's problems and then that problem's goals,
		/// instead of using a lookup helper.
		/// </summary>
		private void BindGoal()
		{
			string METHOD_NAME = "BindGoal";

			try
			{
				if ((CurrentMode == Mode.enuBrowseMode) && !bIsLoading)
				{
					if (_currentPlan != null)
					{
                        TxPlanProblem oproblem = null;
                        TxPlanGoal ogoal = null;

						// The goal's id comes from the selected node and its problem's id from the
						// node's parent. For example, a goal node 12 under problem node 5 finds
						// problem 5 and then goal 12.
						int goalID = Tree.GetIdFromNode(trvTxPlanItems.SelectedNode);
						int problemID = Tree.GetParentIdFromNode(trvTxPlanItems.SelectedNode);

						// The first problem with a matching ID wins. If no problem matches, no
						// goal fields are filled.
						foreach (TxPlanProblem currentProblem in _currentPlan.Problems)
						{
							if (currentProblem.ID == problemID)
							{
								oproblem = currentProblem;
								break;
							}
						}

						if (oproblem != null)
						{
							foreach (TxPlanGoal currentGoal in oproblem.Goals)
							{
								if (currentGoal.ID == goalID)
								{
									ogoal = currentGoal;
									break;
								}
							}

							if (ogoal != null)
							{
								// As with problems, a template plan's goal leaves its notes empty.
								if (!_currentPlan.Template)
								{
									txtGoalNotes.Text = ogoal.Notes;
								}
								txtGoalText.Text = ogoal.Goal_Description;
								cboGoalType.SelectedValue = ogoal.Goal_Type_Id;

								// An empty term clears the term combo with -1. Otherwise the term
								// text itself is the selected value.
								if (ogoal.Term != "")
								{
									cboTerm.SelectedValue = ogoal.Term;
								}
								else
								{
									cboTerm.SelectedValue = -1;
								}
								// Duration is set after the term because the duration list is
								// filtered by term, as Display fills it.
								cboDuration.SelectedValue = ogoal.Duration;
								dteTarget.BindableValue = ogoal.Target_Date;
								dteNextReview.BindableValue = ogoal.NextReviewDate;
							}
						}
					}
				}
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException Err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}		
		}
		#endregion

		#region GetTargetDateFromGoal

		/// <summary>
		/// Returns the target date of the goal found by GetGoalOnCurrentPlan. If no goal is found,
		/// the null dereference is wrapped in a TortaraException by the last catch.
		/// </summary>
		private DateTime GetTargetDateFromGoal(int goalID)
		{
			string METHOD_NAME = "GetTargetDateFromGoal";

			try
			{
				int problemID = Tree.GetParentIdFromNode(trvTxPlanItems.SelectedNode);
				TxPlanGoal currentGoal = GetGoalOnCurrentPlan(goalID);
				return currentGoal.Target_Date;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (Microsoft.Data.SqlClient.SqlException Err)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
			}
			catch (Exception e)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
			}		
		}
		#endregion

        #region CheckPlanStatusForButtonState

        /// <summary>
        /// Sets bCurrentTxPlanComplete from the current plan's status. _currentPlan must not be
        /// null; otherwise the error comes back wrapped in a TortaraException.
        /// </summary>
        private void CheckPlanStatusForButtonState()
        {
            string METHOD_NAME = "CheckPlanStatusForButtonState";

            try
            {
                //check if the current plan is Completed or not
                if (_currentPlan.Status_Id.ToString() == "2")
                {
                    bCurrentTxPlanComplete = true;
                }
                else
                {
                    bCurrentTxPlanComplete = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException Err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, Err);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion

        #region ClearDetail

        /// <summary>
        /// Empties every field on the detail tabs: text boxes are blanked, combos lose their
        /// selection and dates are set to no date.
        /// </summary>
        private void ClearDetail()
        {
            string METHOD_NAME = "ClearDetail";

            try
            {
                // Every detail tab is cleared, including those ShowHideTabs has taken off the form.
                foreach (TabPage tab in new TabPage[] { tabTxPlan, tabProblem, tabGoal, tabMethod, tabIntervention, tabOutcome, tabCaseNote, tabReview })
                {
                    ClearDetailControls(tab);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Walks the whole control tree depth first. Text boxes are blanked, combos are deselected
        /// and Janus calendars get DBNull.
        /// </summary>
        private void ClearDetailControls(Control pControl)
        {
            foreach (Control thisControl in pControl.Controls)
            {
                if (thisControl is System.Windows.Forms.TextBoxBase)
                {
                    thisControl.Text = "";
                }
                else if (thisControl is ComboBox)
                {
                    ((ComboBox)thisControl).SelectedIndex = -1;
                }
                else if (thisControl is NJanusCalendar)
                {
                    ((NJanusCalendar)thisControl).BindableValue = DBNull.Value;
                }
                // The recursion runs for every child, not only for containers, so fields inside
                // group boxes or panels on a tab (tab, then group box, then text box) are cleared
                // as well.
                ClearDetailControls(thisControl);
            }
        }
        #endregion

        #region Display

        /// <summary>
        /// Opens the screen as its menu asks (MainForm passes the plan kind, then the patient's id for a
        /// patient's plans): Print's report, the plan types (code table 44, as NewTreatmentPlan lists them)
        /// and the items' lists, then the plans of the first type, as RefreshScreen reloads them.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display";

            try
            {
                // arguments[0] must cast to MethEnumerators.TxPlanTypes. enuTemplate opens
                // templates, and any other value opens a patient's plans.
                PlanType = (Solsalio.Common.MethEnumerators.TxPlanTypes)arguments[0] == Solsalio.Common.MethEnumerators.TxPlanTypes.enuTemplate ? TxPlanTypes.TxPlanTemplates : TxPlanTypes.PatientTxPlan;
                // Templates belong to no patient, so the patient id is 0 for them. Plan retrieval
                // passes this value.
                mlPatientId = PlanType == TxPlanTypes.PatientTxPlan ? MainSDIForm.CurrentPatientID : 0;
                PatientID = (int)mlPatientId;
                // Print's report: the template report (128) for templates, the detailed plan (31) for a patient's plans
                ReportID = PlanType == TxPlanTypes.TxPlanTemplates ? 128 : 31;
                ctCodeTables = MainSDIForm.appObject.CodeTables;
                // The plan-type combo must be filled before the handler call near the end, which
                // reads its selected value.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboType, 44);
                // a problem's lists: its types (the preselected problems Treatment Plan Preselected Items keeps), its
                // status, severity and category (their code tables)
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "tx_plan_preselected_problems_t", cboProblemType);
                // Problem status, severity and category each come from their own code table.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboStatusProblem, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctTxPlanProblemStatuses);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboSeverity, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctTxPlanProblemSeverityRatings);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboIndex, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctTxPlanProblemCategories);
                // a goal's, method's, intervention's and outcome's types (dsLists, as FilterCombo reads them): the preselected
                // items of each kind (1 goals, 2 methods, 4 interventions, 3 outcomes), one row under each item it is related to
                // (an intervention's by its level), and the preselected "Other" (item 1, words of the user's own) at every level
                foreach (int kind in new[] { 1, 2, 4, 3 })
                {
                    // One table is appended to dsLists for each kind, in the order 1, 2, 4, 3.
                    // Each table has id and description, plus the parent id and level columns used
                    // for filtering.
                    System.Data.DataTable types = dsLists.Tables.Add();
                    types.Columns.Add("id", typeof(int));
                    types.Columns.Add("description", typeof(string));
                    types.Columns.Add("parent_id", typeof(int));
                    types.Columns.Add("parent_type_id", typeof(int));
                    // The row with id 1 in the problem-type list is copied in with only its id and
                    // description. Its parent columns stay DBNull, so it is not tied to any single
                    // parent.
                    foreach (System.Data.DataRow other in ((System.Data.DataTable)cboProblemType.DataSource).Select("id = 1"))
                        types.Rows.Add(other["id"], other["description"]);
                    // The call runs on a worker task, and .Result makes this method wait for the
                    // data set before going on.
                    System.Data.DataSet items = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("tx_plan_preselected_items_retrieve_p", false, kind)).Result;
                    foreach (System.Data.DataRow item in items.Tables[0].Rows)
                        foreach (string parent in item["related_item_ids"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            types.Rows.Add(item["item_id"], item["item_text"], parent, item["level"]);
                }
                // a goal's term and its duration in days, filtered by the term: plain lists of the stand-in (README)
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "term", "term", "tx_plan_goal_terms_t", cboTerm);
                // The duration list carries the term as its filter column, which lets the duration
                // combo follow the selected term.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "duration", "duration", "term", "tx_plan_goal_durations_t", cboDuration, null, false, false);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboOutcomeStatus, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctTxPlanOutcomeStatuses);
                // the plan report's definition (report 31), by whose id the detailed plan's print reads its parameters
                _txPlanReportDefinition = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.ReportingServiceWrapper.GetReportDefinition(MainSDIForm.Server, 31)).Result;
                // a plan's case notes and reviews are added and edited in Case Notes (its security object, 155, as Add Case Note
                // opens it), by its rights
                var rights = MainSDIForm.appObject.SecurityAccessCollection;
                // Add and edit rights are read once here and kept in fields for later checks.
                mbCaseNotesAddPermission = rights.HasAddPermission(Tortara.Framework.Remote.Shared.SecuritySubSystems.SubSystem.Counseling, 155);
                mbCaseNotesEditPermission = rights.HasEditPermission(Tortara.Framework.Remote.Shared.SecuritySubSystems.SubSystem.Counseling, 155);
                // Labels are adjusted before any data binds.
                ChangeLabels();
                // the screen opens browsing (its Mode's first member is Add): a node chosen shows its details
                CurrentMode = Mode.enuBrowseMode;
                bIsLoading = false;
                // the first plan type loads its plans as a user's choice does (the plans, the Add Plan button)
                cboType_SelectedIndexChanged(cboType, EventArgs.Empty);
                // The base display runs last, after all lists and the first plans are in place.
                base.Display(arguments);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion

        #region RetrieveData / BindTree

        /// <summary>
        /// Loads the plans of the selected plan type (the patient's plans, or the templates) and
        /// rebuilds the tree from them.
        /// </summary>
        private void RetrieveData()
        {
            string METHOD_NAME = "RetrieveData";

            try
            {
                // When no plan type is selected, type id 0 is sent.
                int iTypeId = cboType.SelectedValue == null ? 0 : Convert.ToInt32(cboType.SelectedValue);
                bool bTemplate = PlanType == TxPlanTypes.TxPlanTemplates;

                // The request carries the patient id, the View Deleted check box, the template
                // flag and the type id. .Result waits for the collection before the tree is
                // rebuilt.
                txPlanCol = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling.TxPlans.TxPlanCollectionServiceWrapper.GetTxPlanCollection(
                    MainSDIForm.Server, (int)mlPatientId, chkViewDeleted.Checked, bTemplate, iTypeId)).Result;

                // The tree is rebuilt only after txPlanCol has been replaced, so it always
                // reflects the latest fetch.
                BindTree();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Rebuilds the plan tree from txPlanCol; each node's tag is its item's Key_ID.
        /// </summary>
        private void BindTree()
        {
            string METHOD_NAME = "BindTree";

            try
            {
                // Building the nodes between BeginUpdate and EndUpdate stops the tree from
                // repainting once for each node added.
                trvTxPlanItems.BeginUpdate();
                Tree.BuildTree(trvTxPlanItems.Nodes, txPlanCol);
                trvTxPlanItems.EndUpdate();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }
        #endregion
    }
}

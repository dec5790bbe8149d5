/*
 * Handles the case note screen's filters, buttons and detail controls, and keeps a selected note
 * and its detail controls in step. The grid shows _advancedCaseNoteCollection through the
 * BindingSource bs; when its current row changes, BSCurrentChanged copies the note into the
 * controls and picks the matching template into _currentTemplate. While the form is in add or edit
 * mode, control handlers write back into that note and set isDirty, and the time handlers derive
 * billable units and end time from the template's minutes per unit. saveData copies the controls
 * into the note, saves it through the case notes web service and reloads the list. Event handlers
 * show errors through Error.Show; helper methods push their name onto a TortaraException's call
 * stack or wrap other exceptions, then rethrow.
 */
using System;
using System.Web.Services;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Counseling;
using App = Tortara.Framework.Common.Forms.App;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;


namespace Solsalio.Client
{
	public partial class CaseNotesAdvanced : MethCenteredSDIChildDoc, ISolsalioForm, IDisposable
	{
		#region Events

		/// <summary>
		/// Rebuilds the row filter of bs from the three filter controls and rebinds the grid.
		/// Nothing runs while isLoading is set. Example: note type value 5 and entered-by value 12
		/// with Billable checked gives "NoteTypeID = 5 and UserID = 12  and Billable = True ".
		/// </summary>
		private void FilterNotes()
		{
			string METHOD_NAME = "FilterNotes";

			try
			{
				if (!isLoading)
				{
					// Remembers which filter control has focus, falling back to the Billable check
					// box, so focus can be put back after the grid is rebound.
					Control c;

					if (cboNoteTypeFilter.Focused)
					{
						c = cboNoteTypeFilter;
					}
					else if (cboEnteredByFilter.Focused)
					{
						c = cboEnteredByFilter;
					}
					else
					{
						c = chkBillableFilter;
					}


					string strFilter = "";

					// Index 0 of each filter combo adds no condition; only a later entry filters
					// the list.
					if (cboNoteTypeFilter.SelectedIndex > 0)
					{
						strFilter += string.Format("NoteTypeID = {0}", Convert.ToInt32(cboNoteTypeFilter.SelectedValue));
					}

					if (cboEnteredByFilter.SelectedIndex > 0)
					{
						// The " and " joiner is added only when an earlier condition is already in
						// the string, so the filter never begins with "and".
						if (strFilter.Length > 0)
						{
							strFilter += string.Format(" and UserID = {0} ", Convert.ToInt32(cboEnteredByFilter.SelectedValue));
						}
						else
						{
							strFilter += string.Format(" UserID = {0} ", Convert.ToInt32(cboEnteredByFilter.SelectedValue));
						}
					}

					if (chkBillableFilter.Checked)
					{
						if (strFilter.Length > 0)
						{
							strFilter += string.Format(" and Billable = {0} ", true);
						}
						else
						{
							strFilter += string.Format(" Billable = {0} ", true);
						}
					}


					// Removing the handler before the data source and filter change keeps that
					// rebinding from running bs_CurrentChanged here; removing a handler that is
					// not attached does nothing.
					if (bs == null) bs = new BindingSource();
					bs.CurrentChanged -= new EventHandler(bs_CurrentChanged);

					this.grdDetails.SelectedRows.Clear();
					// BeginInit and EndInit bracket the source and filter change, so the grid
					// takes up the new rows in one step.
					this.grdDetails.BeginInit();
					bs.DataSource = _advancedCaseNoteCollection;

					bs.Filter = null;

					bs.Filter = strFilter;
					this.grdDetails.EndInit();
					BindControls();
					this.grdDetails.Invalidate();

					c.Focus();
				}
			}
			catch (TortaraException ex)
			{
				// The same three catches recur through this file: a TortaraException gets this
				// method pushed onto its call stack; SQL and other exceptions are wrapped with
				// class and method name. Non-handler methods rethrow, while event handlers pass
				// the result to Error.Show.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void timeStart_KeyUp(object sender, KeyEventArgs e)
		{
		}

		private void timeStart_KeyDown(object sender, KeyEventArgs e)
		{
			string METHOD_NAME = "timeStart_KeyDown";

			try
			{
				// Tab moves focus to the first enabled control among end time and billable units,
				// else to the first text tab page.
				if (e.KeyCode == Keys.Tab)
				{
					if (this.timeEnd.Enabled)
						this.timeEnd.Focus();
					else if (this.ntxtBillableUnits.Enabled)
						this.ntxtBillableUnits.Focus();
					else
						this.tabNoteText.TabPages[0].Focus();
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void cboServiceProvidedBy_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void nNumericUpDown1_ValueChanged(object sender, EventArgs e)
		{
		}

		private void ManageSignatures(object sender, EventArgs e)
		{
			const string METHOD_NAME = "ManageSignatures";

			try
			{
				// Needs a current row in bs; a null current row would make the cast or property
				// reads fail, which the catches below wrap.
				AdvancedCaseNote note = (AdvancedCaseNote)bs.Current;

				// A note whose Signed value is -1 returns here without opening the signature
				// manager.
				if (note.Signed == -1)
				{
					return;
				}

				object[] pParams = new object[1];

				// The signature manager gets one parameter naming the note as a case note, its
				// note type as subtype and its header id as key.
				pParams[0] = new SignableEntity
				{
					SignatureObjectType = SignatureObjectTypes.CaseNote, 
					ObjectSubtypeId = note.NoteTypeID,
					KeyId = note.NoteHeaderID
				};


				SdiParent.ShowDialogDoc(
					"Solsalio.Client.SignatureManager",
					"Signature Manager", 0, false, 0, 0, pParams);
				// After the dialog closes, the patient's notes are reloaded so signature changes
				// show in the list.
				NeedsPatientRefresh = true;
				RefreshScreen();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void pnlDetails_Click(object sender, EventArgs e)
		{
		}

		private void pnlMain_Paint(object sender, PaintEventArgs e)
		{
		}

		private void cmdStartTime_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "cmdStartTime_Click";

			try
			{
				// The start time is set before the recalculations, and units are computed before
				// the end time: where the end time may not be edited, units come from the old end
				// time and the end time then follows from start plus those units.
				timeStart.Time = DateTime.Now.ToString();
				calcBillableUnits();
				calcEndTime();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void cmdEndTime_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "cmdEndTime_Click";

			try
			{
				timeEnd.Time = DateTime.Now.ToString();
				calcBillableUnits();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		//Method to return the number of minutes of the note
		//Also turns bool flag xx mintues validator to false if the time is over xx preference minutes
		private int ValidateNoteMinutesUnderPreference(int xxMinutesPreference)
		{
			// Returns the session length in whole minutes and sets bValidXXMinutes, which is true
			// unless the minutes exceed xxMinutesPreference. With either time empty it returns 0
			// and the flag stays true.
			const string METHOD_NAME = "ValidateNoteMinutesUnderPreference";

			try
			{
				int minutes = 0;
				bValidXXMinutes = true;

				if(timeEnd.BindableValue != DBNull.Value && timeStart.BindableValue != DBNull.Value)
				{
					DateTime dtStartTime = Convert.ToDateTime(timeStart.BindableValue);
					DateTime dtEndTime = Convert.ToDateTime(timeEnd.BindableValue);
					TimeSpan timeDifference;

					// A PM start with an AM end is treated as crossing midnight: the end moves one
					// day on. Example: 11:00 PM to 1:00 AM gives start minus next-day end, -120
					// minutes, and Math.Abs below turns it into 120.
					if(timeStart.BindableValue.ToString().Contains("PM") && timeEnd.BindableValue.ToString().Contains("AM"))
					{
						dtEndTime = dtEndTime.AddDays(1);
						timeDifference = dtStartTime - dtEndTime;
					}
					else
					{
						timeDifference = dtEndTime - dtStartTime;
					}

					// Convert.ToInt32 rounds the fractional minutes to the nearest whole number;
					// Math.Abs makes any negative difference positive, so an end before the start
					// within the same half of the day also yields positive minutes.
					minutes = Math.Abs(Convert.ToInt32(timeDifference.TotalMinutes));

					if (minutes > xxMinutesPreference)
					{
						//set flag to reject
						bValidXXMinutes = false;
					}
				}

				return minutes;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#endregion

		#region Buttons and details

		private void btnNew_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnNew_Click";
			try
			{
				NewRow();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnEdit_Click";
			try
			{
				EditRow();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnDelete_Click";
			try
			{
				DeleteRow();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// In the initial mode the button reads Close and closes the screen; while adding or
		/// editing it discards the change.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click";
			try
			{
				// In the initial mode the form closes and is passed its Tag as text; otherwise the
				// add or edit is undone and the buttons are reset to match the restored mode.
				if (currentMode == Enumerators.FormModes.InitialMode)
				{
					this.Close(Tag.ToString());
				}
				else
				{
					CancelAddorEdit();
					SetButtonState();
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnSave_Click";
			try
			{
				saveData();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Prints the selected note through the case note report: the site's global parameters
		/// of the report, then the note's id.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnPrint_Click";
			try
			{
				// Printing needs a selected note; with none, nothing is printed.
				if (bs.Current != null)
				{
					Cursor = Cursors.WaitCursor;
					System.Collections.Generic.List<ReportParameterInfo> parameters = Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, ((App)MainSDIForm.appObject).SiteID, reportID);
					// The note id is appended after the global parameters at position Count + 1,
					// counted before the add; with four global parameters it takes position 5.
					parameters.Add(new ReportParameterInfo("dynamicParam1", ((AdvancedCaseNote)bs.Current).NoteHeaderID, parameters.Count + 1));
					// The selector is disposed by the using block after printing; whether PDF
					// printing is used comes from the UsePDFPrintForReports preference.
					using (var report = new Tortara.Framework.Report.PrintReportSelector(MainSDIForm, ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 3, parameters))
					{
						report.Print();
					}
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally
			{
				// The cursor is reset in finally, so it returns to normal even when building or
				// printing the report fails.
				Cursor = Cursors.Default;
			}
		}

		private void cmdAssociate_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "cmdAssociate_Click";
			try
			{
				AssociateGoals();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void cboNoteTypeFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			FilterNotes();
		}

		private void cboEnteredByFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			FilterNotes();
		}

		private void timeStart_LostFocus(object sender, EventArgs e)
		{
			string METHOD_NAME = "timeStart_LostFocus";
			try
			{
				// Leaving the start time does the same recalculation as the start button, without
				// changing the time itself.
				calcBillableUnits();
				calcEndTime();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void timeEnd_LostFocus(object sender, EventArgs e)
		{
			string METHOD_NAME = "timeEnd_LostFocus";
			try
			{
				calcBillableUnits();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// The detail controls write into the current note only while it is being added or edited.
		/// </summary>
		private bool IsEditingNote
		{
			// bsChanging is set while BSCurrentChanged copies a note into the controls, so change
			// events raised by that copying neither write back nor mark the form dirty.
			get { return !bsChanging && bs != null && bs.Current != null && (currentMode == Enumerators.FormModes.AddMode || currentMode == Enumerators.FormModes.EditMode); }
		}

		private void ntxtBillableUnits_TextChanged(object sender, EventArgs e)
		{
			if (IsEditingNote)
			{
				// The units text is only flagged here; saveData copies it into the note.
				isDirty = true;
			}
		}

		private void chkCountAsSession_CheckedChanged(object sender, EventArgs e)
		{
			if (IsEditingNote)
			{
				((AdvancedCaseNote)bs.Current).CountAsSession = chkCountAsSession.Checked;
				isDirty = true;
			}
		}

		private void cboGroupName_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (IsEditingNote)
			{
				((AdvancedCaseNote)bs.Current).GroupID = SelectedId(cboGroupName);
				isDirty = true;
			}
		}

		private void tabNoteText_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only note text tabs of type CaseNoteAdvancedTabItem get focus moved to their first
			// text box, and only while a note is being added or edited.
			if (tabNoteText.SelectedTab is CaseNoteAdvancedTabItem && IsEditingNote)
			{
				((CaseNoteAdvancedTabItem)tabNoteText.SelectedTab).txtNote1.Focus();
			}
		}

		/// <summary>
		/// The id a combo has selected, 0 for its blank row.
		/// </summary>
		private static int SelectedId(NStandardCombo combo)
		{
			// Null and DBNull both map to 0; any other value is converted, so a selected value of
			// 7 gives 7.
			return (combo.SelectedValue == null || combo.SelectedValue == DBNull.Value) ? 0 : Convert.ToInt32(combo.SelectedValue);
		}

		private void bs_CurrentChanged(object sender, EventArgs e)
		{
			string METHOD_NAME = "bs_CurrentChanged";
			try
			{
				BSCurrentChanged();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Shows the current note in the details section: its template, date, times, units,
		/// session and group, provider and text tabs. A row being added is left to NewRow.
		/// </summary>
		private void BSCurrentChanged()
		{
			string METHOD_NAME = "BSCurrentChanged";
			try
			{
				// While bBindingOnNew is set, a new row is not copied into the controls here; the
				// button state is still refreshed below.
				if (bs.Current != null && !bBindingOnNew)
				{
					AdvancedCaseNote note = (AdvancedCaseNote)bs.Current;
					bsChanging = true;
					// Takes the last template whose type matches the note; when none matches,
					// _currentTemplate keeps its earlier value.
					foreach (AdvancedCaseNoteTemplate template in templateCollection)
					{
						if (template.TemplateTypeID == note.NoteTypeID)
						{
							_currentTemplate = template;
						}
					}
					lblTemplateDesc.Text = note.CaseNoteTypeDescription;
					dteNoteDate.BindableValue = note.NoteDate;
					timeStart.Time = note.StartTime;
					timeEnd.Time = note.EndTime;
					ntxtBillableUnits.Text = note.BillableUnits.ToString();
					chkCountAsSession.Checked = note.CountAsSession;
					chkAttended.Checked = note.Attended;
					cboGroupName.SelectedValue = note.GroupID;
					cboServiceProvidedBy.SelectedValue = note.ServiceProvidedBy;
					// bsChanging is cleared before addTabs runs; the finally block clears it again
					// if any step throws.
					bsChanging = false;
					addTabs();
				}
				SetButtonState();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				bsChanging = false;
			}
		}

		/// <summary>
		/// Double-clicking a note row opens it for editing when editing is allowed.
		/// </summary>
		private void CaptureGridEvents()
		{
			// Removing the handler before adding it keeps each template cell at one subscription
			// however often this method runs.
			foreach (Xceed.Grid.DataCell cell in ((Xceed.Grid.DataRow)this.grdDetails.DataRowTemplate).Cells)
			{
				cell.DoubleClick -= new EventHandler(GridCell_DoubleClick);
				cell.DoubleClick += new EventHandler(GridCell_DoubleClick);
			}
		}

		private void GridCell_DoubleClick(object sender, EventArgs e)
		{
			// A double-click edits only when the Edit button is enabled, so it follows the same
			// rules as the button.
			if (btnEdit.Enabled)
			{
				btnEdit_Click(sender, e);
			}
		}

		/// <summary>
		/// Delete follows the same rule as Edit (SetEditButton) for the selected note; a deleted
		/// note cannot be deleted again.
		/// </summary>
		private void SetDeleteButton()
		{
			// SetEditButton runs first because the Delete state below reads btnEdit.Enabled.
			SetEditButton();
			btnDelete.Enabled = btnEdit.Enabled && bs.Current != null && !((AdvancedCaseNote)bs.Current).Deleted;
		}

		private void SetFocus()
		{
			if (dteNoteDate.Enabled)
			{
				dteNoteDate.Focus();
			}
		}

		/// <summary>
		/// Gives the current note the chosen template's type, its text sections and default
		/// units, and whether units and end time may be changed; then builds the text tabs.
		/// </summary>
		private void ChangeTemplateType()
		{
			string METHOD_NAME = "ChangeTemplateType";
			try
			{
				// Requires a current note and a chosen _currentTemplate; the note's text sections
				// are replaced by a fresh copy of the template's sections, dropping any text
				// entered before.
				AdvancedCaseNote note = (AdvancedCaseNote)bs.Current;
				note.NoteTypeID = _currentTemplate.TemplateTypeID;
				note.CaseNoteTypeDescription = _currentTemplate.Description;
				note.Billable = _currentTemplate.Billable;
				note.NoteDetailCollection = new CaseNoteDetailItemCollection();
				foreach (CaseNoteTemplateDetailItem item in _currentTemplate.TemplateNoteDetailCollection)
				{
					CaseNoteDetailItem detail = new CaseNoteDetailItem();
					detail.Sequence = item.SequenceID;
					detail.DetailTypeName = item.Name;
					detail.Required = item.Required;
					detail.NoteText = item.TemplateText;
					note.NoteDetailCollection.Add(detail);
				}
				// The editable flags are set before setFormState, which runs after them, and
				// before addTabs builds the tabs for the new sections.
				AllowChangeDefaultUnits = _currentTemplate.EditableUnits;
				AllowEndTimeEdit = _currentTemplate.EditableEndTime;
				note.BillableUnits = _currentTemplate.BillableUnits;
				ntxtBillableUnits.Text = _currentTemplate.BillableUnits.ToString();
				setFormState();
				addTabs();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// The session times are required when the note's template says so.
		/// </summary>
		private void checkTimesRequired()
		{
			// Without a template the times are not required.
			bool required = _currentTemplate != null && _currentTemplate.RequireTimes;
			timeStart.Required = required;
			timeEnd.Required = required;
		}

		/// <summary>
		/// Given both times, the session must end after it starts.
		/// </summary>
		private bool checkTimes()
		{
			// Only the time of day is compared, so a session from 11:00 PM to 1:00 AM fails this
			// check, and equal times fail too.
			if (timeStart.BindableValue != DBNull.Value && timeEnd.BindableValue != DBNull.Value
				&& Convert.ToDateTime(timeEnd.BindableValue).TimeOfDay <= Convert.ToDateTime(timeStart.BindableValue).TimeOfDay)
			{
				MessageBox.Show("The session end time must be after its start time.", "Invalid Times");
				return false;
			}
			return true;
		}

		/// <summary>
		/// With both times given, the units are the session minutes over the template's minutes
		/// per unit, whole units unless the template allows decimals.
		/// </summary>
		private void calcBillableUnits()
		{
			if (_currentTemplate == null || _currentTemplate.MinutesPerUnit <= 0
				|| timeStart.BindableValue == DBNull.Value || timeEnd.BindableValue == DBNull.Value)
			{
				return;
			}
			// Example: 9:00 to 9:50 with 15 minutes per unit gives 3.333…, shown as 3.33 when
			// decimals are allowed and 3 otherwise. A zero or negative duration leaves the units
			// text unchanged.
			double minutes = (Convert.ToDateTime(timeEnd.BindableValue).TimeOfDay - Convert.ToDateTime(timeStart.BindableValue).TimeOfDay).TotalMinutes;
			if (minutes > 0)
			{
				decimal units = (decimal)minutes / _currentTemplate.MinutesPerUnit;
				ntxtBillableUnits.Text = (_currentTemplate.AllowDecimal ? Math.Round(units, 2) : Math.Floor(units)).ToString();
			}
		}

		/// <summary>
		/// Where the end time may not be edited, it follows from the start time and the units.
		/// </summary>
		private void calcEndTime()
		{
			if (AllowEndTimeEdit || _currentTemplate == null || _currentTemplate.MinutesPerUnit <= 0
				|| timeStart.BindableValue == DBNull.Value || string.IsNullOrWhiteSpace(ntxtBillableUnits.Text))
			{
				return;
			}
			// Example: start 9:00, 2 units at 15 minutes per unit sets the end to 9:30. Units text
			// that is not a number makes Convert.ToDecimal throw, and the calling handler shows
			// the error.
			double minutes = (double)Convert.ToDecimal(ntxtBillableUnits.Text) * _currentTemplate.MinutesPerUnit;
			timeEnd.Time = Convert.ToDateTime(timeStart.BindableValue).AddMinutes(minutes).ToString();
		}

		/// <summary>
		/// Validates the details, copies them into the current note and saves it; on success the
		/// list is reloaded on the saved note. Returns whether the note was saved.
		/// </summary>
		private bool saveData()
		{
			string METHOD_NAME = "saveData";
			try
			{
				// ValidateDetails returning false stops the save with nothing copied into the
				// note.
				if (!ValidateDetails())
				{
					return false;
				}
				AdvancedCaseNote note = (AdvancedCaseNote)bs.Current;
				note.NoteDate = Convert.ToDateTime(dteNoteDate.BindableValue);
				note.StartTime = timeStart.Time;
				note.EndTime = timeEnd.Time;
				note.BillableUnits = string.IsNullOrWhiteSpace(ntxtBillableUnits.Text) ? 0 : Convert.ToDecimal(ntxtBillableUnits.Text);
				note.CountAsSession = chkCountAsSession.Checked;
				note.Attended = chkAttended.Checked;
				note.GroupID = SelectedId(cboGroupName);
				note.ServiceProvidedBy = SelectedId(cboServiceProvidedBy);
				note.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
				// EndEdit commits the pending edit on the binding source before the note goes to
				// the service.
				bs.EndEdit();

				// The service call runs on a pool thread and Result blocks this thread until it
				// returns; a failure arrives as an AggregateException, which the general catch
				// wraps.
				AdvancedCaseNote saved = Task.Run(() => CaseNotesServiceWrapper.SaveAdvancedCaseNote(MainSDIForm.Server, note)).Result;
				isDirty = false;
				currentMode = Enumerators.FormModes.InitialMode;
				UnlockForm();
				setFormState();
				SetButtonState();
				// Reloads the list for the same patient, so the saved note is listed as kept.
				NeedsPatientRefresh = true;
				RefreshScreen();
				// After the reload the saved note is selected by its header id; a null result from
				// the service leaves the selection to RefreshScreen.
				if (saved != null)
				{
					SelectSpecificNote(saved.NoteHeaderID, false);
				}
				return true;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Rebinds the provider combo to the current note after its list was refilled.
		/// </summary>
		private void RefreshRenderingComboBinding()
		{
			if (bs != null && bs.Current != null)
			{
				cboServiceProvidedBy.SelectedValue = ((AdvancedCaseNote)bs.Current).ServiceProvidedBy;
			}
		}

		/// <summary>
		/// While adding or editing, the SmartNote button needs a template with a SmartNote type;
		/// otherwise a note that has a SmartNote to view.
		/// </summary>
		private void SetSmartNoteButton()
		{
			if (currentMode == Enumerators.FormModes.AddMode || currentMode == Enumerators.FormModes.EditMode)
			{
				// In add or edit mode the button depends on the template's assessment id being
				// positive; otherwise on the note having a nonzero assessment instance id.
				btnSmartNote.Enabled = _currentTemplate != null && _currentTemplate.AssessID > 0;
			}
			else
			{
				btnSmartNote.Enabled = bs != null && bs.Current != null && ((AdvancedCaseNote)bs.Current).AssessInstanceID != 0;
			}
		}

		private void btnSmartNote_Click(object sender, EventArgs e)
		{
			// While adding or editing, the SmartNote is filled in from the template's SmartNote
			// type; otherwise the note's SmartNote is only viewed.
			OpenSmartNote(currentMode != Enumerators.FormModes.AddMode && currentMode != Enumerators.FormModes.EditMode, "btnSmartNote_Click");
		}

		private void btnViewNote_Click(object sender, EventArgs e)
		{
			// The view button always opens the SmartNote read-only, whatever the form mode.
			OpenSmartNote(true, "btnViewNote_Click");
		}

		/// <summary>
		/// Opens the SmartNote of the current note in the assessment web host, as the other case
		/// note screens build the assessment URL (entity type 3).
		/// </summary>
		private void OpenSmartNote(bool viewMode, string METHOD_NAME)
		{
			try
			{
				AdvancedCaseNote note = (AdvancedCaseNote)bs.Current;
				// In view mode, or without a template, the note's own assessment id is used (0
				// with no note); otherwise the template's, so a new note starts from the
				// template's SmartNote type.
				int assessID = viewMode || _currentTemplate == null ? (note == null ? 0 : note.AssessID) : _currentTemplate.AssessID;
				// The trailing slash is trimmed from the AssessmentsURl preference so the path
				// joins with one slash; viewMode is sent as lowercase true or false.
				string url = ((App)MainSDIForm.appObject).Preferences.GetPreference("AssessmentsURl").TrimEnd('/')
					+ "/assessment?instance=" + (note == null ? 0 : note.AssessInstanceID)
					+ "&assessment=" + assessID
					+ "&entityid=" + base.PatientID
					+ "&entitytype=3"
					+ "&userID=" + ((App)MainSDIForm.appObject).UserID
					+ "&actionType=2"
					+ "&token=" + Tortara.Framework.WebAPI.Authentication.Shared.MasterAuthTokenSingleton.Instance.GetUrlEncodedAuthToken()
					+ "&viewMode=" + viewMode.ToString().ToLower();
				// The host form is opened with the patient and security ids as text and the
				// SmartNote form mode as its number in text.
				MainSDIForm.ShowDoc("Solsalio.Client.AssessmentWebHost", "SmartNote", base.PatientID.ToString(), base.SecurityObjectID.ToString(), false,
					url, null, null, ((int)AssessmentWebHostFormMode.enuSmartNote).ToString());
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		#endregion
	}
}

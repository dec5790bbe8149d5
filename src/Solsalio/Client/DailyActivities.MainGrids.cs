/*
 * Builds the three grids on the daily-activities form: the patient list, the current patient's
 * dosing history, and that patient's scheduled events. Each Init method fills the shared
 * columnInfo array, whose slot index is the column's position in the result table, binds the
 * result table to its grid between BeginInit and EndInit, copies visibility, title and display
 * order onto grid columns by index, then resizes the columns. The dosing and event grids rebuild
 * only while their refresh flag is set and clear it afterwards. InitPatientsGrid sets mlPatientId,
 * which the scheduled-events query reads. UpdateStatus and cmScheduler_PositionChanged keep the
 * event grid and its buttons in step after a status change or a row move.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using CommonMethods = Tortara.Framework.Common.CommonMethods;


namespace Solsalio.Client
{
/// <summary>
/// Control class for DailyActivities.
/// </summary>
public partial class DailyActivities: MethCenteredSDIChildDoc, ISolsalioForm
{
	/// <summary>
	/// Rebuilds the grid only while mbRefreshDosingHistory is true, so repeated calls do nothing
	/// until something sets the flag again. RetrieveDosingHistoryData runs before
	/// dsDosingHistory.Tables[0] is bound below.
	/// </summary>
	void InitDosingHistoryGrid()
	{
		// The catch blocks record this name on the TortaraException call stack.
		string METHOD_NAME = "InitDosingHistoryGrid";

		try
		{
			if (this.mbRefreshDosingHistory == true)
			{
				// The finally block restores the default cursor, including when the refresh flag
				// was false and nothing was built.
				this.Cursor = Cursors.WaitCursor;

				// A RegionVersion value of 2 changes only the labels of slots 5 and 6. Their data
				// columns stay the same.
				bool bIsAustralianVersion = base.SdiParent.appObject.Preferences.GetIntPreference("RegionVersion") == 2;
				RetrieveDosingHistoryData();
				InitCellImageViewer();
				// A fresh array replaces what the previous grid build left in the shared
				// columnInfo field. Slot 18 is written, so gridDosingHistoryColumnsCount must be
				// at least 19, or the IndexOutOfRangeException is wrapped and rethrown.
				columnInfo = new ColumnInfo[this.gridDosingHistoryColumnsCount];
				// Slot 17 is the Direction data column, but its display index 0 puts it first on
				// screen.
				columnInfo[17].columnDBName = "dose_change_direction";
				columnInfo[17].columnLabel = "Direction";
				columnInfo[17].columnDisplayIndex = 0;
				columnInfo[17].columnVisible = true;
				// The id and patient_id columns stay bound but hidden.
				columnInfo[0].columnDBName = "id";
				columnInfo[0].columnVisible = false;
				columnInfo[1].columnDBName = "patient_id";
				columnInfo[1].columnVisible = false;
				columnInfo[2].columnDBName = "dosed_date";
				columnInfo[2].columnDisplayIndex = 1;
				columnInfo[2].columnDisplayWidth = 120;
				columnInfo[2].columnLabel = "Dosed On";
				columnInfo[2].columnVisible = true;
				columnInfo[3].columnDBName = "take_on_date";
				columnInfo[3].columnDisplayIndex = 2;
				columnInfo[3].columnDisplayWidth = 75;
				columnInfo[3].columnLabel = "Take On";
				columnInfo[3].columnVisible = true;
				columnInfo[4].columnDBName = "dose_number";
				columnInfo[4].columnDisplayIndex = 3;
				columnInfo[4].columnDisplayWidth = 20;
				columnInfo[4].columnLabel = "#";
				columnInfo[4].columnVisible = true;
				columnInfo[5].columnDBName = "drug_type_desc";
				columnInfo[5].columnDisplayIndex = 4;
				columnInfo[5].columnDisplayWidth = 90;
				columnInfo[5].columnLabel = "Drug Type";
				columnInfo[5].columnDisplayWidthPercent = 20;
				if (bIsAustralianVersion)
				{
					columnInfo[5].columnLabel = "Drug Name";
				}
				columnInfo[5].columnVisible = true;
				columnInfo[6].columnDBName = "dose_type_desc";
				columnInfo[6].columnDisplayIndex = 5;
				columnInfo[6].columnDisplayWidth = 80;
				columnInfo[6].columnDisplayWidthPercent = 20;
				columnInfo[6].columnLabel = "Dose Type";
				if (bIsAustralianVersion)
				{
					columnInfo[6].columnLabel = "Dose Frm/Str";
				}
				columnInfo[6].columnVisible = true;
				columnInfo[7].columnDBName = "inv_unit_type_desc";
				columnInfo[7].columnDisplayIndex = 6;
				columnInfo[7].columnDisplayWidth = 50;
				columnInfo[7].columnDisplayWidthPercent = 0;
				columnInfo[7].columnLabel = "Type";
				columnInfo[7].columnVisible = true;
				columnInfo[8].columnDBName = "current_phase";
				columnInfo[8].columnDisplayIndex = 7;
				columnInfo[8].columnDisplayWidth = 50;
				columnInfo[8].columnDisplayWidthPercent = 0;
				columnInfo[8].columnLabel = "Phase";
				columnInfo[8].columnVisible = true;
				columnInfo[9].columnDBName = "dose_amount";
				columnInfo[9].columnDisplayIndex = 8;
				columnInfo[9].columnDisplayWidth = 40;
				columnInfo[9].columnDisplayWidthPercent = 0;
				columnInfo[9].columnLabel = "Mgs";
				columnInfo[9].columnVisible = true;
				columnInfo[10].columnDBName = "doses_returned";
				columnInfo[10].columnDisplayIndex = 9;
				columnInfo[10].columnDisplayWidth = 50;
				columnInfo[10].columnLabel = "Returns";
				columnInfo[10].columnVisible = true;
				columnInfo[11].columnDBName = "empties_returned";
				columnInfo[11].columnDisplayIndex = 10;
				columnInfo[11].columnDisplayWidth = 50;
				columnInfo[11].columnDisplayWidthPercent = 0;
				columnInfo[11].columnLabel = "Empties";
				columnInfo[11].columnVisible = true;
				columnInfo[12].columnDBName = "special_takeout";
				columnInfo[12].columnDisplayIndex = 11;
				columnInfo[12].columnDisplayWidth = 30;
				columnInfo[12].columnDisplayWidthPercent = 0;
				columnInfo[12].columnLabel = "STO";
				columnInfo[12].columnVisible = true;
				// Slots 15 and 16 are deliberately shown before 13 and 14, so display indexes 12
				// to 15 run TO, ED, Dosed By, Comment.
				columnInfo[15].columnDBName = "is_takeout";
				columnInfo[15].columnDisplayIndex = 12;
				columnInfo[15].columnDisplayWidth = 30;
				columnInfo[15].columnDisplayWidthPercent = 0;
				columnInfo[15].columnLabel = "TO";
				columnInfo[15].columnVisible = true;
				columnInfo[16].columnDBName = "is_emergency_dose";
				columnInfo[16].columnDisplayIndex = 13;
				columnInfo[16].columnDisplayWidth = 30;
				columnInfo[16].columnDisplayWidthPercent = 0;
				columnInfo[16].columnLabel = "ED";
				columnInfo[16].columnVisible = true;
				columnInfo[13].columnDBName = "dosed_by";
				columnInfo[13].columnDisplayIndex = 14;
				columnInfo[13].columnDisplayWidth = 78;
				columnInfo[13].columnDisplayWidthPercent = 0;
				columnInfo[13].columnLabel = "Dosed By";
				columnInfo[13].columnVisible = true;
				columnInfo[14].columnDBName = "comment";
				columnInfo[14].columnDisplayIndex = 15;
				columnInfo[14].columnDisplayWidth = 120;
				columnInfo[14].columnDisplayWidthPercent = 100;
				columnInfo[14].columnLabel = "Comment";
				columnInfo[14].columnVisible = true;
				// Absent is hidden and gets no label or display index.
				columnInfo[18].columnDBName = "Absent";
				columnInfo[18].columnVisible = false;

				grdDosingHistory.BeginInit();
				// Old bindings are cleared before the new table is attached, so none of them point
				// at the previous DataSet.
				grdDosingHistory.DataBindings.Clear();
				grdDosingHistory.AllowCellNavigation = false;

				// The grid columns come from the bound table. The loop below assumes grid column i
				// is table column i and slot i of columnInfo.
				grdDosingHistory.DataSource = dsDosingHistory.Tables[0];

				// Create the grid columns here, in the appropriate sequence.
				for (int i=0; i< this.columnInfo.Length; i++)
				{
					// Any grid column past columnInfo.Length keeps whatever settings the grid gave
					// it, because only the first columnInfo.Length columns are touched.
					grdDosingHistory.Columns[i].Visible = this.columnInfo[i].columnVisible;
					grdDosingHistory.Columns[i].Title = this.columnInfo[i].columnLabel;
					grdDosingHistory.Columns[i].VisibleIndex = this.columnInfo[i].columnDisplayIndex;
				}

				// For the Date column, set the FormatSpecifier to "g" which is a General format containing date (short) and time 
				// in the culture-sensitive format for [dd/MM/yyyy HH:mm]	
				grdDosingHistory.Columns[2].FormatSpecifier = "g";

				// InitCellImageViewer has to run before this point because
				// this.cellDoseChangeDirection is used as the cell viewer for the direction
				// column.
				grdDosingHistory.Columns["dose_change_direction"].CellViewer = this.cellDoseChangeDirection;
				// This addresses the column by name rather than index, so it holds even if the
				// table's column order changes.
				grdDosingHistory.Columns["dose_change_direction"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
				grdDosingHistory.EndInit();

				// Resize grid columns
				Grid.ResizeGridColumns(columnInfo, grdDosingHistory, 8);

				// Navigation controls are set after the new rows are bound so they see the rebuilt
				// grid.
				this.SetNavigationControls();

				// The flag is cleared only after a complete build. An exception skips this line,
				// so the next call tries again.
				this.mbRefreshDosingHistory = false;
			}

		}
		catch (TortaraException ce)
		{
			// Tortara exceptions are passed on with this method added to their call stack. Any
			// other exception is wrapped, so callers only ever receive a TortaraException.
			ce.CallStack.Push(CLASS_NAME, METHOD_NAME);
			throw(ce);
		}
		catch (SqlException sqe)
		{
			// A SqlException is wrapped with an empty message and this class and method name, like
			// any other non-Tortara exception.
			throw(new TortaraException("", CLASS_NAME, METHOD_NAME, sqe));
		}
		catch (Exception e)
		{
			throw(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Rebuilds the patient list on every call, with no refresh flag. mbLoading is true while the
	/// grid is being rebound and row selection changes.
	/// </summary>
	void InitPatientsGrid()
	{
		string METHOD_NAME = "InitPatientsGrid";
		int lnCounselorId = 0;
		DataSet dsDailyActivitiesPatients;

		try
		{
			mbLoading = true;
			// arrayParameters is a shared field also used by InitScheduledEventsGrid, so it is
			// cleared before these three parameters are added.
			arrayParameters.Clear();

			// Get the counselor ID.
			if (cboCounselorSelect.SelectedValue != null && cboCounselorSelect.SelectedValue.GetType() == typeof(CodeTableItem))
			{
				// SelectedValue can be a CodeTableItem, null, or a plain value. For example, a
				// CodeTableItem whose ID is 7 sends 7, null sends 0, and any other value goes
				// through Convert.ToInt32.
				lnCounselorId = Convert.ToInt32(((CodeTableItem)cboCounselorSelect.SelectedValue).ID);
			}
			else if (cboCounselorSelect.SelectedValue == null)
			{
				lnCounselorId = 0;
			}
			else
			{
				lnCounselorId = Convert.ToInt32(cboCounselorSelect.SelectedValue);
			}

			arrayParameters.Add(CommonMethods.CreateParamObject("@counselor_id", SqlDbType.Int, 4, ParameterDirection.Input, lnCounselorId));
			arrayParameters.Add(CommonMethods.CreateParamObject("@include_inactive", SqlDbType.Bit, 1, ParameterDirection.Input, chkIncludeInactive.Checked));
			// The user's active sites are passed as one delimited string in an NVarChar(4000)
			// parameter.
			arrayParameters.Add(CommonMethods.CreateParamObject("@site_ids", SqlDbType.NVarChar, 4000, ParameterDirection.Input, Solsalio.Common.Common.GetDelimetedCurrentSites(MainSDIForm.appObject.SiteList.UserActiveSites)));

			this.Cursor = Cursors.WaitCursor;
			// .Result blocks this thread until the stored procedure's DataSet arrives. A failure
			// surfaces as an AggregateException, which the general catch wraps in a
			// TortaraException.
			dsDailyActivitiesPatients = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("daily_activities_retrieve_patients_p", false, arrayParameters)).Result;

			// No display index is set in this method, so every column receives VisibleIndex 0 in
			// the loop below.
			this.columnInfo = new ColumnInfo[this.gridPatientsColumnsCount];

			columnInfo[1].columnDBName = "display_id";
			columnInfo[1].columnVisible = true;
			columnInfo[1].columnLabel = "Patient ID";

			columnInfo[0].columnDBName = "id";
			columnInfo[0].columnVisible = false;

			columnInfo[2].columnDBName = "first_name";
			columnInfo[2].columnVisible = true;
			columnInfo[2].columnLabel = "First Name";
			columnInfo[2].columnDisplayWidthPercent = 50;

			columnInfo[3].columnDBName = "last_name";
			columnInfo[3].columnVisible = true;
			columnInfo[3].columnLabel = "Last Name";
			columnInfo[3].columnDisplayWidthPercent = 50;

			columnInfo[4].columnDBName = "active";
			columnInfo[4].columnVisible = true;
			columnInfo[4].columnLabel = "Act";

			columnInfo[5].columnDBName = "phase_type_description";
			// In MultiSiteMode, phase, dose and the seven weekday columns (slots 5, 6 and 11 to
			// 17) are hidden. Every other column keeps the same setting in both modes.
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[5].columnVisible = false;
			}
			else
			{
				columnInfo[5].columnVisible = true;
			}
			columnInfo[5].columnLabel = "Phase";

			columnInfo[6].columnDBName = "current_dosage";
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[6].columnVisible = false;
			}
			else
			{
				columnInfo[6].columnVisible = true;
			}
			columnInfo[6].columnLabel = "Dose";

			columnInfo[7].columnDBName = "flag_count";
			columnInfo[7].columnVisible = true;
			columnInfo[7].columnLabel = "Flags";

			columnInfo[8].columnDBName = "last_ua_test";
			columnInfo[8].columnVisible = true;
			columnInfo[8].columnLabel = "Last U/A";

			columnInfo[9].columnDBName = "last_case_note";
			columnInfo[9].columnVisible = true;
			columnInfo[9].columnLabel = "Last Note";

			columnInfo[10].columnDBName = "next_review";
			columnInfo[10].columnVisible = true;
			columnInfo[10].columnLabel = "Next Review";

			// The dd_ columns, one per weekday, get short labels so they fit narrow columns.
			columnInfo[11].columnDBName = "dd_sunday";
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[11].columnVisible = false;
			}
			else
			{
				columnInfo[11].columnVisible = true;
			}
			columnInfo[11].columnLabel = "S";

			columnInfo[12].columnDBName = "dd_monday";
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[12].columnVisible = false;
			}
			else
			{
				columnInfo[12].columnVisible = true;
			}
			columnInfo[12].columnLabel = "M";

			columnInfo[13].columnDBName = "dd_tuesday";
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[13].columnVisible = false;
			}
			else
			{
				columnInfo[13].columnVisible = true;
			}
			columnInfo[13].columnLabel = "T";

			columnInfo[14].columnDBName = "dd_wednesday";
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[14].columnVisible = false;
			}
			else
			{
				columnInfo[14].columnVisible = true;
			}
			columnInfo[14].columnLabel = "W";

			columnInfo[15].columnDBName = "dd_thursday";
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[15].columnVisible = false;
			}
			else
			{
				columnInfo[15].columnVisible = true;
			}
			columnInfo[15].columnLabel = "Th";

			columnInfo[16].columnDBName = "dd_friday";
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[16].columnVisible = false;
			}
			else
			{
				columnInfo[16].columnVisible = true;
			}
			columnInfo[16].columnLabel = "F";

			columnInfo[17].columnDBName = "dd_saturday";
			if (MainSDIForm.appObject.Preferences.GetBoolPreference("MultiSiteMode"))
			{
				columnInfo[17].columnVisible = false;
			}
			else
			{
				columnInfo[17].columnVisible = true;
			}
			columnInfo[17].columnLabel = "Sa";

			columnInfo[18].columnDBName = "counselor_display_id";
			columnInfo[18].columnVisible = true;
			columnInfo[18].columnLabel = "Counselor";
			columnInfo[18].columnDisplayWidthPercent = 50;

			// Preference 396 chooses the title and name for slot 19. Only the title and visibility
			// reach the grid, by index, so grid column 19 shows "Payer" or "Billing Provider"
			// whatever table column 19 holds.
			if (MainSDIForm.appObject.Preferences.GetBoolPreference(396))
			{
				columnInfo[19].columnDBName = "payer_name";
				columnInfo[19].columnVisible = true;
				columnInfo[19].columnLabel = "Payer";
				columnInfo[19].columnDisplayWidthPercent = 50;
			}
			else
			{
				columnInfo[19].columnDBName = "billing_provider_desc";
				columnInfo[19].columnVisible = true;
				columnInfo[19].columnLabel = "Billing Provider";
				columnInfo[19].columnDisplayWidthPercent = 50;
			}
			grdPatients.BeginInit();
			// Create the grid columns here, in the appropriate sequence.
			grdPatients.DataSource = dsDailyActivitiesPatients.Tables[0];

			for ( int i=0; i<this.columnInfo.Length; i++)
			{
				grdPatients.Columns[i].Visible = this.columnInfo[i].columnVisible;
				grdPatients.Columns[i].Title = this.columnInfo[i].columnLabel;
				grdPatients.Columns[i].VisibleIndex = this.columnInfo[i].columnDisplayIndex;
			}

			if (columnInfo != null)
			{
				for (int i=0; i< this.columnInfo.Length; i++)
				{
					if (columnInfo[i].bindableControl != null)
					{
						if (columnInfo[i].parameterType != SqlDbType.Bit)
							((Control)columnInfo[i].bindableControl).DataBindings.Add(
								columnInfo[i].bindableProperty, dsDailyActivitiesPatients.Tables[0], columnInfo[i].columnDBName);
						else
						{
							Binding bindObj = null;

							bindObj = new Binding(columnInfo[i].bindableProperty, dsDailyActivitiesPatients.Tables[0], columnInfo[i].columnDBName);

							bindObj.Format += new ConvertEventHandler(FormatHandler);

							((Control)columnInfo[i].bindableControl).DataBindings.Add(bindObj);
						}
					}
				}
			}

			
			grdPatients.EndInit();
			// Resize grid columns
			Grid.ResizeGridColumns(columnInfo, grdPatients);

			// The total is the number of data rows bound, including inactive patients when
			// chkIncludeInactive is checked.
			txtTotalPatientsListed.Text = grdPatients.DataRows.Count.ToString();

			// If no row matches MainSDIForm.CurrentPatientID, nothing stays selected, and
			// PatientID and mlPatientId keep their earlier values.
			grdPatients.SelectedRows.Clear();

			if (grdPatients.DataRows.Count > 0)
			{
				// This is done to move to the currently selected Patient after Locate Patient.
				for (int i=0; i<grdPatients.DataRows.Count; i++)
				{
					// Cells[0] is the hidden id column. Its value goes through ToString and then
					// ToInt32, so a null id throws and is wrapped.
					int lnPatientId = System.Convert.ToInt32(grdPatients.DataRows[i].Cells[0].Value.ToString());

					if (lnPatientId == MainSDIForm.CurrentPatientID)
					{
						grdPatients.SelectedRows.Clear();
						// mlPatientId becomes the @patient_id parameter of the scheduled-events
						// query.
						this.PatientID = lnPatientId;
						mlPatientId= this.PatientID;

						grdPatients.SelectedRows.Add(grdPatients.DataRows[i]);
						grdPatients.CurrentRow = grdPatients.DataRows[i];
						// Setting FirstVisibleRow scrolls the matched row into view. The loop does
						// not stop at a match, so with duplicate ids the last match wins.
						grdPatients.FirstVisibleRow = grdPatients.DataRows[i];
					}
				}
			}
			mbLoading = false;
		}
		catch (TortaraException ce)
		{
			ce.CallStack.Push(CLASS_NAME, METHOD_NAME);
			throw(ce);
		}
		catch (SqlException sqe)
		{
			throw(new TortaraException("", CLASS_NAME, METHOD_NAME, sqe));
		}
		catch (Exception e)
		{
			throw(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Rebuilds the events grid for mlPatientId only while mbRefreshScheduledEvents is true.
	/// UpdateStatus sets that flag to force a rebuild.
	/// </summary>
	void InitScheduledEventsGrid()
	{
		string METHOD_NAME = "InitScheduledEventsGrid";
		DataSet dsScheduledEvents;

		try
		{
			if (this.mbRefreshScheduledEvents == true)
			{
				arrayParameters.Clear();
				arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, mlPatientId));

				this.Cursor = Cursors.WaitCursor;
				dsScheduledEvents = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("daily_activities_retrieve_schedule_events_p", false, arrayParameters)).Result;

				// Only slots 1, 2, 4, 9, 11, 51 and 61 are configured. Every other slot keeps its
				// default, meaning hidden with no title. Slot 61 is written, so
				// gridScheduledEventsColumnsCount must be at least 62.
				this.columnInfo = new ColumnInfo[this.gridScheduledEventsColumnsCount];

				// status
				columnInfo[4].columnVisible = true;
				columnInfo[4].columnLabel = "Status";


				
				// event_type_desc
				columnInfo[9].columnVisible = true;
				columnInfo[9].columnLabel = "Event Type";
				// Event Type is given a width percent of 100 and Comment a fixed width of 250, for
				// use by Grid.ResizeGridColumns.
				columnInfo[9].columnDisplayWidthPercent = 100;

				// start_time
				columnInfo[1].columnVisible = true;
				columnInfo[1].columnLabel = "Start Date";


				// end_time
				columnInfo[2].columnVisible = true;
				columnInfo[2].columnLabel = "End Date";


				// category
				columnInfo[11].columnVisible = true;
				columnInfo[11].columnLabel = "Category";


				// comments
				columnInfo[51].columnVisible = true;
				columnInfo[51].columnDisplayWidth = 250;
				columnInfo[51].columnLabel = "Comment";


				// attendee_list_id
				columnInfo[61].columnVisible = false;
				columnInfo[61].columnLabel = "Attendee List ID";

				grdScheduledEvents.BeginInit();
				// Earlier bindings are dropped before the new table is attached, as in the dosing
				// grid.
				grdScheduledEvents.DataBindings.Clear();
				grdScheduledEvents.AllowCellNavigation = false;

				grdScheduledEvents.DataSource = dsScheduledEvents.Tables[0];

				// Create the grid columns here, in the appropriate sequence.
				for (int i = 0; i < this.columnInfo.Length; i++)
				{
					grdScheduledEvents.Columns[i].Visible = this.columnInfo[i].columnVisible;
					grdScheduledEvents.Columns[i].Title = this.columnInfo[i].columnLabel;
					grdScheduledEvents.Columns[i].VisibleIndex = this.columnInfo[i].columnDisplayIndex;
				}

				grdScheduledEvents.EndInit();
				// Resize grid columns
				Grid.ResizeGridColumns(columnInfo, grdScheduledEvents);

				// Setting the CurrencyManager to the datasource in order to set the current row on clicking the grid.
				cmScheduler = (CurrencyManager)BindingContext[dsScheduledEvents.Tables[0]];

				// Event handler for the position change of the CurrencyManager
				cmScheduler.PositionChanged += new EventHandler(cmScheduler_PositionChanged);

				// A freshly bound non-empty list starts at position 0, so the first row is
				// selected and cached in currentRowSchedulerView.
				if (grdScheduledEvents.DataRows.Count > 0)
				{
					grdScheduledEvents.SelectedRows.Clear();
					grdScheduledEvents.SelectedRows.Add(grdScheduledEvents.DataRows[cmScheduler.Position]);
					this.currentRowSchedulerView = (DataRowView)cmScheduler.Current;
				}

				// The flag is cleared before the buttons are set. A failure in the permission
				// checks below still leaves the grid marked as built.
				this.mbRefreshScheduledEvents = false;

				// With no rows, all four buttons are disabled. Otherwise each button is enabled
				// when the user holds the needed permission on either 73 or 52 under category 1.
				// Delete needs delete permission, and the other three need edit permission.
				if (grdScheduledEvents.DataRows.Count <= 0)
				{
					btnDeleteEvent.Enabled = false;
					btnEditEvent.Enabled = false;
					bntCompleteEvent.Enabled = false;
					btnUpdateStatus.Enabled = false;
				}
				else
				{
					btnDeleteEvent.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(
						(short)1, 73)
						|| MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(
						(short)1, 52);

					btnEditEvent.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(
						(short)1, 73)
						|| MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(
						(short)1, 52);

					bntCompleteEvent.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(
						(short)1, 73)
						|| MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(
						(short)1, 52);

					btnUpdateStatus.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(
						(short)1, 73)
						|| MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(
						(short)1, 52);
				}
			}
		}
		catch (TortaraException ce)
		{
			ce.CallStack.Push(CLASS_NAME, METHOD_NAME);
			throw(ce);
		}
		catch (SqlException sqe)
		{
			throw(new TortaraException("", CLASS_NAME, METHOD_NAME, sqe));
		}
		catch (Exception e)
		{
			throw(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Returns false without a dialog when the event item's StatusId is above 2. For example,
	/// StatusId 3 returns false at once while 2 opens the dialog. Otherwise it shows the status
	/// dialog and then always rebuilds the events grid. It returns true only when the dialog ends
	/// with OK.
	/// </summary>
	private bool UpdateStatus(int eventItemQueueId)
	{
		string METHOD_NAME = "UpdateStatus()";

		try
		{
			// The same task's Result is read twice below. The first read blocks until GetEventItem
			// completes, and the second returns the same item.
			var resultSchedEventItem = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler.SchedEventItemInfoServiceWrapper.GetEventItem(eventItemQueueId, 0));

			if (resultSchedEventItem.Result.StatusId > 2)
			{
				return false;
			}

			this.Cursor = Cursors.WaitCursor;
			// The retrieved event item is passed to the dialog, which is given the title "Update
			// Event Status".
			DialogResult dlgResUpdate = base.SdiParent.ShowDialogDoc("Solsalio.Client.SchedulerUpdateStatus", "Update Event Status", 0, false, 0, 0, resultSchedEventItem.Result);
			this.Cursor = Cursors.Default;

			// The flag is set so InitScheduledEventsGrid rebuilds instead of returning at once.
			// This happens whether the dialog was confirmed or cancelled.
			this.mbRefreshScheduledEvents = true;
			this.InitScheduledEventsGrid();

			if (dlgResUpdate == DialogResult.OK)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		catch (TortaraException ce)
		{
			ce.CallStack.Push(CLASS_NAME, METHOD_NAME);
			throw(ce);
		}
		catch (SqlException sqe)
		{
			throw(new TortaraException("", CLASS_NAME, METHOD_NAME, sqe));
		}
		catch (Exception e)
		{
			throw(new TortaraException("", CLASS_NAME, METHOD_NAME, e));
		}
	}

	/// <summary>
	/// Keeps the grid selection on the currency manager's row and switches edit and delete off for
	/// some rows. Errors are shown with Error.Show instead of being rethrown, so no exception
	/// leaves the event handler.
	/// </summary>
	private void cmScheduler_PositionChanged(object sender, EventArgs e)
	{
		string METHOD_NAME = "cmScheduler_PositionChanged";

		try
		{
			grdScheduledEvents.SelectedRows.Clear();

			// The bounds check covers a position of -1 or one past the rows. In those cases the
			// selection stays empty and the button logic below is skipped.
			if (cmScheduler.Position >= 0 && grdScheduledEvents.DataRows.Count > 0 && cmScheduler.Position < grdScheduledEvents.DataRows.Count)
			{
				grdScheduledEvents.SelectedRows.Add(grdScheduledEvents.DataRows[cmScheduler.Position]);
			}

			if (cmScheduler != null && cmScheduler.Position >= 0 && grdScheduledEvents.SelectedRows.Count > 0)
			{
				this.currentRowSchedulerView = (DataRowView) cmScheduler.Current;

				// Edit and delete are disabled when column 3 holds 3, 4, 5 or 6. They are also
				// disabled when column 12 is 2 and column 54 is not the current user's ID. For
				// example, 1, 2 and another user's ID disables them, and 1, 2 and the user's own
				// ID calls ApplySecurity. A DBNull in any of these columns makes Convert.ToInt32
				// throw, and the error is shown.
				if (Convert.ToInt32(this.currentRowSchedulerView[3]) == 4
					|| Convert.ToInt32(this.currentRowSchedulerView[3]) == 3
					|| Convert.ToInt32(this.currentRowSchedulerView[3]) == 5
					|| Convert.ToInt32(this.currentRowSchedulerView[3]) == 6
					|| ((Convert.ToInt32(this.currentRowSchedulerView[12]) == 2) 
					    && (Convert.ToInt32(this.currentRowSchedulerView[54]) != MainSDIForm.appObject.UserID)))
				{
					this.btnEditEvent.Enabled = false;
					this.btnDeleteEvent.Enabled = false;
				}
				else
				{
					// For all other rows, ApplySecurity decides both buttons' state.
					ApplySecurity();
				}
			}
		}
		catch (TortaraException ce)
		{
			ce.CallStack.Push(CLASS_NAME, METHOD_NAME);
			// The method name is pushed onto the call stack before the error is displayed.
			Error.Show(ce);
		}
		catch (SqlException sqe)
		{
			Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqe));
		}
		catch (Exception ex)
		{
			Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
		}

	}
}
}

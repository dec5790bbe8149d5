/*
 * Shows a patient's review records in a grid and edits one record in a detail panel that holds a
 * review date and three checkboxes. InitForm builds the columnInfo map that ties each grid column
 * to a database column, a bound control and a stored-procedure parameter, and the base form uses
 * that map to load, save and delete rows. Display and RefreshScreen load the rows for the current
 * patient and clear the detail controls when there are none. ValidateDetails checks the entry
 * before a save, and Refresh reloads the data and rebuilds the map afterwards. Each method wraps
 * its errors in a TortaraException that names this class and the method, and the two button
 * handlers show those errors instead of rethrowing them.
 */
using System;
using System.ComponentModel;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using System.Data;
using Tortara.Framework.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using PureComponents.NicePanel;
using System.Windows.Forms;
using System.Drawing;
using Xceed.Grid;

namespace Solsalio.Client
{
	/// <summary>
	/// The base form provides the grid, the mode, the base patient and user text boxes, and the
	/// stored-procedure plumbing. This class adds the column map, the defaults for an empty grid,
	/// and validation specific to reviews.
	/// </summary>
	public class ReviewTracking
	: BaseNewEditForm, ISolsalioForm
	{
		/// <summary>
		/// This stays null because InitializeComponent never assigns it, so Dispose checks it
		/// before disposing.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Each value is an index into columnInfo, so the values must run 0 through 7 with no gaps
		/// and match gridColumnCount. An index of 8 or more would throw, and a skipped index would
		/// leave that entry unset.
		/// </summary>
		private enum gridColumns
		{
			colID = 0,
			colPatientID = 1,
			colReviewDate =2,
			colTxPlanReviewed =3,
			colAnnualReviewed =4,
			colCaseNotesReviewed =5,
			colReviewedByID =6,
			colReviewedByDisplayID= 7
		}
		/// <summary>
		/// The group box holds the date picker, its label and the three checkboxes that the column
		/// map binds to. The date picker is nullable and marked Required.
		/// </summary>
		private Tortara.Framework.Controls.NGroupBox grpReviews;
		private Tortara.Framework.Controls.NJanusCalendar dteReviewDate;
		private Tortara.Framework.Controls.NCheckBox chkCaseNotesReviewed;
		private Tortara.Framework.Controls.NCheckBox chkAnnualReviewed;
		private Tortara.Framework.Controls.NCheckBox chkTxPlanReviewed;
		private Tortara.Framework.Controls.NLabel lblReviewDate;

		/// <summary>
		/// This name is pushed onto exception call stacks together with each method's procName.
		/// </summary>
		string CLASS_NAME = "ReviewTracking";
		#region Methods
		public ReviewTracking()
			: base()
		{
			// This must run before InitForm because the column map stores references to the
			// controls created here, and those references would be null earlier.
			InitializeComponent();
		}

		/// <summary>
		/// Rebuilds columnInfo from scratch and then hands it to base.InitForm. Display calls it on
		/// every show, and Refresh calls it after every save.
		/// </summary>
		protected override void InitForm()
		{
			string procName = "InitForm";
			try
			{
				// Hides the grid's group-by row so the grid can't be regrouped.
				this.groupByRow1.Visible =false;
				this.IsDeleteAuditAware = true;
				IsPatientAware = true;
				// Insert and update both use the same save procedure. The id goes in as an
				// InputOutput parameter with a default of "0", so the procedure receives the key
				// on every save and can write one back.
				commandObjects.cmdSelectProc = "review_tracking_retrieve_p";
				commandObjects.cmdInsertProc = "review_tracking_save_p";
				commandObjects.cmdUpdateProc = "review_tracking_save_p";
				commandObjects.cmdDeleteProc = "review_tracking_delete_p";
				// This must equal the number of gridColumns values (8), because each one indexes
				// this array.
				gridColumnCount =8;
				columnInfo = new ColumnInfo[gridColumnCount];
				// The key column is hidden, auto-incremented and has no bound control. Save
				// parameter positions run 1 to 7 from here: id 1, patient 2, the three flags 3 to
				// 5, date 6, reviewed_by 7. The delete call uses only id 1, patient 2 and
				// reviewed_by 3, and every other column has delete index 0.
				columnInfo[(int)gridColumns.colID].columnDBName = "id";
				columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
				columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colID].columnLabel = "ID";
				columnInfo[(int)gridColumns.colID].columnVisible = false;
				columnInfo[(int)gridColumns.colID].bindableControl = null;
				columnInfo[(int)gridColumns.colID].bindableProperty = "";
				columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
				columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colID].parameterSize = 0;
				columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
				columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
				columnInfo[(int)gridColumns.colID].columnDefaultValue = "0";

				// The column is hidden and takes its value from the base form's patient text box,
				// so each saved row carries the patient whose rows were retrieved.
				columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
				columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPatientID].columnLabel = "Patient ID";
				columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
				columnInfo[(int)gridColumns.colPatientID].bindableControl = this.txtBasePatientID;
				columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patient_id";
				columnInfo[(int)gridColumns.colPatientID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colPatientID].parameterSize = 4;
				columnInfo[(int)gridColumns.colPatientID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 2;
				columnInfo[(int)gridColumns.colPatientID].columnDeleteIndex = 2;

				// Review Date is the first visible column. With the three flags and Reviewed By,
				// there are five visible columns at 20 percent each, which adds up to the full
				// grid width.
				columnInfo[(int)gridColumns.colReviewDate].columnDBName = "review_date";
				columnInfo[(int)gridColumns.colReviewDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colReviewDate].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colReviewDate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colReviewDate].columnDisplayWidthPercent = 20;
				columnInfo[(int)gridColumns.colReviewDate].columnLabel = "Review Date";
				columnInfo[(int)gridColumns.colReviewDate].columnVisible = true;
				columnInfo[(int)gridColumns.colReviewDate].bindableControl = this.dteReviewDate;
				columnInfo[(int)gridColumns.colReviewDate].bindableProperty = "BindableValue";
				columnInfo[(int)gridColumns.colReviewDate].bindableDBParameter = "@review_date";
				columnInfo[(int)gridColumns.colReviewDate].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colReviewDate].parameterSize = 25;
				columnInfo[(int)gridColumns.colReviewDate].parameterType = SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colReviewDate].columnSaveIndex = 6;
				columnInfo[(int)gridColumns.colReviewDate].columnDeleteIndex = 0;

				// Each of the three review flags binds to a checkbox's Checked property and is
				// sent as a bit. Each is marked ParameterDefault with the default value "false".
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnDBName = "tx_plan_reviewed";
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnDisplayIndex = 2;
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnDisplayWidthPercent = 20;
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnLabel = "Tx Plan Reviewed";
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnVisible = true;
				columnInfo[(int)gridColumns.colTxPlanReviewed].bindableControl = this.chkTxPlanReviewed;
				columnInfo[(int)gridColumns.colTxPlanReviewed].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colTxPlanReviewed].bindableDBParameter = "@tx_plan_reviewed";
				columnInfo[(int)gridColumns.colTxPlanReviewed].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colTxPlanReviewed].parameterSize = 2;
				columnInfo[(int)gridColumns.colTxPlanReviewed].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnSaveIndex = 3;
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colTxPlanReviewed].columnDefaultValue = "false";

				columnInfo[(int)gridColumns.colAnnualReviewed].columnDBName = "annual_reviewed";
				columnInfo[(int)gridColumns.colAnnualReviewed].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colAnnualReviewed].columnDisplayIndex = 3;
				columnInfo[(int)gridColumns.colAnnualReviewed].columnDisplayWidthPercent = 20;
				columnInfo[(int)gridColumns.colAnnualReviewed].columnLabel = "Annual Reviewed";
				columnInfo[(int)gridColumns.colAnnualReviewed].columnVisible = true;
				columnInfo[(int)gridColumns.colAnnualReviewed].bindableControl = this.chkAnnualReviewed;
				columnInfo[(int)gridColumns.colAnnualReviewed].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colAnnualReviewed].bindableDBParameter = "@annual_reviewed";
				columnInfo[(int)gridColumns.colAnnualReviewed].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAnnualReviewed].parameterSize = 25;
				columnInfo[(int)gridColumns.colAnnualReviewed].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colAnnualReviewed].columnSaveIndex = 4;
				columnInfo[(int)gridColumns.colAnnualReviewed].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colAnnualReviewed].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colAnnualReviewed].columnDefaultValue = "false";

				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnDBName = "case_notes_reviewed";
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnDisplayIndex = 4;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnDisplayWidthPercent = 20;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnLabel = "Case Notes Reviewed";
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnVisible = true;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].bindableControl = this.chkCaseNotesReviewed;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colCaseNotesReviewed].bindableDBParameter = "@case_notes_reviewed";
				columnInfo[(int)gridColumns.colCaseNotesReviewed].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].parameterSize = 50;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnSaveIndex = 5;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colCaseNotesReviewed].columnDefaultValue = "false";

				// The column is named reviewed_by in the data, but its value goes out as @user_id
				// from the base form's user text box. It is also the third delete parameter, and
				// IsDeleteAuditAware is set above.
				columnInfo[(int)gridColumns.colReviewedByID].columnDBName = "reviewed_by";
				columnInfo[(int)gridColumns.colReviewedByID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colReviewedByID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colReviewedByID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colReviewedByID].columnLabel = "Reviewed By ID";
				columnInfo[(int)gridColumns.colReviewedByID].columnVisible = false;
				columnInfo[(int)gridColumns.colReviewedByID].bindableControl = this.txtBaseUserID;
				columnInfo[(int)gridColumns.colReviewedByID].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colReviewedByID].bindableDBParameter = "@user_id";
				columnInfo[(int)gridColumns.colReviewedByID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colReviewedByID].parameterSize = 4;
				columnInfo[(int)gridColumns.colReviewedByID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colReviewedByID].columnSaveIndex = 7;
				columnInfo[(int)gridColumns.colReviewedByID].columnDeleteIndex = 3;

				// This column is visible but has no bound control and no parameter name, and both
				// its save and delete indexes are 0. It only shows what the retrieve procedure
				// returns.
				columnInfo[(int)gridColumns.colReviewedByDisplayID].columnDBName = "reviewed_by_display_id";
				columnInfo[(int)gridColumns.colReviewedByDisplayID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].columnDisplayIndex = 5;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].columnDisplayWidthPercent = 20;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].columnLabel = "Reviewed By"; 
				columnInfo[(int)gridColumns.colReviewedByDisplayID].columnVisible = true;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].bindableControl = null;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].bindableProperty = "";
				columnInfo[(int)gridColumns.colReviewedByDisplayID].bindableDBParameter = null;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].parameterSize = 50;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colReviewedByDisplayID].columnDeleteIndex = 0;

				// The base initialisation runs only after every columnInfo entry has been filled
				// in.
				base.InitForm();
			}
			catch (TortaraException ex)
			{
				// Framework exceptions get this method pushed onto their call stack and are
				// rethrown. SQL errors and other exceptions are wrapped with the class and method
				// names. The same pattern repeats in each method below.
				ex.CallStack.Push(CLASS_NAME, procName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exc);
			}
			catch (Exception exce)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exce);
			}
		}

		/// <summary>
		/// The arguments are ignored, and the data is loaded for the form's current PatientID. The
		/// order is: hide the panel, build the map, retrieve, set up the grid, reset the controls
		/// if the grid is empty, then show.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string procName = "Display";
			try
			{
				// The main panel stays hidden while it is rebuilt. The finally block makes it
				// visible again even if a step throws.
				pnlMain.Visible = false;
				InitForm();
				base.RetrieveData(PatientID);
				base.InitGrid();
				// With no rows there is nothing to bind, so the date is set to DBNull and every
				// checkbox is cleared. An immediate save would then fail the date check in
				// ValidateDetails.
				if (this.grdDetails.DataRows.Count == 0)
				{
					this.dteReviewDate.BindableValue = DBNull.Value;
					chkAnnualReviewed.Checked = false;
					chkCaseNotesReviewed.Checked = false;
					chkTxPlanReviewed.Checked = false;			
				}
				base.Show();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, procName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exc);
			}
			catch (Exception exce)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exce);
			}
			finally
			{
				pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// This overload behaves exactly like the object-array one. Its procName is "Display()"
		/// rather than "Display", so call stacks show which overload failed.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string procName = "Display()";
			try
			{
				pnlMain.Visible = false;
				InitForm();
				base.RetrieveData(PatientID);
				base.InitGrid();
				if (this.grdDetails.DataRows.Count == 0)
				{
					this.dteReviewDate.BindableValue = DBNull.Value;
					chkAnnualReviewed.Checked = false;
					chkCaseNotesReviewed.Checked = false;
					chkTxPlanReviewed.Checked = false;
				}
				base.Show();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, procName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exc);
			}
			catch (Exception exce)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exce);
			}
			finally
			{
				pnlMain.Visible = true;
			}
		}
		/// <summary>
		/// Returns false for three reasons, checked in order: no checkbox ticked, no date, or in
		/// edit mode a date that matches another row. Each reason shows its own message box.
		/// </summary>
		protected override bool ValidateDetails()
		{
			string procName = "ValidateDetails()";
			try
			{
				bool contents = true;
				// This runs before the date check. With no boxes ticked and no date, the user sees
				// only this message, and requiredFieldIsNull is left unchanged.
				if (!chkAnnualReviewed.Checked && !chkCaseNotesReviewed.Checked && !chkTxPlanReviewed.Checked)
				{
					MessageBox.Show("You must select at least one event to review!",
						"No Reviews",
						MessageBoxButtons.OK);						
						return false;
				}

				// A missing date turns the label Firebrick and marks the picker Required, and the
				// next block reports it.
				if (this.dteReviewDate.BindableValue == DBNull.Value)
				{
					dteReviewDate.Required = true;
					dteReviewDate.AssociatedLabel.ForeColor = Color.Firebrick;
					contents = false;
				}
				if (!contents)
				{
					MessageBox.Show("There are one or more fields that are required.",
						"Invalid Validation",
						MessageBoxButtons.OK);
					// This flag is set only here and cleared only when every check passes, just
					// before the method returns true.
					requiredFieldIsNull = true;
					return contents;
				}
				// The duplicate-date check runs only in editMode. Other modes skip it.
				if (this.currentMode == modes.editMode)
				{
					// Walks the rows from last to first, skipping the row at cm.Position and any
					// row without a date. Example: with 3 rows, editing row 1 with row 0's date,
					// row 2 doesn't match, row 1 is skipped, and row 0 matches, so the message
					// appears.
					for (int i = this.grdDetails.DataRows.Count - 1; i > -1; i-- )
					{
						if (i != this.cm.Position && this.grdDetails.DataRows[i].Cells["review_date"].Value != DBNull.Value)
						{
							// The comparison is exact DateTime equality, so the time of day
							// counts. A cell value that isn't a DateTime would throw here and be
							// wrapped by the catch below.
							if (this.dteReviewDate.BindableValue != DBNull.Value && Convert.ToDateTime(this.dteReviewDate.BindableValue) == (DateTime)this.grdDetails.DataRows[i].Cells["review_date"].Value)
							{
								MessageBox.Show("This patient already has a review for the date selected.  You may edit the existing row or delete the existing row and add a new entry.",
								"Review Already Exists!",
								MessageBoxButtons.OK);	
								contents = false;
							}
							// The loop stops at the first match, so the message appears only once.
							if (!contents)
							{
								break;
							}
						}
					}
				}
				if (contents)
				{
					requiredFieldIsNull = false;
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, procName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exc);
			}
			catch (Exception exce)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exce);
			}
		}

		/// <summary>
		/// Reloads only when NeedsPatientRefresh is set, and then only for a non-negative
		/// CurrentPatientID. base.RefreshScreen still runs when the id is negative, and the
		/// empty-grid clear runs every time.
		/// </summary>
		public override void RefreshScreen()
		{
			string procName = "RefreshScreen()";
			try
			{
				if (NeedsPatientRefresh)
				{
					if (MainSDIForm.CurrentPatientID >= 0)
					{
						// The data is retrieved for the main form's patient before PatientID is
						// updated to match it.
						base.RetrieveData(MainSDIForm.CurrentPatientID);
						PatientID = MainSDIForm.CurrentPatientID;
					}
					base.RefreshScreen();
				}
				if (this.grdDetails.DataRows.Count == 0)
				{
					ClearDetails();
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, procName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exc);
			}
			catch (Exception exce)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exce);
			}

		}
		/// <summary>
		/// Clears the details box
		/// </summary>
		private void ClearDetails()
		{
			// RefreshScreen calls this when the grid has no rows, so the detail controls don't
			// keep the last patient's values.
			string procName = "ClearDetails()";
			try
			{
				this.dteReviewDate.BindableValue =null;
				this.chkTxPlanReviewed.Checked = false;
				this.chkCaseNotesReviewed.Checked = false;
				this.chkAnnualReviewed.Checked = false;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, procName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exc);
			}
			catch (Exception exce)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exce);
			}
		}

		/// <summary>
		/// Saves only when base.ValidateDetails returns true, then reloads through Refresh.
		/// procName is empty here, so call-stack entries from this method carry only the class
		/// name.
		/// </summary>
		protected override void SaveData(Tortara.Framework.Forms.BaseEditForm.modes saveMode)
		{
			string procName = "";
			try
			{
				if (base.ValidateDetails())
				{
					base.SaveData(saveMode);
					Refresh();
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, procName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exc);
			}
			catch (Exception exce)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exce);
			}

		}
		/// <summary>
		/// Runs this class's ValidateDetails before the base save, so the checkbox, date and
		/// duplicate rules apply to button saves. Any error is shown to the user here and not
		/// thrown further.
		/// </summary>
		protected override void btnSave_Click(object sender, EventArgs e)
		{
			string procName = "";
			try
			{
				if (this.ValidateDetails())// checks if validation is ok.
				{
					base.btnSave_Click(sender, e);
					// Refresh here is this class's public method, which hides the inherited
					// Control.Refresh, so it reloads data rather than just repainting.
					Refresh();
				}
			}
			catch (TortaraException exec)
			{
				exec.CallStack.Push(CLASS_NAME, procName);
				Error.Show(exec);
			}
			catch (SqlException exc)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, procName, exc));
			}
			catch (Exception exce)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, procName, exce));
			}
		}

		/// <summary>
		/// Unlike RefreshScreen, this method reloads unconditionally: it does not check
		/// NeedsPatientRefresh or whether the patient id is non-negative. It then refreshes the
		/// base screen and rebuilds the column map.
		/// </summary>
		public void Refresh()
		{
			string procName = "";
			try
			{
				base.RetrieveData(MainSDIForm.CurrentPatientID);
				PatientID = MainSDIForm.CurrentPatientID;
				base.RefreshScreen();
				// InitForm runs last, so columnInfo and base.InitForm are set up again after the
				// data has been reloaded.
				this.InitForm();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, procName);
				throw ex;
			}
			catch (SqlException exc)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exc);
			}
			catch (Exception exce)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, procName, exce);
			}
		}
		#endregion

		/// <summary>
		/// The base handler runs first. The review date is set afterwards, so today's date is the
		/// value left in the picker for a new entry.
		/// </summary>
		protected override void btnNew_Click(object sender, EventArgs e)
		{
			string procName = "";
			try
			{
				base.btnNew_Click(sender, e);
				this.dteReviewDate.BindableValue = DateTime.Today;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, procName);
				// As with saving, errors from the New button are shown to the user rather than
				// rethrown, because this handler is the top of a UI event.
				Error.Show(ex);
			}
			catch (SqlException exc)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, procName, exc));
			}
			catch (Exception exce)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, procName, exce));
			}
		}

		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the components container is disposed here, and only during explicit disposal.
			// The base form then disposes everything else.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpReviews = new Tortara.Framework.Controls.NGroupBox();
			this.dteReviewDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblReviewDate = new Tortara.Framework.Controls.NLabel();
			this.chkTxPlanReviewed = new Tortara.Framework.Controls.NCheckBox();
			this.chkAnnualReviewed = new Tortara.Framework.Controls.NCheckBox();
			this.chkCaseNotesReviewed = new Tortara.Framework.Controls.NCheckBox();
			this.pnlEnterCancel.SuspendLayout();
			this.pnlNewEditDelete.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.grpReviews.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 330);
			this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 37);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 322);
			// 
			// grdDetails
			// 
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 298);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.grpReviews);
			this.pnlDetails.Location = new System.Drawing.Point(8, 367);
			this.pnlDetails.Size = new System.Drawing.Size(768, 83);
			// 
			// grpReviews
			// 
			this.grpReviews.AssociatedLabel = null;
			this.grpReviews.CanGrowHorizontally = false;
			this.grpReviews.CanGrowVertically = false;
			this.grpReviews.Controls.Add(this.chkCaseNotesReviewed);
			this.grpReviews.Controls.Add(this.chkAnnualReviewed);
			this.grpReviews.Controls.Add(this.chkTxPlanReviewed);
			this.grpReviews.Controls.Add(this.lblReviewDate);
			this.grpReviews.Controls.Add(this.dteReviewDate);
			this.grpReviews.FixedHeight = 0;
			this.grpReviews.FixedWidth = 0;
			this.grpReviews.HeightFactor = 1;
			this.grpReviews.Location = new System.Drawing.Point(4, 3);
			this.grpReviews.Name = "grpReviews";
			this.grpReviews.Required = false;
			this.grpReviews.Size = new System.Drawing.Size(761, 77);
			this.grpReviews.TabIndex = 0;
			this.grpReviews.TabStop = false;
			this.grpReviews.Text = "Reviews";
			this.grpReviews.WidthFactor = 1;
			// 
			// dteReviewDate
			// 
			this.dteReviewDate.AssociatedLabel = this.lblReviewDate;
			this.dteReviewDate.BindableValue = new System.DateTime(2007, 4, 5, 0, 0, 0, 0);
			// 
			// 
			// 
			this.dteReviewDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteReviewDate.DropDownCalendar.Name = "";
			this.dteReviewDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteReviewDate.DropDownCalendar.TabIndex = 0;
			this.dteReviewDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
			this.dteReviewDate.IsDirty = false;
			this.dteReviewDate.Location = new System.Drawing.Point(131, 29);
			this.dteReviewDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteReviewDate.Name = "dteReviewDate";
			this.dteReviewDate.Nullable = true;
			this.dteReviewDate.Required = true;
			this.dteReviewDate.Size = new System.Drawing.Size(84, 20);
			this.dteReviewDate.TabIndex = 0;
			// 
			// lblReviewDate
			// 
			this.lblReviewDate.AssociatedLabel = null;
			this.lblReviewDate.AutoSize = true;
			this.lblReviewDate.Location = new System.Drawing.Point(43, 33);
			this.lblReviewDate.Name = "lblReviewDate";
			this.lblReviewDate.Required = false;
			this.lblReviewDate.Size = new System.Drawing.Size(72, 13);
			this.lblReviewDate.TabIndex = 1;
			this.lblReviewDate.Text = "Review Date:";
			// 
			// chkTxPlanReviewed
			// 
			this.chkTxPlanReviewed.AssociatedLabel = null;
			this.chkTxPlanReviewed.AutoSize = true;
			this.chkTxPlanReviewed.IsDirty = false;
			this.chkTxPlanReviewed.Location = new System.Drawing.Point(266, 32);
			this.chkTxPlanReviewed.Name = "chkTxPlanReviewed";
			this.chkTxPlanReviewed.Required = false;
			this.chkTxPlanReviewed.Size = new System.Drawing.Size(113, 17);
			this.chkTxPlanReviewed.TabIndex = 2;
			this.chkTxPlanReviewed.Text = "Tx Plan Reviewed";
			this.chkTxPlanReviewed.UseVisualStyleBackColor = true;
			// 
			// chkAnnualReviewed
			// 
			this.chkAnnualReviewed.AssociatedLabel = null;
			this.chkAnnualReviewed.AutoSize = true;
			this.chkAnnualReviewed.IsDirty = false;
			this.chkAnnualReviewed.Location = new System.Drawing.Point(404, 32);
			this.chkAnnualReviewed.Name = "chkAnnualReviewed";
			this.chkAnnualReviewed.Required = false;
			this.chkAnnualReviewed.Size = new System.Drawing.Size(110, 17);
			this.chkAnnualReviewed.TabIndex = 3;
			this.chkAnnualReviewed.Text = "Annual Reviewed";
			this.chkAnnualReviewed.UseVisualStyleBackColor = true;
			// 
			// chkCaseNotesReviewed
			// 
			this.chkCaseNotesReviewed.AssociatedLabel = null;
			this.chkCaseNotesReviewed.AutoSize = true;
			this.chkCaseNotesReviewed.IsDirty = false;
			this.chkCaseNotesReviewed.Location = new System.Drawing.Point(535, 32);
			this.chkCaseNotesReviewed.Name = "chkCaseNotesReviewed";
			this.chkCaseNotesReviewed.Required = false;
			this.chkCaseNotesReviewed.Size = new System.Drawing.Size(132, 17);
			this.chkCaseNotesReviewed.TabIndex = 4;
			this.chkCaseNotesReviewed.Text = "Case Notes Reviewed";
			this.chkCaseNotesReviewed.UseVisualStyleBackColor = true;
			// 
			// ReviewTracking
			// 
			this.Name = "ReviewTracking";
			this.pnlEnterCancel.ResumeLayout(false);
			this.pnlNewEditDelete.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			this.pnlDetails.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.grpReviews.ResumeLayout(false);
			this.grpReviews.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

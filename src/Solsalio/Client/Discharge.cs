/*
 * Shows a patient's discharge and transfer records in a grid and edits one record at a time
 * through bound detail controls. Display loads the records, builds the grid from the columnInfo
 * table set up in InitForm, then reapplies the last-dose date binding and wires the signature cell
 * click. Saving starts in btnSave_Click, which asks whether to discharge and whether to void
 * signatures. After a successful save it closes open problems, may print a report and reloads the
 * screen. The fields bVoidSignatures, signed_status and askDischarge carry the user's answers from
 * the prompts into SaveRow and the steps after saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.DataCards;
using Xceed.Grid.Printing;
using Xceed.Grid.Collections;
using Tortara.Framework.Common.Forms;
using static Tortara.Framework.Common.Forms.Grid;
using ImageViewer = Tortara.Framework.Common.Forms.Grid.ImageViewer;
using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Controls;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Counseling;
using Tortara.Framework.WebAPI.Core.Shared;
using Solsalio.Common.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using MasterProblemList = Tortara.Framework.WebAPI.Shared.Counseling.MasterProblemList;

namespace Solsalio.Client
{
	/// <summary>
	/// The grid, data binding, mode handling and generic save come from BaseNewEditForm. This class
	/// supplies the column map, the stored procedure names, and the discharge-specific prompts,
	/// printing and signature handling on top of them.
	/// </summary>
	public class Discharge : BaseNewEditForm, ISolsalioForm
	{
		#region Constants
		/// <summary>
		/// Each handler pushes this name, together with its own METHOD_NAME, onto a
		/// TortaraException's call stack, so the error trail shows which Discharge method the
		/// failure passed through.
		/// </summary>
		string CLASS_NAME = "Discharge";
		/// <summary>
		/// SetMasterListProblemsToInactive compares this text with problem status descriptions,
		/// ignoring case. What gets saved on each problem is the ID of the matching status, not
		/// this text.
		/// </summary>
		private const string PROBLEM_STATUS__INACTIVE = "inactive";
		#endregion
		/// <summary>
		/// Each member's integer value is used directly as an index into columnInfo, so this order
		/// only fixes where each column's settings are stored. Display order and save parameter
		/// order are set separately per column in InitForm. Adding a member means raising
		/// gridColumnCount to match.
		/// </summary>
		private enum gridColumns 
		{
			colID,
			colPatientID,
			colDischargeDate,
			colAdmissionDate,
			colReasonID,
			colReasonDescription,
			colReasonText,
			colLastCounseledDate,
			colLastDoseDate,
			colLastDoseAmount,
			colLastDoseTakeouts,
			colPatientCondition,
			colAdmissionCondition,
			colTreatmentResults,
			colFollowupPlans,
			colTransferClinicID,
			colModifiedBy,
			colTransferring,
			colDischargeOnEdit,
			colSigned
		};

		/// <summary>
		/// Holds the latest result of discharge_retrieve_dose_info_p. Only its first row is read,
		/// in retrieveDoseInfo.
		/// </summary>
		DataSet doseDataSet;
        private NLabel lblAdmissionDate;
        private NLabel lblLastDoseDate;
        private NLabel lblLastDoseAmount;
        private NLabel lblLastDoseTakeouts;
        private NLabel lblDischargeDate;
        private NLabel lblLastContact;
        private NLabel lblReason;
        private NLabel lblAdditionalReason;
        private NSimpleTextBox txtAdditionalReasons;
        private NLabel lblAdmissionCondition;
        private NLabel lblCurrentCondition;
        private NSimpleTextBox txtCurrentCondition;
        private NLabel lblTreatmentResultsSummary;
        private NLabel lblFollowupPlans;
        private NSimpleTextBox txtFollowupPlans;
        private NSimpleTextBox txtAdmissionCondition;
        private NSimpleTextBox txtTreatmentResults;
        private NLabel lblLastDoseDateValue;
        private NLabel lblLastDoseAmountValue;
        private NLabel lblTakeoutsValue;
        private NCheckBox chkTransfer;
        private NJanusCalendar dteAdmissionDate;
        private NJanusCalendar dteDischargeDate;
        private NJanusCalendar dteLastContact;
        private NStandardCombo cboTransferClinic;
        private NStandardCombo cboReason;
        private System.ComponentModel.IContainer components;
        private NButton cmdClinic;
        /// <summary>
        /// Created at run time in InitForm rather than by the designer, so it is null until
        /// InitForm has run. Display sets it to "0" after loading and btnSave_Click sets it to "0"
        /// or "1" before saving.
        /// </summary>
        private NSimpleTextBox askDischarge;
		private DataSet _reportDefinition;
		private NLabel lblTransfer;
		private DataSet _dsReportSignatureParams;
		/// <summary>
		/// InitForm first gives this a placeholder, which InitCellImageViewer then replaces with an
		/// editable or view-only signing viewer. Display assigns the result to the grid's signed
		/// column.
		/// </summary>
		private ImageViewer cellImageViewer;
		/// <summary>
		/// Set by btnSave_Click when the user agrees to re-sign a signed record. SaveRow uses it
		/// and clears it once the save has succeeded, and btnSave_Click resets it at the start of
		/// each attempt.
		/// </summary>
		private bool bVoidSignatures;
		/// <summary>
		/// Read on each InitForm call. It decides both which cell viewer the signed column uses and
		/// whether clicking that column opens the signature manager.
		/// </summary>
		private bool _hasEditSigningPermission;
		/// <summary>
		/// Copied from the current row's signed cell when Edit is clicked. btnSave_Click checks it
		/// in edit mode, so it reflects the row as it was when editing began, not any later change.
		/// </summary>
		private int signed_status;

		#region Constructor
		/// <summary>
		/// Only builds the designer controls. Data, grid columns, combos and permissions are set up
		/// later, when Display calls InitForm.
		/// </summary>
		public Discharge()
		{
			InitializeComponent();
		}
		#endregion

		#region Method overrides

		//Polymorphic call from FormDisplay() in MainSDIForm iff the form is not already open (but not iff UserSettings exist)
		//calls with parameters - PatientID
		public override void Display(params string[] arguments)
		{	
			string METHOD_NAME = "Display()";

			try
			{
				// arguments[0] must convert to an int patient id. An empty array raises
				// IndexOutOfRangeException, which the general handler below wraps as a
				// TortaraException.
				PatientID = System.Convert.ToInt32(arguments[0]);
				// The main panel stays hidden while controls are rebuilt and data is loaded. The
				// finally block shows it again even when loading fails.
				pnlMain.Visible = false;
				// Batch signing opens the form without tying it to the current patient.
				this.IsPatientAware = true && !LoadedForBatchSigning; //True only if not loaded for batch signing
				// The form is shown before InitForm and the data load run, so the steps below work
				// on a form that is already visible.
				this.Show();
				
				InitForm();			//Form Specific Initialization

				// When the main form is invalid, the form still loads its data but Save is
				// disabled and the edit panels are locked, leaving it read-only.
				if(!MainSDIForm.isInvalid)
				{
					// RetrieveData runs discharge_retrieve_p for this patient into dataSet. The
					// checks on dataSet.Tables[0] further down depend on it having run in both
					// branches.
					RetrieveData(new object[]{PatientID});
					
					//set default value	for discharge to yes
					askDischarge.Text = "0";

					InitGrid();

					// Column widths are computed from columnInfo once the grid has its columns.
					// The read-only branch below does not do this resizing.
					Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo,grdDetails);	
				}
				else
				{
					InitForm();			//Form Specific Initialization

					RetrieveData(new object[]{PatientID});
			
					//set default value	for discharge to yes
					askDischarge.Text = "0";

					InitGrid();

					btnSave.Enabled = false;
					CommonMethods.LockControls(pnlNewEditDelete, true);
					CommonMethods.LockControls(pnlDetails, true);
				}

				// Only the short date pattern is copied from the current culture. The other
				// settings of this new provider keep their invariant defaults.
				System.Globalization.DateTimeFormatInfo dateFormat = new System.Globalization.DateTimeFormatInfo();
				dateFormat.ShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				// Last dose dates use the culture's short date pattern in the grid.
				grdDetails.Columns[(int)gridColumns.colLastDoseDate].FormatSpecifier = "d";
				grdDetails.Columns[(int)gridColumns.colLastDoseDate].FormatProvider = dateFormat;

				// The signed column shows images from the viewer built in InitCellImageViewer.
				grdDetails.Columns["signed"].CellViewer = this.cellImageViewer;
				
				// re-override databind, since base form always loads flip control values from database on displaystart				
				overrideDoseDateBinding();

                // With no patient or no discharge records, the date pickers are emptied rather
                // than left at the designer's default dates.
                if (this.PatientID == 0 || this.dataSet.Tables[0].Rows.Count == 0)
                {
                    this.dteAdmissionDate.BindableValue = DBNull.Value;
                    this.dteDischargeDate.BindableValue = DBNull.Value;
                    this.dteLastContact.BindableValue = DBNull.Value;
                }
                // This runs after every load and binding step above, so its enabled and read-only
                // settings are applied on top of the finished screen.
                if (this.LoadedForBatchSigning)
                {
                    this.ConfigureControlsForBatchSigning();
                }
                // Click events are wired last, after InitGrid has built the row template cells.
                CaptureGridClickEvents();
			}
			catch(TortaraException NE)
			{
				// A TortaraException from a called method gets this method pushed onto its call
				// stack and is rethrown. Any other exception is wrapped in a new TortaraException
				// carrying the class and method names. Most methods below follow the same pattern;
				// event handlers show the error instead of rethrowing it.
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
			finally
			{
				pnlMain.Visible = true;
			}		
		}

		//Polymorphic call from FormDisplay() in MainSDIForm iff UserSettings exist
		//calls with arguments - PatientID, SelectedRowID
		public override void Display(params object[] arguments)
		{	
			string METHOD_NAME = "Display()";
			// Only the batch-signing branch sets Id. Otherwise it is still 0 when SelectRow runs
			// further down.
			int Id = 0;
			try
			{
                if (this.LoadedForBatchSigning)
                {
                    // In batch signing the caller appends two values to the arguments: the row id
                    // second to last and the main form last. Both are stripped so the remaining
                    // arguments start with the patient id, as in the non-batch path.
                    MainSDIForm = (MainForm)arguments[arguments.Length - 1];
                    Id = System.Convert.ToInt32(arguments[arguments.Length - 2]);
                    // Example: arguments {7, 42, mainForm} give Id 42 and a one-element tmpArgs
                    // holding 7, so PatientID becomes 7. With fewer than three arguments in batch
                    // mode, the patient id read below fails.
                    object[] tmpArgs = new object[arguments.Length - 2];
                    for (int i = 0; i < arguments.Length - 2; i++)
                    {
                        tmpArgs[i] = arguments[i];
                    }
                    arguments = tmpArgs;
                }
				// Uses the same conversion as the string overload. The value may be anything
				// Convert.ToInt32 accepts, such as a boxed int or a numeric string.
				PatientID = System.Convert.ToInt32(arguments[0]);
				pnlMain.Visible = false;
				this.IsPatientAware = true && !LoadedForBatchSigning; //True only if not loaded for batch signing
				this.Show();
				
				InitForm();			//Form Specific Initialization

				if(!MainSDIForm.isInvalid)
				{
					RetrieveData(new object[]{PatientID});

					//set default value for discharge to yes
					askDischarge.Text = "0";
										
					InitGrid();

					Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo,grdDetails);	
				}
				else
				{
					InitForm();			//Form Specific Initialization

					RetrieveData(new object[]{PatientID});

					//set default value	for discharge to yes
					askDischarge.Text = "0";

                    InitGrid();

					btnSave.Enabled = false;
					CommonMethods.LockControls(pnlNewEditDelete, true);
					CommonMethods.LockControls(pnlDetails, true);
				}

				// Selection by id happens after the grid is filled. If no row has that id, the
				// selection stays as it is.
				SelectRow(Id);
				
				System.Globalization.DateTimeFormatInfo dateFormat = new System.Globalization.DateTimeFormatInfo();
				dateFormat.ShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
				grdDetails.Columns[(int)gridColumns.colLastDoseDate].FormatSpecifier = "d";
				grdDetails.Columns[(int)gridColumns.colLastDoseDate].FormatProvider = dateFormat;

				grdDetails.Columns["signed"].CellViewer = this.cellImageViewer;

				// re-override databind, since base form always loads flip control values from database on displaystart				
				overrideDoseDateBinding();
                if (this.PatientID == 0 || this.dataSet.Tables[0].Rows.Count == 0)
                {
                    this.dteAdmissionDate.BindableValue = DBNull.Value;
                    this.dteDischargeDate.BindableValue = DBNull.Value;
                    this.dteLastContact.BindableValue = DBNull.Value;
                }
                //For batch signing
                if (this.LoadedForBatchSigning)
                {
                    this.ConfigureControlsForBatchSigning();
                }
                CaptureGridClickEvents();
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
			finally
			{
				pnlMain.Visible = true;
			}		
		}

		/// <summary>
		/// Click handler for the signed column, attached in CaptureGridClickEvents. Errors are
		/// shown to the user here rather than rethrown.
		/// </summary>
		private void ManageSignatures(object sender, EventArgs e)
		{
			string METHOD_NAME = "ManageSignatures";
			try
			{
				// New rows are marked with a signed value of -1 in NewRow. The signature manager
				// opens only for rows that have been saved.
				if((int)grdDetails.CurrentRow.Cells["signed"].Value != -1)
                {
                    // The dialog receives a SignableEntity with the discharge/transfer object
                    // type, subtype 0, and the current row's id as its key. So signatures are
                    // managed per record, not per patient.
                    this.SdiParent.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0, new SignableEntity { SignatureObjectType = SignatureObjectTypes.DischargeTransfer, ObjectSubtypeId = 0, KeyId = Convert.ToInt32(this.grdDetails.CurrentRow.Cells["id"].Value) });
					// The signature manager can change the signed status, so the screen is
					// reloaded once it closes.
					this.NeedsPatientRefresh = true;
					this.RefreshScreen();
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
			}
		}
		/// <summary>
		/// Attaches the signature click handler to the cells of the grid's data row template, which
		/// the grid uses to build each data row. Display calls this last, after InitGrid.
		/// </summary>
		private void CaptureGridClickEvents()
		{
			string METHOD_NAME = "CaptureGridEvents";
			try
			{
				// If the template is not an Xceed DataRow, the as cast gives null and reading
				// Cells throws. That error is wrapped and rethrown like any other.
				foreach (DataCell cell in (grdDetails.DataRowTemplate as Xceed.Grid.DataRow).Cells)
				{
					// The click is wired only when the user has the signing permission, matching
					// the editable viewer chosen in InitCellImageViewer.
					if (cell.FieldName == "signed" && _hasEditSigningPermission)
					{
						// Display can run more than once on the same form. Removing the handler
						// first keeps a single handler attached per cell.
						cell.Click -= new EventHandler(ManageSignatures);
						cell.Click += new EventHandler(ManageSignatures);
					}
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,Exc);
			}
		}
		/// <summary>
		/// Scans the grid's data rows in order. The first row whose id equals the given id is added
		/// to the selection and made current. Rows that were already selected stay selected,
		/// because SelectedRows is only added to.
		/// </summary>
		private void SelectRow(int id)
		{
			foreach (Xceed.Grid.DataRow dataRow in grdDetails.DataRows)
			{
				// Convert.ToInt32 throws for a DBNull id cell, so every grid row is expected to
				// carry an id when this runs.
				if (Convert.ToInt32(dataRow.Cells["id"].Value) == id)
				{
					this.grdDetails.SelectedRows.Add(dataRow);
					this.grdDetails.CurrentRow = dataRow;

					break;
				}
			}
		}


        /// <summary>
        /// Reconfigures the controls for batch signing
        /// </summary>
        public void ConfigureControlsForBatchSigning()
        {
            // The panels are enabled first. A control inside a disabled container cannot be used
            // even when it is enabled itself, so without this the read-only text boxes below could
            // not be scrolled.
            this.pnlMain.Enabled = true;
            this.pnlDetails.Enabled = true;
            // For batch signing the grid is frozen on the chosen record, and the text boxes stay
            // enabled but read-only, so their text can be scrolled and read but not changed.
            this.grdDetails.Enabled = false;
            this.chkShowGroupByRow.Visible = false;
            this.btnCancel.Visible = false;
            this.txtCurrentCondition.Enabled = true;
            this.txtCurrentCondition.ReadOnly = true;
            this.txtAdditionalReasons.Enabled = true;
            this.txtAdditionalReasons.ReadOnly = true;
            this.txtAdmissionCondition.Enabled = true;
            this.txtAdmissionCondition.ReadOnly = true;
            this.txtTreatmentResults.Enabled = true;
            this.txtTreatmentResults.ReadOnly = true;
            this.txtFollowupPlans.Enabled = true;
            this.txtFollowupPlans.ReadOnly = true;
        }

		/// <summary>
		/// Retrieves the last dose information based on what the database already has,
		/// patients that have been transferring and return to roster by 
		/// retrieved from the latest return date.
		/// </summary>
		private void retrieveDoseInfo()
		{
			string METHOD_NAME = "retrieveDoseInfo";
			try
			{
				// The call runs on a pool thread and the UI waits on Result. A failure surfaces
				// wrapped in an exception and is caught by the general handler below.
				doseDataSet = Task.Run(() =>
					RemoteDataAccessServiceWrapper.GetData("discharge_retrieve_dose_info_p",
					false, PatientID)).Result;
				
				// No row means the procedure found no dosing history. The admission date is
				// cleared and the dose labels fall back to an empty date with an amount and
				// takeouts of 0.
				if(doseDataSet.Tables[0].Rows.Count != 0)
				{
					// The values are collected as text because the labels display text. The
					// admission date is then parsed back into a DateTime for the date picker.
					string admissionDate = "";
					string lastDoseDate = "";
					string lastDoseAmount = "";
					string lastTakeout = "";

					// Only the first row is used. Any further rows returned by the procedure are
					// ignored.
					System.Data.DataRow dataRow = doseDataSet.Tables[0].Rows[0];

					// For a patient who has returned to the roster, the latest return date stands
					// in for the admission date.
					if(Convert.ToBoolean(dataRow["returning_patient"]))
					{
						// Convert.ToDateTime throws for DBNull, so a returning patient must have a
						// latest_return_date and any other patient an admission_date. Otherwise
						// the whole method fails with a wrapped error before any control is set.
						admissionDate = Convert.ToDateTime(dataRow["latest_return_date"]).ToShortDateString();
					}
					else
					{
						admissionDate = Convert.ToDateTime(dataRow["admission_date"]).ToShortDateString();	
					}
				
					// A DBNull last_dose_date also throws here, ending the method before the
					// amount and takeout labels change.
					lastDoseDate = Convert.ToDateTime(dataRow["last_dose_date"]).ToShortDateString();
					// ToString on a DBNull value gives an empty string. So a missing amount or
					// takeout count shows as a blank label, while a missing dose row (the else
					// branch) shows 0.
					lastDoseAmount = dataRow["last_dose_amount"].ToString();
					lastTakeout = dataRow["last_dose_takeouts"].ToString();

					// Going through the short date string drops the time of day. For example,
					// 2021-03-04 14:30 becomes 2021-03-04 00:00.
					dteAdmissionDate.BindableValue = Convert.ToDateTime(admissionDate);
					lblLastDoseDateValue.Text = lastDoseDate;
					lblLastDoseAmountValue.Text = lastDoseAmount;
					lblTakeoutsValue.Text = lastTakeout; 
				}
				else
				{	
					dteAdmissionDate.BindableValue = null;
					lblLastDoseDateValue.Text = "";
					// With no dose row, the amount and takeout labels show 0. In columnInfo these
					// labels are the bindable controls for last_dose_amount and
					// last_dose_takeouts.
					lblLastDoseAmountValue.Text = "0";
					lblTakeoutsValue.Text = "0";
				}	
				
				// With no stored discharge records, the discharge and last-contact dates start
				// empty for the new entry.
				if(dataSet.Tables[0].Rows.Count == 0)
				{
					// This checks the loaded discharge records, not the dose result. So the
					// discharge and last-contact pickers are cleared only for a patient with no
					// stored discharge rows.
					dteDischargeDate.BindableValue = null;
					dteLastContact.BindableValue = null;				
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,Exc);
			}
		}

		/// <summary>
		/// Called after each step that reloads or rebinds the data: Display, RefreshScreen,
		/// DeleteRow and btnCancel_Click. The label is bound to the whole table, so it follows that
		/// table's current row as the user moves through the grid.
		/// </summary>
		private void overrideDoseDateBinding()
		{
			string METHOD_NAME = "overrideDoseDateBinding";
			try
			{
				// Bindings are cleared first because this is called after every reload, and a
				// second binding on Text would fail.
				lblLastDoseDateValue.DataBindings.Clear();
				// The binding is one-way: Never keeps the label from writing back to the row. The
				// date is shown in the culture's short date pattern.
				lblLastDoseDateValue.DataBindings.Add("Text",dataSet.Tables[0],"last_dose_date",true,System.Windows.Forms.DataSourceUpdateMode.Never,null,System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,Exc);
			}
		}

		/// <summary>
		/// Entry point when the patient shown on the main form changes or the screen must be
		/// refreshed. Errors are shown to the user, not rethrown.
		/// </summary>
		public override void SearchDisplay(bool RefreshDisplay, params object[] arguments)
		{
			string METHOD_NAME = "SearchDisplay()";
			try
			{
				//this occurs when RefreshDisplay is called when data in memory is NOT what needs to be displayed
				if (arguments.Length != 0)
					MainSDIForm.DisplayLoadedPatient(Convert.ToInt32(arguments[0]));

				// When RefreshDisplay is true, the reload goes through RefreshScreen, which
				// reloads only if the form is unlocked and NeedsPatientRefresh is set. When it is
				// false, the full Display path runs with the same arguments.
				if (RefreshDisplay)
				{
					this.RefreshScreen();		// replacement for clear display fields
				}
				else
				{
					((SdiChildDoc)this).Display(arguments);
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
			}
		}
		#endregion

		/// <summary>
		/// Save record when the save button is clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void btnSave_Click(object sender, EventArgs e)
		{			
			string METHOD_NAME = "btnSave_Click";				
			try
			{
				// If the row has no last dose date but the label shows one (filled by
				// retrieveDoseInfo), the label text is parsed back into the row so the save sends
				// it.
				if (((grdDetails.CurrentRow.Cells["last_dose_date"].Value == DBNull.Value) && (this.lblLastDoseDateValue.Text != "")))
				{
					grdDetails.CurrentRow.Cells["last_dose_date"].Value = System.Convert.ToDateTime(this.lblLastDoseDateValue.Text);
				}
				
				// Reset on every save attempt, so a warning accepted in an earlier, abandoned
				// attempt does not carry over into this one.
				bVoidSignatures = false;

				// Both prompts below apply only when an existing record is being edited. A new
				// record skips straight to the else branch.
				if (this.currentMode == modes.editMode)
				{
					//if the discharge/transfer was signed, edit ask whether this should really be edited (because of signatures)
					if (signed_status > 0 && signed_status < 5)
					{
						// Only signed_status values 1 through 4 raise this warning. A value of 0,
						// the -1 given to new rows in NewRow, and values of 5 or more save without
						// it.
						if (MessageBox.Show("This discharge / transfer record is signed. If you save this "+ 
							"record it will need ALL signatures again. Do you still want to save "+
							"this record?","Edit Discharge / Transfer?", 
							MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
						{
							// Returning here skips the base save entirely: nothing is stored, and
							// the row and mode are left as they were before Save was clicked.
							return; // no edit action.
						}
						else
						{
							// Accepting the warning marks the signatures for voiding. SaveRow
							// voids them only after the base save succeeds.
							bVoidSignatures = true;
						}
					}	
				
					DialogResult dr;
					// Choosing to re-sign counts as confirming the discharge, so the second
					// question is skipped.
					if (bVoidSignatures)
					{
						dr = DialogResult.Yes;
					}
					else
					{
						dr = MessageBox.Show("Do you want to actually Discharge this patient?", "Discharge?", MessageBoxButtons.YesNo);
					}

					if(dr == DialogResult.No)
					{
						// Answering No makes the edit a plain correction. askDischarge is 0, so
						// after saving no problems are closed and no print prompt appears, and the
						// save procedure receives dischargeOnEdit as false.
						askDischarge.Text = "0";
						grdDetails.CurrentRow.Cells["dischargeOnEdit"].Value = false;
					}
					else
					{
						// Example: editing an unsigned record and answering Yes sets askDischarge
						// to 1 and dischargeOnEdit to true. After a successful save, the patient's
						// problems are then closed and the print prompt appears.
						askDischarge.Text = "1";
						grdDetails.CurrentRow.Cells["dischargeOnEdit"].Value = true;
					}
				}
				else
				{
					// A new record is always treated as an actual discharge, so the print prompt
					// and the discharge trigger follow.
					askDischarge.Text = "1";
				}
				
				// The id is copied before ClearPatient and RefreshScreen run. Those can reset
				// PatientID to the main form's current patient, and the problem update and the
				// trigger below still need this patient.
				int patientID = PatientID;

				//set the modified by to the name of the currently logged in user
				grdDetails.CurrentRow.Cells["modified_by"].Value = MainSDIForm.appObject.UserID;

                // Before this call, the code above has already written last_dose_date,
                // dischargeOnEdit and modified_by into the current row. That puts them in place
                // before the base save runs.
                base.btnSave_Click(sender, e);

				// requiredFieldIsNull is set during validation. When it is set, nothing below
				// runs: no problem closing, no printing, no refresh.
				if(!requiredFieldIsNull)
				{
                    // Open problems are closed when the save is an actual discharge, before
                    // any print prompt.
                    if(askDischarge.Text == "1")
                    {
                        SetMasterListProblemsToInactive(patientID);
                    }

                    //print
					if(askDischarge.Text == "1")
					{
						// The transfer checkbox still shows the record just saved at this point,
						// because the screen is refreshed only further down.
						if(chkTransfer.Checked)
						{
							if(MessageBox.Show("This patient has been transferred.\n Do you want to print "+
								"the transfer report at this time?","Print Transfer?",MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								PrintTransfer();
							}
						}
						else
						{
							if(MessageBox.Show("This patient has been discharged.\n Do you want to print "+
								"the discharge report at this time?","Print Discharge?",MessageBoxButtons.YesNo) == DialogResult.Yes)
							{
								PrintDischarge();
							}
						}
					}

                    // The main form's patient is cleared and its search combo reloaded after every
                    // successful save, whether or not it counted as a discharge.
                    this.MainSDIForm.ClearPatient();
                    this.MainSDIForm.LoadPatientSearchCombo(false, true, false);
					// NeedsPatientRefresh must be true for RefreshScreen to reload. Without it,
					// RefreshScreen would only re-enable Cancel.
					this.NeedsPatientRefresh = true;
					this.RefreshScreen();
					// The discharge trigger fires only when the record is not a transfer.
					if(!chkTransfer.Checked)
					{
						Solsalio.Common.Common.ProcessSolsalioTrigger((int)Tortara.Framework.WebAPI.Shared.CommonEnumerators.SolsalioTriggerTypes.enuDischarge, patientID, MainSDIForm.appObject.UserID, MainSDIForm.Server);
					}

				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(NE);
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME, METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME, METHOD_NAME,Exc));
			}
		}

        /// <summary>
        /// Sets the master list problem to inactive for the patient
        /// </summary>
        /// <param name="patientID"></param>
        /// <returns></returns>
        protected virtual void SetMasterListProblemsToInactive(int patientID)
        {
            // Problems are matched to the status named "inactive", ignoring case. If no such
            // status exists, or the patient has no problems, nothing is changed.
            IEnumerable<MasterProblemList.MasterPatientProblem> patientProblems = null;
            MasterProblemList.MasterProblemStatus inactiveStatus = null;
            // Both lookups block on Result. A failure in either arrives as an AggregateException
            // and is converted to a TortaraException by the handler below.
            try
            {
                // Get the patient problems for the patient
                patientProblems = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.MasterPatientProblemListServiceWrapper.GetProblemListForPatient(MainSDIForm.appObject.Server, patientID)).Result;

                //get the problem status inactive from the database
                inactiveStatus = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.MasterPatientProblemListServiceWrapper.GetProblemStatuses(MainSDIForm.appObject.Server)).Result
                                    .Where(mps => string.Equals(mps.Description, PROBLEM_STATUS__INACTIVE, StringComparison.InvariantCultureIgnoreCase))
                                    .FirstOrDefault();

                //set all the problems to inactive as well as the date resolved.
                if (patientProblems.Any() && inactiveStatus != null)
                {
                    // Example: a patient with three problems, where a status described as
                    // "Inactive" exists, gets three save calls. Each problem carries that status's
                    // ID and its own DateTime.Now stamp.
                    foreach (MasterProblemList.MasterPatientProblem problem in patientProblems)
                    {
                        // Every problem returned for the patient is closed and stamped with the
                        // current time as its resolved date.
                        problem.StatusID = inactiveStatus.ID;
                        problem.DateResolved = DateTime.Now;
                        Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.MasterPatientProblemListServiceWrapper.SaveProblemForPatient(MainSDIForm.appObject.Server, problem));
                    }
                }
            }
            catch(Exception ex)
            {
                // Every failure leaves as a TortaraException, with this method added to its call
                // stack.
                if(ex is TortaraException)
                {
                    ((TortaraException)ex).CallStack.Push(CLASS_NAME, "SetMasterListProblemsToInactive");
                }
                else
                {
                    // Any other exception, including an AggregateException from a Result call, is
                    // wrapped, so callers only ever see a TortaraException.
                    ex = new TortaraException(string.Empty, CLASS_NAME, "SetMasterListProblemsToInactive", ex);
                }
                throw ex as TortaraException;
            }
        }

		/// <summary>
		/// Returns false when base validation fails, when the admission date is later than the
		/// discharge date, or when any exception occurs. In the exception case the error is shown
		/// first.
		/// </summary>
		protected override bool ValidateDetails()
		{
			string METHOD_NAME = "ValidateDetails";
			try
			{
				bool validate = true;
				if(chkTransfer.Checked)
				{
					// The transfer clinic is required only while Transfer is checked. This must be
					// set before base validation reads the Required flags.
					cboTransferClinic.Required = true;
				}
				else
				{
					cboTransferClinic.Required = false;
				}

				validate = base.ValidateDetails();

                // The date order is checked only when base validation has passed.
                if(validate && this.dteAdmissionDate.Value > this.dteDischargeDate.Value)
				{
					// Only an admission strictly later than the discharge is rejected. An
					// admission one day after the discharge fails; equal dates pass.
					MessageBox.Show("Admission date must be more recent than Discharge Date");
					validate = false;
					// requiredFieldIsNull is also set, so btnSave_Click skips its post-save steps
					// for this failed attempt.
					requiredFieldIsNull = true;
				}
				
				return validate;
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
				// An exception during validation counts as failed validation, so the method
				// returns false rather than letting the error escape.
				return false;
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
				return false;
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
				return false;
			}
		}

		#region Clean-up After Itself
		/// <summary>
		/// Disposes the designer's component container, when one exists, before the base form does
		/// its own cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
        /// <summary>
        /// Designer-built layout. It creates the detail controls, places them on pnlDetails, and
        /// wires the transfer checkbox, clinic button, print button and admission-condition events.
        /// The Required flags set here mark the date pickers, the three condition and plan text
        /// boxes, and the reason combo as mandatory. cboTransferClinic's flag is switched later, in
        /// ValidateDetails.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAdmissionDate = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseDate = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseAmount = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseTakeouts = new Tortara.Framework.Controls.NLabel();
            this.lblDischargeDate = new Tortara.Framework.Controls.NLabel();
            this.lblLastContact = new Tortara.Framework.Controls.NLabel();
            this.lblReason = new Tortara.Framework.Controls.NLabel();
            this.lblAdditionalReason = new Tortara.Framework.Controls.NLabel();
            this.txtAdditionalReasons = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAdmissionCondition = new Tortara.Framework.Controls.NLabel();
            this.txtAdmissionCondition = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblCurrentCondition = new Tortara.Framework.Controls.NLabel();
            this.txtCurrentCondition = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblTreatmentResultsSummary = new Tortara.Framework.Controls.NLabel();
            this.txtTreatmentResults = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblFollowupPlans = new Tortara.Framework.Controls.NLabel();
            this.txtFollowupPlans = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblLastDoseDateValue = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseAmountValue = new Tortara.Framework.Controls.NLabel();
            this.lblTakeoutsValue = new Tortara.Framework.Controls.NLabel();
            this.chkTransfer = new Tortara.Framework.Controls.NCheckBox();
            this.dteAdmissionDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteDischargeDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteLastContact = new Tortara.Framework.Controls.NJanusCalendar();
            this.cboTransferClinic = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTransfer = new Tortara.Framework.Controls.NLabel();
            this.cboReason = new Tortara.Framework.Controls.NStandardCombo();
            this.cmdClinic = new Tortara.Framework.Controls.NButton();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 106);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 98);
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 74);
            // 
            // btnPrint
            // 
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click_1);
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.lblTransfer);
            this.pnlDetails.Controls.Add(this.cmdClinic);
            this.pnlDetails.Controls.Add(this.cboReason);
            this.pnlDetails.Controls.Add(this.cboTransferClinic);
            this.pnlDetails.Controls.Add(this.dteLastContact);
            this.pnlDetails.Controls.Add(this.dteDischargeDate);
            this.pnlDetails.Controls.Add(this.dteAdmissionDate);
            this.pnlDetails.Controls.Add(this.chkTransfer);
            this.pnlDetails.Controls.Add(this.lblTakeoutsValue);
            this.pnlDetails.Controls.Add(this.lblLastDoseAmountValue);
            this.pnlDetails.Controls.Add(this.lblLastDoseDateValue);
            this.pnlDetails.Controls.Add(this.txtFollowupPlans);
            this.pnlDetails.Controls.Add(this.lblFollowupPlans);
            this.pnlDetails.Controls.Add(this.txtTreatmentResults);
            this.pnlDetails.Controls.Add(this.lblTreatmentResultsSummary);
            this.pnlDetails.Controls.Add(this.txtCurrentCondition);
            this.pnlDetails.Controls.Add(this.lblCurrentCondition);
            this.pnlDetails.Controls.Add(this.txtAdmissionCondition);
            this.pnlDetails.Controls.Add(this.lblAdmissionCondition);
            this.pnlDetails.Controls.Add(this.txtAdditionalReasons);
            this.pnlDetails.Controls.Add(this.lblAdditionalReason);
            this.pnlDetails.Controls.Add(this.lblReason);
            this.pnlDetails.Controls.Add(this.lblLastContact);
            this.pnlDetails.Controls.Add(this.lblDischargeDate);
            this.pnlDetails.Controls.Add(this.lblLastDoseTakeouts);
            this.pnlDetails.Controls.Add(this.lblLastDoseAmount);
            this.pnlDetails.Controls.Add(this.lblLastDoseDate);
            this.pnlDetails.Controls.Add(this.lblAdmissionDate);
            this.pnlDetails.Location = new System.Drawing.Point(8, 146);
            this.pnlDetails.Size = new System.Drawing.Size(768, 304);
            // 
            // lblAdmissionDate
            // 
            this.lblAdmissionDate.AssociatedLabel = null;
            this.lblAdmissionDate.IsDataLabel = false;
            this.lblAdmissionDate.Location = new System.Drawing.Point(176, 36);
            this.lblAdmissionDate.Name = "lblAdmissionDate";
            this.lblAdmissionDate.Required = false;
            this.lblAdmissionDate.Size = new System.Drawing.Size(88, 17);
            this.lblAdmissionDate.TabIndex = 0;
            this.lblAdmissionDate.Text = "Admission Date:";
            // 
            // lblLastDoseDate
            // 
            this.lblLastDoseDate.AssociatedLabel = null;
            this.lblLastDoseDate.IsDataLabel = false;
            this.lblLastDoseDate.Location = new System.Drawing.Point(176, 7);
            this.lblLastDoseDate.Name = "lblLastDoseDate";
            this.lblLastDoseDate.Required = false;
            this.lblLastDoseDate.Size = new System.Drawing.Size(104, 17);
            this.lblLastDoseDate.TabIndex = 2;
            this.lblLastDoseDate.Text = "Last Dose Taken:";
            // 
            // lblLastDoseAmount
            // 
            this.lblLastDoseAmount.AssociatedLabel = null;
            this.lblLastDoseAmount.IsDataLabel = false;
            this.lblLastDoseAmount.Location = new System.Drawing.Point(373, 7);
            this.lblLastDoseAmount.Name = "lblLastDoseAmount";
            this.lblLastDoseAmount.Required = false;
            this.lblLastDoseAmount.Size = new System.Drawing.Size(167, 16);
            this.lblLastDoseAmount.TabIndex = 4;
            this.lblLastDoseAmount.Text = "Last Dose Amount (mgs):";
            // 
            // lblLastDoseTakeouts
            // 
            this.lblLastDoseTakeouts.AssociatedLabel = null;
            this.lblLastDoseTakeouts.IsDataLabel = false;
            this.lblLastDoseTakeouts.Location = new System.Drawing.Point(576, 8);
            this.lblLastDoseTakeouts.Name = "lblLastDoseTakeouts";
            this.lblLastDoseTakeouts.Required = false;
            this.lblLastDoseTakeouts.Size = new System.Drawing.Size(60, 16);
            this.lblLastDoseTakeouts.TabIndex = 5;
            this.lblLastDoseTakeouts.Text = "Last T/O:";
            // 
            // lblDischargeDate
            // 
            this.lblDischargeDate.AssociatedLabel = null;
            this.lblDischargeDate.IsDataLabel = false;
            this.lblDischargeDate.Location = new System.Drawing.Point(375, 36);
            this.lblDischargeDate.Name = "lblDischargeDate";
            this.lblDischargeDate.Required = false;
            this.lblDischargeDate.Size = new System.Drawing.Size(85, 15);
            this.lblDischargeDate.TabIndex = 6;
            this.lblDischargeDate.Text = "Discharge Date:";
            // 
            // lblLastContact
            // 
            this.lblLastContact.AssociatedLabel = null;
            this.lblLastContact.IsDataLabel = false;
            this.lblLastContact.Location = new System.Drawing.Point(576, 36);
            this.lblLastContact.Name = "lblLastContact";
            this.lblLastContact.Required = false;
            this.lblLastContact.Size = new System.Drawing.Size(71, 17);
            this.lblLastContact.TabIndex = 8;
            this.lblLastContact.Text = "Last Contact:";
            // 
            // lblReason
            // 
            this.lblReason.AssociatedLabel = null;
            this.lblReason.IsDataLabel = false;
            this.lblReason.Location = new System.Drawing.Point(8, 87);
            this.lblReason.Name = "lblReason";
            this.lblReason.Required = false;
            this.lblReason.Size = new System.Drawing.Size(100, 18);
            this.lblReason.TabIndex = 10;
            this.lblReason.Text = "Discharge due to:";
            // 
            // lblAdditionalReason
            // 
            this.lblAdditionalReason.AssociatedLabel = null;
            this.lblAdditionalReason.IsDataLabel = false;
            this.lblAdditionalReason.Location = new System.Drawing.Point(8, 113);
            this.lblAdditionalReason.Name = "lblAdditionalReason";
            this.lblAdditionalReason.Required = false;
            this.lblAdditionalReason.Size = new System.Drawing.Size(112, 19);
            this.lblAdditionalReason.TabIndex = 12;
            this.lblAdditionalReason.Text = "Additional Reasons:";
            // 
            // txtAdditionalReasons
            // 
            this.txtAdditionalReasons.AcceptsReturn = true;
            this.txtAdditionalReasons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdditionalReasons.AssociatedLabel = null;
            this.txtAdditionalReasons.HiddenText = "";
            this.txtAdditionalReasons.HideSelection = false;
            this.txtAdditionalReasons.IsDirty = false;
            this.txtAdditionalReasons.Location = new System.Drawing.Point(176, 110);
            this.txtAdditionalReasons.MaxLength = 10000;
            this.txtAdditionalReasons.Multiline = true;
            this.txtAdditionalReasons.Name = "txtAdditionalReasons";
            this.txtAdditionalReasons.Required = false;
            this.txtAdditionalReasons.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAdditionalReasons.ShowCutCopyPasteContextMenu = false;
            this.txtAdditionalReasons.Size = new System.Drawing.Size(576, 32);
            this.txtAdditionalReasons.TabIndex = 15;
            this.txtAdditionalReasons.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.txtAdditionalReasons.UnderlineYOffset = 0;
            // 
            // lblAdmissionCondition
            // 
            this.lblAdmissionCondition.AssociatedLabel = null;
            this.lblAdmissionCondition.IsDataLabel = false;
            this.lblAdmissionCondition.Location = new System.Drawing.Point(8, 151);
            this.lblAdmissionCondition.Name = "lblAdmissionCondition";
            this.lblAdmissionCondition.Required = false;
            this.lblAdmissionCondition.Size = new System.Drawing.Size(152, 20);
            this.lblAdmissionCondition.TabIndex = 14;
            this.lblAdmissionCondition.Text = "Patient Admission Condition:";
            // 
            // txtAdmissionCondition
            // 
            this.txtAdmissionCondition.AcceptsReturn = true;
            this.txtAdmissionCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAdmissionCondition.AssociatedLabel = this.lblAdmissionCondition;
            this.txtAdmissionCondition.HiddenText = "";
            this.txtAdmissionCondition.HideSelection = false;
            this.txtAdmissionCondition.IsDirty = false;
            this.txtAdmissionCondition.Location = new System.Drawing.Point(176, 148);
            this.txtAdmissionCondition.MaxLength = 10000;
            this.txtAdmissionCondition.Multiline = true;
            this.txtAdmissionCondition.Name = "txtAdmissionCondition";
            this.txtAdmissionCondition.Required = true;
            this.txtAdmissionCondition.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAdmissionCondition.ShowCutCopyPasteContextMenu = false;
            this.txtAdmissionCondition.Size = new System.Drawing.Size(576, 32);
            this.txtAdmissionCondition.TabIndex = 16;
            this.txtAdmissionCondition.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.txtAdmissionCondition.UnderlineYOffset = 0;
            this.txtAdmissionCondition.TextChanged += new System.EventHandler(this.txtAdmissionCondition_TextChanged);
            // 
            // lblCurrentCondition
            // 
            this.lblCurrentCondition.AssociatedLabel = null;
            this.lblCurrentCondition.IsDataLabel = false;
            this.lblCurrentCondition.Location = new System.Drawing.Point(8, 189);
            this.lblCurrentCondition.Name = "lblCurrentCondition";
            this.lblCurrentCondition.Required = false;
            this.lblCurrentCondition.Size = new System.Drawing.Size(152, 22);
            this.lblCurrentCondition.TabIndex = 16;
            this.lblCurrentCondition.Text = "Current Patient Condition:";
            // 
            // txtCurrentCondition
            // 
            this.txtCurrentCondition.AcceptsReturn = true;
            this.txtCurrentCondition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCurrentCondition.AssociatedLabel = this.lblCurrentCondition;
            this.txtCurrentCondition.HiddenText = "";
            this.txtCurrentCondition.HideSelection = false;
            this.txtCurrentCondition.IsDirty = false;
            this.txtCurrentCondition.Location = new System.Drawing.Point(176, 186);
            this.txtCurrentCondition.MaxLength = 10000;
            this.txtCurrentCondition.Multiline = true;
            this.txtCurrentCondition.Name = "txtCurrentCondition";
            this.txtCurrentCondition.Required = true;
            this.txtCurrentCondition.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCurrentCondition.ShowCutCopyPasteContextMenu = false;
            this.txtCurrentCondition.Size = new System.Drawing.Size(576, 32);
            this.txtCurrentCondition.TabIndex = 17;
            this.txtCurrentCondition.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.txtCurrentCondition.UnderlineYOffset = 0;
            // 
            // lblTreatmentResultsSummary
            // 
            this.lblTreatmentResultsSummary.AssociatedLabel = null;
            this.lblTreatmentResultsSummary.IsDataLabel = false;
            this.lblTreatmentResultsSummary.Location = new System.Drawing.Point(8, 227);
            this.lblTreatmentResultsSummary.Name = "lblTreatmentResultsSummary";
            this.lblTreatmentResultsSummary.Required = false;
            this.lblTreatmentResultsSummary.Size = new System.Drawing.Size(152, 21);
            this.lblTreatmentResultsSummary.TabIndex = 18;
            this.lblTreatmentResultsSummary.Text = "Treatment Results Summary:";
            // 
            // txtTreatmentResults
            // 
            this.txtTreatmentResults.AcceptsReturn = true;
            this.txtTreatmentResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTreatmentResults.AssociatedLabel = this.lblTreatmentResultsSummary;
            this.txtTreatmentResults.HiddenText = "";
            this.txtTreatmentResults.HideSelection = false;
            this.txtTreatmentResults.IsDirty = false;
            this.txtTreatmentResults.Location = new System.Drawing.Point(176, 224);
            this.txtTreatmentResults.MaxLength = 10000;
            this.txtTreatmentResults.Multiline = true;
            this.txtTreatmentResults.Name = "txtTreatmentResults";
            this.txtTreatmentResults.Required = true;
            this.txtTreatmentResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTreatmentResults.ShowCutCopyPasteContextMenu = false;
            this.txtTreatmentResults.Size = new System.Drawing.Size(576, 32);
            this.txtTreatmentResults.TabIndex = 18;
            this.txtTreatmentResults.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.txtTreatmentResults.UnderlineYOffset = 0;
            // 
            // lblFollowupPlans
            // 
            this.lblFollowupPlans.AssociatedLabel = null;
            this.lblFollowupPlans.IsDataLabel = false;
            this.lblFollowupPlans.Location = new System.Drawing.Point(8, 265);
            this.lblFollowupPlans.Name = "lblFollowupPlans";
            this.lblFollowupPlans.Required = false;
            this.lblFollowupPlans.Size = new System.Drawing.Size(100, 16);
            this.lblFollowupPlans.TabIndex = 20;
            this.lblFollowupPlans.Text = "Follow-up Plans:";
            // 
            // txtFollowupPlans
            // 
            this.txtFollowupPlans.AcceptsReturn = true;
            this.txtFollowupPlans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFollowupPlans.AssociatedLabel = this.lblFollowupPlans;
            this.txtFollowupPlans.HiddenText = "";
            this.txtFollowupPlans.HideSelection = false;
            this.txtFollowupPlans.IsDirty = false;
            this.txtFollowupPlans.Location = new System.Drawing.Point(176, 262);
            this.txtFollowupPlans.MaxLength = 10000;
            this.txtFollowupPlans.Multiline = true;
            this.txtFollowupPlans.Name = "txtFollowupPlans";
            this.txtFollowupPlans.Required = true;
            this.txtFollowupPlans.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFollowupPlans.ShowCutCopyPasteContextMenu = false;
            this.txtFollowupPlans.Size = new System.Drawing.Size(576, 32);
            this.txtFollowupPlans.TabIndex = 19;
            this.txtFollowupPlans.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.STRING;
            this.txtFollowupPlans.UnderlineYOffset = 0;
            // 
            // lblLastDoseDateValue
            // 
            this.lblLastDoseDateValue.AssociatedLabel = null;
            this.lblLastDoseDateValue.IsDataLabel = false;
            this.lblLastDoseDateValue.Location = new System.Drawing.Point(270, 8);
            this.lblLastDoseDateValue.Name = "lblLastDoseDateValue";
            this.lblLastDoseDateValue.Required = false;
            this.lblLastDoseDateValue.Size = new System.Drawing.Size(97, 15);
            this.lblLastDoseDateValue.TabIndex = 24;
            // 
            // lblLastDoseAmountValue
            // 
            this.lblLastDoseAmountValue.AssociatedLabel = null;
            this.lblLastDoseAmountValue.IsDataLabel = false;
            this.lblLastDoseAmountValue.Location = new System.Drawing.Point(497, 8);
            this.lblLastDoseAmountValue.Name = "lblLastDoseAmountValue";
            this.lblLastDoseAmountValue.Required = false;
            this.lblLastDoseAmountValue.Size = new System.Drawing.Size(68, 15);
            this.lblLastDoseAmountValue.TabIndex = 25;
            // 
            // lblTakeoutsValue
            // 
            this.lblTakeoutsValue.AssociatedLabel = null;
            this.lblTakeoutsValue.IsDataLabel = false;
            this.lblTakeoutsValue.Location = new System.Drawing.Point(648, 8);
            this.lblTakeoutsValue.Name = "lblTakeoutsValue";
            this.lblTakeoutsValue.Required = false;
            this.lblTakeoutsValue.Size = new System.Drawing.Size(104, 15);
            this.lblTakeoutsValue.TabIndex = 0;
            // 
            // chkTransfer
            // 
            this.chkTransfer.AssociatedLabel = null;
            this.chkTransfer.IsDirty = false;
            this.chkTransfer.Location = new System.Drawing.Point(176, 59);
            this.chkTransfer.Name = "chkTransfer";
            this.chkTransfer.Required = false;
            this.chkTransfer.Size = new System.Drawing.Size(16, 19);
            this.chkTransfer.TabIndex = 12;
            this.chkTransfer.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkTransfer.CheckedChanged += new System.EventHandler(this.chkTransfer_CheckedChanged);
            // 
            // dteAdmissionDate
            // 
            this.dteAdmissionDate.AssociatedLabel = this.lblAdmissionDate;
            this.dteAdmissionDate.BindableValue = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            // 
            // dteAdmissionDate.DropDownCalendar
            // 
            this.dteAdmissionDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteAdmissionDate.DropDownCalendar.Name = "";
            this.dteAdmissionDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteAdmissionDate.DropDownCalendar.TabIndex = 0;
            this.dteAdmissionDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
            this.dteAdmissionDate.IsDirty = false;
            this.dteAdmissionDate.Location = new System.Drawing.Point(263, 32);
            this.dteAdmissionDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteAdmissionDate.Name = "dteAdmissionDate";
            this.dteAdmissionDate.Nullable = true;
            this.dteAdmissionDate.NullButtonText = "Clear";
            this.dteAdmissionDate.Required = true;
            this.dteAdmissionDate.ShowNullButton = true;
            this.dteAdmissionDate.Size = new System.Drawing.Size(104, 20);
            this.dteAdmissionDate.TabIndex = 9;
            this.dteAdmissionDate.Value = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            // 
            // dteDischargeDate
            // 
            this.dteDischargeDate.AssociatedLabel = this.lblDischargeDate;
            this.dteDischargeDate.BindableValue = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            // 
            // dteDischargeDate.DropDownCalendar
            // 
            this.dteDischargeDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteDischargeDate.DropDownCalendar.Name = "";
            this.dteDischargeDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteDischargeDate.DropDownCalendar.TabIndex = 0;
            this.dteDischargeDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
            this.dteDischargeDate.IsDirty = false;
            this.dteDischargeDate.Location = new System.Drawing.Point(461, 32);
            this.dteDischargeDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDischargeDate.Name = "dteDischargeDate";
            this.dteDischargeDate.Nullable = true;
            this.dteDischargeDate.NullButtonText = "Clear";
            this.dteDischargeDate.Required = true;
            this.dteDischargeDate.ShowNullButton = true;
            this.dteDischargeDate.Size = new System.Drawing.Size(104, 20);
            this.dteDischargeDate.TabIndex = 10;
            this.dteDischargeDate.Value = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            // 
            // dteLastContact
            // 
            this.dteLastContact.AssociatedLabel = this.lblLastContact;
            this.dteLastContact.BindableValue = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            // 
            // dteLastContact.DropDownCalendar
            // 
            this.dteLastContact.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteLastContact.DropDownCalendar.Name = "";
            this.dteLastContact.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteLastContact.DropDownCalendar.TabIndex = 0;
            this.dteLastContact.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
            this.dteLastContact.IsDirty = false;
            this.dteLastContact.Location = new System.Drawing.Point(646, 32);
            this.dteLastContact.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteLastContact.Name = "dteLastContact";
            this.dteLastContact.Nullable = true;
            this.dteLastContact.NullButtonText = "Clear";
            this.dteLastContact.Required = true;
            this.dteLastContact.ShowNullButton = true;
            this.dteLastContact.Size = new System.Drawing.Size(106, 20);
            this.dteLastContact.TabIndex = 11;
            this.dteLastContact.Value = new System.DateTime(2005, 1, 17, 0, 0, 0, 0);
            // 
            // cboTransferClinic
            // 
            this.cboTransferClinic.AssociatedLabel = this.lblTransfer;
            this.cboTransferClinic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTransferClinic.FormattingEnabled = true;
            this.cboTransferClinic.IsDirty = false;
            this.cboTransferClinic.Location = new System.Drawing.Point(263, 57);
            this.cboTransferClinic.Name = "cboTransferClinic";
            this.cboTransferClinic.Required = false;
            this.cboTransferClinic.Size = new System.Drawing.Size(462, 21);
            this.cboTransferClinic.TabIndex = 13;
            // 
            // lblTransfer
            // 
            this.lblTransfer.AssociatedLabel = null;
            this.lblTransfer.AutoSize = true;
            this.lblTransfer.IsDataLabel = false;
            this.lblTransfer.Location = new System.Drawing.Point(196, 60);
            this.lblTransfer.Name = "lblTransfer";
            this.lblTransfer.Required = false;
            this.lblTransfer.Size = new System.Drawing.Size(61, 13);
            this.lblTransfer.TabIndex = 27;
            this.lblTransfer.Text = "Transfer to:";
            // 
            // cboReason
            // 
            this.cboReason.AssociatedLabel = this.lblReason;
            this.cboReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReason.FormattingEnabled = true;
            this.cboReason.IsDirty = false;
            this.cboReason.Location = new System.Drawing.Point(176, 84);
            this.cboReason.Name = "cboReason";
            this.cboReason.Required = true;
            this.cboReason.Size = new System.Drawing.Size(576, 21);
            this.cboReason.TabIndex = 14;
            // 
            // cmdClinic
            // 
            this.cmdClinic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdClinic.AssociatedLabel = null;
            this.cmdClinic.AssociatedMenuName = null;
            this.cmdClinic.BackColor = System.Drawing.Color.Transparent;
            this.cmdClinic.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.cmdClinic.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdClinic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdClinic.Location = new System.Drawing.Point(725, 57);
            this.cmdClinic.Name = "cmdClinic";
            this.cmdClinic.Required = false;
            this.cmdClinic.Size = new System.Drawing.Size(27, 21);
            this.cmdClinic.TabIndex = 26;
            this.cmdClinic.Text = "...";
            this.cmdClinic.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cmdClinic.UseVisualStyleBackColor = false;
            this.cmdClinic.Click += new System.EventHandler(this.cmdClinic_Click);
            // 
            // Discharge
            // 
            this.Name = "Discharge";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion

		/// <summary>
		/// Sets permissions, the signing cell viewer, the report id, the procedure names and the
		/// full column map, then calls base.InitForm. Display can call this twice in one pass, so
		/// every step here rebuilds its state from scratch.
		/// </summary>
		protected override void InitForm()
		{
			string METHOD_NAME = "InitForm()";
			try
			{
				//Permissions
				_hasEditSigningPermission = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(
					(short)UserGroupSecurity.SecuredActionEnum.QUERY,
					(int)UserGroupSecurity.SecurityAccessObjectType.ADD_EDIT_SIGNING_SIGNATURES);
				// The viewer is replaced in InitCellImageViewer according to the signing
				// permission read just above, so the permission must be loaded first.
				cellImageViewer = new ImageViewer(0, 0);
				InitCellImageViewer();
				// Report 15 is the discharge report and 39 the transfer report. Printing switches
				// between them.
				reportID = 15;//default to the discharge report
				
				this.IsDeleteAuditAware = true;
				// A hidden text box holds "1" when the save should count as a discharge and "0"
				// otherwise. The print prompt after save checks it.
				askDischarge = new NSimpleTextBox();
				// Adding the hidden box to Controls ties it to the form. A new one is created on
				// each InitForm call.
				Controls.Add(askDischarge);
				// Starts as "1" here. Display sets it back to "0" once the data has loaded.
				askDischarge.Text = "1";
				askDischarge.Visible = false;
                			
				groupByRow1.Visible = false;
				//Set defaults before calling base.InitForm()
				base.ShowPrintButton = false;

				// Details
				commandObjects.cmdSelectProc = "discharge_retrieve_p";
				// Insert and update both go through discharge_save_p, with one parameter list
				// ordered by each column's columnSaveIndex.
				commandObjects.cmdInsertProc = "discharge_save_p";
				commandObjects.cmdUpdateProc = "discharge_save_p";
				commandObjects.cmdDeleteProc = "discharge_delete_p";
 
				// Must equal the number of gridColumns members (colID through colSigned, 20
				// values). columnInfo is indexed directly by those enum values.
				gridColumnCount = 20; //count(gridColumns + 1) minus autoincrement columns

				// Every gridColumns member has its entry filled below, indexed by its enum value.
				columnInfo = new ColumnInfo[gridColumnCount];

				columnInfo[(int)gridColumns.colSigned].columnDBName = "signed";
				columnInfo[(int)gridColumns.colSigned].columnPrimaryKey = false;
				// Display index 0 puts the signed column first in the grid. The visible admission,
				// discharge, last-dose and reason columns follow at 1 to 4, and the hidden columns
				// come after them.
				columnInfo[(int)gridColumns.colSigned].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colSigned].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colSigned].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSigned].columnLabel = "Signed";
				columnInfo[(int)gridColumns.colSigned].columnVisible = true;
				columnInfo[(int)gridColumns.colSigned].bindableControl = null;
				columnInfo[(int)gridColumns.colSigned].bindableProperty = "";						
				columnInfo[(int)gridColumns.colSigned].bindableDBParameter = "";
				columnInfo[(int)gridColumns.colSigned].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSigned].parameterSize = 0;
				columnInfo[(int)gridColumns.colSigned].parameterType = System.Data.SqlDbType.Bit;
				// A save index of 0 keeps this column out of the save procedure's parameters. The
				// other columns are numbered 1 to 19 in the order discharge_save_p receives them.
				columnInfo[(int)gridColumns.colSigned].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colSigned].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colAdmissionDate].columnDBName = "admission_date";
				columnInfo[(int)gridColumns.colAdmissionDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colAdmissionDate].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colAdmissionDate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colAdmissionDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colAdmissionDate].columnLabel = "Admission Date";
				columnInfo[(int)gridColumns.colAdmissionDate].columnVisible = true;
				columnInfo[(int)gridColumns.colAdmissionDate].bindableControl = this.dteAdmissionDate;
				columnInfo[(int)gridColumns.colAdmissionDate].bindableProperty = "BindableValue";
				columnInfo[(int)gridColumns.colAdmissionDate].bindableDBParameter = "@admission_date";
				columnInfo[(int)gridColumns.colAdmissionDate].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAdmissionDate].parameterSize = 0;
				columnInfo[(int)gridColumns.colAdmissionDate].parameterType = System.Data.SqlDbType.DateTime;
				// Save indexes set the parameter order for discharge_save_p. They are independent
				// of the display index and of the enum order.
				columnInfo[(int)gridColumns.colAdmissionDate].columnSaveIndex = 4;
				columnInfo[(int)gridColumns.colAdmissionDate].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colDischargeDate].columnDBName = "discharge_date";
				columnInfo[(int)gridColumns.colDischargeDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colDischargeDate].columnDisplayIndex = 2;
				columnInfo[(int)gridColumns.colDischargeDate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDischargeDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDischargeDate].columnLabel = "Discharge Date";
				columnInfo[(int)gridColumns.colDischargeDate].columnVisible = true;
				columnInfo[(int)gridColumns.colDischargeDate].bindableControl = this.dteDischargeDate;
				columnInfo[(int)gridColumns.colDischargeDate].bindableProperty = "BindableValue";
				columnInfo[(int)gridColumns.colDischargeDate].bindableDBParameter = "@discharge_date";
				columnInfo[(int)gridColumns.colDischargeDate].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colDischargeDate].parameterSize = 0;
				columnInfo[(int)gridColumns.colDischargeDate].parameterType = System.Data.SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colDischargeDate].columnSaveIndex = 3;
				columnInfo[(int)gridColumns.colDischargeDate].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colLastDoseDate].columnDBName = "last_dose_date";
				columnInfo[(int)gridColumns.colLastDoseDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colLastDoseDate].columnDisplayIndex = 3;
				columnInfo[(int)gridColumns.colLastDoseDate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colLastDoseDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colLastDoseDate].columnLabel = "Last Dose Date";
				columnInfo[(int)gridColumns.colLastDoseDate].columnVisible = true;
				// The last-dose date is bound to a label's Text, so the date passes through text.
				// overrideDoseDateBinding later replaces that binding with a formatted one-way
				// binding.
				columnInfo[(int)gridColumns.colLastDoseDate].bindableControl = this.lblLastDoseDateValue;
				columnInfo[(int)gridColumns.colLastDoseDate].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colLastDoseDate].bindableDBParameter = "@last_dose_date";
				columnInfo[(int)gridColumns.colLastDoseDate].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colLastDoseDate].parameterSize = 0;
				columnInfo[(int)gridColumns.colLastDoseDate].parameterType = System.Data.SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colLastDoseDate].columnSaveIndex = 9;
				columnInfo[(int)gridColumns.colLastDoseDate].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colReasonDescription].columnDBName = "reason_description";
				columnInfo[(int)gridColumns.colReasonDescription].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colReasonDescription].columnDisplayIndex = 4;
				columnInfo[(int)gridColumns.colReasonDescription].columnDisplayWidth = 0;
				// The reason description is the only column given a width percent, 100. Every
				// other column keeps 0.
				columnInfo[(int)gridColumns.colReasonDescription].columnDisplayWidthPercent = 100;
				columnInfo[(int)gridColumns.colReasonDescription].columnLabel = "Reason for Discharge";
				columnInfo[(int)gridColumns.colReasonDescription].columnVisible = true;
				columnInfo[(int)gridColumns.colReasonDescription].bindableControl = cboReason;
				columnInfo[(int)gridColumns.colReasonDescription].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colReasonDescription].bindableDBParameter = "@reason_description";
				// InputOutput so the save procedure can return the stored reason description into
				// the row.
				columnInfo[(int)gridColumns.colReasonDescription].parameterDirection = 
					System.Data.ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colReasonDescription].parameterSize = 500;
				columnInfo[(int)gridColumns.colReasonDescription].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colReasonDescription].columnSaveIndex = 6;
				columnInfo[(int)gridColumns.colReasonDescription].columnDeleteIndex = 0;


				columnInfo[(int)gridColumns.colID].columnDBName = "id";
				columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex = 5;
				columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colID].columnLabel = "ID";
				columnInfo[(int)gridColumns.colID].columnVisible = false;
				columnInfo[(int)gridColumns.colID].bindableControl = null;
				columnInfo[(int)gridColumns.colID].bindableProperty = "";
				columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
				columnInfo[(int)gridColumns.colID].parameterDirection = System.Data.ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colID].parameterSize = 0;
				columnInfo[(int)gridColumns.colID].parameterType = System.Data.SqlDbType.Int;
				columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
				columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
				// The row id comes from the database. The InputOutput direction lets the save
				// procedure hand back the new id for an inserted row.
				columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;

				columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
				columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 6; // Same as Master Record Id - To be able to be refreshed etc.
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPatientID].columnLabel = "Patient ID";
				columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
				// txtBasePatientID comes from the base form. The patient id parameter is taken
				// from its Text.
				columnInfo[(int)gridColumns.colPatientID].bindableControl = txtBasePatientID;
				columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patient_id";
				columnInfo[(int)gridColumns.colPatientID].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colPatientID].parameterSize = 0;
				columnInfo[(int)gridColumns.colPatientID].parameterType = System.Data.SqlDbType.Int;
				columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 2;
				columnInfo[(int)gridColumns.colPatientID].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colReasonID].columnDBName = "reason_id";
				columnInfo[(int)gridColumns.colReasonID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colReasonID].columnDisplayIndex = 7;
				columnInfo[(int)gridColumns.colReasonID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colReasonID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colReasonID].columnLabel = "Reason ID";
				columnInfo[(int)gridColumns.colReasonID].columnVisible = false;
				columnInfo[(int)gridColumns.colReasonID].bindableControl = cboReason;
				// cboReason is bound twice: SelectedValue to reason_id here, and Text to
				// reason_description above. So one choice in the combo supplies both the id and
				// the description.
				columnInfo[(int)gridColumns.colReasonID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colReasonID].bindableDBParameter = "@reason_id";
				columnInfo[(int)gridColumns.colReasonID].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colReasonID].parameterSize = 0;
				columnInfo[(int)gridColumns.colReasonID].parameterType = System.Data.SqlDbType.Int;
				columnInfo[(int)gridColumns.colReasonID].columnSaveIndex = 5;
				columnInfo[(int)gridColumns.colReasonID].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colReasonText].columnDBName = "reason_text";
				columnInfo[(int)gridColumns.colReasonText].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colReasonText].columnDisplayIndex = 8;
				columnInfo[(int)gridColumns.colReasonText].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colReasonText].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colReasonText].columnLabel = "Reason Text";
				columnInfo[(int)gridColumns.colReasonText].columnVisible = false;
				columnInfo[(int)gridColumns.colReasonText].bindableControl = txtAdditionalReasons;
				columnInfo[(int)gridColumns.colReasonText].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colReasonText].bindableDBParameter = "@reason_text";
				columnInfo[(int)gridColumns.colReasonText].parameterDirection = System.Data.ParameterDirection.Input;
				// A size of 10000 matches the MaxLength of 10000 that the designer gives the
				// multi-line text boxes.
				columnInfo[(int)gridColumns.colReasonText].parameterSize = 10000;
				columnInfo[(int)gridColumns.colReasonText].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colReasonText].columnSaveIndex = 7;
				columnInfo[(int)gridColumns.colReasonText].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colLastCounseledDate].columnDBName = "last_counseled_date";
				columnInfo[(int)gridColumns.colLastCounseledDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colLastCounseledDate].columnDisplayIndex = 9;
				columnInfo[(int)gridColumns.colLastCounseledDate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colLastCounseledDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colLastCounseledDate].columnLabel = "Last Counseled Date";
				columnInfo[(int)gridColumns.colLastCounseledDate].columnVisible = false;
				columnInfo[(int)gridColumns.colLastCounseledDate].bindableControl = this.dteLastContact;
				columnInfo[(int)gridColumns.colLastCounseledDate].bindableProperty = "BindableValue";
				columnInfo[(int)gridColumns.colLastCounseledDate].bindableDBParameter = "@last_counseled_date";
				columnInfo[(int)gridColumns.colLastCounseledDate].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colLastCounseledDate].parameterSize = 0;
				columnInfo[(int)gridColumns.colLastCounseledDate].parameterType = System.Data.SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colLastCounseledDate].columnSaveIndex = 8;
				columnInfo[(int)gridColumns.colLastCounseledDate].columnDeleteIndex = 0;
				
				columnInfo[(int)gridColumns.colLastDoseAmount].columnDBName = "last_dose_amount";
				columnInfo[(int)gridColumns.colLastDoseAmount].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colLastDoseAmount].columnDisplayIndex = 10;
				columnInfo[(int)gridColumns.colLastDoseAmount].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colLastDoseAmount].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colLastDoseAmount].columnLabel = "Last Dose Amount";
				columnInfo[(int)gridColumns.colLastDoseAmount].columnVisible = false;
				columnInfo[(int)gridColumns.colLastDoseAmount].bindableControl = this.lblLastDoseAmountValue;
				columnInfo[(int)gridColumns.colLastDoseAmount].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colLastDoseAmount].bindableDBParameter = "@last_dose_amount";
				columnInfo[(int)gridColumns.colLastDoseAmount].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colLastDoseAmount].parameterSize = 0;
				columnInfo[(int)gridColumns.colLastDoseAmount].parameterType = System.Data.SqlDbType.Float;
				columnInfo[(int)gridColumns.colLastDoseAmount].columnSaveIndex = 10;
				columnInfo[(int)gridColumns.colLastDoseAmount].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnDBName = "last_dose_takeouts";
				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnDisplayIndex = 11;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnLabel = "Last Dose Takeouts";
				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnVisible = false;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].bindableControl = this.lblTakeoutsValue;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colLastDoseTakeouts].bindableDBParameter = "@last_dose_takeouts";
				columnInfo[(int)gridColumns.colLastDoseTakeouts].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].parameterSize = 0;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].parameterType = System.Data.SqlDbType.Int;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnSaveIndex = 11;
				columnInfo[(int)gridColumns.colLastDoseTakeouts].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colPatientCondition].columnDBName = "patient_condition";
				columnInfo[(int)gridColumns.colPatientCondition].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colPatientCondition].columnDisplayIndex = 12;
				columnInfo[(int)gridColumns.colPatientCondition].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colPatientCondition].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPatientCondition].columnLabel = "Patient Condition";
				columnInfo[(int)gridColumns.colPatientCondition].columnVisible = false;
				columnInfo[(int)gridColumns.colPatientCondition].bindableControl = this.txtCurrentCondition;
				columnInfo[(int)gridColumns.colPatientCondition].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colPatientCondition].bindableDBParameter = "@patient_condition";
				columnInfo[(int)gridColumns.colPatientCondition].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colPatientCondition].parameterSize = 10000;
				columnInfo[(int)gridColumns.colPatientCondition].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colPatientCondition].columnSaveIndex = 12;
				columnInfo[(int)gridColumns.colPatientCondition].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colAdmissionCondition].columnDBName = "patient_admission_condition";
				columnInfo[(int)gridColumns.colAdmissionCondition].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colAdmissionCondition].columnDisplayIndex = 13;
				columnInfo[(int)gridColumns.colAdmissionCondition].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colAdmissionCondition].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colAdmissionCondition].columnLabel = "Patient Admission Condition";
				columnInfo[(int)gridColumns.colAdmissionCondition].columnVisible = false;
				columnInfo[(int)gridColumns.colAdmissionCondition].bindableControl = this.txtAdmissionCondition;
				columnInfo[(int)gridColumns.colAdmissionCondition].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colAdmissionCondition].bindableDBParameter = "@patient_admission_condition";
				columnInfo[(int)gridColumns.colAdmissionCondition].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAdmissionCondition].parameterSize = 10000;
				columnInfo[(int)gridColumns.colAdmissionCondition].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colAdmissionCondition].columnSaveIndex = 13;
				columnInfo[(int)gridColumns.colAdmissionCondition].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colTreatmentResults].columnDBName = "treatment_results";
				columnInfo[(int)gridColumns.colTreatmentResults].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colTreatmentResults].columnDisplayIndex = 14;
				columnInfo[(int)gridColumns.colTreatmentResults].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colTreatmentResults].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colTreatmentResults].columnLabel = "Treatment Results";
				columnInfo[(int)gridColumns.colTreatmentResults].columnVisible = false;
				columnInfo[(int)gridColumns.colTreatmentResults].bindableControl = this.txtTreatmentResults;
				columnInfo[(int)gridColumns.colTreatmentResults].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colTreatmentResults].bindableDBParameter = "@treatment_results";
				columnInfo[(int)gridColumns.colTreatmentResults].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colTreatmentResults].parameterSize = 10000;
				columnInfo[(int)gridColumns.colTreatmentResults].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colTreatmentResults].columnSaveIndex = 14;
				columnInfo[(int)gridColumns.colTreatmentResults].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colFollowupPlans].columnDBName = "followup_plans";
				columnInfo[(int)gridColumns.colFollowupPlans].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colFollowupPlans].columnDisplayIndex = 15;
				columnInfo[(int)gridColumns.colFollowupPlans].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colFollowupPlans].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colFollowupPlans].columnLabel = "Follow-up Plans";
				columnInfo[(int)gridColumns.colFollowupPlans].columnVisible = false;
				columnInfo[(int)gridColumns.colFollowupPlans].bindableControl = this.txtFollowupPlans;
				columnInfo[(int)gridColumns.colFollowupPlans].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colFollowupPlans].bindableDBParameter = "@followup_plans";
				columnInfo[(int)gridColumns.colFollowupPlans].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colFollowupPlans].parameterSize = 10000;
				columnInfo[(int)gridColumns.colFollowupPlans].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colFollowupPlans].columnSaveIndex = 15;
				columnInfo[(int)gridColumns.colFollowupPlans].columnDeleteIndex = 0;
				
				columnInfo[(int)gridColumns.colTransferClinicID].columnDBName = "transfer_clinic_id";
				columnInfo[(int)gridColumns.colTransferClinicID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colTransferClinicID].columnDisplayIndex = 16;
				columnInfo[(int)gridColumns.colTransferClinicID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colTransferClinicID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colTransferClinicID].columnLabel = "Transfer Clinic ID";
				columnInfo[(int)gridColumns.colTransferClinicID].columnVisible = false;
				columnInfo[(int)gridColumns.colTransferClinicID].bindableControl = this.cboTransferClinic;
				columnInfo[(int)gridColumns.colTransferClinicID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colTransferClinicID].bindableDBParameter = "@transfer_clinic_id";
				columnInfo[(int)gridColumns.colTransferClinicID].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colTransferClinicID].parameterSize = 0;
				columnInfo[(int)gridColumns.colTransferClinicID].parameterType = System.Data.SqlDbType.Int;
				columnInfo[(int)gridColumns.colTransferClinicID].columnSaveIndex = 16;
				columnInfo[(int)gridColumns.colTransferClinicID].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 17;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
				columnInfo[(int)gridColumns.colModifiedBy].bindableControl = null;
				columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "";
				columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 1750;
				columnInfo[(int)gridColumns.colModifiedBy].parameterType = System.Data.SqlDbType.VarChar;
				// Columns with a special type of 1 carry a default value, used when no control
				// supplies one. Here that is the logged-in user's id.
				columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
                columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = MainSDIForm.appObject.UserID.ToString();
				columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 17;
				// Delete index 2 passes modified_by to discharge_delete_p after the id, which has
				// delete index 1. Every other column has delete index 0.
				columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;

				columnInfo[(int)gridColumns.colTransferring].columnDBName = "transferring";
				columnInfo[(int)gridColumns.colTransferring].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colTransferring].columnDisplayIndex = 18;
				columnInfo[(int)gridColumns.colTransferring].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colTransferring].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colTransferring].columnLabel = "Transferring";
				columnInfo[(int)gridColumns.colTransferring].columnVisible = false;
				columnInfo[(int)gridColumns.colTransferring].bindableControl = this.chkTransfer;
				columnInfo[(int)gridColumns.colTransferring].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colTransferring].bindableDBParameter = "@transferring";
				columnInfo[(int)gridColumns.colTransferring].parameterDirection = System.Data.ParameterDirection.Input;
				columnInfo[(int)gridColumns.colTransferring].parameterSize = 0;
				columnInfo[(int)gridColumns.colTransferring].parameterType = System.Data.SqlDbType.Bit;
				columnInfo[(int)gridColumns.colTransferring].columnSaveIndex = 18;
				columnInfo[(int)gridColumns.colTransferring].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colTransferring].columnSpecialType = 1;
				// The default "False" applies when the checkbox supplies no value, so an unset
				// transfer flag is saved as a discharge.
				columnInfo[(int)gridColumns.colTransferring].columnDefaultValue = "False";

				columnInfo[(int)gridColumns.colDischargeOnEdit].columnDBName = "dischargeOnEdit";
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnDisplayIndex = 19;
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnLabel = "Discharge on Edit";
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnVisible = false;
				columnInfo[(int)gridColumns.colDischargeOnEdit].bindableControl = null;
				columnInfo[(int)gridColumns.colDischargeOnEdit].bindableProperty = "";
				columnInfo[(int)gridColumns.colDischargeOnEdit].bindableDBParameter = "@dischargeOnEdit";
				// InputOutput lets the save procedure return the discharge-on-edit flag.
				// btnSave_Click sets the flag on the current row before the base save runs.
				columnInfo[(int)gridColumns.colDischargeOnEdit].parameterDirection = System.Data.ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colDischargeOnEdit].parameterSize = 0;
				columnInfo[(int)gridColumns.colDischargeOnEdit].parameterType = System.Data.SqlDbType.Bit;
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnSaveIndex = 19;
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnSpecialType = 1;
				// Defaults to false, so a new or untouched row never requests a discharge on edit.
				columnInfo[(int)gridColumns.colDischargeOnEdit].columnDefaultValue = "false";

				// The base InitForm must come after columnInfo and the command procedures are set,
				// since it builds the grid and bindings from them.
				base.InitForm();
			
				LoadListsAndCombos();
			
				// The combos are cleared after loading so no reason or clinic is selected until a
				// row is bound or chosen.
				cboTransferClinic.SelectedIndex = -1;
				cboReason.SelectedIndex = -1;
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
		}

		/// <summary>
		/// Fills the reason and clinic combos. It is called from InitForm; cmdClinic_Click reloads
		/// only the clinic list.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string METHOD_NAME = "LoadListsAndCombos()";
			try
			{
				ctCodeTables.BindComboBoxWithSecurityAndActiveStatus(new Tortara.Framework.Common.CodeTableItemCollection(), cboReason, 
					(int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDischargeReasons, null, 0);
				// Clinics are listed by site name with the clinic id as the value saved to
				// transfer_clinic_id.
				CommonMethods.FillBoundCombo(cboTransferClinic, MainSDIForm.Server, "clinic_information_retrieve_p", "site_name", "id");

			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("",CLASS_NAME, METHOD_NAME,Exc);
			}
		}

		/// <summary>
		/// After the base edit, the clinic combo's enabled state follows the transfer flag of the
		/// record being edited. chkTransfer_CheckedChanged keeps it in step if the user changes the
		/// flag later.
		/// </summary>
		protected override void EditRow()
		{
			string METHOD_NAME = "EditRow()";
			try
			{
				base.EditRow();
				cboTransferClinic.Enabled = false;

				// The clinic combo is editable in edit mode only when the row is a transfer.
				if(chkTransfer.Checked)
				{
					cboTransferClinic.Enabled = true;
				}
				else
				{
					cboTransferClinic.Enabled = false;
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
		}

		protected override void NewRow()
		{
			string METHOD_NAME = "NewRow()";
			try
			{
				// The base call creates the new row that currentRowView refers to, so the signed
				// marker and the dose details can only be set after it.
				base.NewRow();
				// A new record starts with the clinic combo disabled. Checking Transfer enables
				// it.
				cboTransferClinic.Enabled = false;
				//currentrow doesn't exist yet, can't use corresponding col name.
				currentRowView["signed"] = -1;
				// Dose details are fetched fresh for a new record, not copied from an existing
				// one.
				retrieveDoseInfo();
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
			
		}


		protected override void DeleteRow()
		{
			string METHOD_NAME = "DeleteRow";
			try
			{
				base.DeleteRow();
				// Rebinding restores the formatted last-dose label after the base delete reloads
				// the bindings.
				overrideDoseDateBinding();
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
		}

		/// <summary>
		/// Reloads the form for the main form's current patient only when the form is not locked
		/// and NeedsPatientRefresh is set. In every case it finishes by enabling Cancel.
		/// </summary>
		public override void RefreshScreen()
		{
			string METHOD_NAME = "RefreshScreen";
			try
			{
				//If current patient is not the Screen
				if(!IsLocked && NeedsPatientRefresh)
				{
					// While the main form is invalid, New stays disabled but the patient's records
					// are still reloaded.
					if(!MainSDIForm.isInvalid)	//Is BED open
					{
						// The detail controls are blanked before the reload, so values from the
						// previous patient are not left showing when the new patient has no
						// records.
						clearForm();
						// The patient is taken from the main form at the time of the refresh, not
						// from the form's earlier PatientID.
						PatientID = MainSDIForm.CurrentPatientID;
						base.RefreshScreen();							//General Initialization
						RetrieveData(new object[]{PatientID});			//DB retrieval of Patient based data
						btnCancel.Enabled = true;
						btnNew.Enabled = true;
					}
					else
					{
						btnNew.Enabled = false;
						clearForm();
						PatientID = MainSDIForm.CurrentPatientID;
						base.RefreshScreen();							//General Initialization
						RetrieveData(new object[]{PatientID});			//DB retrieval of Patient based data
						btnCancel.Enabled = true;
					}
					
					// re-override databind, since base form always loads flip control values from database on displaystart				
					overrideDoseDateBinding();				
				}
				btnCancel.Enabled = true;
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}			
		}

		
		/// <summary>
		/// CheckedChanged fires for any change to Checked, including one made by data binding when
		/// the current row changes. So the clinic combo and button follow each displayed record as
		/// well as the user's clicks.
		/// </summary>
		private void chkTransfer_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "chkTransfer_CheckedChanged";
			try
			{
				if(chkTransfer.Checked)
				{
					this.cboTransferClinic.Enabled = true;
					this.cmdClinic.Enabled = true;
				}
				else
				{
					this.cboTransferClinic.Enabled = false;
					this.cmdClinic.Enabled = false;
					// Unchecking Transfer clears the chosen clinic so no clinic id is saved with a
					// discharge.
					this.cboTransferClinic.SelectedIndex = -1;
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
			}
		}

		/// <summary>
		/// Empties every detail control: combos get no selection, text boxes and dose labels get
		/// empty text, and date pickers get null. RefreshScreen calls this before reloading.
		/// </summary>
		private void clearForm()
		{
			string METHOD_NAME = "clearForm";
			try
			{
				cboTransferClinic.SelectedIndex = -1;
				cboReason.SelectedIndex = -1;
				txtAdditionalReasons.Text = "";
				txtAdmissionCondition.Text = "";
				txtCurrentCondition.Text = "";
				txtTreatmentResults.Text = "";
				txtFollowupPlans.Text = "";
				this.dteAdmissionDate.BindableValue = null;
				this.dteDischargeDate.BindableValue = null;
				this.dteLastContact.BindableValue = null;
				lblLastDoseDateValue.Text = "";
				lblLastDoseAmountValue.Text = "";
				lblTakeoutsValue.Text = "";
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
		}

		/// <summary>
		/// Opens the clinic editor, then refreshes the transfer clinic combo. Errors are shown to
		/// the user rather than rethrown.
		/// </summary>
		private void cmdClinic_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "cmdClinic_Click";
			try
			{
				MainSDIForm.ShowDialogDoc("Solsalio.Client.ClinicInformation","Add/Edit Clinics",55,false,0,0);
				// The clinic list is reloaded after the clinic dialog closes so added or renamed
				// clinics appear. The selection is then cleared.
				CommonMethods.FillBoundCombo(this.cboTransferClinic, MainSDIForm.Server,"clinic_information_retrieve_p","site_name","id");
				cboTransferClinic.SelectedIndex = -1;
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
			}
		}

		protected override void btnDelete_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnDelete_Click";
			try
			{
                // The id is taken before the base delete removes the row, because the signatures
                // are voided by id afterwards.
                int Id = (int)grdDetails.CurrentRow.Cells["id"].Value;
                base.btnDelete_Click(sender, e);
                // A declined prompt or a failed delete leaves the record in the data, and so its signatures stay.
                if (this.dataSet.Tables[0].Select("id = " + Id).Length > 0)
                    return;
                // Example: deleting the record with id 42 and confirming removes it from dataSet,
                // so the Select for "id = 42" finds nothing and that record's discharge/transfer
                // signatures are voided under the current user.
                DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.DischargeTransfer, 0, Id, this.UserID); 
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
			}			
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
			}		
		}	

		protected override void btnCancel_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click";
			try
			{
				base.btnCancel_Click(sender, e);
				// re-override databind, since base form always loads flip control values from database on displaystart				
				overrideDoseDateBinding();
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
			}
		}

		protected override void btnNew_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnNew_Click";
			try
			{				
				base.btnNew_Click(sender, e);
				
				// The override permission is checked on every New click, so a permission change
				// takes effect on the next new record.
				if(MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(
					(short)UserGroupSecurity.SecuredActionEnum.QUERY,
					(int)UserGroupSecurity.SecurityAccessObjectType.CAN_OVERRIDE_DISCHARGE_DATE))
				{
					dteDischargeDate.Enabled = true;	
				}
				else
				{
					dteDischargeDate.Enabled = false;
					// Without permission to override, a new record's discharge date is fixed to
					// the current date and time and cannot be edited.
					dteDischargeDate.Text = DateTime.Now.ToString();
				}

				dteAdmissionDate.Focus();

			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
			}
		}

		/// <summary>
		/// Unlike the other button handlers in this class, errors here are rethrown rather than
		/// shown. The (int) cast below expects the signed cell to hold a boxed int.
		/// </summary>
		protected override void btnEdit_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnEdit_Click";
			try
			{
				// The signed status is stored here so btnSave_Click can tell whether this edit
				// must void signatures.
				signed_status = (int) grdDetails.CurrentRow.Cells["signed"].Value;
				//alert the user ahead of the actual edit, because they soon cannot save this edited record.
				if (signed_status > 0 && signed_status < 5)
				{
					if (MessageBox.Show("This discharge / transfer record is signed. If you edit and save this "+ 
						"record it will need ALL signatures again. Do you want to continue with "+
						"your edit?","Edit Discharge / Transfer?", 
						MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
					{
						return; // no edit action.
					}
				}
				
				// Declining the warning returns before the base edit, so the form never enters
				// edit mode.
				base.btnEdit_Click(sender, e);
				dteAdmissionDate.Focus();

			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME,Exc);
			}
		}

		private void btnPrint_Click_1(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Picks the report from the current row's transferring flag. DBNull or false prints the
		/// discharge report (15); true prints the transfer report (39). Errors are shown to the
		/// user.
		/// </summary>
		protected override void btnPrint_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnPrint_Click()";
			try
			{
				// A missing transferring value counts as a discharge.
				if (grdDetails.CurrentRow.Cells["transferring"].Value == DBNull.Value)
				{
					reportID = 15; //Default to the discharge report.
				}
				else
				{
					if ((!System.Convert.ToBoolean(grdDetails.CurrentRow.Cells["transferring"].Value)) ||
						(grdDetails.CurrentRow.Cells["transferring"].Value == DBNull.Value))
					{
						reportID = 15; //Default to the discharge report.
					}
					else
					{
						reportID = 39; //Transfer report.
					}
				}

				//don't actually care about the report definition dataset, just care about reportID
				//but retrieving just in case its not already loaded.
				_reportDefinition = RetrieveReportDefinition();

				// just call a different print - we still need to know which report to print - discharge or transfer
				if (reportID == 15)
				{
					// PrintDischarge and PrintTransfer set reportID again themselves, so the
					// choice above only decides which of the two runs.
					PrintDischarge();
				}
				else
				{
					PrintTransfer();
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Error.Show(NE);
			}
			catch(SqlException SQLExc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,SQLExc));
			}
			catch(Exception Exc)
			{
				Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME,Exc));
			}
		}

		/// <summary>
		/// Builds the discharge report's parameter list from the user's saved defaults and the
		/// current grid row, then passes it to the report selector to print. Any failure, including
		/// missing defaults, reaches the caller as a TortaraException.
		/// </summary>
		private void PrintDischarge()
		{		
			string METHOD_NAME = "PrintDischarge()";
	
			try
			{
				this.Cursor = Cursors.WaitCursor;

				reportID = 15; //Discharge Report report.

				// Retrieve report definition
				DataSet _dsDefaultParamValues = null;

				// GetUserDefaultReportParamValues returns null when the user has no saved rows for
				// this report. The check below turns that into an error.
				_dsDefaultParamValues = GetUserDefaultReportParamValues(reportID);

				// Extract default params.
                bool bHideOutofProgram = false, bShowComments = false, bShowOpioidReq = false, bShowPoorDispFreq = false, bShowOoOPTreatment = false;
				// Printing stops with an error when the user has no saved defaults for the report.
				if (_dsDefaultParamValues != null && _dsDefaultParamValues.Tables[0].Rows.Count > 0)
				{
					// The discharge report's default values are read by row position. Rows 3 to 7
					// of the user's saved parameters must stay in the same order as the report's
					// parameter list, or the flags land in the wrong switches.
					bHideOutofProgram = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[3]["default_value"]);
					bShowComments = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[4]["default_value"]);
					bShowOpioidReq = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[5]["default_value"]);
					bShowPoorDispFreq = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[6]["default_value"]);
                    // Fewer than eight saved rows makes Rows[7] throw, which also ends printing
                    // with a wrapped error. Convert.ToBoolean accepts stored booleans as well as
                    // the strings "True" and "False" in any letter case.
                    bShowOoOPTreatment = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[7]["default_value"]);
				}
				else
				{
					throw new Exception("Unable to retrieve parameters for the Patient Discharge report.");
				}

				List<ReportParameterInfo> paramList = Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, 
					MainSDIForm.appObject.SiteID, reportID, "", null);
				// Each position is paramList.Count + 1, evaluated before the Add. The dynamic
				// parameters therefore follow the global ones in sequence. With 4 global
				// parameters, dynamicParam1 gets position 5 and dynamicParam9 gets position 13.
				paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), null, paramList.Count + 1));
				// The first two dynamic parameters always go to the report with null values. Only
				// the ones after them carry data.
				paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), null, paramList.Count + 1));
				// The report is keyed on the current grid row's id, so a row must be current when
				// this runs.
				paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), Convert.ToInt32(grdDetails.CurrentRow.Cells["id"].Value.ToString()), paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 4), bHideOutofProgram, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 5), bShowComments, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 6), bShowOpioidReq, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 7), bShowPoorDispFreq, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 8), bShowOoOPTreatment, paramList.Count + 1));
                // The user's active site list goes last, as text.
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 9), MainSDIForm.appObject.SiteList.UserActiveSites.ToString(), paramList.Count + 1));

				// The user's PDF-print preference and the PDF format are passed to the selector
				// together. The using block disposes the selector once Print returns or throws.
				using (Tortara.Framework.Report.PrintReportSelector reportRender = new Tortara.Framework.Report.PrintReportSelector(MainSDIForm, MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 
					(int)Solsalio.Common.MethEnumerators.ReportFormats.enuPDF, paramList))
				{
					reportRender.Print();
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME,SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME,Exc);
			}
			finally
			{
				// The cursor is restored whether or not printing succeeds.
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Initializes the cell image viewer used to show signatures in the grid
		/// </summary>
		private void InitCellImageViewer()
		{
			string METHOD_NAME = "InitCellImageViewer";
			try
			{
				// The viewer chosen here replaces the placeholder made in InitForm. Display then
				// assigns it to the signed column.
				if (_hasEditSigningPermission)
                {
                    cellImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewerWithEdit();
				}
				else
                {
                    cellImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewer();
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
		}

		/// <summary>
		/// Returns the user's saved default parameter rows for the given report, or null when there
		/// are none. Both print methods treat null as an error.
		/// </summary>
		private DataSet GetUserDefaultReportParamValues(int reportId)
		{
			string METHOD_NAME = "GetUserDefaultReportParams";

			try
			{
				DataSet dsDefaultParams = new DataSet();

				// Get the user's default parameter values for the report.
				dsDefaultParams = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_parameter_retrieve_p", false, reportId, (int)Tortara.Framework.WebAPI.Shared.CommonParameterTypes.REPORT_DEFAULT_USER)).Result;
				
				// Extract default params.
				if (dsDefaultParams.Tables[0].Rows.Count > 0)
				{
					return dsDefaultParams;
				}
				else
				{
					// Only the first table is inspected; an empty one maps to null.
					return null;
				}
			}

			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}		
		}

		/// <summary>
		/// Follows the same flow as PrintDischarge: it reads the user's saved defaults, reads the
		/// current row, builds the parameter list and prints, with errors rethrown wrapped to the
		/// caller.
		/// </summary>
		private void PrintTransfer()
		{
			string METHOD_NAME = "PrintTransfer()";
	
			try
			{
				this.Cursor = Cursors.WaitCursor;

				reportID = 39; //Transfer report.

				// Retrieve report definition
				DataSet _dsDefaultParamValues = null;

				_dsDefaultParamValues = GetUserDefaultReportParamValues(reportID);

				// Extract default params.
                bool bPrintDispensingEvents = false, bShowComments = false, bPrintAdmitCondition = false, bPrintTreatResults = false;
				// At least six saved rows are needed, or Rows[5] throws. Rows 0 and 1, and any
				// rows after 5, are not read by this report.
				if (_dsDefaultParamValues != null && _dsDefaultParamValues.Tables[0].Rows.Count > 0)
				{
					// The transfer report reads rows 2, 3, 5 and 4 in that order. Admission
					// condition comes from row 5 and treatment results from row 4, so any
					// reordering of the stored parameters has to keep this mapping.
					bPrintDispensingEvents = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[2]["default_value"]);
					bShowComments = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[3]["default_value"]);
					bPrintAdmitCondition = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[5]["default_value"]);
					bPrintTreatResults = System.Convert.ToBoolean(_dsDefaultParamValues.Tables[0].Rows[4]["default_value"]);
				}
				else
				{
					throw new Exception("Unable to retrieve parameters for the Patient Transfer report.");
				}

                // The patient id is read from the current row rather than from PatientID, so the
                // report matches the record selected in the grid.
                string solsalioID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, Convert.ToInt32(grdDetails.CurrentRow.Cells["patient_id"].Value));
                // ToString formats the date with the current culture, so the discharge date
                // reaches the report as culture-formatted text. A DBNull date becomes an empty
                // string.
                string discharge = grdDetails.CurrentRow.Cells["discharge_date"].Value.ToString();

                List<ReportParameterInfo> paramList = Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server,
                    MainSDIForm.appObject.SiteID, reportID, "", null);
                // The transfer report is keyed on the client's display id and the discharge date
                // string, not on the record id.
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), solsalioID, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), discharge, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), bPrintDispensingEvents, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 4), bShowComments, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 5), bPrintAdmitCondition, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 6), bPrintTreatResults, paramList.Count + 1));
                paramList.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 7), MainSDIForm.appObject.SiteList.UserActiveSites.ToString(), paramList.Count + 1));

                using (Tortara.Framework.Report.PrintReportSelector reportRender = new Tortara.Framework.Report.PrintReportSelector(MainSDIForm, MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID,
                    (int)Solsalio.Common.MethEnumerators.ReportFormats.enuPDF, paramList))
				{
					reportRender.Print();
				}
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME,SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME,METHOD_NAME,Exc);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Override the save action to check to see if we need to void any discharge signatures 
		/// after a transfer has been saved. This ensures no signatures remain because of an edit
		/// </summary>
		/// <returns></returns>
		protected override bool SaveRow()
		{
			string METHOD_NAME = "SaveRow";
			try
			{

                // The id is read before the base save because the save and the reload replace the
                // grid rows. A new row still holds -1 here.
                int Id = (int)grdDetails.CurrentRow.Cells["id"].Value;
                bool retVal = base.SaveRow();
                // Everything below runs only after a successful save. A false result is returned
                // to the caller unchanged.
                if (retVal == true)
                {
                    //void signatures
                    if (bVoidSignatures)
                    {
                        // Signatures are voided only after the row is stored, so a failed save
                        // leaves them intact. The flag is reset so a later save does not void them
                        // again.
                        DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.DischargeTransfer, 0, (int)grdDetails.CurrentRow.Cells["id"].Value, MainSDIForm.appObject.UserID);
                        bVoidSignatures = false;
                    }

                    // Reloading brings back server-assigned ids and the signed status. The current
                    // row is then re-selected by id.
                    base.RetrieveData(new object[] { PatientID });
                    base.cmPositionChanged();
                    grdDetails.Refresh();

                    //figure out the max Id of new entries (e.g. out of the 3 new entries, which Id is the highest?)
                    if (Id == -1)
                    {
                        // For a new record, the highest id after the reload is taken to be the
                        // record just inserted. Example: after saving, rows with ids 7, 12 and 9
                        // give Id 12, and the loop below selects that row.
                        foreach (Xceed.Grid.DataRow dataRow in grdDetails.DataRows)
                        {
                            if (Convert.ToInt32(dataRow.Cells["id"].Value) > Id)
                            {
                                Id = Convert.ToInt32(dataRow.Cells["id"].Value);
                            }
                        }
                    }

                    // For an edited record, Id is still the record's own id, so the same record is
                    // selected again. With no match, the selection is left as it is.
                    foreach (Xceed.Grid.DataRow dataRow in grdDetails.DataRows)
                    {
                        if (Convert.ToInt32(dataRow.Cells["id"].Value) == Id)
                        {
                            this.grdDetails.SelectedRows.Add(dataRow);
                            this.grdDetails.CurrentRow = dataRow;
                            break;
                        }
                    }

                }
                return retVal;
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
		}

		/// <summary>
		/// Fetches report_definition_retrieve_p for the current reportID, so reportID must be set
		/// before this is called. The result is returned as the service gives it.
		/// </summary>
		private DataSet RetrieveReportDefinition()
		{
			string METHOD_NAME = "RetrieveReportDefinition";
		
			try
			{
				DataSet _dsReportDef = new DataSet();
				_dsReportDef = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, null, reportID, false)).Result;

				return _dsReportDef;
			}
			catch(TortaraException NE)
			{
				NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw NE;
			}
			catch(SqlException SQLExc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, SQLExc);
			}
			catch(Exception Exc)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, Exc);
			}
		}
		private void txtAdmissionCondition_TextChanged(object sender, EventArgs e)
		{
		}
		protected override void SetInactivePatientButtonState(Control control)
		{
			// Whether controls stay editable for an inactive patient depends on the main form's
			// CanEditInactive setting.
			SetInactivePatientButtonState(control, !MainSDIForm.CanEditInactive());
		}
	}
}

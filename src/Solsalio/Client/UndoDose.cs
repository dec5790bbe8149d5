/*
 * Shows a modal dialog listing the current patient's undoable dose records and undoes the one the
 * user picks, recording an optional reason and comment. Display reads preferences, fills the
 * reason combo, fetches rows through a stored procedure and binds them to the grid before showing
 * the dialog. A CurrencyManager on the bound table keeps currentRowView in step with the selected
 * row. Clicking Undo runs validateUndo, which checks required fields and may ask a second user to
 * approve; Undo then inserts a comment, sends an UndoDoseDTO to the dose service and, on a zero
 * return, writes an adjustment journal entry and refreshes the main form. Each remote call runs
 * through Task.Run and blocks on Result, so the UI thread waits for it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.Common;
using System.Collections;
using System.Data;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	/// <summary>
	/// A form displaying undoable doses.  The user may select a dose to be undone can give 
	/// the reason by charting a comment for informational purposes.
	/// </summary>
	public class UndoDose : System.Windows.Forms.Form
	{
		/// <summary>
		/// Group box that holds the dose grid; only layout code refers to it.
		/// </summary>
		private NGroupBox grpTodaysDoses;
		/// <summary>
		/// Per-column settings indexed by the gridColumns ordinals; BindControls rebuilds it with
		/// gridColumnCount entries each time it runs.
		/// </summary>
		private ColumnInfo[] columnInfo;
		private NButton btnUndo;
		private NButton btnClose;
		private NLabel lblRequired;
		private Xceed.Grid.DataRow dataRowTemplate1;
		private Xceed.Grid.GroupByRow groupByRow1;
		private Xceed.Grid.ColumnManagerRow columnManagerRow1;
		private NGrid grdDoses;
		/// <summary>
		/// Backing field for MainSDIForm, set by Display from the SdiForm argument; every
		/// preference, user, site and patient lookup goes through it, so no other method can run
		/// before Display.
		/// </summary>
		private MainForm _mainForm;
		/// <summary>
		/// Class name pushed onto TortaraException call stacks and passed to wrapped exceptions, so
		/// errors can be traced to this form.
		/// </summary>
		private string CLASS_NAME = "UndoDose";
		/// <summary>
		/// Holds the result of the undo dose retrieval; RetrieveDoses replaces the instance, and
		/// only Tables[0] is bound to the grid and the CurrencyManager.
		/// </summary>
		private DataSet dsDoseRecords = new DataSet();
		private int gridColumnsCount;	
		private NGroupBox grpComments;
		/// <summary>
		/// Reason combo; its SelectedIndex, Text and SelectedValue all feed Undo, and its Required
		/// flag comes from the RequireUndoDoseReason preference.
		/// </summary>
		private NStandardCombo cboAdjustmentReason;
		private NLabel lblReason;
		private NLabel lblComment;
		/// <summary>
		/// Free text comment appended to the reason in Undo; it is required only when the
		/// UndoCommentRequired preference is set.
		/// </summary>
		private NSimpleTextBox txtComment;

		/// <summary>
		/// Contains the definition of an array containing information about the grid columns
		/// Used to Bind the grid
		/// </summary>
		private enum gridColumns
		{	
			/// <summary>
			/// The ordinals of these members double as column positions in the retrieved table,
			/// because Undo and validateUndo index currentRowView by them. The member order must
			/// therefore match the column order the stored procedure returns; for example,
			/// colTransactionHdrID is read as column 17.
			/// </summary>
			colPatientID,
			colDoseDate,
			colVoid,
			colDrugType,
			colDoseType,
			colTakeOnDate,
			colAmount,
			colNumber,
			colTotalDoses,
			colTOs,
			colSTO,
			colBottles,
			colEmptyBottles,
			colModBy,
			colAdditionalInfo,
			colCommentID,
			colPhase,
			colTransactionHdrID,
			colDrugTypeDesc,
			colDoseTypeDesc,
			colChargedForDose,
			colDisplayID
		}

		/// <summary>
		/// Not assigned in the methods shown; the selected row is tracked through currentRowView
		/// instead.
		/// </summary>
		protected DataRow currentRow;
		/// <summary>
		/// Row view of the selected dose. It stays null until BindControls or cm_PositionChanged
		/// finds a valid position, and btnUndo_Click treats null as having nothing to undo.
		/// </summary>
		protected DataRowView currentRowView;
		/// <summary>
		/// CurrencyManager for dsDoseRecords.Tables[0], obtained from the form's BindingContext
		/// after the grid is bound; its Position is the index of the selected row.
		/// </summary>
		protected CurrencyManager cm;
		/// <summary>
		/// Array length for columnInfo, set to 22 in BindControls to match the 22 members of
		/// gridColumns.
		/// </summary>
		protected int gridColumnCount;
		/// <summary>
		/// Payment details handed in by the caller of Display and copied into the undo request
		/// unchanged.
		/// </summary>
		private PaymentInfo paymentInfo;
		private int iPaymentMethod;
		
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Backing field for ButtonPressed. It keeps DialogResult.None until a button handler sets
		/// OK or Cancel.
		/// </summary>
		private DialogResult drButtonPressed;
		/// <summary>
		/// Id of the second user who approved the undo, set in validateUndo. Undo treats any value
		/// above zero as validated, so it stays 0 when the RequireValidationForDoseUndo preference
		/// is off.
		/// </summary>
		private int _validatedByUserID;
		
		/// <summary>
		/// Builds the controls only; no data is loaded until Display is called.
		/// </summary>
		public UndoDose()
		{	
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>MainSDIForm is the main container form object</summary>
		protected MainForm MainSDIForm
		{ 
			// Plain accessor pair; the setter is used once, by Display.
			get{ return _mainForm;}
			set{ _mainForm = value;}
		}
		
		/// <summary>
		/// Displays this modal form.
		/// </summary>
		/// <returns>void</returns>
		public DialogResult Display(Tortara.Framework.Forms.SdiForm SdiForm, string sFormCaption, PaymentInfo pPaymentInfo, int pPaymentMethod)
		{
			// Method name recorded with any exception raised here; each method follows the same
			// pattern.
			string strCLASS_METHOD = "Display()";
			try			
			{	
				// The cast throws if the caller passes an SdiForm that is not a MainForm; the
				// catch for Exception wraps that failure in a TortaraException.
				this.MainSDIForm = (MainForm) SdiForm;
				this.Text = sFormCaption;	
				this.paymentInfo = pPaymentInfo;
				this.iPaymentMethod = pPaymentMethod;

				// Required flags are set before LoadListsAndCombos so that validateUndo's
				// ResetLabel check sees the current preference values.
				this.cboAdjustmentReason.Required = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireUndoDoseReason");
				this.txtComment.Required = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UndoCommentRequired");
				
				// The combo must be filled before the dialog is shown, because Undo reads its
				// selection and value.
				this.LoadListsAndCombos();
				// Fetching and binding the rows here, before ShowDialog, means currentRowView is
				// already set when the first row exists.
				this.RetrieveDoses();
								
				// ShowDialog blocks until a button handler calls Close; ControlBox is off, so the
				// buttons are the only way out.
				this.ShowDialog();
				
				// Returns OK once an undo was attempted, whatever retVal was, and Cancel when
				// Close was pressed.
				return ButtonPressed;
			}
			catch(TortaraException ex)
			{
				// TortaraExceptions already carry context, so only this method's frame is added
				// before rethrowing.
				ex.CallStack.Push(CLASS_NAME, strCLASS_METHOD);
				throw ex;
			}
			catch(SqlException ex)
			{
				// SQL failures are wrapped with an empty message and this method's name, keeping
				// the inner exception.
				throw new TortaraException("", CLASS_NAME, strCLASS_METHOD, ex);
			}
			catch(Exception ex)
			{
				// Catches anything else, including the AggregateException that
				// Task.Run(...).Result raises when a remote call fails.
				throw new TortaraException("", CLASS_NAME, strCLASS_METHOD, ex);
			}
		}
		
		/// <summary>
		/// Retrieves doses for display in the grid.
		/// </summary>
		/// <returns>void</returns>
		private void RetrieveDoses()
		{			
			string strCLASS_METHOD = "RetrieveDoses()";			
			try
			{
				// Only one input parameter is sent: the current patient's id, as a 4-byte
				// SqlDbType.Int.
				ArrayList arrayParameters = new ArrayList();
				arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, MainSDIForm.CurrentPatientID));

			    // Runs the remote call on a worker thread and blocks until it returns. The whole
			    // DataSet is replaced, so earlier bindings to the old instance no longer see new
			    // rows.
			    this.dsDoseRecords = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_retrieve_undo_dose_records_p", false, arrayParameters)).Result;


                // Binding runs only after the new DataSet is assigned, because BindControls binds
                // to dsDoseRecords.Tables[0].
                this.BindControls();
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, strCLASS_METHOD);
				throw ex;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLASS_METHOD, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLASS_METHOD, ex);
			}
		}
		
		/// <summary>
		/// This method is called to bind the control to the data and to apply a grid template.
		/// </summary>
		/// <returns>void</returns>
		private void BindControls()
		{
			string strCLASS_METHOD = "BindControls()";			
			try
			{
				// BeginInit/EndInit batch the grid changes below, so the grid does not lay itself
				// out again after each column setting.
				grdDoses.BeginInit();
				
				// Hides the group-by header row that the designer added to the fixed header rows.
				groupByRow1.Visible = false;

				grdDoses.DataBindings.Clear();
				grdDoses.AllowCellNavigation = false; //this way the use can't click on an incidental cell and commit their validations
				// Binding to the table creates one grid column per result column, and those are
				// the columns named in the lookups below; a name missing from the result would
				// make those lookups fail.
				grdDoses.DataSource = this.dsDoseRecords.Tables[0];
				
				// 22 equals the number of gridColumns members, so every (int) cast below is a
				// valid index, from 0 to 21.
				gridColumnCount = 22;
				this.columnInfo = new ColumnInfo[gridColumnCount];
				// ColumnInfo entries are written field by field; the grid itself is configured
				// further down through its Columns collection by name.
				columnInfo[(int) gridColumns.colPatientID].columnDBName = "patient_id";
				columnInfo[(int) gridColumns.colPatientID].columnVisible = false;
				columnInfo[(int) gridColumns.colPatientID].columnDisplayIndex = 0;
				columnInfo[(int) gridColumns.colPatientID].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colPatientID].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colPatientID].columnLabel = "Patient ID";
				
				columnInfo[(int) gridColumns.colDoseDate].columnDBName = "dose_date";
				columnInfo[(int) gridColumns.colDoseDate].columnVisible = true;
				columnInfo[(int) gridColumns.colDoseDate].columnDisplayIndex = 1;
				columnInfo[(int) gridColumns.colDoseDate].columnDisplayWidth = 1500000;
				columnInfo[(int) gridColumns.colDoseDate].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colDoseDate].columnLabel = "Dose Date";
				
				columnInfo[(int) gridColumns.colVoid].columnDBName = "void";
				columnInfo[(int) gridColumns.colVoid].columnVisible = false;
				columnInfo[(int) gridColumns.colVoid].columnDisplayIndex = 2;
				columnInfo[(int) gridColumns.colVoid].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colVoid].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colDrugType].columnDBName = "drug_type";
				columnInfo[(int) gridColumns.colDrugType].columnVisible = false;
				columnInfo[(int) gridColumns.colDrugType].columnDisplayIndex = 3;
				columnInfo[(int) gridColumns.colDrugType].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colDrugType].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colDoseType].columnDBName = "dose_type";
				columnInfo[(int) gridColumns.colDoseType].columnVisible = false;
				columnInfo[(int) gridColumns.colDoseType].columnDisplayIndex = 4;
				columnInfo[(int) gridColumns.colDoseType].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colDoseType].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colTakeOnDate].columnDBName = "take_on_date";
				columnInfo[(int) gridColumns.colTakeOnDate].columnVisible = false;
				columnInfo[(int) gridColumns.colTakeOnDate].columnDisplayIndex = 5;
				columnInfo[(int) gridColumns.colTakeOnDate].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colTakeOnDate].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colAmount].columnDBName = "dose_amount";
				columnInfo[(int) gridColumns.colAmount].columnVisible = true;
				columnInfo[(int) gridColumns.colAmount].columnDisplayIndex = 6;
				columnInfo[(int) gridColumns.colAmount].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colAmount].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colAmount].columnLabel = "Amount";
				
				columnInfo[(int) gridColumns.colNumber].columnDBName = "dose_number";
				columnInfo[(int) gridColumns.colNumber].columnVisible = false;
				columnInfo[(int) gridColumns.colNumber].columnDisplayIndex = 7;
				columnInfo[(int) gridColumns.colNumber].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colNumber].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colTotalDoses].columnDBName = "total_doses";
				columnInfo[(int) gridColumns.colTotalDoses].columnVisible = true;
				columnInfo[(int) gridColumns.colTotalDoses].columnDisplayIndex = 8;
				columnInfo[(int) gridColumns.colTotalDoses].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colTotalDoses].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colTOs].columnDBName = "total_takeouts";
				columnInfo[(int) gridColumns.colTOs].columnVisible = true;
				columnInfo[(int) gridColumns.colTOs].columnDisplayIndex = 9;
				columnInfo[(int) gridColumns.colTOs].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colTOs].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colTOs].columnLabel = "T/Os";

				columnInfo[(int) gridColumns.colSTO].columnDBName = "special_takeouts";
				columnInfo[(int) gridColumns.colSTO].columnVisible = true;
				columnInfo[(int) gridColumns.colSTO].columnDisplayIndex = 10;
				columnInfo[(int) gridColumns.colSTO].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colSTO].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colSTO].columnLabel = "STO";
				
				columnInfo[(int) gridColumns.colBottles].columnDBName = "bottles_returned";
				columnInfo[(int) gridColumns.colBottles].columnVisible = true;
				columnInfo[(int) gridColumns.colBottles].columnDisplayIndex = 11;
				columnInfo[(int) gridColumns.colBottles].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colBottles].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colBottles].columnLabel = "Bottles Returned";
				
				columnInfo[(int) gridColumns.colEmptyBottles].columnDBName = "empty_bottles_returned";
				columnInfo[(int) gridColumns.colEmptyBottles].columnVisible = false;
				columnInfo[(int) gridColumns.colEmptyBottles].columnDisplayIndex = 12;
				columnInfo[(int) gridColumns.colEmptyBottles].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colEmptyBottles].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colModBy].columnDBName = "modified_by";
				columnInfo[(int) gridColumns.colModBy].columnVisible = false;
				columnInfo[(int) gridColumns.colModBy].columnDisplayIndex = 13;
				columnInfo[(int) gridColumns.colModBy].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colModBy].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colAdditionalInfo].columnDBName = "additional_info";
				columnInfo[(int) gridColumns.colAdditionalInfo].columnVisible = true;
				columnInfo[(int) gridColumns.colAdditionalInfo].columnDisplayIndex = 14;
				columnInfo[(int) gridColumns.colAdditionalInfo].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colAdditionalInfo].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colAdditionalInfo].columnLabel = "Additional Info";
				
				columnInfo[(int) gridColumns.colCommentID].columnDBName = "comment_id";
				columnInfo[(int) gridColumns.colCommentID].columnVisible = false;
				columnInfo[(int) gridColumns.colCommentID].columnDisplayIndex = 15;
				columnInfo[(int) gridColumns.colCommentID].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colCommentID].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colPhase].columnDBName = "phase";
				columnInfo[(int) gridColumns.colPhase].columnVisible = false;
				columnInfo[(int) gridColumns.colPhase].columnDisplayIndex = 16;
				columnInfo[(int) gridColumns.colPhase].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colPhase].columnDisplayWidthPercent = 0;
				
				columnInfo[(int) gridColumns.colTransactionHdrID].columnDBName = "transaction_hdr_id";
				columnInfo[(int) gridColumns.colTransactionHdrID].columnVisible = false;
				columnInfo[(int) gridColumns.colTransactionHdrID].columnDisplayIndex = 17;
				columnInfo[(int) gridColumns.colTransactionHdrID].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colTransactionHdrID].columnDisplayWidthPercent = 0;

				columnInfo[(int) gridColumns.colDrugTypeDesc].columnDBName = "drug_type_desc";
				columnInfo[(int) gridColumns.colDrugTypeDesc].columnVisible = true;
				columnInfo[(int) gridColumns.colDrugTypeDesc].columnDisplayIndex = 18;
				columnInfo[(int) gridColumns.colDrugTypeDesc].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colDrugTypeDesc].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colDrugTypeDesc].columnLabel = "Drug Type";

				columnInfo[(int) gridColumns.colDoseTypeDesc].columnDBName = "dose_type_desc";
				columnInfo[(int) gridColumns.colDoseTypeDesc].columnVisible = true;
				columnInfo[(int) gridColumns.colDoseTypeDesc].columnDisplayIndex = 19;
				columnInfo[(int) gridColumns.colDoseTypeDesc].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colDoseTypeDesc].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colDoseTypeDesc].columnLabel = "Dose Type";

				columnInfo[(int) gridColumns.colChargedForDose].columnDBName = "charged_for_dose";
				columnInfo[(int) gridColumns.colChargedForDose].columnVisible = false;
				columnInfo[(int) gridColumns.colChargedForDose].columnDisplayIndex = 20;
				columnInfo[(int) gridColumns.colChargedForDose].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colChargedForDose].columnDisplayWidthPercent = 0;

				columnInfo[(int) gridColumns.colDisplayID].columnDBName = "display_id";
				columnInfo[(int) gridColumns.colDisplayID].columnVisible = true;
				columnInfo[(int) gridColumns.colDisplayID].columnDisplayIndex = 21;
				columnInfo[(int) gridColumns.colDisplayID].columnDisplayWidth = 1;
				columnInfo[(int) gridColumns.colDisplayID].columnDisplayWidthPercent = 100;
				columnInfo[(int) gridColumns.colDisplayID].columnLabel = "Dosed By";

								
				// Columns not listed here or below keep the visibility the grid gave them when it
				// was bound.
				grdDoses.Columns["patient_id"].Visible = false;							
				grdDoses.Columns["void"].Visible = false;
				grdDoses.Columns["drug_type"].Visible = false;
				grdDoses.Columns["dose_type"].Visible = false;
				grdDoses.Columns["take_on_date"].Visible = false;
				grdDoses.Columns["dose_number"].Visible = false;
				grdDoses.Columns["empty_bottles_returned"].Visible = false;
				grdDoses.Columns["comment_id"].Visible = false;
				grdDoses.Columns["phase"].Visible = false;
				grdDoses.Columns["transaction_hdr_id"].Visible = false;
				grdDoses.Columns["charged_for_dose"].Visible = false;
				grdDoses.Columns["additional_info"].Visible = false;
				grdDoses.Columns["modified_by"].Visible = false;
				
				// VisibleIndex values 0 to 8 below set the left-to-right order of the nine shown
				// columns, starting with the dose date.
				grdDoses.Columns["dose_date"].Visible = true;
				grdDoses.Columns["dose_date"].Title = "Dose Date";
				grdDoses.Columns["dose_date"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdDoses.Columns["dose_date"].VisibleIndex = 0;
				grdDoses.Columns["dose_date"].Width = 135;
				// "g" is the general date pattern with short time, so a value shows as date plus
				// hours and minutes, without seconds.
				grdDoses.Columns["dose_date"].FormatSpecifier = "g";

				grdDoses.Columns["drug_type_desc"].Visible = true;
				grdDoses.Columns["drug_type_desc"].Title = "Drug Type";
				grdDoses.Columns["drug_type_desc"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdDoses.Columns["drug_type_desc"].VisibleIndex = 1;
				grdDoses.Columns["drug_type_desc"].Width = 90;

				grdDoses.Columns["dose_type_desc"].Visible = true;
				grdDoses.Columns["dose_type_desc"].Title = "Dose Type";
				grdDoses.Columns["dose_type_desc"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdDoses.Columns["dose_type_desc"].VisibleIndex = 2;
				grdDoses.Columns["dose_type_desc"].Width = 90;

				grdDoses.Columns["dose_amount"].Visible = true;
				// The grid title reads "Avg. Amount" here, while the columnInfo label for the same
				// column is "Amount".
				grdDoses.Columns["dose_amount"].Title = "Avg. Amount";
				grdDoses.Columns["dose_amount"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				// "N2" shows two decimals with group separators; for example, 12.5 displays as
				// 12.50.
				grdDoses.Columns["dose_amount"].FormatSpecifier = "N2";
				grdDoses.Columns["dose_amount"].VisibleIndex = 3;
				grdDoses.Columns["dose_amount"].Width = 85;

				grdDoses.Columns["total_doses"].Visible = true;
				grdDoses.Columns["total_doses"].Title = "Total Doses";
				grdDoses.Columns["total_doses"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdDoses.Columns["total_doses"].VisibleIndex = 4;
				grdDoses.Columns["total_doses"].Width = 70;

				grdDoses.Columns["total_takeouts"].Visible = true;
				grdDoses.Columns["total_takeouts"].Title = "T/Os";
				grdDoses.Columns["total_takeouts"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdDoses.Columns["total_takeouts"].VisibleIndex = 5;
				grdDoses.Columns["total_takeouts"].Width = 40;

				grdDoses.Columns["special_takeouts"].Visible = true;
				grdDoses.Columns["special_takeouts"].Title = "STO";
				grdDoses.Columns["special_takeouts"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdDoses.Columns["special_takeouts"].VisibleIndex = 6;
				grdDoses.Columns["special_takeouts"].Width = 40;

				grdDoses.Columns["bottles_returned"].Visible = true;
				grdDoses.Columns["bottles_returned"].Title = "Bottles Returned";
				grdDoses.Columns["bottles_returned"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdDoses.Columns["bottles_returned"].VisibleIndex = 7;
				grdDoses.Columns["bottles_returned"].Width = 100;

				grdDoses.Columns["display_id"].Visible = true;
				grdDoses.Columns["display_id"].Title = "Dosed By";
				grdDoses.Columns["display_id"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				grdDoses.Columns["display_id"].VisibleIndex = 8;
				grdDoses.Columns["display_id"].Width = 100;

				// Ends the batch begun above so that the grid applies all column changes in one
				// pass.
				grdDoses.EndInit();
				
				// Uses the same BindingContext and the same table instance that the grid is bound
				// to, so both share one CurrencyManager and one Position.
				cm = (CurrencyManager) BindingContext[dsDoseRecords.Tables[0]];
				// From here on, moving the position updates the grid selection and currentRowView
				// through cm_PositionChanged.
				cm.PositionChanged += new System.EventHandler(this.cm_PositionChanged);

				// With an empty result nothing is selected and currentRowView stays null, which
				// btnUndo_Click reports as "There is no dose to undo."
				if (this.grdDoses.DataRows.Count > 0)
				{                   
					// SelectionMode is One, so clearing first leaves the row at cm.Position as the
					// only selection.
					grdDoses.SelectedRows.Clear();
					grdDoses.SelectedRows.Add(((Xceed.Grid.Collections.ReadOnlyDataRowList)grdDoses.DataRows)[cm.Position]);

					if (((cm.Position >= 0) && (this.grdDoses.DataRows.Count > 0)) && (cm.Position < grdDoses.DataRows.Count))
					{							
						grdDoses.SelectedRows.Add(((Xceed.Grid.Collections.ReadOnlyDataRowList)grdDoses.DataRows)[cm.Position]); //current selection
					}
																														
					// Position is -1 when the list has no current item; casting cm.Current is only
					// valid for a position of 0 or more.
					if ((cm != null) && (cm.Position >= 0))
					{
						// The rows of a bound DataTable are exposed as DataRowView objects, which
						// is why the cast works.
						this.currentRowView = (DataRowView) cm.Current;
					}
				}
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, strCLASS_METHOD);
				throw ex;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLASS_METHOD, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLASS_METHOD, ex);
			}
		}
		
		/// <summary>
		/// Keeps track of which inventory record gets chosen to be undone.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void cm_PositionChanged(object sender, EventArgs e)
		{
			// Handler for CurrencyManager position moves; it ends the chain of calls, so it shows
			// errors instead of throwing them.
			string strCLass_METHOD = "cm_PositionChanged()";
			
			try
			{
				// Only positions from 0 to Count-1 are used; for example, with 3 rows, position 3
				// or -1 leaves the selection and currentRowView unchanged.
				if (((cm.Position >= 0) && (this.grdDoses.DataRows.Count > 0)) && (cm.Position < grdDoses.DataRows.Count))
				{
					grdDoses.SelectedRows.Clear();
					// The grid's data rows follow the table's order, so index cm.Position selects
					// the same record as cm.Current.
					grdDoses.SelectedRows.Add(((Xceed.Grid.Collections.ReadOnlyDataRowList)grdDoses.DataRows)[cm.Position]);
					this.currentRowView = (DataRowView) cm.Current;
				}
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, strCLass_METHOD);
				// Shows the error to the user and leaves the form open.
				Error.Show(ex);
			}
			catch(SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strCLass_METHOD, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strCLass_METHOD, ex));
			}
		}
		
		/// <summary>
		/// Takes care of undoing that one dose selected in the grid.
		/// </summary>
		/// <returns>void</returns>
		private void Undo()
		{
			// Text for the common comment record and the undo request, built from the reason and
			// the free text.
			string commentText;
			long lTransactionHdrID;
			bool bChargedForDose;
			// Code value of the chosen reason, written to the adjustment journal.
			int adjustmentReasonSelectedValue;
			int _patientCommentID;
			bool validated;
			string strCLass_METHOD = "Undo()";
			
			try
			{
				// Both are reset before the row is read, so a failure part way never leaves an
				// earlier value in them.
				lTransactionHdrID = 0;
				bChargedForDose = false;
				// Overwritten in both branches below; this first assignment has no effect on the
				// result.
				commentText = this.txtComment.Text;

				
				// Build the comment text. If the user has selected a reason and/or they have entered text in the txtComment field then we need to nicely parse out the text to put in the common_comment table
				if (((this.cboAdjustmentReason.SelectedIndex > 0) || (this.txtComment.Text.Length > 0)))
				{  
					// Starts from the combo's display text, which may be blank when the selected
					// item has no text.
					commentText = this.cboAdjustmentReason.Text;
					// The separator is added only when both parts have text. For example, reason
					// "Spilled" and comment "vomited" give "Spilled - vomited"; a blank reason
					// with comment "vomited" gives just "vomited".
					if (this.txtComment.Text.Length > 0 && this.cboAdjustmentReason.Text.Trim().Length > 0)
					{
						commentText = commentText + " - ";
					}
					
					commentText = commentText + this.txtComment.Text;
					
				}
				else
				{
					// No reason chosen (SelectedIndex 0 or -1) and no text, so an empty comment is
					// sent.
					commentText = "";
				}
				
				// flag to determine whether or not a 2nd person should be required to validate
				validated = (_validatedByUserID > 0);
				

				// get current patient
				int currentPatientId = this.MainSDIForm.CurrentPatientID;
				
				// The comment is inserted before the undo is tried, so it exists even if the undo
				// later fails; the other arguments are passed to the procedure exactly as written.
				NetSqlParameterCollection outputParameters =
					Task.Run(() =>
						RemoteDataAccessServiceWrapper.GetOutputParameterValues(
							"common_insert_comment_p",
							10,
							currentPatientId,
							commentText,
							((App)this.MainSDIForm.appObject).UserID,
							DateTime.Now,
							0,
							((App)this.MainSDIForm.appObject).UserID
						)
					).Result;

				// The new comment's id comes back as an output parameter and is later linked to
				// the journal entry.
				int iCommentID = Convert.ToInt32(outputParameters["@comment_id"].Value);
				// Reads the transaction header id by column position; the Int32 result is widened
				// to long for the DTO.
				lTransactionHdrID = Convert.ToInt32(this.currentRowView[(int) gridColumns.colTransactionHdrID].ToString());
				
				// Only the exact text "1" counts as charged; any other value, including DBNull,
				// leaves the flag false.
				if (this.currentRowView[(int) gridColumns.colChargedForDose].ToString() == "1")
				{
					bChargedForDose = true;
				}
				else
				{
					bChargedForDose = false;
				}

				// The wait cursor covers the blocking service calls below; the finally block
				// resets it even if one of them throws.
				this.Cursor = Cursors.WaitCursor;

				UndoDoseDTO undoDoseRequestObject = new UndoDoseDTO();
				// The header id identifies which dose transaction the service reverses.
				undoDoseRequestObject.lUndoDoseTransactionHdrId = lTransactionHdrID;
				undoDoseRequestObject.sCommentText = commentText;
				undoDoseRequestObject.bChargedForDose = bChargedForDose;
				undoDoseRequestObject.user_id = ((App)this.MainSDIForm.appObject).UserID;
				undoDoseRequestObject.workstation_id = ((App)this.MainSDIForm.appObject).MachineName;		
				undoDoseRequestObject.site_id = ((App)this.MainSDIForm.appObject).SiteID;
				undoDoseRequestObject.patient_id = this.MainSDIForm.CurrentPatientID;
				// PaymentInfo and the payment method are passed through exactly as Display
				// received them.
				undoDoseRequestObject.paymentInfo = this.paymentInfo;
				undoDoseRequestObject.iPaymentMethod = this.iPaymentMethod;
				// The service call that follows returns 0 for success; the journal insert, the
				// success message and the header refreshes all depend on that value.
				undoDoseRequestObject.bUseChargeMode = ((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("UseChargeMode");

                //Undose the dose
			    int retVal = Task.Run(() => DoseServiceWrapper.UndoDoseSP(undoDoseRequestObject)).Result;

				#region Record the undo_dose reason
				// SelectedValue is converted to Int32; a null value converts to 0.
				adjustmentReasonSelectedValue = Convert.ToInt32(this.cboAdjustmentReason.SelectedValue);
				// Links the journal entry to the comment that was inserted above.
				_patientCommentID = iCommentID;
				
				//Insert an ADJUSTMENT journal entry that references both the common_comment and common_code
				if (retVal == 0)
			    using (var dsAdjustmentJournal = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("adjustment_journal_insert_p", false,
					3, currentPatientId, lTransactionHdrID, 0, 
					adjustmentReasonSelectedValue, _patientCommentID, ((App)this.MainSDIForm.appObject).UserID.ToString(), validated, _validatedByUserID, 0)).Result)
			    {
				}
				#endregion
				
				// Reset before the message box so the user does not see a busy cursor while
				// reading it.
				this.Cursor = Cursors.Default;
				
				// Same success test as the journal insert, so a failed undo gets neither a journal
				// row nor header updates.
				if (retVal == 0)
				{	
					// After this message the main form is told that inventory has changed.
					MessageBox.Show("The Dose has been removed.", "Undo Dose", MessageBoxButtons.OK, MessageBoxIcon.Information);
					// update inventory in the header
					MainSDIForm.OnInventoryChanged();

					// Clears the main form's open bottle collection, since the undone dose may
					// have drawn from it.
					MainSDIForm.openBottleCollection.Clear();

					// update payments in the header
					if (bChargedForDose)
					{
						// because there is a small chance we created a new payment when we inserted that dose, let's update the hdr now
						MainSDIForm.OnPaymentInfoChanged();
					}
				}
				else
				{
					// The form still closes after this message, and ButtonPressed is already OK
					// from btnUndo_Click.
					MessageBox.Show("There was a problem undoing the dose. Please try again.", "Undo Dose", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
                // Closing ends the ShowDialog call in Display, which then returns ButtonPressed.
                Close();
			}
			catch(TortaraException ex)
			{
				// Errors from here reach btnUndo_Click, which displays them.
				ex.CallStack.Push(CLASS_NAME, strCLass_METHOD);
				throw ex;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLass_METHOD, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLass_METHOD, ex);
			}
			finally
			{
				// Runs on every path, including exceptions, so the cursor is never left as the
				// wait cursor.
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Builds a new PaymentInfo and copies each listed property from the argument; a null
		/// argument throws a NullReferenceException, which the catch for Exception wraps.
		/// </summary>
		private PaymentInfo ToWebAPIPaymentInfo(PaymentInfo paymentInfo)
		{
			// The name recorded for errors here differs from the method's own name.
			string sCLASS_METHOD = "ToSerializablePaymentInfo";
			try
			{
				return new PaymentInfo
				{
					change_counter = paymentInfo.change_counter,
					charge_day_id = paymentInfo.charge_day_id,
					charge_option_id = paymentInfo.charge_option_id,
					charge_per_day = paymentInfo.charge_per_day,
					current_balance = paymentInfo.current_balance,
					current_deposit_balance = paymentInfo.current_deposit_balance,
					current_ins_balance = paymentInfo.current_ins_balance,
					dsm_diagnostic_code_id = paymentInfo.dsm_diagnostic_code_id,
					EligibilityCode = paymentInfo.EligibilityCode,
					insurance_charge_day_id = paymentInfo.insurance_charge_day_id,
					insurance_charge_option_id = paymentInfo.insurance_charge_option_id,
					insurance_charge_per_day = paymentInfo.insurance_charge_per_day,
					insurance_company_id = paymentInfo.insurance_company_id,
					insurance_monthly_charge_day = paymentInfo.insurance_monthly_charge_day,
					LockBalancesOverMax = paymentInfo.LockBalancesOverMax,
					MaxBalanceAllowed = paymentInfo.MaxBalanceAllowed,
					modified_by = paymentInfo.modified_by,
					monthly_charge_day = paymentInfo.monthly_charge_day,
					OverrideBalanceLocking = paymentInfo.OverrideBalanceLocking,
					patient_id = paymentInfo.patient_id,
					payer_id = paymentInfo.payer_id,
					PaymentData = paymentInfo.PaymentData,
					PaymentStatusTypeID = paymentInfo.PaymentStatusTypeID,
					payment_option_id = paymentInfo.payment_option_id,
					payment_type_id = paymentInfo.payment_type_id,
					picture_file_name = paymentInfo.picture_file_name,
					program_code_id = paymentInfo.program_code_id,
					ThirdPartyRenderingProvider = paymentInfo.ThirdPartyRenderingProvider,
					ThirdPartyRenderingProviderName = paymentInfo.ThirdPartyRenderingProviderName,
					TodaysPayments = paymentInfo.TodaysPayments
				};
			}
			catch(Tortara.Framework.ExceptionManagement.TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, sCLASS_METHOD);
				throw ex;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, sCLASS_METHOD, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, sCLASS_METHOD, ex);
			}
		}
        
		/// <summary>
		/// Handles the event raised when when the form's undo button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnUndo_Click(object sender, EventArgs e)
		{
			// Entry point for an undo. It ends the chain of calls, so exceptions from validateUndo
			// and Undo are shown here rather than rethrown.
			string strCLass_METHOD = "btnUndo_Click()";
			
			try
			{	
				// Null means no row was ever current, for example when the patient has no undoable
				// doses.
				if (this.currentRowView == null)
				{
					MessageBox.Show("There is no dose to undo.", "Undo Dose", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else if (this.validateUndo())
				{
					// Set before Undo runs, so Display returns OK even if the service reports a
					// failure or Undo throws.
					ButtonPressed = DialogResult.OK;

					this.Undo();
				}
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, strCLass_METHOD);
				Error.Show(ex);
			}
			catch(SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strCLass_METHOD, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strCLass_METHOD, ex));
			}
		}
		
		/// <summary>
		/// Ensures all the required fields in the comment group box have been filled out or are valid - including validation.
		/// </summary>
		/// <returns></returns>
		private bool validateUndo()	
		{
			// Returns false and shows feedback when required fields are blank or second-user
			// approval is not granted.
			string strCLass_METHOD = "validateUndo";
			
			try
			{
				// True when at least one required control in the comments group is left blank.
				bool blnInvalidControls = false;
				// Clear all labels' forecolors
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.grpComments, Color.Empty);
				// Reset the required legend label to hidden
				this.lblRequired.Visible = false;
				// Reset any labels which have required fields and have been left blank
				blnInvalidControls = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.grpComments, Color.Firebrick);
				// Show the required legend to hidden
				this.lblRequired.Visible = blnInvalidControls;
				
				// Stops before any approval dialog, so a second user is never asked to approve an
				// incomplete request.
				if (blnInvalidControls)
				{
					MessageBox.Show("One or more fields are required.  Please fill in the required fields and " +
						"Save again.","Validation Failed!");

					return false;
				}
				
				// Approval is needed only when this preference is on; otherwise validation passes
				// once the required fields are filled.
				if (((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("RequireValidationForDoseUndo") == true)
				{
					// The numeric arguments are passed as given, and the dose's transaction header
					// id, read by column position, is the last argument.
					using (Solsalio.Common.Forms.BaseValidationForm baseValidationForm = new Solsalio.Common.Forms.BaseValidationForm("Validate Undo Dose",
						false, ((App)this.MainSDIForm.appObject).UserID, ((App)this.MainSDIForm.appObject).UserDisplayID,
						18,
						"Please have a second user validate this undo dose transaction.",
						this.MainSDIForm.Server, (App)this.MainSDIForm.appObject,
						6, Convert.ToInt32(this.currentRowView[(int) gridColumns.colTransactionHdrID])))
					{
						// Holds how the approval dialog was closed.
						DialogResult drRes;

						// Blocks until the second user finishes or cancels.
						drRes = baseValidationForm.ShowDialog();
						Tortara.Framework.Remote.Shared.Enumerators.ValidationResults enumValidationResult = baseValidationForm.validationResult;
						// Stored even when approval fails, but Undo runs only after an approved
						// result.
						_validatedByUserID = baseValidationForm.ValidatedUserID;

						//if user decided to cancel the validation process or if no one validated on the server-side, then don't proceed with the undo
						if ((drRes != DialogResult.OK) || (enumValidationResult != Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Approved))
						{
							// Both an OK close and an Approved result are needed; for example, OK
							// with any other result still blocks the undo.
							return false;
						}
						else
						{
							return true;
						}
					}
				}
				else
				{
					// No second user is needed, so _validatedByUserID keeps its current value, 0
					// unless set earlier.
					return true;
				}
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, strCLass_METHOD);
				throw ex;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLass_METHOD, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLass_METHOD, ex);
			}
		}
		
		/// <summary>ButtonPressed contains the button that last closed the form.</summary>
		public DialogResult ButtonPressed
		{ 
			// Read by Display after ShowDialog returns, and set by btnUndo_Click and
			// btnClose_Click.
			get{ return drButtonPressed;}
			set{ drButtonPressed = value;}
		}
		

		/// <summary>
		/// Handles the event raised when when the form's close button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose_Click(object sender, EventArgs e)
		{
			// Sets ButtonPressed to Cancel and closes the form without changing any dose.
			string strCLass_METHOD = "btnClose_Click()";
			
			try
			{	
				// Must be set before Close so that Display returns Cancel.
				ButtonPressed = DialogResult.Cancel;
				this.Close();
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, strCLass_METHOD);
				Error.Show(ex);
			}
			catch(SqlException ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strCLass_METHOD, ex));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strCLass_METHOD, ex));
			}
		}
		
		/// <summary>
		/// Loads the combos with their respective CodeTables
		/// </summary>
		private void LoadListsAndCombos()
		{
			// Binds the reason combo from the application's code tables; the numeric argument is
			// passed as given.
			string strCLASS_METHOD = "LoadListsAndCombos()";
			try
			{

				//adjustment reason combo
				Tortara.Framework.Common.Forms.CodeTableExtensions.BindComboBox(((App)this.MainSDIForm.appObject).CodeTables, new CodeTableItemCollection(), this.cboAdjustmentReason, 145, !((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("RequireUndoDoseReason"), false);
				// Starts with no reason selected, so Undo sees SelectedIndex -1 until the user
				// picks one.
				this.cboAdjustmentReason.SelectedIndex = -1;
				
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, strCLASS_METHOD);
				throw ex;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLASS_METHOD, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, strCLASS_METHOD, ex);
			}
		}

		/// <summary>
		/// Handles the event raised when the form is first loaded.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UndoDose_Load(object sender, System.EventArgs e)
		{
		  
		}
		#region Windows Form Code Generated
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					// Frees the designer's component container, which is created in
					// InitializeComponent.
					components.Dispose();
				}
			}
			// Lets the base Form release its own handles and child controls.
			base.Dispose( disposing );
		}
		#endregion

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UndoDose));
			this.grpTodaysDoses = new Tortara.Framework.Controls.NGroupBox();
			this.grdDoses = new Tortara.Framework.Controls.NGrid();
			this.dataRowTemplate1 = new Xceed.Grid.DataRow();
			this.groupByRow1 = new Xceed.Grid.GroupByRow();
			this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
			this.btnUndo = new Tortara.Framework.Controls.NButton();
			this.btnClose = new Tortara.Framework.Controls.NButton();
			this.lblRequired = new Tortara.Framework.Controls.NLabel();
			this.grpComments = new Tortara.Framework.Controls.NGroupBox();
			this.cboAdjustmentReason = new Tortara.Framework.Controls.NStandardCombo();
			this.lblReason = new Tortara.Framework.Controls.NLabel();
			this.lblComment = new Tortara.Framework.Controls.NLabel();
			this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
			this.grpTodaysDoses.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDoses)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			this.grpComments.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpTodaysDoses
			// 
			this.grpTodaysDoses.AssociatedLabel = null;
			this.grpTodaysDoses.CanGrowHorizontally = false;
			this.grpTodaysDoses.CanGrowVertically = false;
			this.grpTodaysDoses.Controls.Add(this.grdDoses);
			this.grpTodaysDoses.FixedHeight = 0;
			this.grpTodaysDoses.FixedWidth = 0;
			this.grpTodaysDoses.HeightFactor = 1;
			this.grpTodaysDoses.Location = new System.Drawing.Point(12, 5);
			this.grpTodaysDoses.Name = "grpTodaysDoses";
			this.grpTodaysDoses.Required = false;
			this.grpTodaysDoses.Size = new System.Drawing.Size(732, 98);
			this.grpTodaysDoses.TabIndex = 0;
			this.grpTodaysDoses.TabStop = false;
			this.grpTodaysDoses.Text = "Today\'s Dose(s)";
			this.grpTodaysDoses.WidthFactor = 1;
			// 
			// grdDoses
			// 
			this.grdDoses.AllowCellNavigation = false;
			this.grdDoses.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.grdDoses.DataRowTemplate = this.dataRowTemplate1;
			this.grdDoses.FixedColumnSplitter.Visible = false;
			this.grdDoses.FixedHeaderRows.Add(this.groupByRow1);
			this.grdDoses.FixedHeaderRows.Add(this.columnManagerRow1);
			this.grdDoses.Location = new System.Drawing.Point(7, 20);
			this.grdDoses.Name = "grdDoses";
			this.grdDoses.ReadOnly = true;
			this.grdDoses.RowSelectorPane.Visible = false;
			this.grdDoses.ScrollBars = Xceed.Grid.GridScrollBars.Both;
			this.grdDoses.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.grdDoses.Size = new System.Drawing.Size(718, 73);
			this.grdDoses.TabIndex = 0;
			// 
			// btnUndo
			// 
			this.btnUndo.AssociatedLabel = null;
			this.btnUndo.AssociatedMenuName = null;
			this.btnUndo.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OkButton;
			this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUndo.Location = new System.Drawing.Point(588, 226);
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.Required = false;
			this.btnUndo.Size = new System.Drawing.Size(75, 23);
			this.btnUndo.TabIndex = 4;
			this.btnUndo.Text = "&Undo";
			this.btnUndo.UseVisualStyleBackColor = true;
			this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CancelButton;
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(669, 226);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblRequired
			// 
			this.lblRequired.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.IsDataLabel = false;
			this.lblRequired.Location = new System.Drawing.Point(16, 231);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(64, 13);
			this.lblRequired.TabIndex = 10;
			this.lblRequired.Text = "* Required";
			this.lblRequired.Visible = false;
			// 
			// grpComments
			// 
			this.grpComments.AssociatedLabel = null;
			this.grpComments.CanGrowHorizontally = false;
			this.grpComments.CanGrowVertically = false;
			this.grpComments.Controls.Add(this.cboAdjustmentReason);
			this.grpComments.Controls.Add(this.lblReason);
			this.grpComments.Controls.Add(this.lblComment);
			this.grpComments.Controls.Add(this.txtComment);
			this.grpComments.FixedHeight = 0;
			this.grpComments.FixedWidth = 0;
			this.grpComments.HeightFactor = 1;
			this.grpComments.Location = new System.Drawing.Point(12, 104);
			this.grpComments.Name = "grpComments";
			this.grpComments.Required = false;
			this.grpComments.Size = new System.Drawing.Size(732, 116);
			this.grpComments.TabIndex = 1;
			this.grpComments.TabStop = false;
			this.grpComments.WidthFactor = 1;
			// 
			// cboAdjustmentReason
			// 
			this.cboAdjustmentReason.AssociatedLabel = this.lblReason;
			this.cboAdjustmentReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAdjustmentReason.FormattingEnabled = true;
			this.cboAdjustmentReason.IsDirty = false;
			this.cboAdjustmentReason.Location = new System.Drawing.Point(71, 20);
			this.cboAdjustmentReason.Name = "cboAdjustmentReason";
			this.cboAdjustmentReason.Required = true;
			this.cboAdjustmentReason.Size = new System.Drawing.Size(654, 21);
			this.cboAdjustmentReason.TabIndex = 2;
			// 
			// lblReason
			// 
			this.lblReason.AssociatedLabel = null;
			this.lblReason.IsDataLabel = false;
			this.lblReason.Location = new System.Drawing.Point(9, 23);
			this.lblReason.Name = "lblReason";
			this.lblReason.Required = false;
			this.lblReason.Size = new System.Drawing.Size(56, 13);
			this.lblReason.TabIndex = 11;
			this.lblReason.Text = "Reason:";
			// 
			// lblComment
			// 
			this.lblComment.AssociatedLabel = null;
			this.lblComment.IsDataLabel = false;
			this.lblComment.Location = new System.Drawing.Point(9, 58);
			this.lblComment.Name = "lblComment";
			this.lblComment.Required = false;
			this.lblComment.Size = new System.Drawing.Size(56, 13);
			this.lblComment.TabIndex = 10;
			this.lblComment.Text = "Comment:";
			// 
			// txtComment
			// 
			this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtComment.AssociatedLabel = this.lblComment;
			this.txtComment.HiddenText = "";
			this.txtComment.IsDirty = false;
			this.txtComment.Location = new System.Drawing.Point(71, 58);
			this.txtComment.Name = "txtComment";
			this.txtComment.Required = false;
			this.txtComment.ShowCutCopyPasteContextMenu = false;
			this.txtComment.Size = new System.Drawing.Size(654, 52);
			this.txtComment.TabIndex = 3;
			this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MixedCase;
			this.txtComment.UnderlineYOffset = 0;
			// 
			// UndoDose
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(751, 255);
			this.Controls.Add(this.grpComments);
			this.Controls.Add(this.lblRequired);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnUndo);
			this.Controls.Add(this.grpTodaysDoses);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UndoDose";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Undo Dose";
			this.ControlBox = false;
			this.Load += new System.EventHandler(this.UndoDose_Load);
			this.grpTodaysDoses.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdDoses)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
			this.grpComments.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	} //end of class
}	//end of namespace

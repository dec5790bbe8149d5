/*
 * Edits the absence records of the current patient: a grid of rows loaded by stored procedure for
 * that patient, with a date picker and a reason box bound to the selected row. InitForm describes
 * six columns to the base form, giving for each its database name, bound control, stored procedure
 * parameter and position in the save and delete parameter lists. Display, or SearchDisplay when it
 * does not refresh, runs InitForm, then RetrieveData with the patient id, then InitGrid.
 * ValidateDetails adds a duplicate-date check for new rows on top of the base checks, and the New
 * and Edit overrides set focus and lock the date after the base handler runs. Framework-called
 * methods rethrow wrapped TortaraExceptions, while button and search handlers show the error
 * instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using PureComponents.NicePanel;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;

namespace Solsalio.Client
{
	/// <summary>
	/// Maintains the absent dates of the current patient. Inherits from BaseNewEditForm.
	/// </summary>
	public class AbsentPatients : BaseNewEditForm, ISolsalioForm
	{
		/// <summary>
		/// Date picker bound to absent_date; ValidateDetails reads its Value, RefreshScreen and
		/// InitForm clear it, and btnEdit_Click makes it read-only.
		/// </summary>
		private NJanusCalendar dteAbsentDate;
		private NLabel lblAbsentDate;
		private NLabel lblReason;
		/// <summary>
		/// Reason box bound to the reason column, sent as a VarChar parameter of size 100 and
		/// emptied by RefreshScreen.
		/// </summary>
		private NSimpleTextBox txtReason;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Class part of the entry pushed onto a TortaraException call stack, or passed when one is
		/// created, in every catch block below.
		/// </summary>
		private string CLASS_NAME= "AbsentPatients";

		/// <summary>
		/// Members serve as indexes into columnInfo, so colID is slot 0 and colChangeCtr slot 5;
		/// the six members match gridColumnCount, and reordering them moves every setting to a
		/// different slot.
		/// </summary>
		private enum gridColumns
		{
			colID,
			colAbsentDate,
			colPatientID,
			colReason,
			colModifiedBy,
			colChangeCtr,
		}

		public AbsentPatients()
		{
			InitializeComponent();
		}

 
		/// <summary>
		/// The designer container is released only on an explicit dispose; the base form then
		/// releases its own resources in both cases.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Validate screen before saving changes.  Overides ValidateDetails() and also rejects a new record
		/// whose absent date already exists.
		/// </summary>
		/// <returns>Is Valid (bool)</returns>
		protected override bool ValidateDetails()
		{
			const string METHOD_NAME = "ValidateDetails()";
			try
			{
				// Base validation runs first; if it fails, the duplicate-date check is skipped and
				// false is returned.
				if (base.ValidateDetails())
				{
					// Only new rows are checked, since btnEdit_Click makes the date read-only and
					// an edited row cannot move to another date through the picker.
					if (base.currentMode == modes.newMode)
					{
						// The filter turns each absent_date into a string and matches rows that
						// begin with the picker's short date string, so a stored time part after
						// the date still counts as the same day. The date text is concatenated
						// straight into the filter expression.
						string filterString = "convert(absent_date, 'System.String') LIKE '" + dteAbsentDate.Value.ToShortDateString() + "*'";

						// Searches the first table of dataSet, the one filled by RetrieveData with
						// the current patient's id, so only rows already loaded into the grid are
						// compared.
						if (dataSet.Tables[0].Select(filterString).Length > 0)
						{
							MessageBox.Show ("There is already a record with this absent date.  "
								+ "Please EDIT that record instead of creating a new record.", "Validation Failed!");
							return false;
						}//end if.
						
					}//end if
					return true;
				}//end if.
				else
				{
					return false;
				}//end else.
			}
			catch (TortaraException exc)
			{
				// Adds this method to the exception's call stack and passes the same exception on
				// to the caller.
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(Microsoft.Data.SqlClient.SqlException exc)
			{
				// Database errors and any other exception are wrapped in a TortaraException with
				// an empty message and this class and method as the origin.
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);
			}
			catch(System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);		
			}
		}
		/// <summary>
		/// Initializes form.  Assigns DBParameter values, names of Child Screen procedures, values of Grid Columns
		/// and several AutoLoading properties.  
		/// </summary>
		protected override void InitForm()
		{
			const string METHOD_NAME = "InitForm()";
			try
			{
				// Clears the picker so a new session starts with no date shown, instead of the
				// designer's 1800-01-01 value.
				dteAbsentDate.IsNullDate = true;
				groupByRow1.Visible = false;
				IsPatientAware = true; //Patient-Aware Form
				
				// Insert and update share one save procedure, so it must handle both; the id and
				// change_ctr parameters below are InputOutput.
				commandObjects.cmdSelectProc = "absent_patients_retrieve_p"; //'Stored procedure used to open Detail screen
				commandObjects.cmdInsertProc = "absent_patients_save_p";
				commandObjects.cmdUpdateProc = "absent_patients_save_p";
				commandObjects.cmdDeleteProc = "absent_patients_delete_p";

				//'==============>>>IMPORTANT!!!, Number of columns not including those required for Child Screens
				gridColumnCount = 6 ;
				//'=======================================
				//' Order of grcColumns is IMPORTANT!!!
				
				//' columnDBName - Stored Procedure Parameter Name
				//' columnPrimaryKey - Is Primary Key?
				//' columnDisplayIndex - Display position of column
				//' columnDisplayWidth - Actual display width of column
				//' columnDisplayWidthPercent - Relative Percent display width of column
				//' columnLabel - Label of Column
				//' columnVisible - Is Column Visible?
				//' bindableControl - Control bound to the column
				//' bindableProperty - Property of the bound control
				//' DBParameter
				//' Parameter Direction
				//' parameterSize
				//' parameterType
				//' columnSaveIndex - Order of Stored Procedure Parameter in Save Stored Procedure Parameter List
				//' columnDeleteIndex - Order of Stored Procedure Parameter in Delete Stored Procedure Parameter List
				
				columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];
				
				// Hidden, auto-increment primary key. Its save index of 6 puts @id last in the
				// save list, and its delete index of 1 puts it first in the delete list.
				columnInfo[(int) gridColumns.colID].columnDBName = "id";
				columnInfo[(int) gridColumns.colID].columnPrimaryKey = true;
				columnInfo[(int) gridColumns.colID].columnAutoIncrement = true;
				columnInfo[(int) gridColumns.colID].columnDisplayIndex = (int) gridColumns.colID;
				columnInfo[(int) gridColumns.colID].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colID].columnLabel = "ID";
				columnInfo[(int) gridColumns.colID].columnVisible = false;
				columnInfo[(int) gridColumns.colID].bindableControl = null;
				columnInfo[(int) gridColumns.colID].bindableProperty = "";
				columnInfo[(int) gridColumns.colID].bindableDBParameter = "@id";
				columnInfo[(int) gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int) gridColumns.colID].parameterSize = 0;
				columnInfo[(int) gridColumns.colID].parameterType = SqlDbType.Int;
				// Save order is absent_date 1, patient_id 2, reason 3, modified_by 4, change_ctr
				// 5, id 6; delete order is id 1, modified_by 2, and the other four columns have
				// delete index 0.
				columnInfo[(int) gridColumns.colID].columnSaveIndex = 6;
				columnInfo[(int) gridColumns.colID].columnDeleteIndex = 1;
				
				columnInfo[(int) gridColumns.colAbsentDate].columnDBName = "absent_date";
				columnInfo[(int) gridColumns.colAbsentDate].columnPrimaryKey = false;
				columnInfo[(int) gridColumns.colAbsentDate].columnDisplayIndex = (int) gridColumns.colAbsentDate;
				columnInfo[(int) gridColumns.colAbsentDate].columnDisplayWidth = 0;
				columnInfo[(int) gridColumns.colAbsentDate].columnDisplayWidthPercent = 0;
				columnInfo[(int) gridColumns.colAbsentDate].columnLabel = "Absent Date";
				columnInfo[(int) gridColumns.colAbsentDate].columnVisible = true;
				// The picker is bound through BindableValue, not Value, while both text boxes bind
				// through Text.
				columnInfo[(int) gridColumns.colAbsentDate].bindableControl = dteAbsentDate;
				columnInfo[(int) gridColumns.colAbsentDate].bindableProperty = "BindableValue";
				columnInfo[(int) gridColumns.colAbsentDate].bindableDBParameter = "@absent_date";
				columnInfo[(int) gridColumns.colAbsentDate].parameterDirection = ParameterDirection.Input;
				columnInfo[(int) gridColumns.colAbsentDate].parameterSize = 0;
				columnInfo[(int) gridColumns.colAbsentDate].parameterType = SqlDbType.DateTime;
				columnInfo[(int) gridColumns.colAbsentDate].columnSaveIndex = 1;
				columnInfo[(int) gridColumns.colAbsentDate].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colPatientID].columnDBName = "patient_id";
				columnInfo[(int)gridColumns.colPatientID].columnPrimaryKey = false;
				// Hidden columns use display index 0, the same as colID; the visible date and
				// reason columns are at 1 and 2.
				columnInfo[(int)gridColumns.colPatientID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colPatientID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colPatientID].columnLabel = "Patient ID";
				columnInfo[(int)gridColumns.colPatientID].columnVisible = false;
				// The patient id is taken from the base form's txtBasePatientID, so saved rows go
				// to whichever patient the base form currently holds.
				columnInfo[(int)gridColumns.colPatientID].bindableControl = txtBasePatientID;
				columnInfo[(int)gridColumns.colPatientID].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colPatientID].bindableDBParameter = "@patient_id";
				columnInfo[(int)gridColumns.colPatientID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colPatientID].parameterSize = 0;
				columnInfo[(int)gridColumns.colPatientID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colPatientID].columnSaveIndex = 2;
				columnInfo[(int)gridColumns.colPatientID].columnDeleteIndex = 0;
				
				columnInfo[(int) gridColumns.colReason].columnDBName = "reason";
				columnInfo[(int) gridColumns.colReason].columnPrimaryKey = false;
				columnInfo[(int) gridColumns.colReason].columnDisplayIndex = 2;
				columnInfo[(int) gridColumns.colReason].columnDisplayWidth = 0;
				// Reason is the only column given a relative width, so it receives the full 100
				// percent share of the grid.
				columnInfo[(int) gridColumns.colReason].columnDisplayWidthPercent = 100;
				columnInfo[(int) gridColumns.colReason].columnLabel = "Reason";
				columnInfo[(int) gridColumns.colReason].columnVisible = true;
				columnInfo[(int) gridColumns.colReason].bindableControl = txtReason;
				columnInfo[(int) gridColumns.colReason].bindableProperty = "Text";
				columnInfo[(int) gridColumns.colReason].bindableDBParameter = "@reason";
				columnInfo[(int) gridColumns.colReason].parameterDirection = ParameterDirection.Input;
				columnInfo[(int) gridColumns.colReason].parameterSize = 100;
				columnInfo[(int) gridColumns.colReason].parameterType = SqlDbType.VarChar;
				columnInfo[(int) gridColumns.colReason].columnSaveIndex = 3;
				columnInfo[(int) gridColumns.colReason].columnDeleteIndex = 0;
				
				columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "Modified By";
				columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
				// The user id from the base form's txtBaseUserID is sent as @modified_by on both
				// save and delete.
				columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
				columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 0;
				columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 4;
				columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 2;
				
				columnInfo[(int)gridColumns.colChangeCtr].columnDBName = "change_ctr";
				columnInfo[(int)gridColumns.colChangeCtr].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colChangeCtr].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colChangeCtr].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colChangeCtr].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colChangeCtr].columnLabel = "Change Ctr";
				columnInfo[(int)gridColumns.colChangeCtr].columnVisible = false;
				columnInfo[(int)gridColumns.colChangeCtr].bindableControl = null;
				columnInfo[(int)gridColumns.colChangeCtr].bindableProperty = "";
				columnInfo[(int)gridColumns.colChangeCtr].bindableDBParameter = "@change_ctr";
				// Not bound to any control; as InputOutput the save procedure can return a new
				// counter value into the row.
				columnInfo[(int)gridColumns.colChangeCtr].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colChangeCtr].parameterSize = 0;
				columnInfo[(int)gridColumns.colChangeCtr].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colChangeCtr].columnSaveIndex = 5;
				columnInfo[(int)gridColumns.colChangeCtr].columnDeleteIndex = 0;
				
				columnInfo[(int)gridColumns.colChangeCtr].columnSpecialType = 1;

				// New rows start with a counter value of "0".
				columnInfo[(int)gridColumns.colChangeCtr].columnDefaultValue = "0";

				// Runs last, after all six columnInfo entries are filled in, so the base form sees
				// the complete column set.
				base.InitForm();
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(Microsoft.Data.SqlClient.SqlException exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);
			}
			catch(System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);		
			}
		}

		/// <summary>
		/// Displays Form.  Calls InitForm(), RetrieveData and InitGrid().
		/// Overloaded.
		/// </summary>
		/// <param name="arguments">(string[])</param>
		public override void Display(params string[] arguments)
		{
			const string METHOD_NAME = "Display()";
			try
			{
				// The main panel stays hidden while loading; the finally block shows it again even
				// when a step throws.
				pnlMain.Visible = false;
				//' You cannot assign PatientID if form isn't visible yet

				base.Show();
				this.InitForm();
				// The only argument is PatientID, matching the retrieve procedure; the arguments
				// passed to Display are not used.
				base.RetrieveData(new object[] {PatientID});
				// The grid is built after the data is retrieved, so it is built from the loaded
				// rows.
				base.InitGrid();
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(Microsoft.Data.SqlClient.SqlException exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);
			}
			catch(System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);		
			}
			finally
			{
				pnlMain.Visible = true;
			}	//End Try		
		}
		/// <summary>
		/// Displays Form.  Calls InitForm(), RetrieveData and InitGrid().
		/// </summary>
		/// <param name="arguments">(object)</param>
		public override void Display(params object[] arguments)
		{
			// Same sequence as the string[] overload. SearchDisplay reaches this overload because
			// it passes an object[].
			const string METHOD_NAME = "Display()";
			try
			{
				pnlMain.Visible = false;
				//' You cannot assign PatientID if form isn't visible yet

				base.Show();
				this.InitForm();
				base.RetrieveData(new object[] {PatientID});
				base.InitGrid();
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(Microsoft.Data.SqlClient.SqlException exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);
			}
			catch(System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);		
			}
			finally
			{
				pnlMain.Visible = true;
			}	//End Try					
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.dteAbsentDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblAbsentDate = new Tortara.Framework.Controls.NLabel();
            this.lblReason = new Tortara.Framework.Controls.NLabel();
            this.txtReason = new Tortara.Framework.Controls.NSimpleTextBox();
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
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 353);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 345);
            // 
            // grdDetails
            //
			this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 321);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.txtReason);
			this.pnlDetails.Controls.Add(this.lblReason);
			this.pnlDetails.Controls.Add(this.lblAbsentDate);
			this.pnlDetails.Controls.Add(this.dteAbsentDate);
			this.pnlDetails.Location = new System.Drawing.Point(8, 393);
			this.pnlDetails.Size = new System.Drawing.Size(768, 57);
			// 
			// dteAbsentDate
			// 
			this.dteAbsentDate.AssociatedLabel = this.lblAbsentDate;
			// 
			// dteAbsentDate.DropDownCalendar
			// 
			this.dteAbsentDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteAbsentDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteAbsentDate.DropDownCalendar.Name = "";
			this.dteAbsentDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteAbsentDate.DropDownCalendar.TabIndex = 0;
			this.dteAbsentDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
			this.dteAbsentDate.IsDirty = false;
			this.dteAbsentDate.Location = new System.Drawing.Point(100, 10);
			this.dteAbsentDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteAbsentDate.Name = "dteAbsentDate";
			this.dteAbsentDate.Nullable = true;
			this.dteAbsentDate.NullButtonText = "Clear";
			this.dteAbsentDate.Required = true;
			this.dteAbsentDate.ShowNullButton = true;
			this.dteAbsentDate.Size = new System.Drawing.Size(84, 20);
			this.dteAbsentDate.TabIndex = 8;
			this.dteAbsentDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			// 
			// lblAbsentDate
			// 
			this.lblAbsentDate.AssociatedLabel = null;
			this.lblAbsentDate.AutoSize = true;
			this.lblAbsentDate.Location = new System.Drawing.Point(19, 13);
			this.lblAbsentDate.Name = "lblAbsentDate";
			this.lblAbsentDate.Required = false;
			this.lblAbsentDate.Size = new System.Drawing.Size(69, 13);
			this.lblAbsentDate.TabIndex = 9;
			this.lblAbsentDate.Text = "Absent Date:";
			// 
			// lblReason
			// 
			this.lblReason.AssociatedLabel = null;
			this.lblReason.AutoSize = true;
			this.lblReason.Location = new System.Drawing.Point(224, 13);
			this.lblReason.Name = "lblReason";
			this.lblReason.Required = false;
			this.lblReason.Size = new System.Drawing.Size(47, 13);
			this.lblReason.TabIndex = 10;
			this.lblReason.Text = "Reason:";
			// 
			// txtReason
			// 
			this.txtReason.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtReason.AssociatedLabel = null;
			this.txtReason.HiddenText = "";
			this.txtReason.IsDirty = false;
			this.txtReason.Location = new System.Drawing.Point(277, 10);
			this.txtReason.Multiline = true;
			this.txtReason.Name = "txtReason";
			this.txtReason.Required = false;
			this.txtReason.ShowCutCopyPasteContextMenu = false;
			this.txtReason.Size = new System.Drawing.Size(476, 41);
			this.txtReason.TabIndex = 11;
		    this.txtReason.TextBoxType = NSimpleTextBox.Type.AlphaNumeric;
			this.txtReason.UnderlineYOffset = ((int)(0));
			// 
			// AbsentPatients
			// 
			this.Name = "AbsentPatients";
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
		
		#region BaseEditForm Virtual Methods
		/// <summary>
		/// Refreshes Form if IsLocked = False and the patient needs refreshing.  Clears the detail
		/// controls and retrieves the data of the current patient.
		/// </summary>
		public override void RefreshScreen()
		{
			const string METHOD_NAME = "RefreshScreen";
			try
			{
				// Wait cursor during the reload; the finally block restores the default cursor
				// even after an exception.
				this.Cursor = Cursors.WaitCursor;
				// Nothing is reloaded while the form is locked or when the patient does not need a
				// refresh.
				if (!IsLocked) 
				{
					if (NeedsPatientRefresh) 
					{
                        // Clears the detail controls so values from the previous patient do not
                        // stay on screen after the grid reloads.
                        this.dteAbsentDate.IsNullDate = true;
                        this.txtReason.Text = "";

						base.RefreshScreen();
						base.RetrieveData(new object[] {PatientID});
					}
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				throw exc;
			}
			catch(System.Exception exc)
			{
				throw new TortaraException("",CLASS_NAME,METHOD_NAME, exc);		
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		#endregion
		#region AddNewEditDelete event overridables
		/// <summary>
		/// Called after the Edit button is clicked.  Executes default, locks the absent date
		/// and focuses the reason.
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		protected override void btnEdit_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnEdit_Click()";
			try
			{ 
                // The base handler runs first, then the date is locked and focus moves to the
                // reason, the only field left to edit.
                base.btnEdit_Click (sender, e);
                dteAbsentDate.ReadOnly = true;
                this.txtReason.Focus();
			}
			catch (TortaraException exc)
			{
				// Button handlers show the error to the user and do not rethrow.
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch(Microsoft.Data.SqlClient.SqlException exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME, exc));
			}
			catch(System.Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME, exc));
			}
		}
		/// <summary>
		/// Called after the New button is clicked.  Executes default and focuses the absent date.
		/// </summary>
		/// <param name="sender">(object)</param>
		/// <param name="e">(System.EventArgs)</param>
		protected override void btnNew_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnNew_Click";
			try
			{
				// After the base New handling, focus goes to the date, the field ValidateDetails
				// checks for duplicates.
				base.btnNew_Click (sender, e);
				this.dteAbsentDate.Focus();
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch(Microsoft.Data.SqlClient.SqlException exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME, exc));
			}
			catch(System.Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME, exc));
			}
		}
		#endregion

		#region Internal Functions
		/// <summary>
		/// Assigns the current patient.  Calls RefreshScreen() or Display().
		/// </summary>
		/// <param name="RefreshDisplay">(bool)</param>
		/// <param name="arguments">(object[])</param>
		public override void SearchDisplay(bool RefreshDisplay, params object [] arguments)
		{
			const string METHOD_NAME = "SearchDisplay()";
			try
			{
				// This line assigns the current patient
				// if there are any arguments passed.

				if(arguments.Length > 0)
				{
					// A non-empty array must hold at least two items, because the patient id is
					// read from index 1; a single item throws, and the catch blocks below show
					// that error. Index 0 is not read here.
					MainSDIForm.SetPatient(Convert.ToInt32(arguments[1]));
				}
				// True only reloads through RefreshScreen, and only when the form is unlocked and
				// the patient needs refreshing; false runs the full Display sequence.
				if (RefreshDisplay)
				{
					RefreshScreen();
				}
				else
				{
					this.Display(arguments);
				}
			}
			catch (TortaraException exc)
			{
				exc.CallStack.Push(CLASS_NAME,METHOD_NAME);
				Tortara.Framework.Common.Error.Show(exc);
			}
			catch(Microsoft.Data.SqlClient.SqlException exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME, exc));
			}
			catch(System.Exception exc)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("",CLASS_NAME,METHOD_NAME, exc));
			}
		}
		#endregion

	}//end class
	
}//end namespace

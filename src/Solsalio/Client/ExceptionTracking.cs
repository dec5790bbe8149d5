/*
 * Patient-scoped editor form for exception tracking records. It shows a grid of the current
 * patient's rows and a detail panel with a type combo, an expiration date and a comments box.
 * Display and RefreshScreen drive loading. InitForm first registers the stored procedure names and
 * a nine-entry column map that ties each database column to a grid position, a bound control and a
 * save or delete parameter. The base form then retrieves rows for PatientID and builds the grid,
 * and ClearDetails empties the detail controls when no rows come back. Apart from the constructor,
 * each public method rethrows failures as a TortaraException that carries this class and method on
 * its call stack.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Data;

using static Tortara.Framework.WebAPI.Core.Shared.Structures;

namespace Solsalio.Client
{
    /// <summary>
    /// The grid, panels, data set, command objects and column array are all inherited from
    /// BaseNewEditForm; this class supplies only the detail controls and the column map.
    /// </summary>
    public class ExceptionTracking : BaseNewEditForm
	{
		#region ExceptionTracking() - Constructors
		
        #region Declarations		
		
		/// <summary>
		/// Positions mirror the columnInfo entries built in InitForm, from 0 for id to 8 for
		/// create_date, and the nine members match gridColumnCount.
		/// </summary>
		private enum gridColumns: int {
			colID = 0,
			colPatientID = 1,
			colExceptionTypeID = 2,
			colExceptionTypeDesc = 3,
			colExpirationDate = 4,
			colComments = 5,
			colEnteredByID = 6,
			colEnteredByName = 7,
            colCreateDate = 8
		}
		
		private Tortara.Framework.Controls.NSimpleTextBox txtComments;
		private Tortara.Framework.Controls.NLabel lblComments;
		private Tortara.Framework.Controls.NJanusCalendar dteExpirationDate;
		private Tortara.Framework.Controls.NLabel lblExpirationDate;
		private Tortara.Framework.Controls.NStandardCombo cboExceptionType;
		private Tortara.Framework.Controls.NLabel lblExceptionType;
        private const string CLASS_NAME = "ExceptionTracking";
        /// <summary>
        /// Set from a boolean application preference on each Display and copied into
        /// txtComments.Required, so whether comments are mandatory is decided at runtime,
        /// overriding the designer value of false.
        /// </summary>
        private bool commentRequired;
        #endregion

        /// <summary>
        /// Only builds and places the controls; no data is read until Display is called.
        /// </summary>
        public ExceptionTracking() 
		{
            InitializeComponent();
		}
        #endregion

        #region InitializeComponent()
        /// <summary>
        /// The detail controls are added to the inherited pnlDetails between the suspend and
        /// begin-init calls and their matching resume and end-init calls, so layout runs once at
        /// the end rather than after each property change.
        /// </summary>
        private void InitializeComponent()
        {
            lblExceptionType = new Tortara.Framework.Controls.NLabel();
            cboExceptionType = new Tortara.Framework.Controls.NStandardCombo();
            lblExpirationDate = new Tortara.Framework.Controls.NLabel();
            dteExpirationDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblComments = new Tortara.Framework.Controls.NLabel();
            txtComments = new Tortara.Framework.Controls.NSimpleTextBox();
            pnlEnterCancel.SuspendLayout();
            pnlNewEditDelete.SuspendLayout();
            pnlGrid.SuspendLayout();
            pnlTop.SuspendLayout();
            grdDetails.BeginInit();
            columnManagerRow1.BeginInit();
            dataRowTemplate1.BeginInit();
            pnlDetails.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // grdDetails
            // 
            grdDetails.FixedColumnSplitter.Visible = false;
            // 
            // grdDetails.RowSelectorPane
            // 
            grdDetails.RowSelectorPane.Visible = false;
            // 
            // pnlDetails
            // 
            pnlDetails.Controls.Add(txtComments);
            pnlDetails.Controls.Add(lblComments);
            pnlDetails.Controls.Add(dteExpirationDate);
            pnlDetails.Controls.Add(lblExpirationDate);
            pnlDetails.Controls.Add(cboExceptionType);
            pnlDetails.Controls.Add(lblExceptionType);
            // 
            // lblExceptionType
            // 
            lblExceptionType.AssociatedLabel = null;
            lblExceptionType.AutoSize = true;
            lblExceptionType.IsDataLabel = false;
            lblExceptionType.Location = new System.Drawing.Point(16, 15);
            lblExceptionType.Name = "lblExceptionType";
            lblExceptionType.Required = false;
            lblExceptionType.Size = new System.Drawing.Size(84, 13);
            lblExceptionType.TabIndex = 0;
            lblExceptionType.Text = "Expiration Type:";
            // 
            // cboExceptionType
            // 
            cboExceptionType.AssociatedLabel = lblExceptionType;
            cboExceptionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboExceptionType.FormattingEnabled = true;
            cboExceptionType.IsDirty = false;
            cboExceptionType.Location = new System.Drawing.Point(106, 12);
            cboExceptionType.Name = "cboExceptionType";
            cboExceptionType.Required = true;
            cboExceptionType.Size = new System.Drawing.Size(161, 21);
            cboExceptionType.TabIndex = 1;
            // 
            // lblExpirationDate
            // 
            lblExpirationDate.AssociatedLabel = null;
            lblExpirationDate.AutoSize = true;
            lblExpirationDate.IsDataLabel = false;
            lblExpirationDate.Location = new System.Drawing.Point(289, 15);
            lblExpirationDate.Name = "lblExpirationDate";
            lblExpirationDate.Required = false;
            lblExpirationDate.Size = new System.Drawing.Size(82, 13);
            lblExpirationDate.TabIndex = 2;
            lblExpirationDate.Text = "Expiration Date:";
            // 
            // dteExpirationDate
            // 
            dteExpirationDate.AssociatedLabel = lblExpirationDate;
            dteExpirationDate.BindableValue = new System.DateTime(2007, 10, 22, 0, 0, 0, 0);
            // 
            // NJanusCalendar.DropDownCalendar
            // 
            dteExpirationDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteExpirationDate.DropDownCalendar.Name = "";
            dteExpirationDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteExpirationDate.DropDownCalendar.TabIndex = 0;
            dteExpirationDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            dteExpirationDate.IsDirty = false;
            dteExpirationDate.Location = new System.Drawing.Point(377, 12);
            dteExpirationDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteExpirationDate.Name = "dteExpirationDate";
            dteExpirationDate.Nullable = true;
            dteExpirationDate.Required = true;
            dteExpirationDate.Size = new System.Drawing.Size(89, 20);
            dteExpirationDate.TabIndex = 3;
            // 
            // lblComments
            // 
            lblComments.AssociatedLabel = null;
            lblComments.AutoSize = true;
            lblComments.IsDataLabel = false;
            lblComments.Location = new System.Drawing.Point(16, 37);
            lblComments.Name = "lblComments";
            lblComments.Required = false;
            lblComments.Size = new System.Drawing.Size(59, 13);
            lblComments.TabIndex = 4;
            lblComments.Text = "Comments:";
            // 
            // txtComments
            // 
            txtComments.AcceptsReturn = true;
            txtComments.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtComments.AssociatedLabel = lblComments;
            txtComments.HiddenText = "";
            txtComments.IsDirty = false;
            txtComments.Location = new System.Drawing.Point(19, 54);
            txtComments.Multiline = true;
            txtComments.Name = "txtComments";
            txtComments.Required = false;
            txtComments.ShowCutCopyPasteContextMenu = false;
            txtComments.Size = new System.Drawing.Size(746, 88);
            txtComments.TabIndex = 5;
            txtComments.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.WordWrap;
            txtComments.UnderlineYOffset = 0;
            // 
            // ExceptionTracking
            // 
            Name = CLASS_NAME;
            pnlEnterCancel.ResumeLayout(false);
            pnlNewEditDelete.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            grdDetails.EndInit();
            columnManagerRow1.EndInit();
            dataRowTemplate1.EndInit();
            pnlDetails.ResumeLayout(false);
            pnlDetails.PerformLayout();
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        #region Methods 

        #region Display(params object[] arguments)
        /// <summary>
        /// The main panel is hidden while loading and shown again in finally, even when loading
        /// throws. InitForm runs before RetrieveData because it sets the select procedure and
        /// column map; PatientID is the only retrieve argument.
        /// </summary>
        public override void Display(params object[] arguments) 
		{
			string methodName = "Display";
			try
			{
                IsPatientAware = true;
                pnlMain.Visible = false;
				base.Show();
				InitForm();
				// InitForm has already filled the combo once, so this fills it a second time
				// before the rows are read.
				LoadListsAndCombos();
				base.RetrieveData(new object[] {PatientID});
				// The null check covers a retrieve that produced no data set. An empty first table
				// would leave the detail controls at their designer values, including the
				// designer's default date, so they are cleared.
				if ((dataSet != null) && (dataSet.Tables[0].Rows.Count <= 0)) 
				{
					ClearDetails();
				}

                base.InitGrid();

                // The preference is read again on every Display, so a changed setting takes effect
                // the next time the form is shown.
                commentRequired = MainSDIForm.appObject.Preferences.GetBoolPreference(269);
                txtComments.Required = commentRequired;
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException exception)
			{
				// Framework exceptions keep their original message and only gain this method on
				// their call stack; all others are wrapped once so callers always receive a
				// TortaraException.
				exception.CallStack.Push(CLASS_NAME, methodName);
				throw exception;
			}
			catch (SqlException exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
			catch (Exception exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
            finally
            {
                pnlMain.Visible = true;
            }
		}
		#endregion   
        #region Display(params string[] arguments)
        /// <summary>
        /// Follows the same sequence as the object overload, plus an extra reset of the type combo
        /// when the patient has no rows.
        /// </summary>
        public override void Display(params string[] arguments) 
		{
			string methodName = "Display";
			try
			{
                IsPatientAware = true;
                pnlMain.Visible = false;
				base.Show();
				InitForm();
				LoadListsAndCombos();
				base.RetrieveData(new object[] {PatientID});
				if ((dataSet != null) && (dataSet.Tables[0].Rows.Count <= 0)) 
				{
					ClearDetails();
				}

                base.InitGrid();

				if (dataSet.Tables[0].Rows.Count <= 0) 
				{
					cboExceptionType.SelectedIndex = -1;
				}
                commentRequired = MainSDIForm.appObject.Preferences.GetBoolPreference(269);
                txtComments.Required = commentRequired;

            }
			catch (Tortara.Framework.ExceptionManagement.TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, methodName);
				throw exception;
			}
			catch (SqlException exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
			catch (Exception exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
            finally
            {
                pnlMain.Visible = true;
            }
		}
		#endregion

        /// <summary>
        /// Reloads only when the form is not locked and NeedsPatientRefresh is set; a locked form
        /// keeps its current patient and rows.
        /// </summary>
        public override void RefreshScreen() 
		{
			string methodName = "RefreshScreen";
			try
			{
				if ((!base.IsLocked) && (NeedsPatientRefresh))
				{
					// PatientID is taken from the main form before the base refresh and the
					// retrieve, so both use the newly selected patient.
					PatientID = MainSDIForm.CurrentPatientID;
					base.RefreshScreen();
					base.RetrieveData(new object[]{PatientID});
					InitGrid();
					if ((dataSet.Tables[0].Rows.Count <= 0)) 
					{
						ClearDetails();
					}
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, methodName);
				throw exception;
			}
			catch (SqlException exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
			catch (Exception exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
		}

		#region ClearDetails()
		/// <summary>
		/// Resets the detail panel. DBNull blanks the date, which the control accepts because it is
		/// Nullable, index -1 leaves no type selected, and comments become empty. Only the controls
		/// change, not the data set.
		/// </summary>
		public void ClearDetails() 
		{
			string methodName = "ClearDetails";
			try
			{
				dteExpirationDate.BindableValue = System.DBNull.Value;
				cboExceptionType.SelectedIndex = -1;
				txtComments.Text = "";
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, methodName);
				throw exception;
			}
			catch (SqlException exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
			catch (Exception exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
		}
		#endregion

        #region Refresh()
        /// <summary>
        /// Lets the base form reload first, then clears the detail controls when the first table
        /// comes back empty, as Display and RefreshScreen do.
        /// </summary>
        public override void Refresh() 
		{
			string methodName = "Refresh";
			try
			{
				base.Refresh();
				if (dataSet.Tables[0].Rows.Count <= 0) 
				{
					ClearDetails();
				}
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, methodName);
				throw exception;
			}
			catch (SqlException exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
			catch (Exception exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
		}
		#endregion

        #region LoadListsAndCombos()
        public void LoadListsAndCombos() 
		{
			string methodName = "LoadListsAndCombos";
			try
			{
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "exception_tracking_types_t", cboExceptionType, null, false, false);
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, methodName);
				throw exception;
			}
			catch (SqlException exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
			catch (Exception exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
		}
		#endregion

        #region InitForm()
        /// <summary>
        /// Sets the command procedure names, then the nine-entry column map, and calls
        /// base.InitForm only after the map is complete.
        /// </summary>
        public void InitForm() 
		{
			// Unlike the other methods, the name pushed on the call stack here includes the
			// parentheses.
			string methodName = "InitForm()";
			try
			{
				base.IsDeleteAuditAware = true;
				groupByRow1.Visible = false;

				//******************* comamnnd Names ************************

				commandObjects.cmdSelectProc ="exception_tracking_retrieve_p";
				// Insert and update call the same procedure, with the same parameter order taken
				// from columnSaveIndex.
				commandObjects.cmdInsertProc = "exception_tracking_save_p";
				commandObjects.cmdUpdateProc = "exception_tracking_save_p";
				commandObjects.cmdDeleteProc = "exception_tracking_delete_p";

				//******************* Grid Columns ***************************
						
				gridColumnCount = 9;
				
				// Elements are assigned field by field in place, so ColumnInfo is a value type.
				// Any field not set below, such as the width percent of column 2, keeps its
				// default.
				columnInfo = new ColumnInfo[gridColumnCount];

				columnInfo[0].columnDBName = "id";
				columnInfo[0].columnPrimaryKey = true;
				columnInfo[0].columnAutoIncrement = true;
                columnInfo[0].columnDisplayIndex = 0;
				columnInfo[0].columnDisplayWidth = 0;
                columnInfo[0].columnDisplayWidthPercent = 0;
				columnInfo[0].columnLabel = "ID";
                columnInfo[0].columnVisible = false;
				columnInfo[0].bindableControl = null;
				columnInfo[0].bindableProperty = "";
				columnInfo[0].bindableDBParameter = "@id";
				// InputOutput together with columnAutoIncrement lets the save procedure pass the
				// new id back through @id.
				columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[0].parameterSize = 0;
				columnInfo[0].parameterType = System.Data.SqlDbType.Int;
				// Save order across the map is @id 1, @patient_id 2, @exception_type_id 3,
				// @expiration_date 4, @comments 5 and @entered_by_id 6. Entries with index 0 have
				// no save slot.
				columnInfo[0].columnSaveIndex = 1;
                columnInfo[0].columnDeleteIndex = 1;

				columnInfo[1].columnDBName = "patient_id";
				columnInfo[1].columnPrimaryKey = false;
				columnInfo[1].columnDisplayIndex = 0;
				columnInfo[1].columnDisplayWidth = 0;
                columnInfo[1].columnDisplayWidthPercent = 0;
				columnInfo[1].columnLabel = "Patient ID";
                columnInfo[1].columnVisible = false;
				// The patient comes from the hidden base text box rather than a detail control, so
				// each saved row takes the patient the form is showing.
				columnInfo[1].bindableControl = txtBasePatientID;
				columnInfo[1].bindableProperty = "Text";
				columnInfo[1].bindableDBParameter = "@patient_id";
				columnInfo[1].parameterDirection = ParameterDirection.Input;
				columnInfo[1].parameterSize = 0;
				columnInfo[1].parameterType = System.Data.SqlDbType.Int;
				columnInfo[1].columnSaveIndex = 2;
                columnInfo[1].columnDeleteIndex = 0;

				columnInfo[2].columnDBName = "exception_type_id";
				columnInfo[2].columnPrimaryKey = false;
				columnInfo[2].columnDisplayIndex = 0;
				columnInfo[2].columnDisplayWidth = 0;
				columnInfo[2].columnLabel = "Exception Type ID";
                columnInfo[2].columnVisible = false;
				// Column 2 saves the id through SelectedValue. Column 3 reads the same combo's
				// Text for the grid's description and has no parameter.
				columnInfo[2].bindableControl = cboExceptionType;
				columnInfo[2].bindableProperty = "SelectedValue";
				columnInfo[2].bindableDBParameter = "@exception_type_id";
				columnInfo[2].parameterDirection = ParameterDirection.Input;
				columnInfo[2].parameterSize = 0;
				columnInfo[2].parameterType = System.Data.SqlDbType.Int;
				columnInfo[2].columnSaveIndex = 3;
                columnInfo[2].columnDeleteIndex = 0;

				columnInfo[3].columnDBName = "exception_type_desc";
				columnInfo[3].columnPrimaryKey = false;
				columnInfo[3].columnDisplayIndex = 1;
				columnInfo[3].columnDisplayWidth = 0;
                // The visible columns 3, 4 and 5 take 10, 10 and 80 percent, which adds up to 100;
                // hidden entries use 0.
                columnInfo[3].columnDisplayWidthPercent = 10;
				columnInfo[3].columnLabel = "Expiration Type";
                columnInfo[3].columnVisible = true;
				columnInfo[3].bindableControl = cboExceptionType;
				columnInfo[3].bindableProperty = "Text";
				columnInfo[3].bindableDBParameter = null;
				columnInfo[3].parameterDirection = ParameterDirection.Input;
				columnInfo[3].parameterSize = 100;
				columnInfo[3].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[3].columnSaveIndex = 0;
				columnInfo[3].columnDeleteIndex = 0;

				columnInfo[4].columnDBName = "expiration_date";
				columnInfo[4].columnPrimaryKey = false;
				columnInfo[4].columnDisplayIndex = 2;
				columnInfo[4].columnDisplayWidth = 0;
                columnInfo[4].columnDisplayWidthPercent = 10;
				columnInfo[4].columnLabel = "Expiration Date";
                columnInfo[4].columnVisible = true;
				columnInfo[4].bindableControl = dteExpirationDate;
				columnInfo[4].bindableProperty = "BindableValue";
				columnInfo[4].bindableDBParameter = "@expiration_date";
				columnInfo[4].parameterDirection = ParameterDirection.Input;
				columnInfo[4].parameterSize = 25;
				columnInfo[4].parameterType = System.Data.SqlDbType.DateTime;
				columnInfo[4].columnSaveIndex = 4;
				columnInfo[4].columnDeleteIndex = 0;

				columnInfo[5].columnDBName = "comments";
				columnInfo[5].columnPrimaryKey = false;
				columnInfo[5].columnDisplayIndex = 3;
				columnInfo[5].columnDisplayWidth = 0;
                columnInfo[5].columnDisplayWidthPercent = 80;
				columnInfo[5].columnLabel = "Comments";
                columnInfo[5].columnVisible = true;
				columnInfo[5].bindableControl = txtComments;
				columnInfo[5].bindableProperty = "Text";
				columnInfo[5].bindableDBParameter = "@comments";
				columnInfo[5].parameterDirection = ParameterDirection.Input;
				columnInfo[5].parameterSize = 100000;
				columnInfo[5].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[5].columnSaveIndex = 5;
				columnInfo[5].columnDeleteIndex = 0;

				columnInfo[6].columnDBName = "entered_by_id";
				columnInfo[6].columnPrimaryKey = false;
				columnInfo[6].columnDisplayIndex = 0;
				columnInfo[6].columnDisplayWidth = 0;
                columnInfo[6].columnDisplayWidthPercent = 0;
				columnInfo[6].columnLabel = "Entered By ID";
                columnInfo[6].columnVisible = false;
				columnInfo[6].bindableControl = txtBaseUserID;
				columnInfo[6].bindableProperty = "Text";
				columnInfo[6].bindableDBParameter = "@entered_by_id";
				columnInfo[6].parameterDirection = ParameterDirection.Input;
				columnInfo[6].parameterSize = 50;
				columnInfo[6].parameterType = System.Data.SqlDbType.VarChar;
				columnInfo[6].columnSpecialType = 1;
				// The logged-in UserID is stored as text, which matches the VarChar parameter and
				// the Text property of txtBaseUserID.
				columnInfo[6].columnDefaultValue = MainSDIForm.appObject.UserID.ToString();
				columnInfo[6].columnSaveIndex = 6;
				// Delete passes @id first and @entered_by_id second; no other column has a delete
				// slot.
				columnInfo[6].columnDeleteIndex = 2;

				columnInfo[7].columnDBName = "entered_by_name";
				columnInfo[7].columnPrimaryKey = false;
				// entered_by_name has a display index but stays hidden, with no control, parameter
				// or save slot.
				columnInfo[7].columnDisplayIndex = 4;
				columnInfo[7].columnDisplayWidth = 0;
                columnInfo[7].columnDisplayWidthPercent = 0;
				columnInfo[7].columnLabel = "Entered By";
                columnInfo[7].columnVisible = false;
				columnInfo[7].bindableControl = null;
				columnInfo[7].bindableProperty = "";
				columnInfo[7].bindableDBParameter = null;
				columnInfo[7].parameterDirection = ParameterDirection.Input;
				columnInfo[7].parameterSize = 0;
				columnInfo[7].parameterType = System.Data.SqlDbType.Int;
				columnInfo[7].columnSaveIndex = 0;
				columnInfo[7].columnDeleteIndex = 0;

                // create_date is only read back: no control, parameter or save slot.
                columnInfo[8].columnDBName = "create_date";
                columnInfo[8].columnPrimaryKey = false;
                columnInfo[8].columnDisplayIndex = 0;
                columnInfo[8].columnDisplayWidth = 0;
                columnInfo[8].columnDisplayWidthPercent = 0;
                columnInfo[8].columnLabel = "Create Date";
                columnInfo[8].columnVisible = false;
                columnInfo[8].bindableControl = null;
                columnInfo[8].bindableProperty = "Text";
                columnInfo[8].bindableDBParameter = null;
                columnInfo[8].parameterDirection = ParameterDirection.Input;
                columnInfo[8].parameterSize = 50;
                columnInfo[8].parameterType = System.Data.SqlDbType.VarChar;
                columnInfo[8].columnSaveIndex = 0;
                columnInfo[8].columnDeleteIndex = 0;


				base.InitForm();
				// The combo is filled after base.InitForm, so its items exist before Display
				// retrieves rows.
				LoadListsAndCombos();
			}
			catch (Tortara.Framework.ExceptionManagement.TortaraException exception)
			{
				exception.CallStack.Push(CLASS_NAME, methodName);
				throw exception;
			}
			catch (SqlException exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
			catch (Exception exception)
			{
				throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, methodName, exception);
			}
		}
		#endregion
        #endregion
    }
}

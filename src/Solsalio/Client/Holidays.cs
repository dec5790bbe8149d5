/*
 * Manages the list of days a site is closed, using a grid of existing holidays and a details panel
 * for entry, with the generic new, edit and delete behaviour inherited from BaseNewEditForm.
 * InitForm names the stored procedures and fills a five-entry columnInfo array that links each
 * database column to a bound control, a SQL parameter and its positions in the save and delete
 * parameter lists, and only then calls base.InitForm. Display runs InitForm, RetrieveData and
 * InitGrid in that order while the main panel is hidden. Saving goes through ValidateDate, which
 * rejects an empty date or a calendar day already in the grid. Failures are wrapped as
 * TortaraException; the button handlers show them and the other methods rethrow them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Integration.Forms;
using Xceed.Grid;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;


namespace Solsalio.Client
{
	/// <summary>
	/// This screen contains fields and variables
	/// (defined within BaseNewEditForm) required for New,
	/// Edit and Delete operations.
	/// </summary>
	public class Holidays : BaseNewEditForm, ISolsalioForm
	{
		// Constants
		private string CLASS_NAME = "Holidays";

		#region Local Enumerations
		/// <summary>
		/// Members follow the same order as the columnInfo entries 0 to 4 filled in InitForm.
		/// </summary>
		private enum gridColumns
		{
			colHolidayDate,
			colSiteID,
			colDescription,
			colID,
			colModifiedBy
		}
		#endregion

		private Tortara.Framework.Controls.NLabel lblHolidayDate;
		private Tortara.Framework.Controls.NLabel lblDescription;
		private Tortara.Framework.Controls.NSimpleTextBox txtDescription;
		/// <summary>
		/// Bound to holiday_date through columnInfo[0]; a DBNull BindableValue means no date was
		/// picked, which ValidateDate and btnSave_Click both treat as invalid.
		/// </summary>
		private Tortara.Framework.Controls.NJanusCalendar dteCloseDate;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructors

		public Holidays()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion Constructors

		#region Methods

		#region Protected Methods

		/// <summary>
		/// This is an abstract methods, override by each new/edit/delete form.
		/// </summary>
		protected override void InitForm()
		{
			// Constants
			const string METHOD_NAME = "InitForm()";

			try
			{
				// Tell the form that this is an auditable entity form.
				IsDeleteAuditAware = true;

				// Hide the GroupInfo row.
				this.groupByRow1.Visible = false;
				// Insert and update call the same save procedure; what each receives differs only
				// in the row values, including @id, which is declared InputOutput below.
				this.commandObjects.cmdSelectProc = "holidays_retrieve_p";
				this.commandObjects.cmdInsertProc = "holidays_save_p";
				this.commandObjects.cmdUpdateProc = "holidays_save_p";
				this.commandObjects.cmdDeleteProc = "holidays_delete_p";

				// Initialize column array
				this.gridColumnCount = 5;
				// The array has exactly gridColumnCount slots and indexes 0 to 4 are filled below,
				// so adding a column means raising the count and filling the new slot.
				this.columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[this.gridColumnCount];

				this.columnInfo[0].columnDBName = "holiday_date";
				this.columnInfo[0].columnPrimaryKey = false;
				this.columnInfo[0].columnDisplayIndex = 0;
				this.columnInfo[0].columnDisplayWidth = 0;
				this.columnInfo[0].columnDisplayWidthPercent = 0;
				this.columnInfo[0].columnLabel = "Holiday Dates";
				this.columnInfo[0].columnVisible = true;
				this.columnInfo[0].bindableControl = this.dteCloseDate;
				this.columnInfo[0].bindableProperty = "BindableValue";
				this.columnInfo[0].bindableDBParameter = "@holiday_date";
				this.columnInfo[0].parameterDirection = ParameterDirection.Input;
				this.columnInfo[0].parameterSize = 0;
				this.columnInfo[0].parameterType = SqlDbType.DateTime;

				// The save list runs holiday_date 1, site_id 2, description 3, id 4, modified_by
				// 5, and the delete list runs holiday_date 1, site_id 2, id 3; description and
				// modified_by get delete index 0.
				this.columnInfo[0].columnSaveIndex = 1;
				this.columnInfo[0].columnDeleteIndex = 1;

				this.columnInfo[1].columnDBName = "site_id";
				this.columnInfo[1].columnPrimaryKey = false;
				this.columnInfo[1].columnDisplayIndex = 0;
				this.columnInfo[1].columnDisplayWidth = 0;
				this.columnInfo[1].columnDisplayWidthPercent = 0;
				this.columnInfo[1].columnLabel = "Site ID";
				this.columnInfo[1].columnVisible = false;
				// Site ID is not typed on this form; it is read from the inherited txtBaseSiteID
				// control and is hidden in the grid.
				this.columnInfo[1].bindableControl = this.txtBaseSiteID;
				this.columnInfo[1].bindableProperty = "Text";
				this.columnInfo[1].bindableDBParameter = "@site_id";
				this.columnInfo[1].parameterDirection = ParameterDirection.Input;
				this.columnInfo[1].parameterSize = 0;
				this.columnInfo[1].parameterType = SqlDbType.SmallInt;

				this.columnInfo[1].columnSaveIndex = 2;
				this.columnInfo[1].columnDeleteIndex = 2;

				this.columnInfo[2].columnDBName = "description";
				this.columnInfo[2].columnPrimaryKey = false;
				this.columnInfo[2].columnDisplayIndex = 0;
				this.columnInfo[2].columnDisplayWidth = 0;
				this.columnInfo[2].columnDisplayWidthPercent = 100;
				this.columnInfo[2].columnLabel = "Holiday Description";
				this.columnInfo[2].columnVisible = true;
				this.columnInfo[2].bindableControl = this.txtDescription;
				this.columnInfo[2].bindableProperty = "Text";
				this.columnInfo[2].bindableDBParameter = "@description";
				this.columnInfo[2].parameterDirection = ParameterDirection.Input;
				// Descriptions are sent as VarChar with a size of 50.
				this.columnInfo[2].parameterSize = 50;
				this.columnInfo[2].parameterType = SqlDbType.VarChar;

				this.columnInfo[2].columnSaveIndex = 3;
				this.columnInfo[2].columnDeleteIndex = 0;

				this.columnInfo[3].columnDBName = "id";
				// The only primary key; it has no bound control, so its bindable property is left
				// empty.
				this.columnInfo[3].columnPrimaryKey = true;
				this.columnInfo[3].columnAutoIncrement = true;
				this.columnInfo[3].columnDisplayIndex = 0;
				this.columnInfo[3].columnDisplayWidth = 0;
				this.columnInfo[3].columnDisplayWidthPercent = 0;
				this.columnInfo[3].columnLabel = "ID";
				this.columnInfo[3].columnVisible = false;
				this.columnInfo[3].bindableControl = null;
				this.columnInfo[3].bindableProperty = "";
				this.columnInfo[3].bindableDBParameter = "@id";
				this.columnInfo[3].parameterDirection = ParameterDirection.InputOutput;
				this.columnInfo[3].parameterSize = 0;
				this.columnInfo[3].parameterType = SqlDbType.Int;

				this.columnInfo[3].columnSaveIndex = 4; // This field is used in the Where clause in the Save stored procedure as the IDENTITY_COL.  Must appear in the parameter list of the insert procedure.
				this.columnInfo[3].columnDeleteIndex = 3;

				this.columnInfo[4].columnDBName = "modified_by";
				this.columnInfo[4].columnPrimaryKey = false;
				this.columnInfo[4].columnAutoIncrement = true;
				this.columnInfo[4].columnDisplayIndex = 0;
				this.columnInfo[4].columnDisplayWidth = 0;
				this.columnInfo[4].columnDisplayWidthPercent = 0;
				this.columnInfo[4].columnLabel = "Modified By";
				this.columnInfo[4].columnVisible = false;
				// The modifying user comes from the inherited txtBaseUserID control rather than
				// from anything the user types here.
				this.columnInfo[4].bindableControl = this.txtBaseUserID;
				this.columnInfo[4].bindableProperty = "Text";
				this.columnInfo[4].bindableDBParameter = "@modified_by";
				this.columnInfo[4].parameterDirection = ParameterDirection.Input;
				this.columnInfo[4].parameterSize = 5;
				this.columnInfo[4].parameterType = SqlDbType.Int;

				this.columnInfo[4].columnSaveIndex = 5;
				this.columnInfo[4].columnDeleteIndex = 0;

				// Runs last so the base form sees the procedure names and the completed column
				// array.
				base.InitForm();
			}
			catch (TortaraException ex)
			{
				// The method is pushed onto the existing call stack so that a framework exception
				// keeps its original details. SQL and other exceptions are wrapped so that callers
				// only ever see TortaraException.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException(
					string.Empty, CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException(
					string.Empty, CLASS_NAME, METHOD_NAME, ex);
			}
		}


		#endregion Protected Methods

		#endregion Methods

		public override void Display(params string[] arguments)
		{
			// Constants
			const string METHOD_NAME = "Display()";

			try
			{
				// Hide the form.

				this.pnlMain.Visible = false;
				// The form is shown before loading, so the window appears while pnlMain is hidden;
				// the finally block makes the panel visible again even if InitForm, RetrieveData
				// or InitGrid throws.
				this.Show();
				this.InitForm();

				// Get records and column information for the grid.
				this.RetrieveData();

				// Load data into the grid.
				this.InitGrid();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException ex)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
			}
			catch (Exception ex)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
			}
			finally
			{
				this.pnlMain.Visible = true;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, not when called from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Holidays));
			this.lblHolidayDate = new Tortara.Framework.Controls.NLabel();
			this.lblDescription = new Tortara.Framework.Controls.NLabel();
			this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
			this.dteCloseDate = new Tortara.Framework.Controls.NJanusCalendar();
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
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 346);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 338);
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 314);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.dteCloseDate);
			this.pnlDetails.Controls.Add(this.txtDescription);
			this.pnlDetails.Controls.Add(this.lblDescription);
			this.pnlDetails.Controls.Add(this.lblHolidayDate);
			this.pnlDetails.Location = new System.Drawing.Point(8, 386);
			this.pnlDetails.Size = new System.Drawing.Size(768, 64);
			// 
			// lblHolidayDate
			// 
			this.lblHolidayDate.AssociatedLabel = null;
			this.lblHolidayDate.IsDataLabel = false;
			this.lblHolidayDate.Location = new System.Drawing.Point(24, 24);
			this.lblHolidayDate.Name = "lblHolidayDate";
			this.lblHolidayDate.Required = false;
			this.lblHolidayDate.Size = new System.Drawing.Size(160, 16);
			this.lblHolidayDate.TabIndex = 0;
			this.lblHolidayDate.Text = "Date the Site will be Closed:";
			// 
			// lblDescription
			// 
			this.lblDescription.AssociatedLabel = null;
			this.lblDescription.IsDataLabel = false;
			this.lblDescription.Location = new System.Drawing.Point(303, 24);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Required = false;
			this.lblDescription.Size = new System.Drawing.Size(116, 16);
			this.lblDescription.TabIndex = 2;
			this.lblDescription.Text = "Reason for Closure:";
			// 
			// txtDescription
			// 
			this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDescription.AssociatedLabel = this.lblDescription;
			this.txtDescription.HiddenText = "";
			this.txtDescription.IsDirty = false;
			this.txtDescription.Location = new System.Drawing.Point(414, 21);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Required = true;
			this.txtDescription.ShowCutCopyPasteContextMenu = false;
			this.txtDescription.Size = new System.Drawing.Size(342, 19);
			this.txtDescription.TabIndex = 6;
			this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Alphanumeric;
			this.txtDescription.UnderlineYOffset = 0;
			// 
			// dteCloseDate
			// 
			this.dteCloseDate.AssociatedLabel = this.lblHolidayDate;
			this.dteCloseDate.BindableValue = ((object)(resources.GetObject("dteCloseDate.BindableValue")));
			// 
			// dteCloseDate.DropDownCalendar
			// 
			this.dteCloseDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteCloseDate.DropDownCalendar.Name = "";
			this.dteCloseDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteCloseDate.DropDownCalendar.TabIndex = 0;
			this.dteCloseDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ShowLineOnMouseOver;
			this.dteCloseDate.IsDirty = false;
			this.dteCloseDate.IsNullDate = true;
			this.dteCloseDate.Location = new System.Drawing.Point(184, 21);
			this.dteCloseDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteCloseDate.Name = "dteCloseDate";
			this.dteCloseDate.Nullable = true;
			this.dteCloseDate.NullButtonText = "Clear";
			this.dteCloseDate.Required = true;
			this.dteCloseDate.ShowNullButton = true;
			this.dteCloseDate.Size = new System.Drawing.Size(104, 20);
			this.dteCloseDate.TabIndex = 7;
			// 
			// Holidays
			// 
			this.Name = "Holidays";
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
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Force the user to enter a Close date that is not already listed as a holiday.
		/// </summary>
		protected override void btnSave_Click(object sender, System.EventArgs e)
		{
			// Constants
			const string METHOD_NAME = "btnSave_Click";
			try
			{
				// ValidateDate returns false both when no date is picked and when the date is a
				// duplicate, so the DBNull check below decides which message to show; the base
				// save runs only when validation passes.
				if (this.ValidateDate())
				{
					base.btnSave_Click(sender, e);
				}
				else if (this.dteCloseDate.BindableValue == System.DBNull.Value)
				{
					MessageBox.Show("You must enter a valid date", "Invalid Date");
				}
				else
				{
					MessageBox.Show("The date you entered is already listed as a holiday\n please edit the existing date instead", "Date already exists");
				}
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Click handlers are entry points from the UI, so errors are shown to the user
				// here instead of being rethrown.
				Error.Show(ex);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Added custom edit functionality to allow 
		/// the screen to go to the Details panel upon edit
		/// </summary>
		protected override void btnEdit_Click(object sender, System.EventArgs e)
		{
			// Constants
			const string METHOD_NAME = "btnEdit_Click";
			try
			{
				// The base edit runs first, and the date picker then receives focus so the user
				// can change the date straight away.
				base.btnEdit_Click(sender, e);
				this.dteCloseDate.Focus();
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ex);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Ensure that the user does not enter the same date for 
		/// 2 different holidays.
		/// <para>Details Panel</para>
		/// </summary>
		/// <returns></returns>
		private bool ValidateDate()
		{
			//Constants
			const string METHOD_NAME = "ValidateDetails";

			try
			{
				bool isValid = true;

				// An empty date skips the grid scan and fails at once.
				if (this.dteCloseDate.BindableValue != System.DBNull.Value)
				{
					// Keep track of the current row being edited.
					System.Data.DataRow current_Row = ((DataRowView)cm.Current).Row;

					// Every grid row is checked against the picked date, and any cell value that
					// Convert.ToDateTime cannot convert throws; that is wrapped below and reaches
					// btnSave_Click, which shows it.
					foreach (Xceed.Grid.DataRow row in grdDetails.DataRows)
					{
						// Dates are compared by their short date string, so any time-of-day part
						// is ignored and two entries on the same calendar day count as duplicates.
						// Skipping the currency manager's current row lets an edited row keep its
						// own date without clashing with itself, whatever order the grid shows.
						if ((Convert.ToDateTime(row.Cells["holiday_date"].Value).ToShortDateString() ==
							this.dteCloseDate.Value.ToShortDateString()) &&
							(((DataRowView)row.SourceObject).Row != current_Row))
						{
							// The loop does not stop at the first match, but once false the result
							// stays false. For example, with rows on 25/12 and 01/01, editing the
							// 01/01 row to 25/12 matches the other row, so the save shows the
							// date-exists message.
							isValid = false;
						}
					}

				}
				else
				{
					isValid = false;
				}

				// True only when a date is set and no other grid row falls on the same calendar
				// day.
				return isValid;
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException sqlEx)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
			}
		}
	}
}

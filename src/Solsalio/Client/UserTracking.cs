/*
 * Maintains user tracking records. A grid lists the rows that the user_tracking_retrieve_p
 * procedure returns for the user's active sites, and a detail panel edits one row's type, user,
 * start and end dates and comments. Display first calls InitForm, which names the select, save and
 * delete procedures and fills the columnInfo table. That table ties each grid column to a database
 * column, a detail control property and a procedure parameter. Display then loads the two lookup
 * combos, retrieves data and initialises the grid. ValidateDetails adds a start-before-end check,
 * and most methods wrap failures in TortaraException tagged with this class and method name.
 */
namespace Solsalio.Client
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	using Janus.Windows.GridEX;
	using Janus.Windows.CalendarCombo;

	using Tortara.Framework.Common;
	using Tortara.Framework.Controls;
	using Tortara.Framework.Common.Forms;
	using Tortara.Framework.Forms;
	using Tortara.Framework.ExceptionManagement;
	using Tortara.Identity.Client;
	using Tortara.Framework.Remote;

	using Solsalio.Common;
	using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

	/// <summary>
	/// Edit form whose grid, buttons and panels come from BaseNewEditForm; this class supplies only
	/// the detail controls, the column map and the date check.
	/// </summary>
	public class UserTracking : BaseNewEditForm
	{
		#region constants
		/// <summary>
		/// Used both as the form's Name and as the class label pushed onto exception call stacks,
		/// so it should match the class name.
		/// </summary>
		private const string CLASS_NAME = "UserTracking";
		#endregion

		#region Variables
		/// <summary>
		/// Copied into txtComments.Required; Display sets it to false, so comments stay optional
		/// after the form opens.
		/// </summary>
		private bool			commentRequired;
		private NSimpleTextBox	txtComments;
		private NLabel			lblComments;
		/// <summary>
		/// Nullable calendar; ClearDetails blanks it through BindableValue with DBNull rather than
		/// through Value.
		/// </summary>
		private NJanusCalendar	dteStartDate;
		private NLabel			lblStartDate;
		private NStandardCombo	cboType;
		private NJanusCalendar	dteEndDate;
		private NLabel			lblEndDate;

		private NStandardCombo	cboUser;
		private NLabel			lblUser;
		private NLabel			lblType;
		#endregion	
		
		public UserTracking()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Designer layout. Type, user, start date and end date are marked Required, and comments
		/// are not. The detail panel controls get tab indexes 0 to 4 in that visual order.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblType = new Tortara.Framework.Controls.NLabel();
			this.cboType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblStartDate = new Tortara.Framework.Controls.NLabel();
			this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblComments = new Tortara.Framework.Controls.NLabel();
			this.txtComments = new Tortara.Framework.Controls.NSimpleTextBox();
			this.dteEndDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblEndDate = new Tortara.Framework.Controls.NLabel();
			this.cboUser = new Tortara.Framework.Controls.NStandardCombo();
			this.lblUser = new Tortara.Framework.Controls.NLabel();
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
			// pnlEnterCancel
			// 
			this.pnlEnterCancel.TabIndex = 0;
			// 
			// pnlNewEditDelete
			// 
			this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 228);
			// 
			// pnlGrid
			// 
			this.pnlGrid.Size = new System.Drawing.Size(768, 220);
			// 
			// btnNew
			// 
			this.btnNew.TabIndex = 0;
			// 
			// btnEdit
			// 
			this.btnEdit.TabIndex = 1;
			// 
			// btnDelete
			// 
			this.btnDelete.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.TabIndex = 1;
			// 
			// btnSave
			// 
			this.btnSave.TabIndex = 0;
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.Visible = false;
			this.grdDetails.Size = new System.Drawing.Size(768, 196);
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.cboUser);
			this.pnlDetails.Controls.Add(this.lblUser);
			this.pnlDetails.Controls.Add(this.dteEndDate);
			this.pnlDetails.Controls.Add(this.lblEndDate);
			this.pnlDetails.Controls.Add(this.txtComments);
			this.pnlDetails.Controls.Add(this.lblComments);
			this.pnlDetails.Controls.Add(this.dteStartDate);
			this.pnlDetails.Controls.Add(this.lblStartDate);
			this.pnlDetails.Controls.Add(this.cboType);
			this.pnlDetails.Controls.Add(this.lblType);
			this.pnlDetails.Location = new System.Drawing.Point(8, 268);
			this.pnlDetails.Size = new System.Drawing.Size(768, 182);
			// 
			// lblType
			// 
			this.lblType.AssociatedLabel = null;
			this.lblType.AutoSize = true;
			this.lblType.IsDataLabel = false;
			this.lblType.Location = new System.Drawing.Point(17, 16);
			this.lblType.Name = "lblType";
			this.lblType.Required = false;
			this.lblType.Size = new System.Drawing.Size(34, 13);
			this.lblType.TabIndex = 0;
			this.lblType.Text = "Type:";
			// 
			// cboType
			// 
			this.cboType.AssociatedLabel = this.lblType;
			this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboType.FormattingEnabled = true;
			this.cboType.IsDirty = false;
			this.cboType.Location = new System.Drawing.Point(74, 13);
			this.cboType.Name = "cboType";
			this.cboType.Required = true;
			this.cboType.Size = new System.Drawing.Size(161, 21);
			this.cboType.TabIndex = 0;
			// 
			// lblStartDate
			// 
			this.lblStartDate.AssociatedLabel = null;
			this.lblStartDate.AutoSize = true;
			this.lblStartDate.IsDataLabel = false;
			this.lblStartDate.Location = new System.Drawing.Point(249, 17);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Required = false;
			this.lblStartDate.Size = new System.Drawing.Size(58, 13);
			this.lblStartDate.TabIndex = 1;
			this.lblStartDate.Text = "Start Date:";
			// 
			// dteStartDate
			// 
			this.dteStartDate.AssociatedLabel = this.lblStartDate;
			this.dteStartDate.BindableValue = new System.DateTime(2007, 10, 22, 0, 0, 0, 0);
			this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteStartDate.DropDownCalendar.Name = "";
			this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteStartDate.DropDownCalendar.TabIndex = 0;
			this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Mask;
			this.dteStartDate.IsDirty = false;
			this.dteStartDate.Location = new System.Drawing.Point(328, 14);
			this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteStartDate.Name = "dteStartDate";
			this.dteStartDate.Nullable = true;
			this.dteStartDate.Required = true;
			this.dteStartDate.Size = new System.Drawing.Size(89, 20);
			this.dteStartDate.TabIndex = 1;
			this.dteStartDate.Value = new System.DateTime(2007, 10, 22, 0, 0, 0, 0);
			// 
			// lblComments
			// 
			this.lblComments.AssociatedLabel = null;
			this.lblComments.AutoSize = true;
			this.lblComments.IsDataLabel = false;
			this.lblComments.Location = new System.Drawing.Point(17, 72);
			this.lblComments.Name = "lblComments";
			this.lblComments.Required = false;
			this.lblComments.Size = new System.Drawing.Size(59, 13);
			this.lblComments.TabIndex = 4;
			this.lblComments.Text = "Comments:";
			// 
			// txtComments
			// 
			this.txtComments.AcceptsReturn = true;
			this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtComments.AssociatedLabel = this.lblComments;
			this.txtComments.HiddenText = "";
			this.txtComments.IsDirty = false;
			this.txtComments.Location = new System.Drawing.Point(20, 88);
			this.txtComments.Multiline = true;
			this.txtComments.Name = "txtComments";
			this.txtComments.Required = false;
			this.txtComments.ShowCutCopyPasteContextMenu = false;
			this.txtComments.Size = new System.Drawing.Size(729, 82);
			this.txtComments.TabIndex = 4;
			this.txtComments.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.txtComments.UnderlineYOffset = 0;
			// 
			// dteEndDate
			// 
			this.dteEndDate.AssociatedLabel = this.lblEndDate;
			this.dteEndDate.BindableValue = new System.DateTime(2007, 10, 22, 0, 0, 0, 0);
			this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteEndDate.DropDownCalendar.Name = "";
			this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteEndDate.DropDownCalendar.TabIndex = 0;
			this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Mask;
			this.dteEndDate.IsDirty = false;
			this.dteEndDate.Location = new System.Drawing.Point(328, 39);
			this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteEndDate.Name = "dteEndDate";
			this.dteEndDate.Nullable = true;
			this.dteEndDate.Required = true;
			this.dteEndDate.Size = new System.Drawing.Size(89, 20);
			this.dteEndDate.TabIndex = 3;
			this.dteEndDate.Value = new System.DateTime(2007, 10, 22, 0, 0, 0, 0);
			// 
			// lblEndDate
			// 
			this.lblEndDate.AssociatedLabel = null;
			this.lblEndDate.AutoSize = true;
			this.lblEndDate.IsDataLabel = false;
			this.lblEndDate.Location = new System.Drawing.Point(249, 42);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Required = false;
			this.lblEndDate.Size = new System.Drawing.Size(55, 13);
			this.lblEndDate.TabIndex = 3;
			this.lblEndDate.Text = "End Date:";
			// 
			// cboUser
			// 
			this.cboUser.AssociatedLabel = this.lblUser;
			this.cboUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUser.FormattingEnabled = true;
			this.cboUser.IsDirty = false;
			this.cboUser.Location = new System.Drawing.Point(74, 38);
			this.cboUser.Name = "cboUser";
			this.cboUser.Required = true;
			this.cboUser.Size = new System.Drawing.Size(161, 21);
			this.cboUser.TabIndex = 2;
			// 
			// lblUser
			// 
			this.lblUser.AssociatedLabel = null;
			this.lblUser.AutoSize = true;
			this.lblUser.IsDataLabel = false;
			this.lblUser.Location = new System.Drawing.Point(17, 41);
			this.lblUser.Name = "lblUser";
			this.lblUser.Required = false;
			this.lblUser.Size = new System.Drawing.Size(32, 13);
			this.lblUser.TabIndex = 2;
			this.lblUser.Text = "User:";
			// 
			// UserTracking
			// 
			this.Name = CLASS_NAME;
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
		#region Column enumeration
		/// <summary>
		/// Positions in columnInfo. The members run from 0 to 10, giving 11 entries, which must
		/// equal gridColumnCount in InitForm.
		/// </summary>
		enum gridColumns
		{
			colID = 0,
			colUserID,
			colName,
			colExceptionTypeID,
			colExceptionTypeDesc,
			colStartDate,
			colEndDate,
			colComments,
			colEnteredByID,
			colEnteredByName,
			colCreateDate
		}
		#endregion
		#region Overrides

		/// <summary>
		/// Opens the screen. It hides pnlMain while it builds the column map, fills the combos,
		/// retrieves rows for the current sites and initialises the grid, then shows the panel
		/// again.
		/// </summary>
		public override void Display(params object[] arguments)
		{

			string	methodBase = "Display";		
			
			try
			{
				IsPatientAware= false; 
				this.pnlMain.Visible = false;
				Show();

				InitForm();
				LoadListsAndCombos();

                // Reduces the application's active site list to one delimited string, which is
                // passed as the only argument to RetrieveData.
                string delimSites = Common.GetDelimetedCurrentSites(((App)(MainSDIForm.appObject)).SiteList.UserActiveSites);
                RetrieveData(new object[] { delimSites });

				// With zero rows there is no grid row to bind, so the detail editors are emptied
				// instead of keeping designer or earlier values.
				if(dataSet != null && dataSet.Tables[0].Rows.Count <= 0)
				{
					ClearDetails();
				}
				
				// Runs after RetrieveData so the grid is built over the rows just loaded.
				base.InitGrid();	

				commentRequired					= false;
				this.txtComments.Required= commentRequired;
			}
			catch(TortaraException NetEx)
			{
				// A TortaraException already carries a call stack, so this frame is added and the
				// same exception is rethrown. SQL errors get the database message key, and
				// anything else gets the generic key.
				NetEx.CallStack.Push(CLASS_NAME, methodBase);
				throw NetEx;
			}
			catch(Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericDBMessageKey, CLASS_NAME, methodBase, SqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericMessageKey, CLASS_NAME, methodBase, Ex);
			}
			finally
			{
				// Runs even when an exception escapes, so the main panel is never left hidden
				// after a failed load.
				this.pnlMain.Visible = true;
			}
		}

        /// <summary>
        /// Same sequence as the object[] overload. After the grid is built, it also deselects the
        /// type combo when no rows came back.
        /// </summary>
        public override void Display(params string[] arguments)
        {

            string methodBase = "Display";

            try
            {
                IsPatientAware = false;
                this.pnlMain.Visible = false;
                Show();

                InitForm();
                LoadListsAndCombos();

                string delimSites = Common.GetDelimetedCurrentSites(((App)(MainSDIForm.appObject)).SiteList.UserActiveSites);
                RetrieveData(new object[] { delimSites });

                if (dataSet != null && dataSet.Tables[0].Rows.Count <= 0)
                {
                    ClearDetails();
                }

                base.InitGrid();

                if (dataSet.Tables[0].Rows.Count <= 0)
                {
                    this.cboType.SelectedIndex = -1;
                }

                commentRequired = false;
                this.txtComments.Required = commentRequired;
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, methodBase);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new TortaraException(ErrorConstants.DisplayGenericDBMessageKey, CLASS_NAME, methodBase, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException(ErrorConstants.DisplayGenericMessageKey, CLASS_NAME, methodBase, Ex);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }

		/// <summary>
		/// After the base handler prepares a new record, focus goes to the type combo, the first
		/// detail field in tab order.
		/// </summary>
		protected override void btnNew_Click(object sender, System.EventArgs e)
		{
			base.btnNew_Click(sender, e);
			this.cboType.Focus();
		}

		/// <summary>
		/// Reloads only when the form is not locked and the base reports a patient refresh is
		/// needed; otherwise it does nothing.
		/// </summary>
		public override void RefreshScreen()
		{
			string    methodBase = "RefreshScreen";		
			
			try
			{
				if(!IsLocked && NeedsPatientRefresh) 
				{
					// The patient ID is taken from the main form before base.RefreshScreen runs,
					// so the base refresh sees the current patient.
					PatientID = MainSDIForm.CurrentPatientID;
					base.RefreshScreen();
                    // Data is re-fetched with the user's active sites at the time of the refresh,
                    // the same way Display fetches it.
                    string delimSites = Common.GetDelimetedCurrentSites(((App)(MainSDIForm.appObject)).SiteList.UserActiveSites);
                    RetrieveData(new object[] { delimSites });
					this.InitGrid();
					if(dataSet.Tables[0].Rows.Count <= 0)
					{
						ClearDetails();
					}
				}			
			}
			catch(TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, methodBase);
				throw NetEx;
			}
			catch(Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericDBMessageKey, CLASS_NAME, methodBase, SqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericMessageKey, CLASS_NAME, methodBase, Ex);
			}
		}

		/// <summary>
		/// Resets the start date, type and comments. It is called when the grid has no rows to
		/// show.
		/// </summary>
		public void ClearDetails()
		{
			string  methodBase = "ClearDetails";
			try
			{
				dteStartDate.BindableValue	= DBNull.Value;
				cboType.SelectedIndex					= -1;
				txtComments.Text							= "";
			}
			catch(TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, methodBase);
				throw NetEx;
			}
			catch(Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericDBMessageKey, CLASS_NAME, methodBase, SqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericMessageKey, CLASS_NAME, methodBase, Ex);
			}
		}

		/// <summary>
		/// After the base refresh, it empties the detail editors if the data set holds no rows.
		/// </summary>
		public override void Refresh()
		{
			string    methodBase = "Refresh";		
			
			try
			{
				base.Refresh();
				if(dataSet.Tables[0].Rows.Count <= 0)
				{
					ClearDetails();
				}
			}
			catch(TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, methodBase);
				throw NetEx;
			}
			catch(Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericDBMessageKey, CLASS_NAME, methodBase, SqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericMessageKey, CLASS_NAME, methodBase, Ex);
			}
		}

		/// <summary>
		/// Fills both lookups through CommonMethods.FillBoundCombo. Types come from
		/// user_tracking_types_t using its id and description columns. Users come from
		/// common_user_profile_v using id and full_name, filtered to active_user = 1.
		/// </summary>
		public void LoadListsAndCombos()
		{
			string    methodBase = "LoadListsAndCombos";		
			
			try
			{
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "user_tracking_types_t", cboType, null, false, false);
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "full_name", "common_user_profile_v", cboUser, "active_user = 1", false, false);
			}
			catch(TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, methodBase);
				throw NetEx;
			}
			catch(Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericDBMessageKey, CLASS_NAME, methodBase, SqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericMessageKey, CLASS_NAME, methodBase, Ex);
			}
		}

		/// <summary>
		/// Configures the base form: stored procedure names, the grid column count and one
		/// columnInfo entry per gridColumns member. Then it calls base.InitForm and reloads the
		/// combos.
		/// </summary>
		public void InitForm()
		{
			string    methodBase = "InitForm()";		
			
			try
			{
				IsDeleteAuditAware  = true;

				this.groupByRow1.Visible = false;


				// Insert and update share one procedure; the @id parameter tells a new row from an
				// existing one.
				this.commandObjects.cmdSelectProc			= "user_tracking_retrieve_p";
                this.commandObjects.cmdInsertProc			= "user_tracking_save_p";
                this.commandObjects.cmdUpdateProc			= "user_tracking_save_p";
                this.commandObjects.cmdDeleteProc			= "user_tracking_delete_p";

                // Sizes the columnInfo array. Anything below 11 makes the colCreateDate (index 10)
                // assignment throw IndexOutOfRangeException.
                this.gridColumnCount						= 11;

				
				this.columnInfo						= new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];
				
				// Each entry holds its grid setup (label, visibility, display order and width
				// share), its detail binding (control and property) and its parameter (name,
				// direction, type, size). Non-zero save indexes run from 1 (id) to 7
				// (entered_by_id), and entries with no parameter keep 0. The visible columns'
				// width percents are 10, 10, 10, 10 and 60, which sum to 100.
				columnInfo[(int)gridColumns.colID].columnDBName						= "id";
				columnInfo[(int)gridColumns.colID].columnPrimaryKey					= true;
				columnInfo[(int)gridColumns.colID].columnAutoIncrement				= true;
				columnInfo[(int)gridColumns.colID].columnDisplayIndex				= 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidth				= 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent		= 0;
				columnInfo[(int)gridColumns.colID].columnLabel						= "ID";
				columnInfo[(int)gridColumns.colID].columnVisible					= false;
				columnInfo[(int)gridColumns.colID].bindableControl					= null;
				columnInfo[(int)gridColumns.colID].bindableProperty					= "";
				columnInfo[(int)gridColumns.colID].bindableDBParameter				= "@id";
				// InputOutput is the standard ADO.NET direction that lets the save procedure write
				// a value back into @id, which matches the autoincrement key.
				columnInfo[(int)gridColumns.colID].parameterDirection				= ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colID].parameterSize					= 0;
				columnInfo[(int)gridColumns.colID].parameterType					= SqlDbType.Int;
				columnInfo[(int)gridColumns.colID].columnSaveIndex					= 1;
				columnInfo[(int)gridColumns.colID].columnDeleteIndex				= 1;

				columnInfo[(int)gridColumns.colUserID].columnDBName					= "user_id";
				columnInfo[(int)gridColumns.colUserID].columnPrimaryKey				= false;
				columnInfo[(int)gridColumns.colUserID].columnDisplayIndex			= 0;
				columnInfo[(int)gridColumns.colUserID].columnDisplayWidth			= 0;
				columnInfo[(int)gridColumns.colUserID].columnDisplayWidthPercent	= 0;
				columnInfo[(int)gridColumns.colUserID].columnLabel					= "User ID";
				columnInfo[(int)gridColumns.colUserID].columnVisible				= false;
				columnInfo[(int)gridColumns.colUserID].bindableControl				= this.cboUser;
				columnInfo[(int)gridColumns.colUserID].bindableProperty				= "SelectedValue";
				columnInfo[(int)gridColumns.colUserID].bindableDBParameter			= "@user_id";
				columnInfo[(int)gridColumns.colUserID].parameterDirection			= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colUserID].parameterSize				= 0;
				columnInfo[(int)gridColumns.colUserID].parameterType				= SqlDbType.Int;
				columnInfo[(int)gridColumns.colUserID].columnSaveIndex				= 2;
				columnInfo[(int)gridColumns.colUserID].columnDeleteIndex			= 0;

				// Display-only: the parameter is null and the save index is 0, so full_name is
				// shown and bound to the user combo's Text but never sent.
				columnInfo[(int)gridColumns.colName].columnDBName					= "full_name";
				columnInfo[(int)gridColumns.colName].columnPrimaryKey				= false;
				columnInfo[(int)gridColumns.colName].columnDisplayIndex				= 2;
				columnInfo[(int)gridColumns.colName].columnDisplayWidth				= 0;
				columnInfo[(int)gridColumns.colName].columnDisplayWidthPercent		= 10;
				columnInfo[(int)gridColumns.colName].columnLabel					= "User";
				columnInfo[(int)gridColumns.colName].columnVisible					= true;
				columnInfo[(int)gridColumns.colName].bindableControl				= cboUser;
				columnInfo[(int)gridColumns.colName].bindableProperty				= "Text";
				columnInfo[(int)gridColumns.colName].bindableDBParameter			= null;
				columnInfo[(int)gridColumns.colName].parameterDirection				= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colName].parameterSize					= 0;
				columnInfo[(int)gridColumns.colName].parameterType					= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colName].columnSaveIndex				= 0;
				columnInfo[(int)gridColumns.colName].columnDeleteIndex				= 0;

				columnInfo[(int)gridColumns.colExceptionTypeID].columnDBName						= "user_tracking_type_id";
				columnInfo[(int)gridColumns.colExceptionTypeID].columnPrimaryKey					= false;
				columnInfo[(int)gridColumns.colExceptionTypeID].columnDisplayIndex					= 0;
				columnInfo[(int)gridColumns.colExceptionTypeID].columnDisplayWidth					= 0;
				columnInfo[(int)gridColumns.colExceptionTypeID].columnLabel							= "Type ID";
				columnInfo[(int)gridColumns.colExceptionTypeID].columnVisible						= false;
				columnInfo[(int)gridColumns.colExceptionTypeID].bindableControl						= this.cboType;
				columnInfo[(int)gridColumns.colExceptionTypeID].bindableProperty					= "SelectedValue";
				columnInfo[(int)gridColumns.colExceptionTypeID].bindableDBParameter					= "@user_tracking_type_id";
				columnInfo[(int)gridColumns.colExceptionTypeID].parameterDirection					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colExceptionTypeID].parameterSize						= 0;
				columnInfo[(int)gridColumns.colExceptionTypeID].parameterType						= SqlDbType.Int;
				columnInfo[(int)gridColumns.colExceptionTypeID].columnSaveIndex						= 3;
				columnInfo[(int)gridColumns.colExceptionTypeID].columnDeleteIndex					= 0;

				// Like full_name, the type description is grid-only text taken from the type
				// combo; the ID entry above carries the value saved.
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnDBName							= "user_type_desc";
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnPrimaryKey						= false;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnDisplayIndex					= 1;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnDisplayWidth					= 0;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnDisplayWidthPercent				= 10;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnLabel							= "Type";
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnVisible							= true;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].bindableControl						= this.cboType;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].bindableProperty						= "Text";
				columnInfo[(int)gridColumns.colExceptionTypeDesc].bindableDBParameter					= null;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].parameterDirection					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].parameterSize							= 0;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].parameterType							= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnSaveIndex						= 0;
				columnInfo[(int)gridColumns.colExceptionTypeDesc].columnDeleteIndex						= 0;

				columnInfo[(int)gridColumns.colStartDate].columnDBName						= "start_date";
				columnInfo[(int)gridColumns.colStartDate].columnPrimaryKey					= false;
				columnInfo[(int)gridColumns.colStartDate].columnDisplayIndex				= 3;
				columnInfo[(int)gridColumns.colStartDate].columnDisplayWidth				= 0;
				columnInfo[(int)gridColumns.colStartDate].columnDisplayWidthPercent			= 10;
				columnInfo[(int)gridColumns.colStartDate].columnLabel						= "Start Date";
				columnInfo[(int)gridColumns.colStartDate].columnVisible						= true;
				columnInfo[(int)gridColumns.colStartDate].bindableControl					= this.dteStartDate;
				columnInfo[(int)gridColumns.colStartDate].bindableProperty					= "BindableValue";
				columnInfo[(int)gridColumns.colStartDate].bindableDBParameter				= "@start_date";
				columnInfo[(int)gridColumns.colStartDate].parameterDirection				= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colStartDate].parameterSize						= 25;
				columnInfo[(int)gridColumns.colStartDate].parameterType						= SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colStartDate].columnSaveIndex					= 4;
				columnInfo[(int)gridColumns.colStartDate].columnDeleteIndex					= 0;

				columnInfo[(int)gridColumns.colEndDate].columnDBName						= "end_date";
				columnInfo[(int)gridColumns.colEndDate].columnPrimaryKey					= false;
				columnInfo[(int)gridColumns.colEndDate].columnDisplayIndex					= 4;
				columnInfo[(int)gridColumns.colEndDate].columnDisplayWidth					= 0;
				columnInfo[(int)gridColumns.colEndDate].columnDisplayWidthPercent			= 10;
				columnInfo[(int)gridColumns.colEndDate].columnLabel							= "End Date";
				columnInfo[(int)gridColumns.colEndDate].columnVisible						= true;
				columnInfo[(int)gridColumns.colEndDate].bindableControl						= this.dteEndDate;
				columnInfo[(int)gridColumns.colEndDate].bindableProperty					= "BindableValue";
				columnInfo[(int)gridColumns.colEndDate].bindableDBParameter					= "@end_date";
				columnInfo[(int)gridColumns.colEndDate].parameterDirection					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEndDate].parameterType						= SqlDbType.DateTime;
				columnInfo[(int)gridColumns.colEndDate].parameterSize						= 25;
				columnInfo[(int)gridColumns.colEndDate].columnSaveIndex						= 5;
				columnInfo[(int)gridColumns.colEndDate].columnDeleteIndex					= 0;

				columnInfo[(int)gridColumns.colComments].columnDBName						= "comments";
				columnInfo[(int)gridColumns.colComments].columnPrimaryKey					= false;
				columnInfo[(int)gridColumns.colComments].columnDisplayIndex					= 5;
				columnInfo[(int)gridColumns.colComments].columnDisplayWidth					= 0;
				columnInfo[(int)gridColumns.colComments].columnDisplayWidthPercent			= 60;
				columnInfo[(int)gridColumns.colComments].columnLabel						= "Comments";
				columnInfo[(int)gridColumns.colComments].columnVisible						= true;
				columnInfo[(int)gridColumns.colComments].bindableControl					= this.txtComments;
				columnInfo[(int)gridColumns.colComments].bindableProperty					= "Text";
				columnInfo[(int)gridColumns.colComments].bindableDBParameter				= "@comments";
				columnInfo[(int)gridColumns.colComments].parameterDirection					= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colComments].parameterType						= SqlDbType.VarChar;
				// Comments are sent as VarChar with size 100000, large enough for the multiline
				// text box.
				columnInfo[(int)gridColumns.colComments].parameterSize						= 100000;
				columnInfo[(int)gridColumns.colComments].columnSaveIndex					= 6;
				columnInfo[(int)gridColumns.colComments].columnDeleteIndex					= 0;
				columnInfo[(int)gridColumns.colEnteredByID].columnDBName					= "entered_by_id";
				columnInfo[(int)gridColumns.colEnteredByID].columnPrimaryKey				= false;
				columnInfo[(int)gridColumns.colEnteredByID].columnDisplayIndex				= 0;
				columnInfo[(int)gridColumns.colEnteredByID].columnDisplayWidth				= 0;
				columnInfo[(int)gridColumns.colEnteredByID].columnDisplayWidthPercent		= 0;
				columnInfo[(int)gridColumns.colEnteredByID].columnLabel						= "Entered By ID";
				columnInfo[(int)gridColumns.colEnteredByID].columnVisible					= false;
				// Entered-by is bound to the base form's txtBaseUserID text and sent as VarChar,
				// not Int. It is also the second delete parameter after id.
				columnInfo[(int)gridColumns.colEnteredByID].bindableControl					= this.txtBaseUserID;
				columnInfo[(int)gridColumns.colEnteredByID].bindableProperty				= "Text";
				columnInfo[(int)gridColumns.colEnteredByID].bindableDBParameter				= "@entered_by_id";
				columnInfo[(int)gridColumns.colEnteredByID].parameterDirection				= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEnteredByID].parameterSize                   = 50;
				columnInfo[(int)gridColumns.colEnteredByID].parameterType					= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colEnteredByID].columnSpecialType				= 1;
				// Default is the current application user's ID as a string, captured when InitForm
				// runs.
				columnInfo[(int)gridColumns.colEnteredByID].columnDefaultValue				= (((App)(MainSDIForm.appObject)).UserID).ToString();
				columnInfo[(int)gridColumns.colEnteredByID].columnSaveIndex					= 7;
				columnInfo[(int)gridColumns.colEnteredByID].columnDeleteIndex				= 2;

				columnInfo[(int)gridColumns.colEnteredByName].columnDBName						= "entered_by_name";
				columnInfo[(int)gridColumns.colEnteredByName].columnPrimaryKey					= false;
				columnInfo[(int)gridColumns.colEnteredByName].columnDisplayIndex				= 0;
				columnInfo[(int)gridColumns.colEnteredByName].columnDisplayWidth				= 0;
				columnInfo[(int)gridColumns.colEnteredByName].columnDisplayWidthPercent			= 0;
				columnInfo[(int)gridColumns.colEnteredByName].columnLabel						= "Entered By";
				columnInfo[(int)gridColumns.colEnteredByName].columnVisible						= false;
				columnInfo[(int)gridColumns.colEnteredByName].bindableControl					= null;
				columnInfo[(int)gridColumns.colEnteredByName].bindableProperty					= "";
				columnInfo[(int)gridColumns.colEnteredByName].bindableDBParameter				= null;
				columnInfo[(int)gridColumns.colEnteredByName].parameterDirection				= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEnteredByName].parameterSize						= 0;
				columnInfo[(int)gridColumns.colEnteredByName].parameterType						= SqlDbType.Int;
				columnInfo[(int)gridColumns.colEnteredByName].columnSaveIndex					= 0;
				columnInfo[(int)gridColumns.colEnteredByName].columnDeleteIndex					= 0;
				
				// Read from the retrieve results for a hidden grid column only; it has no control,
				// parameter, save index or delete index.
				columnInfo[(int)gridColumns.colCreateDate].columnDBName						= "create_date";
				columnInfo[(int)gridColumns.colCreateDate].columnPrimaryKey					= false;
				columnInfo[(int)gridColumns.colCreateDate].columnDisplayIndex				= 0;
				columnInfo[(int)gridColumns.colCreateDate].columnDisplayWidth				= 0;
				columnInfo[(int)gridColumns.colCreateDate].columnDisplayWidthPercent		= 0;
				columnInfo[(int)gridColumns.colCreateDate].columnLabel						= "Create Date";
				columnInfo[(int)gridColumns.colCreateDate].columnVisible					= false;
				columnInfo[(int)gridColumns.colCreateDate].bindableControl					= null;
				columnInfo[(int)gridColumns.colCreateDate].bindableProperty					= "Text";
				columnInfo[(int)gridColumns.colCreateDate].bindableDBParameter				= null;
				columnInfo[(int)gridColumns.colCreateDate].parameterDirection				= ParameterDirection.Input;
				columnInfo[(int)gridColumns.colCreateDate].parameterSize					= 50;
				columnInfo[(int)gridColumns.colCreateDate].parameterType					= SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colCreateDate].columnSaveIndex					= 0;
				columnInfo[(int)gridColumns.colCreateDate].columnDeleteIndex				= 0;

				// The base call comes after every procedure name and column entry is set, so new
				// columns must be added above it.
				base.InitForm();
				LoadListsAndCombos();
			}
			catch(TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, methodBase);
				throw NetEx;
			}
			catch(Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericDBMessageKey, CLASS_NAME, methodBase, SqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericMessageKey, CLASS_NAME, methodBase, Ex);
			}
		}
		
		/// <summary>
		/// Runs the base checks first. The date comparison is made only when they pass, so a
		/// missing required field is reported before a date order problem.
		/// </summary>
		protected override bool ValidateDetails()
		{
			string   methodBase = "ValidateDetails";		
			
			try
			{
				bool valid = base.ValidateDetails();
				if(valid)
				{
					// DateTime.CompareTo gives 1 when the start is later than the end. For
					// example, start on the 5th and end on the 3rd gives 1, shows the message and
					// rejects the save. Equal dates give 0 and pass.
					if(dteStartDate.Value.CompareTo(dteEndDate.Value) == 1)
					{				
						MessageBox.Show("The ending date cannot precede the starting date.", "Invalid Duration", MessageBoxButtons.OK);
						return false;
					}
				}
				// Reached when base validation failed (false) or the dates are in order (true).
				return valid;
			}
			catch(TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, methodBase);
				throw NetEx;
			}
			catch(Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericDBMessageKey, CLASS_NAME, methodBase, SqlEx);
			}
			catch(Exception Ex)
			{
				throw new TortaraException(ErrorConstants.DisplayGenericMessageKey, CLASS_NAME, methodBase, Ex);
			}
		}
		#endregion


	}
}

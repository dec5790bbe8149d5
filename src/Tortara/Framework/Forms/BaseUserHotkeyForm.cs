/*
 * Lets the current user maintain their paste hotkeys, where each row pairs a hotkey picked from a
 * combo with a block of text and four append flags. Display builds the detail controls, then
 * InitForm fills the column map, then rows are retrieved for the current user's ID, then InitGrid
 * runs. The inherited columnInfo array, indexed by the gridColumns enum, ties each database column
 * to a control property, a stored-procedure parameter and save and delete parameter positions.
 * ValidateDetails makes the text optional when any append flag is set and rejects a hotkey already
 * used by another row. After a save or delete, the application-wide hotkey collection is rebuilt
 * from the server.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Xceed.Grid;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.Controls;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Tortara.Framework.Forms
{
	/// <summary>
	/// Maintenance form for the current user's paste hotkeys.
	/// </summary>
	public class BaseUserHotkeyForm : BaseEditForm
	{
		#region Code that supports the designer.

		#region Form constants and initialization.

		/// <summary>
		/// Used both as the form's Name and as the class entry pushed onto exception call stacks.
		/// </summary>
		private const string CLASS_NAME = "BaseUserHotkeyForm";

		/// <summary>
		/// Does nothing, so the detail controls stay null until Display runs InitializeComponent.
		/// </summary>
		public BaseUserHotkeyForm()
		{
		}
		#endregion

		#region Form enumerations and local variables.
		private NLabel lblHotkey;
		private NStandardCombo cboHotkey;
		/// <summary>
		/// Multiline memo bound to the text column; ValidateDetails switches its Required flag on
		/// each validation.
		/// </summary>
		private NSimpleTextBox txtText;
		/// <summary>
		/// The four append check boxes are bound through their Checked property to the bit columns
		/// append_client_name, append_client_id, append_time and append_date.
		/// </summary>
		private NCheckBox chkAppendClientName;
		private NCheckBox chkAppendClientID;
		private NCheckBox chkAppendTime;
		private NCheckBox chkAppendDate;
		private NLabel lblText;
		#endregion
		/// <summary>
		/// Adds the eight detail controls to the inherited pnlDetails and adjusts the inherited
		/// grid and buttons, with layout suspended on the inherited panels and the form until all
		/// settings are applied.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblText = new NLabel();
			this.cboHotkey = new NStandardCombo();
			this.lblHotkey = new NLabel();
			this.txtText = new NSimpleTextBox();
			this.chkAppendDate = new NCheckBox();
			this.chkAppendTime = new NCheckBox();
			this.chkAppendClientID = new NCheckBox();
			this.chkAppendClientName = new NCheckBox();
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
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(21, 8);
			// 
			// btnEdit
			// 
			this.btnEdit.Location = new System.Drawing.Point(102, 8);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(183, 8);
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.Visible = false;
			// 
			// pnlDetails
			// 
            this.pnlDetails.Controls.Add(this.chkAppendClientName);
            this.pnlDetails.Controls.Add(this.chkAppendClientID);
			this.pnlDetails.Controls.Add(this.chkAppendTime);
			this.pnlDetails.Controls.Add(this.chkAppendDate);
			this.pnlDetails.Controls.Add(this.txtText);
			this.pnlDetails.Controls.Add(this.lblText);
			this.pnlDetails.Controls.Add(this.cboHotkey);
			this.pnlDetails.Controls.Add(this.lblHotkey);
			// 
			// lblText
			// 
			this.lblText.AssociatedLabel = null;
			this.lblText.AutoSize = true;
			this.lblText.IsDataLabel = false;
			this.lblText.Location = new System.Drawing.Point(24, 50);
			this.lblText.Name = "lblText";
			this.lblText.Required = false;
			this.lblText.Size = new System.Drawing.Size(31, 13);
			this.lblText.TabIndex = 0;
			this.lblText.Text = "Text:";
			// 
			// cboHotkey
			// 
			this.cboHotkey.AssociatedLabel = this.lblHotkey;
			this.cboHotkey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHotkey.FormattingEnabled = true;
			this.cboHotkey.IsDirty = false;
			this.cboHotkey.Location = new System.Drawing.Point(77, 16);
			this.cboHotkey.Name = "cboHotkey";
			this.cboHotkey.Required = true;
			this.cboHotkey.Size = new System.Drawing.Size(121, 21);
			this.cboHotkey.TabIndex = 1;
			// 
			// lblHotkey
			// 
			this.lblHotkey.AssociatedLabel = null;
			this.lblHotkey.AutoSize = true;
			this.lblHotkey.IsDataLabel = false;
			this.lblHotkey.Location = new System.Drawing.Point(25, 19);
			this.lblHotkey.Name = "lblHotkey";
			this.lblHotkey.Required = false;
			this.lblHotkey.Size = new System.Drawing.Size(45, 13);
			this.lblHotkey.TabIndex = 3;
			this.lblHotkey.Text = "HotKey:";
			// 
			// txtText
			// 
			this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtText.AssociatedLabel = this.lblText;
			this.txtText.HiddenText = "";
			this.txtText.IsDirty = false;
			this.txtText.Location = new System.Drawing.Point(77, 50);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.Required = true;
			this.txtText.ShowCutCopyPasteContextMenu = false;
			this.txtText.Size = new System.Drawing.Size(671, 88);
			this.txtText.TabIndex = 4;
			this.txtText.TextBoxType = NSimpleTextBox.Type.OpenMemo;
			this.txtText.UnderlineYOffset = 0;
			// 
			// chkAppendDate
			// 
			this.chkAppendDate.AssociatedLabel = null;
			this.chkAppendDate.AutoSize = true;
			this.chkAppendDate.IsDirty = false;
			this.chkAppendDate.Location = new System.Drawing.Point(221, 14);
			this.chkAppendDate.Name = "chkAppendDate";
			this.chkAppendDate.Required = false;
			this.chkAppendDate.Size = new System.Drawing.Size(89, 17);
			this.chkAppendDate.TabIndex = 5;
			this.chkAppendDate.Text = "Append Date";
			this.chkAppendDate.UseVisualStyleBackColor = true;
			// 
			// chkAppendTime
			// 
			this.chkAppendTime.AssociatedLabel = null;
			this.chkAppendTime.AutoSize = true;
			this.chkAppendTime.IsDirty = false;
			this.chkAppendTime.Location = new System.Drawing.Point(316, 14);
			this.chkAppendTime.Name = "chkAppendTime";
			this.chkAppendTime.Required = false;
			this.chkAppendTime.Size = new System.Drawing.Size(89, 17);
			this.chkAppendTime.TabIndex = 6;
			this.chkAppendTime.Text = "Append Time";
			this.chkAppendTime.UseVisualStyleBackColor = true;
			// 
			// chkAppendClientID
			// 
			this.chkAppendClientID.AssociatedLabel = null;
			this.chkAppendClientID.AutoSize = true;
			this.chkAppendClientID.IsDirty = false;
			this.chkAppendClientID.Location = new System.Drawing.Point(411, 14);
			this.chkAppendClientID.Name = "chkAppendClientID";
			this.chkAppendClientID.Required = false;
			this.chkAppendClientID.Size = new System.Drawing.Size(106, 17);
			this.chkAppendClientID.TabIndex = 7;
			this.chkAppendClientID.Text = "Append Client ID";
			this.chkAppendClientID.UseVisualStyleBackColor = true;
			// 
			// chkAppendClientName
			// 
			this.chkAppendClientName.AssociatedLabel = null;
			this.chkAppendClientName.AutoSize = true;
			this.chkAppendClientName.IsDirty = false;
			this.chkAppendClientName.Location = new System.Drawing.Point(523, 14);
			this.chkAppendClientName.Name = "chkAppendClientName";
			this.chkAppendClientName.Required = false;
			this.chkAppendClientName.Size = new System.Drawing.Size(123, 17);
			this.chkAppendClientName.TabIndex = 8;
			this.chkAppendClientName.Text = "Append Client Name";
			this.chkAppendClientName.UseVisualStyleBackColor = true;
			// 
			// BaseUserHotkeyForm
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
		#endregion

		#region Form Methods.
		/// <summary>
		/// Runs the full setup in a fixed order: base display, control creation, column mapping,
		/// data retrieval for the logged-in user, and grid setup. A TortaraException gets this
		/// method's frame added and is rethrown, while SqlException and any other exception are
		/// wrapped in a new TortaraException with an empty message.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			const string METHOD_NAME="Display";
			try
			{
				base.Display(arguments);

				// Must come before InitForm, because InitForm stores references to txtText,
				// cboHotkey and the check boxes in columnInfo; called later, those bindings would
				// hold null.
				InitializeComponent();

				InitForm();

				// Rows are limited to the current user by passing the logged-in user's ID as the
				// retrieval argument.
				this.RetrieveData(MainSDIForm.appObject.UserID);

				InitGrid();
			}
			catch (TortaraException ne)
			{
				// The same exception object is rethrown with this class and method added to its
				// call stack, so callers see the whole chain.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException se)
			{
				// SqlException is caught ahead of the general handler so database errors are
				// wrapped on their own, though both paths build the same TortaraException.
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Same sequence and error handling as the object[] overload, for callers that pass string
		/// arguments.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			const string METHOD_NAME="Display";
			try
			{
				base.Display(arguments);

				this.InitializeComponent();

				this.InitForm();

				this.RetrieveData(MainSDIForm.appObject.UserID);

				InitGrid();
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Sets the column count, hides the group-by row, runs base initialization, fills the
		/// hotkey combo, names the stored procedures, and then describes all eight columns in
		/// columnInfo.
		/// </summary>
		protected override void InitForm()
		{
			const string METHOD_NAME="InitForm";
			try
			{
				this.IsDeleteAuditAware = true;

				// Must equal the number of gridColumns members (0 to 7), because it sizes
				// columnInfo and each enum value is used as an index into it.
				gridColumnCount = 8;

				this.groupByRow1.Visible = false;


				base.InitForm();

				// Initialize lists and combos on the details panel.
				this.LoadListsAndCombos();

				// Set the names of the stored procedures for this form.
				this.commandObjects.cmdSelectProc = "common_retrieve_user_paste_hotkey_list_p";
				// Insert and update share one save procedure, so both receive the same parameters
				// in the same columnSaveIndex order.
				this.commandObjects.cmdInsertProc = "common_save_user_paste_hotkey_p";
				this.commandObjects.cmdUpdateProc = "common_save_user_paste_hotkey_p";
				this.commandObjects.cmdDeleteProc = "common_delete_user_hokey_p";

				//initialize form variables and controls
				this.columnInfo = new ColumnInfo[gridColumnCount];

				// user_id is hidden and forms the primary key together with hotkey_value. It has
				// no bound control and gets its value from the ParameterDefault default, and it
				// takes position 1 for both save and delete.
				columnInfo[(int)gridColumns.colUser_id].columnDBName = "user_id";
				columnInfo[(int)gridColumns.colUser_id].columnPrimaryKey = true;
				columnInfo[(int)gridColumns.colUser_id].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colUser_id].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colUser_id].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colUser_id].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colUser_id].columnLabel = "User ID";
				columnInfo[(int)gridColumns.colUser_id].columnVisible = false;
				columnInfo[(int)gridColumns.colUser_id].bindableControl = null;
				columnInfo[(int)gridColumns.colUser_id].bindableProperty = "";
				columnInfo[(int)gridColumns.colUser_id].bindableDBParameter = "@user_id";
				columnInfo[(int)gridColumns.colUser_id].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colUser_id].parameterSize = 4;
				columnInfo[(int)gridColumns.colUser_id].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colUser_id].columnSpecialType = ColumnSpecialTypes.ParameterDefault;
				// The user's ID is captured as a string when InitForm runs; with an ID of 42,
				// every save and delete sends "42" as @user_id.
				columnInfo[(int)gridColumns.colUser_id].columnDefaultValue = MainSDIForm.appObject.UserID.ToString();
				columnInfo[(int)gridColumns.colUser_id].columnSaveIndex = 1;
				columnInfo[(int)gridColumns.colUser_id].columnDeleteIndex = 1;

				// The only column with a width percentage (100), so the hotkey text takes the
				// grid's full width. Its delete index is 0, like every other non-key column, while
				// the two key columns take delete positions 1 and 2.
				columnInfo[(int)gridColumns.colText].columnDBName = "text";
				columnInfo[(int)gridColumns.colText].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colText].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colText].columnDisplayIndex = 2;
				columnInfo[(int)gridColumns.colText].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colText].columnDisplayWidthPercent = 100;
				columnInfo[(int)gridColumns.colText].columnLabel = "Text";
				columnInfo[(int)gridColumns.colText].columnVisible = true;
				columnInfo[(int)gridColumns.colText].bindableControl = this.txtText;
				columnInfo[(int)gridColumns.colText].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colText].bindableDBParameter = "@text";
				columnInfo[(int)gridColumns.colText].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colText].parameterSize = 80000;
				columnInfo[(int)gridColumns.colText].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colText].columnSaveIndex = 2;
				columnInfo[(int)gridColumns.colText].columnDeleteIndex = 0;

				// The hotkey's numeric value comes from the combo's SelectedValue, which is
				// hotkey_id from common_hotkeys_t. It is the second key column, at save position 3
				// and delete position 2.
				columnInfo[(int)gridColumns.colhotkeyValue].columnDBName = "hotkey_value";
				columnInfo[(int)gridColumns.colhotkeyValue].columnPrimaryKey = true;
				columnInfo[(int)gridColumns.colhotkeyValue].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colhotkeyValue].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colhotkeyValue].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colhotkeyValue].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colhotkeyValue].columnLabel = "HotkeyValue";
				columnInfo[(int)gridColumns.colhotkeyValue].columnVisible = false;
				columnInfo[(int)gridColumns.colhotkeyValue].bindableControl = this.cboHotkey;
				columnInfo[(int)gridColumns.colhotkeyValue].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colhotkeyValue].bindableDBParameter = "@hotkey_value";
				columnInfo[(int)gridColumns.colhotkeyValue].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colhotkeyValue].parameterSize = 0;
				columnInfo[(int)gridColumns.colhotkeyValue].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colhotkeyValue].columnSaveIndex = 3;
				columnInfo[(int)gridColumns.colhotkeyValue].columnDeleteIndex = 2;

				// Bound to the combo's Text, so the grid shows the description for the chosen
				// hotkey. Its save and delete indexes are both 0.
				columnInfo[(int)gridColumns.colhotkeyDesc].columnDBName = "hotkey_description";
				columnInfo[(int)gridColumns.colhotkeyDesc].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colhotkeyDesc].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colhotkeyDesc].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colhotkeyDesc].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colhotkeyDesc].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colhotkeyDesc].columnLabel = "Hot Key";
				columnInfo[(int)gridColumns.colhotkeyDesc].columnVisible = true;
				columnInfo[(int)gridColumns.colhotkeyDesc].bindableControl = this.cboHotkey;
				columnInfo[(int)gridColumns.colhotkeyDesc].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colhotkeyDesc].bindableDBParameter = "@hotkey_description";
				columnInfo[(int)gridColumns.colhotkeyDesc].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colhotkeyDesc].parameterSize = 0;
				columnInfo[(int)gridColumns.colhotkeyDesc].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colhotkeyDesc].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colhotkeyDesc].columnDeleteIndex = 0;

				// Each append flag is bound to a check box's Checked property and sent as a bit
				// parameter, at save positions 4 to 7 in the order date, time, client ID, client
				// name. Each has a ParameterDefault of "false".
				columnInfo[(int)gridColumns.colAppendDate].columnDBName = "append_date";
				columnInfo[(int)gridColumns.colAppendDate].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colAppendDate].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colAppendDate].columnDisplayIndex = 1;  // Set to 1 so we are always grabbing the data
				columnInfo[(int)gridColumns.colAppendDate].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colAppendDate].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colAppendDate].columnLabel = "Append Date";
				columnInfo[(int)gridColumns.colAppendDate].columnVisible = true;
				columnInfo[(int)gridColumns.colAppendDate].bindableControl = this.chkAppendDate;
				columnInfo[(int)gridColumns.colAppendDate].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colAppendDate].bindableDBParameter = "@appendDate";
				columnInfo[(int)gridColumns.colAppendDate].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAppendDate].parameterSize = 1;
				columnInfo[(int)gridColumns.colAppendDate].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colAppendDate].columnSaveIndex = 4;
				columnInfo[(int)gridColumns.colAppendDate].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colAppendDate].columnSpecialType = ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colAppendDate].columnDefaultValue = "false";

				columnInfo[(int)gridColumns.colAppendTime].columnDBName = "append_time";
				columnInfo[(int)gridColumns.colAppendTime].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colAppendTime].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colAppendTime].columnDisplayIndex = 1; // Set to 1 so we are always grabbing the data
				columnInfo[(int)gridColumns.colAppendTime].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colAppendTime].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colAppendTime].columnLabel = "Append Time";
				columnInfo[(int)gridColumns.colAppendTime].columnVisible = true;
				columnInfo[(int)gridColumns.colAppendTime].bindableControl = this.chkAppendTime;
				columnInfo[(int)gridColumns.colAppendTime].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colAppendTime].bindableDBParameter = "@appendTime";
				columnInfo[(int)gridColumns.colAppendTime].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAppendTime].parameterSize = 1;
				columnInfo[(int)gridColumns.colAppendTime].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colAppendTime].columnSaveIndex = 5;
				columnInfo[(int)gridColumns.colAppendTime].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colAppendTime].columnSpecialType = ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colAppendTime].columnDefaultValue = "false";

				columnInfo[(int)gridColumns.colAppendClientID].columnDBName = "append_client_id";
				columnInfo[(int)gridColumns.colAppendClientID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colAppendClientID].columnAutoIncrement = false;
				// Unlike the other three flags, the client ID flag is marked columnVisible false.
				columnInfo[(int)gridColumns.colAppendClientID].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colAppendClientID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colAppendClientID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colAppendClientID].columnLabel = "Append Client ID";
				columnInfo[(int)gridColumns.colAppendClientID].columnVisible = false;
				columnInfo[(int)gridColumns.colAppendClientID].bindableControl = this.chkAppendClientID;
				columnInfo[(int)gridColumns.colAppendClientID].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colAppendClientID].bindableDBParameter = "@appendClientId";
				columnInfo[(int)gridColumns.colAppendClientID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAppendClientID].parameterSize = 1;
				columnInfo[(int)gridColumns.colAppendClientID].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colAppendClientID].columnSaveIndex = 6;
				columnInfo[(int)gridColumns.colAppendClientID].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colAppendClientID].columnSpecialType = ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colAppendClientID].columnDefaultValue = "false";

				columnInfo[(int)gridColumns.colAppendClientName].columnDBName = "append_client_name";
				columnInfo[(int)gridColumns.colAppendClientName].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colAppendClientName].columnAutoIncrement = false;
				columnInfo[(int)gridColumns.colAppendClientName].columnDisplayIndex = 1; 
				columnInfo[(int)gridColumns.colAppendClientName].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colAppendClientName].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colAppendClientName].columnLabel = "Append Client Name";
				columnInfo[(int)gridColumns.colAppendClientName].columnVisible = true;
				columnInfo[(int)gridColumns.colAppendClientName].bindableControl = this.chkAppendClientName;
				columnInfo[(int)gridColumns.colAppendClientName].bindableProperty = "Checked";
				columnInfo[(int)gridColumns.colAppendClientName].bindableDBParameter = "@appendClientName";
				columnInfo[(int)gridColumns.colAppendClientName].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colAppendClientName].parameterSize = 1;
				columnInfo[(int)gridColumns.colAppendClientName].parameterType = SqlDbType.Bit;
				columnInfo[(int)gridColumns.colAppendClientName].columnSaveIndex = 7;
				columnInfo[(int)gridColumns.colAppendClientName].columnDeleteIndex = 0;
				columnInfo[(int)gridColumns.colAppendClientName].columnSpecialType = ColumnSpecialTypes.ParameterDefault;
				columnInfo[(int)gridColumns.colAppendClientName].columnDefaultValue = "false";
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		/// <summary>
		/// Loads cboHotkey from common_hotkeys_t with hotkey_id as the value and hotkey_description
		/// as the display text.
		/// </summary>
		private void LoadListsAndCombos()
		{
			const string METHOD_NAME="LoadListsAndCombos";
			try
			{
				CommonMethods.FillBoundCombo(MainSDIForm.Server, "hotkey_id", "hotkey_description",
					"common_hotkeys_t", this.cboHotkey, null, false, false);

				// Clears the selection, so SelectedValue stays empty until the user picks a
				// hotkey, and ValidateDetails fails while it is empty.
				this.cboHotkey.SelectedIndex = -1;
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		// This method is used to perform form level validation.
		protected override bool ValidateDetails()
		{
			const string METHOD_NAME="ValidateDetails";
			bool result;

			try
			{
				// Text is required only when no append flag is checked. For example, with only
				// Append Date checked, an empty text still passes. The flag is set before
				// base.ValidateDetails runs, so that check sees the current rule.
				if (this.chkAppendClientID.Checked == true || this.chkAppendClientName.Checked == true  ||
					this.chkAppendDate.Checked == true || this.chkAppendTime.Checked == true)

				{
					this.txtText.Required = false;
				}
				else
				{
					this.txtText.Required = true;
				}

				result = base.ValidateDetails();

				// Checks for duplicates by comparing the chosen value with hotkey_value in every
				// grid row, skipping the current row by its index. With rows holding 3 and 5,
				// editing the row with 5 and choosing 3 matches the other row and fails, while
				// keeping 5 matches only the current row and passes. With no selection the result
				// is false and no message is shown.
				if (this.cboHotkey.SelectedValue != null && this.cboHotkey.SelectedValue != DBNull.Value)
				{
					int hotkeyValue = Convert.ToInt32(this.cboHotkey.SelectedValue);
					foreach (Xceed.Grid.DataRow dataRow in this.grdDetails.DataRows)
					{
						// Convert.ToInt32 throws on a DBNull cell, and the general catch below
						// turns that into a TortaraException. The message box appears once for
						// each matching row.
						if (Convert.ToInt32(dataRow.Cells["hotkey_value"].Value) == hotkeyValue &&
							this.grdDetails.DataRows.IndexOf(dataRow) != this.grdDetails.DataRows.IndexOf((Xceed.Grid.DataRow)this.grdDetails.CurrentRow))
						{
							result = false;
							requiredFieldIsNull = true;
							MessageBox.Show("This hotkey already exists, please edit or delete the existing hotkey before saving a new one with this value.", "Hot key already exists.");
						}
					}
				}
				else
				{
					result = false;
				}

				return(result);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch (SqlException se)
			{
				throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
			}
			catch (System.Exception e)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e);
			}
		}

		#region Button Events

		/// <summary>
		/// After the base delete, the current user's hotkey collection is rebuilt from the server
		/// so the application uses the updated set. Errors here are shown with Error.Show instead
		/// of being rethrown, and an exception from the base delete skips the rebuild.
		/// </summary>
		protected override void btnDelete_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnDelete_Click";
			try
			{
				base.btnDelete_Click(sender, e);

				MainSDIForm.appObject.UserHotKeys = new HotkeyTextItemCollection(MainSDIForm.appObject.UserID, MainSDIForm.Server);
			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException se)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (System.Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Same pattern as delete: the base save runs first, then the application-wide hotkey
		/// collection is reloaded for the current user. Errors are shown rather than propagated.
		/// </summary>
		protected override void btnSave_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnSave_Click";
			try
			{
				base.btnSave_Click(sender, e);

				MainSDIForm.appObject.UserHotKeys = new HotkeyTextItemCollection(MainSDIForm.appObject.UserID, MainSDIForm.Server);

			}
			catch (TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch (SqlException se)
			{
				Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se));
			}
			catch (System.Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
			}
		}

		#endregion

		#endregion

		#region Form enumerations and local variables.
		
		/// <summary>
		/// Each value is a fixed index into columnInfo. A new column needs a new member here, a
		/// larger gridColumnCount and a full descriptor in InitForm.
		/// </summary>
		private enum gridColumns : int
		{
			colUser_id = 0,
			colText = 1,
			colhotkeyValue = 2,
			colhotkeyDesc = 3,
			colAppendDate = 4,
			colAppendTime = 5,
			colAppendClientID = 6,
			colAppendClientName = 7
		}

		#endregion

	}

}

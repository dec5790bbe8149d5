/*
 * Edits trigger rules in a grid with a details panel: each rule links a triggering event and
 * sub-type to an event to schedule, a day count, a responsible staff type and, for staff value 3,
 * a specific user. InitForm fills a columnInfo table that ties each grid column to a bound
 * control, a stored-procedure parameter and its position, and the base form reads that table to
 * retrieve, show and save rows. The sub-type is edited through two combos: a hidden one bound to
 * the row that holds the full table kept in DTEventKeyCbo, and a visible one that shows a copy
 * filtered by triggering event while adding or editing. Save copies the visible choice into the
 * hidden combo and the row, then restores the full list; cancel, edit and the hidden combo's
 * change handler keep the two in step. Errors are wrapped in TortaraException with class and
 * method names; click and change handlers show them, while the other methods rethrow.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

using Tortara.Framework.ExceptionManagement;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Extends BaseNewEditForm, whose grid grdDetails, currency manager cm, currentMode and button
	/// handlers the overrides below build on. Each override calls into the base at a fixed point,
	/// and the code around that call keeps the two sub-type combos and the specific-user combo
	/// consistent with the current row and mode.
	/// </summary>
	public class Triggers : BaseNewEditForm, ISolsalioForm
	{
		#region Declarations
		/// <summary>
		/// Pushed with each method name onto a TortaraException's call stack, or passed when
		/// another exception is wrapped, so every error raised here names this form.
		/// </summary>
		private string CLASS_NAME = "Triggers";
		

		/// <summary>
		/// The complete sub-type table returned when the hidden combo is filled. It is never
		/// filtered in place: filterDataTable copies matching rows out of it, and save and cancel
		/// give it back to the visible combo. LoadListsAndCombos replaces it on every InitForm.
		/// </summary>
		private System.Data.DataTable DTEventKeyCbo = null;
		/// <summary>
		/// Read and written only by cboTriggeringEvent_SelectedIndexChanged, together with the base
		/// isCanceling flag; it starts false.
		/// </summary>
		private bool cancelled = false;

		/// <summary>
		/// Disposed in Dispose when not null; InitializeComponent as shown does not create it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Tortara.Framework.Controls.NLabel lblTriggerName;
		private Tortara.Framework.Controls.NLabel lblResponsibleStaff;
		private Tortara.Framework.Controls.NStandardCombo cboResponsibleStaff;
		private Tortara.Framework.Controls.NLabel lblScheduleOut;
		private Tortara.Framework.Controls.NNumericUpDown nudNumDays;
		private Tortara.Framework.Controls.NLabel lblEventToSchedule;
		private Tortara.Framework.Controls.NStandardCombo cboEventToTrigger;
		private Tortara.Framework.Controls.NLabel lblTriggeringEvent;
		private Tortara.Framework.Controls.NStandardCombo cboTriggeringEvent;
		private Tortara.Framework.Controls.NSimpleTextBox txtTriggerDesc;
		private Tortara.Framework.Controls.NLabel lblDescription;
		private Tortara.Framework.Controls.NSimpleTextBox txtTriggerName;
		private Tortara.Framework.Controls.NLabel lblSpecificUser;
		private Tortara.Framework.Controls.NStandardCombo cboSpecificUser;
		/// <summary>
		/// The "days" caption placed just after the number box.
		/// </summary>
		private Tortara.Framework.Controls.NLabel nLabel1;
		private Tortara.Framework.Controls.NLabel lblEventType;
		/// <summary>
		/// The sub-type combo the user picks from. No columnInfo entry names it, so its choice
		/// reaches the row only when btnSave_Click copies it into the hidden combo.
		/// </summary>
		private Tortara.Framework.Controls.NStandardCombo cboEventTypeVisible;
		/// <summary>
		/// Never shown. columnInfo binds it to the row's sub-type key and text, and its
		/// SelectedIndexChanged handler mirrors each new value into the visible combo.
		/// </summary>
		private Tortara.Framework.Controls.NStandardCombo cboEventTypeHidden;
		#endregion
		
		/// <summary>
		/// The enum order is the index into columnInfo, so it must keep matching the fifteen
		/// entries set in InitForm.
		/// </summary>
		private enum gridColumns
		{
			/// <summary>
			/// Most ID entries are followed by the description entry for the same combo, so each
			/// such pair shares one bound control, binding SelectedValue and Text respectively.
			/// </summary>
			colID, colTriggerName, colTriggerDescription, colTriggeringEventID, colTriggeringEventDescription, colEventToTriggerID, 
			colEventToTriggerDescription, colNumberDays, colResponsibleStaffID, colResponsibleStaff, colSpecificUserID, 
			colSpecificUser, colModifiedBy,colEventKeyID, colEventKeyDesc
		};

		#region Constructor and InitForm
		/// <summary>
		/// Builds the controls only; the columns, lists and data are set up later by InitForm,
		/// which each Display call runs.
		/// </summary>
		public Triggers()
		{
			
			InitializeComponent();
		}

		/// <summary>
		/// Runs again on every Display call, so columnInfo is rebuilt and every combo list is
		/// fetched again each time the form is shown. Exceptions are rethrown to the caller rather
		/// than shown here.
		/// </summary>
		protected override void InitForm()
		{
			const string METHOD_NAME = "InitForm()";

			try
			{
				this.groupByRow1.Visible = false;

				// Set before base.InitForm, which runs only at the end of this method.
				base.IsDeleteAuditAware = true;

				// Init the stored procedures
				commandObjects.cmdSelectProc = "solsalio_triggers_retrieve_p";
				// Insert and update share one save procedure, so the same parameter list, led by
				// @id, is sent for both kinds of save.
				commandObjects.cmdInsertProc = "solsalio_triggers_save_p";
				commandObjects.cmdUpdateProc = "solsalio_triggers_save_p";
				commandObjects.cmdDeleteProc = "solsalio_triggers_delete_p";

				// Init the grid columns
				this.gridColumnCount = 15;
				// ColumnInfo is a value type: the array slots are never created with new, yet
				// their fields are assigned directly. A field an entry leaves unset, such as
				// columnDisplayWidth on some entries, keeps its default. The enum values index
				// this array, so a value of 15 or above would throw here.
				columnInfo = new ColumnInfo[gridColumnCount];

				columnInfo[(int)gridColumns.colID].columnDBName = "id";
				columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
				columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
				// A display index and widths of 0 together with columnVisible false keep the key
				// out of the grid.
				columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colID].columnLabel = "ID";
				columnInfo[(int)gridColumns.colID].columnVisible = false;
				columnInfo[(int)gridColumns.colID].bindableControl = null;
				columnInfo[(int)gridColumns.colID].bindableProperty = "";
				// InputOutput lets the save procedure return the id of a newly inserted row.
				columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
				columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colID].parameterSize = 0;
				columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
				// The save and delete indexes give each parameter's position in the procedure
				// call. Description columns use 0 and have no DB parameter; they only carry
				// display text from the same combo as their ID column.
				columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
				// Save and delete use the same positions 1 to 9 for the columns that carry
				// parameters; only the sub-type key, at save position 10, is left out of delete.
				columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
				
				columnInfo[(int)gridColumns.colTriggerName].columnDBName = "trigger_name";
				columnInfo[(int)gridColumns.colTriggerName].columnPrimaryKey = false;
				// Display index 1 makes the name the first visible grid column. The six visible
				// columns run 1 to 6: name, triggering event, sub-type, event to schedule, days,
				// responsible staff.
				columnInfo[(int)gridColumns.colTriggerName].columnDisplayIndex = 1;
				columnInfo[(int)gridColumns.colTriggerName].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colTriggerName].columnLabel = "Trigger Name";
				columnInfo[(int)gridColumns.colTriggerName].columnVisible = true;
				columnInfo[(int)gridColumns.colTriggerName].bindableControl = txtTriggerName;
				columnInfo[(int)gridColumns.colTriggerName].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colTriggerName].bindableDBParameter = "@trigger_name";
				columnInfo[(int)gridColumns.colTriggerName].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colTriggerName].parameterSize = 50;
				columnInfo[(int)gridColumns.colTriggerName].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colTriggerName].columnSaveIndex = 2;
				columnInfo[(int)gridColumns.colTriggerName].columnDeleteIndex = 2;

				columnInfo[(int)gridColumns.colTriggerDescription].columnDBName = "trigger_description";
				columnInfo[(int)gridColumns.colTriggerDescription].columnPrimaryKey = false;
				// The description is edited in the details panel but is not shown in the grid.
				columnInfo[(int)gridColumns.colTriggerDescription].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colTriggerDescription].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colTriggerDescription].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colTriggerDescription].columnLabel = "Trigger Description";
				columnInfo[(int)gridColumns.colTriggerDescription].columnVisible = false;
				columnInfo[(int)gridColumns.colTriggerDescription].bindableControl = txtTriggerDesc;
				columnInfo[(int)gridColumns.colTriggerDescription].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colTriggerDescription].bindableDBParameter = "@trigger_description";
				columnInfo[(int)gridColumns.colTriggerDescription].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colTriggerDescription].parameterSize = 250;
				columnInfo[(int)gridColumns.colTriggerDescription].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colTriggerDescription].columnSaveIndex = 3;
				columnInfo[(int)gridColumns.colTriggerDescription].columnDeleteIndex = 3;

				columnInfo[(int)gridColumns.colTriggeringEventID].columnDBName = "triggering_event_id";
				columnInfo[(int)gridColumns.colTriggeringEventID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colTriggeringEventID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colTriggeringEventID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colTriggeringEventID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colTriggeringEventID].columnLabel = "Triggering Event ID";
				columnInfo[(int)gridColumns.colTriggeringEventID].columnVisible = false;
				columnInfo[(int)gridColumns.colTriggeringEventID].bindableControl = cboTriggeringEvent;
				// Binding SelectedValue stores the id from the combo's "id" value member in the
				// row, not the text shown.
				columnInfo[(int)gridColumns.colTriggeringEventID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colTriggeringEventID].bindableDBParameter = "@triggering_event_id";
				columnInfo[(int)gridColumns.colTriggeringEventID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colTriggeringEventID].parameterSize = 2;
				columnInfo[(int)gridColumns.colTriggeringEventID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colTriggeringEventID].columnSaveIndex = 4;
				columnInfo[(int)gridColumns.colTriggeringEventID].columnDeleteIndex = 4;

				columnInfo[(int)gridColumns.colTriggeringEventDescription].columnDBName = "triggering_event_desc";
				columnInfo[(int)gridColumns.colTriggeringEventDescription].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colTriggeringEventDescription].columnDisplayIndex = 2;
				// This column and the sub-type column each take 50 percent; every other entry sets
				// 0.
				columnInfo[(int)gridColumns.colTriggeringEventDescription].columnDisplayWidthPercent = 50;
				columnInfo[(int)gridColumns.colTriggeringEventDescription].columnLabel = "Triggering Event";
				columnInfo[(int)gridColumns.colTriggeringEventDescription].columnVisible = true;
				columnInfo[(int)gridColumns.colTriggeringEventDescription].bindableControl = cboTriggeringEvent;
				columnInfo[(int)gridColumns.colTriggeringEventDescription].bindableProperty = "Text";
				// This column is bound to the Text of the same combo as the ID column, so the grid
				// shows a name while the ID is what gets saved.
				columnInfo[(int)gridColumns.colTriggeringEventDescription].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colTriggeringEventDescription].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colTriggeringEventDescription].parameterSize = 0;
				columnInfo[(int)gridColumns.colTriggeringEventDescription].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colTriggeringEventDescription].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colTriggeringEventDescription].columnDeleteIndex = 0;
			
				// The row column sched_event_object_id is sent as @event_to_trigger. The names
				// differ, so this entry is the only link between them.
				columnInfo[(int)gridColumns.colEventToTriggerID].columnDBName = "sched_event_object_id";
				columnInfo[(int)gridColumns.colEventToTriggerID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colEventToTriggerID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colEventToTriggerID].columnDisplayWidth = 0;
				columnInfo[(int)gridColumns.colEventToTriggerID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colEventToTriggerID].columnLabel = "Event To Trigger ID";
				columnInfo[(int)gridColumns.colEventToTriggerID].columnVisible = false;
				columnInfo[(int)gridColumns.colEventToTriggerID].bindableControl = cboEventToTrigger;
				columnInfo[(int)gridColumns.colEventToTriggerID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colEventToTriggerID].bindableDBParameter = "@event_to_trigger";
				columnInfo[(int)gridColumns.colEventToTriggerID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEventToTriggerID].parameterSize = 4;
				columnInfo[(int)gridColumns.colEventToTriggerID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colEventToTriggerID].columnSaveIndex = 5;
				columnInfo[(int)gridColumns.colEventToTriggerID].columnDeleteIndex = 5;

				columnInfo[(int)gridColumns.colEventToTriggerDescription].columnDBName = "sched_event_object_desc";
				columnInfo[(int)gridColumns.colEventToTriggerDescription].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].columnDisplayIndex = 4;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].columnLabel = "Event To Schedule";
				columnInfo[(int)gridColumns.colEventToTriggerDescription].columnVisible = true;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].bindableControl = cboEventToTrigger;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colEventToTriggerDescription].bindableDBParameter = null;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].parameterDirection = ParameterDirection.InputOutput;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].parameterSize = 50;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colEventToTriggerDescription].columnDeleteIndex = 0;

				// Display aligns this grid column left by looking it up under its DB name
				// num_days, so renaming it here means changing that lookup too.
				columnInfo[(int)gridColumns.colNumberDays].columnDBName = "num_days";
				columnInfo[(int)gridColumns.colNumberDays].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colNumberDays].columnDisplayIndex = 5;
				columnInfo[(int)gridColumns.colNumberDays].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colNumberDays].columnLabel = "Schedule Out Days";
				columnInfo[(int)gridColumns.colNumberDays].columnVisible = true;
				columnInfo[(int)gridColumns.colNumberDays].bindableControl = nudNumDays;
				columnInfo[(int)gridColumns.colNumberDays].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colNumberDays].bindableDBParameter = "@number_of_days";
				columnInfo[(int)gridColumns.colNumberDays].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colNumberDays].parameterSize = 5;
				columnInfo[(int)gridColumns.colNumberDays].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colNumberDays].columnSaveIndex = 6;
				columnInfo[(int)gridColumns.colNumberDays].columnDeleteIndex = 6;
				// A default of "0" gives a new rule a day count of zero when nothing is entered.
				columnInfo[(int)gridColumns.colNumberDays].columnSpecialType = 1;
				columnInfo[(int)gridColumns.colNumberDays].columnDefaultValue = "0";

				columnInfo[(int)gridColumns.colResponsibleStaffID].columnDBName = "responsible_staff_id";
				columnInfo[(int)gridColumns.colResponsibleStaffID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colResponsibleStaffID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colResponsibleStaffID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colResponsibleStaffID].columnLabel = "Responsible Staff";
				columnInfo[(int)gridColumns.colResponsibleStaffID].columnVisible = false;
				// This combo's value drives the specific-user rule: value 3 enables
				// cboSpecificUser and makes it required.
				columnInfo[(int)gridColumns.colResponsibleStaffID].bindableControl = cboResponsibleStaff;
				columnInfo[(int)gridColumns.colResponsibleStaffID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colResponsibleStaffID].bindableDBParameter = "@responsible_staff";
				columnInfo[(int)gridColumns.colResponsibleStaffID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colResponsibleStaffID].parameterSize = 4;
				columnInfo[(int)gridColumns.colResponsibleStaffID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colResponsibleStaffID].columnSaveIndex = 7;
				columnInfo[(int)gridColumns.colResponsibleStaffID].columnDeleteIndex = 7;

				columnInfo[(int)gridColumns.colResponsibleStaff].columnDBName = "responsible_staff";
				columnInfo[(int)gridColumns.colResponsibleStaff].columnPrimaryKey = false;
				// The grid shows the staff name, not the id, at display index 6, the last visible
				// column.
				columnInfo[(int)gridColumns.colResponsibleStaff].columnDisplayIndex = 6;
				columnInfo[(int)gridColumns.colResponsibleStaff].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colResponsibleStaff].columnLabel = "Responsible Staff";
				columnInfo[(int)gridColumns.colResponsibleStaff].columnVisible = true;
				columnInfo[(int)gridColumns.colResponsibleStaff].bindableControl = cboResponsibleStaff;
				columnInfo[(int)gridColumns.colResponsibleStaff].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colResponsibleStaff].bindableDBParameter = null;
				columnInfo[(int)gridColumns.colResponsibleStaff].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colResponsibleStaff].parameterSize = 25;
				columnInfo[(int)gridColumns.colResponsibleStaff].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colResponsibleStaff].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colResponsibleStaff].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colSpecificUserID].columnDBName = "specific_user_id";
				columnInfo[(int)gridColumns.colSpecificUserID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colSpecificUserID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colSpecificUserID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSpecificUserID].columnLabel = "Specific User ID";
				columnInfo[(int)gridColumns.colSpecificUserID].columnVisible = false;
				// Bound to cboSpecificUser's value, which is cleared to no selection whenever
				// staff is not 3 during add or edit.
				columnInfo[(int)gridColumns.colSpecificUserID].bindableControl = cboSpecificUser;
				columnInfo[(int)gridColumns.colSpecificUserID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colSpecificUserID].bindableDBParameter = "@specific_user_id";
				columnInfo[(int)gridColumns.colSpecificUserID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSpecificUserID].parameterSize = 4;
				columnInfo[(int)gridColumns.colSpecificUserID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colSpecificUserID].columnSaveIndex = 8;
				columnInfo[(int)gridColumns.colSpecificUserID].columnDeleteIndex = 8;

				columnInfo[(int)gridColumns.colSpecificUser].columnDBName = "specific_user";
				columnInfo[(int)gridColumns.colSpecificUser].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colSpecificUser].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colSpecificUser].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colSpecificUser].columnLabel = "Specific User";
				// The specific user's name is kept in the row but never shown in the grid.
				columnInfo[(int)gridColumns.colSpecificUser].columnVisible = false;
				columnInfo[(int)gridColumns.colSpecificUser].bindableControl = cboSpecificUser;
				columnInfo[(int)gridColumns.colSpecificUser].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colSpecificUser].bindableDBParameter = null;
				columnInfo[(int)gridColumns.colSpecificUser].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colSpecificUser].parameterSize = 25;
				columnInfo[(int)gridColumns.colSpecificUser].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colSpecificUser].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colSpecificUser].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colModifiedBy].columnDBName = "modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colModifiedBy].columnLabel = "User ID";
				columnInfo[(int)gridColumns.colModifiedBy].columnVisible = false;
				// Bound to the base form's txtBaseUserID text box rather than to a control on this
				// form.
				columnInfo[(int)gridColumns.colModifiedBy].bindableControl = txtBaseUserID;
				columnInfo[(int)gridColumns.colModifiedBy].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colModifiedBy].bindableDBParameter = "@modified_by";
				columnInfo[(int)gridColumns.colModifiedBy].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colModifiedBy].parameterSize = 50;
				columnInfo[(int)gridColumns.colModifiedBy].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colModifiedBy].columnSaveIndex = 9;
				columnInfo[(int)gridColumns.colModifiedBy].columnDeleteIndex = 9;
				columnInfo[(int)gridColumns.colModifiedBy].columnSpecialType = 1;
				// modified_by defaults to the logged-in user's ID, taken when the form is
				// initialised.
				columnInfo[(int)gridColumns.colModifiedBy].columnDefaultValue = "" + ((App)MainSDIForm.appObject).UserID;

				columnInfo[(int)gridColumns.colEventKeyID].columnDBName = "trigger_event_key_id";
				columnInfo[(int)gridColumns.colEventKeyID].columnPrimaryKey = false;
				columnInfo[(int)gridColumns.colEventKeyID].columnDisplayIndex = 0;
				columnInfo[(int)gridColumns.colEventKeyID].columnDisplayWidthPercent = 0;
				columnInfo[(int)gridColumns.colEventKeyID].columnLabel = "Key ID";
				columnInfo[(int)gridColumns.colEventKeyID].columnVisible = false;
				// The sub-type columns bind to the hidden combo. The visible combo shows a
				// filtered list whose indexes differ from the full table.
				columnInfo[(int)gridColumns.colEventKeyID].bindableControl = this.cboEventTypeHidden;
				columnInfo[(int)gridColumns.colEventKeyID].bindableProperty = "SelectedValue";
				columnInfo[(int)gridColumns.colEventKeyID].bindableDBParameter = "@trigger_event_key_id";
				columnInfo[(int)gridColumns.colEventKeyID].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEventKeyID].parameterSize = 25;
				columnInfo[(int)gridColumns.colEventKeyID].parameterType = SqlDbType.Int;
				columnInfo[(int)gridColumns.colEventKeyID].columnSaveIndex = 10;
				// The delete index is 0 here, unlike the other saved columns, so this value takes
				// no place in the delete call.
				columnInfo[(int)gridColumns.colEventKeyID].columnDeleteIndex = 0;

				columnInfo[(int)gridColumns.colEventKeyDesc].columnDBName = "trigger_event_key";
				columnInfo[(int)gridColumns.colEventKeyDesc].columnPrimaryKey = false;
				// Display index 3 places the sub-type between the triggering event (2) and the
				// event to schedule (4).
				columnInfo[(int)gridColumns.colEventKeyDesc].columnDisplayIndex = 3;
				columnInfo[(int)gridColumns.colEventKeyDesc].columnDisplayWidthPercent = 50;
				columnInfo[(int)gridColumns.colEventKeyDesc].columnLabel = "Event Sub-Type";
				columnInfo[(int)gridColumns.colEventKeyDesc].columnVisible = true;
				// btnSave_Click writes the hidden combo's Text into this column of the current row
				// directly, before the base save.
				columnInfo[(int)gridColumns.colEventKeyDesc].bindableControl = this.cboEventTypeHidden;
				columnInfo[(int)gridColumns.colEventKeyDesc].bindableProperty = "Text";
				columnInfo[(int)gridColumns.colEventKeyDesc].bindableDBParameter = null;
				columnInfo[(int)gridColumns.colEventKeyDesc].parameterDirection = ParameterDirection.Input;
				columnInfo[(int)gridColumns.colEventKeyDesc].parameterSize = 25;
				columnInfo[(int)gridColumns.colEventKeyDesc].parameterType = SqlDbType.VarChar;
				columnInfo[(int)gridColumns.colEventKeyDesc].columnSaveIndex = 0;
				columnInfo[(int)gridColumns.colEventKeyDesc].columnDeleteIndex = 0;
				
				// The base initialisation runs after every columnInfo entry is filled, since it
				// reads them.
				base.InitForm();

				// The combos are filled after the base setup, whose bindings point at these
				// controls.
				LoadListsAndCombos();
			}
			catch(TortaraException e)
			{
				// The method name is added to the exception's call stack, then the exception is
				// rethrown. Other exception types are wrapped with this class and method name.
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				// SQL errors get their own catch ahead of the general one, though both wrap the
				// exception in the same way.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch(Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}

		/// <summary>
		/// Fills five combos: one through ctCodeTables, three from stored procedures, and the
		/// hidden sub-type combo from solsalio_triggers_event_subtype_v, whose table is kept in
		/// DTEventKeyCbo. Called from InitForm after base.InitForm, so each call replaces every
		/// list and the saved table.
		/// </summary>
		private void LoadListsAndCombos()
		{
			const string METHOD_NAME = "LoadListsAndCombos()";
			
			try
			{			
				// Grab the Event To Trigger drop down.
				this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboEventToTrigger, 87); 

				// Fill the drop downs
				CommonMethods.FillBoundCombo(this.cboTriggeringEvent, MainSDIForm.Server, "solsalio_triggers_triggering_event_retrieve_p", "description", "id", false);		
				// Fills the staff list whose value 3 is the one case that needs a specific user.
				CommonMethods.FillBoundCombo(this.cboResponsibleStaff, MainSDIForm.Server, "solsalio_triggers_responsible_staff_types_retrieve_p", "description", "id", false);		
				// btnSave_Click rejects index 0 of this list when staff is 3, so the first entry
				// never counts as a chosen user. This call differs from the two above in its last
				// argument, true.
				CommonMethods.FillBoundCombo(this.cboSpecificUser, MainSDIForm.Server, "meth_responsible_staff_retreive_p", "name", "id", true);		

				// Save the Event Key Combo
				DTEventKeyCbo = CommonMethods.FillBoundCombo(MainSDIForm.Server, "trigger_event_key_id", "description", "triggering_event_id", "solsalio_triggers_event_subtype_v", this.cboEventTypeHidden, null, true, false);

				// Uses the same display and value columns as the hidden combo's table, so a key
				// copied between the two combos by SelectedValue names the same entry.
				cboEventTypeVisible.DisplayMember = "description";
				cboEventTypeVisible.ValueMember = "trigger_event_key_id";
				// The visible combo starts on the same full table as the hidden one. Editing swaps
				// in a filtered copy.
				cboEventTypeVisible.DataSource = DTEventKeyCbo;
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch(Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
		#endregion
		
		#region Display
		/// <summary>
		/// The main panel is hidden while the form reinitialises and loads data. The finally block
		/// shows it again even when loading throws.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			const string METHOD_NAME = "Display()";

			try
			{
				this.pnlMain.Visible = false;
				// InitForm must come first: it sets the select procedure and the columnInfo
				// entries that RetrieveData and InitGrid then read.
				this.InitForm();
				base.RetrieveData();
				base.InitGrid();
				// The grid column is looked up by its DB name and exists only after InitGrid, so
				// this line stays after it; a missing name would throw and be wrapped below.
				this.grdDetails.Columns["num_days"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

				// Clear out the Entry Fields if nothing in the grid
				if(this.grdDetails.DataRows.Count == 0) 
				{
					// Only an empty grid clears the fields; with rows present the controls keep
					// their bound values. This overload does not clear cboSpecificUser.
					txtTriggerName.Text	= "";
					txtTriggerDesc.Text	= "";
					cboEventToTrigger.SelectedIndex = -1;
					cboResponsibleStaff.SelectedIndex = -1;
					cboTriggeringEvent.SelectedIndex = -1;
				}
				// Show runs inside the try, so the form is not shown if loading throws, while
				// finally still makes the panel visible.
				this.Show();
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch(Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
			finally
			{
				this.pnlMain.Visible = true;
			}
		}

		/// <summary>
		/// Unlike the string overload, this one always clears the combo selections after loading,
		/// including the specific user.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			const string METHOD_NAME = "Display()";

			try
			{
				this.pnlMain.Visible = false;
				this.InitForm();
				base.RetrieveData();
				base.InitGrid();
				this.grdDetails.Columns["num_days"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;
				// These run even when the grid has rows, so after loading no combo shows a
				// selection, while the text boxes keep their bound values.
				this.cboEventToTrigger.SelectedIndex = -1;
				this.cboResponsibleStaff.SelectedIndex = -1;
				this.cboSpecificUser.SelectedIndex = -1;
				this.cboTriggeringEvent.SelectedIndex = -1;

				this.Show();
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch(Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
			finally
			{
				this.pnlMain.Visible = true;
			}
		}
		#endregion

		#region New, Edit, and Cancel
		/// <summary>
		/// The base handler runs first and every reset below follows it, so these are the values a
		/// new row starts with.
		/// </summary>
		protected override void btnNew_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnNew_Click";

			try
			{
				base.btnNew_Click(sender, e);
				
				// Zero matches the num_days default of "0" set in InitForm.
				this.nudNumDays.Value = 0;
				this.cboTriggeringEvent.SelectedIndex = -1;
				// Called directly so the sub-type list is filtered for the cleared triggering
				// event, even when the index was already -1 and the event does not fire.
				this.cboTriggeringEvent_SelectedIndexChanged(sender, e);
				// Index 0 of the hidden combo is the "no event provided" entry, so a new row
				// starts with that sub-type.
				this.cboEventTypeHidden.SelectedIndex = 0;	// Select the "<No Event Provided> option
				this.cboSpecificUser.SelectedIndex = -1;

				this.cboEventToTrigger.SelectedIndex = -1;
				// Changing the staff index fires its handler if the index was not already -1. With
				// no selection Convert.ToInt32(null) gives 0, not 3, so in new mode the
				// specific-user combo ends up disabled and cleared.
				this.cboResponsibleStaff.SelectedIndex = -1;
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Click handlers show the error to the user rather than rethrow it, so a failure
				// leaves the form open.
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
			}
			catch(Exception exception)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
			}
		}

		/// <summary>
		/// The specific-user combo is enabled and required only while adding or editing with
		/// responsible staff value 3. In every other case it is disabled, and when adding or
		/// editing its selection is cleared.
		/// </summary>
		private void cboResponsibleStaff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "cboResponsibleStaff_SelectedIndexChanged";

			try
			{
				if(this.currentMode == modes.editMode || this.currentMode == modes.newMode)
				{		
					// No selection gives a null SelectedValue, which converts to 0 and so takes
					// the else branch.
					if(Convert.ToInt32(cboResponsibleStaff.SelectedValue) == 3)
					{
						this.cboSpecificUser.Required = true;
						this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
						this.cboSpecificUser.Enabled = true;
					}

					else
					{
						// Leaving value 3 drops any user picked under it, so the row does not keep
						// a user that the staff type no longer uses.
						this.cboSpecificUser.SelectedIndex = -1;
						this.cboSpecificUser.Required = false;
						this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
						this.cboSpecificUser.Enabled = false;
					}
				}

				else
				{
					// Outside add and edit the selection is kept, so a viewed row still shows its
					// user, but the combo cannot be changed.
					this.cboSpecificUser.Required = false;
					this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
					this.cboSpecificUser.Enabled = false;
				}
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
			}
			catch(Exception exception)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
			}
		}

		/// <summary>
		/// Empty, and it does not call the base, so no base parsing runs for this form's bindings.
		/// </summary>
		protected override void ParseHandler(object sender, ConvertEventArgs e)
		{
			
		}

		protected override void EditRow()
		{
			const string METHOD_NAME = "EditRow()";

			try
			{
				// Applies the same specific-user rule as the responsible-staff handler, before the
				// base class loads the row for editing.
				if(Convert.ToInt32(this.cboResponsibleStaff.SelectedValue) == 3)
				{
					this.cboSpecificUser.Required = true;
					this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
					this.cboSpecificUser.Enabled = true;
				}

				else
				{
					// Unlike the change handler, this applies the rule without checking
					// currentMode first.
					this.cboSpecificUser.SelectedIndex = -1;
					this.cboSpecificUser.Required = false;
					this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
					this.cboSpecificUser.Enabled = false;
				}
				
				// The base edit runs only after the specific-user state is set.
				base.EditRow();
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch(Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}

		

		/// <summary>
		/// Cancel, edit and save each end by resetting the visible sub-type combo from the current
		/// row, though each decides between search and index 0 in its own way.
		/// </summary>
		protected override void btnCancel_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnCancel_Click";

			try
			{
				// The specific-user label may have been recoloured for a missing required value.
				// It is reset before the base cancel.
				cboSpecificUser.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;		// Set back to original Color
				// The base cancel runs before the list is restored, so the restore and the
				// reselect below see the row as it stands after cancelling.
				base.btnCancel_Click(sender, e);
				// Cancel restores the unfiltered sub-type list, so the grid can show any row's
				// sub-type again.
				cboEventTypeVisible.DataSource = DTEventKeyCbo;
			
				// Set the proper selected index of the cboEventKeyType back to what it was before so 
				// that it is not hiding the first display or "no event provided" name
				if(cm != null)
				{
				
					// A blank key means the row has no sub-type, so the first entry is shown.
					// Otherwise the match is found by display text, not by key.
					if(((System.Data.DataRowView)this.cm.Current).Row["trigger_event_key_id"].ToString() != "")
						this.cboEventTypeVisible.SelectedIndex = this.cboEventTypeVisible.FindStringExact(
							((DataRowView)cm.Current).Row["trigger_event_key"].ToString());
					else
						this.cboEventTypeVisible.SelectedIndex = 0;
				}
				
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
			}
			catch(Exception exception)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
			}
		}
		#endregion

		#region Validation and Database
		/// <summary>
		/// Adds no checks of its own. The specific-user rule for staff value 3 is checked in
		/// btnSave_Click, not here.
		/// </summary>
		protected override bool ValidateDetails()
		{
			const string METHOD_NAME = "ValidateDetails()";

			try
			{
				return base.ValidateDetails();
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch(Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}		
		#endregion

		/// <summary>
		/// Switches to edit through the base, then repeats both the specific-user rule and the
		/// sub-type filtering that the two change handlers would apply.
		/// </summary>
		protected override void btnEdit_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnEdit_Click";

			try
			{
				base.btnEdit_Click(sender, e);

				// Re-applies the specific-user rule after the base switches to edit mode, since
				// the mode check in the change handler depends on that mode.
				if(Convert.ToInt32(cboResponsibleStaff.SelectedValue) == 3)
				{
					this.cboSpecificUser.Required = true;
					this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
					this.cboSpecificUser.Enabled = true;
				}
				else
				{
					// A staff value other than 3 clears the user here too, as in EditRow and the
					// staff change handler.
					this.cboSpecificUser.SelectedIndex = -1;
					this.cboSpecificUser.Required = false;
					this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
					this.cboSpecificUser.Enabled = false;
				}

				// Entering edit mode narrows the sub-type list to the row's triggering event, the
				// same way a change of triggering event does. The stored sub-type is then
				// reselected.
				string filter = "triggering_event_id = ";

				// If the base left the form in neither mode, the visible combo keeps the full,
				// unfiltered list.
				if(currentMode == modes.editMode || currentMode == modes.newMode)
				{
					if(this.cboTriggeringEvent.SelectedIndex == -1)
					{
						filter += "-1";   // No Selection made
					}
					else
					{
						// For example, a triggering event id of 4 gives the filter
						// "triggering_event_id = 4".
						filter += this.cboTriggeringEvent.SelectedValue?.ToString();			// Use the selected ID
					}
					// With includeAll true, index 0 of the new list is "(All)", followed by that
					// event's sub-types.
					cboEventTypeVisible.DataSource = filterDataTable(DTEventKeyCbo, filter, false, true);
				}

				// Set the proper selected index of the cboEventKeyType back to what it was before so 
				// that it is not hiding the first display or "no event provided" name
				if(cm != null)
				{
				
					// The key column is tested but the text column is searched. FindStringExact
					// returns -1 when that text is not in the filtered list, leaving no entry
					// selected.
					if(((System.Data.DataRowView)this.cm.Current).Row["trigger_event_key_id"].ToString() != "")
						this.cboEventTypeVisible.SelectedIndex = this.cboEventTypeVisible.FindStringExact(
							((DataRowView)cm.Current).Row["trigger_event_key"].ToString());
					else
						this.cboEventTypeVisible.SelectedIndex = 0;
				}
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
			}
			catch(Exception exception)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
			}
		}

		#region Refresh
		/// <summary>
		/// Copies the visible sub-type choice into the hidden combo and straight into the current
		/// row, then saves through the base unless staff 3 lacks a user. Afterwards it always puts
		/// the full list back and reselects the row's sub-type.
		/// </summary>
		protected override void btnSave_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnSave_Click";

			try
			{
				// Set the hidden combo to the selected index...then set it's SelectedValue key in the DataTable
				// field.... if there is no selection made, just set it to the first index, which contains blank
				if(cboEventTypeVisible.SelectedValue != null)
					this.cboEventTypeHidden.SelectedValue = cboEventTypeVisible.SelectedValue;
				else
					this.cboEventTypeHidden.SelectedIndex = 0;
				((System.Data.DataRowView)cm.Current).Row["trigger_event_key_id"] = this.cboEventTypeHidden.SelectedValue;
				((System.Data.DataRowView)cm.Current).Row["trigger_event_key"] = this.cboEventTypeHidden.Text;

				// A responsible-staff value of 3 is the one case that needs a named user. Index 0
				// of the specific-user list is not accepted as a choice here (the test is below
				// 1), so the base save runs only once a later entry is picked.
				if(Convert.ToInt32(cboResponsibleStaff.SelectedValue) == 3)
				{
					// SelectedIndex is already an int. Both 0 and -1 fail the test, so neither the
					// first entry nor no selection is accepted.
					if(Convert.ToInt32(cboSpecificUser.SelectedIndex) < 1)
					{
						// The base save is skipped, yet the sub-type already copied into the row
						// stays there, and the reset below still runs.
						MessageBox.Show("You must enter a specific user!", "Invalid Specific User", MessageBoxButtons.OK);
					}
					else
					{
						base.btnSave_Click(sender, e);
					}
				}
				else
				{
					base.btnSave_Click(sender, e);
				}
				
				// Reset the Combo back to what it was.....get it then set it was
				cboEventTypeVisible.DataSource = DTEventKeyCbo;
				// Runs whether the base save ran or was refused.
				if(cm != null)
				{
				
					// Here the text column decides between a search and index 0, while cancel and
					// edit test the key column instead.
					if(!((System.Data.DataRowView)this.cm.Current).Row["trigger_event_key"].ToString().Equals(""))
					{
						this.cboEventTypeVisible.SelectedIndex = this.cboEventTypeVisible.FindStringExact(
                            ((DataRowView)cm.Current).Row["trigger_event_key"].ToString());
					}
					else
						this.cboEventTypeVisible.SelectedIndex = 0;
				}
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
			}
			catch(Exception exception)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
			}
		}

		public override void RefreshScreen()
		{
			const string METHOD_NAME = "RefreshScreen()";

			try
			{
				// Forces the base refresh to reload the data and not skip it.
				base.NeedsRefreshing = true;
				base.RefreshScreen();
			}
			catch(TortaraException e)
			{
				e.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw e;
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch(Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
		#endregion

		/// <summary>
		/// Each time the triggering event changes while adding or editing, the sub-type list is
		/// narrowed to that event. The current row's stored sub-type is then reselected by its
		/// text.
		/// </summary>
		private void cboTriggeringEvent_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "cboTriggeringEvent_SelectedIndexChanged";
			// Built outside the try; the id is appended only in add or edit mode.
			string filter = "triggering_event_id = ";

			try
			{
				// The cancelled flag lets this handler reselect the sub-type once while a cancel
				// is in progress. Later firings during the same cancel skip the reselect, and any
				// change made outside a cancel clears the flag.
				if(!isCanceling)
				{
					cancelled = false;
				}

				if(currentMode == modes.editMode || currentMode == modes.newMode)
				{
					// With no triggering event picked, the filter becomes "triggering_event_id =
					// -1". That matches no rows, so only the leading "(All)" row remains.
					if(this.cboTriggeringEvent.SelectedIndex == -1)
					{
						filter += "-1";   // No Selection made
					}
					else
					{
						filter += this.cboTriggeringEvent.SelectedValue?.ToString();			// Use the selected ID
					}
					// Each change installs a new table as the DataSource. DTEventKeyCbo itself is
					// only read, so save and cancel can give it back unchanged.
					cboEventTypeVisible.DataSource = filterDataTable(DTEventKeyCbo, filter, false, true);
				}

				// Set the proper selected index of the cboEventKeyType back to what it was before so 
				// that it is not hiding the first display or "no event provided" name
				if(cm != null && !cancelled)
				{
					// A row with no sub-type holds DBNull, and the string cast then throws. That
					// case is swallowed so the combo simply keeps its current selection.
					try
					{
						// FindStringExact returns -1 when the row's stored sub-type is not under
						// the newly chosen event, so the combo then shows no selection.
						this.cboEventTypeVisible.SelectedIndex = this.cboEventTypeVisible.FindStringExact(
							(string) ((DataRowView)cm.Current).Row["trigger_event_key"]);
					}
					catch(Exception)
					{
					
					}
					if(isCanceling)
					{
						cancelled = true;
					}
				}
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
			}
			catch(Exception exception)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
			}
		}

		/// <summary>
		/// Builds a new table with the same schema as the full sub-type table. It holds the rows
		/// matching a DataTable.Select filter, optionally led by a blank row and then an "(All)"
		/// row, both with a null key. For example, with includeAll set and three matching rows, the
		/// result has four rows and "(All)" sits at index 0.
		/// </summary>
		private DataTable filterDataTable(DataTable dt, string filter,
			bool includeNull, bool includeAll)
		{
			// Take the filter being sent and select only the rows with that filter into a DataRow[]
			DataRow[] allRows = dt.Select(filter);
			
			// Once we have all the rows we need, we need to push it back into another DataTable
			// Also, we must insert a blank or null row at the beginning no matter how many are in the
			// table
			DataTable returnDT = DTEventKeyCbo.Clone();
			// Columns 0 and 1 are assumed to be the key and the text, so the leading rows line up
			// with the value and display members.
			if(includeNull)
			{
				// The schema is cloned from DTEventKeyCbo rather than dt; every call in this class
				// passes DTEventKeyCbo as dt, so the two match. Both callers also pass includeNull
				// false, so this blank row is added only for other arguments.
				DataRow blankRow = returnDT.NewRow();
				blankRow.BeginEdit();
				// DBNull.Value rather than null, since a DataRow holds DBNull.Value for a missing
				// value.
				blankRow[0] = System.DBNull.Value;
				blankRow[1] = "";
				blankRow.EndEdit();
				returnDT.Rows.Add(blankRow);
			}
			
			if(includeAll)
			{
				DataRow allRow = returnDT.NewRow();
				allRow.BeginEdit();
				allRow[0] = System.DBNull.Value;
				allRow[1] = "(All)";
				allRow.EndEdit();
				returnDT.Rows.Add(allRow);
			}
			// They all must be imported by use of the DataRow rather than the DataTable
			foreach(DataRow dr in allRows)
			{
				// ImportRow copies each selected row into returnDT. Adding the selected row itself
				// would fail, since it still belongs to dt.
				returnDT.ImportRow(dr);
			}

			// A fresh table is returned on every call, so setting it as DataSource replaces the
			// previous filtered list.
			return returnDT;			
		}
		/// <summary>
		/// Mirrors the hidden combo's value into the visible one whenever the bound row moves. A
		/// null value falls back to the first entry.
		/// </summary>
		private void cboEventTypeFake_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "cboEventTypeFake_SelectedIndexChanged";

			try
			{
				// Fires when the bound row moves or the hidden value is set, including the copy in
				// btnSave_Click. Setting SelectedValue on the visible combo can only find keys in
				// its current list, full or filtered.
				if(this.cboEventTypeHidden.SelectedValue != null)
					this.cboEventTypeVisible.SelectedValue = this.cboEventTypeHidden.SelectedValue;
				else
					this.cboEventTypeVisible.SelectedIndex = 0;
			}
			catch(TortaraException ne)
			{
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(ne);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlException)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
			}
			catch(Exception exception)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
			}
		}

		#region Finished Methods
		protected override void Dispose( bool disposing )
		{
			// The designer components are disposed only on an explicit dispose, not from a
			// finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base dispose runs whether or not disposing is true.
			base.Dispose ( disposing );
		}

		/// <summary>
		/// Designer layout: adds the trigger controls to the base form's details panel and wires
		/// three SelectedIndexChanged handlers, for the triggering event, the responsible staff and
		/// the hidden sub-type combo. The hidden combo sits almost on top of the visible one and
		/// has Visible set to false, and the days box allows values up to 9999.
		/// </summary>
		private void InitializeComponent()
        {
            this.lblTriggerName = new Tortara.Framework.Controls.NLabel();
            this.txtTriggerName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtTriggerDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.cboTriggeringEvent = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTriggeringEvent = new Tortara.Framework.Controls.NLabel();
            this.lblEventToSchedule = new Tortara.Framework.Controls.NLabel();
            this.cboEventToTrigger = new Tortara.Framework.Controls.NStandardCombo();
            this.nudNumDays = new Tortara.Framework.Controls.NNumericUpDown();
            this.lblScheduleOut = new Tortara.Framework.Controls.NLabel();
            this.lblResponsibleStaff = new Tortara.Framework.Controls.NLabel();
            this.cboResponsibleStaff = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSpecificUser = new Tortara.Framework.Controls.NLabel();
            this.cboSpecificUser = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblEventType = new Tortara.Framework.Controls.NLabel();
            this.cboEventTypeVisible = new Tortara.Framework.Controls.NStandardCombo();
            this.cboEventTypeHidden = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumDays)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.TabIndex = 3;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 285);
            this.pnlNewEditDelete.TabIndex = 1;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 277);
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
            // lblRequired
            // 
            this.lblRequired.TabIndex = 2;
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.TabIndex = 2;
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 253);
            this.grdDetails.TabIndex = 0;
            // 
            // chkViewDeleted
            // 
            this.chkViewDeleted.TabIndex = 1;
            // 
            // txtBasePatientID
            // 
            this.txtBasePatientID.TabIndex = 4;
            // 
            // txtBaseUserID
            // 
            this.txtBaseUserID.TabIndex = 3;
            // 
            // txtBaseSiteID
            // 
            this.txtBaseSiteID.TabIndex = 2;
            // 
            // txtBaseCompanyID
            // 
            this.txtBaseCompanyID.TabIndex = 1;
            // 
            // btnPrint
            // 
            this.btnPrint.TabIndex = 3;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.lblEventType);
            this.pnlDetails.Controls.Add(this.cboEventTypeVisible);
            this.pnlDetails.Controls.Add(this.nLabel1);
            this.pnlDetails.Controls.Add(this.lblSpecificUser);
            this.pnlDetails.Controls.Add(this.cboSpecificUser);
            this.pnlDetails.Controls.Add(this.lblResponsibleStaff);
            this.pnlDetails.Controls.Add(this.cboResponsibleStaff);
            this.pnlDetails.Controls.Add(this.lblScheduleOut);
            this.pnlDetails.Controls.Add(this.nudNumDays);
            this.pnlDetails.Controls.Add(this.lblEventToSchedule);
            this.pnlDetails.Controls.Add(this.cboEventToTrigger);
            this.pnlDetails.Controls.Add(this.lblTriggeringEvent);
            this.pnlDetails.Controls.Add(this.cboTriggeringEvent);
            this.pnlDetails.Controls.Add(this.txtTriggerDesc);
            this.pnlDetails.Controls.Add(this.lblDescription);
            this.pnlDetails.Controls.Add(this.txtTriggerName);
            this.pnlDetails.Controls.Add(this.lblTriggerName);
            this.pnlDetails.Controls.Add(this.cboEventTypeHidden);
            this.pnlDetails.Location = new System.Drawing.Point(8, 325);
            this.pnlDetails.Size = new System.Drawing.Size(768, 125);
            this.pnlDetails.TabIndex = 2;
            // 
            // lblTriggerName
            // 
            this.lblTriggerName.AssociatedLabel = null;
            this.lblTriggerName.AutoSize = true;
            this.lblTriggerName.IsDataLabel = false;
            this.lblTriggerName.Location = new System.Drawing.Point(30, 16);
            this.lblTriggerName.Name = "lblTriggerName";
            this.lblTriggerName.Required = false;
            this.lblTriggerName.Size = new System.Drawing.Size(74, 13);
            this.lblTriggerName.TabIndex = 0;
            this.lblTriggerName.Text = "Trigger Name:";
            // 
            // txtTriggerName
            // 
            this.txtTriggerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTriggerName.AssociatedLabel = this.lblTriggerName;
            this.txtTriggerName.HiddenText = "";
            this.txtTriggerName.IsDirty = false;
            this.txtTriggerName.Location = new System.Drawing.Point(141, 13);
            this.txtTriggerName.Name = "txtTriggerName";
            this.txtTriggerName.Required = true;
            this.txtTriggerName.ShowCutCopyPasteContextMenu = false;
            this.txtTriggerName.Size = new System.Drawing.Size(174, 19);
            this.txtTriggerName.TabIndex = 1;
            this.txtTriggerName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.NVarChar;
            this.txtTriggerName.UnderlineYOffset = 0;
            // 
            // txtTriggerDesc
            // 
            this.txtTriggerDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTriggerDesc.AssociatedLabel = null;
            this.txtTriggerDesc.HiddenText = "";
            this.txtTriggerDesc.IsDirty = false;
            this.txtTriggerDesc.Location = new System.Drawing.Point(428, 13);
            this.txtTriggerDesc.Name = "txtTriggerDesc";
            this.txtTriggerDesc.Required = false;
            this.txtTriggerDesc.ShowCutCopyPasteContextMenu = false;
            this.txtTriggerDesc.Size = new System.Drawing.Size(320, 19);
            this.txtTriggerDesc.TabIndex = 3;
            this.txtTriggerDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.NVarChar;
            this.txtTriggerDesc.UnderlineYOffset = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.IsDataLabel = false;
            this.lblDescription.Location = new System.Drawing.Point(324, 16);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description:";
            // 
            // cboTriggeringEvent
            // 
            this.cboTriggeringEvent.AssociatedLabel = this.lblTriggeringEvent;
            this.cboTriggeringEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTriggeringEvent.FormattingEnabled = true;
            this.cboTriggeringEvent.IsDirty = false;
            this.cboTriggeringEvent.Location = new System.Drawing.Point(141, 38);
            this.cboTriggeringEvent.Name = "cboTriggeringEvent";
            this.cboTriggeringEvent.Required = true;
            this.cboTriggeringEvent.Size = new System.Drawing.Size(174, 21);
            this.cboTriggeringEvent.TabIndex = 5;
            this.cboTriggeringEvent.SelectedIndexChanged += new System.EventHandler(this.cboTriggeringEvent_SelectedIndexChanged);
            // 
            // lblTriggeringEvent
            // 
            this.lblTriggeringEvent.AssociatedLabel = null;
            this.lblTriggeringEvent.AutoSize = true;
            this.lblTriggeringEvent.IsDataLabel = false;
            this.lblTriggeringEvent.Location = new System.Drawing.Point(30, 41);
            this.lblTriggeringEvent.Name = "lblTriggeringEvent";
            this.lblTriggeringEvent.Required = false;
            this.lblTriggeringEvent.Size = new System.Drawing.Size(88, 13);
            this.lblTriggeringEvent.TabIndex = 4;
            this.lblTriggeringEvent.Text = "Triggering Event:";
            // 
            // lblEventToSchedule
            // 
            this.lblEventToSchedule.AssociatedLabel = null;
            this.lblEventToSchedule.AutoSize = true;
            this.lblEventToSchedule.IsDataLabel = false;
            this.lblEventToSchedule.Location = new System.Drawing.Point(30, 68);
            this.lblEventToSchedule.Name = "lblEventToSchedule";
            this.lblEventToSchedule.Required = false;
            this.lblEventToSchedule.Size = new System.Drawing.Size(98, 13);
            this.lblEventToSchedule.TabIndex = 8;
            this.lblEventToSchedule.Text = "Event to Schedule:";
            // 
            // cboEventToTrigger
            // 
            this.cboEventToTrigger.AssociatedLabel = this.lblEventToSchedule;
            this.cboEventToTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventToTrigger.FormattingEnabled = true;
            this.cboEventToTrigger.IsDirty = false;
            this.cboEventToTrigger.Location = new System.Drawing.Point(141, 65);
            this.cboEventToTrigger.Name = "cboEventToTrigger";
            this.cboEventToTrigger.Required = true;
            this.cboEventToTrigger.Size = new System.Drawing.Size(174, 21);
            this.cboEventToTrigger.TabIndex = 9;
            // 
            // nudNumDays
            // 
            this.nudNumDays.AssociatedLabel = this.lblScheduleOut;
            this.nudNumDays.IsDirty = false;
            this.nudNumDays.Location = new System.Drawing.Point(428, 66);
            this.nudNumDays.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.nudNumDays.Name = "nudNumDays";
            this.nudNumDays.Required = true;
            this.nudNumDays.Size = new System.Drawing.Size(45, 20);
            this.nudNumDays.TabIndex = 11;
            // 
            // lblScheduleOut
            // 
            this.lblScheduleOut.AssociatedLabel = null;
            this.lblScheduleOut.AutoSize = true;
            this.lblScheduleOut.IsDataLabel = false;
            this.lblScheduleOut.Location = new System.Drawing.Point(324, 68);
            this.lblScheduleOut.Name = "lblScheduleOut";
            this.lblScheduleOut.Required = false;
            this.lblScheduleOut.Size = new System.Drawing.Size(75, 13);
            this.lblScheduleOut.TabIndex = 10;
            this.lblScheduleOut.Text = "Schedule Out:";
            // 
            // lblResponsibleStaff
            // 
            this.lblResponsibleStaff.AssociatedLabel = null;
            this.lblResponsibleStaff.AutoSize = true;
            this.lblResponsibleStaff.IsDataLabel = false;
            this.lblResponsibleStaff.Location = new System.Drawing.Point(30, 95);
            this.lblResponsibleStaff.Name = "lblResponsibleStaff";
            this.lblResponsibleStaff.Required = false;
            this.lblResponsibleStaff.Size = new System.Drawing.Size(93, 13);
            this.lblResponsibleStaff.TabIndex = 13;
            this.lblResponsibleStaff.Text = "Responsible Staff:";
            // 
            // cboResponsibleStaff
            // 
            this.cboResponsibleStaff.AssociatedLabel = this.lblResponsibleStaff;
            this.cboResponsibleStaff.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponsibleStaff.FormattingEnabled = true;
            this.cboResponsibleStaff.IsDirty = false;
            this.cboResponsibleStaff.Location = new System.Drawing.Point(141, 92);
            this.cboResponsibleStaff.Name = "cboResponsibleStaff";
            this.cboResponsibleStaff.Required = true;
            this.cboResponsibleStaff.Size = new System.Drawing.Size(174, 21);
            this.cboResponsibleStaff.TabIndex = 14;
            this.cboResponsibleStaff.SelectedIndexChanged += new System.EventHandler(this.cboResponsibleStaff_SelectedIndexChanged);
            // 
            // lblSpecificUser
            // 
            this.lblSpecificUser.AssociatedLabel = null;
            this.lblSpecificUser.AutoSize = true;
            this.lblSpecificUser.IsDataLabel = false;
            this.lblSpecificUser.Location = new System.Drawing.Point(324, 95);
            this.lblSpecificUser.Name = "lblSpecificUser";
            this.lblSpecificUser.Required = false;
            this.lblSpecificUser.Size = new System.Drawing.Size(73, 13);
            this.lblSpecificUser.TabIndex = 15;
            this.lblSpecificUser.Text = "Specific User:";
            // 
            // cboSpecificUser
            // 
            this.cboSpecificUser.AssociatedLabel = this.lblSpecificUser;
            this.cboSpecificUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSpecificUser.FormattingEnabled = true;
            this.cboSpecificUser.IsDirty = false;
            this.cboSpecificUser.Location = new System.Drawing.Point(428, 92);
            this.cboSpecificUser.Name = "cboSpecificUser";
            this.cboSpecificUser.Required = false;
            this.cboSpecificUser.Size = new System.Drawing.Size(174, 21);
            this.cboSpecificUser.TabIndex = 16;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(479, 68);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(29, 13);
            this.nLabel1.TabIndex = 12;
            this.nLabel1.Text = "days";
            // 
            // lblEventType
            // 
            this.lblEventType.AssociatedLabel = null;
            this.lblEventType.AutoSize = true;
            this.lblEventType.IsDataLabel = false;
            this.lblEventType.Location = new System.Drawing.Point(324, 41);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Required = false;
            this.lblEventType.Size = new System.Drawing.Size(87, 13);
            this.lblEventType.TabIndex = 6;
            this.lblEventType.Text = "Event Sub-Type:";
            // 
            // cboEventTypeVisible
            // 
            this.cboEventTypeVisible.AssociatedLabel = this.lblEventType;
            this.cboEventTypeVisible.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventTypeVisible.FormattingEnabled = true;
            this.cboEventTypeVisible.IsDirty = false;
            this.cboEventTypeVisible.Location = new System.Drawing.Point(428, 38);
            this.cboEventTypeVisible.Name = "cboEventTypeVisible";
            this.cboEventTypeVisible.Required = true;
            this.cboEventTypeVisible.Size = new System.Drawing.Size(174, 21);
            this.cboEventTypeVisible.TabIndex = 7;
            // 
            // cboEventTypeHidden
            // 
            this.cboEventTypeHidden.AssociatedLabel = this.lblEventType;
            this.cboEventTypeHidden.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventTypeHidden.FormattingEnabled = true;
            this.cboEventTypeHidden.IsDirty = false;
            this.cboEventTypeHidden.Location = new System.Drawing.Point(430, 38);
            this.cboEventTypeHidden.Name = "cboEventTypeHidden";
            this.cboEventTypeHidden.Required = true;
            this.cboEventTypeHidden.Size = new System.Drawing.Size(52, 21);
            this.cboEventTypeHidden.TabIndex = 17;
            this.cboEventTypeHidden.Visible = false;
            this.cboEventTypeHidden.SelectedIndexChanged += new System.EventHandler(this.cboEventTypeFake_SelectedIndexChanged);
            // 
            // Triggers
            // 
            this.Name = "Triggers";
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
            ((System.ComponentModel.ISupportInitialize)(this.nudNumDays)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
	}
}

/*
 * Sets up a generic grid-and-editor base form for event-type records. It names the select, save
 * and delete stored procedures and fills a 62-entry ColumnInfo table, then hands control to
 * BaseNewEditForm. Each entry links one database column to a grid column (label, visibility,
 * width), to a property of an edit control, and to a SQL parameter with its direction, type, size
 * and its positions in the save and delete calls. The table is complete before base.InitForm()
 * runs, and LoadListsAndCombos() runs only after that. A failure anywhere on this path leaves the
 * method as a TortaraException tagged with CLASS_NAME and this method's name.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Xceed.Grid;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.Remote.Client;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WPF;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Tortara.Framework.WebAPI.SignalR.Shared;

namespace Solsalio.Client {
    public partial class SchedulerPreference : BaseNewEditForm, ISolsalioForm
    {
            /// <summary>
            /// Declares the stored procedures, the 62 column bindings and the lookup lists for the
            /// event-type form, then hands them to the base form. The column table must be complete
            /// before base.InitForm() runs, because that call is the next thing to consume it.
            /// </summary>
            protected override void InitForm()
            {
                // This string goes with CLASS_NAME into every TortaraException that the catch
                // blocks build or extend. It is written by hand and not taken from reflection, so
                // renaming or re-signing the method needs a matching edit here. It is declared
                // before the try so that all three catch clauses can reach it.
                string STR_MethodName = "InitForm()";
                // The three catch blocks turn every failure into a TortaraException that carries
                // this class and method name. A TortaraException is passed on after this method
                // is pushed onto its CallStack; SqlException and any other exception are wrapped.
                try
                {
                    // Hides the grid's group-by row before any column is described. This is set
                    // directly on the field and not through columnInfo, and it runs before
                    // base.InitForm() builds anything from the table.
                    this.groupByRow1.Visible = false;
                    // The insert and update commands share one procedure. The id column is
                    // InputOutput, so that one call can handle both a new row and an edit.
                    this.IsDeleteAuditAware = true;
                    // The columnDBName values below name the columns this form works with, from
                    // sched_event_object_id through billable. A column renamed or dropped in this
                    // procedure's result needs its matching entry renamed or removed too, or the
                    // entry points at a name the rows no longer carry.
                    this.commandObjects.cmdSelectProc = "meth_retreive_configurable_event_object_p";
                    // Both commands share one parameter list built from the table. A parameter
                    // meant only for new rows or only for edits still needs a save index, and the
                    // save procedure receives it in both cases. The InputOutput @id is what
                    // separates a new row from an existing one.
                    this.commandObjects.cmdInsertProc = "meth_event_object_save_p";
                    this.commandObjects.cmdUpdateProc = "meth_event_object_save_p";
                    // All four names are plain strings, and nothing in this method checks that the
                    // procedures exist. A wrong name shows up only when that command is executed.
                    // If that happens while this method is still running, the catch blocks below
                    // wrap the error.
                    this.commandObjects.cmdDeleteProc = "meth_event_object_delete_p";
                    // This count sizes the columnInfo array and must match the number of blocks
                    // below. A block past index 61 throws IndexOutOfRangeException. A removed
                    // block leaves a default entry with no column name or parameter.
                    this.gridColumnCount = 62;
                    // Each element is assigned field by field and never constructed, so ColumnInfo
                    // is a value type and the array starts as 62 default entries. Any field a
                    // block leaves alone keeps its default. columnAutoIncrement stays false
                    // everywhere except entry 0. columnSpecialType stays 0 and columnDefaultValue
                    // stays null on every text, numeric and combo entry that never assigns them,
                    // such as entries 1 to 6, 18 to 21, 29 to 36 and 54 to 57.
                    this.columnInfo = new ColumnInfo[gridColumnCount];

                    // Entries 1 to 61 leave columnAutoIncrement at its default. Only this entry is
                    // marked as both primary key and auto-increment.
                    this.columnInfo[0].columnDBName = "sched_event_object_id";
                    // Every other block sets columnPrimaryKey to false explicitly, so this is the
                    // only key column. The same entry also holds the only delete index and the
                    // only InputOutput Int parameter. Moving the key to another column would mean
                    // moving all three roles together.
                    this.columnInfo[0].columnPrimaryKey = true;
                    this.columnInfo[0].columnAutoIncrement = true;
                    this.columnInfo[0].columnDisplayIndex = 0;
                    // Every one of the 62 entries sets columnDisplayIndex and columnDisplayWidth
                    // to 0. Neither field therefore tells one column from another. The only layout
                    // values that differ are columnVisible and, on entries 1 and 3,
                    // columnDisplayWidthPercent.
                    this.columnInfo[0].columnDisplayWidth = 0;
                    this.columnInfo[0].columnDisplayWidthPercent = 0;
                    this.columnInfo[0].columnLabel = "SchedEventObjectId";
                    this.columnInfo[0].columnVisible = false;
                    // Entry 0 is one of six entries with a null bindableControl, together with 6,
                    // 18, 19, 47 and 59. None of these six is filled from an edit control. The
                    // bindableProperty string on them names a property with no control to read it
                    // from.
                    this.columnInfo[0].bindableControl = null;
                    this.columnInfo[0].bindableProperty = "";
                    // Because the direction is InputOutput, the id passed into the save procedure
                    // can also be read back after the call returns.
                    this.columnInfo[0].bindableDBParameter = "@id";
                    this.columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
                    this.columnInfo[0].parameterSize = 0;
                    this.columnInfo[0].parameterType = System.Data.SqlDbType.Int;
                    // Across all 62 entries, the nonzero save indexes 1 to 59 each appear exactly
                    // once. Only entries 3, 5 and 59 use 0. Adding a saved parameter means taking
                    // the next free number, 60, or renumbering the others. Reusing a number would
                    // give two parameters the same position.
                    this.columnInfo[0].columnSaveIndex = 57;
                    // This is the only nonzero delete index in the table. The id is the single
                    // value that takes delete position 1.
                    this.columnInfo[0].columnDeleteIndex = 1;

                    // The event type name is the first save parameter and one of the two visible
                    // columns that share the grid width. At 100 characters its parameter size is
                    // the second largest in the table, after the 1000 given to comment_text in
                    // entry 57.
                    this.columnInfo[1].columnDBName = "name";
                    this.columnInfo[1].columnPrimaryKey = false;
                    this.columnInfo[1].columnDisplayIndex = 0;
                    this.columnInfo[1].columnDisplayWidth = 0;
                    // Entries 1 and 3 are the only ones with a width percent set, 50 each, which
                    // totals 100. Changing one of them, or giving another visible column a
                    // percent, alters that total.
                    this.columnInfo[1].columnDisplayWidthPercent = 50;
                    this.columnInfo[1].columnLabel = "Event Type";
                    this.columnInfo[1].columnVisible = true;
                    // Text is read from txtEventType as a string and sent as VarChar. No trimming
                    // or length check is done here, so whatever the control holds when the save
                    // runs is what this entry supplies.
                    this.columnInfo[1].bindableControl = this.txtEventType;
                    this.columnInfo[1].bindableProperty = "Text";
                    this.columnInfo[1].bindableDBParameter = "@name";
                    this.columnInfo[1].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[1].parameterSize = 100;
                    this.columnInfo[1].parameterType = System.Data.SqlDbType.VarChar;
                    // Read in order, the save indexes give the layout of the save call. 1 is the
                    // name, 2 the scope id, 3 the recurrence type, 4 the recurrence category, 5
                    // end of recurrence, 6 recurs for and 7 the daily day. 8–14 are the weekdays
                    // and 15–22 the monthly and yearly details. 23 is the category id. 24–27 are
                    // the time option, max, followup flag and followup id, and 28 the comment.
                    // 29–37 are reminders and email, 38–41 charging, 42–45 the overrides and 46–56
                    // the recurrence flags. 57 is the id, 58 modified by and 59 billable.
                    this.columnInfo[1].columnSaveIndex = 1;
                    this.columnInfo[1].columnDeleteIndex = 0;

                    // The category id is saved at 23, far from the scope id at 2, although both
                    // come from the SelectedValue of a paired combo. SmallInt limits the value to
                    // −32,768 through 32,767, so the category combo's values must fall in that
                    // range to be saved.
                    this.columnInfo[2].columnDBName = "event_category_id";
                    this.columnInfo[2].columnPrimaryKey = false;
                    this.columnInfo[2].columnDisplayIndex = 0;
                    this.columnInfo[2].columnDisplayWidth = 0;
                    this.columnInfo[2].columnDisplayWidthPercent = 0;
                    this.columnInfo[2].columnLabel = "EventCategoryId";
                    this.columnInfo[2].columnVisible = false;
                    // The category combo is bound twice: its SelectedValue goes to the id here,
                    // and its Text goes to the description in entry 3. Both values come from the
                    // same selection.
                    this.columnInfo[2].bindableControl = this.cboEventCategory;
                    this.columnInfo[2].bindableProperty = "SelectedValue";
                    this.columnInfo[2].bindableDBParameter = "@event_category_id";
                    this.columnInfo[2].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[2].parameterSize = 10;
                    this.columnInfo[2].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[2].columnSaveIndex = 23;
                    this.columnInfo[2].columnDeleteIndex = 0;

                    this.columnInfo[3].columnDBName = "event_category_description";
                    this.columnInfo[3].columnPrimaryKey = false;
                    this.columnInfo[3].columnDisplayIndex = 0;
                    this.columnInfo[3].columnDisplayWidth = 0;
                    this.columnInfo[3].columnDisplayWidthPercent = 50;
                    this.columnInfo[3].columnLabel = "Event Category";
                    this.columnInfo[3].columnVisible = true;
                    // This entry uses the same combo as entry 2, so the description always follows
                    // the chosen category id. Its save index is 0.
                    this.columnInfo[3].bindableControl = this.cboEventCategory;
                    this.columnInfo[3].bindableProperty = "Text";
                    this.columnInfo[3].bindableDBParameter = "@event_category_description";
                    this.columnInfo[3].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[3].parameterSize = 50;
                    this.columnInfo[3].parameterType = System.Data.SqlDbType.VarChar;
                    // With save index 0 the description sits outside the 1 to 59 run that the
                    // other saved entries fill. The category reaches the save call only through
                    // the id in entry 2. The Text binding keeps the visible grid column in step
                    // with the same combo.
                    this.columnInfo[3].columnSaveIndex = 0;
                    this.columnInfo[3].columnDeleteIndex = 0;

                    // The scope id is the second save parameter, right after the name. Like the
                    // category id it is SmallInt, so cboEventScope's SelectedValue must fall
                    // between −32,768 and 32,767. Its description in entry 5 is bound to the same
                    // control and is not part of the numbered save order.
                    this.columnInfo[4].columnDBName = "event_scope_id";
                    this.columnInfo[4].columnPrimaryKey = false;
                    this.columnInfo[4].columnDisplayIndex = 0;
                    this.columnInfo[4].columnDisplayWidth = 0;
                    this.columnInfo[4].columnDisplayWidthPercent = 0;
                    this.columnInfo[4].columnLabel = "EventScopeId";
                    this.columnInfo[4].columnVisible = false;
                    // The scope combo is bound twice, like the category combo: SelectedValue goes
                    // here and Text goes to entry 5.
                    this.columnInfo[4].bindableControl = this.cboEventScope;
                    this.columnInfo[4].bindableProperty = "SelectedValue";
                    this.columnInfo[4].bindableDBParameter = "@event_scope_id";
                    this.columnInfo[4].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[4].parameterSize = 0;
                    this.columnInfo[4].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[4].columnSaveIndex = 2;
                    this.columnInfo[4].columnDeleteIndex = 0;

                    this.columnInfo[5].columnDBName = "scope_description";
                    this.columnInfo[5].columnPrimaryKey = false;
                    this.columnInfo[5].columnDisplayIndex = 0;
                    this.columnInfo[5].columnDisplayWidth = 0;
                    this.columnInfo[5].columnDisplayWidthPercent = 0;
                    this.columnInfo[5].columnLabel = "Event Scope";
                    this.columnInfo[5].columnVisible = true;
                    // This entry shares the scope combo with entry 4. Although columnVisible is
                    // true, its width and width percent are both 0, and its save index is 0.
                    this.columnInfo[5].bindableControl = this.cboEventScope;
                    this.columnInfo[5].bindableProperty = "Text";
                    this.columnInfo[5].bindableDBParameter = "@scope_description";
                    this.columnInfo[5].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[5].parameterSize = 50;
                    this.columnInfo[5].parameterType = System.Data.SqlDbType.VarChar;
                    this.columnInfo[5].columnSaveIndex = 0;
                    this.columnInfo[5].columnDeleteIndex = 0;

                    // Save indexes 3 and 4 belong to the two control-less InputOutput entries,
                    // this one and entry 18. Both therefore sit right after the name and scope id
                    // in the call. Renumbering either one shifts its position relative to the
                    // editable recurrence details that start at 5.
                    this.columnInfo[6].columnDBName = "recurrence_type_id";
                    this.columnInfo[6].columnPrimaryKey = false;
                    this.columnInfo[6].columnDisplayIndex = 0;
                    this.columnInfo[6].columnDisplayWidth = 0;
                    this.columnInfo[6].columnDisplayWidthPercent = 0;
                    this.columnInfo[6].columnLabel = "RecurrenceTypeId";
                    this.columnInfo[6].columnVisible = false;
                    // Entries 6 and 18 have no bound control but are InputOutput. Whatever value
                    // they hold is sent to the save procedure, and they can also be read back
                    // after the call.
                    this.columnInfo[6].bindableControl = null;
                    this.columnInfo[6].bindableProperty = "Text";
                    this.columnInfo[6].bindableDBParameter = "@recurrence_type_id";
                    this.columnInfo[6].parameterDirection = ParameterDirection.InputOutput;
                    this.columnInfo[6].parameterSize = 0;
                    this.columnInfo[6].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[6].columnSaveIndex = 3;
                    this.columnInfo[6].columnDeleteIndex = 0;

                    // The master recurrence flag is saved at 46, directly before the frequency
                    // flags and sub-options at 47 to 56. Together, entries 7 to 17 form one
                    // unbroken run of eleven Bit parameters near the end of the call. The
                    // recurrence details those flags qualify, such as the weekdays and day
                    // numbers, are saved much earlier, at 5 to 22.
                    this.columnInfo[7].columnDBName = "event_recurs";
                    this.columnInfo[7].columnPrimaryKey = false;
                    this.columnInfo[7].columnDisplayIndex = 0;
                    this.columnInfo[7].columnDisplayWidth = 0;
                    this.columnInfo[7].columnDisplayWidthPercent = 0;
                    this.columnInfo[7].columnLabel = "EventRecurs";
                    this.columnInfo[7].columnVisible = false;
                    this.columnInfo[7].bindableControl = this.chkEventRecurs;
                    this.columnInfo[7].bindableProperty = "Checked";
                    this.columnInfo[7].bindableDBParameter = "@event_recurs";
                    this.columnInfo[7].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[7].parameterSize = 0;
                    this.columnInfo[7].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[7].columnSaveIndex = 46;
                    this.columnInfo[7].columnDeleteIndex = 0;
                    // Every Bit column bound to a Checked property in this table is paired with
                    // columnSpecialType 1 and a default of "false". Entry 59 has the same pair but
                    // no control. A new checkbox column should follow the same pattern so it
                    // matches the others.
                    this.columnInfo[7].columnSpecialType = 1;
                    this.columnInfo[7].columnDefaultValue = "false";

                    // Nothing in this table makes optDaily, optWeekly, optMonthly and optYearly
                    // exclusive. Each Checked value is read on its own, so the four frequency Bits
                    // saved at 47, 50, 51 and 54 are whatever the four radio buttons hold when the
                    // save runs.
                    this.columnInfo[8].columnDBName = "event_recurs_daily";
                    this.columnInfo[8].columnPrimaryKey = false;
                    this.columnInfo[8].columnDisplayIndex = 0;
                    this.columnInfo[8].columnDisplayWidth = 0;
                    this.columnInfo[8].columnDisplayWidthPercent = 0;
                    this.columnInfo[8].columnLabel = "Daily";
                    this.columnInfo[8].columnVisible = false;
                    // optDaily, optWeekly, optMonthly and optYearly each store a separate Bit:
                    // entries 8, 11, 12 and 15. Their save indexes are 47, 50, 51 and 54,
                    // interleaved with the sub-options at 48, 49, 52, 53, 55 and 56.
                    this.columnInfo[8].bindableControl = this.optDaily;
                    this.columnInfo[8].bindableProperty = "Checked";
                    this.columnInfo[8].bindableDBParameter = "@event_recurs_daily";
                    this.columnInfo[8].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[8].parameterSize = 0;
                    this.columnInfo[8].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[8].columnSaveIndex = 47;
                    this.columnInfo[8].columnDeleteIndex = 0;
                    this.columnInfo[8].columnSpecialType = 1;
                    this.columnInfo[8].columnDefaultValue = "false";

                    // As a worked case, take daily recurrence with optDaily checked, optDaily1
                    // clear and optDaily2 checked. The call then carries 47 = true, 48 = false and
                    // 49 = true, while the day count from txtDailyDay travels separately at save
                    // index 7, far from these three flags.
                    this.columnInfo[9].columnDBName = "daily_category1";
                    this.columnInfo[9].columnPrimaryKey = false;
                    this.columnInfo[9].columnDisplayIndex = 0;
                    this.columnInfo[9].columnDisplayWidth = 0;
                    this.columnInfo[9].columnDisplayWidthPercent = 0;
                    this.columnInfo[9].columnLabel = "Daily Category1";
                    this.columnInfo[9].columnVisible = false;
                    // The daily, monthly and yearly sub-options (category1 and category2) each
                    // store their own Bit. Nothing in this table ties them to their parent
                    // frequency option.
                    this.columnInfo[9].bindableControl = this.optDaily1;
                    this.columnInfo[9].bindableProperty = "Checked";
                    this.columnInfo[9].bindableDBParameter = "@daily_category1";
                    this.columnInfo[9].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[9].parameterSize = 0;
                    this.columnInfo[9].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[9].columnSaveIndex = 48;
                    this.columnInfo[9].columnDeleteIndex = 0;
                    this.columnInfo[9].columnSpecialType = 1;
                    this.columnInfo[9].columnDefaultValue = "false";

                    this.columnInfo[10].columnDBName = "daily_category2";
                    this.columnInfo[10].columnPrimaryKey = false;
                    this.columnInfo[10].columnDisplayIndex = 0;
                    this.columnInfo[10].columnDisplayWidth = 0;
                    this.columnInfo[10].columnDisplayWidthPercent = 0;
                    this.columnInfo[10].columnLabel = "Daily Category2";
                    this.columnInfo[10].columnVisible = false;
                    this.columnInfo[10].bindableControl = this.optDaily2;
                    this.columnInfo[10].bindableProperty = "Checked";
                    this.columnInfo[10].bindableDBParameter = "@daily_category2";
                    this.columnInfo[10].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[10].parameterSize = 0;
                    this.columnInfo[10].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[10].columnSaveIndex = 49;
                    this.columnInfo[10].columnDeleteIndex = 0;
                    this.columnInfo[10].columnSpecialType = 1;
                    this.columnInfo[10].columnDefaultValue = "false";

                    // Weekly recurrence has no category pair of its own. Its detail is the seven
                    // weekday Bits at save indexes 8 to 14. Those checkboxes are bound
                    // independently of optWeekly, so their Checked values are part of the save
                    // whichever frequency is chosen.
                    this.columnInfo[11].columnDBName = "event_recurs_weekly";
                    this.columnInfo[11].columnPrimaryKey = false;
                    this.columnInfo[11].columnDisplayIndex = 0;
                    this.columnInfo[11].columnDisplayWidth = 0;
                    this.columnInfo[11].columnDisplayWidthPercent = 0;
                    this.columnInfo[11].columnLabel = "Weekly";
                    this.columnInfo[11].columnVisible = false;
                    this.columnInfo[11].bindableControl = this.optWeekly;
                    this.columnInfo[11].bindableProperty = "Checked";
                    this.columnInfo[11].bindableDBParameter = "@event_recurs_weekly";
                    this.columnInfo[11].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[11].parameterSize = 0;
                    this.columnInfo[11].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[11].columnSaveIndex = 50;
                    this.columnInfo[11].columnDeleteIndex = 0;
                    this.columnInfo[11].columnSpecialType = 1;
                    this.columnInfo[11].columnDefaultValue = "false"; ;

                    // The monthly detail sits in entries 29 to 31, at save indexes 15 to 17, well
                    // away from this flag at 51 and its sub-options at 52 and 53. A change to how
                    // monthly recurrence is stored touches both the early detail block and the
                    // late flag block of the save call.
                    this.columnInfo[12].columnDBName = "event_recurs_monthly";
                    this.columnInfo[12].columnPrimaryKey = false;
                    this.columnInfo[12].columnDisplayIndex = 0;
                    this.columnInfo[12].columnDisplayWidth = 0;
                    this.columnInfo[12].columnDisplayWidthPercent = 0;
                    this.columnInfo[12].columnLabel = "EventRecurs";
                    this.columnInfo[12].columnVisible = false;
                    this.columnInfo[12].bindableControl = this.optMonthly;
                    this.columnInfo[12].bindableProperty = "Checked";
                    this.columnInfo[12].bindableDBParameter = "@event_recurs_monthly";
                    this.columnInfo[12].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[12].parameterSize = 0;
                    this.columnInfo[12].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[12].columnSaveIndex = 51;
                    this.columnInfo[12].columnDeleteIndex = 0;
                    this.columnInfo[12].columnSpecialType = 1;
                    this.columnInfo[12].columnDefaultValue = "false";

                    this.columnInfo[13].columnDBName = "monthly_category1";
                    this.columnInfo[13].columnPrimaryKey = false;
                    this.columnInfo[13].columnDisplayIndex = 0;
                    this.columnInfo[13].columnDisplayWidth = 0;
                    this.columnInfo[13].columnDisplayWidthPercent = 0;
                    this.columnInfo[13].columnLabel = "Monthly Category1";
                    this.columnInfo[13].columnVisible = false;
                    this.columnInfo[13].bindableControl = this.optMonthly1;
                    this.columnInfo[13].bindableProperty = "Checked";
                    this.columnInfo[13].bindableDBParameter = "@monthly_category1";
                    this.columnInfo[13].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[13].parameterSize = 0;
                    this.columnInfo[13].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[13].columnSaveIndex = 52;
                    this.columnInfo[13].columnDeleteIndex = 0;
                    this.columnInfo[13].columnSpecialType = 1;
                    this.columnInfo[13].columnDefaultValue = "false";

                    this.columnInfo[14].columnDBName = "monthly_category2";
                    this.columnInfo[14].columnPrimaryKey = false;
                    this.columnInfo[14].columnDisplayIndex = 0;
                    this.columnInfo[14].columnDisplayWidth = 0;
                    this.columnInfo[14].columnDisplayWidthPercent = 0;
                    this.columnInfo[14].columnLabel = "Monthly Category2";
                    this.columnInfo[14].columnVisible = false;
                    this.columnInfo[14].bindableControl = this.optMonthly2;
                    this.columnInfo[14].bindableProperty = "Checked";
                    this.columnInfo[14].bindableDBParameter = "@monthly_category2";
                    this.columnInfo[14].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[14].parameterSize = 0;
                    this.columnInfo[14].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[14].columnSaveIndex = 53;
                    this.columnInfo[14].columnDeleteIndex = 0;
                    this.columnInfo[14].columnSpecialType = 1;
                    this.columnInfo[14].columnDefaultValue = "false";

                    // Yearly recurrence uses the most entries of the four frequencies. It has this
                    // flag, the two sub-options in entries 16 and 17, and the five detail entries
                    // 32 to 36: the day number, two month combos and two day-of-week combos. Those
                    // details are saved at 18 to 22, while the flags are saved at 54 to 56.
                    this.columnInfo[15].columnDBName = "event_recurs_yearly";
                    this.columnInfo[15].columnPrimaryKey = false;
                    this.columnInfo[15].columnDisplayIndex = 0;
                    this.columnInfo[15].columnDisplayWidth = 0;
                    this.columnInfo[15].columnDisplayWidthPercent = 0;
                    this.columnInfo[15].columnLabel = "EventRecurs";
                    this.columnInfo[15].columnVisible = false;
                    this.columnInfo[15].bindableControl = this.optYearly;
                    this.columnInfo[15].bindableProperty = "Checked";
                    this.columnInfo[15].bindableDBParameter = "@event_recurs_yearly";
                    this.columnInfo[15].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[15].parameterSize = 0;
                    this.columnInfo[15].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[15].columnSaveIndex = 54;
                    this.columnInfo[15].columnDeleteIndex = 0;
                    this.columnInfo[15].columnSpecialType = 1;
                    this.columnInfo[15].columnDefaultValue = "false";

                    this.columnInfo[16].columnDBName = "yearly_category1";
                    this.columnInfo[16].columnPrimaryKey = false;
                    this.columnInfo[16].columnDisplayIndex = 0;
                    this.columnInfo[16].columnDisplayWidth = 0;
                    this.columnInfo[16].columnDisplayWidthPercent = 0;
                    this.columnInfo[16].columnLabel = "Yearly Category1";
                    this.columnInfo[16].columnVisible = false;
                    this.columnInfo[16].bindableControl = this.optYearly1;
                    this.columnInfo[16].bindableProperty = "Checked";
                    this.columnInfo[16].bindableDBParameter = "@yearly_category1";
                    this.columnInfo[16].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[16].parameterSize = 0;
                    this.columnInfo[16].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[16].columnSaveIndex = 55;
                    this.columnInfo[16].columnDeleteIndex = 0;
                    this.columnInfo[16].columnSpecialType = 1;
                    this.columnInfo[16].columnDefaultValue = "false";

                    this.columnInfo[17].columnDBName = "yearly_category2";
                    this.columnInfo[17].columnPrimaryKey = false;
                    this.columnInfo[17].columnDisplayIndex = 0;
                    this.columnInfo[17].columnDisplayWidth = 0;
                    this.columnInfo[17].columnDisplayWidthPercent = 0;
                    this.columnInfo[17].columnLabel = "Yearly Category2";
                    this.columnInfo[17].columnVisible = false;
                    this.columnInfo[17].bindableControl = this.optYearly2;
                    this.columnInfo[17].bindableProperty = "Checked";
                    this.columnInfo[17].bindableDBParameter = "@yearly_category2";
                    this.columnInfo[17].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[17].parameterSize = 0;
                    this.columnInfo[17].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[17].columnSaveIndex = 56;
                    this.columnInfo[17].columnDeleteIndex = 0;
                    this.columnInfo[17].columnSpecialType = 1;
                    this.columnInfo[17].columnDefaultValue = "false";

                    this.columnInfo[18].columnDBName = "recurrence_category_id";
                    this.columnInfo[18].columnPrimaryKey = false;
                    this.columnInfo[18].columnDisplayIndex = 0;
                    this.columnInfo[18].columnDisplayWidth = 0;
                    this.columnInfo[18].columnDisplayWidthPercent = 0;
                    this.columnInfo[18].columnLabel = "RecurrenceCategoryId";
                    this.columnInfo[18].columnVisible = false;
                    // Like entry 6, this entry has no control and is InputOutput.
                    this.columnInfo[18].bindableControl = null;
                    this.columnInfo[18].bindableProperty = "Text";
                    this.columnInfo[18].bindableDBParameter = "@recurrence_category_id";
                    this.columnInfo[18].parameterDirection = ParameterDirection.InputOutput;
                    this.columnInfo[18].parameterSize = 0;
                    this.columnInfo[18].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[18].columnSaveIndex = 4;
                    this.columnInfo[18].columnDeleteIndex = 0;

                    this.columnInfo[19].columnDBName = "end_of_recurrence";
                    this.columnInfo[19].columnPrimaryKey = false;
                    this.columnInfo[19].columnDisplayIndex = 0;
                    this.columnInfo[19].columnDisplayWidth = 0;
                    this.columnInfo[19].columnDisplayWidthPercent = 0;
                    this.columnInfo[19].columnLabel = "EndOfRecurrence";
                    this.columnInfo[19].columnVisible = false;
                    // No control is bound here, so this DateTime is sent only with whatever value
                    // the row already holds.
                    this.columnInfo[19].bindableControl = null;
                    this.columnInfo[19].bindableProperty = "Text";
                    this.columnInfo[19].bindableDBParameter = "@end_of_recurrence";
                    this.columnInfo[19].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[19].parameterSize = 0;
                    this.columnInfo[19].parameterType = System.Data.SqlDbType.DateTime;
                    this.columnInfo[19].columnSaveIndex = 5;
                    this.columnInfo[19].columnDeleteIndex = 0;

                    // recurs_for and daily_detail_day are the two Int entries among the recurrence
                    // details. The monthly and yearly day numbers in entries 29 and 32 are
                    // SmallInt. Int accepts −2,147,483,648 through 2,147,483,647, while SmallInt
                    // stops at 32,767, so the same typed number can fit one field and not the
                    // other.
                    this.columnInfo[20].columnDBName = "recurs_for";
                    this.columnInfo[20].columnPrimaryKey = false;
                    this.columnInfo[20].columnDisplayIndex = 0;
                    this.columnInfo[20].columnDisplayWidth = 0;
                    this.columnInfo[20].columnDisplayWidthPercent = 0;
                    this.columnInfo[20].columnLabel = "RecursFor";
                    this.columnInfo[20].columnVisible = false;
                    // The text box is bound to an Int parameter. The Text is not converted
                    // anywhere in this method.
                    this.columnInfo[20].bindableControl = this.txtRecurrenceDuration;
                    this.columnInfo[20].bindableProperty = "Text";
                    this.columnInfo[20].bindableDBParameter = "@recurs_for";
                    this.columnInfo[20].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[20].parameterSize = 0;
                    this.columnInfo[20].parameterType = System.Data.SqlDbType.Int;
                    this.columnInfo[20].columnSaveIndex = 6;
                    this.columnInfo[20].columnDeleteIndex = 0;

                    this.columnInfo[21].columnDBName = "daily_detail_day";
                    this.columnInfo[21].columnPrimaryKey = false;
                    this.columnInfo[21].columnDisplayIndex = 0;
                    this.columnInfo[21].columnDisplayWidth = 0;
                    this.columnInfo[21].columnDisplayWidthPercent = 0;
                    this.columnInfo[21].columnLabel = "DailyDetailDay";
                    this.columnInfo[21].columnVisible = false;
                    this.columnInfo[21].bindableControl = this.txtDailyDay;
                    this.columnInfo[21].bindableProperty = "Text";
                    this.columnInfo[21].bindableDBParameter = "@daily_detail_day";
                    this.columnInfo[21].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[21].parameterSize = 0;
                    this.columnInfo[21].parameterType = System.Data.SqlDbType.Int;
                    this.columnInfo[21].columnSaveIndex = 7;
                    this.columnInfo[21].columnDeleteIndex = 0;

                    // The seven weekday checkboxes take consecutive save indexes from 8 (Sunday)
                    // to 14 (Saturday), placed between the daily day at 7 and the monthly day at
                    // 15.
                    this.columnInfo[22].columnDBName = "sunday";
                    this.columnInfo[22].columnPrimaryKey = false;
                    this.columnInfo[22].columnDisplayIndex = 0;
                    this.columnInfo[22].columnDisplayWidth = 0;
                    this.columnInfo[22].columnDisplayWidthPercent = 0;
                    this.columnInfo[22].columnLabel = "Sunday";
                    this.columnInfo[22].columnVisible = false;
                    // Each weekday is its own Bit with special type 1 and a default of "false".
                    // For example, a Monday, Wednesday and Friday pattern is sent as 9 = true, 11
                    // = true and 13 = true, with 8, 10, 12 and 14 = false. No single weekday mask
                    // is built here.
                    this.columnInfo[22].bindableControl = this.chkSunday;
                    this.columnInfo[22].bindableProperty = "Checked";
                    this.columnInfo[22].bindableDBParameter = "@sunday";
                    this.columnInfo[22].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[22].parameterSize = 0;
                    this.columnInfo[22].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[22].columnSaveIndex = 8;
                    this.columnInfo[22].columnDeleteIndex = 0;
                    this.columnInfo[22].columnSpecialType = 1;
                    this.columnInfo[22].columnDefaultValue = "false";

                    this.columnInfo[23].columnDBName = "monday";
                    this.columnInfo[23].columnPrimaryKey = false;
                    this.columnInfo[23].columnDisplayIndex = 0;
                    this.columnInfo[23].columnDisplayWidth = 0;
                    this.columnInfo[23].columnDisplayWidthPercent = 0;
                    this.columnInfo[23].columnLabel = "Monday";
                    this.columnInfo[23].columnVisible = false;
                    this.columnInfo[23].bindableControl = this.chkMonday;
                    this.columnInfo[23].bindableProperty = "Checked";
                    this.columnInfo[23].bindableDBParameter = "@monday";
                    this.columnInfo[23].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[23].parameterSize = 0;
                    this.columnInfo[23].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[23].columnSaveIndex = 9;
                    this.columnInfo[23].columnDeleteIndex = 0;
                    this.columnInfo[23].columnSpecialType = 1;
                    this.columnInfo[23].columnDefaultValue = "false";

                    this.columnInfo[24].columnDBName = "tuesday";
                    this.columnInfo[24].columnPrimaryKey = false;
                    this.columnInfo[24].columnDisplayIndex = 0;
                    this.columnInfo[24].columnDisplayWidth = 0;
                    this.columnInfo[24].columnDisplayWidthPercent = 0;
                    this.columnInfo[24].columnLabel = "Tuesday";
                    this.columnInfo[24].columnVisible = false;
                    this.columnInfo[24].bindableControl = this.chkTuesday;
                    this.columnInfo[24].bindableProperty = "Checked";
                    this.columnInfo[24].bindableDBParameter = "@tuesday";
                    this.columnInfo[24].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[24].parameterSize = 0;
                    this.columnInfo[24].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[24].columnSaveIndex = 10;
                    this.columnInfo[24].columnDeleteIndex = 0;
                    this.columnInfo[24].columnSpecialType = 1;
                    this.columnInfo[24].columnDefaultValue = "false";

                    this.columnInfo[25].columnDBName = "wednesday";
                    this.columnInfo[25].columnPrimaryKey = false;
                    this.columnInfo[25].columnDisplayIndex = 0;
                    this.columnInfo[25].columnDisplayWidth = 0;
                    this.columnInfo[25].columnDisplayWidthPercent = 0;
                    this.columnInfo[25].columnLabel = "Wednesday";
                    this.columnInfo[25].columnVisible = false;
                    this.columnInfo[25].bindableControl = this.chkWednesday;
                    this.columnInfo[25].bindableProperty = "Checked";
                    this.columnInfo[25].bindableDBParameter = "@wednesday";
                    this.columnInfo[25].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[25].parameterSize = 0;
                    this.columnInfo[25].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[25].columnSaveIndex = 11;
                    this.columnInfo[25].columnDeleteIndex = 0;
                    this.columnInfo[25].columnSpecialType = 1;
                    this.columnInfo[25].columnDefaultValue = "false";

                    this.columnInfo[26].columnDBName = "thursday";
                    this.columnInfo[26].columnPrimaryKey = false;
                    this.columnInfo[26].columnDisplayIndex = 0;
                    this.columnInfo[26].columnDisplayWidth = 0;
                    this.columnInfo[26].columnDisplayWidthPercent = 0;
                    this.columnInfo[26].columnLabel = "Thursday";
                    this.columnInfo[26].columnVisible = false;
                    this.columnInfo[26].bindableControl = this.chkThursday;
                    this.columnInfo[26].bindableProperty = "Checked";
                    this.columnInfo[26].bindableDBParameter = "@thursday";
                    this.columnInfo[26].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[26].parameterSize = 0;
                    this.columnInfo[26].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[26].columnSaveIndex = 12;
                    this.columnInfo[26].columnDeleteIndex = 0;
                    this.columnInfo[26].columnSpecialType = 1;
                    this.columnInfo[26].columnDefaultValue = "false";

                    this.columnInfo[27].columnDBName = "friday";
                    this.columnInfo[27].columnPrimaryKey = false;
                    this.columnInfo[27].columnDisplayIndex = 0;
                    this.columnInfo[27].columnDisplayWidth = 0;
                    this.columnInfo[27].columnDisplayWidthPercent = 0;
                    this.columnInfo[27].columnLabel = "Friday";
                    this.columnInfo[27].columnVisible = false;
                    this.columnInfo[27].bindableControl = this.chkFriday;
                    this.columnInfo[27].bindableProperty = "Checked";
                    this.columnInfo[27].bindableDBParameter = "@friday";
                    this.columnInfo[27].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[27].parameterSize = 0;
                    this.columnInfo[27].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[27].columnSaveIndex = 13;
                    this.columnInfo[27].columnDeleteIndex = 0;
                    this.columnInfo[27].columnSpecialType = 1;
                    this.columnInfo[27].columnDefaultValue = "false";

                    this.columnInfo[28].columnDBName = "saturday";
                    this.columnInfo[28].columnPrimaryKey = false;
                    this.columnInfo[28].columnDisplayIndex = 0;
                    this.columnInfo[28].columnDisplayWidth = 0;
                    this.columnInfo[28].columnDisplayWidthPercent = 0;
                    this.columnInfo[28].columnLabel = "Saturday";
                    this.columnInfo[28].columnVisible = false;
                    this.columnInfo[28].bindableControl = this.chkSaturday;
                    this.columnInfo[28].bindableProperty = "Checked";
                    this.columnInfo[28].bindableDBParameter = "@saturday";
                    this.columnInfo[28].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[28].parameterSize = 0;
                    this.columnInfo[28].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[28].columnSaveIndex = 14;
                    this.columnInfo[28].columnDeleteIndex = 0;
                    this.columnInfo[28].columnSpecialType = 1;
                    this.columnInfo[28].columnDefaultValue = "false";

                    // The monthly day number comes from the Text of txtMonthlyDay but is typed
                    // SmallInt. It is the first of the eight monthly and yearly detail parameters
                    // that fill save indexes 15 to 22 without a gap.
                    this.columnInfo[29].columnDBName = "monthly_detail_day";
                    this.columnInfo[29].columnPrimaryKey = false;
                    this.columnInfo[29].columnDisplayIndex = 0;
                    this.columnInfo[29].columnDisplayWidth = 0;
                    this.columnInfo[29].columnDisplayWidthPercent = 0;
                    this.columnInfo[29].columnLabel = "MonthlyDetailDay";
                    this.columnInfo[29].columnVisible = false;
                    this.columnInfo[29].bindableControl = this.txtMonthlyDay;
                    this.columnInfo[29].bindableProperty = "Text";
                    this.columnInfo[29].bindableDBParameter = "@monthly_detail_day";
                    this.columnInfo[29].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[29].parameterSize = 0;
                    this.columnInfo[29].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[29].columnSaveIndex = 15;
                    this.columnInfo[29].columnDeleteIndex = 0;

                    this.columnInfo[30].columnDBName = "monthly_detail_specific_day_of_the_week";
                    this.columnInfo[30].columnPrimaryKey = false;
                    this.columnInfo[30].columnDisplayIndex = 0;
                    this.columnInfo[30].columnDisplayWidth = 0;
                    this.columnInfo[30].columnDisplayWidthPercent = 0;
                    this.columnInfo[30].columnLabel = "MonthlyDetailSpecificDayOfTheWeek";
                    this.columnInfo[30].columnVisible = false;
                    // The monthly and yearly day-of-week combos store SelectedValue as SmallInt.
                    // Save indexes run 16–17 for monthly and 21–22 for yearly, with the yearly day
                    // and months at 18–20.
                    this.columnInfo[30].bindableControl = this.cboMonthlySpecificDayOfTheWeek;
                    this.columnInfo[30].bindableProperty = "SelectedValue";
                    this.columnInfo[30].bindableDBParameter = "@monthly_detail_specific_day_of_the_week";
                    this.columnInfo[30].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[30].parameterSize = 0;
                    this.columnInfo[30].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[30].columnSaveIndex = 16;
                    this.columnInfo[30].columnDeleteIndex = 0;

                    this.columnInfo[31].columnDBName = "monthly_detail_day_of_the_week";
                    this.columnInfo[31].columnPrimaryKey = false;
                    this.columnInfo[31].columnDisplayIndex = 0;
                    this.columnInfo[31].columnDisplayWidth = 0;
                    this.columnInfo[31].columnDisplayWidthPercent = 0;
                    this.columnInfo[31].columnLabel = "MonthlyDetailDayOfTheWeek";
                    this.columnInfo[31].columnVisible = false;
                    this.columnInfo[31].bindableControl = this.cboMonthlyDayOfTheWeek;
                    this.columnInfo[31].bindableProperty = "SelectedValue";
                    this.columnInfo[31].bindableDBParameter = "@monthly_detail_day_of_the_week";
                    this.columnInfo[31].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[31].parameterSize = 0;
                    this.columnInfo[31].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[31].columnSaveIndex = 17;
                    this.columnInfo[31].columnDeleteIndex = 0;

                    // The yearly day from txtYearly is saved at 18. The two month combos follow at
                    // 19 and 20 and the two day-of-week combos at 21 and 22. These five entries
                    // are the only yearly detail parameters, and all five are SmallInt.
                    this.columnInfo[32].columnDBName = "yearly_detail_day";
                    this.columnInfo[32].columnPrimaryKey = false;
                    this.columnInfo[32].columnDisplayIndex = 0;
                    this.columnInfo[32].columnDisplayWidth = 0;
                    this.columnInfo[32].columnDisplayWidthPercent = 0;
                    this.columnInfo[32].columnLabel = "YearlyDetailDay";
                    this.columnInfo[32].columnVisible = false;
                    this.columnInfo[32].bindableControl = this.txtYearly;
                    this.columnInfo[32].bindableProperty = "Text";
                    this.columnInfo[32].bindableDBParameter = "@yearly_detail_day";
                    this.columnInfo[32].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[32].parameterSize = 0;
                    this.columnInfo[32].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[32].columnSaveIndex = 18;
                    this.columnInfo[32].columnDeleteIndex = 0;

                    this.columnInfo[33].columnDBName = "yearly_detail_month1";
                    this.columnInfo[33].columnPrimaryKey = false;
                    this.columnInfo[33].columnDisplayIndex = 0;
                    this.columnInfo[33].columnDisplayWidth = 0;
                    this.columnInfo[33].columnDisplayWidthPercent = 0;
                    this.columnInfo[33].columnLabel = "YearlyDetailMonth1";
                    this.columnInfo[33].columnVisible = false;
                    this.columnInfo[33].bindableControl = this.cboYearlyMonth1;
                    this.columnInfo[33].bindableProperty = "SelectedValue";
                    this.columnInfo[33].bindableDBParameter = "@yearly_detail_month1";
                    this.columnInfo[33].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[33].parameterSize = 0;
                    this.columnInfo[33].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[33].columnSaveIndex = 19;
                    this.columnInfo[33].columnDeleteIndex = 0;

                    this.columnInfo[34].columnDBName = "yearly_detail_month2";
                    this.columnInfo[34].columnPrimaryKey = false;
                    this.columnInfo[34].columnDisplayIndex = 0;
                    this.columnInfo[34].columnDisplayWidth = 0;
                    this.columnInfo[34].columnDisplayWidthPercent = 0;
                    this.columnInfo[34].columnLabel = "YearlyDetailMonth2";
                    this.columnInfo[34].columnVisible = false;
                    this.columnInfo[34].bindableControl = this.cboYearlyMonth2;
                    this.columnInfo[34].bindableProperty = "SelectedValue";
                    this.columnInfo[34].bindableDBParameter = "@yearly_detail_month2";
                    this.columnInfo[34].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[34].parameterSize = 0;
                    this.columnInfo[34].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[34].columnSaveIndex = 20;
                    this.columnInfo[34].columnDeleteIndex = 0;

                    this.columnInfo[35].columnDBName = "yearly_detail_specific_day_of_the_week";
                    this.columnInfo[35].columnPrimaryKey = false;
                    this.columnInfo[35].columnDisplayIndex = 0;
                    this.columnInfo[35].columnDisplayWidth = 0;
                    this.columnInfo[35].columnDisplayWidthPercent = 0;
                    this.columnInfo[35].columnLabel = "YearlyDetailSpecificDayOfTheWeek";
                    this.columnInfo[35].columnVisible = false;
                    this.columnInfo[35].bindableControl = this.cboYearlySpecificDayOfTheWeek;
                    this.columnInfo[35].bindableProperty = "SelectedValue";
                    this.columnInfo[35].bindableDBParameter = "@yearly_detail_specific_day_of_the_week";
                    this.columnInfo[35].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[35].parameterSize = 0;
                    this.columnInfo[35].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[35].columnSaveIndex = 21;
                    this.columnInfo[35].columnDeleteIndex = 0;

                    this.columnInfo[36].columnDBName = "yearly_detail_day_of_the_week";
                    this.columnInfo[36].columnPrimaryKey = false;
                    this.columnInfo[36].columnDisplayIndex = 0;
                    this.columnInfo[36].columnDisplayWidth = 0;
                    this.columnInfo[36].columnDisplayWidthPercent = 0;
                    this.columnInfo[36].columnLabel = "YearlyDetailDayOfTheWeek";
                    this.columnInfo[36].columnVisible = false;
                    this.columnInfo[36].bindableControl = this.cboYearlyDayOfTheWeek;
                    this.columnInfo[36].bindableProperty = "SelectedValue";
                    this.columnInfo[36].bindableDBParameter = "@yearly_detail_day_of_the_week";
                    this.columnInfo[36].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[36].parameterSize = 0;
                    this.columnInfo[36].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[36].columnSaveIndex = 22;
                    this.columnInfo[36].columnDeleteIndex = 0;

                    // The four override flags are entries 37, 48, 51 and 58, with save indexes 45,
                    // 44, 43 and 42. In the save order they appear in reverse of the order of this
                    // table.
                    this.columnInfo[37].columnDBName = "recurrence_override_setting";
                    this.columnInfo[37].columnPrimaryKey = false;
                    this.columnInfo[37].columnDisplayIndex = 0;
                    this.columnInfo[37].columnDisplayWidth = 0;
                    this.columnInfo[37].columnDisplayWidthPercent = 0;
                    this.columnInfo[37].columnLabel = "RecurrenceOverrideSetting";
                    this.columnInfo[37].columnVisible = false;
                    // This override checkbox follows the yearly details in the table but is saved
                    // near the end, at 45. It is a Checked Bit with the usual special type 1 and
                    // default "false", like the other three override flags.
                    this.columnInfo[37].bindableControl = this.chkOverrideRecurrence;
                    this.columnInfo[37].bindableProperty = "Checked";
                    this.columnInfo[37].bindableDBParameter = "@recurrence_override_setting";
                    this.columnInfo[37].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[37].parameterSize = 0;
                    this.columnInfo[37].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[37].columnSaveIndex = 45;
                    this.columnInfo[37].columnDeleteIndex = 0;
                    this.columnInfo[37].columnSpecialType = 1;
                    this.columnInfo[37].columnDefaultValue = "false";

                    // The time-selection checkbox starts the block at save indexes 24 to 27. That
                    // block also holds the max-allowed number, the followup flag and the followup
                    // event id, and it sits between the category id at 23 and the comment at 28.
                    this.columnInfo[38].columnDBName = "time_option";
                    this.columnInfo[38].columnPrimaryKey = false;
                    this.columnInfo[38].columnDisplayIndex = 0;
                    this.columnInfo[38].columnDisplayWidth = 0;
                    this.columnInfo[38].columnDisplayWidthPercent = 0;
                    this.columnInfo[38].columnLabel = "TimeOption";
                    this.columnInfo[38].columnVisible = false;
                    this.columnInfo[38].bindableControl = this.chkAllowTimeSelection;
                    this.columnInfo[38].bindableProperty = "Checked";
                    this.columnInfo[38].bindableDBParameter = "@time_option";
                    this.columnInfo[38].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[38].parameterSize = 0;
                    this.columnInfo[38].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[38].columnSaveIndex = 24;
                    this.columnInfo[38].columnDeleteIndex = 0;
                    this.columnInfo[38].columnSpecialType = 1;
                    this.columnInfo[38].columnDefaultValue = "false";

                    // Entries 1, 3, 5, 39 and 54 are the only ones with columnVisible set to true.
                    this.columnInfo[39].columnDBName = "max_allowed";
                    this.columnInfo[39].columnPrimaryKey = false;
                    this.columnInfo[39].columnDisplayIndex = 0;
                    this.columnInfo[39].columnDisplayWidth = 0;
                    this.columnInfo[39].columnDisplayWidthPercent = 0;
                    this.columnInfo[39].columnLabel = "Max";
                    this.columnInfo[39].columnVisible = true;
                    // The size of 4 matches the four bytes of a SQL Server int. Entries 20, 21,
                    // 41, 45, 46, 47 and 50, also Int, use 0. This entry is visible like entry 5
                    // and, also like it, is given no width or width percent.
                    this.columnInfo[39].bindableControl = this.txtMaxNumberAllowedDaily;
                    this.columnInfo[39].bindableProperty = "Text";
                    this.columnInfo[39].bindableDBParameter = "@max_allowed";
                    this.columnInfo[39].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[39].parameterSize = 4;
                    this.columnInfo[39].parameterType = System.Data.SqlDbType.Int;
                    this.columnInfo[39].columnSaveIndex = 25;
                    this.columnInfo[39].columnDeleteIndex = 0;

                    // The followup flag and the followup event id in entry 41 are adjacent at save
                    // indexes 26 and 27. The flag follows the checkbox pattern of special type 1
                    // with a default of "false".
                    this.columnInfo[40].columnDBName = "has_followup";
                    this.columnInfo[40].columnPrimaryKey = false;
                    this.columnInfo[40].columnDisplayIndex = 0;
                    this.columnInfo[40].columnDisplayWidth = 0;
                    this.columnInfo[40].columnDisplayWidthPercent = 0;
                    this.columnInfo[40].columnLabel = "HasFollowup";
                    this.columnInfo[40].columnVisible = false;
                    this.columnInfo[40].bindableControl = this.chkHasFollowup;
                    this.columnInfo[40].bindableProperty = "Checked";
                    this.columnInfo[40].bindableDBParameter = "@has_followup";
                    this.columnInfo[40].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[40].parameterSize = 0;
                    this.columnInfo[40].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[40].columnSaveIndex = 26;
                    this.columnInfo[40].columnDeleteIndex = 0;
                    this.columnInfo[40].columnSpecialType = 1;
                    this.columnInfo[40].columnDefaultValue = "false";

                    this.columnInfo[41].columnDBName = "followup_sched_event_object_id";
                    this.columnInfo[41].columnPrimaryKey = false;
                    this.columnInfo[41].columnDisplayIndex = 0;
                    this.columnInfo[41].columnDisplayWidth = 0;
                    this.columnInfo[41].columnDisplayWidthPercent = 0;
                    this.columnInfo[41].columnLabel = "FollowupSchedEventObjectId";
                    this.columnInfo[41].columnVisible = false;
                    // Of the twelve SelectedValue entries, this is the only one typed Int. The
                    // category, scope, day-of-week, month, severity, charge type and journal type
                    // combos all save as SmallInt.
                    this.columnInfo[41].bindableControl = this.cboFollowupEvent;
                    this.columnInfo[41].bindableProperty = "SelectedValue";
                    this.columnInfo[41].bindableDBParameter = "@followup_sched_event_object_id";
                    this.columnInfo[41].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[41].parameterSize = 0;
                    this.columnInfo[41].parameterType = System.Data.SqlDbType.Int;
                    this.columnInfo[41].columnSaveIndex = 27;
                    this.columnInfo[41].columnDeleteIndex = 0;

                    // The patient reminder settings fill save indexes 31 to 35: this flag,
                    // severity, reminder types, expiry days and days prior to display. The staff
                    // reminder at 29 and popup minutes at 30 come just before them, and the email
                    // flag and day count follow at 36 and 37.
                    this.columnInfo[42].columnDBName = "send_reminder";
                    this.columnInfo[42].columnPrimaryKey = false;
                    this.columnInfo[42].columnDisplayIndex = 0;
                    this.columnInfo[42].columnDisplayWidth = 0;
                    this.columnInfo[42].columnDisplayWidthPercent = 0;
                    this.columnInfo[42].columnLabel = "SendReminder";
                    this.columnInfo[42].columnVisible = false;
                    this.columnInfo[42].bindableControl = this.chkPatientReminder;
                    this.columnInfo[42].bindableProperty = "Checked";
                    this.columnInfo[42].bindableDBParameter = "@send_reminder";
                    this.columnInfo[42].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[42].parameterSize = 0;
                    this.columnInfo[42].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[42].columnSaveIndex = 31;
                    this.columnInfo[42].columnDeleteIndex = 0;
                    this.columnInfo[42].columnSpecialType = 1;
                    this.columnInfo[42].columnDefaultValue = "false";

                    // The severity combo's SelectedValue is saved as SmallInt at 32, directly
                    // after the reminder flag it sits beside in the form.
                    this.columnInfo[43].columnDBName = "reminder_severity_id";
                    this.columnInfo[43].columnPrimaryKey = false;
                    this.columnInfo[43].columnDisplayIndex = 0;
                    this.columnInfo[43].columnDisplayWidth = 0;
                    this.columnInfo[43].columnDisplayWidthPercent = 0;
                    this.columnInfo[43].columnLabel = "ReminderSeverityId";
                    this.columnInfo[43].columnVisible = false;
                    this.columnInfo[43].bindableControl = this.cboPatientReminderSeverity;
                    this.columnInfo[43].bindableProperty = "SelectedValue";
                    this.columnInfo[43].bindableDBParameter = "@reminder_severity_id";
                    this.columnInfo[43].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[43].parameterSize = 0;
                    this.columnInfo[43].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[43].columnSaveIndex = 32;
                    this.columnInfo[43].columnDeleteIndex = 0;

                    this.columnInfo[44].columnDBName = "reminder_type_ids";
                    this.columnInfo[44].columnPrimaryKey = false;
                    this.columnInfo[44].columnDisplayIndex = 0;
                    this.columnInfo[44].columnDisplayWidth = 0;
                    this.columnInfo[44].columnDisplayWidthPercent = 0;
                    this.columnInfo[44].columnLabel = "ReminderTypeId";
                    this.columnInfo[44].columnVisible = false;
                    // This entry binds SelectedIndicesList of the checked list to a VarChar
                    // parameter with size 0. The shown code does not set a length or format for
                    // the list value.
                    this.columnInfo[44].bindableControl = this.clstReminderTypes;
                    this.columnInfo[44].bindableProperty = "SelectedIndicesList";
                    this.columnInfo[44].bindableDBParameter = "@reminder_type_ids";
                    this.columnInfo[44].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[44].parameterSize = 0;
                    this.columnInfo[44].parameterType = System.Data.SqlDbType.VarChar;
                    this.columnInfo[44].columnSaveIndex = 33;
                    this.columnInfo[44].columnDeleteIndex = 0;

                    // The expiry and days-prior counts at 34 and 35 are both Int text-box bindings
                    // with size 0. Their Text values go to the save call just as the controls hold
                    // them.
                    this.columnInfo[45].columnDBName = "number_of_days_for_reminder_expiry";
                    this.columnInfo[45].columnPrimaryKey = false;
                    this.columnInfo[45].columnDisplayIndex = 0;
                    this.columnInfo[45].columnDisplayWidth = 0;
                    this.columnInfo[45].columnDisplayWidthPercent = 0;
                    this.columnInfo[45].columnLabel = "NumberOfDaysForReminderExpiry";
                    this.columnInfo[45].columnVisible = false;
                    this.columnInfo[45].bindableControl = this.txtNumberOfDaysForReminderExpiry;
                    this.columnInfo[45].bindableProperty = "Text";
                    this.columnInfo[45].bindableDBParameter = "@number_of_days_for_reminder_expiry";
                    this.columnInfo[45].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[45].parameterSize = 0;
                    this.columnInfo[45].parameterType = System.Data.SqlDbType.Int;
                    this.columnInfo[45].columnSaveIndex = 34;
                    this.columnInfo[45].columnDeleteIndex = 0;

                    this.columnInfo[46].columnDBName = "number_of_days_prior_to_event_display_reminder";
                    this.columnInfo[46].columnPrimaryKey = false;
                    this.columnInfo[46].columnDisplayIndex = 0;
                    this.columnInfo[46].columnDisplayWidth = 0;
                    this.columnInfo[46].columnDisplayWidthPercent = 0;
                    this.columnInfo[46].columnLabel = "NumberOfDaysPriorToEventDisplayReminder";
                    this.columnInfo[46].columnVisible = false;
                    this.columnInfo[46].bindableControl = this.txtReminderNumberOfDaysPrior;
                    this.columnInfo[46].bindableProperty = "Text";
                    this.columnInfo[46].bindableDBParameter = "@number_of_days_prior_to_event_display_reminder";
                    this.columnInfo[46].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[46].parameterSize = 0;
                    this.columnInfo[46].parameterType = System.Data.SqlDbType.Int;
                    this.columnInfo[46].columnSaveIndex = 35;
                    this.columnInfo[46].columnDeleteIndex = 0;

                    this.columnInfo[47].columnDBName = "popup_time_in_minutes";
                    this.columnInfo[47].columnPrimaryKey = false;
                    this.columnInfo[47].columnDisplayIndex = 0;
                    this.columnInfo[47].columnDisplayWidth = 0;
                    this.columnInfo[47].columnDisplayWidthPercent = 0;
                    this.columnInfo[47].columnLabel = "PopupTimeInMinutes";
                    this.columnInfo[47].columnVisible = false;
                    // This Int parameter has no control, so it is sent only with the row's
                    // existing value at save index 30.
                    this.columnInfo[47].bindableControl = null;
                    this.columnInfo[47].bindableProperty = "";
                    this.columnInfo[47].bindableDBParameter = "@popup_time_in_minutes";
                    this.columnInfo[47].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[47].parameterSize = 0;
                    this.columnInfo[47].parameterType = System.Data.SqlDbType.Int;
                    this.columnInfo[47].columnSaveIndex = 30;
                    this.columnInfo[47].columnDeleteIndex = 0;

                    // chkOverridePatientReminder is named for the reminder settings at 31 to 35
                    // but is saved at 44 among the other overrides. Reordering the reminder block
                    // therefore does not move this flag.
                    this.columnInfo[48].columnDBName = "reminder_override_setting";
                    this.columnInfo[48].columnPrimaryKey = false;
                    this.columnInfo[48].columnDisplayIndex = 0;
                    this.columnInfo[48].columnDisplayWidth = 0;
                    this.columnInfo[48].columnDisplayWidthPercent = 0;
                    this.columnInfo[48].columnLabel = "ReminderOverrideSetting";
                    this.columnInfo[48].columnVisible = false;
                    this.columnInfo[48].bindableControl = this.chkOverridePatientReminder;
                    this.columnInfo[48].bindableProperty = "Checked";
                    this.columnInfo[48].bindableDBParameter = "@reminder_override_setting";
                    this.columnInfo[48].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[48].parameterSize = 0;
                    this.columnInfo[48].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[48].columnSaveIndex = 44;
                    this.columnInfo[48].columnDeleteIndex = 0;
                    this.columnInfo[48].columnSpecialType = 1;
                    this.columnInfo[48].columnDefaultValue = "false";

                    // The email flag and its day count in entry 50 are saved together at 36 and
                    // 37. Their override checkbox in entry 51 is saved at 43.
                    this.columnInfo[49].columnDBName = "send_email";
                    this.columnInfo[49].columnPrimaryKey = false;
                    this.columnInfo[49].columnDisplayIndex = 0;
                    this.columnInfo[49].columnDisplayWidth = 0;
                    this.columnInfo[49].columnDisplayWidthPercent = 0;
                    this.columnInfo[49].columnLabel = "SendEmail";
                    this.columnInfo[49].columnVisible = false;
                    this.columnInfo[49].bindableControl = this.chkSendEmail;
                    this.columnInfo[49].bindableProperty = "Checked";
                    this.columnInfo[49].bindableDBParameter = "@send_email";
                    this.columnInfo[49].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[49].parameterSize = 0;
                    this.columnInfo[49].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[49].columnSaveIndex = 36;
                    this.columnInfo[49].columnDeleteIndex = 0;
                    this.columnInfo[49].columnSpecialType = 1;
                    this.columnInfo[49].columnDefaultValue = "false";

                    this.columnInfo[50].columnDBName = "number_of_days_prior_to_event_send_email";
                    this.columnInfo[50].columnPrimaryKey = false;
                    this.columnInfo[50].columnDisplayIndex = 0;
                    this.columnInfo[50].columnDisplayWidth = 0;
                    this.columnInfo[50].columnDisplayWidthPercent = 0;
                    this.columnInfo[50].columnLabel = "NumberOfDaysPriorToEventSendEmail";
                    this.columnInfo[50].columnVisible = false;
                    this.columnInfo[50].bindableControl = this.txtSendEmailDays;
                    this.columnInfo[50].bindableProperty = "Text";
                    this.columnInfo[50].bindableDBParameter = "@number_of_days_prior_to_event_send_email";
                    this.columnInfo[50].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[50].parameterSize = 0;
                    this.columnInfo[50].parameterType = System.Data.SqlDbType.Int;
                    this.columnInfo[50].columnSaveIndex = 37;
                    this.columnInfo[50].columnDeleteIndex = 0;

                    this.columnInfo[51].columnDBName = "email_override_setting";
                    this.columnInfo[51].columnPrimaryKey = false;
                    this.columnInfo[51].columnDisplayIndex = 0;
                    this.columnInfo[51].columnDisplayWidth = 0;
                    this.columnInfo[51].columnDisplayWidthPercent = 0;
                    this.columnInfo[51].columnLabel = "EmailOverrideSetting";
                    this.columnInfo[51].columnVisible = false;
                    this.columnInfo[51].bindableControl = this.chkOverrideEmailReminder;
                    this.columnInfo[51].bindableProperty = "Checked";
                    this.columnInfo[51].bindableDBParameter = "@email_override_setting";
                    this.columnInfo[51].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[51].parameterSize = 0;
                    this.columnInfo[51].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[51].columnSaveIndex = 43;
                    this.columnInfo[51].columnDeleteIndex = 0;
                    this.columnInfo[51].columnSpecialType = 1;
                    this.columnInfo[51].columnDefaultValue = "false";

                    // Reminding the responsible staff is saved at 29, the lowest index of the
                    // reminder-related group, ahead of the popup time and the patient reminder
                    // block.
                    this.columnInfo[52].columnDBName = "remind_responsible_staff";
                    this.columnInfo[52].columnPrimaryKey = false;
                    this.columnInfo[52].columnDisplayIndex = 0;
                    this.columnInfo[52].columnDisplayWidth = 0;
                    this.columnInfo[52].columnDisplayWidthPercent = 0;
                    this.columnInfo[52].columnLabel = "RemindResponsibleStaff";
                    this.columnInfo[52].columnVisible = false;
                    this.columnInfo[52].bindableControl = this.chkRemindResponsibleStaff;
                    this.columnInfo[52].bindableProperty = "Checked";
                    this.columnInfo[52].bindableDBParameter = "@remind_responsible_staff";
                    this.columnInfo[52].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[52].parameterSize = 0;
                    this.columnInfo[52].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[52].columnSaveIndex = 29;
                    this.columnInfo[52].columnDeleteIndex = 0;
                    this.columnInfo[52].columnSpecialType = 1;
                    this.columnInfo[52].columnDefaultValue = "false";

                    // Charging uses four entries saved at 38 to 41: this charge flag, the amount,
                    // the journal type from cboWhenToCharge and the charge type. The save order
                    // differs from the table order, because entry 56 is saved at 40, before entry
                    // 55 at 41.
                    this.columnInfo[53].columnDBName = "charge";
                    this.columnInfo[53].columnPrimaryKey = false;
                    this.columnInfo[53].columnDisplayIndex = 0;
                    this.columnInfo[53].columnDisplayWidth = 0;
                    this.columnInfo[53].columnDisplayWidthPercent = 0;
                    this.columnInfo[53].columnLabel = "Charge";
                    this.columnInfo[53].columnVisible = false;
                    this.columnInfo[53].bindableControl = this.chkChargePatient;
                    this.columnInfo[53].bindableProperty = "Checked";
                    this.columnInfo[53].bindableDBParameter = "@charge";
                    this.columnInfo[53].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[53].parameterSize = 0;
                    this.columnInfo[53].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[53].columnSaveIndex = 38;
                    this.columnInfo[53].columnDeleteIndex = 0;
                    this.columnInfo[53].columnSpecialType = 1;
                    this.columnInfo[53].columnDefaultValue = "false";

                    // SQL Server money keeps four decimal places. Entry 54 is one of the five
                    // visible columns but, like entries 5 and 39, it is given no display width or
                    // width percent.
                    this.columnInfo[54].columnDBName = "amount";
                    this.columnInfo[54].columnPrimaryKey = false;
                    this.columnInfo[54].columnDisplayIndex = 0;
                    this.columnInfo[54].columnDisplayWidth = 0;
                    this.columnInfo[54].columnDisplayWidthPercent = 0;
                    this.columnInfo[54].columnLabel = "Amount";
                    this.columnInfo[54].columnVisible = true;
                    // The amount text box is bound to a Money parameter. Like the other numeric
                    // text boxes, it is not parsed in this method.
                    this.columnInfo[54].bindableControl = this.txtChargedAmount;
                    this.columnInfo[54].bindableProperty = "Text";
                    this.columnInfo[54].bindableDBParameter = "@amount";
                    this.columnInfo[54].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[54].parameterSize = 0;
                    this.columnInfo[54].parameterType = System.Data.SqlDbType.Money;
                    this.columnInfo[54].columnSaveIndex = 39;
                    this.columnInfo[54].columnDeleteIndex = 0;

                    this.columnInfo[55].columnDBName = "charge_type_id";
                    this.columnInfo[55].columnPrimaryKey = false;
                    this.columnInfo[55].columnDisplayIndex = 0;
                    this.columnInfo[55].columnDisplayWidth = 0;
                    this.columnInfo[55].columnDisplayWidthPercent = 0;
                    this.columnInfo[55].columnLabel = "ChargeTypeId";
                    this.columnInfo[55].columnVisible = false;
                    this.columnInfo[55].bindableControl = this.cboChargeType;
                    this.columnInfo[55].bindableProperty = "SelectedValue";
                    this.columnInfo[55].bindableDBParameter = "@charge_type_id";
                    this.columnInfo[55].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[55].parameterSize = 0;
                    this.columnInfo[55].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[55].columnSaveIndex = 41;
                    this.columnInfo[55].columnDeleteIndex = 0;

                    this.columnInfo[56].columnDBName = "journal_type_id";
                    this.columnInfo[56].columnPrimaryKey = false;
                    this.columnInfo[56].columnDisplayIndex = 0;
                    this.columnInfo[56].columnDisplayWidth = 0;
                    this.columnInfo[56].columnDisplayWidthPercent = 0;
                    this.columnInfo[56].columnLabel = "JournalTypeId";
                    this.columnInfo[56].columnVisible = false;
                    // The "when to charge" combo stores its SelectedValue in journal_type_id. The
                    // control name and the column name differ, so searching for one will not find
                    // the other.
                    this.columnInfo[56].bindableControl = this.cboWhenToCharge;
                    this.columnInfo[56].bindableProperty = "SelectedValue";
                    this.columnInfo[56].bindableDBParameter = "@journal_type_id";
                    this.columnInfo[56].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[56].parameterSize = 0;
                    this.columnInfo[56].parameterType = System.Data.SqlDbType.SmallInt;
                    this.columnInfo[56].columnSaveIndex = 40;
                    this.columnInfo[56].columnDeleteIndex = 0;

                    // The comment text is saved at 28 and its override flag in entry 58 at 42.
                    // These are the last pair of editable settings in the table before
                    // system_object, modified_by and billable.
                    this.columnInfo[57].columnDBName = "comment_text";
                    this.columnInfo[57].columnPrimaryKey = false;
                    this.columnInfo[57].columnDisplayIndex = 0;
                    this.columnInfo[57].columnDisplayWidth = 0;
                    this.columnInfo[57].columnDisplayWidthPercent = 0;
                    this.columnInfo[57].columnLabel = "CommentText";
                    this.columnInfo[57].columnVisible = false;
                    this.columnInfo[57].bindableControl = this.txtComment;
                    this.columnInfo[57].bindableProperty = "Text";
                    this.columnInfo[57].bindableDBParameter = "@comment_text";
                    this.columnInfo[57].parameterDirection = ParameterDirection.Input;
                    // At 1000 characters, this is the largest parameterSize in the table. The
                    // other VarChar sizes are 100 for the name and 50 for the two descriptions.
                    this.columnInfo[57].parameterSize = 1000;
                    this.columnInfo[57].parameterType = System.Data.SqlDbType.VarChar;
                    this.columnInfo[57].columnSaveIndex = 28;
                    this.columnInfo[57].columnDeleteIndex = 0;

                    this.columnInfo[58].columnDBName = "comment_override_setting";
                    this.columnInfo[58].columnPrimaryKey = false;
                    this.columnInfo[58].columnDisplayIndex = 0;
                    this.columnInfo[58].columnDisplayWidth = 0;
                    this.columnInfo[58].columnDisplayWidthPercent = 0;
                    this.columnInfo[58].columnLabel = "CommentOverrideSetting";
                    this.columnInfo[58].columnVisible = false;
                    this.columnInfo[58].bindableControl = this.chkOverrideComment;
                    this.columnInfo[58].bindableProperty = "Checked";
                    this.columnInfo[58].bindableDBParameter = "@comment_override_setting";
                    this.columnInfo[58].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[58].parameterSize = 0;
                    this.columnInfo[58].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[58].columnSaveIndex = 42;
                    this.columnInfo[58].columnDeleteIndex = 0;
                    this.columnInfo[58].columnSpecialType = 1;
                    this.columnInfo[58].columnDefaultValue = "false";

                    this.columnInfo[59].columnDBName = "system_object";
                    this.columnInfo[59].columnPrimaryKey = false;
                    this.columnInfo[59].columnDisplayIndex = 0;
                    this.columnInfo[59].columnDisplayWidth = 0;
                    this.columnInfo[59].columnDisplayWidthPercent = 0;
                    this.columnInfo[59].columnLabel = "SystemObject";
                    this.columnInfo[59].columnVisible = false;
                    // No control is bound here, and the save index is 0, the same as the two
                    // description columns.
                    this.columnInfo[59].bindableControl = null;
                    this.columnInfo[59].bindableProperty = "Text";
                    this.columnInfo[59].bindableDBParameter = "@system_object";
                    this.columnInfo[59].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[59].parameterSize = 0;
                    this.columnInfo[59].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[59].columnSaveIndex = 0;
                    this.columnInfo[59].columnDeleteIndex = 0;
                    this.columnInfo[59].columnSpecialType = 1;
                    this.columnInfo[59].columnDefaultValue = "false";

                    this.columnInfo[60].columnDBName = "modified_by";
                    this.columnInfo[60].columnPrimaryKey = false;
                    this.columnInfo[60].columnDisplayIndex = 0;
                    this.columnInfo[60].columnDisplayWidth = 0;
                    this.columnInfo[60].columnDisplayWidthPercent = 0;
                    this.columnInfo[60].columnLabel = "Modified By";
                    this.columnInfo[60].columnVisible = false;
                    // Modified-by is taken from txtBaseUserID's Text and has save index 58.
                    this.columnInfo[60].bindableControl = this.txtBaseUserID;
                    this.columnInfo[60].bindableProperty = "Text";
                    this.columnInfo[60].bindableDBParameter = "@modified_by";
                    this.columnInfo[60].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[60].parameterSize = 50;
                    this.columnInfo[60].parameterType = System.Data.SqlDbType.Int;
                    // Save index 58 falls between the id at 57 and billable at 59, the highest
                    // index in the table.
                    this.columnInfo[60].columnSaveIndex = 58;
                    this.columnInfo[60].columnDeleteIndex = 0;

                    // billable is the final array entry and holds the highest save index.
                    // Appending a column after it means writing columnInfo[62] and raising
                    // gridColumnCount to 63 to match.
                    this.columnInfo[61].columnDBName = "billable";
                    this.columnInfo[61].columnPrimaryKey = false;
                    this.columnInfo[61].columnDisplayIndex = 0;
                    this.columnInfo[61].columnDisplayWidth = 0;
                    this.columnInfo[61].columnDisplayWidthPercent = 0;
                    this.columnInfo[61].columnLabel = "Billable";
                    this.columnInfo[61].columnVisible = false;
                    this.columnInfo[61].bindableControl = this.chkBillable;
                    this.columnInfo[61].bindableProperty = "Checked";
                    this.columnInfo[61].bindableDBParameter = "@billable";
                    this.columnInfo[61].parameterDirection = ParameterDirection.Input;
                    this.columnInfo[61].parameterSize = 50;
                    this.columnInfo[61].parameterType = System.Data.SqlDbType.Bit;
                    this.columnInfo[61].columnSaveIndex = 59;
                    this.columnInfo[61].columnDeleteIndex = 0;
                    this.columnInfo[61].columnSpecialType = 1;
                    this.columnInfo[61].columnDefaultValue = "false";

                    // base.InitForm() is called after the whole column table is filled.
                    // LoadListsAndCombos() runs after it.
                    base.InitForm();
                    // Lists and combos are filled only after the base form has built itself from
                    // the completed table. Any combo this call fills therefore receives its items
                    // after its binding has already been declared above.
                    LoadListsAndCombos();
                }
                catch (TortaraException netEx)
                {
                    // The exception already carries its origin, so this step only adds this class
                    // and method as another frame in CallStack. The same object is then thrown on,
                    // which builds a trail of names as it passes up through callers that follow
                    // the same pattern.
                    netEx.CallStack.Push(CLASS_NAME, STR_MethodName);
                    throw netEx;
                }
                catch (SqlException sqlEx)
                {
                    // The SqlException is wrapped with an empty message, so the details come from
                    // the wrapped exception together with the class and method names. This clause
                    // must stay ahead of the Exception clause, because C# rejects a catch for a
                    // derived type placed after a catch for its base type.
                    throw new TortaraException("", CLASS_NAME, STR_MethodName, sqlEx);
                }
                catch (Exception ex)
                {
                    // Anything else arrives here and is rethrown as a TortaraException with the
                    // original passed in. That includes an IndexOutOfRangeException from a block
                    // beyond index 61, and any failure inside base.InitForm() or
                    // LoadListsAndCombos().
                    throw new TortaraException("", CLASS_NAME, STR_MethodName, ex);
                }
            }
    }
}

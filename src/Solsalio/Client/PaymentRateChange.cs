/*
 * Runs a WinForms editing screen for scheduled rate changes on top of BaseNewEditForm, which owns
 * the grid, the bound detail controls, the data set and the New, Edit, Save and Delete buttons.
 * Display drives each load in a fixed order. InitForm rebuilds the columnInfo map and rebinds the
 * code-table combos. RetrieveData is called with the chkViewProcessed state, and InitGrid builds
 * the grid before the CurrentRowChanged handler is attached and GridRowChanged sets the Edit
 * button. The LoadingData flag is shared between Display and the two charge option handlers, which
 * call manipulateFields only once loading is over. Button overrides run the base handler first,
 * then add this screen's steps: clearing on New, field enabling on Edit, conflict warnings after
 * Save and an Edit button refresh after Delete.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Client.Pump;
using Solsalio.Common;
using Microsoft.Data.SqlClient;
using Xceed.Grid;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using DataRow = Xceed.Grid.DataRow;

namespace Solsalio.Client
{
    /// <summary>
    /// Screen for scheduling bulk rate changes. Each row moves patients matching a "from" charge
    /// amount, payment option, charge option and charge day to the "to" values on its process date.
    /// Grid, binding and save/delete plumbing come from BaseNewEditForm; this class supplies the
    /// column map, field enabling rules and conflict warnings.
    /// </summary>
    public class PaymentRateChange : BaseNewEditForm, ISolsalioForm
    {
        private Tortara.Framework.Controls.NLabel lblProcessingDate;
        private Tortara.Framework.Controls.NLabel lblFromMonthlyChargeDay;
        private Tortara.Framework.Controls.NLabel lblFromWeeklyChargeDay;
        /// <summary>
        /// Weekly day choices come from code table 9. manipulateFields enables this combo only for
        /// from charge option 2, and for options 1, 3, 4 and 5 it resets its SelectedIndex to -1
        /// and disables it.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboFromWeeklyChargeDay;
        /// <summary>
        /// Its SelectedIndexChanged handler is wired in InitializeComponent and is the from-side
        /// trigger for manipulateFields, which casts its bound value to int and compares it with 1
        /// to 5.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboFromChargeOption;
        /// <summary>
        /// Bound through SelectedValue to from_payment_option_id and sent as the ninth save
        /// parameter. manipulateFields re-enables it whenever the from charge option is any of 1 to
        /// 5.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboFromPaymentOption;
        private Tortara.Framework.Controls.NLabel lblFromChargeAmount;
        private Tortara.Framework.Controls.NLabel lblFromPaymentOption;
        private Tortara.Framework.Controls.NLabel lblFromChargeOption;
        /// <summary>
        /// A MONEY-type box with two decimal digits that does not allow negatives. Its Text is
        /// bound to from_amount and sent as a Money parameter, and ValidateRateChange later
        /// converts the matching cell with ToString and double.Parse.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtFromChargeAmount;
        private Tortara.Framework.Controls.NGroupBox grpChangeTo;
        private Tortara.Framework.Controls.NLabel lblToChargeOption;
        private Tortara.Framework.Controls.NLabel lblToPaymentOption;
        private Tortara.Framework.Controls.NLabel lblToChargeAmount;
        /// <summary>
        /// The to-side counterpart of txtFromChargeAmount, bound to to_amount and sent as the third
        /// save parameter.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtToChargeAmount;
        /// <summary>
        /// Wired to cboToChargeOption_SelectedIndexChanged. Both charge option combos lead to the
        /// same manipulateFields call, which applies the rules for both sides together.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboToChargeOption;
        private Tortara.Framework.Controls.NStandardCombo cboToPaymentOption;
        /// <summary>
        /// Enabled by manipulateFields only when the to charge option is 2. Any of 1, 3, 4 or 5
        /// resets its SelectedIndex to -1 and disables it.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboToWeeklyChargeDay;
        private Tortara.Framework.Controls.NLabel lblToMonthlyChargeDay;
        private Tortara.Framework.Controls.NLabel lblToWeeklyChargeDay;
        private Tortara.Framework.Controls.NGroupBox grpChangeFrom;
        /// <summary>
        /// Starts checked, so the first load passes true to RetrieveData. It is made visible at the
        /// end of a Display that did not throw, and each later toggle reloads the data.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkViewProcessed;
        /// <summary>
        /// Marked Required and Nullable. It is bound through BindableValue to process_date, and
        /// clearForm empties it by assigning DBNull.Value to that same property.
        /// </summary>
        private Tortara.Framework.Controls.NJanusCalendar dteProcessDate;
        /// <summary>
        /// Assigned from ParentForm on every InitForm call, so it refers to the form that hosts the
        /// screen at the time of the latest Display.
        /// </summary>
        private MainForm main;
        /// <summary>
        /// An INTEGER box whose MinValue and MaxValue are -1 and 28. It is bound through Text to
        /// to_monthly_charge_day, and manipulateFields empties it unless the to charge option is 3.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtToMonthlyChargeDay;
        /// <summary>
        /// The from-side twin of txtToMonthlyChargeDay, with the same -1 to 28 settings. It is
        /// bound to from_monthly_charge_day and sent as the twelfth save parameter.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtFromMonthlyChargeDay;
        /// <summary>
        /// Pushed onto TortaraException call stacks together with each method's METHOD_NAME, and
        /// passed in when other exceptions are wrapped, so every error raised here names this
        /// class.
        /// </summary>
        private string CLASS_NAME = "PaymentRateChange";
        private Tortara.Framework.Controls.NLabel lblComment;
        /// <summary>
        /// A multi-line box bound through Text to comment and sent as the last save parameter. Its
        /// column is the widest visible one in the grid.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtComment;
        /// <summary>
        /// True while Display is loading data and building the grid. The charge option combo
        /// handlers check it so that manipulateFields does not run, and clear day fields, while
        /// bound values are being pushed into the controls.
        /// </summary>
        private bool LoadingData;

        /// <summary>
        /// Each value is the index into columnInfo and into the grid row's Cells, so the order must
        /// match the columnInfo entries built in InitForm. gridColumnCount must equal the number of
        /// members (22).
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// colID holds the key the save procedure hands back. ValidateRateChange also uses it
            /// to skip the current row when it compares rows.
            /// </summary>
            colID = 0,
            /// <summary>
            /// colStatus holds text. GridRowChanged compares it with the literal "Processed" to
            /// decide whether Edit is allowed.
            /// </summary>
            colStatus = 1,
            /// <summary>
            /// colProcessDate is the column ValidateRateChange uses to pick which other rows are
            /// compared at all.
            /// </summary>
            colProcessDate = 2,
            /// <summary>
            /// The to side occupies 3 through 10 and the from side 11 through 18. Each side runs in
            /// the order amount, payment option id and description, charge option id and
            /// description, weekly day id and description, monthly day. The monthly day has no
            /// description column.
            /// </summary>
            colToAmount = 3,
            colToPaymentOptionId = 4,
            colToPaymentOptionDescription = 5,
            colToChargeOptionId = 6,
            colToChargeOptionDescription = 7,
            colToWeeklyChargeDay = 8,
            colToWeeklyChargeDayDescription = 9,
            colToMonthlyChargeDay = 10,
            /// <summary>
            /// colFromAmount starts the from block. Each to column and its from twin are 8 apart,
            /// for example 3 and 11 for the amounts and 10 and 18 for the monthly days.
            /// </summary>
            colFromAmount = 11,
            colFromPaymentOptionId = 12,
            colFromPaymentOptionDescription = 13,
            colFromChargeOptionId = 14,
            colFromChargeOptionDescription = 15,
            colFromWeeklyChargeDay = 16,
            colFromWeeklyChargeDayDescription = 17,
            colFromMonthlyChargeDay = 18,
            /// <summary>
            /// colUserId carries the saving user's id to the save procedure. colUserDisplayId is
            /// only the shown form of the user, with save index 0.
            /// </summary>
            colUserId = 19,
            colUserDisplayId = 20,
            /// <summary>
            /// colComment is the last member, which is why the highest index is 21 and the array
            /// length is 22.
            /// </summary>
            colComment = 21,
        }

        /// <summary>
        /// Only builds the controls. The column map, combos and data are set up later by Display
        /// through InitForm.
        /// </summary>
        public PaymentRateChange()
        {
            // Inside InitializeComponent the check box is set to checked before its CheckedChanged
            // handler is attached, so building the form does not trigger a reload.
            InitializeComponent();
        }

        /// <summary>
        /// Builds the column map that the base form uses for the grid, the control binding and the
        /// stored procedure parameters. It then calls base.InitForm and fills the combos. Display
        /// calls it each time, so the map is rebuilt on every display.
        /// </summary>
        protected override void InitForm()
        {
            // Recorded on the exception call stack when an error leaves this method.
            string METHOD_NAME = "InitForm()";
            try
            {
                // Hides the base form's group-by row. The layout code also hides and disables the
                // check box that would show it.
                groupByRow1.Visible = false;

                // These switches are read by BaseNewEditForm. The screen is not patient aware, yet
                // Display still copies a patient id argument into PatientID.
                this.HasSoftDeletes = false;
                this.IsPatientAware = false;
                this.IsDeleteAuditAware = true;

                // The parent form must be a MainForm, or this cast throws and the failure is
                // reported as an unexpected system error.
                main = (MainForm)this.ParentForm;

                // Insert and update share one procedure. The id parameter is InputOutput, so a new
                // row sends its default id and the procedure returns the saved id.
                commandObjects.cmdSelectProc = "payment_rate_change_retrieve_p";
                commandObjects.cmdInsertProc = "payment_rate_change_save_p";
                commandObjects.cmdUpdateProc = "payment_rate_change_save_p";
                commandObjects.cmdDeleteProc = "payment_rate_change_delete_p";


                // Must equal the number of gridColumns members. A smaller value makes the
                // columnInfo indexing below throw.
                gridColumnCount = 22;
                // A new array is made on every call, so nothing carries over from an earlier
                // Display. Any member not assigned below keeps its default value, which is how
                // most columns end up without a columnSpecialType.
                columnInfo = new ColumnInfo[gridColumnCount];

                columnInfo[(int)gridColumns.colID].columnDBName = "id";
                columnInfo[(int)gridColumns.colID].columnPrimaryKey = true;
                columnInfo[(int)gridColumns.colID].columnAutoIncrement = true;
                // The id keeps display index 0 and is marked visible, but its width and width
                // percent are both 0, so it takes no share of the grid width.
                columnInfo[(int)gridColumns.colID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colID].columnLabel = "ID";
                columnInfo[(int)gridColumns.colID].columnVisible = true;
                columnInfo[(int)gridColumns.colID].bindableControl = null;
                columnInfo[(int)gridColumns.colID].bindableProperty = "";
                // The only InputOutput parameter, so the id is the one value the save procedure
                // can hand back to the row.
                columnInfo[(int)gridColumns.colID].bindableDBParameter = "@id";
                columnInfo[(int)gridColumns.colID].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colID].parameterSize = 4;
                columnInfo[(int)gridColumns.colID].parameterType = SqlDbType.Int;
                // columnSaveIndex gives this column's position among the save procedure's
                // parameters. Zero means the column is not sent. The nonzero values run 1 to 14
                // with no gaps: id, process date, to amount, to payment option, to charge option,
                // to weekly day, to monthly day, from amount, from payment option, from charge
                // option, from weekly day, from monthly day, user id, comment.
                columnInfo[(int)gridColumns.colID].columnSaveIndex = 1;
                // Only id has a delete index, so the delete procedure receives the key and nothing
                // else.
                columnInfo[(int)gridColumns.colID].columnDeleteIndex = 1;
                // A new row starts with id 0 and keeps it until the save returns the stored id.
                columnInfo[(int)gridColumns.colID].columnDefaultValue = "0";

                columnInfo[(int)gridColumns.colStatus].columnDBName = "status";
                columnInfo[(int)gridColumns.colStatus].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colStatus].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colStatus].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colStatus].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colStatus].columnDisplayWidthPercent = 5;
                columnInfo[(int)gridColumns.colStatus].columnLabel = "Status";
                columnInfo[(int)gridColumns.colStatus].columnVisible = true;
                columnInfo[(int)gridColumns.colStatus].bindableControl = null;
                columnInfo[(int)gridColumns.colStatus].bindableProperty = "";
                // No parameter name is given, which matches its save and delete indexes of 0.
                // Status is passed to neither the save nor the delete procedure.
                columnInfo[(int)gridColumns.colStatus].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colStatus].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colStatus].parameterSize = 50;
                columnInfo[(int)gridColumns.colStatus].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colStatus].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colStatus].columnDeleteIndex = 0;
                // Status is a Static column with no control and no save index. New rows show
                // "Pending" until a reload brings back the stored value, and GridRowChanged
                // compares against "Processed".
                columnInfo[(int)gridColumns.colStatus].columnSpecialType = ColumnSpecialTypes.ParameterDefault;
                columnInfo[(int)gridColumns.colStatus].columnDefaultValue = "Pending";

                columnInfo[(int)gridColumns.colProcessDate].columnDBName = "process_date";
                columnInfo[(int)gridColumns.colProcessDate].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colProcessDate].columnAutoIncrement = false;
                // Process date is shown first, then status (2), the user who entered it (3) and
                // the comment (4). All the from/to detail columns are hidden and appear only in
                // the detail panel.
                columnInfo[(int)gridColumns.colProcessDate].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colProcessDate].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colProcessDate].columnDisplayWidthPercent = 5;
                columnInfo[(int)gridColumns.colProcessDate].columnLabel = "Process On";
                columnInfo[(int)gridColumns.colProcessDate].columnVisible = true;
                // BindableValue is the same property that clearForm sets to DBNull.Value, so
                // binding and clearing go through one path.
                columnInfo[(int)gridColumns.colProcessDate].bindableControl = dteProcessDate;
                columnInfo[(int)gridColumns.colProcessDate].bindableProperty = "BindableValue";
                columnInfo[(int)gridColumns.colProcessDate].bindableDBParameter = "@process_date";
                columnInfo[(int)gridColumns.colProcessDate].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colProcessDate].parameterSize = 5;
                columnInfo[(int)gridColumns.colProcessDate].parameterType = SqlDbType.DateTime;
                // The second save parameter, right after the id.
                columnInfo[(int)gridColumns.colProcessDate].columnSaveIndex = 2;
                columnInfo[(int)gridColumns.colProcessDate].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colToAmount].columnDBName = "to_amount";
                columnInfo[(int)gridColumns.colToAmount].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colToAmount].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colToAmount].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colToAmount].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colToAmount].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colToAmount].columnLabel = "To Amount";
                columnInfo[(int)gridColumns.colToAmount].columnVisible = false; ;
                // Bound through Text. ValidateRateChange converts this cell with ToString and
                // double.Parse, so any value whose text parses as a number can be compared.
                columnInfo[(int)gridColumns.colToAmount].bindableControl = txtToChargeAmount;
                columnInfo[(int)gridColumns.colToAmount].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colToAmount].bindableDBParameter = "@to_amount";
                columnInfo[(int)gridColumns.colToAmount].parameterDirection = ParameterDirection.Input;
                // Size 0 with the Money type, as the from amount column also uses.
                columnInfo[(int)gridColumns.colToAmount].parameterSize = 0;
                columnInfo[(int)gridColumns.colToAmount].parameterType = SqlDbType.Money;
                columnInfo[(int)gridColumns.colToAmount].columnSaveIndex = 3;
                columnInfo[(int)gridColumns.colToAmount].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colToPaymentOptionId].columnDBName = "to_payment_option_id";
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnLabel = "To Payment Option";
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnVisible = false;
                // Bound through SelectedValue. ValidateRateChange unboxes this id with an int cast
                // and compares it with the from payment option id of other rows on the same date.
                columnInfo[(int)gridColumns.colToPaymentOptionId].bindableControl = cboToPaymentOption;
                columnInfo[(int)gridColumns.colToPaymentOptionId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colToPaymentOptionId].bindableDBParameter = "@to_payment_option_id";
                columnInfo[(int)gridColumns.colToPaymentOptionId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colToPaymentOptionId].parameterSize = 4;
                columnInfo[(int)gridColumns.colToPaymentOptionId].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnSaveIndex = 4;
                columnInfo[(int)gridColumns.colToPaymentOptionId].columnDeleteIndex = 0;

                // The description columns only come back from the retrieve procedure for display
                // and for the warning texts. They have no bound control and no save index, so
                // editing never changes them before a reload.
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnDBName = "to_payment_option_description";
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnLabel = "To Payment Option";
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnVisible = false;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].bindableControl = null;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].bindableProperty = "";
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].parameterSize = 50;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colToPaymentOptionDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colToChargeOptionId].columnDBName = "to_charge_option_id";
                columnInfo[(int)gridColumns.colToChargeOptionId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colToChargeOptionId].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colToChargeOptionId].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colToChargeOptionId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colToChargeOptionId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colToChargeOptionId].columnLabel = "To Charge Option";
                columnInfo[(int)gridColumns.colToChargeOptionId].columnVisible = false;
                // Pushing a bound value into this combo changes its selection and so raises
                // cboToChargeOption_SelectedIndexChanged. LoadingData keeps that handler from
                // running manipulateFields while Display is loading.
                columnInfo[(int)gridColumns.colToChargeOptionId].bindableControl = cboToChargeOption;
                columnInfo[(int)gridColumns.colToChargeOptionId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colToChargeOptionId].bindableDBParameter = "@to_charge_option_id";
                columnInfo[(int)gridColumns.colToChargeOptionId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colToChargeOptionId].parameterSize = 4;
                columnInfo[(int)gridColumns.colToChargeOptionId].parameterType = SqlDbType.Int;
                // The fifth save parameter, between the to payment option and the to weekly day.
                columnInfo[(int)gridColumns.colToChargeOptionId].columnSaveIndex = 5;
                columnInfo[(int)gridColumns.colToChargeOptionId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnDBName = "to_charge_option_description";
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnLabel = "To Charge Option";
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnVisible = false;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].bindableControl = null;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].bindableProperty = "";
                columnInfo[(int)gridColumns.colToChargeOptionDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].parameterSize = 50;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colToChargeOptionDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnDBName = "to_weekly_charge_day";
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnLabel = "To W";
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnVisible = false;
                // Bound through SelectedValue, so the weekly day is stored as the code table 9 id
                // and not as its text. The matching description column comes only from the
                // retrieve procedure.
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].bindableControl = cboToWeeklyChargeDay;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].bindableDBParameter = "@to_weekly_charge_day";
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].parameterSize = 4;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnSaveIndex = 6;
                columnInfo[(int)gridColumns.colToWeeklyChargeDay].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnDBName = "to_weekly_charge_day_description";
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnLabel = "To W";
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnVisible = false;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].bindableControl = null;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].bindableProperty = "";
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].parameterSize = 50;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colToWeeklyChargeDayDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnDBName = "to_monthly_charge_day";
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnLabel = "To M";
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnVisible = false;
                // Bound through Text on an INTEGER box and sent as an Int parameter in the seventh
                // save position.
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].bindableControl = txtToMonthlyChargeDay;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].bindableDBParameter = "@to_monthly_charge_day";
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].parameterSize = 4;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnSaveIndex = 7;
                columnInfo[(int)gridColumns.colToMonthlyChargeDay].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colFromAmount].columnDBName = "from_amount";
                columnInfo[(int)gridColumns.colFromAmount].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFromAmount].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFromAmount].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFromAmount].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFromAmount].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFromAmount].columnLabel = "From Amount";
                columnInfo[(int)gridColumns.colFromAmount].columnVisible = false; ;
                // Uses the same Text binding and Money type as the to amount. Its eighth save
                // position opens the from half of the parameter list.
                columnInfo[(int)gridColumns.colFromAmount].bindableControl = txtFromChargeAmount;
                columnInfo[(int)gridColumns.colFromAmount].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colFromAmount].bindableDBParameter = "@from_amount";
                columnInfo[(int)gridColumns.colFromAmount].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFromAmount].parameterSize = 0;
                columnInfo[(int)gridColumns.colFromAmount].parameterType = SqlDbType.Money;
                columnInfo[(int)gridColumns.colFromAmount].columnSaveIndex = 8;
                columnInfo[(int)gridColumns.colFromAmount].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnDBName = "from_payment_option_id";
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnLabel = "From Payment Option";
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnVisible = false;
                // The ninth save parameter. ValidateRateChange compares it with both payment
                // option ids of other rows on the same date.
                columnInfo[(int)gridColumns.colFromPaymentOptionId].bindableControl = cboFromPaymentOption;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colFromPaymentOptionId].bindableDBParameter = "@from_payment_option_id";
                columnInfo[(int)gridColumns.colFromPaymentOptionId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].parameterSize = 4;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnSaveIndex = 9;
                columnInfo[(int)gridColumns.colFromPaymentOptionId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnDBName = "from_payment_option_description";
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnLabel = "From Payment Option";
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnVisible = false;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].bindableControl = null;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].bindableProperty = "";
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].parameterSize = 50;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colFromPaymentOptionDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colFromChargeOptionId].columnDBName = "from_charge_option_id";
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnLabel = "From ChargeOption";
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnVisible = false;
                // Bound like the to charge option, so its SelectedIndexChanged handler also fires
                // during binding and is held back by LoadingData.
                columnInfo[(int)gridColumns.colFromChargeOptionId].bindableControl = cboFromChargeOption;
                columnInfo[(int)gridColumns.colFromChargeOptionId].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colFromChargeOptionId].bindableDBParameter = "@from_charge_option_id";
                columnInfo[(int)gridColumns.colFromChargeOptionId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFromChargeOptionId].parameterSize = 4;
                columnInfo[(int)gridColumns.colFromChargeOptionId].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnSaveIndex = 10;
                columnInfo[(int)gridColumns.colFromChargeOptionId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnDBName = "from_charge_option_description";
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnLabel = "From Charge Option";
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnVisible = false;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].bindableControl = null;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].bindableProperty = "";
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].parameterSize = 50;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colFromChargeOptionDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnDBName = "from_weekly_charge_day";
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnLabel = "From W";
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnVisible = false;
                // The eleventh save parameter. manipulateFields resets its selection unless the
                // from charge option is 2.
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].bindableControl = cboFromWeeklyChargeDay;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].bindableDBParameter = "@from_weekly_charge_day";
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].parameterSize = 4;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnSaveIndex = 11;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDay].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnDBName = "from_weekly_charge_day_description";
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnLabel = "From W";
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnVisible = false;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].bindableControl = null;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].bindableProperty = "";
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].parameterSize = 50;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colFromWeeklyChargeDayDescription].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnDBName = "from_monthly_charge_day";
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnLabel = "From M";
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnVisible = false;
                // The twelfth save parameter. manipulateFields empties its text unless the from
                // charge option is 3.
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].bindableControl = txtFromMonthlyChargeDay;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].bindableDBParameter = "@from_monthly_charge_day";
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].parameterSize = 2;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnSaveIndex = 12;
                columnInfo[(int)gridColumns.colFromMonthlyChargeDay].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colUserId].columnDBName = "user_id";
                columnInfo[(int)gridColumns.colUserId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colUserId].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colUserId].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colUserId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colUserId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colUserId].columnLabel = "Entered By";
                columnInfo[(int)gridColumns.colUserId].columnVisible = false;
                // Bound to the base form's hidden user id box, so the saving user's id goes into
                // the save parameters.
                columnInfo[(int)gridColumns.colUserId].bindableControl = txtBaseUserID;
                columnInfo[(int)gridColumns.colUserId].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colUserId].bindableDBParameter = "@user_id";
                columnInfo[(int)gridColumns.colUserId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colUserId].parameterSize = 4;
                columnInfo[(int)gridColumns.colUserId].parameterType = SqlDbType.Int;
                // The thirteenth of fourteen save parameters, so the comment is the only one sent
                // after it.
                columnInfo[(int)gridColumns.colUserId].columnSaveIndex = 13;
                columnInfo[(int)gridColumns.colUserId].columnDeleteIndex = 0;

                columnInfo[(int)gridColumns.colUserDisplayId].columnDBName = "user_display_id";
                columnInfo[(int)gridColumns.colUserDisplayId].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colUserDisplayId].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colUserDisplayId].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colUserDisplayId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colUserDisplayId].columnDisplayWidthPercent = 5;
                columnInfo[(int)gridColumns.colUserDisplayId].columnLabel = "Entered By";
                columnInfo[(int)gridColumns.colUserDisplayId].columnVisible = true;
                columnInfo[(int)gridColumns.colUserDisplayId].bindableControl = null;
                columnInfo[(int)gridColumns.colUserDisplayId].bindableProperty = "";
                // A parameter name is given, but save and delete indexes of 0 keep it out of both
                // procedures. The value shown comes from the retrieve or from the default set
                // below.
                columnInfo[(int)gridColumns.colUserDisplayId].bindableDBParameter = "@user_display_id";
                columnInfo[(int)gridColumns.colUserDisplayId].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colUserDisplayId].parameterSize = 20;
                columnInfo[(int)gridColumns.colUserDisplayId].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colUserDisplayId].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colUserDisplayId].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colUserDisplayId].columnSpecialType = ColumnSpecialTypes.ParameterDefault;
                // A new row shows the signed-in user's display id straight away. The stored value
                // replaces it once the data is retrieved again.
                columnInfo[(int)gridColumns.colUserDisplayId].columnDefaultValue = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserDisplayID;

                columnInfo[(int)gridColumns.colComment].columnDBName = "comment";
                columnInfo[(int)gridColumns.colComment].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colComment].columnAutoIncrement = false;
                columnInfo[(int)gridColumns.colComment].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colComment].columnDisplayWidth = 0;
                // The visible width percents add up to 100: process date 5, status 5, entered by 5
                // and comment 85, with the id column given 0.
                columnInfo[(int)gridColumns.colComment].columnDisplayWidthPercent = 85;
                columnInfo[(int)gridColumns.colComment].columnLabel = "Comment";
                columnInfo[(int)gridColumns.colComment].columnVisible = true;
                columnInfo[(int)gridColumns.colComment].bindableControl = txtComment;
                columnInfo[(int)gridColumns.colComment].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colComment].bindableDBParameter = "@comment";
                columnInfo[(int)gridColumns.colComment].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colComment].parameterSize = 100;
                columnInfo[(int)gridColumns.colComment].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colComment].columnSaveIndex = 14;
                columnInfo[(int)gridColumns.colComment].columnDeleteIndex = 0;

                // The base call must come after columnInfo is fully filled, because it reads the
                // map.
                base.InitForm();

                // Runs after base.InitForm, so all six combos are rebound on every Display.
                LoadListsAndCombos();
            }
            catch (TortaraException nE)
            {
                // A framework exception gains this class and method on its call stack and
                // continues outward. A failure deep inside therefore reports the chain of screen
                // methods it passed through.
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nE;
            }
            catch (SqlException sqlE)
            {
                // Database errors are wrapped like any other error, with an empty message.
                // InitForm therefore lets only TortaraException escape.
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Binds each from/to combo pair to one code table, so both sides offer the same choices:
        /// table 28 for payment options, 6 for charge options, 9 for weekly charge days.
        /// manipulateFields relies on the charge option values coming from table 6.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos()";
            try
            {
                // Each from combo shares its code table with its to partner, so ids picked on
                // either side can be compared directly. ValidateRateChange relies on this when it
                // compares one change's from ids with another change's to ids.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboFromPaymentOption, 28);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboToPaymentOption, 28);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboFromChargeOption, 6);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboToChargeOption, 6);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboFromWeeklyChargeDay, 9);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboToWeeklyChargeDay, 9);
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nE;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Loads and shows the screen. The optional first argument is a patient id given as a
        /// string. A value that cannot be parsed by int.Parse throws and is rewrapped as a system
        /// error.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                // The main panel stays hidden while data loads and is shown again in finally, even
                // on failure, where base.Display also always runs.
                this.pnlMain.Visible = false;

                // Set before InitForm and RetrieveData so that combo changes caused by binding do
                // not trigger manipulateFields.
                this.LoadingData = true;

                this.InitForm();

                // An empty array or a null first argument skips the patient id, leaving PatientID
                // as it was before this call.
                if (arguments.Length > 0 && !(arguments[0] == null))
                {
                    this.PatientID = int.Parse(arguments[0]);
                }

                // The check box starts checked, so the first load includes processed changes.
                this.RetrieveData(this.chkViewProcessed.Checked);

                // With no rows, the binding leaves nothing in the controls, so the detail fields
                // are emptied explicitly.
                if (this.dataSet.Tables[0].Rows.Count == 0)
                {
                    this.clearForm();
                }

                // Runs after RetrieveData and any clearForm, so the grid is built once the data
                // for this display is in place.
                this.InitGrid();

                // Attached after InitGrid, so row changes made while the grid is built do not
                // reach GridRowChanged. The call after it sets the Edit button for the first
                // current row.
                this.grdDetails.CurrentRowChanged += new System.EventHandler(this.grdDetails_CurrentRowChanged);

                // Sets the Edit button for the row that is current once the grid exists. Without
                // this call the button keeps its earlier state until the first row change.
                this.GridRowChanged();

                // Cleared only at the end of a load that did not throw. If any step above throws,
                // LoadingData stays true, and the charge option handlers keep skipping
                // manipulateFields until a later Display completes.
                this.LoadingData = false;

                // The check box is shown only here, so after a failed load it keeps whatever
                // visibility it had.
                this.chkViewProcessed.Visible = true;
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nE;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                this.pnlMain.Visible = true;

                // base.Display receives the same arguments. If it throws inside finally, its
                // exception replaces any one already leaving through the catch blocks.
                base.Display(arguments);
            }
        }

        /// <summary>
        /// Same sequence as the string overload, for callers that pass objects. The first
        /// argument's ToString must parse as an int. Here LoadingData is cleared before the
        /// row-change handler is attached.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display";

            try
            {
                this.pnlMain.Visible = false;

                this.LoadingData = true;

                this.InitForm();

                if (arguments.Length > 0 && !(arguments[0] == null))
                {
                    this.PatientID = int.Parse(arguments[0].ToString());
                }

                this.RetrieveData(this.chkViewProcessed.Checked);

                if (this.dataSet.Tables[0].Rows.Count == 0)
                {
                    this.clearForm();
                }

                this.InitGrid();

                // Clearing LoadingData before GridRowChanged has no effect on the outcome here,
                // because GridRowChanged only sets the Edit button and does not touch the charge
                // option combos.
                this.LoadingData = false;

                // Each Display call adds this handler again, so after n displays one row change
                // runs GridRowChanged n times. Each run only sets btnEdit.Enabled, so the final
                // state is the same.
                this.grdDetails.CurrentRowChanged += new System.EventHandler(this.grdDetails_CurrentRowChanged);
                this.GridRowChanged();

                this.chkViewProcessed.Visible = true;
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nE;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                this.pnlMain.Visible = true;

                base.Display(arguments);
            }
        }

        /// <summary>
        /// Errors are shown here rather than rethrown, because an exception from a grid event
        /// handler would have no caller to report it.
        /// </summary>
        private void grdDetails_CurrentRowChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "grdDetails_CurrentRowChanged";

            try
            {
                // Any exception leaving GridRowChanged is already a TortaraException, because that
                // method wraps every other type. The SqlException and Exception catches below only
                // act as a fallback.
                this.GridRowChanged();
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// While no edit is under way, Edit is disabled on rows whose status is "Processed" and
        /// enabled otherwise. In New or Edit mode the button is left alone. The status cell is
        /// converted with ToString, so a null cell value throws.
        /// </summary>
        private void GridRowChanged()
        {
            string METHOD_NAME = "GridRowChanged";
            try
            {
                // Null when the grid has no current row, for example after a load that returned no
                // rows. The Edit button then keeps its previous state.
                if ((DataRow)this.grdDetails.CurrentRow != null)
                {
                    // The test is an exact, case-sensitive string match, so a status reading
                    // "processed" would leave Edit enabled.
                    if (((CellRow)this.grdDetails.CurrentRow).Cells[(int)gridColumns.colStatus].Value.ToString() == "Processed" && currentMode == modes.noneMode)
                    {
                        // Example: a reloaded row whose status is Processed, viewed in noneMode,
                        // disables Edit. A freshly added row still shows the default Pending, so
                        // it enables Edit.
                        btnEdit.Enabled = false;
                    }
                    else if (currentMode == modes.noneMode)
                    {
                        btnEdit.Enabled = true;
                    }
                }

            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nE;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Empties the date and all from/to fields. Setting the combos to -1 can fire the charge
        /// option handlers, which then run manipulateFields unless LoadingData is set.
        /// </summary>
        private void clearForm()
        {
            string METHOD_NAME = "clearForm";
            try
            {
                this.dteProcessDate.BindableValue = DBNull.Value;
                // Amounts and monthly days are emptied as text, because those boxes are bound
                // through Text.
                this.txtFromChargeAmount.Text = "";
                this.txtToChargeAmount.Text = "";
                // Combos are cleared with SelectedIndex -1, which also leaves their SelectedValue
                // null. When manipulateFields runs at that point it skips any side whose charge
                // option combo is null.
                this.cboFromPaymentOption.SelectedIndex = -1;
                this.cboToPaymentOption.SelectedIndex = -1;
                // The from charge option is reset first, while cboToChargeOption still holds its
                // old value. A manipulateFields run fired by this line can therefore still apply
                // the to-side rules. The reset on the next line then leaves both sides null, and
                // further runs change nothing.
                this.cboFromChargeOption.SelectedIndex = -1;
                this.cboToChargeOption.SelectedIndex = -1;
                // The weekly day combos have no change handler, so resetting them triggers nothing
                // further.
                this.cboFromWeeklyChargeDay.SelectedIndex = -1;
                this.cboToWeeklyChargeDay.SelectedIndex = -1;
                this.txtFromMonthlyChargeDay.Text = "";
                this.txtToMonthlyChargeDay.Text = "";
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nE;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Lays out the detail panel with the from group on the left and the to group on the right,
        /// and moves chkViewProcessed into the button panel. It hides the print and group-by
        /// controls, relabels the base view-deleted box, and wires the two charge option handlers
        /// and the check box handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpChangeFrom = new Tortara.Framework.Controls.NGroupBox();
            this.txtFromMonthlyChargeDay = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtFromChargeAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.cboFromChargeOption = new Tortara.Framework.Controls.NStandardCombo();
            this.cboFromPaymentOption = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFromChargeAmount = new Tortara.Framework.Controls.NLabel();
            this.lblFromPaymentOption = new Tortara.Framework.Controls.NLabel();
            this.lblFromChargeOption = new Tortara.Framework.Controls.NLabel();
            this.cboFromWeeklyChargeDay = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFromMonthlyChargeDay = new Tortara.Framework.Controls.NLabel();
            this.lblFromWeeklyChargeDay = new Tortara.Framework.Controls.NLabel();
            this.lblProcessingDate = new Tortara.Framework.Controls.NLabel();
            this.grpChangeTo = new Tortara.Framework.Controls.NGroupBox();
            this.txtToMonthlyChargeDay = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtToChargeAmount = new Tortara.Framework.Controls.NNumericTextBox();
            this.cboToChargeOption = new Tortara.Framework.Controls.NStandardCombo();
            this.cboToPaymentOption = new Tortara.Framework.Controls.NStandardCombo();
            this.cboToWeeklyChargeDay = new Tortara.Framework.Controls.NStandardCombo();
            this.lblToMonthlyChargeDay = new Tortara.Framework.Controls.NLabel();
            this.lblToWeeklyChargeDay = new Tortara.Framework.Controls.NLabel();
            this.lblToChargeOption = new Tortara.Framework.Controls.NLabel();
            this.lblToPaymentOption = new Tortara.Framework.Controls.NLabel();
            this.lblToChargeAmount = new Tortara.Framework.Controls.NLabel();
            this.lblComment = new Tortara.Framework.Controls.NLabel();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.chkViewProcessed = new Tortara.Framework.Controls.NCheckBox();
            this.dteProcessDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.grpChangeFrom.SuspendLayout();
            this.grpChangeTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.TabIndex = 0;
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Controls.Add(this.chkViewProcessed);
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 138);
            this.pnlNewEditDelete.Size = new System.Drawing.Size(768, 44);
            this.pnlNewEditDelete.TabIndex = 1;
            this.pnlNewEditDelete.Controls.SetChildIndex(this.chkViewProcessed, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnEdit, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnDelete, 0);
            this.pnlNewEditDelete.Controls.SetChildIndex(this.btnPrint, 0);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Size = new System.Drawing.Size(768, 130);
            // 
            // grdDetails
            // 
            this.btnNew.TabIndex = 1;
            this.btnEdit.TabIndex = 2;
            this.btnDelete.TabIndex = 3;
            this.btnCancel.TabIndex = 5;
            this.btnSave.TabIndex = 4;
            this.chkShowGroupByRow.Enabled = false;
            this.chkShowGroupByRow.TabStop = false;
            this.chkShowGroupByRow.Visible = false;
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.Size = new System.Drawing.Size(768, 106);
            this.chkViewDeleted.AutoCheck = false;
            this.chkViewDeleted.TabStop = false;
            this.chkViewDeleted.Text = "View Processed Items";
            this.txtBasePatientID.TabIndex = 0;
            this.txtBaseUserID.TabIndex = 0;
            this.txtBaseSiteID.TabIndex = 0;
            this.txtBaseCompanyID.TabIndex = 0;
            this.btnPrint.Enabled = false;
            this.btnPrint.TabStop = false;
            this.btnPrint.Visible = false;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.txtComment);
            this.pnlDetails.Controls.Add(this.lblComment);
            this.pnlDetails.Controls.Add(this.grpChangeTo);
            this.pnlDetails.Controls.Add(this.dteProcessDate);
            this.pnlDetails.Controls.Add(this.lblProcessingDate);
            this.pnlDetails.Controls.Add(this.grpChangeFrom);
            this.pnlDetails.Location = new System.Drawing.Point(8, 182);
            this.pnlDetails.Size = new System.Drawing.Size(768, 268);
            this.pnlDetails.TabIndex = 2;
            // 
            // grpChangeFrom
            // 
            this.grpChangeFrom.AssociatedLabel = null;
            this.grpChangeFrom.CanGrowHorizontally = false;
            this.grpChangeFrom.CanGrowVertically = false;
            this.grpChangeFrom.Controls.Add(this.txtFromMonthlyChargeDay);
            this.grpChangeFrom.Controls.Add(this.txtFromChargeAmount);
            this.grpChangeFrom.Controls.Add(this.cboFromChargeOption);
            this.grpChangeFrom.Controls.Add(this.cboFromPaymentOption);
            this.grpChangeFrom.Controls.Add(this.lblFromChargeAmount);
            this.grpChangeFrom.Controls.Add(this.lblFromPaymentOption);
            this.grpChangeFrom.Controls.Add(this.lblFromChargeOption);
            this.grpChangeFrom.Controls.Add(this.cboFromWeeklyChargeDay);
            this.grpChangeFrom.Controls.Add(this.lblFromMonthlyChargeDay);
            this.grpChangeFrom.Controls.Add(this.lblFromWeeklyChargeDay);
            this.grpChangeFrom.FixedHeight = 0D;
            this.grpChangeFrom.FixedWidth = 0D;
            this.grpChangeFrom.HeightFactor = 1D;
            this.grpChangeFrom.Location = new System.Drawing.Point(23, 42);
            this.grpChangeFrom.Name = "grpChangeFrom";
            this.grpChangeFrom.Required = false;
            this.grpChangeFrom.Size = new System.Drawing.Size(354, 161);
            this.grpChangeFrom.TabIndex = 3;
            this.grpChangeFrom.TabStop = false;
            this.grpChangeFrom.Text = "Change Rates From:";
            this.grpChangeFrom.WidthFactor = 1D;
            // 
            // txtFromMonthlyChargeDay
            // 
            this.txtFromMonthlyChargeDay.AllowNegative = false;
            this.txtFromMonthlyChargeDay.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtFromMonthlyChargeDay.AssociatedLabel = null;
            this.txtFromMonthlyChargeDay.ForceDecimals = false;
            this.txtFromMonthlyChargeDay.HiddenText = "";
            this.txtFromMonthlyChargeDay.IsDirty = false;
            this.txtFromMonthlyChargeDay.Location = new System.Drawing.Point(131, 127);
            this.txtFromMonthlyChargeDay.MaxValue = 28D;
            this.txtFromMonthlyChargeDay.MinValue = -1D;
            this.txtFromMonthlyChargeDay.Name = "txtFromMonthlyChargeDay";
            this.txtFromMonthlyChargeDay.NumberOfDecimalDigits = 2;
            this.txtFromMonthlyChargeDay.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtFromMonthlyChargeDay.Required = false;
            this.txtFromMonthlyChargeDay.ShowCutCopyPasteContextMenu = false;
            this.txtFromMonthlyChargeDay.Size = new System.Drawing.Size(27, 23);
            this.txtFromMonthlyChargeDay.TabIndex = 5;
            this.txtFromMonthlyChargeDay.UnderlineYOffset = 0;
            // 
            // txtFromChargeAmount
            // 
            this.txtFromChargeAmount.AllowNegative = false;
            this.txtFromChargeAmount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtFromChargeAmount.AssociatedLabel = null;
            this.txtFromChargeAmount.ForceDecimals = false;
            this.txtFromChargeAmount.HiddenText = "";
            this.txtFromChargeAmount.IsDirty = false;
            this.txtFromChargeAmount.Location = new System.Drawing.Point(131, 19);
            this.txtFromChargeAmount.MaxValue = 2147483647D;
            this.txtFromChargeAmount.MinValue = -1D;
            this.txtFromChargeAmount.Name = "txtFromChargeAmount";
            this.txtFromChargeAmount.NumberOfDecimalDigits = 2;
            this.txtFromChargeAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.MONEY;
            this.txtFromChargeAmount.Required = false;
            this.txtFromChargeAmount.ShowCutCopyPasteContextMenu = false;
            this.txtFromChargeAmount.Size = new System.Drawing.Size(70, 23);
            this.txtFromChargeAmount.TabIndex = 1;
            this.txtFromChargeAmount.UnderlineYOffset = 0;
            // 
            // cboFromChargeOption
            // 
            this.cboFromChargeOption.AssociatedLabel = null;
            this.cboFromChargeOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFromChargeOption.FormattingEnabled = true;
            this.cboFromChargeOption.IsDirty = false;
            this.cboFromChargeOption.Location = new System.Drawing.Point(131, 75);
            this.cboFromChargeOption.Name = "cboFromChargeOption";
            this.cboFromChargeOption.Required = false;
            this.cboFromChargeOption.Size = new System.Drawing.Size(107, 21);
            this.cboFromChargeOption.TabIndex = 3;
            this.cboFromChargeOption.SelectedIndexChanged += new System.EventHandler(this.cboFromChargeOption_SelectedIndexChanged);
            // 
            // cboFromPaymentOption
            // 
            this.cboFromPaymentOption.AssociatedLabel = null;
            this.cboFromPaymentOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFromPaymentOption.FormattingEnabled = true;
            this.cboFromPaymentOption.IsDirty = false;
            this.cboFromPaymentOption.Location = new System.Drawing.Point(131, 48);
            this.cboFromPaymentOption.Name = "cboFromPaymentOption";
            this.cboFromPaymentOption.Required = false;
            this.cboFromPaymentOption.Size = new System.Drawing.Size(117, 21);
            this.cboFromPaymentOption.TabIndex = 2;
            // 
            // lblFromChargeAmount
            // 
            this.lblFromChargeAmount.AssociatedLabel = null;
            this.lblFromChargeAmount.AutoSize = true;
            this.lblFromChargeAmount.IsDataLabel = false;
            this.lblFromChargeAmount.Location = new System.Drawing.Point(13, 29);
            this.lblFromChargeAmount.Name = "lblFromChargeAmount";
            this.lblFromChargeAmount.Required = false;
            this.lblFromChargeAmount.Size = new System.Drawing.Size(83, 13);
            this.lblFromChargeAmount.TabIndex = 0;
            this.lblFromChargeAmount.Text = "Charge Amount:";
            // 
            // lblFromPaymentOption
            // 
            this.lblFromPaymentOption.AssociatedLabel = null;
            this.lblFromPaymentOption.AutoSize = true;
            this.lblFromPaymentOption.IsDataLabel = false;
            this.lblFromPaymentOption.Location = new System.Drawing.Point(13, 56);
            this.lblFromPaymentOption.Name = "lblFromPaymentOption";
            this.lblFromPaymentOption.Required = false;
            this.lblFromPaymentOption.Size = new System.Drawing.Size(85, 13);
            this.lblFromPaymentOption.TabIndex = 0;
            this.lblFromPaymentOption.Text = "Payment Option:";
            // 
            // lblFromChargeOption
            // 
            this.lblFromChargeOption.AssociatedLabel = null;
            this.lblFromChargeOption.AutoSize = true;
            this.lblFromChargeOption.IsDataLabel = false;
            this.lblFromChargeOption.Location = new System.Drawing.Point(13, 83);
            this.lblFromChargeOption.Name = "lblFromChargeOption";
            this.lblFromChargeOption.Required = false;
            this.lblFromChargeOption.Size = new System.Drawing.Size(78, 13);
            this.lblFromChargeOption.TabIndex = 0;
            this.lblFromChargeOption.Text = "Charge Option:";
            // 
            // cboFromWeeklyChargeDay
            // 
            this.cboFromWeeklyChargeDay.AssociatedLabel = null;
            this.cboFromWeeklyChargeDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFromWeeklyChargeDay.FormattingEnabled = true;
            this.cboFromWeeklyChargeDay.IsDirty = false;
            this.cboFromWeeklyChargeDay.Location = new System.Drawing.Point(131, 102);
            this.cboFromWeeklyChargeDay.Name = "cboFromWeeklyChargeDay";
            this.cboFromWeeklyChargeDay.Required = false;
            this.cboFromWeeklyChargeDay.Size = new System.Drawing.Size(90, 21);
            this.cboFromWeeklyChargeDay.TabIndex = 4;
            // 
            // lblFromMonthlyChargeDay
            // 
            this.lblFromMonthlyChargeDay.AssociatedLabel = null;
            this.lblFromMonthlyChargeDay.AutoSize = true;
            this.lblFromMonthlyChargeDay.IsDataLabel = false;
            this.lblFromMonthlyChargeDay.Location = new System.Drawing.Point(13, 137);
            this.lblFromMonthlyChargeDay.Name = "lblFromMonthlyChargeDay";
            this.lblFromMonthlyChargeDay.Required = false;
            this.lblFromMonthlyChargeDay.Size = new System.Drawing.Size(106, 13);
            this.lblFromMonthlyChargeDay.TabIndex = 0;
            this.lblFromMonthlyChargeDay.Text = "Monthly Charge Day:";
            // 
            // lblFromWeeklyChargeDay
            // 
            this.lblFromWeeklyChargeDay.AssociatedLabel = null;
            this.lblFromWeeklyChargeDay.AutoSize = true;
            this.lblFromWeeklyChargeDay.IsDataLabel = false;
            this.lblFromWeeklyChargeDay.Location = new System.Drawing.Point(13, 110);
            this.lblFromWeeklyChargeDay.Name = "lblFromWeeklyChargeDay";
            this.lblFromWeeklyChargeDay.Required = false;
            this.lblFromWeeklyChargeDay.Size = new System.Drawing.Size(105, 13);
            this.lblFromWeeklyChargeDay.TabIndex = 0;
            this.lblFromWeeklyChargeDay.Text = "Weekly Charge Day:";
            // 
            // lblProcessingDate
            // 
            this.lblProcessingDate.AssociatedLabel = null;
            this.lblProcessingDate.AutoSize = true;
            this.lblProcessingDate.IsDataLabel = false;
            this.lblProcessingDate.Location = new System.Drawing.Point(36, 14);
            this.lblProcessingDate.Name = "lblProcessingDate";
            this.lblProcessingDate.Required = false;
            this.lblProcessingDate.Size = new System.Drawing.Size(88, 13);
            this.lblProcessingDate.TabIndex = 0;
            this.lblProcessingDate.Text = "Processing Date:";
            // 
            // grpChangeTo
            // 
            this.grpChangeTo.AssociatedLabel = null;
            this.grpChangeTo.CanGrowHorizontally = false;
            this.grpChangeTo.CanGrowVertically = false;
            this.grpChangeTo.Controls.Add(this.txtToMonthlyChargeDay);
            this.grpChangeTo.Controls.Add(this.txtToChargeAmount);
            this.grpChangeTo.Controls.Add(this.cboToChargeOption);
            this.grpChangeTo.Controls.Add(this.cboToPaymentOption);
            this.grpChangeTo.Controls.Add(this.cboToWeeklyChargeDay);
            this.grpChangeTo.Controls.Add(this.lblToMonthlyChargeDay);
            this.grpChangeTo.Controls.Add(this.lblToWeeklyChargeDay);
            this.grpChangeTo.Controls.Add(this.lblToChargeOption);
            this.grpChangeTo.Controls.Add(this.lblToPaymentOption);
            this.grpChangeTo.Controls.Add(this.lblToChargeAmount);
            this.grpChangeTo.FixedHeight = 0D;
            this.grpChangeTo.FixedWidth = 0D;
            this.grpChangeTo.HeightFactor = 1D;
            this.grpChangeTo.Location = new System.Drawing.Point(402, 42);
            this.grpChangeTo.Name = "grpChangeTo";
            this.grpChangeTo.Required = false;
            this.grpChangeTo.Size = new System.Drawing.Size(354, 161);
            this.grpChangeTo.TabIndex = 4;
            this.grpChangeTo.TabStop = false;
            this.grpChangeTo.Text = "Change Rates To:";
            this.grpChangeTo.WidthFactor = 1D;
            // 
            // txtToMonthlyChargeDay
            // 
            this.txtToMonthlyChargeDay.AllowNegative = false;
            this.txtToMonthlyChargeDay.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtToMonthlyChargeDay.AssociatedLabel = null;
            this.txtToMonthlyChargeDay.ForceDecimals = false;
            this.txtToMonthlyChargeDay.HiddenText = "";
            this.txtToMonthlyChargeDay.IsDirty = false;
            this.txtToMonthlyChargeDay.Location = new System.Drawing.Point(132, 129);
            this.txtToMonthlyChargeDay.MaxValue = 28D;
            this.txtToMonthlyChargeDay.MinValue = -1D;
            this.txtToMonthlyChargeDay.Name = "txtToMonthlyChargeDay";
            this.txtToMonthlyChargeDay.NumberOfDecimalDigits = 2;
            this.txtToMonthlyChargeDay.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
            this.txtToMonthlyChargeDay.Required = false;
            this.txtToMonthlyChargeDay.ShowCutCopyPasteContextMenu = false;
            this.txtToMonthlyChargeDay.Size = new System.Drawing.Size(27, 23);
            this.txtToMonthlyChargeDay.TabIndex = 5;
            this.txtToMonthlyChargeDay.UnderlineYOffset = 0;
            // 
            // txtToChargeAmount
            // 
            this.txtToChargeAmount.AllowNegative = false;
            this.txtToChargeAmount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtToChargeAmount.AssociatedLabel = null;
            this.txtToChargeAmount.ForceDecimals = false;
            this.txtToChargeAmount.HiddenText = "";
            this.txtToChargeAmount.IsDirty = false;
            this.txtToChargeAmount.Location = new System.Drawing.Point(132, 19);
            this.txtToChargeAmount.MaxValue = 2147483647D;
            this.txtToChargeAmount.MinValue = -1D;
            this.txtToChargeAmount.Name = "txtToChargeAmount";
            this.txtToChargeAmount.NumberOfDecimalDigits = 2;
            this.txtToChargeAmount.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.MONEY;
            this.txtToChargeAmount.Required = false;
            this.txtToChargeAmount.ShowCutCopyPasteContextMenu = false;
            this.txtToChargeAmount.Size = new System.Drawing.Size(70, 23);
            this.txtToChargeAmount.TabIndex = 1;
            this.txtToChargeAmount.UnderlineYOffset = 0;
            // 
            // cboToChargeOption
            // 
            this.cboToChargeOption.AssociatedLabel = null;
            this.cboToChargeOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboToChargeOption.FormattingEnabled = true;
            this.cboToChargeOption.IsDirty = false;
            this.cboToChargeOption.Location = new System.Drawing.Point(132, 75);
            this.cboToChargeOption.Name = "cboToChargeOption";
            this.cboToChargeOption.Required = false;
            this.cboToChargeOption.Size = new System.Drawing.Size(107, 21);
            this.cboToChargeOption.TabIndex = 3;
            this.cboToChargeOption.SelectedIndexChanged += new System.EventHandler(this.cboToChargeOption_SelectedIndexChanged);
            // 
            // cboToPaymentOption
            // 
            this.cboToPaymentOption.AssociatedLabel = null;
            this.cboToPaymentOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboToPaymentOption.FormattingEnabled = true;
            this.cboToPaymentOption.IsDirty = false;
            this.cboToPaymentOption.Location = new System.Drawing.Point(132, 48);
            this.cboToPaymentOption.Name = "cboToPaymentOption";
            this.cboToPaymentOption.Required = false;
            this.cboToPaymentOption.Size = new System.Drawing.Size(117, 21);
            this.cboToPaymentOption.TabIndex = 2;
            // 
            // cboToWeeklyChargeDay
            // 
            this.cboToWeeklyChargeDay.AssociatedLabel = null;
            this.cboToWeeklyChargeDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboToWeeklyChargeDay.FormattingEnabled = true;
            this.cboToWeeklyChargeDay.IsDirty = false;
            this.cboToWeeklyChargeDay.Location = new System.Drawing.Point(132, 102);
            this.cboToWeeklyChargeDay.Name = "cboToWeeklyChargeDay";
            this.cboToWeeklyChargeDay.Required = false;
            this.cboToWeeklyChargeDay.Size = new System.Drawing.Size(90, 21);
            this.cboToWeeklyChargeDay.TabIndex = 4;
            // 
            // lblToMonthlyChargeDay
            // 
            this.lblToMonthlyChargeDay.AssociatedLabel = null;
            this.lblToMonthlyChargeDay.AutoSize = true;
            this.lblToMonthlyChargeDay.IsDataLabel = false;
            this.lblToMonthlyChargeDay.Location = new System.Drawing.Point(17, 137);
            this.lblToMonthlyChargeDay.Name = "lblToMonthlyChargeDay";
            this.lblToMonthlyChargeDay.Required = false;
            this.lblToMonthlyChargeDay.Size = new System.Drawing.Size(106, 13);
            this.lblToMonthlyChargeDay.TabIndex = 0;
            this.lblToMonthlyChargeDay.Text = "Monthly Charge Day:";
            // 
            // lblToWeeklyChargeDay
            // 
            this.lblToWeeklyChargeDay.AssociatedLabel = null;
            this.lblToWeeklyChargeDay.AutoSize = true;
            this.lblToWeeklyChargeDay.IsDataLabel = false;
            this.lblToWeeklyChargeDay.Location = new System.Drawing.Point(17, 107);
            this.lblToWeeklyChargeDay.Name = "lblToWeeklyChargeDay";
            this.lblToWeeklyChargeDay.Required = false;
            this.lblToWeeklyChargeDay.Size = new System.Drawing.Size(105, 13);
            this.lblToWeeklyChargeDay.TabIndex = 0;
            this.lblToWeeklyChargeDay.Text = "Weekly Charge Day:";
            // 
            // lblToChargeOption
            // 
            this.lblToChargeOption.AssociatedLabel = null;
            this.lblToChargeOption.AutoSize = true;
            this.lblToChargeOption.IsDataLabel = false;
            this.lblToChargeOption.Location = new System.Drawing.Point(17, 83);
            this.lblToChargeOption.Name = "lblToChargeOption";
            this.lblToChargeOption.Required = false;
            this.lblToChargeOption.Size = new System.Drawing.Size(78, 13);
            this.lblToChargeOption.TabIndex = 0;
            this.lblToChargeOption.Text = "Charge Option:";
            // 
            // lblToPaymentOption
            // 
            this.lblToPaymentOption.AssociatedLabel = null;
            this.lblToPaymentOption.AutoSize = true;
            this.lblToPaymentOption.IsDataLabel = false;
            this.lblToPaymentOption.Location = new System.Drawing.Point(17, 56);
            this.lblToPaymentOption.Name = "lblToPaymentOption";
            this.lblToPaymentOption.Required = false;
            this.lblToPaymentOption.Size = new System.Drawing.Size(85, 13);
            this.lblToPaymentOption.TabIndex = 0;
            this.lblToPaymentOption.Text = "Payment Option:";
            // 
            // lblToChargeAmount
            // 
            this.lblToChargeAmount.AssociatedLabel = null;
            this.lblToChargeAmount.AutoSize = true;
            this.lblToChargeAmount.IsDataLabel = false;
            this.lblToChargeAmount.Location = new System.Drawing.Point(17, 29);
            this.lblToChargeAmount.Name = "lblToChargeAmount";
            this.lblToChargeAmount.Required = false;
            this.lblToChargeAmount.Size = new System.Drawing.Size(83, 13);
            this.lblToChargeAmount.TabIndex = 0;
            this.lblToChargeAmount.Text = "Charge Amount:";
            // 
            // lblComment
            // 
            this.lblComment.AssociatedLabel = null;
            this.lblComment.AutoSize = true;
            this.lblComment.IsDataLabel = false;
            this.lblComment.Location = new System.Drawing.Point(36, 215);
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(54, 13);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "Comment:";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtComment.AssociatedLabel = null;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new System.Drawing.Point(154, 213);
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(494, 46);
            this.txtComment.TabIndex = 15;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.MULTIPLE;
            this.txtComment.UnderlineYOffset = 2;
            // 
            // chkViewProcessed
            // 
            this.chkViewProcessed.AssociatedLabel = null;
            this.chkViewProcessed.AutoSize = true;
            this.chkViewProcessed.Checked = true;
            this.chkViewProcessed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkViewProcessed.IsDirty = false;
            this.chkViewProcessed.Location = new System.Drawing.Point(605, 12);
            this.chkViewProcessed.Name = "chkViewProcessed";
            this.chkViewProcessed.Required = false;
            this.chkViewProcessed.Size = new System.Drawing.Size(130, 17);
            this.chkViewProcessed.TabIndex = 16;
            this.chkViewProcessed.Text = "View Processed Items";
            this.chkViewProcessed.UseVisualStyleBackColor = true;
            this.chkViewProcessed.CheckedChanged += new System.EventHandler(this.chkViewProcessed_CheckedChanged);
            // 
            // dteProcessDate
            // 
            this.dteProcessDate.AssociatedLabel = this.lblProcessingDate;
            this.dteProcessDate.BindableValue = new System.DateTime(2009, 4, 27, 0, 0, 0, 0);
            this.dteProcessDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteProcessDate.DropDownCalendar.Name = "";
            this.dteProcessDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteProcessDate.DropDownCalendar.TabIndex = 0;
            this.dteProcessDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.ShowTextBox;
            this.dteProcessDate.IsDirty = false;
            this.dteProcessDate.Location = new System.Drawing.Point(154, 7);
            this.dteProcessDate.MinDate = new System.DateTime(2009, 4, 27, 0, 0, 0, 0);
            this.dteProcessDate.Name = "dteProcessDate";
            this.dteProcessDate.Nullable = true;
            this.dteProcessDate.Required = true;
            this.dteProcessDate.Size = new System.Drawing.Size(84, 20);
            this.dteProcessDate.TabIndex = 1;
            // 
            // PaymentRateChange
            // 
            this.Name = "PaymentRateChange";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlNewEditDelete.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.grpChangeFrom.ResumeLayout(false);
            this.grpChangeFrom.PerformLayout();
            this.grpChangeTo.ResumeLayout(false);
            this.grpChangeTo.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Enables only the day field that suits each side's charge option, and clears the day that
        /// no longer applies, so that a stale day is not saved. Options 1, 4 and 5 use no charge
        /// day. Option 2 uses a weekly day. Option 3 uses a monthly day. Any other value changes
        /// nothing. It does nothing outside New/Edit mode, and a side whose combo has no selection
        /// is left as it is.
        /// </summary>
        private void manipulateFields()
        {
            string METHOD_NAME = "manipulateFields()";
            try
            {

                // In noneMode the method returns without touching any control, so a handler that
                // fires while rows are only being viewed has no effect.
                if (this.currentMode != modes.noneMode)
                {
                    // A combo with no selected item has a null SelectedValue. This side is
                    // therefore skipped after clearForm, or while nothing has been picked yet.
                    if (this.cboFromChargeOption.SelectedValue != null)
                    {
                        // The cast to int assumes the bound value is a boxed int. Another type
                        // would throw here, and that error is shown rather than rethrown.
                        if ((int)this.cboFromChargeOption.SelectedValue == 1 || (int)this.cboFromChargeOption.SelectedValue == 4 || (int)this.cboFromChargeOption.SelectedValue == 5)
                        {
                            // The first three lines of every branch re-enable the amount, payment
                            // option and charge option controls of this side, so these are enabled
                            // for each recognised option. Only the day controls differ between
                            // branches.
                            this.txtFromChargeAmount.Enabled = true;
                            this.cboFromPaymentOption.Enabled = true;
                            this.cboFromChargeOption.Enabled = true;
                            // Options 1, 4 and 5 clear both day fields, with SelectedIndex -1 on
                            // the weekly combo and empty text in the monthly box, and then disable
                            // both.
                            this.cboFromWeeklyChargeDay.SelectedIndex = -1;
                            this.cboFromWeeklyChargeDay.Enabled = false;
                            this.txtFromMonthlyChargeDay.Text = "";
                            this.txtFromMonthlyChargeDay.Enabled = false;
                        }
                        else if ((int)this.cboFromChargeOption.SelectedValue == 2)
                        {
                            this.txtFromChargeAmount.Enabled = true;
                            this.cboFromPaymentOption.Enabled = true;
                            this.cboFromChargeOption.Enabled = true;
                            // Option 2 enables the weekly combo but keeps its current selection.
                            // Worked case: switching from option 3 to 2 empties and disables the
                            // monthly box, while the weekly combo becomes editable and still shows
                            // whatever it held.
                            this.cboFromWeeklyChargeDay.Enabled = true;
                            this.txtFromMonthlyChargeDay.Text = "";
                            this.txtFromMonthlyChargeDay.Enabled = false;
                        }
                        else if ((int)this.cboFromChargeOption.SelectedValue == 3)
                        {
                            this.txtFromChargeAmount.Enabled = true;
                            this.cboFromPaymentOption.Enabled = true;
                            this.cboFromChargeOption.Enabled = true;
                            this.cboFromWeeklyChargeDay.SelectedIndex = -1;
                            this.cboFromWeeklyChargeDay.Enabled = false;
                            // Option 3 empties the weekly selection first, then enables the
                            // monthly box and keeps its text.
                            this.txtFromMonthlyChargeDay.Enabled = true;
                        }
                    }
                    // The to side is checked independently of the from side. A change on either
                    // combo applies both sets of rules again, since both handlers call this same
                    // method.
                    if (this.cboToChargeOption.SelectedValue != null)
                    {
                        if ((int)this.cboToChargeOption.SelectedValue == 1 || (int)this.cboToChargeOption.SelectedValue == 4 || (int)this.cboToChargeOption.SelectedValue == 5)
                        {
                            this.txtToChargeAmount.Enabled = true;
                            this.cboToPaymentOption.Enabled = true;
                            this.cboToChargeOption.Enabled = true;
                            this.cboToWeeklyChargeDay.SelectedIndex = -1;
                            this.cboToWeeklyChargeDay.Enabled = false;
                            this.txtToMonthlyChargeDay.Text = "";
                            this.txtToMonthlyChargeDay.Enabled = false;
                        }
                        else if ((int)this.cboToChargeOption.SelectedValue == 2)
                        {
                            this.txtToChargeAmount.Enabled = true;
                            this.cboToPaymentOption.Enabled = true;
                            this.cboToChargeOption.Enabled = true;
                            this.cboToWeeklyChargeDay.Enabled = true;
                            this.txtToMonthlyChargeDay.Text = "";
                            this.txtToMonthlyChargeDay.Enabled = false;
                        }
                        else if ((int)this.cboToChargeOption.SelectedValue == 3)
                        {
                            this.txtToChargeAmount.Enabled = true;
                            this.cboToPaymentOption.Enabled = true;
                            this.cboToChargeOption.Enabled = true;
                            this.cboToWeeklyChargeDay.SelectedIndex = -1;
                            this.cboToWeeklyChargeDay.Enabled = false;
                            this.txtToMonthlyChargeDay.Enabled = true;
                        }
                    }
                }
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Errors are shown here and not rethrown, because this method is reached from
                // combo events and button clicks.
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void cboFromChargeOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cboFromChargeOption_SelectedIndexChanged";
            try
            {
                // Skipped during Display so that binding a record with a day value does not blank
                // that day.
                if (!this.LoadingData)
                {
                    this.manipulateFields();
                }
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Mirrors cboFromChargeOption_SelectedIndexChanged for the to combo, and applies the rules
        /// for both sides in the same way.
        /// </summary>
        private void cboToChargeOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cboToChargeOption_SelectedIndexChanged";
            try
            {
                if (!this.LoadingData)
                {
                    this.manipulateFields();
                }
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// After the base switches to New mode, the details are emptied and focus goes to the
        /// process date, the required field.
        /// </summary>
        protected override void btnNew_Click(object sender, EventArgs e)
        {
            // This method name is empty, so errors from here are logged without a method name on
            // the call stack.
            string METHOD_NAME = "";
            try
            {
                // The base switches to New mode first. When clearForm below resets the charge
                // option combos, manipulateFields is then no longer stopped by the noneMode check.
                base.btnNew_Click(sender, e);
                // Example: if the shown row had to charge option 2, resetting the from combo first
                // runs the to-side rules with option 2 still selected, which re-enables the weekly
                // combo. The to reset that follows leaves both sides without a selection.
                this.clearForm();
                this.dteProcessDate.Focus();
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Field enabling runs after the base enters Edit mode, because manipulateFields does
        /// nothing while the mode is NOTHING.
        /// </summary>
        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnEdit_Click(object)";
            try
            {
                base.btnEdit_Click(sender, e);
                // Applies the rules to the values bound from the current row. For example, a row
                // with from charge option 3 leaves the monthly box enabled with its day, and the
                // weekly combo cleared and disabled.
                this.manipulateFields();
                this.dteProcessDate.Focus();
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// The base click performs the save. Conflict checks run only afterwards, and only when no
        /// required field was missing. Their warnings inform the user but do not stop or undo the
        /// save, and the result of ValidateRateChange is ignored.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";
            try
            {
                base.btnSave_Click(sender, e);
                if (!this.requiredFieldIsNull)
                {
                    // ValidateRateChange reads both the grid's current row and currentDataRow, so
                    // its comparisons use whichever row the base save leaves current.
                    this.ValidateRateChange();
                }
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Compares the current rate change with every other row on the same process date and shows
        /// at most one warning: the first matching rule in the order below, after which it returns.
        /// It always returns true. The "To" rules name the other change as the one that will miss
        /// patients, the "From = From" rules name the current one, and the "From = To" rules warn
        /// that an earlier change may be undone. Worked example: if the current change has
        /// to_amount 40 and another change on the same date has from_amount 40, the first warning
        /// fires and nothing else is checked.
        /// </summary>
        private bool ValidateRateChange()
        {
            string METHOD_NAME = "ValidateRateChange()";
            try
            {
                bool pass = true;
                // Counted but not used by the checks.
                int numberOfRows = this.dataSet.Tables[0].Rows.Count;

                if (pass)
                {
                    // Without a current row there is nothing to compare, and the method returns
                    // true with no warning.
                    if ((DataRow)this.grdDetails.CurrentRow != null)
                    {
                        // Fifteen rules are checked for each other row. For amount, payment
                        // option, charge option, weekly day and monthly day, in that order, it
                        // compares the current To with the other From, the current From with the
                        // other From, and the current From with the other To. A row meets all
                        // fifteen before the next row is taken.
                        foreach (DataRow row in this.grdDetails.DataRows)
                        {
                            // Skips the current row by id. Another row's id cell must hold a boxed
                            // int, or the cast throws and the error is shown.
                            if (((int)row.Cells[(int)gridColumns.colID].Value) != Convert.ToInt32(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colID].Value))
                            {
                                // Only rate changes on exactly the same date and time are
                                // compared. Changes on different dates never conflict here.
                                if ((DateTime)row.Cells[(int)gridColumns.colProcessDate].Value == Convert.ToDateTime(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colProcessDate].Value))
                                {
                                    // Amounts are compared as doubles parsed from their text. An
                                    // empty cell on either side skips the rule instead of
                                    // matching.
                                    if (!string.IsNullOrEmpty(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colToAmount].Value.ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromAmount].Value.ToString()) && double.Parse(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colToAmount].Value.ToString()) == double.Parse(row.Cells[(int)gridColumns.colFromAmount].Value.ToString()))
                                    {
                                        // Rule 1 compares amounts. The message quotes the current
                                        // to amount as the cell's ToString text, so its format
                                        // follows the stored value.
                                        MessageBox.Show("The 'To Charge Amount' (" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colToAmount].Value.ToString() + ") of Rate Change #" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colID].Value.ToString() + " is equal to the 'From Charge Amount' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " because it will be processed first.  Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        // Grid order decides which warning appears. If the first
                                        // other row matches only rule 9 and a later row matches
                                        // rule 1, the rule 9 warning is shown and the later row is
                                        // never examined.
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colFromAmount].Value.ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromAmount].Value.ToString()) && double.Parse(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colFromAmount].Value.ToString()) == double.Parse(row.Cells[(int)gridColumns.colFromAmount].Value.ToString()))
                                    {
                                        // Rule 2 compares numbers, not text. A current from amount
                                        // whose cell reads 25.00 and another row's 25 both parse
                                        // to 25 and match. The message names the current change
                                        // first from the grid cell and later from currentDataRow.
                                        MessageBox.Show("The 'From Charge Amount' (" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colFromAmount].Value.ToString() + ") of Rate Change #" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colID].Value.ToString() + " is equal to the 'From Charge Amount' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + currentDataRow["id"].ToString() + " because the patients that would be affected by this Rate Change will have already had thier Charge Amount changed by Rate change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".   Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colFromAmount].Value.ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colToAmount].Value.ToString()) && double.Parse(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colFromAmount].Value.ToString()) == double.Parse(row.Cells[(int)gridColumns.colToAmount].Value.ToString()))
                                    {
                                        // Rule 3 catches a current change whose starting amount is
                                        // the amount that another change on the same date moves
                                        // patients to.
                                        MessageBox.Show("The 'From Charge Amount' (" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colFromAmount].Value.ToString() + ") of Rate Change #" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colID].Value.ToString() + " is equal to the 'To Charge Amount' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may undo the pervious changes of Rate Change #" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colFromAmount].Value.ToString() + " Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colID].Value.ToString() + ".", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colToPaymentOptionId].Value.ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromPaymentOptionId].Value.ToString()) && (int)((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colToPaymentOptionId].Value == (int)row.Cells[(int)gridColumns.colFromPaymentOptionId].Value)
                                    {
                                        // Rule 4 compares payment options, with the ids unboxed by
                                        // int casts. A database null in either cell turns into an
                                        // empty string through ToString, so an unset option skips
                                        // the rule.
                                        MessageBox.Show("The 'To Payment Option' (" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colToPaymentOptionDescription].Value.ToString() + ") of Rate Change #" + ((CellRow)grdDetails.CurrentRow).Cells[(int)gridColumns.colID].Value.ToString() + " is equal to the 'From Payment Option' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " because it will be processed first.  Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["from_payment_option_id"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromPaymentOptionId].Value.ToString()) && (int)currentDataRow["from_payment_option_id"] == (int)row.Cells[(int)gridColumns.colFromPaymentOptionId].Value)
                                    {
                                        // From rule 5 on, the current change's values are read
                                        // from currentDataRow by column name, not from the grid's
                                        // current row cells. A key such as
                                        // "From_payment_option_description" still finds its
                                        // column, because DataRow name lookup falls back to a
                                        // case-insensitive match.
                                        MessageBox.Show("The 'From Payment Option' (" + currentDataRow["From_payment_option_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'From Payment Option' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + currentDataRow["id"].ToString() + " because the patients that would be affected by this Rate Change will have already had thier Payment Option changed by Rate change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".   Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["from_payment_option_id"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colToPaymentOptionId].Value.ToString()) && (int)currentDataRow["from_payment_option_id"] == (int)row.Cells[(int)gridColumns.colToPaymentOptionId].Value)
                                    {
                                        // Rule 6: the current change starts from the payment
                                        // option that another change on the same date ends with.
                                        MessageBox.Show("The 'From Payment Option' (" + currentDataRow["From_payment_option_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'To Payment Option' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may undo the pervious changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " Please review these Rate Changes, it may be necessary to delete Rate Change #" + currentDataRow["id"].ToString() + ".", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["to_charge_option_id"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromChargeOptionId].Value.ToString()) && (int)currentDataRow["to_charge_option_id"] == (int)row.Cells[(int)gridColumns.colFromChargeOptionId].Value)
                                    {
                                        // Rules 7 to 9 repeat the same three comparisons for
                                        // charge option ids. The text comes from the matching
                                        // description column.
                                        MessageBox.Show("The 'To Charge Option' (" + currentDataRow["to_charge_option_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'From Charge Option' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " because it will be processed first.  Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["from_charge_option_id"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromChargeOptionId].Value.ToString()) && (int)currentDataRow["from_charge_option_id"] == (int)row.Cells[(int)gridColumns.colFromChargeOptionId].Value)
                                    {
                                        // Rule 8: both changes select patients by the same
                                        // starting charge option.
                                        MessageBox.Show("The 'From Charge Option' (" + currentDataRow["From_charge_option_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'From Charge Option' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + currentDataRow["id"].ToString() + " because the patients that would be affected by this Rate Change will have already had thier Charge Option changed by Rate change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".   Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["from_charge_option_id"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colToChargeOptionId].Value.ToString()) && (int)currentDataRow["from_charge_option_id"] == (int)row.Cells[(int)gridColumns.colToChargeOptionId].Value)
                                    {
                                        // Rule 9: the current starting charge option is the one
                                        // another change moves patients to.
                                        MessageBox.Show("The 'From Charge Option' (" + currentDataRow["From_charge_option_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'To Charge Option' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may undo the pervious changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " Please review these Rate Changes, it may be necessary to delete Rate Change #" + currentDataRow["id"].ToString() + ".", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["to_weekly_charge_day"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromWeeklyChargeDay].Value.ToString()) && (int)currentDataRow["to_weekly_charge_day"] == (int)row.Cells[(int)gridColumns.colFromWeeklyChargeDay].Value)
                                    {
                                        // Rules 10 to 12 compare the weekly day ids from code
                                        // table 9. A weekly day left empty on either row skips
                                        // these rules.
                                        MessageBox.Show("The 'To Weekly Charge Day' (" + currentDataRow["to_weekly_charge_day_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'From Weekly Charge Day' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " because it will be processed first.  Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["from_weekly_charge_day"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromWeeklyChargeDay].Value.ToString()) && (int)currentDataRow["from_weekly_charge_day"] == (int)row.Cells[(int)gridColumns.colFromWeeklyChargeDay].Value)
                                    {
                                        // Rule 11: both changes start from the same weekly day.
                                        MessageBox.Show("The 'From Weekly Charge Day' (" + currentDataRow["From_weekly_charge_day_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'From Weekly Charge Day' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + currentDataRow["id"].ToString() + " because the patients that would be affected by this Rate Change will have already had thier Weekly Charge Day changed by Rate change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".   Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["from_weekly_charge_day"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colToWeeklyChargeDay].Value.ToString()) && (int)currentDataRow["from_weekly_charge_day"] == (int)row.Cells[(int)gridColumns.colToWeeklyChargeDay].Value)
                                    {
                                        // Rule 12: the current starting weekly day equals another
                                        // change's target weekly day.
                                        MessageBox.Show("The 'From Weekly Charge Day' (" + currentDataRow["From_weekly_charge_day_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'To Weekly Charge Day' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may undo the pervious changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " Please review these Rate Changes, it may be necessary to delete Rate Change #" + currentDataRow["id"].ToString() + ".", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["to_monthly_charge_day"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromMonthlyChargeDay].Value.ToString()) && (int)currentDataRow["to_monthly_charge_day"] == (int)row.Cells[(int)gridColumns.colFromMonthlyChargeDay].Value)
                                    {
                                        // Rules 13 to 15 compare monthly days as unboxed ints.
                                        // Example: a current to monthly day of 15 against another
                                        // row's from monthly day of 15 gives rule 13, provided no
                                        // earlier rule matched that row.
                                        MessageBox.Show("The 'To Monthly Charge Day' (" + currentDataRow["to_monthly_charge_day_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'From Monthly Charge Day' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " because it will be processed first.  Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["from_monthly_charge_day"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colFromMonthlyChargeDay].Value.ToString()) && (int)currentDataRow["from_monthly_charge_day"] == (int)row.Cells[(int)gridColumns.colFromMonthlyChargeDay].Value)
                                    {
                                        // Rule 14: both changes start from the same monthly day.
                                        MessageBox.Show("The 'From Monthly Charge Day' (" + currentDataRow["From_monthly_charge_day_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'From Monthly Charge Day' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may cause some patients to be missed by the changes of Rate Change #" + currentDataRow["id"].ToString() + " because the patients that would be affected by this Rate Change will have already had thier Monthly Charge Day changed by Rate change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".   Please review these Rate Changes, it may be necessary to delete and re-enter Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " so that all intended patients are affected.", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                    else if (!string.IsNullOrEmpty(currentDataRow["from_monthly_charge_day"].ToString()) && !string.IsNullOrEmpty(row.Cells[(int)gridColumns.colToMonthlyChargeDay].Value.ToString()) && (int)currentDataRow["from_monthly_charge_day"] == (int)row.Cells[(int)gridColumns.colToMonthlyChargeDay].Value)
                                    {
                                        // Rule 15, the last: the current starting monthly day is
                                        // another change's target day.
                                        MessageBox.Show("The 'From Monthly Charge Day' (" + currentDataRow["From_monthly_charge_day_description"].ToString() + ") of Rate Change #" + currentDataRow["id"].ToString() + " is equal to the 'To Monthly Charge Day' of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + ".  This conflict may undo the pervious changes of Rate Change #" + row.Cells[(int)gridColumns.colID].Value.ToString() + " Please review these Rate Changes, it may be necessary to delete Rate Change #" + currentDataRow["id"].ToString() + ".", "Conflict Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return pass;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached when the grid has no current row, when no other row shares the process
                // date, or when no such row matched any of the fifteen rules.
                return pass;
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Errors here are shown to the user and do not reach btnSave_Click, which then
                // finishes without an error of its own.
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
            // Reached only after an error was shown, and reports the check as passed.
            return true;
        }

        /// <summary>
        /// Reloads with or without processed changes, then moves the bound controls to the new
        /// current position. With no rows the details are emptied, because no position remains to
        /// bind.
        /// </summary>
        private void chkViewProcessed_CheckedChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "chkViewProcessed_CheckedChanged";
            try
            {
                // No mode check is made, so toggling the box while a row is being added or edited
                // still reloads the data.
                this.RetrieveData(this.chkViewProcessed.Checked);
                this.cmPositionChanged();
                // Example: if the reload returns no rows, for instance because the box was
                // unchecked and every stored change is processed, clearForm blanks the details.
                if(this.dataSet.Tables[0].Rows.Count == 0)
                {
                    this.clearForm();
                }
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// After the base delete the current row may be different, so the Edit button state is
        /// worked out again for it.
        /// </summary>
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnDelete_Click";
            try
            {
                // The base runs the delete through the procedure set in InitForm, which receives
                // only the id.
                base.btnDelete_Click(sender, e);
                // Example: deleting a Pending row so that a Processed row becomes current disables
                // Edit again, provided the mode is back at noneMode.
                this.GridRowChanged();
            }
            catch (TortaraException nE)
            {
                nE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nE);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(Tortara.Framework.Common.Statics.EMPTY_STRING, CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}

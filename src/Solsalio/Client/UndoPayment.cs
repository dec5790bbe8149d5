/*
 * Shows one patient's payments and charges for a single balance type and lets the user undo the
 * selected entry. Display reads the patient id and balance type from its arguments and shows the
 * screen. InitForm then reads preferences, binds the combos and fetches paymentInfo,
 * paymentsCharges and patientInfo through RetrieveData before LoadData and InitGrid bind and shape
 * the grid. The Undo button runs SaveData, which calls ValidateUndo and, for electronic card
 * payments, UndoElectronicPayment, then writes the comment, undo and adjustment records and
 * reloads the grid. isDirty and _validatedByUserID carry state between these steps, and
 * ParentClosing uses isDirty when a PopupDialog host closes.
 */
#region Namespaces
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Common;

using Tortara.Framework.Biometrics;
using Solsalio.Integration;
using Tortara.Framework.Controls;


using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using System.Drawing.Printing;
using Tortara.Framework.ExceptionManagement;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Core.Shared;
using Xceed.Grid;
using System.Data.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Solsalio.Common;
using System.Reflection.Emit;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Microsoft.Data.SqlClient;

#endregion
namespace Solsalio.Client
{
    ///<summary>
    /// UndoPayment Screen
    /// </summary>
    public class UndoPayment : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Taken from the application object in InitForm. It must be set before LoadListsAndCombos
        /// binds the reason and balance type combos from it.
        /// </summary>
        private CodeTable ctCodeTables;
        private Tortara.Framework.Remote.Shared.Enumerators.displayModes displayMode;
        private MainForm _mainForm;
        private PopupDialog popupForm;

        /// <summary>
        /// Declared but not read or written by any method in this class.
        /// </summary>
        private CurrencyManager cm;

        private Tortara.Framework.Remote.Shared.Enumerators.FormModes formMode;

        /// <summary>
        /// Holds the result of payment_undo_retrieve_p. Each RetrieveData call replaces it, and
        /// LoadData binds its first table to the grid.
        /// </summary>
        private DataSet paymentsCharges;
        /// <summary>
        /// Rebuilt by each InitGrid call with one entry per gridColumns member. It is then handed
        /// to Grid.ResizeGridColumns.
        /// </summary>
        protected Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;

        private NGroupBox grpPaymentsandCharges;
        private NGrid grdPaymentsandCharges;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        /// <summary>
        /// Set in InitForm from the AllowCreditPaymentFromPayments preference. SaveData sends a row
        /// to the card processor only while this is true.
        /// </summary>
        public bool UseCreditCardProcessing { get; set; }
        /// <summary>
        /// Each value is used as a position in columnInfo, in the grid's Columns and in a data
        /// row's Cells. Every value must match where its named column sits in the bound table, or
        /// cells are read from the wrong column.
        /// </summary>
        private enum gridColumns
        {
            colId = 0,
            colPatient_id = 1,
            colBalance_type_id = 2,
            colBalance_type = 3,
            colPay_date = 4,
            colAmount = 5,
            colBalance = 6,
            colJournal_type_id = 7,
            colPayment_method_description = 8,
            colEntered_by = 9,
            colBilling_charge_hdr_id = 10,
            colEffective_date = 11,
            colPaymentMethodId = 12
        }

        private NButton btnUndo;
        private NButton btnClose;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Pushed onto each exception's call stack, or passed into each new TortaraException,
        /// together with the method's FUNCTION_NAME.
        /// </summary>
        private string CLASS_NAME = "UndoPayment";
        private NLabel lblNote;
        /// <summary>
        /// Source of the current balance passed to payment_undo_save_p. SaveData picks one of its
        /// three balances by the row's balance type.
        /// </summary>
        private Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo paymentInfo;
        /// <summary>
        /// Only its DisplayID is read, for the patient id label in InitForm.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo patientInfo;
        /// <summary>
        /// Set from the second Display argument or from the balance type combo. RetrieveData passes
        /// it as an int to the retrieve query.
        /// </summary>
        private Tortara.Framework.WebAPI.Accounting.Shared.BalanceTypes balanceType;
        private NGroupBox grpComments;
        private NLabel lblComment;
        private NLabel lblReason;
        private Xceed.Grid.DataRow dataRow1;
        private ColumnManagerRow columnManagerRow2;
        private NGrid nGrid1;
        private NSimpleTextBox txtComment;
        private NStandardCombo cboAdjustmentReason;
        /// <summary>
        /// Once set by SaveData it is never cleared, so every later close of the popup host raises
        /// OnPaymentInfoChanged.
        /// </summary>
        private bool isDirty;
        private NLabel lblRequired;
        private NStandardCombo cboBalanceType;
        private NLabel lblBalanceType;
        /// <summary>
        /// Starts true and is cleared in InitForm after the combos are bound. Until then
        /// cboBalanceType_SelectedValueChanged does nothing, so binding the combos does not trigger
        /// a reload.
        /// </summary>
        private bool boolFormIsLoading = true;
        /// <summary>
        /// Holds the user id returned by the second-user validation dialog. Zero means no
        /// validation was captured, and SaveData records validated as false in that case.
        /// </summary>
        private int _validatedByUserID;
        private NLabel nLabel1;
        private NLabel lblPatientId;
        private NGroupBox nGroupBox1;

        #region Constructor

        ///<summary>
        /// Class default constructor
        ///</summary>
        public UndoPayment()
        {
            // Builds the controls only. No data is loaded until Display calls InitForm.
            InitializeComponent();
        }

        #endregion
        #region Methods and Functions
        #region ISolsalioForm Implementation

        /// <summary>
        /// Releases the resources used by the Control
        /// </summary>
        /// <param name="disposing">Specifies if managed resources should be Released</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer. The base class is disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Displays the UndoPayment Screen
        /// </summary>
        /// <param name="arguments">Accepts an array of strings that specify arguments that the function may need</param>
        public override void Display(params string[] arguments)
        {
            // Every method that catches exceptions keeps its own FUNCTION_NAME so the wrapped
            // exception or call stack names where it failed.
            string FUNCTION_NAME = "Display()";
            try
            {
                if (arguments != null)
                {
                    // An empty first argument keeps the PatientID already set. A non-numeric value
                    // makes Convert.ToInt32 throw, and that exception is wrapped by the generic
                    // catch.
                    if (arguments[0].Length > 0)
                    {
                        this.PatientID = Convert.ToInt32(arguments[0]);
                    }
                    // Both argument slots are indexed, so a non-null array must hold at least two
                    // entries or an IndexOutOfRangeException is wrapped and rethrown. An empty
                    // string leaves the current value unchanged.
                    if (arguments[1].Length > 0)  //balance type - 2-payable (Insurance), 1-receiveable (Patient), 3-deposit
                    {
                        // The integer is cast with no range check, so any number is accepted and
                        // passed on to the retrieve query and the balance type combo.
                        balanceType = (Tortara.Framework.WebAPI.Accounting.Shared.BalanceTypes)Convert.ToInt32(arguments[1]);

                    }

                }
                // The main panel is hidden while loading and shown again in finally, even when
                // loading fails.
                this.pnlMain.Visible = false;
                // The screen is shown before InitForm runs. InitForm reads
                // this.ParentForm.GetType(), so it needs a host form at that point.
                base.Show();
                InitForm();
                // Runs after the data is loaded, so for an inactive, invalid or zero patient the
                // grid still fills but the panel is disabled.
                CheckPatient();
            }
            catch (TortaraException netExp)
            {
                // All catch blocks in this class follow one pattern. A TortaraException gets this
                // class and method pushed onto its CallStack and is rethrown, while a SqlException
                // or any other exception is wrapped in a new TortaraException carrying the same
                // names. Methods called from event handlers rethrow in this way, and the handlers
                // then show the error.
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
            finally
            {
                // Runs on success and on failure, so a failed load never leaves the panel hidden.
                this.pnlMain.Visible = true;
            }

        }

        #region CheckPatient

        /// <summary>
        /// Only disables the panel. This method never enables it again, so a panel disabled here
        /// stays disabled for the life of this screen instance.
        /// </summary>
        private void CheckPatient()
        {
            string FUNCTION_NAME = "CheckPatient";
            try
            {

                // When the patient is inactive, invalid, or zero, the panel is disabled, so no
                // undo can be started.
                if (MainSDIForm.isInactive || MainSDIForm.isInvalid || MainSDIForm.CurrentPatientID == 0)
                {
                    this.pnlMain.Enabled = false;
                }
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }

        #endregion

        /// <summary>
        /// InitForm Function
        /// </summary>
        private void InitForm()
        {
            string FUNCTION_NAME = "InitForm()";
            try
            {
                // Reset on every load so that a second-user id from an earlier validation does not
                // carry into this session's first undo.
                _validatedByUserID = 0;
                // Read once per load. Changing the preference while the screen is open has no
                // effect until the next InitForm.
                this.UseCreditCardProcessing = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AllowCreditPaymentFromPayments");

                // The closing hook is attached only when the screen is hosted in a PopupDialog.
                // Otherwise ParentClosing never runs and OnPaymentInfoChanged is not raised.
                if(this.ParentForm.GetType() == typeof(PopupDialog))
                {
                    // Subscribed on every InitForm call. Calling InitForm twice on the same host
                    // would attach ParentClosing twice.
                    this.ParentForm.Closing += new System.ComponentModel.CancelEventHandler(ParentClosing);
                }

                // Must run before LoadListsAndCombos, which binds both combos from these code
                // tables.
                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
                // The designer marks both the reason combo and the comment box as required. These
                // two lines replace those defaults with the preference values before ValidateUndo
                // checks them.
                this.cboAdjustmentReason.Required = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequirePaymentUndoReason");
                this.txtComment.Required = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequirePaymentUndoComment");

                // Runs while boolFormIsLoading is still true, so the combo's selection events
                // during binding do not reload data.
                LoadListsAndCombos();

                // The flag is cleared before SelectedValue is set. The resulting
                // SelectedValueChanged event therefore runs RetrieveData and LoadData once, and
                // they run again just below.
                boolFormIsLoading = false;

                // Selects the combo entry whose value equals the balance type from Display. If no
                // entry matches, SelectedValue may stay null, and the change handler then skips
                // its reload.
                this.cboBalanceType.SelectedValue = (int)balanceType;

                // Fetches the data for the final balance type. This fills paymentInfo and
                // patientInfo, which are read just below.
                RetrieveData();
                // patientInfo is read only for a positive PatientID.
                if (PatientID > 0)
                {
                    // patientInfo comes from the RetrieveData call above, so it belongs to the
                    // same PatientID.
                    lblPatientId.Text = patientInfo.DisplayID;
                }
                LoadData();

                // Runs after LoadData because it indexes the grid's Columns 0 to 12, which it
                // expects to be present once the table is bound.
                InitGrid();

                // This method formats all the currency columns in the GridControl
                formatCurrencyColumns();
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }

        /// <summary>
        /// Initializes payments and charges Grid.
        /// </summary>
        public void InitGrid()
        {
            // Also declared public, so it can be called again. Each call rebuilds columnInfo and
            // reapplies titles, visibility and formats to the existing grid columns.
            string FUNCTION_NAME = "InitGrid";
            try
            {
                // The array must hold one entry per gridColumns member, which is 13. The loop
                // below indexes the grid's columns by the same positions.
                int numColumns = 13;
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[numColumns];

                // Paired with EndInit at the end, so the grid applies the column changes as one
                // batch. An exception between the two skips EndInit.
                grdPaymentsandCharges.BeginInit();

                // Hidden columns (ids, balance type, journal type, charge header and payment
                // method) get display indexes 7 to 13. Visible columns get 1 to 6: entry date,
                // effective date, amount, balance, description, entered by.
                columnInfo[(int)gridColumns.colId].columnDBName = "id";
                columnInfo[(int)gridColumns.colId].columnDisplayIndex = 7;
                columnInfo[(int)gridColumns.colId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colId].columnLabel = "ID";
                columnInfo[(int)gridColumns.colId].columnVisible = false;


                columnInfo[(int)gridColumns.colPatient_id].columnDBName = "patient_id";
                columnInfo[(int)gridColumns.colPatient_id].columnDisplayIndex = 8;
                columnInfo[(int)gridColumns.colPatient_id].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPatient_id].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPatient_id].columnLabel = "ID";
                columnInfo[(int)gridColumns.colPatient_id].columnVisible = false;

                columnInfo[(int)gridColumns.colBalance_type_id].columnDBName = "balance_type_id";
                columnInfo[(int)gridColumns.colBalance_type_id].columnDisplayIndex = 9;
                columnInfo[(int)gridColumns.colBalance_type_id].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colBalance_type_id].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colBalance_type_id].columnLabel = "Balance Type ID";
                columnInfo[(int)gridColumns.colBalance_type_id].columnVisible = false;

                columnInfo[(int)gridColumns.colBalance_type].columnDBName = "balance_type";
                columnInfo[(int)gridColumns.colBalance_type].columnDisplayIndex = 10;
                columnInfo[(int)gridColumns.colBalance_type].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colBalance_type].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colBalance_type].columnLabel = "Balance Type";
                columnInfo[(int)gridColumns.colBalance_type].columnVisible = false;

                columnInfo[(int)gridColumns.colPay_date].columnDBName = "pay_date";
                columnInfo[(int)gridColumns.colPay_date].columnDisplayIndex = 1;
                columnInfo[(int)gridColumns.colPay_date].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPay_date].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPay_date].columnLabel = "Entry Date";
                // Only this column and the effective date column set parameterType. The loop below
                // applies date formatting only where parameterType equals DateTime.
                columnInfo[(int)gridColumns.colPay_date].parameterType = SqlDbType.DateTime;
                columnInfo[(int)gridColumns.colPay_date].columnVisible = true;

                columnInfo[(int)gridColumns.colAmount].columnDBName = "amount";
                columnInfo[(int)gridColumns.colAmount].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colAmount].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colAmount].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colAmount].columnLabel = "Amount";
                columnInfo[(int)gridColumns.colAmount].columnVisible = true;

                columnInfo[(int)gridColumns.colBalance].columnDBName = "balance";
                columnInfo[(int)gridColumns.colBalance].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colBalance].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colBalance].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colBalance].columnLabel = "Balance";
                columnInfo[(int)gridColumns.colBalance].columnVisible = true;

                columnInfo[(int)gridColumns.colJournal_type_id].columnDBName = "journal_type_id";
                columnInfo[(int)gridColumns.colJournal_type_id].columnDisplayIndex = 11;
                columnInfo[(int)gridColumns.colJournal_type_id].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colJournal_type_id].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colJournal_type_id].columnLabel = "Journal Type ID";
                columnInfo[(int)gridColumns.colJournal_type_id].columnVisible = false;

                columnInfo[(int)gridColumns.colPayment_method_description].columnDBName = "payment_method_description";
                columnInfo[(int)gridColumns.colPayment_method_description].columnDisplayIndex = 5;
                columnInfo[(int)gridColumns.colPayment_method_description].columnDisplayWidth = 0;
                // The description is the only column given a non-zero width percent. Every other
                // column passes 0 for both width and percent to ResizeGridColumns.
                columnInfo[(int)gridColumns.colPayment_method_description].columnDisplayWidthPercent = 100;
                columnInfo[(int)gridColumns.colPayment_method_description].columnLabel = "Description";
                columnInfo[(int)gridColumns.colPayment_method_description].columnVisible = true;

                columnInfo[(int)gridColumns.colEntered_by].columnDBName = "entered_by";
                columnInfo[(int)gridColumns.colEntered_by].columnDisplayIndex = 6;
                columnInfo[(int)gridColumns.colEntered_by].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colEntered_by].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colEntered_by].columnLabel = "Entered By";
                columnInfo[(int)gridColumns.colEntered_by].columnVisible = true;

                // The grid position named for the charge header id is bound to
                // billing_charge_hdr_natural_id. SaveData tests this cell for DBNull and passes it
                // to AllowChange.
                columnInfo[(int)gridColumns.colBilling_charge_hdr_id].columnDBName = "billing_charge_hdr_natural_id";
                columnInfo[(int)gridColumns.colBilling_charge_hdr_id].columnDisplayIndex = 12;
                columnInfo[(int)gridColumns.colBilling_charge_hdr_id].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colBilling_charge_hdr_id].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colBilling_charge_hdr_id].columnLabel = "ChargeHdrId";
                columnInfo[(int)gridColumns.colBilling_charge_hdr_id].columnVisible = false;

                columnInfo[(int)gridColumns.colEffective_date].columnDBName = "effective_date";
                columnInfo[(int)gridColumns.colEffective_date].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colEffective_date].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colEffective_date].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colEffective_date].columnLabel = "Effective Date";
                columnInfo[(int)gridColumns.colEffective_date].parameterType = SqlDbType.DateTime;
                columnInfo[(int)gridColumns.colEffective_date].columnVisible = true;

                columnInfo[(int)gridColumns.colPaymentMethodId].columnDBName = "payment_method_id";
                columnInfo[(int)gridColumns.colPaymentMethodId].columnDisplayIndex = 13;
                columnInfo[(int)gridColumns.colPaymentMethodId].columnDisplayWidth = 0;
                columnInfo[(int)gridColumns.colPaymentMethodId].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colPaymentMethodId].columnLabel = "Payment Method ID";
                columnInfo[(int)gridColumns.colPaymentMethodId].columnVisible = false;

                // Walks positions 0 through 12. The grid must have at least that many columns, or
                // Columns[idx] throws and the error is wrapped.
                for (int idx = 0; idx < columnInfo.Length; idx++)
                {
                    grdPaymentsandCharges.Columns[idx].Visible = columnInfo[idx].columnVisible;
                    grdPaymentsandCharges.Columns[idx].Title = columnInfo[idx].columnLabel;
                    grdPaymentsandCharges.Columns[idx].VisibleIndex = columnInfo[idx].columnDisplayIndex;
                    if (columnInfo[idx].parameterType == SqlDbType.DateTime)
                    {
                        // Date columns use the current culture's date and time patterns with the
                        // "g" general short format.
                        grdPaymentsandCharges.Columns[idx].FormatProvider = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                        grdPaymentsandCharges.Columns[idx].FormatSpecifier = "g";
                    }
                }

                // Effective date overrides the general "g" date-time format with "d", so it shows
                // the date only.
                grdPaymentsandCharges.Columns[(int)gridColumns.colEffective_date].FormatSpecifier = "d";

                // Runs after every column's visibility and index are set, so the resize sees the
                // final layout.
                Grid.ResizeGridColumns(columnInfo, grdPaymentsandCharges);

                grdPaymentsandCharges.EndInit();
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }

        #region formatting

        /// <summary>
        /// Its FUNCTION_NAME is empty, so exceptions from here are tagged with the class name and
        /// an empty method name.
        /// </summary>
        private void formatCurrencyColumns()
        {
            string FUNCTION_NAME = "";
            try
            {
                // Columns 5 and 6 are the amount and balance columns in gridColumns.
                Tortara.Framework.Common.Forms.Grid.SetGridColumnNumberFormat(grdPaymentsandCharges, 5, Tortara.Framework.Remote.Shared.Enumerators.NumberFormats.Currency);
                // The positions are literal numbers rather than gridColumns values. Reordering the
                // enum means updating both of these numbers.
                Tortara.Framework.Common.Forms.Grid.SetGridColumnNumberFormat(grdPaymentsandCharges, 6, Tortara.Framework.Remote.Shared.Enumerators.NumberFormats.Currency);
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }
        #endregion
        /// <summary>
        /// This function retrieves the payment info, the payments and charges and the patient info for the current patient.
        /// </summary>
        private void RetrieveData()
        {
            string FUNCTION_NAME = "RetrieveData()";
            try
            {
                // Each service call blocks the UI thread on Task.Run(...).Result. A failure
                // surfaces as an AggregateException, which falls to the generic Exception branch
                // and is wrapped. The three calls run in sequence, so paymentInfo, paymentsCharges
                // and patientInfo all reflect the same moment, just before the grid is rebound.
                paymentInfo = Task.Run(() => PaymentInfoServiceWrapper.GetPaymentInfo(MainSDIForm.Server, this.PatientID)).Result;
                // The payments query is keyed on MainSDIForm.CurrentPatientID, while paymentInfo
                // and patientInfo use this.PatientID. Both must name the same patient, or the
                // balances used in SaveData will not match the rows shown.
                paymentsCharges = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("payment_undo_retrieve_p", false, MainSDIForm.CurrentPatientID, (int)balanceType)).Result;
                // Fetched last and only read in InitForm, where its DisplayID fills the patient id
                // label.
                patientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, this.PatientID)).Result;

            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }

        /// <summary>
        /// This function undoes the selected payment/charge and records the comment and adjustment.
        /// </summary>
        private void SaveData()
        {
            string FUNCTION_NAME = "SaveData()";
            try
            {

                // isDirty is set before validation and stays set even when the user cancels.
                // ParentClosing will then raise OnPaymentInfoChanged whenever an undo was
                // attempted at all.
                isDirty = true;
                // Counted once before the loop. The grid is not rebound inside the loop, so the
                // count stays valid.
                int rows = grdPaymentsandCharges.DataRows.Count;
                // Ends as the last selected row found by the loop. The grid's single-row selection
                // mode leaves at most one candidate.
                Xceed.Grid.DataRow drDoses = null;
                // Starts true so that rows which never reach the processor still continue to the
                // database writes.
                bool voidProcessSuccessful = true;
                string strMessage = "Payment/Charge has been removed";

                // A false result from ValidateUndo (missing fields, a No answer, or failed
                // second-user validation) skips all writes and the reload.
                if (ValidateUndo())
                {
                    //look for the record to undo
                    for (int i = 0; i < rows; i++)
                    {
                        // IsSelected is checked rather than CurrentRow. A row that has focus but
                        // is not selected is therefore never undone.
                        if (grdPaymentsandCharges.DataRows[i].IsSelected)
                        {
                            drDoses = grdPaymentsandCharges.DataRows[i];
                        }
                    }

                    // With no selected row, nothing is written, no message is shown and the grid
                    // is not reloaded.
                    if (drDoses != null)
                    {
                        double currentBalance = 0;
                        // The balance passed to the save procedure is chosen by the row's
                        // balance_type_id. A value of 1 reads the patient balance and 2 reads the
                        // insurance balance. Any other value, including 3, falls through to the
                        // deposit balance.
                        if (Convert.ToInt32(drDoses.Cells[(int)gridColumns.colBalance_type_id].Value) == 1)
                        {
                            // For example, a row with balance_type_id 1 sends
                            // paymentInfo.current_balance as the current balance, whatever the
                            // combo's balance type is.
                            currentBalance = paymentInfo.current_balance;
                        }
                        else
                        {
                            if (Convert.ToInt32(drDoses.Cells[(int)gridColumns.colBalance_type_id].Value) == 2)
                            {
                                currentBalance = paymentInfo.current_ins_balance;
                            }
                            else
                            {
                                currentBalance = paymentInfo.current_deposit_balance;
                            }
                        }
                        // The amount cell may hold formatted currency text, so it is parsed
                        // through RemoveCurrencyFormating rather than converted directly.
                        // According to the screen note, values in parentheses are credits.
                        double amountToUndo = Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(drDoses.Cells[(int)gridColumns.colAmount].Value.ToString());

                        // A row with no charge header skips the AllowChange check entirely. Only
                        // rows tied to a charge header are tested, using that header id and the
                        // current time. If the check fails, nothing is written, but the grid is
                        // still cleared and reloaded below.
                        if (drDoses.Cells[(int)gridColumns.colBilling_charge_hdr_id].Value == DBNull.Value 
                            || MainSDIForm.AllowChange(0, 0, 0, 0, 0, Convert.ToInt32(drDoses.Cells[(int)gridColumns.colBilling_charge_hdr_id].Value), DateTime.Now, 1, true, false))
                        {

                            string commentText;
                            // The comment is built as the reason text plus the typed comment,
                            // joined by " - " only when both are present. For example, reason
                            // "Entered in error" with comment "dup" gives "Entered in error -
                            // dup". Index 0 is excluded in the first test, so a bare first combo
                            // entry with no comment yields an empty string.
                            if (cboAdjustmentReason.SelectedIndex > 0 || this.txtComment.Text.Length > 0)
                            {
                                // The reason text is taken from the combo's displayed text, not
                                // from its value. The value is read separately for the adjustment
                                // record.
                                commentText = cboAdjustmentReason.Text;
                                if ((txtComment.Text.Length > 0) && (cboAdjustmentReason.Text.Trim().Length > 0))
                                {
                                    commentText = commentText + " - ";
                                }
                                commentText += txtComment.Text;
                            }
                            else
                            {
                                // Neither a reason past the first entry nor any comment text was
                                // given, so the comment record is written with empty text.
                                commentText = "";
                            }

                            //if journal type is paycc void journal with provider
                            if (this.UseCreditCardProcessing)
                            {
                                
                                // Journal type 31 is the only type sent to the card processor, and
                                // only when its payment method is flagged Electronic.
                                // Non-electronic payments of that type leave voidProcessSuccessful
                                // at its initial true. All of this is skipped when
                                // UseCreditCardProcessing is off.
                                if (Convert.ToInt32(drDoses.Cells[(int)gridColumns.colJournal_type_id].Value) == 31)
                                {
                                    // The row's id is used as the journal id for the processor
                                    // lookup. SaveData later sends the same id to the undo and
                                    // adjustment procedures.
                                    int journalId = Convert.ToInt32(drDoses.Cells[(int)gridColumns.colId].Value);
                                    int paymentMethodId = Convert.ToInt32(drDoses.Cells[(int)gridColumns.colPaymentMethodId].Value);
                                    // Looks up the payment method by the row's payment method id.
                                    // Only its Electronic flag decides whether the processor is
                                    // contacted.
                                    if (Task.Run(() => CreditCardPaymentProcessingServiceWrapper.GetPaymentMethodById(MainSDIForm.Server, paymentMethodId)).Result.Electronic)
                                    {
                                        // If the processor step fails or is declined,
                                        // voidProcessSuccessful becomes false. In that case no
                                        // comment, undo or adjustment record is written, so the
                                        // ledger never shows an undo that the processor did not
                                        // accept.
                                        voidProcessSuccessful = UndoElectronicPayment(journalId);
                                    }
                                }
                                else
                                {
                                    voidProcessSuccessful = true;
                                }
                            }

                            if (voidProcessSuccessful)
                            {
                                //Insert comments
                                NetSqlParameterCollection netSqlParameterCollection = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_insert_comment_p", 10, MainSDIForm.CurrentPatientID, commentText, ((App)MainSDIForm.appObject).UserID, DateTime.Now, 0, ((App)MainSDIForm.appObject).UserID)).Result;
                                // The returned parameters must contain @comment_id. A missing or
                                // null value makes this conversion throw before any undo is
                                // written.
                                int commentId = Convert.ToInt32(netSqlParameterCollection["@comment_id"].Value);

                                // The id, balance type id and journal type id are sent to the save
                                // procedure as strings taken from the row's cells.
                                string id = drDoses.Cells[(int)gridColumns.colId].Value.ToString();
                                string balanceTypeId = drDoses.Cells[(int)gridColumns.colBalance_type_id].Value.ToString();
                                string journalTypeId = drDoses.Cells[(int)gridColumns.colJournal_type_id].Value.ToString();

                                // The returned DataSet is not read. The using block only disposes
                                // it once the call completes.
                                using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("payment_undo_save_p", false, id, ((App)MainSDIForm.appObject).SiteID, MainSDIForm.CurrentPatientID, balanceTypeId, journalTypeId, currentBalance, amountToUndo, ((App)MainSDIForm.appObject).UserID.ToString(), commentId)).Result)
                                {
                                }
                                // Validation is recorded as true only when a second user's id was
                                // captured in ValidateUndo. _validatedByUserID is reset to 0 in
                                // InitForm, but it is not cleared between undos.
                                bool validated = (_validatedByUserID > 0);
                                // SelectedValue is null when no reason is chosen. Convert.ToInt32
                                // on a null object returns 0, so the adjustment record then
                                // carries reason id 0.
                                int adjustmentReasonId = Convert.ToInt32(cboAdjustmentReason.SelectedValue);

                                // The adjustment record uses the same row id and comment id as the
                                // undo, and includes the validated flag and validating user from
                                // ValidateUndo.
                                using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("adjustment_journal_insert_p", false, 1, MainSDIForm.CurrentPatientID, id, 0, adjustmentReasonId, commentId, ((App)MainSDIForm.appObject).UserID.ToString(), validated, _validatedByUserID, 0)).Result)
                                {
                                }
                                // Shown only after all three writes return without an exception.
                                MessageBox.Show(strMessage + ".", "Undo Payment/Charge");

                            }
                            else
                            {
                                // Reached when the processor step returned false, whether from a
                                // declined void or refund, a No answer, or a lookup failure.
                                MessageBox.Show("Payment/Charge has not been removed.", "Undo Payment/Charge");

                            }
                        }
                        // The grid is cleared and reloaded after every attempt, whether it
                        // succeeded, was refused by the processor, or was blocked by AllowChange.
                        // This keeps the balances and rows in step with the server.
                        grdPaymentsandCharges.DataRows.Clear();
                        RetrieveData();
                        LoadData();
                    }
                }
                else
                {
                    // Shown when ValidateUndo returns false, including after the user answers No
                    // to a confirmation.
                    MessageBox.Show("Payment/Charge has NOT been removed.", "Undo Payment/Charge");

                }
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }

        /// <summary>
        /// Returns true only when the processor accepts a void or refund. The catch shows any
        /// exception's full text and returns false, so a lookup or processor failure blocks the
        /// undo instead of propagating.
        /// </summary>
        private bool UndoElectronicPayment(int journalId)
        {
            try
            {
                bool successful = false;
                Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Transaction trans = new Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Transaction();

                // If the returned Transaction is null, reading transStatus below throws. The catch
                // then turns that into a false result.
                trans = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.GetTransactionByJournalID(MainSDIForm.Server, journalId)).Result.Transaction;

                // Pending transactions are voided and settled ones are refunded. Any other status
                // is refused and returns false, so the undo is not recorded.
                switch (trans.transStatus)
                {
                    case Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.TransactionStatus.authorizedPendingCapture:
                    case Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.TransactionStatus.capturedPendingSettlement:
                        successful = voidTransaction(trans);
                        break;
                    case Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.TransactionStatus.settledSuccessfully:
                        successful = refundTransaction(trans, journalId);
                        break;
                    default:
                        // Statuses other than the three listed, such as a transaction already
                        // voided or refunded, reach this branch.
                        System.Windows.Forms.MessageBox.Show("This transaction cannot be undone with the provider at this time.", "Error");
                        successful = false;
                        break;
                }

                return successful;
            }
            catch (Exception exc)
            {
                System.Windows.Forms.MessageBox.Show(exc.ToString());
                return false;
            }
        }

        #region Validate Undo

        private bool ValidateUndo()
        {
            string FUNCTION_NAME = "ValidateUndo";
            try
            {
                // SelectedRows[0] assumes a row is selected. btnUndo_Click only checks CurrentRow,
                // so if no row is selected this index throws and is wrapped by the catch.
                Xceed.Grid.DataRow drDoses = (Xceed.Grid.DataRow)grdPaymentsandCharges.SelectedRows[0];
                // Stays false when every required field in the comments group is filled.
                bool req = false;
                // Required labels are restored before ResetLabel marks empty required fields in
                // Firebrick. Without the restore, markings from an earlier failed attempt would
                // persist. Which fields are required follows the RequirePaymentUndoReason and
                // RequirePaymentUndoComment preferences set in InitForm.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(grpComments, System.Drawing.Color.Empty);

                // Hidden first so the marker shows only when this attempt finds a missing field.
                this.lblRequired.Visible = false;
                req = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(grpComments, System.Drawing.Color.Firebrick);
                this.lblRequired.Visible = req;

                if (req)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                    return false;
                }


                double selectedAmount = Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(drDoses.Cells[(int)gridColumns.colAmount].Value.ToString());
                // The question names the row's description and its amount re-formatted as
                // currency. For example, an amount of 25 gives "... for the amount of '$25.00'
                // ...", with the exact format set by FormatCurrencyString.
                String msg = "You are about to void a '" + drDoses.Cells[(int)gridColumns.colPayment_method_description].Value.ToString() + "' transaction for the amount of '" + Tortara.Framework.Common.CommonMethods.FormatCurrencyString(Convert.ToDouble(drDoses.Cells[(int)gridColumns.colAmount].Value)) + "'.  Do you want to do this?";
                // Answering No returns false, and SaveData then shows its "has NOT been removed"
                // message.
                if (MessageBox.Show(msg, "Undo Transaction?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }

                // Only the calendar date of pay_date is compared, so an entry from earlier today
                // does not trigger the past-entry prompt.
                if (Convert.ToDateTime(drDoses.Cells[(int)gridColumns.colPay_date].Value).Date < DateTime.Now.Date)
                {
                    if (MessageBox.Show("Payment/Charge is in the past. Are you sure you want to undo?", "Undo Dose?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }

                // When the preference is on, the undo proceeds only if the dialog returns OK and
                // the result is Approved. The validating user's id is stored even when approval
                // fails, but the false return stops the save.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireValidationForPaymentUndo"))
                {
                    // The dialog gets the current user, the sensitive-transaction category, the
                    // server, the application object and the row's id as a 64-bit value. It is
                    // disposed when the block ends.
                    using (Solsalio.Common.Forms.BaseValidationForm validateForm = new Solsalio.Common.Forms.BaseValidationForm("Validate Undo Payment/Charge", false, ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).UserDisplayID, (int)Tortara.Framework.Remote.Shared.Enumerators.ValidationCategories.SensitiveTransaction, "A second user must validate this undo payment/charge transaction.", MainSDIForm.Server, (App)MainSDIForm.appObject, 7, Convert.ToInt64(drDoses.Cells[(int)gridColumns.colId].Value)))
                    {
                        DialogResult result = validateForm.ShowDialog();
                        Tortara.Framework.Remote.Shared.Enumerators.ValidationResults val = validateForm.validationResult;
                        // Recorded before the result is checked. SaveData treats any id above 0 as
                        // proof of validation.
                        _validatedByUserID = validateForm.ValidatedUserID;

                        if (result != DialogResult.OK || val != Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Approved)
                        {
                            return false;
                        }
                    }
                }

                // Reached only after every required field is filled, both confirmations are
                // accepted and, when required, the second user approves.
                return true;
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }

        #endregion
        /// <summary>
        /// The LoadData Function
        /// </summary>
        public void LoadData()
        {
            // Called from InitForm, from SaveData after a save and from the balance type change
            // handler, each time just after RetrieveData.
            string FUNCTION_NAME = "LoadData";
            try
            {
                // The query must return at least one table. An empty table simply shows an empty
                // grid.
                int intRowCount = this.paymentsCharges.Tables[0].Rows.Count;
                // Rebinding replaces every row in the grid. This is how the grid picks up the
                // balances changed by an undo.
                grdPaymentsandCharges.DataSource = this.paymentsCharges.Tables[0];
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.grpPaymentsandCharges = new Tortara.Framework.Controls.NGroupBox();
            this.grdPaymentsandCharges = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.btnUndo = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.lblNote = new Tortara.Framework.Controls.NLabel();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.grpComments = new Tortara.Framework.Controls.NGroupBox();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.cboAdjustmentReason = new Tortara.Framework.Controls.NStandardCombo();
            this.lblReason = new Tortara.Framework.Controls.NLabel();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblComment = new Tortara.Framework.Controls.NLabel();
            this.nGrid1 = new Tortara.Framework.Controls.NGrid();
            this.cboBalanceType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBalanceType = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblPatientId = new Tortara.Framework.Controls.NLabel();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.pnlMain.SuspendLayout();
            this.grpPaymentsandCharges.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPaymentsandCharges)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.grpComments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nGrid1)).BeginInit();
            this.nGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.nGroupBox1);
            this.pnlMain.Controls.Add(this.grpComments);
            this.pnlMain.Controls.Add(this.lblNote);
            this.pnlMain.Controls.Add(this.btnClose);
            this.pnlMain.Controls.Add(this.btnUndo);
            this.pnlMain.Controls.Add(this.grpPaymentsandCharges);
            // 
            // grpPaymentsandCharges
            // 
            this.grpPaymentsandCharges.AssociatedLabel = null;
            this.grpPaymentsandCharges.CanGrowHorizontally = false;
            this.grpPaymentsandCharges.CanGrowVertically = false;
            this.grpPaymentsandCharges.Controls.Add(this.grdPaymentsandCharges);
            this.grpPaymentsandCharges.FixedHeight = 0D;
            this.grpPaymentsandCharges.FixedWidth = 0D;
            this.grpPaymentsandCharges.HeightFactor = 1D;
            this.grpPaymentsandCharges.Location = new System.Drawing.Point(21, 74);
            this.grpPaymentsandCharges.Name = "grpPaymentsandCharges";
            this.grpPaymentsandCharges.Required = false;
            this.grpPaymentsandCharges.Size = new System.Drawing.Size(744, 288);
            this.grpPaymentsandCharges.TabIndex = 0;
            this.grpPaymentsandCharges.TabStop = false;
            this.grpPaymentsandCharges.Text = "Payments and Charges";
            this.grpPaymentsandCharges.WidthFactor = 1D;
            // 
            // grdPaymentsandCharges
            // 
            this.grdPaymentsandCharges.AllowCellNavigation = false;
            this.grdPaymentsandCharges.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdPaymentsandCharges.DataRowTemplate = this.dataRowTemplate1;
            this.grdPaymentsandCharges.FixedColumnSplitter.Visible = false;
            this.grdPaymentsandCharges.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdPaymentsandCharges.Location = new System.Drawing.Point(8, 16);
            this.grdPaymentsandCharges.Name = "grdPaymentsandCharges";
            this.grdPaymentsandCharges.ReadOnly = true;
            this.grdPaymentsandCharges.RowSelectorPane.Visible = false;
            this.grdPaymentsandCharges.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdPaymentsandCharges.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdPaymentsandCharges.Size = new System.Drawing.Size(728, 266);
            this.grdPaymentsandCharges.TabIndex = 0;
            this.grdPaymentsandCharges.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // btnUndo
            // 
            this.btnUndo.AssociatedLabel = null;
            this.btnUndo.AssociatedMenuName = null;
            this.btnUndo.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Standard;
            this.btnUndo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnUndo.Location = new System.Drawing.Point(609, 464);
            this.btnUndo.Name = "btnUndo";
            this.btnUndo.Required = false;
            this.btnUndo.Size = new System.Drawing.Size(75, 23);
            this.btnUndo.TabIndex = 4;
            this.btnUndo.Text = "&Undo";
            this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(690, 464);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNote.AssociatedLabel = null;
            this.lblNote.AutoSize = true;
            this.lblNote.IsDataLabel = false;
            this.lblNote.Location = new System.Drawing.Point(18, 469);
            this.lblNote.Name = "lblNote";
            this.lblNote.Required = false;
            this.lblNote.Size = new System.Drawing.Size(212, 13);
            this.lblNote.TabIndex = 6;
            this.lblNote.Text = "Note : Values in () are credits to the Patient.";
            // 
            // grpComments
            // 
            this.grpComments.AssociatedLabel = null;
            this.grpComments.CanGrowHorizontally = false;
            this.grpComments.CanGrowVertically = false;
            this.grpComments.Controls.Add(this.lblRequired);
            this.grpComments.Controls.Add(this.cboAdjustmentReason);
            this.grpComments.Controls.Add(this.txtComment);
            this.grpComments.Controls.Add(this.lblComment);
            this.grpComments.Controls.Add(this.lblReason);
            this.grpComments.FixedHeight = 0D;
            this.grpComments.FixedWidth = 0D;
            this.grpComments.HeightFactor = 1D;
            this.grpComments.Location = new System.Drawing.Point(21, 368);
            this.grpComments.Name = "grpComments";
            this.grpComments.Required = false;
            this.grpComments.Size = new System.Drawing.Size(744, 90);
            this.grpComments.TabIndex = 1;
            this.grpComments.TabStop = false;
            this.grpComments.Text = "Comments";
            this.grpComments.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(17, 71);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(64, 13);
            this.lblRequired.TabIndex = 9;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // cboAdjustmentReason
            // 
            this.cboAdjustmentReason.AssociatedLabel = this.lblReason;
            this.cboAdjustmentReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAdjustmentReason.FormattingEnabled = true;
            this.cboAdjustmentReason.IsDirty = false;
            this.cboAdjustmentReason.Location = new System.Drawing.Point(147, 17);
            this.cboAdjustmentReason.Name = "cboAdjustmentReason";
            this.cboAdjustmentReason.Required = true;
            this.cboAdjustmentReason.Size = new System.Drawing.Size(589, 21);
            this.cboAdjustmentReason.TabIndex = 2;
            // 
            // lblReason
            // 
            this.lblReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblReason.AssociatedLabel = null;
            this.lblReason.AutoSize = true;
            this.lblReason.IsDataLabel = false;
            this.lblReason.Location = new System.Drawing.Point(17, 20);
            this.lblReason.Name = "lblReason";
            this.lblReason.Required = false;
            this.lblReason.Size = new System.Drawing.Size(117, 13);
            this.lblReason.TabIndex = 7;
            this.lblReason.Text = "Reason for Adjustment:";
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.AssociatedLabel = this.lblComment;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new System.Drawing.Point(147, 43);
            this.txtComment.MaxLength = 2000;
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = true;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(589, 41);
            this.txtComment.TabIndex = 3;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Standard;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // lblComment
            // 
            this.lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComment.AssociatedLabel = null;
            this.lblComment.AutoSize = true;
            this.lblComment.IsDataLabel = false;
            this.lblComment.Location = new System.Drawing.Point(17, 43);
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(108, 13);
            this.lblComment.TabIndex = 8;
            this.lblComment.Text = "Additional Comments:";
            // 
            // nGrid1
            // 
            this.nGrid1.AllowCellNavigation = false;
            this.nGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nGrid1.DataRowTemplate = this.dataRow1;
            this.nGrid1.FixedColumnSplitter.Visible = false;
            this.nGrid1.Location = new System.Drawing.Point(8, 16);
            this.nGrid1.Name = "nGrid1";
            this.nGrid1.ReadOnly = true;
            this.nGrid1.RowSelectorPane.Visible = false;
            this.nGrid1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.nGrid1.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nGrid1.Size = new System.Drawing.Size(728, 322);
            this.nGrid1.TabIndex = 0;
            this.nGrid1.UIStyle = Xceed.UI.UIStyle.Office2007;
            // 
            // cboBalanceType
            // 
            this.cboBalanceType.AssociatedLabel = null;
            this.cboBalanceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBalanceType.IsDirty = false;
            this.cboBalanceType.Location = new System.Drawing.Point(96, 33);
            this.cboBalanceType.Name = "cboBalanceType";
            this.cboBalanceType.Required = false;
            this.cboBalanceType.Size = new System.Drawing.Size(121, 21);
            this.cboBalanceType.TabIndex = 7;
            this.cboBalanceType.SelectedValueChanged += new System.EventHandler(this.cboBalanceType_SelectedValueChanged);
            // 
            // lblBalanceType
            // 
            this.lblBalanceType.AssociatedLabel = null;
            this.lblBalanceType.IsDataLabel = false;
            this.lblBalanceType.Location = new System.Drawing.Point(6, 36);
            this.lblBalanceType.Name = "lblBalanceType";
            this.lblBalanceType.Required = false;
            this.lblBalanceType.Size = new System.Drawing.Size(84, 13);
            this.lblBalanceType.TabIndex = 8;
            this.lblBalanceType.Text = "Balance Type:";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(6, 16);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(57, 13);
            this.nLabel1.TabIndex = 9;
            this.nLabel1.Text = "Patient ID:";
            // 
            // lblPatientId
            // 
            this.lblPatientId.AssociatedLabel = null;
            this.lblPatientId.AutoSize = true;
            this.lblPatientId.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblPatientId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPatientId.IsDataLabel = false;
            this.lblPatientId.Location = new System.Drawing.Point(93, 16);
            this.lblPatientId.Name = "lblPatientId";
            this.lblPatientId.Required = false;
            this.lblPatientId.Size = new System.Drawing.Size(13, 13);
            this.lblPatientId.TabIndex = 41;
            this.lblPatientId.Text = "  ";
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.lblBalanceType);
            this.nGroupBox1.Controls.Add(this.lblPatientId);
            this.nGroupBox1.Controls.Add(this.cboBalanceType);
            this.nGroupBox1.Controls.Add(this.nLabel1);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(21, 8);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(744, 60);
            this.nGroupBox1.TabIndex = 42;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Search Criteria:";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // UndoPayment
            // 
            this.Name = "UndoPayment";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.grpPaymentsandCharges.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdPaymentsandCharges)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.grpComments.ResumeLayout(false);
            this.grpComments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nGrid1)).EndInit();
            this.nGroupBox1.ResumeLayout(false);
            this.nGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        #region Event Handlers

        /// <summary>
        /// Unlike the private helpers, this handler does not rethrow. Each catch shows the error
        /// through Error.Show, so a failed undo leaves the screen open.
        /// </summary>
        private void btnUndo_Click(object sender, System.EventArgs e)
        {
            string FUNCTION_NAME = "btnUndo_Click";
            try
            {
                // This checks only CurrentRow. ValidateUndo separately requires a selected row.
                if (grdPaymentsandCharges.CurrentRow != null)
                {
                    // SaveData carries out the full undo: validation, an optional processor void
                    // or refund, the three writes and the reload.
                    SaveData();
                }
                else
                {
                    // Shown when the grid has no current row, for example when the retrieve query
                    // returned no rows.
                    MessageBox.Show("No row selected. Please select a row if available.");
                }
            }
            catch (TortaraException netExp)
            {
                // The handler's own name is pushed before showing, so the displayed call stack
                // ends at the button click.
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Tortara.Framework.Common.Error.Show(netExp);
            }
            catch (SqlException SqlExp)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp));
            }
            catch (Exception exp)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp));
            }

        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            string FUNCTION_NAME = "btnClose_Click";
            try
            {
                // Closes the host form. When that host is a PopupDialog, its Closing event runs
                // ParentClosing first.
                base.ParentForm.Close();
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Tortara.Framework.Common.Error.Show(netExp);
            }
            catch (SqlException SqlExp)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp));
            }
            catch (Exception exp)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp));
            }

        }

        /// <summary>
        /// Attached only for PopupDialog hosts. It never sets e.Cancel, so the close always
        /// proceeds.
        /// </summary>
        void ParentClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string FUNCTION_NAME = "ParentClosing";
            try
            {
                //perform dirty check
                if (isDirty)
                {
                    // The main form is told to refresh payment info only after an undo was
                    // attempted on this screen.
                    this.MainSDIForm.OnPaymentInfoChanged();
                }
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Tortara.Framework.Common.Error.Show(netExp);
            }
            catch (SqlException SqlExp)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp));
            }
            catch (Exception exp)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp));
            }

        }
        #endregion



        #region Other Functions

        /// <summary>
        /// LoadListsAndCombos function
        /// </summary>
        private void LoadListsAndCombos()
        {
            // Called once from InitForm, after ctCodeTables is set and while boolFormIsLoading is
            // still true.
            string FUNCTION_NAME = "LoadListsAndCombos()";
            try
            {

                // When no reason is required, the last argument is true, allowing an empty choice
                // in the combo.
                CodeTableExtensions.BindComboBox(ctCodeTables, new CodeTableItemCollection(), cboAdjustmentReason, 147, !((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequirePaymentUndoReason"));
                // Bound without the extra argument that the reason combo receives.
                CodeTableExtensions.BindComboBox(ctCodeTables, new CodeTableItemCollection(), cboBalanceType, 3);

                // The reason combo starts with nothing selected, so a required reason must be
                // chosen explicitly. The balance type combo defaults to its first entry until
                // InitForm sets it.
                cboAdjustmentReason.SelectedIndex = -1;
                // Setting index 0 raises the change event, but boolFormIsLoading is still true, so
                // no data is fetched here.
                cboBalanceType.SelectedIndex = 0;
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }





        /// <summary>
        /// Has no catch of its own. A failure in either processor call propagates to
        /// UndoElectronicPayment, which shows it and returns false.
        /// </summary>
        private bool voidTransaction(Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Transaction transaction)
        {
            bool successful = true;

            // Answering No returns false without contacting the processor, so SaveData writes
            // nothing.
            if (System.Windows.Forms.MessageBox.Show("This electronic payment is still pending with the processing service. This will VOID the pending electronic payment. Proceed?", "Void Electronic Payment?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                var returnedTransResult = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.VoidTransaction(MainSDIForm.Server, transaction)).Result;
                // A non-empty ErrorCode means the processor declined or failed the void: the
                // transaction is left as it is and false is returned, so no undo is recorded.
                // Otherwise the transaction is marked Void locally and saved.
                successful = string.IsNullOrEmpty(returnedTransResult.ErrorCode);
                if (successful)
                {
                    // Marked Void locally only after the processor accepted the void. The update's
                    // result is not read, and the return value depends only on the void result.
                    transaction.Void = true;
                    var updatedTransResult = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.UpdateTransaction(MainSDIForm.Server, transaction)).Result;
                }
            }
            else
            {
                successful = false;
            }

            return successful;
        }

        /// <summary>
        /// Called for settled transactions. Its failures are wrapped as TortaraException and
        /// rethrown to UndoElectronicPayment, whose catch shows them and returns false.
        /// </summary>
        private bool refundTransaction(Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Transaction transaction, int balanceJournalId)
        {
            string FUNCTION_NAME = "refundTransaction";

            try
            {
                bool successful = true;
                // The refund path shows the same prompt as the void path. Declining returns false,
                // which blocks the undo record.
                if (System.Windows.Forms.MessageBox.Show("This electronic payment is still pending with the processing service. This will VOID the pending electronic payment. Proceed?", "Void Electronic Payment?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Sends a refund, not a void, for the settled transaction, even though the
                    // prompt above speaks of voiding a pending payment.
                    var returnedTransResult = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.RefundTransaction(MainSDIForm.Server, transaction)).Result;
                    // A declined or failed refund (a non-empty ErrorCode) returns false, as on the
                    // void path.
                    successful = string.IsNullOrEmpty(returnedTransResult.ErrorCode);
                    if (successful)
                    {
                        // A successful refund is stored with the same Void flag that the void path
                        // sets.
                        transaction.Void = true;
                        var updatedTransResult = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.UpdateTransaction(MainSDIForm.Server, transaction)).Result;
                    }
                }
                else
                {
                    successful = false;
                }

                return successful;
            }

            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw netExp;
            }
            catch (SqlException SqlExp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp);
            }
        }

        /// <summary>
        /// Prefixes the given text with a fixed sentence about the lost processing connection and
        /// shows it in an error box.
        /// </summary>
        private void ShowEPConnectionError(String msg)
        {
            String m = "There is no connection to the credit card processing service. " + msg;
            MessageBox.Show(m, "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        /// <summary>
        /// Re-fetches and rebinds the grid for the newly chosen balance type. SaveData's reload
        /// then uses this type as well.
        /// </summary>
        private void cboBalanceType_SelectedValueChanged(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "cboBalanceType_SelectedValueChanged()";
            try
            {
                // Changes made while the form is loading are ignored. Reloading waits until
                // InitForm has bound the lists.
                if (!boolFormIsLoading)
                {
                    // The wait cursor is reset to the default in finally, whether the reload
                    // succeeds or fails.
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    // A null SelectedValue, such as when the combo is being rebound, skips the
                    // reload.
                    if (cboBalanceType.SelectedValue != null)
                    {
                        // The combo value must be a boxed int, or this unboxing cast throws, and
                        // the catch shows the error.
                        balanceType = (Tortara.Framework.WebAPI.Accounting.Shared.BalanceTypes)(int)cboBalanceType.SelectedValue;
                        RetrieveData();
                        LoadData();
                    }
                }
            }
            catch (TortaraException netExp)
            {
                netExp.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Tortara.Framework.Common.Error.Show(netExp);
            }
            catch (SqlException SqlExp)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, SqlExp));
            }
            catch (Exception exp)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, exp));
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
    }
    #endregion
}

/*
 * Lets a user build, view, save, delete and print a payment contract for the patient in PatientID.
 * Display runs InitGrid and then InitForm. InitForm fetches the balance, the active contract items
 * and the consequence through service wrappers, and LoadGrid copies those items into the grid. New
 * rows come either from GenerateContractItems, which turns a balance, a payment, an interval in
 * days and a stop balance into a dated schedule, or from AddContractItem, which adds one dated
 * payment at a time. SaveData sends the rows as one delimited string. The flags _generatedOrAdded,
 * _saved, _showingAll and isDirty are shared state: SetButtonState reads the first three to decide
 * which buttons are enabled, and CancelClosePrompt reads isDirty to decide whether closing needs a
 * prompt.
 */
namespace Solsalio.Client
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Data.SqlClient;
    using System.Threading.Tasks;

    using System.Windows.Forms;
    using Tortara.Framework.Biometrics;
    
    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.Controls;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Forms;
    using Tortara.Framework.Scanning;
    using Tortara.Framework.WPF;

    using Solsalio.Common;
    using Janus.Windows.Common;
    using Xceed.Grid;
    using PureComponents.NicePanel;

public partial class FinancialContract : MethCenteredSDIChildDoc, ISolsalioForm
{
		#region...VARIABLES...
        
    /// <summary>
    /// Set to true once the user has generated or added rows in this session. SetButtonState uses
    /// it to tell rows created here, which can still be edited and saved, from rows loaded from the
    /// server, which are read-only. RefreshScreen resets it to false.
    /// </summary>
    private bool _generatedOrAdded = false;
    /// <summary>
    /// Mirrors chkShowAll. While it is true, SetButtonState turns off every action button and
    /// leaves only the checkbox usable, because the grid then holds past items as well as active
    /// ones.
    /// </summary>
    private bool _showingAll = false;
    /// <summary>
    /// Set to true after a successful save. While rows created on this form are in the grid, it
    /// keeps Add, Save and Delete disabled. It is cleared on Delete All, when the last row is
    /// deleted, and on refresh.
    /// </summary>
    private bool _saved = false;
    /// <summary>
    /// Assigned in InitForm from the application object. LoadListsAndCombos binds the consequences
    /// combo through it, so the assignment has to come first.
    /// </summary>
    private Tortara.Framework.Common.CodeTable ctCodeTables;
    /// <summary>
    /// The class label that every catch block passes along with the method name when it records or
    /// wraps an exception.
    /// </summary>
    private const string CLASS_NAME = "Financial Contract";
    /// <summary>
    /// The contract last returned by RetrieveActiveData or RetrieveAllData. LoadGrid reads its
    /// contract_items data set, and both retrieval methods copy its Consequences value into the
    /// combo.
    /// </summary>
    private Tortara.Framework.WebAPI.Accounting.Shared.FinancialContract financialContract;

    private Xceed.Grid.ColumnManagerRow columnManagerRow1;
    private Xceed.Grid.DataRow dataRowTemplate1;
        
    private Tortara.Framework.Controls.NGroupBox grpAuto;
    private Tortara.Framework.Controls.NLabel lblCurrentBalance;
    private Tortara.Framework.Controls.NLabel lblIndividualPaymentAmounts;
    private Tortara.Framework.Controls.NLabel lblPaymentDue;
    private Tortara.Framework.Controls.NLabel lblStopBalance;
    private Tortara.Framework.Controls.NLabel lblStartDate;
    private Tortara.Framework.Controls.NLabel lblDaysRemaining;
    private Tortara.Framework.Controls.NLabel lblDaysRemainingValue;
    private Tortara.Framework.Controls.NGroupBox grpCustom;
    private Tortara.Framework.Controls.NLabel lblPayment;
    private Tortara.Framework.Controls.NLabel lblPaymentDate;
    private Tortara.Framework.Controls.NButton btnGenerate;
    private Tortara.Framework.Controls.NButton btnAdd;
    private Tortara.Framework.Controls.NGroupBox grpConsequences;
    private Tortara.Framework.Controls.NLabel lblFailure;
    private Tortara.Framework.Controls.NButton btnDeleteAll;
    private Tortara.Framework.Controls.NButton btnDelete;
    private Tortara.Framework.Controls.NCheckBox chkShowAll;
    private Tortara.Framework.Controls.NButton btnPrint;
    private Tortara.Framework.Controls.NButton btnSave;
    private Tortara.Framework.Controls.NGrid grdContractItems;
        
    private Tortara.Framework.Controls.NNumericTextBox txtPayment;
    private Tortara.Framework.Controls.NNumericTextBox txtCurrentBalance;
    private Tortara.Framework.Controls.NNumericTextBox txtPaymentAmounts;
    private Tortara.Framework.Controls.NNumericTextBox txtPaymentDueEvery;
    private Tortara.Framework.Controls.NNumericTextBox txtStopBalance;
    private Tortara.Framework.Controls.NJanusCalendar dteStartDate;
    private Tortara.Framework.Controls.NJanusCalendar dtePaymentDate;
    private Tortara.Framework.Controls.NStandardCombo cboConsequences;
    private Tortara.Framework.Controls.NLabel lblError;
    private Tortara.Framework.Controls.NLabel nLabelDays;

    /// <summary>
    /// Picks which inputs SetRequiredState flags as required: enuGenerate selects the five
    /// automatic-generator inputs, and enuCustom selects the single payment and its date.
    /// </summary>
    private enum ValidationState : int
    {
        enuGenerate = 0,
        enuCustom
    }

    /// <summary>
    /// The values match the positions at which InitGrid adds the columns (id, overdue, due date,
    /// payment, status). The code indexes cells with the literal numbers 0 to 4, so changing the
    /// column order means updating every one of those indexes.
    /// </summary>
    private enum gridColumns : int
    {

        colID = 0,

        colOverdue,

        colDueDate,

        colPayment,

        colStatus
    }

		#endregion
        
		#region...CONSTRUCTORS/DESTRUCTORS...

        /// <summary>
        /// Only sets up the controls. Data loading waits for Display, because the patient ID is
        /// only known once its arguments arrive.
        /// </summary>
        public FinancialContract()
        {
            this.CenterVertically = true;
            InitializeComponent();
        }

        /// <summary>
        /// Builds the screen from scratch for the current PatientID. The steps are: set the date
        /// defaults, bind the combo, fetch the active data, fill the grid, fetch the payment info,
        /// then set which inputs and buttons are enabled. It is called from Display and from
        /// RefreshScreen.
        /// </summary>
        private void InitForm()
        {
            const string strMethod = "InitForm()";

            try
            {
                // The wait cursor is reset in the finally block, so it is restored even when a
                // load step throws.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.IsPatientAware=true;
                this.IsPaymentInfoAware = false;
                //
                // set current defaults
                //
                DateTime date = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.appObject.Server);
                // Both date pickers start at the server's system date rather than the local clock.
                this.dteStartDate.Value = date;
                this.dtePaymentDate.Value = date;

                // The order of the next steps matters. The code tables must be set before
                // LoadListsAndCombos binds the combo. RetrieveActiveData must fill
                // financialContract before LoadGrid reads it. LoadGrid also relies on the columns
                // InitGrid has already added.
                this.ctCodeTables = MainSDIForm.appObject.CodeTables;
                //
                // Load the lists and combos for this form
                //
                this.LoadListsAndCombos();
                //
                // this should only be ran when the screen must be built (or rebuilt) 
                // from scratch, which happens on load/reload.
                // 
                this.RetrieveActiveData();

                //
                // Load the grid on the screen
                //
                this.LoadGrid();
                                
                //
                // Create/load the client data into the 
                // fields on screen
                //
                this.paymentInfo = Task.Run(() =>
                {
                    // This runs on a thread-pool thread, but the .Result at the end of the call
                    // blocks the form until the service answers.
                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.PaymentInfoServiceWrapper.GetPaymentInfo(MainSDIForm.Server, this.PatientID);
                }).Result;

                // LoadGrid enables the inputs when it finds no rows, which is also the case when
                // there is no patient. This turns them off again when PatientID is 0.
                if (this.PatientID == 0)
                {
                    this.DisableModifications();
                }
                //
                // make sure the save button is initialized to 
                // a disabled state
                //
                this.btnSave.Enabled = false;
                //
                // control button states here, as well
                // as other miscellaneous defaults
                //
                if (this.PatientID == 0 || MainSDIForm.isInactive)
                {
                    // With no patient, or an inactive application, the form is cleared and locked.
                    // The Show Past Dates box is disabled here directly, as well as through
                    // SetButtonState.
                    this.ClearForm();
                    this.DisableModifications();
                    this.chkShowAll.Enabled = false;
                }
                else
                {
                    // With a valid, active patient, the button states depend on the grid contents
                    // and on the session flags.
                    this.SetButtonState();
                }
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                // A framework exception only gets this method pushed onto its call stack and is
                // rethrown. SQL and other exceptions are wrapped in a new framework exception that
                // carries the class and method names. Every non-handler method in this form
                // follows this pattern.
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="arguments">Arguments array</param>
        public override void Display(params string[] arguments)
        {
            const string strMethod = "Display()";

            try
            {
                // The main panel stays hidden while the grid and the data load. The finally block
                // makes it visible again even if loading fails.
                this.pnlMain.Visible = false;
                base.Show();
                // The first argument must convert to an int patient ID. If there are no arguments,
                // the resulting IndexOutOfRangeException is wrapped like any other error.
                this.PatientID = Convert.ToInt32(arguments[0]);
                // InitGrid has to run before InitForm. LoadGrid writes cells only when the new row
                // has cells, and a grid without columns gives rows with none.
                this.InitGrid();
                this.InitForm();
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="arguments">Arguments array</param>
        public override void Display(params object[] arguments)
        {
            const string strMethod = "Display()";

            try
            {
                // Same sequence as the string[] overload, for callers that pass object arguments
                // such as a boxed int ID.
                this.pnlMain.Visible = false;
                base.Show();
                this.PatientID = Convert.ToInt32(arguments[0]);
                this.InitGrid();
                this.InitForm();
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }

		#endregion

		#region Grid
        
        /// <summary>
        /// Adds the five grid columns at fixed positions and sets their titles, widths and order.
        /// Every Cells[n] index in this form depends on these positions. Each call adds five more
        /// columns, which is why GenerateContractItems calls it only when the grid has none.
        /// </summary>
        public void InitGrid()
        {
            const string strMethod = "InitGrid";
            
            try
            {
                // BeginInit and EndInit group the column setup into one initialization step.
                // EndInit must be reached for the grid to finish initializing.
                this.grdContractItems.BeginInit();
                //
                // grid columns
                //
                this.grdContractItems.Columns.Add(new Xceed.Grid.Column("id", typeof(System.Int32)));
                this.grdContractItems.Columns.Add(new Xceed.Grid.Column("overdue", typeof(bool)));
                this.grdContractItems.Columns.Add(new Xceed.Grid.Column("due_date", typeof(System.DateTime)));
                // This column has no data type, so it holds the payment as display text (for
                // example "$100.00") rather than as a number. SaveData sends that text unchanged.
                this.grdContractItems.Columns.Add(new Xceed.Grid.Column("payment"));
                this.grdContractItems.Columns.Add(new Xceed.Grid.Column("status", typeof(string)));
                
                //
                // column ID properties
                //
                this.grdContractItems.Columns[0].Visible = false;
                // The ID column stays hidden. It is added only so the other columns keep their
                // indexes 1 to 4.
                this.grdContractItems.Columns[0].Title = "ID";
                this.grdContractItems.Columns[0].VisibleIndex = 0;
                //
                // column overdue properties
                //
                this.grdContractItems.Columns[1].Visible = true;
                this.grdContractItems.Columns[1].Title = "Overdue";
                this.grdContractItems.Columns[1].VisibleIndex = 1;
                this.grdContractItems.Columns[1].Width = 55;
                this.grdContractItems.Columns[1].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
                //
                // column dueDate properties
                //
                this.grdContractItems.Columns[2].Visible = true;
                this.grdContractItems.Columns[2].Title = "Due Date";
                this.grdContractItems.Columns[2].VisibleIndex = 2;
                this.grdContractItems.Columns[2].Width = 120;
                // "d" shows the due date in the current culture's short date format.
                this.grdContractItems.Columns[2].FormatSpecifier = "d";
                // Sorting on the due date keeps the grid in date order, whether rows were
                // generated, added one at a time, or loaded.
                this.grdContractItems.Columns[2].SortDirection = Xceed.Grid.SortDirection.Ascending;
                //
                // column payment properties
                //
                this.grdContractItems.Columns[3].Visible = true;
                this.grdContractItems.Columns[3].Title = "Payment";
                this.grdContractItems.Columns[3].VisibleIndex = 3;
                this.grdContractItems.Columns[3].Width = 88;
                //
                // column status properties
                //
                this.grdContractItems.Columns[4].Visible = true;
                this.grdContractItems.Columns[4].Title = "Status";
                this.grdContractItems.Columns[4].VisibleIndex = 4;
                this.grdContractItems.Columns[4].Width = 90;
                
                this.grdContractItems.EndInit();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }
        
        /// <summary>
        /// Adds one row from the Custom Contract Generator inputs, but only after ValidateCustom
        /// accepts them (payment not blank, date not already in the grid). If validation fails,
        /// nothing is added, and lblError shows the reason.
        /// </summary>
        public void AddContractItem()
        {
            const string strMethod = "AddContractItem";
            
            try
            {
                if (this.ValidateCustom())
                {
                    this._generatedOrAdded = true;

                    // AddNew creates the row in edit mode. EndEdit below commits it to the grid.
                    Xceed.Grid.DataRow row = this.grdContractItems.DataRows.AddNew();

                    DateTime dt = this.dtePaymentDate.Value;
                    // Every added row gets 1 in the hidden ID cell. That cell is not included in
                    // what SaveData sends.
                    row.Cells[0].Value = 1;
                    row.Cells[1].Value = false;
                    row.Cells[2].Value = this.dtePaymentDate.Value;
                    // The payment text is stored exactly as the currency box shows it, so it
                    // matches the format of the generated rows.
                    row.Cells[3].Value = this.txtPayment.Text.ToString();
                    row.Cells[4].Value = "Pending";
                    
                    row.EndEdit();
                    // Save is enabled if the user has either add or edit permission. When this
                    // runs through btnAdd_Click, SetButtonState runs next and recomputes Save from
                    // the save permission.
                    this.btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID) || MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, this.SecurityObjectID);
                    // Marks unsaved work, so CancelClosePrompt asks before the form closes.
                    isDirty = true;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        /// <summary>
        /// Builds a schedule of payments from the Automatic Contract Generator inputs and appends
        /// the rows to the grid. It shows the total span in days and marks the form dirty. If the
        /// schedule would exceed 2000 rows, it shows a warning instead.
        /// </summary>
        public void GenerateContractItems()
        {
            const string strMethod = "GenerateContractItems";
            
            try
            {
                // ValidateGenerator returns true when validation fails, so the negation means:
                // continue only when every check passed.
                if (!this.ValidateGenerator())
                {
                    this._generatedOrAdded = true;
                    // Adds the columns only if they are missing. Calling InitGrid again on a grid
                    // that already has columns would add a second set.
                    if (this.grdContractItems.Columns.Count == 0)
                        this.InitGrid();
                    double balance = Convert.ToDouble(this.txtCurrentBalance.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                    double paymentAmounts = Convert.ToDouble(this.txtPaymentAmounts.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                    // The interval is a whole number of days. The box is an integer-type numeric
                    // box, and AddDays below steps the due date by this value.
                    int number_days_interval = Convert.ToInt32(this.txtPaymentDueEvery.Text);
                    double stopBalance = Convert.ToDouble(this.txtStopBalance.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                    int daysRemaining = 0;
                    DateTime dueDate = this.dteStartDate.Value;
                    int i = 1;
                    double begBalance = balance;

                    // Caps the schedule at 2000 payments, estimated as the truncated balance
                    // divided by the payment. For example, 250 / 100 gives 2, which is allowed,
                    // while 5000 / 2 gives 2500, which is refused. The stop balance is not part of
                    // this estimate.
                    if ((int)(begBalance / paymentAmounts) <= 2000)
                    {
                        // Emits one row per interval until the remaining balance is no longer
                        // above the stop balance. Example with balance 250, payment 100, stop 0
                        // and interval 30: the rows are 100, 100 and a final 50, due at the start
                        // date, +30 days and +60 days. The label then reads "90 days".
                        while (balance > stopBalance)
                        {
                            // The amount still owed above the stop balance. It is used only for
                            // the short last payment.
                            double finalPayment = balance - stopBalance;
                            // The rows are appended to whatever the grid already holds.
                            // SetButtonState enables Generate only when the grid is empty.
                            Xceed.Grid.DataRow row = this.grdContractItems.DataRows.AddNew();
                            // If a full payment would drop the balance below the stop balance, the
                            // row is written for the exact remainder instead. When the balance
                            // divides evenly (200 at 100 per payment, stop 0), this branch is
                            // never taken, and the last row is a normal full payment.
                            if (balance - paymentAmounts < stopBalance)
                            {
                                row.Cells[0].Value = i;
                                row.Cells[1].Value = false;
                                row.Cells[2].Value = dueDate;
                                // The "c" format uses the current culture. With 50 left over in
                                // the US culture, this gives "$50.00".
                                row.Cells[3].Value = finalPayment.ToString("c");
                                row.Cells[4].Value = "Pending";
                            }
                            else
                            {
                                row.Cells[0].Value = i;
                                row.Cells[1].Value = false;
                                row.Cells[2].Value = dueDate;
                                // Regular rows reuse the payment text as typed, so they show the
                                // same currency formatting as the input box.
                                row.Cells[3].Value = this.txtPaymentAmounts.Text.ToString();
                                row.Cells[4].Value = "Pending";
                            }

                            // Adds one interval for every row, including the last one. The total
                            // is therefore the row count times the interval, not the days between
                            // the first and last due dates.
                            daysRemaining = daysRemaining + number_days_interval;
                            row.EndEdit();
                            // The balance is rounded to cents after each step, so repeated
                            // subtraction of an amount such as 0.10 does not build up binary
                            // error. Such error could leave a tiny remainder above the stop
                            // balance and add an extra row.
                            balance = Math.Round(balance - paymentAmounts, 2);
                            dueDate = dueDate.AddDays(number_days_interval);
                            i++;
                        }

                        i = 1;
                        // Shows the accumulated span, for example "90 days".
                        this.lblDaysRemainingValue.Text = daysRemaining.ToString() + " days";
                        this.SetButtonState();
                        this.isDirty = true;
                    }
                    else
                    {
                        // Shown when the truncated balance divided by the payment is more than
                        // 2000. No rows are added in that case.
                        MessageBox.Show("The contract you are attempting to generate would contain more than 2000 changes." +
                                        "This is greater than the maximum allowed." + Environment.NewLine + " Please increase the payment amount to shorten the contract",
                                        "Contract too long");
                    }
                }
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }
        
        /// <summary>
        /// Returns false if any row in the grid already has a due date on the same calendar day as
        /// the given date; the time of day is ignored. An empty grid gives true. It returns the
        /// same result for one match or several.
        /// </summary>
        public bool VerifyDate(DateTime date)
        {
            const string strMethod = "VerifyDate";
            try
            {
                int maxRows = this.grdContractItems.DataRows.Count;
                DateTime dateCompare = new DateTime();
                bool dateOK = true;
                for (int i = 0; i < maxRows; i++)
                {
                    dateCompare = Convert.ToDateTime(this.grdContractItems.DataRows[i].Cells[2].Value);
                    // Compares year, month and day separately, so entries on the same day at
                    // different times still count as duplicates.
                    if (date.Year == dateCompare.Year && date.Month == dateCompare.Month && date.Day == dateCompare.Day)
                    {
                        dateOK = false;
                    }
                }
                return dateOK;
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }
        
        /// <summary>
        /// Loads the patient's active payments and active contract, puts the current balance into
        /// the generator's balance box, and selects the contract's consequence in the combo. It is
        /// run on every build or rebuild of the screen and when Show Past Dates is turned off.
        /// </summary>
        public void RetrieveActiveData()
        {
            const string strMethod = "RetrieveActiveData";
            
            try
            {
                // Each service call runs through Task.Run and blocks on .Result. Any failure
                // therefore comes back wrapped in an AggregateException, which the generic catch
                // below wraps again.
                this.payment = Task.Run(() =>
                {
                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.PaymentServiceWrapper.GetPayments(MainSDIForm.Server, this.PatientID, (int)Tortara.Framework.WebAPI.Accounting.Shared.Payments.PaymentState.ACTIVE);
                }).Result;
                // The balance is shown in currency form. GenerateContractItems and
                // ValidateGenerator later parse this text back into a number.
                this.txtCurrentBalance.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(this.payment.current_balance);
                this.financialContract = Task.Run(() =>
                {
                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting.FinancialContractsServiceWrapper.GetActiveContractItems(this.PatientID);
                }).Result;
                // Selects the consequence saved with the active contract. The combo must already
                // be bound by LoadListsAndCombos for this value to match an item.
                this.cboConsequences.SelectedValue = this.financialContract.Consequences;
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        /// <summary>
        /// Fetches every contract item, including past ones, for the Show Past Dates view. Unlike
        /// RetrieveActiveData, it leaves the balance box as it is.
        /// </summary>
        public void RetrieveAllData()
        {
            const string strMethod = "RetrieveAllData";
            
            try
            {
                this.financialContract = Task.Run(() =>
                {
                    return Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting.FinancialContractsServiceWrapper.GetAllContractItems(this.PatientID);
                }).Result;
                this.cboConsequences.SelectedValue = this.financialContract.Consequences;
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }
        
        /// <summary>
        /// Replaces the grid rows with the items in financialContract. If any rows came back, the
        /// inputs are locked; if none did, they are unlocked so a new contract can be entered.
        /// </summary>
        public void LoadGrid()
        {
            const string strMethod = "LoadGrid";
            
            try
            {
                // Only the first table of the data set is read. It must have the columns overdue,
                // start_due_datetime, payment_due and status.
                System.Data.DataSet data = this.financialContract.contract_items;
                int maxRows = data.Tables[0].Rows.Count;
                // Clearing first means a reload replaces the rows instead of adding to them. This
                // includes rows the user generated but did not save.
                this.grdContractItems.DataRows.Clear();
                for (int i = 0; i < maxRows; i++)
                {
                    System.Data.DataRow row = data.Tables[0].Rows[i];

                    Xceed.Grid.DataRow newRow = this.grdContractItems.DataRows.AddNew();
                    // A row has cells only if the columns exist. Without InitGrid, the rows are
                    // added empty.
                    if (newRow.Cells.Count > 0)
                    {
                        // Loaded rows get the same constant hidden ID as added rows. The item's
                        // server-side ID is not kept in the grid.
                        newRow.Cells[0].Value = 1;
                        newRow.Cells[1].Value = Convert.ToBoolean(row["overdue"]);
                        newRow.Cells[2].Value = Convert.ToDateTime(row["start_due_datetime"]);
                        // The numeric payment_due is converted to currency text, so loaded rows
                        // match the format of generated and added rows.
                        newRow.Cells[3].Value = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(Convert.ToDouble(row["payment_due"]));
                        newRow.Cells[4].Value = row["status"].ToString();
                    }
                    newRow.EndEdit();
                }

                // A contract already on the server is shown read-only. EnableModifications itself
                // falls back to locking when the application is inactive.
                if (maxRows > 0)
                {
                    this.DisableModifications();
                }
                else
                {
                    this.EnableModifications();
                }
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        /// <summary>
        /// Serializes every grid row and sends them to the contract save service, together with the
        /// patient ID, the client display ID, the consequence code and text, and the current user
        /// ID. It then clears isDirty.
        /// </summary>
        public void SaveData()
        {
            const string strMethod = "SaveData";
            
            try
            {
                System.Text.StringBuilder contractInfo = new System.Text.StringBuilder();
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                int maxRows = this.grdContractItems.DataRows.Count;
                for (int i = 0; i < maxRows; i++)
                {
                    Xceed.Grid.DataRow row = grdContractItems.DataRows[i];
                    // Each row becomes "due date;payment text", and rows are joined with commas.
                    // For example, two rows give "<date1>;$100.00,<date2>;$50.00". The date is
                    // written with DateTime.ToString under the current culture.
                    contractInfo.Append(row.Cells[2].Value.ToString() + ";" + row.Cells[3].Value.ToString());
                    if (i + 1 < maxRows)
                    {
                        contractInfo.Append(",");
                    }
                }

                // SelectedValue holds the code of the chosen consequence, and Text holds its
                // display text. Both are sent. Callers make sure a consequence is selected before
                // calling this method.
                int consequencesVal = Convert.ToInt32(this.cboConsequences.SelectedValue);
                string consequenceText = this.cboConsequences.Text;
                // This blocks until the service returns. If it throws, the method exits before
                // isDirty is cleared, so the close prompt still treats the work as unsaved.
                int result = Task.Run(() =>
                    {
                        return Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting.FinancialContractsServiceWrapper.SaveContractItems(this.PatientID, Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, this.PatientID),
                            consequencesVal, this.cboConsequences.Text, contractInfo.ToString(), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID);
                    }).Result;

                this.isDirty = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Disables every input in the generator, the custom entry and the consequences combo, then
        /// refreshes the buttons. The group boxes themselves stay enabled; only
        /// chkShowAll_CheckedChanged changes those.
        /// </summary>
        public void DisableModifications()
        {
            const string strMethod = "DisableModifications";
            
            try
            {
                this.txtCurrentBalance.Enabled = false;
                this.txtPaymentAmounts.Enabled = false;
                this.txtPaymentDueEvery.Enabled = false;
                this.txtStopBalance.Enabled = false;
                this.dteStartDate.Enabled = false;
                this.dtePaymentDate.Enabled = false;
                this.txtPayment.Enabled = false;
                this.cboConsequences.Enabled = false;
                // The buttons are recomputed because the loaded or saved state may have changed
                // what the user is allowed to do.
                this.SetButtonState();
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        /// <summary>
        /// Enables the same inputs that DisableModifications turns off, but only while the
        /// application is active. Otherwise it locks them.
        /// </summary>
        public void EnableModifications()
        {
            const string strMethod = "EnableModifications";
            
            try
            {
                if (!MainSDIForm.isInactive)
                {
                    this.txtCurrentBalance.Enabled = true;
                    this.txtPaymentAmounts.Enabled = true;
                    this.txtPaymentDueEvery.Enabled = true;
                    this.txtStopBalance.Enabled = true;
                    this.dteStartDate.Enabled = true;
                    this.dtePaymentDate.Enabled = true;
                    this.txtPayment.Enabled = true;
                    this.cboConsequences.Enabled = true;
                    this.SetButtonState();
                }
                else
                {
                    this.DisableModifications();
                }
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        /// <summary>
        /// Removes the selected grid row from the grid only; nothing is sent to the server until a
        /// save. If no row is selected, the grid is left unchanged, but the buttons are still
        /// refreshed.
        /// </summary>
        public void DeleteContractItem()
        {
            const string strMethod = "DeleteContractItem";
            
            try
            {
                int maxRows = this.grdContractItems.DataRows.Count;
                Xceed.Grid.DataRow rowTemp = null;
                for (int i = 0; i < maxRows; i++)
                {
                    // The grid allows only one selected row, so at most one row is found. If
                    // several were selected, the last one would be removed.
                    if (this.grdContractItems.DataRows[i].IsSelected)
                    {
                        rowTemp = this.grdContractItems.DataRows[i];
                    }
                }

                if (rowTemp != null)
                {
                    rowTemp.Remove();
                }
                this.SetButtonState();
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }
        
        /// <summary>
        /// After the user confirms, deletes the patient's contract on the server, reloads the now
        /// current active data, and resets the form. Answering No changes nothing except the button
        /// refresh.
        /// </summary>
        public void DeleteAllContractItems()
        {
            const string strMethod = "DeleteAllContractItems";
            
            try
            {
                if (MessageBox.Show("Are you sure you want to delete this contract?",
                                    "Delete Contract?", MessageBoxButtons.YesNo)
                     == DialogResult.Yes)
                {
                    // The contract is deleted through the service under the current user ID,
                    // before any of the screen is reset.
                    int result = Task.Run(() =>
                    {
                        return Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting.FinancialContractsServiceWrapper
                                .DeleteContract(this.PatientID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject)
                                .UserID);
                    }).Result;

                    // Reloading with LoadGrid replaces the grid rows with what the server now
                    // returns, and it enables or disables the inputs based on that row count.
                    this.RetrieveActiveData();
                    this.LoadGrid();
                    this.ClearForm();
                    // Both date pickers are cleared to no date, instead of being reset to the
                    // system date as in InitForm.
                    this.dtePaymentDate.BindableValue = null;
                    this.dteStartDate.BindableValue = null;
                }
                this.SetButtonState();
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        /// <summary>
        /// Empties the input boxes, resets the days label to "-", and clears the consequence
        /// selection. It leaves the grid rows and the date pickers alone.
        /// </summary>
        public void ClearForm()
        {
            const string strMethod = "ClearForm";
            
            try
            {
                // If the box was checked, this triggers chkShowAll_CheckedChanged. That handler
                // fetches the active data again, reloads the grid, and re-enables the group boxes.
                this.chkShowAll.Checked = false;
                this.txtCurrentBalance.Text = "";
                this.txtPaymentAmounts.Text = "";
                this.txtPaymentDueEvery.Text = "";
                this.txtStopBalance.Text = "";
                this.lblDaysRemainingValue.Text = "-";
                // With index -1, no consequence is selected, so btnSave_Click and
                // CancelClosePrompt will not save until one is chosen.
                this.cboConsequences.SelectedIndex = -1;
                this.txtPayment.Text = "";
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        #endregion

        #region display methods

        /// <summary>
        /// Entry point for showing the form for a patient. It refreshes an open display or builds a
        /// new one.
        /// </summary>
        public override void SearchDisplay(bool RefreshDisplay, params object[] arguments)
        {
            const string strMethod = "SearchDisplay()";

            try
            {
                // Loads the patient named in the first argument before refreshing or displaying.
                // The value is converted with Convert.ToInt32, matching the patient ID type.
                if (arguments.Length > 0)
                    MainSDIForm.DisplayLoadedPatient(Convert.ToInt32(arguments[0]));

                // handle the case in which, there is already a display open that needs to be refreshed, in which case, the optional parameters
                // of a patient ID may or may not be in the arguments
                if (RefreshDisplay)
                    RefreshScreen();
                else
                    Display(arguments);
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);

                // As the outermost caller, it shows the error to the user instead of rethrowing
                // it. Event handlers in this form do the same.
                Tortara.Framework.Common.Error.Show(nex);
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }

            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
        }
        #endregion
        
        #region Required Label Methods

        /// <summary>
        /// Sets the framework's Required flag on the generator inputs or on the custom inputs. Each
        /// input is required in one mode and not required in the other. ValidateGenerator relies on
        /// these flags when it checks the labels.
        /// </summary>
        private void SetRequiredState(ValidationState validationState)
        {
            const string strMethod = "SetRequiredState";
            try
            {
                // Each flag is true only when its mode is selected. The generator inputs and the
                // custom inputs are never required at the same time.
                this.txtCurrentBalance.Required = (validationState == ValidationState.enuGenerate);
                this.txtPaymentAmounts.Required = (validationState == ValidationState.enuGenerate);
                this.txtPaymentDueEvery.Required = (validationState == ValidationState.enuGenerate);
                this.txtStopBalance.Required = (validationState == ValidationState.enuGenerate);
                this.dteStartDate.Required = (validationState == ValidationState.enuGenerate);
                this.txtPayment.Required = (validationState == ValidationState.enuCustom);
                this.dtePaymentDate.Required = (validationState == ValidationState.enuCustom);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        /// <summary>
        /// Checks the generator inputs and returns true when validation FAILED. This is the reverse
        /// of ValidateCustom. Only the first rule that fails is reported.
        /// </summary>
        public bool ValidateGenerator()
        {
            const string strMethod = "ValidateGenerator";
            
            try
            {
                // Label colors are restored before the required check, so highlights from an
                // earlier attempt do not remain.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlMain, Color.Empty);
                bool validationFailed = false;
                string errorMessage = "";

                this.SetRequiredState(ValidationState.enuGenerate);
                // Turns on the generator's required flags, then asks the framework whether any
                // required field in the panel is missing. The result is used as the failure flag.
                validationFailed = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.pnlMain, Color.Firebrick);

                this.lblError.Visible = validationFailed;
                if (validationFailed)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.",
                                  "Validation Failed!");
                    // Returns before any parsing, so the number conversions below only run once
                    // the required check has passed.
                    return validationFailed;
                }
                
                double balance;
                double interval;
                double stopBalance;
                // Handles a balance shown in the accounting style "(…)" for negative amounts. For
                // example, "($12.50)" becomes "12.50" after the leading "(" and "$" and the
                // trailing ")" are trimmed, and that parses to -12.50. Only a literal "$" is
                // stripped here.
                if (this.txtCurrentBalance.Text.StartsWith("("))
                {
                    string value = this.txtCurrentBalance.Text.TrimStart("($".ToCharArray(0, 2));
                    value = value.TrimEnd(")".ToCharArray());
                    balance = -1 * Convert.ToDouble(value);
                }
                else
                {
                    balance = Convert.ToDouble(this.txtCurrentBalance.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                }

                // Parses the payment, interval and stop balance in the same way as the balance:
                // only the first character of the currency symbol is removed, and the result is
                // parsed under the current culture.
                double payment = Convert.ToDouble(this.txtPaymentAmounts.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                interval = Convert.ToDouble(this.txtPaymentDueEvery.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                stopBalance = Convert.ToDouble(this.txtStopBalance.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                
                // Each later check runs only while nothing has failed yet. Only one message is
                // shown, from the first rule broken, in the order: negative balance, balance not
                // above the stop balance, payment above the balance, payment zero or less,
                // interval zero or less.
                if (balance < 0)
                {
                    errorMessage = "The Patients Balance must be Non Negative";
                    validationFailed=true;
                }
                // Example: a balance of 100 with a stop balance of 100 fails here, because no
                // payment would ever be due.
                if (balance <= stopBalance && !validationFailed)
                {
                    errorMessage = "Current Balance Must Be Greater Than Stop Balance";
                    validationFailed=true;
                }
                if (payment > balance && !validationFailed)
                {
                    errorMessage = "Payment Amount Must Be Less Than Or Equal To Current Balance";
                    validationFailed=true;
                }                
                if (payment <= 0 && !validationFailed)
                { 
                    errorMessage = "Payment Amount Must Be Greater Than Zero";
                    validationFailed=true; 
                }
                if (interval <= 0 && !validationFailed)
                {
                    errorMessage = "Payment Interval Must Be Greater Than Zero";
                    validationFailed=true; 
                }
                // A message box is shown only for these value rules. The required-field failure
                // has already shown its own message and returned.
                if (errorMessage.Length > 0)
                    MessageBox.Show(errorMessage.ToString());

                return validationFailed;
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }
       
        /// <summary>
        /// Checks the single-payment inputs and returns true when they are valid. This is the
        /// reverse of ValidateGenerator. It reports problems in lblError instead of a message box.
        /// </summary>
        public bool ValidateCustom()
        {
            const string strMethod = "ValidateCustom";
            
            try
            {
                bool valid = true;
                string errorMessage = "";

                //
                // clear the message box and reset the colors on the labels
                //
                this.lblError.Text = "* Required Fields";
                // Every label color this method can change is reset to black before the checks.
                // That way a label turned red by an earlier failure recovers once its input is
                // fixed.
                this.lblCurrentBalance.ForeColor = Color.Black;
                this.lblIndividualPaymentAmounts.ForeColor = Color.Black;
                this.lblPaymentDue.ForeColor = Color.Black;
                this.lblStopBalance.ForeColor = Color.Black;
                this.lblPayment.ForeColor = Color.Black;

                // Only an empty text counts as missing here. Non-empty text is not range-checked.
                if (this.txtPayment.Text == "")
                {
                    this.lblPayment.ForeColor = Color.Firebrick;
                    errorMessage = "* Required Fields";
                    valid = false;
                }

                // Rejects a date already in the grid, whether it came from generated, added or
                // loaded rows. If the payment is also missing, this message replaces the
                // required-fields message.
                if (!this.VerifyDate(this.dtePaymentDate.Value))
                {
                    errorMessage = "Pay Date is allready in the schedule";
                    valid = false;
                }

                if (!valid)
                {
                    // The last failing message is shown, and lblError is made visible.
                    this.lblError.Text = errorMessage;
                    this.lblError.Visible = true;
                    return false;
                }

                this.lblError.Visible = false;
                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }
    
        #endregion
        
        #region Combos and Lists

        /// <summary>
        /// Binds the consequences combo from code table 61, then clears the selection so nothing is
        /// preselected before RetrieveActiveData sets the contract's value.
        /// </summary>
        private void LoadListsAndCombos()
        {
            const string strMethod = "LoadListsAndCombos()";

            try
            {
                this.ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), this.cboConsequences, 61);
                // Without this reset, binding could leave the first consequence selected. A save
                // would then succeed without the user choosing one.
                this.cboConsequences.SelectedIndex = -1;
            }
		
		    catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
		    {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

		    catch (Microsoft.Data.SqlClient.SqlException sqlex)
		    {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
		    }

		    catch (System.Exception ex)
		    {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
		    }
		}

        #endregion

        #region...CONTROL EVENTS...

        /// <summary>
        /// Adds one custom payment, unless the grid already holds 2000 rows. That is the same limit
        /// GenerateContractItems enforces.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            const string strMethod = "btnAdd_Click";
            
            try
            {
                // The check is against the current row count. The 2000th row can still be added,
                // and any further click is refused.
                if (this.grdContractItems.DataRows.Count < 2000)
                {
                    this.AddContractItem();
                    // Runs after the add so the button states reflect the new row and
                    // _generatedOrAdded.
                    this.SetButtonState();
                }
                else
                {
                    MessageBox.Show("The contract you are attempting to generate would contain more than 2000 changes." +
                                    "This is greater than the maximum allowed." + Environment.NewLine + " Please increase the payment amount to shorten the contract",
                                    "Contract too long");
                }
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                // Handlers end the exception chain: errors are shown to the user and not rethrown.
                Tortara.Framework.Common.Error.Show(nex);
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }

            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
		}

        /// <summary>
        /// Removes the selected row, then refreshes the buttons. When the grid becomes empty,
        /// _saved is cleared so that a new contract can be built and saved.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            const string strMethod = "btnDelete_Click";
            
            try
            {
                this.DeleteContractItem();
                this.SetButtonState();
                // An empty grid means there is no saved contract left in view, so the saved state
                // no longer applies.
                if (this.grdContractItems.DataRows.Count == 0)
                {
                    this._saved = false;
                }      
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(nex);
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }

            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
        }

        /// <summary>
        /// Runs the confirmed delete of the whole contract, then refreshes the buttons and clears
        /// the saved state.
        /// </summary>
        private void btnDeleteAll_Click(object sender, System.EventArgs e)
        {
            const string strMethod = "btnDeleteAll_Click";
            
            try
            {
                this.DeleteAllContractItems();
                this.SetButtonState();
                this._saved = false;   
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(nex);
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }

            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
        }

        /// <summary>
        /// Generates the schedule. Errors from parsing or the services are shown in the error
        /// dialog.
        /// </summary>
        private void btnGenerate_Click(object sender, System.EventArgs e)
        {
            const string strMethod = "btnGenerate_Click";
            
            try
            {
                this.GenerateContractItems();
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(nex);
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }

            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
        }

        /// <summary>
        /// Saves only when a consequence is selected. After a save, it locks the inputs and offers
        /// to print. Without a consequence, it shows the reason in lblError and sends nothing.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            const string strMethod = "btnSave_Click";

            try
            {
                if (this.cboConsequences.SelectedIndex != -1)
                {
                    this.lblError.Visible = false;
                    this.SaveData();
                    // _saved is set before DisableModifications runs. SetButtonState, called from
                    // inside it, then sees the saved state and turns off Add, Save and Delete.
                    this._saved = true;
                    this.DisableModifications();
                    if (MessageBox.Show("Would you like to print the contract at this time?",
                                    "Print Contract?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.Print();
                    }
                }
                else
                {
                    this.lblError.Text = "Consequences are a required field.";
                    this.lblError.Visible = true;
                }
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(nex);
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }

            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
       }

        /// <summary>
        /// Prints the contract report for the current patient. It takes the site's global
        /// parameters for report type 115, adds the client display ID, and passes them to the print
        /// selector. The preference "UsePDFPrintForReports" is passed to the selector along with
        /// the PDF format.
        /// </summary>
        private void Print()
        {
            const string strMethod = "";

            try
            {
                // The same report type ID goes to the parameter lookup and to the selector, so the
                // two must match.
                int clientInfoReportTypeID = 115;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                System.Collections.Generic.List<Tortara.Framework.WebAPI.Shared.ReportParameterInfo> reportParams = Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(
                    MainSDIForm.Server, MainSDIForm.appObject.SiteID, clientInfoReportTypeID, "", null);
                // The patient's display ID is added as "dynamicParam1", with position Count + 1,
                // after the global parameters.
                reportParams.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(string.Format("dynamicParam{0}", 1),
                    Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, this.PatientID),
                    reportParams.Count + 1));

                // The using block disposes of the selector once printing returns.
                using(Tortara.Framework.Report.PrintReportSelector prs = new Tortara.Framework.Report.PrintReportSelector(this.MainSDIForm, MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"),
                          clientInfoReportTypeID, (int)Solsalio.Common.MethEnumerators.ReportFormats.enuPDF, reportParams))
                    prs.Print();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion
        
        /// <summary>
        /// Rebuilds the form for the application's current patient when it is not locked and the
        /// base class reports that the patient or payment info needs a refresh. The dirty flag, the
        /// base refresh and the button states are always updated.
        /// </summary>
        public override void RefreshScreen()
        {
            const string strMethod = "RefreshScreen";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A locked form keeps its current patient and contents. Only the steps after this
                // block run.
                if (!this.IsLocked)
                {
                    this._saved = false;
                    // The patient ID is taken from the main form, so a refresh follows the
                    // application's current patient.
                    this.PatientID = MainSDIForm.CurrentPatientID;
                    Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlMain, Color.Empty);
                    this.lblError.Visible = false;
                    if (this.NeedsPatientRefresh || this.NeedsPaymentInfoRefresh)
                    {
                        Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlMain, Color.Empty);
                        this.lblError.Visible = false;
                        this._generatedOrAdded = false;

                        if (this.NeedsPatientRefresh || this.NeedsPaymentInfoRefresh)
                        {
                            this.ClearForm();
                            this.pnlMain.Enabled = true;
                            // InitForm reloads everything from the services. Because
                            // _generatedOrAdded was cleared above, any rows that came back are
                            // treated as a saved contract.
                            this.InitForm();
                            
                        }
                    }
                }
                // Clearing isDirty here means an unsaved schedule is no longer protected by the
                // close prompt after a refresh.
                this.isDirty = false;
                base.RefreshScreen();
                this.SetButtonState();
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }

            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Decides which buttons are enabled from four things: whether there is a patient, whether
        /// the grid has rows, where those rows came from (_generatedOrAdded and _saved), and
        /// whether past dates are shown. Each permission check uses the form's SecurityObjectID.
        /// </summary>
        private void SetButtonState()
        {
            const string strMethod = "SetButtonState";
            try
            {
                //
                // if we don't have a customer to work with, 
                // don't allow any changes to the screen
                //
                if (this.PatientID == 0 || MainSDIForm.isInactive)
                {
                    this.btnSave.Enabled = false;
                    this.btnDeleteAll.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnAdd.Enabled = false;
                    this.btnGenerate.Enabled = false; 
                    this.btnPrint.Enabled = false;
                    this.chkShowAll.Enabled = false;
                    // Returning early here skips the _showingAll block at the end. With no
                    // patient, or an inactive application, everything stays off, including the
                    // checkbox.
                    return;
                }

                //
                // we've got a customer, check to see if we've got 
                // contract items in the grid
                //
                if (this.grdContractItems.DataRows.Count > 0 && !this._generatedOrAdded)
                {
                    // Rows loaded from the server form a read-only contract. Only Delete All and
                    // Print (per permission) and Show Past Dates are offered.
                    this.btnSave.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnDeleteAll.Enabled =  MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, this.SecurityObjectID);
                    this.btnAdd.Enabled = false;
                    this.btnGenerate.Enabled = false;
                    this.btnPrint.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasPrintPermission(1, this.SecurityObjectID);
                    this.chkShowAll.Enabled = true;
                }
                else if (this.grdContractItems.DataRows.Count > 0 && this._generatedOrAdded)
                {
                    // Rows built on this form can be edited until they are saved. Print and Show
                    // Past Dates stay off until the contract has been loaded from the server, for
                    // example after a refresh.
                    this.btnDeleteAll.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, this.SecurityObjectID);
                    this.btnGenerate.Enabled = false;
                    // Once saved, the rows cannot be changed through Add, Save or Delete. Delete
                    // All is still available to users with delete permission.
                    if (this._saved)
                    {
                        this.btnAdd.Enabled = false;
                        this.btnSave.Enabled = false;
                        this.btnDelete.Enabled = false;
                    }
                    else
                    {
                        this.btnAdd.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID);
                        this.btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(1, this.SecurityObjectID);
                        this.btnDelete.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, this.SecurityObjectID);
                    }
                    this.btnPrint.Enabled = false;
                    this.chkShowAll.Enabled = false;
                }
                else
                {
                    // With an empty grid, the user can only start a contract. Add and Generate
                    // both require add permission.
                    this.btnSave.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnDeleteAll.Enabled = false;
                    this.btnPrint.Enabled = false;
                    this.chkShowAll.Enabled = false;
                    //
                    // there are no contract items in the grid
                    // this means that the user intends to generate or
                    // add a contract item, so based upon the 
                    // privileges of the user, set the buttons accordingly
                    //
                    this.btnAdd.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID);
                    this.btnGenerate.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, this.SecurityObjectID);
                }

                // This overrides every branch above. While past dates are shown, the only control
                // left usable is the checkbox.
                if (this._showingAll)
                {
                    this.btnSave.Enabled = false;
                    this.btnDeleteAll.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnAdd.Enabled = false;
                    this.btnGenerate.Enabled = false;
                    this.btnPrint.Enabled = false;
                    this.chkShowAll.Enabled = true;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }
        
        /// <summary>
        /// Switches the grid between active items and all items. When all items are shown, the
        /// three input group boxes are disabled so the history cannot be edited. Each switch
        /// fetches the data again and reloads the grid.
        /// </summary>
        private void chkShowAll_CheckedChanged(object sender, System.EventArgs e)
        {
            const string strMethod = "chkShowAll_CheckedChanged";
            try
            {
                if (this.chkShowAll.Checked)
                {
                    this._showingAll = true;
                    this.RetrieveAllData();
                    this.LoadGrid();
                    // The group boxes are disabled in addition to the per-input locking that
                    // LoadGrid has just applied.
                    this.grpAuto.Enabled = false;
                    this.grpCustom.Enabled = false;
                    this.grpConsequences.Enabled = false;
                    this.SetButtonState();
                }
                else
                {
                    this._showingAll = false;
                    this.RetrieveActiveData();
                    this.LoadGrid();
                    this.grpAuto.Enabled = true;
                    this.grpCustom.Enabled = true;
                    this.grpConsequences.Enabled = true;
                    this.SetButtonState();
                }
            }
            
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);

                Tortara.Framework.Common.Error.Show(nex);
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }

            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
        }

		#region Events

        /// <summary>
        /// Closes the form, passing its Tag as text. If Tag is null, ToString throws, and the error
        /// is shown instead of closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            const string strMethod = "btnCancel_Click";
            try
            {
                // The close goes through the framework's Close overload, which is expected to call
                // CancelClosePrompt before the form goes away.
                this.Close(this.Tag.ToString());
            }

            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
        }

        /// <summary>
        /// Returns true to stop the close and false to let it proceed. It prompts only when the
        /// grid has rows and there are unsaved changes.
        /// </summary>
        public override bool CancelClosePrompt()
        {
            const string strMethod = "CancelClosePrompt";
            try
            {
                if (this.grdContractItems.DataRows.Count > 0 && isDirty)
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Changes have been made. Do you wish to save these changes?",
                        "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dr == DialogResult.Cancel)
                    {
                        // Cancel keeps the form open with its changes.
                        return true;
                    }
                    else if (dr == DialogResult.No)
                    {
                        return false;
                    }
                    else if (dr == DialogResult.Yes)
                    {
                        // A Yes without a consequence cannot be saved. The form stays open and
                        // lblError shows why.
                        if (this.cboConsequences.SelectedIndex == -1)
                        {
                            this.lblError.Text = "Consequences are a required field.";
                            this.lblError.Visible = true;
                            return true;
                        }
                        // After a successful save, the close goes ahead. If SaveData throws, the
                        // exception is wrapped and rethrown to the caller.
                        this.SaveData();
                        return false;
                    }
                    else
                        return false;
				    
                }
                else
                    return false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex);
            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            const string strMethod = "btnPrint_Click";
            try
            {
                this.Print();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, strMethod);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, sqlex));
            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, strMethod, ex));
            }
        }
		#endregion

        /// <summary>
        /// The active payments result from RetrieveActiveData. Its current_balance fills the
        /// generator's balance box.
        /// </summary>
        private Tortara.Framework.WebAPI.Accounting.Shared.Payments payment;
        protected NButton btnCancel;
        /// <summary>
        /// Payment info for the patient, loaded in InitForm.
        /// </summary>
        private Tortara.Framework.WebAPI.Accounting.Shared.PaymentInfo paymentInfo;
        /// <summary>
        /// Set to true when rows are generated or added, and cleared after a save or a refresh.
        /// CancelClosePrompt checks it together with the row count before asking to save.
        /// </summary>
        private bool isDirty;
        private System.Data.DataSet _dsReportSignatureParams = null;
        private System.Data.DataSet _reportDefinition = null;
        
        
    }
}

/*
 * Records doses given and payments taken while the main dosing screens were unavailable, one
 * dosed-on date at a time, and can later merge that date's emergency doses into main inventory.
 * Picking a date fetches its records into AllRecordsForDosedDate, which feeds the grid through
 * FilterGrid and backs the duplicate check in SaveData. Leaving the patient box, or choosing a
 * patient in the search dialog, runs LoadPatientInfo. That method caches payment info, fills the
 * drug, dose type and split defaults, and enables Save only for a patient with dose info. SaveData
 * writes one batch of records per day from the take-on start through the T/O days, asks before
 * replacing a day that already has doses, posts the payment at most once, then clears the entry
 * fields and refetches the date. Service calls run on the thread pool and block for their result,
 * and most methods wrap failures in TortaraException, rethrowing from helpers and showing them
 * from event handlers.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Error = Tortara.Framework.Common.Error;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using DoseInfo = Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.DoseInfo;
using EmergencyDosingRecord = Tortara.Framework.WebAPI.Pharmacy.Shared.EmergencyDosing.EmergencyDosingRecord;

#endregion

namespace Solsalio.Client
{
    /// <summary>
    /// Screen for entering emergency doses and payments for one dosed-on date. Saved rows are
    /// cached per date and shown in the grid, optionally limited to the current patient.
    /// </summary>
    public class EmergencyDosing : MethCenteredSDIChildDoc
    {
        #region Form Variables

        /// <summary>
        /// Used as the form's Name in InitializeComponent and passed to every TortaraException
        /// built here, so error reports from this screen carry one class name next to the method
        /// name of each step.
        /// </summary>
        private const String CLASS_NAME = "EmergencyDosing";
        /// <summary>
        /// Created in InitForm from the signed-in user and server, and null until then, so
        /// LoadListsAndCombos and any other combo binding must run after that assignment.
        /// </summary>
        private CodeTable ctCodeTable;
        private IContainer components;
        private NPanel pnlBackGround;
        private NButton btnDeleteSelected;
        private NLabel lblreq;
        private NButton btnClear;
        private NButton btnClose;
        private NButton btnSave;
        private NGroupBox grpEmergencyDoses;
        private NCheckBox chkFilterByPatient;
        private NGrid grdDoses;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NGroupBox grpDoseDetails;
        private NLabel lblPatientName;
        private NLabel lblPatientNameVal;
        private NStandardCombo cboInvUnitTypeTakeout;
        private NLabel lblTakeoutType;
        private NGroupBox grpPayments;
        private NLabel lblDiscountVal;
        private NNumericTextBox txtDosesCovered;
        private NLabel lblDosesCovered;
        private NNumericTextBox txtPaymentAmount;
        private NLabel lblPaymentAmt;
        private NLabel lblDiscount;
        private NJanusCalendar dteTakeOn;
        private NLabel lblTakeOn;
        private NStandardCombo cboDosedBy;
        private NLabel lblDosedBy;
        private NSimpleTextBox txtComment;
        private NLabel lblComment;
        private NGroupBox grpDoseAmounts;
        private NNumericUpDown nudTODays;
        private NLabel lblTotalMgs;
        private NLabel lblTODaysDisplay;
        private NLabel nLabel16;
        private NLabel lblDailyDose;
        private NLabel nLabel15;
        private NNumericTextBox txtDose4;
        private NLabel lblDose4;
        private NNumericTextBox txtDose3;
        private NLabel lblDose3;
        private NNumericTextBox txtDose2;
        private NLabel lblDose2;
        private NNumericTextBox txtDose1;
        private NLabel lblDose1;
        /// <summary>
        /// True from construction until the end of InitForm. While it is true,
        /// dteDoseDate_ValueChanged skips the fetch, chkFilterByPatient_CheckedChanged does
        /// nothing, the window unit combo clears the takeout combo instead of copying to it, and
        /// LoadPatientInfo returns without any service call. Nothing here sets it back to true, so
        /// these guards only matter during the first display.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Cache of every record for the dosed-on date. It is replaced on each retrieve and is used
        /// for both the grid and the duplicate checks.
        /// </summary>
        private List<EmergencyDosingRecord> AllRecordsForDosedDate = new List<EmergencyDosingRecord>();
        /// <summary>
        /// Whatever list the grid is bound to. FilterGrid either points it at a new list holding
        /// one patient's rows or at AllRecordsForDosedDate itself, so with no filter the two fields
        /// name the same list object.
        /// </summary>
        private List<EmergencyDosingRecord> FilteredRecordsForDosedDate = new List<EmergencyDosingRecord>();
        private NStandardCombo cboInvUnitTypeWindow;
        private NLabel lblInvType;
        private NButton btnPatientSearch;
        private NSimpleTextBox txtPatientID;
        private NLabel lblPatientID;
        private NStandardCombo cboDoseType;
        private NLabel lblDoseType;
        private NStandardCombo cboDrugType;
        private NLabel lblDrugType;
        private NJanusCalendar dteDoseDate;
        private NLabel lblDoseDate;
        /// <summary>
        /// Starts as an empty instance rather than null, so the doses-covered and discount handlers
        /// can read charge_option_id before any patient is loaded. LoadPatientInfo replaces it for
        /// each patient ID that resolves, and ApplyPayment sends its current_balance, so a payment
        /// carries the balance of the last patient loaded.
        /// </summary>
        private PaymentInfo paymentInfo = new PaymentInfo();
        private NButton btnMoveDoses;

        #endregion

        #region Initialization

        /// <summary>
        /// The constructor of the EmergencyDosing form
        /// </summary>
        public EmergencyDosing()
        {
            // Only builds and lays out the controls. No code table, preference or service call in
            // this form runs until Display calls InitForm.
            InitializeComponent();
        }

        /// <summary>
        /// This method is called to display the form and init its data.
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params object[] arguments)
        {
            const String methodName = "Display";

            try
            {
                // The arguments are never read. Both Display overloads only run InitForm and wrap
                // its failures, so the form opens with empty fields and no dosed-on date whatever
                // the caller passes.
                InitForm();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                // The call stack is extended before rethrowing, so the error report shows the path
                // through this form.
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                // A database error is wrapped with an empty message plus this class and method
                // name, so a caller of Display sees only TortaraException.
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                // Any other failure during InitForm that is not already a TortaraException, such
                // as a code table or preference error, is wrapped the same way.
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method is called to display the form and init its data.
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params String[] arguments)
        {
            // Same body as the object[] overload. Callers passing strings reach this one by
            // overload resolution and get the same result.
            const String methodName = "Display";

            try
            {
                InitForm();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                // As in the other overload, the exception gets this method's entry pushed on its
                // call stack before it is rethrown to the caller.
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Order matters here. Combos are bound before SetInitialValues clears their selection, and
        /// grid columns exist before any date can bind data. Handlers are attached only after the
        /// initial values are set, so resetting dates and texts runs no fetch and no total
        /// recalculation.
        /// </summary>
        private void InitForm()
        {
            const String methodName = "InitForm";

            try
            {

                // The panel is hidden while the combos, grid and handlers are set up, and shown
                // again once they are ready.
                pnlMain.Visible = false;

                // Shown every time the form opens, before any control is prepared. The main panel
                // stays hidden until the user dismisses it and the rest of InitForm completes.
                MessageBox.Show("WARNING! This screen is to be used for entering Emergency Dosing records only." + Environment.NewLine + Environment.NewLine + "Absences and Inventory records are unaffected by saving emergency dosing records on this screen." + Environment.NewLine + Environment.NewLine + "This screen should only be used to account for doses dispensed to patients, and/or payments received from patients while Solsalio was inaccessible." + Environment.NewLine + Environment.NewLine + "If you have any questions, please call Solsalio Support immediately toll-free at (800) 555-0199.", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                ((Form)MainSDIForm).AcceptButton = btnSave;

                // The code table needs the signed-in user and server to bind the combos below.
                ctCodeTable = new CodeTable(((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).Server);

                // Needs the ctCodeTable created just above, and must come before SetInitialValues,
                // which sets the bound combos to index -1.
                LoadListsAndCombos();

                // Runs while none of the handlers from RegisterEvents are attached, so clearing
                // the dates, combos and dose boxes here fires none of this form's change logic.
                SetInitialValues();

                // The grid gets its columns now but no DataSource. It stays empty until a dosed-on
                // date is picked after loading and FilterGrid binds the cached records.
                InitGrid();

                // From here on, changes to the date, dose boxes, payment fields and patient box
                // run their handlers, though isLoading still suppresses fetching and patient
                // lookups until the end of this method.
                RegisterEvents();

                pnlMain.Visible = true;

                // The dosed-on date is focused first because the grid contents, the duplicate
                // check and the default take-on start all derive from it.
                dteDoseDate.Focus();

                // Only sets whether Move to Inventory is usable, from the signed-in user's
                // permissions.
                SetButtonState();

                // Cleared last so that handlers fired while the controls are initialised see the
                // form as still loading.
                isLoading = false;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                // Display catches this and pushes its own entry on top, so the call stack reads
                // from the handler outward.
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method used to register events on controls on the screen
        /// </summary>
        private void RegisterEvents()
        {
            // Each += adds one more subscription, so calling this twice without UnregisterEvents
            // in between would run every handler twice per event. SaveData and ClearFields pair
            // the two calls for that reason. btnMoveDoses is wired in InitializeComponent and is
            // outside this pair, and txtComment_Enter is attached in neither place.
            const String methodName = "RegisterEvents";

            try
            {
                // The search only fills the patient box and then calls txtPatientID_Leave
                // directly, so both ways of choosing a patient end in LoadPatientInfo.
                btnPatientSearch.Click += new EventHandler(btnPatientSearch_Click);
                cboInvUnitTypeWindow.SelectedIndexChanged += new EventHandler(cboInvUnitTypeWindow_SelectedIndexChanged);
                txtDose1.TextChanged += new EventHandler(txtDose1_TextChanged);
                txtDose2.TextChanged += new EventHandler(txtDose2_TextChanged);
                txtDose3.TextChanged += new EventHandler(txtDose3_TextChanged);
                txtDose4.TextChanged += new EventHandler(txtDose4_TextChanged);
                nudTODays.ValueChanged += new EventHandler(nudTODays_ValueChanged);
                txtPaymentAmount.TextChanged += new EventHandler(txtPaymentAmount_TextChanged);
                txtDosesCovered.TextChanged += new EventHandler(txtDosesCovered_TextChanged);
                btnClear.Click += new EventHandler(btnClear_Click);
                btnDeleteSelected.Click += new EventHandler(btnDeleteSelected_Click);
                btnSave.Click += new EventHandler(btnSave_Click);
                btnClose.Click += new EventHandler(btnClose_Click);
                // The filter checkbox and the dosed-on date both refilter the grid; only the date
                // change also refetches from the service first.
                chkFilterByPatient.CheckedChanged += new EventHandler(chkFilterByPatient_CheckedChanged);
                dteDoseDate.ValueChanged += new EventHandler(dteDoseDate_ValueChanged);
                // Leave rather than TextChanged, so the patient lookup and its service calls run
                // once when focus moves on, not on every keystroke.
                txtPatientID.Leave += new EventHandler(txtPatientID_Leave);
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method used to un-register events on controls on the screen
        /// </summary>
        private void UnregisterEvents()
        {
            const String methodName = "UnregisterEvents";

            try
            {
                // Removing with a new delegate instance works because delegates compare equal by
                // target and method. Removing a handler that is not attached does nothing, so
                // calling this after txtPatientID_Leave has taken itself off raises no error.
                btnPatientSearch.Click -= new EventHandler(btnPatientSearch_Click);
                cboInvUnitTypeWindow.SelectedIndexChanged -= new EventHandler(cboInvUnitTypeWindow_SelectedIndexChanged);
                txtDose1.TextChanged -= new EventHandler(txtDose1_TextChanged);
                txtDose2.TextChanged -= new EventHandler(txtDose2_TextChanged);
                txtDose3.TextChanged -= new EventHandler(txtDose3_TextChanged);
                txtDose4.TextChanged -= new EventHandler(txtDose4_TextChanged);
                nudTODays.ValueChanged -= new EventHandler(nudTODays_ValueChanged);
                txtPaymentAmount.TextChanged -= new EventHandler(txtPaymentAmount_TextChanged);
                txtDosesCovered.TextChanged -= new EventHandler(txtDosesCovered_TextChanged);
                btnClear.Click -= new EventHandler(btnClear_Click);
                btnDeleteSelected.Click -= new EventHandler(btnDeleteSelected_Click);
                btnSave.Click -= new EventHandler(btnSave_Click);
                btnClose.Click -= new EventHandler(btnClose_Click);
                chkFilterByPatient.CheckedChanged -= new EventHandler(chkFilterByPatient_CheckedChanged);
                dteDoseDate.ValueChanged -= new EventHandler(dteDoseDate_ValueChanged);
                txtPatientID.Leave -= new EventHandler(txtPatientID_Leave);
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method initialize the grid with column headers for display and manipulation of information
        /// </summary>
        private void InitGrid()
        {
            // Builds twenty columns by hand: six are shown and the other fourteen stay hidden but
            // bound, so every record member can still be read from a row's cells.
            const string methodName = "InitGrid";

            try
            {
                // Columns are cleared first so that running this again cannot add them twice.
                grdDoses.Columns.Clear();

            //Add the columns to the grid
            Xceed.Grid.DataBoundColumn columnId = new Xceed.Grid.DataBoundColumn("ID");
            // Each column name is the record member it binds to once FilterGrid sets the
            // DataSource. Renaming a member of EmergencyDosingRecord without renaming its column
            // here breaks that binding.
            Xceed.Grid.DataBoundColumn columnPatientID = new Xceed.Grid.DataBoundColumn("PatientID");
            Xceed.Grid.DataBoundColumn columnDoseNumber = new Xceed.Grid.DataBoundColumn("DoseNumber");
            Xceed.Grid.DataBoundColumn columnDosedDate = new Xceed.Grid.DataBoundColumn("DosedDate");
            Xceed.Grid.DataBoundColumn columnDosedBy = new Xceed.Grid.DataBoundColumn("DosedBy");
            Xceed.Grid.DataBoundColumn columnDoseAmount = new Xceed.Grid.DataBoundColumn("DoseAmount");
            Xceed.Grid.DataBoundColumn columnInvUnitTypeID = new Xceed.Grid.DataBoundColumn("InvUnitTypeID");
            Xceed.Grid.DataBoundColumn columnDrugTypeID = new Xceed.Grid.DataBoundColumn("DrugTypeID");
            Xceed.Grid.DataBoundColumn columnPrimaryDoseTypeID = new Xceed.Grid.DataBoundColumn("PrimaryDoseTypeID");
            Xceed.Grid.DataBoundColumn columnSplitDose = new Xceed.Grid.DataBoundColumn("SplitDose");
            Xceed.Grid.DataBoundColumn columnIsTakeout = new Xceed.Grid.DataBoundColumn("IsTakeout");
            Xceed.Grid.DataBoundColumn columnAssignedUnit = new Xceed.Grid.DataBoundColumn("AssignedUnit");
            Xceed.Grid.DataBoundColumn columnComment = new Xceed.Grid.DataBoundColumn("Comment");
            Xceed.Grid.DataBoundColumn columnImportedDate = new Xceed.Grid.DataBoundColumn("ImportedDate");
            Xceed.Grid.DataBoundColumn columnPatientDisplayID = new Xceed.Grid.DataBoundColumn("PatientDisplayID");
            Xceed.Grid.DataBoundColumn columnDosedByDisplayID = new Xceed.Grid.DataBoundColumn("DosedByDisplayID");
            Xceed.Grid.DataBoundColumn columnInvUnitTypeDesc = new Xceed.Grid.DataBoundColumn("InvUnitTypeDesc");
            Xceed.Grid.DataBoundColumn columnDrugTypeDesc = new Xceed.Grid.DataBoundColumn("DrugTypeDescription");
            Xceed.Grid.DataBoundColumn columnDoseTypeDesc = new Xceed.Grid.DataBoundColumn("DoseTypeDescription");
            Xceed.Grid.DataBoundColumn columnTakeOnDate = new Xceed.Grid.DataBoundColumn("TakeOnDate");

            // Hidden columns stay bound so their values remain available in cells, for example ID,
            // which is read by the delete.
            columnId.Visible = false;
            columnPatientID.Visible = false;
            columnDosedDate.Visible = false;
            columnDosedBy.Visible = false;
            columnInvUnitTypeID.Visible = false;
            columnDrugTypeID.Visible = false;
            columnPrimaryDoseTypeID.Visible = false;
            columnSplitDose.Visible = false;
            columnAssignedUnit.Visible = false;
            columnComment.Visible = false;
            columnImportedDate.Visible = false;
            columnDosedByDisplayID.Visible = false;
            columnInvUnitTypeDesc.Visible = false;
            columnIsTakeout.Visible = false;
              
            // VisibleIndex, not the order of the Columns.Add calls below, fixes the left-to-right
            // order: patient, dose number, amount, drug type, dose type, take-on date.
            columnPatientDisplayID.Visible = true;
            columnPatientDisplayID.VisibleIndex = 0;
            columnPatientDisplayID.Title = "Patient ID";
            columnPatientDisplayID.Width = 80;
            
            columnDoseNumber.Visible = true;
            columnDoseNumber.VisibleIndex = 1;
            columnDoseNumber.Title = "Dose #";
            columnDoseNumber.Width = 50;

            columnDoseAmount.Visible = true;
            columnDoseAmount.VisibleIndex = 2;
            columnDoseAmount.Title = "Dose Amount";
            columnDoseAmount.Width = 50;

            columnDrugTypeDesc.Visible = true;
            columnDrugTypeDesc.VisibleIndex = 3;
            columnDrugTypeDesc.Title = "Drug Type";
            columnDrugTypeDesc.Width = 100;

            columnDoseTypeDesc.Visible = true;
            columnDoseTypeDesc.VisibleIndex = 4;
            columnDoseTypeDesc.Title = "Dose Type";
            columnDoseTypeDesc.Width = 100;

            columnTakeOnDate.Visible = true;
            columnTakeOnDate.VisibleIndex = 5;
            columnTakeOnDate.Title = "Take On";
            columnTakeOnDate.Width = 100;

            grdDoses.Columns.Add(columnId);
            grdDoses.Columns.Add(columnPatientID);
            grdDoses.Columns.Add(columnDoseNumber);
            grdDoses.Columns.Add(columnDosedDate);
            grdDoses.Columns.Add(columnDosedBy);
            grdDoses.Columns.Add(columnDoseAmount);
            grdDoses.Columns.Add(columnInvUnitTypeID);
            grdDoses.Columns.Add(columnDrugTypeID);
            grdDoses.Columns.Add(columnPrimaryDoseTypeID);
            grdDoses.Columns.Add(columnSplitDose);
            grdDoses.Columns.Add(columnIsTakeout);
            grdDoses.Columns.Add(columnAssignedUnit);
            grdDoses.Columns.Add(columnComment);
            grdDoses.Columns.Add(columnImportedDate);
            grdDoses.Columns.Add(columnPatientDisplayID);
            grdDoses.Columns.Add(columnDosedByDisplayID);
            grdDoses.Columns.Add(columnInvUnitTypeDesc);
            grdDoses.Columns.Add(columnDrugTypeDesc);
            grdDoses.Columns.Add(columnDoseTypeDesc);
            grdDoses.Columns.Add(columnTakeOnDate);
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method is called to retrieve all the data from Web Services
        /// </summary>
        private void RetrieveData()
        {
            // Replaces the whole cache with the service result for the dosed-on date. It does not
            // touch the grid, so callers follow it with FilterGrid to show the new list.
            const string methodName = "RetrieveData";

            try
            {
                // With no date chosen the call is skipped and the cache keeps the records of the
                // last date fetched.
                if (dteDoseDate.BindableValue != null && dteDoseDate.BindableValue != DBNull.Value)
                {
                    // The date is read from the control here, so the thread-pool lambda below
                    // captures a plain value and does not touch the control itself.
                    DateTime dosedDate = Convert.ToDateTime(dteDoseDate.BindableValue);
                    
                    // Running the async call on the thread pool and blocking on Result keeps the
                    // call off the UI synchronization context, so it cannot deadlock, but the form
                    // freezes until the call returns.
                    AllRecordsForDosedDate = Task.Run(async () => await EmergencyDosingServiceWrapper.EmergencyDosingRetrieveAll(MainSDIForm.Server, dosedDate)).Result;
                }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method used to set the initial values on controls on the form
        /// </summary>
        private void SetInitialValues()
        {
            // Called once from InitForm; the Clear button and a finished save use ClearFields
            // instead. So the split-box enabling from MaxSplitDoses is decided only when the form
            // opens.
            const String methodName = "SetInitialValues";

            try
            {
                // Both the bound value and the text are cleared so the calendar shows blank and
                // RetrieveData, reading BindableValue, sees no date.
                dteDoseDate.BindableValue = null;
                dteDoseDate.Text = "";
                dteTakeOn.BindableValue = null;
                dteTakeOn.Text = "";
                // Index -1 leaves each combo with no selection until the user or LoadPatientInfo
                // picks one.
                cboDrugType.SelectedIndex = -1;
                cboDoseType.SelectedIndex = -1;
                cboInvUnitTypeWindow.SelectedIndex = -1;
                cboInvUnitTypeTakeout.SelectedIndex = -1;
                cboDosedBy.SelectedIndex = -1;
                txtPaymentAmount.Text = "";
                txtDosesCovered.Text = "";
                txtPatientID.Text = "";
                txtComment.Text = "";
                chkFilterByPatient.Checked = false;
                txtDose1.Text = "";
                txtDose2.Text = "";
                txtDose3.Text = "";
                txtDose4.Text = "";
                // The payment group is usable only when the ReceiveDosingPayments preference is
                // on. LoadPatientInfo may disable it again for a patient with no payment record.
                grpPayments.Enabled = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ReceiveDosingPayments");

                // Read once when the form opens, so a change to the preference takes effect the
                // next time the screen is displayed.
                int maxSplits = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaxSplitDoses");

                // All three start disabled so the branches below only turn boxes on. With
                // MaxSplitDoses of 2 only Split #2 ends up enabled.
                txtDose2.Enabled = txtDose3.Enabled = txtDose4.Enabled = false;
                
                // MaxSplitDoses decides how many split boxes are usable. For example, 3 enables
                // splits 2 and 3, while 1 or less leaves only dose 1.
                if (maxSplits > 3)
                {
                    txtDose2.Enabled = txtDose3.Enabled = txtDose4.Enabled = true;
                }
                else if (maxSplits > 2)
                {
                    txtDose2.Enabled = txtDose3.Enabled = true;
                }
                else if (maxSplits > 1)
                {
                    txtDose2.Enabled = true;;
                }

                // Save stays disabled until LoadPatientInfo finds dose info for a patient ID that
                // resolves, and is disabled again whenever that lookup fails.
                btnSave.Enabled = false;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This method calls methods to load all the combo and list controls on the form
        /// </summary>
        private void LoadListsAndCombos()
        {
            // Failures here propagate out through InitForm and Display, leaving the main panel
            // hidden.
            const String methodName = "LoadListsAndCombos";

            try
            {
                ctCodeTable.BindComboBox(new CodeTableItemCollection(), cboDrugType, 7);
                ctCodeTable.BindComboBox(new CodeTableItemCollection(), cboDoseType, 60);
                ctCodeTable.BindComboBox(new CodeTableItemCollection(), cboInvUnitTypeWindow, 64);
                ctCodeTable.BindComboBox(new CodeTableItemCollection(), cboInvUnitTypeTakeout, 64);
                ctCodeTable.BindComboBox(new CodeTableItemCollection(), cboDosedBy, 62);
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);
                
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Button Events

        /// <summary>
        /// Event that gets triggered when the patient search button gets clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPatientSearch_Click(object sender, EventArgs e)
        {
            const String methodName = "btnPatientSearch_Click";

            try
            {

                PatientSearch psearch = new PatientSearch(MainSDIForm);

                psearch.Display();

                // Only OK copies a patient into the box. Cancelling leaves the current patient and
                // all fields untouched.
                if (psearch.ButtonPressed == DialogResult.OK)
                {
                    int ipatientid = psearch.ipatientid;
                    // The search returns the internal ID, but the box holds the display ID. Other
                    // methods turn the text back into an internal ID when they need it.
                    txtPatientID.Text = CommonMethods.GetClientDisplayId(MainSDIForm.Server, ipatientid);
                    // Runs the Leave logic directly so a patient chosen in the search loads
                    // exactly as if it had been typed.
                    txtPatientID_Leave(this, null);
                }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                // Click and change handlers end the error chain here: they show the error instead
                // of rethrowing it.
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Event that gets triggered when the close button gets clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            const String methodName = "btnClose_Click";

            try
            {
                // Handlers are removed first, so focus changes while the form closes cannot run
                // txtPatientID_Leave and its service calls.
                UnregisterEvents();

                // The form is closed by the key held in Tag.
                Close(Tag.ToString());
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Event that gets triggered when the save button gets clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // SaveData rethrows every failure, and this handler shows it. By then SaveData's
            // finally block has already re-attached the handlers.
            const String methodName = "btnSave_Click";

            try
            {

                SaveData();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Saves one set of dose records per take-on date, asking before replacing dates that
        /// already have doses, then posts any payment.
        /// </summary>
        private void SaveData()
        {
            const string methodName = "SaveData";

            try
            {


            // When required fields are missing nothing is saved, and the finally block still runs.
            if (ValidateDetails())
            {
                // Zero or less means the typed text matched no patient. That case is handled by
                // the else branch below.
                long ptID = Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientID.Text);

                if (ptID > 0)
                {
                    //We may be saving start to start +X amount of days if there are takeout doses
                    int daysCount = (int)nudTODays.Value + 1;

                    // daysCount is the T/O days plus one. With a take-on start of the 10th and 2
                    // T/O days, workingDates holds the 10th, 11th and 12th.
                    List<DateTime> workingDates = new List<DateTime>();

                    for (int i = 0; i < daysCount; i++)
                    {
                        // Each date keeps the take-on start's time of day; later comparisons use
                        // only the short date text.
                        workingDates.Add(Convert.ToDateTime(dteTakeOn.BindableValue).AddDays(i));
                    }

                    // The payment belongs to the save as a whole, not to each day. It posts right
                    // after the first date that is saved, or when the user keeps the payment for a
                    // skipped date.
                    bool paymentApplied = false;

                    // Dates are handled in order and each is saved or skipped on its own. With
                    // three dates where only the 11th already has doses, the 10th saves without
                    // asking, the 11th depends on the answer, and the 12th is reached only if the
                    // answer does not stop the save.
                    foreach (DateTime workingDate in workingDates)
                    {
                        // The check reads the cached list for the form's dosed-on date, so doses
                        // for this patient filed under a different dosed-on date are not found.
                        if (!(checkDoseExistsForPatientOnDate(workingDate)))
                        {
                            DoSaveWork(ptID, workingDate);

                            if (!paymentApplied) { ApplyPayment(ptID); paymentApplied = true; }
                        }
                        else
                        {
                            // Asked once for each conflicting date, naming that date.
                            DialogResult answer = MessageBox.Show("Patient " + txtPatientID.Text + " already has one or more dose(s) entered for " + workingDate.ToShortDateString() + ". Would you like to replace these dose(s)?", "Replace Dose(s)?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (answer == DialogResult.Yes)
                            {
                                //Remove the dose that exists.
                                foreach (EmergencyDosingRecord rec in AllRecordsForDosedDate.Where((r => r.PatientID == ptID && r.TakeOnDate.ToShortDateString() == workingDate.ToShortDateString())).ToList())
                                {
                                    // Each cached record for this patient and take-on date is
                                    // deleted with its own service call before the new batch is
                                    // saved. So Yes replaces every dose number for that day, not
                                    // only the ones being entered again.
                                    bool intReturn = Task.Run(async () => await EmergencyDosingServiceWrapper.DeleteEmergencyDose(MainSDIForm.Server, rec)).Result;
                                }

                                //Save the dose
                                DoSaveWork(ptID, workingDate);
                                if (!paymentApplied) { ApplyPayment(ptID); paymentApplied = true; }

                            }
                            else if (answer == DialogResult.No && txtPaymentAmount.Text.Length > 0)
                            {
                                // Yes keeps going: no doses are saved for this date, the payment
                                // posts if it has not yet, and the loop moves to the next date.
                                DialogResult pymtQuestion = MessageBox.Show("Would you still like to Save the entered Payment Activity for this patient?", "Save Payment Activity?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (pymtQuestion == DialogResult.Yes)
                                {
                                    if (!paymentApplied) { ApplyPayment(ptID); paymentApplied = true; }
                                }
                                else
                                {
                                    // Stopping here ends the whole save. Dates already saved stay
                                    // saved, the fields keep their values and the grid is not
                                    // refreshed.
                                    txtPatientID.Focus();
                                    return;
                                }

                            }
                            else
                            {
                                // Reached on No when no payment was typed. Like the branch above,
                                // it stops the save without undoing dates already saved.
                                txtPatientID.Focus();
                                return;
                            }
                        }
                    }

                    // Clearing with false keeps the window type, dosed-by and comment for the next
                    // entry. The list is then reloaded so the duplicate check sees the new rows.
                    ClearFields(false);

                    RetrieveData();

                    // After a save the grid is always shown unfiltered, whatever the checkbox
                    // state.
                    FilterGrid(0);

                    // Focus returns to the patient box with the dates still set, ready for the
                    // next patient on the same day.
                    txtPatientID.Focus();
                }
                else
                {
                    //Bad patient ID entered.
                    MessageBox.Show("The Patient ID entered is invalid. Enter a valid Patient ID to continue.", "Invalid Patient ID", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // The patient ID text is kept so the user can correct it; the drug, dose and
                    // payment fields are cleared.
                    cboDrugType.SelectedIndex = -1;
                    cboDoseType.SelectedIndex = -1;
                    // Only this handler is removed. The finally block re-attaches all of them
                    // before SaveData returns.
                    txtPatientID.Leave -= new EventHandler(txtPatientID_Leave);
                    txtDose1.Text = "";
                    txtDose2.Text = "";
                    txtDose3.Text = "";
                    txtDose4.Text = "";
                    txtPaymentAmount.Text = "";
                    txtDosesCovered.Text = "";
                    // Each of these resets raises its change handler, so the daily and total
                    // labels recompute to blank and doses covered is cleared.
                    nudTODays.Value = 0;

                    txtPatientID.Focus();
                }
            }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {
                // Removing and then adding every handler leaves exactly one subscription each.
                // This matters because the Leave handler may have been removed earlier in the
                // save, and a plain += would otherwise add duplicates.
                UnregisterEvents();

                RegisterEvents();
            }
        }

        /// <summary>
        /// Posts one payment for the patient from the payment fields. SaveData calls it at most
        /// once per save, and nothing is sent when the payment box is empty.
        /// </summary>
        private void ApplyPayment(long ptID)
        {
            const string methodName = "ApplyPayment";

            double paymentAmt;
            double discountAmt;
            DateTime effectiveDate;
            int modifiedBy;

            try
            {
                if (txtPaymentAmount.Text.Length > 0)
                {
                    paymentAmt = CommonMethods.RemoveCurrencyFormating(txtPaymentAmount.Text);
                    // The dosed-by user is sent as both modifiedBy and UserID on the payment.
                    modifiedBy = Convert.ToInt32(cboDosedBy.SelectedValue);
                    // An empty discount label means no discount.
                    discountAmt = lblDiscountVal.Text.Length > 0 ? CommonMethods.RemoveCurrencyFormating(lblDiscountVal.Text) : 0;
                    // The payment takes effect on the dosed-on date. payDate records when it was
                    // entered.
                    effectiveDate = Convert.ToDateTime(dteDoseDate.BindableValue);

                    // amount and PaymentAmount both carry the typed payment. The balance comes
                    // from the cached paymentInfo, and the payment method from the
                    // DefaultPaymentMethodID preference. The call blocks the UI until the service
                    // answers.
                    var paymentResult = Task.Run(async () => await PaymentServiceWrapper.SavePayments(MainSDIForm.Server, new PaymentDTO()
                    {
                        patientID = (int)ptID,
                        additionalInfo = "", 
                        amount = paymentAmt,
                        balanceType = 1,
                        ChargeAmounts = "",
                        batchNumber = "",
                        ChargeTypes = "",
                        checkAmount = "",
                        checkNumber = "",
                        claimID = "",
                        commentID = 0,
                        CurrentBalance = paymentInfo.current_balance,
                        Discount = lblDiscountVal.Text.Length > 0 ? discountAmt : 0,
                        EffectiveDate = effectiveDate,
                        FlagNotes = "",
                        modifiedBy = modifiedBy,
                        payDate = DateTime.Now,
                        PaymentAmount = paymentAmt,
                        paymentMethodID = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("DefaultPaymentMethodID"),
                        paymentMethodInfo = "",
                        siteID = 1,
                        UserID = modifiedBy                    
                    })).Result;
                }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Builds the records for one take-on date from the current fields and saves them in a
        /// single call.
        /// </summary>
        private void DoSaveWork(long ptID, DateTime takeOn)
        {
            // Called once per working date by SaveData. Every record in the batch shares patient,
            // drug, dose type, comment, dosed-by user and dosed-on date; only the amount, dose
            // number, unit type and takeout flag differ.
            const string methodName = "DoSaveWork";

            try
            {

                // Only the dose-1 record for the dosed-on date counts as window; every later
                // take-on date is takeout. Dates are compared by their short date text, so the
                // time of day is ignored.
                bool isTakeout = Convert.ToDateTime(dteDoseDate.BindableValue).ToShortDateString() != takeOn.ToShortDateString();

                // With a dosed-on date of the 10th, a take-on start of the 10th and 1 T/O day,
                // dose 1 on the 10th uses the window unit type and dose 1 on the 11th uses the
                // takeout type. If the take-on start is moved to the 11th, every record is
                // takeout.
                List<EmergencyDosingRecord> toSave = new List<EmergencyDosingRecord>();

                //--Dose 1
                if (txtDose1.Text.Length > 0)
                {
                    // ID 0 marks a new record. DosedByDisplayID is looked up from the selected
                    // user ID, and SplitDose is true when any split box has text.
                    EmergencyDosingRecord r = new EmergencyDosingRecord()
                    {
                        ID = 0,
                        Comment = txtComment.Text,
                        DoseAmount = Convert.ToDouble(txtDose1.Text),
                        DosedBy = Convert.ToInt32(cboDosedBy.SelectedValue),
                        DosedByDisplayID = CommonMethods.GetUserDisplayIDFromActualID(MainSDIForm.Server, Convert.ToInt32(cboDosedBy.SelectedValue)),
                        DosedDate = Convert.ToDateTime(dteDoseDate.BindableValue),
                        DoseNumber = 1,
                        DoseTypeDescription = cboDoseType.Text,
                        DrugTypeDescription = cboDrugType.Text,
                        DrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue),
                        ImportedDate = DateTime.Now,
                        InvUnitTypeDesc = !isTakeout ? cboInvUnitTypeWindow.Text : cboInvUnitTypeTakeout.Text,
                        InvUnitTypeID = !isTakeout ? Convert.ToInt32(cboInvUnitTypeWindow.SelectedValue) : Convert.ToInt32(cboInvUnitTypeTakeout.SelectedValue),
                        IsTakeout = isTakeout,
                        PatientDisplayID = txtPatientID.Text,
                        PatientID = ptID,
                        PrimaryDoseTypeID = Convert.ToInt32(cboDoseType.SelectedValue),
                        SplitDose = txtDose2.Text.Length > 0 || txtDose3.Text.Length > 0 || txtDose4.Text.Length > 0,
                        TakeOnDate = takeOn
                    };

                    toSave.Add(r);
                }

                //--Dose 2
                if (txtDose2.Text.Length > 0 && Convert.ToDecimal(txtDose2.Text) > 0)
                {
                    // Splits 2-4 are always saved as takeout with the takeout unit type, whatever
                    // the date. A split is skipped when it is empty or zero, but dose 1 is saved
                    // whenever its box has text.
                    EmergencyDosingRecord r = new EmergencyDosingRecord()
                    {
                        ID = 0,
                        Comment = txtComment.Text,
                        DoseAmount = Convert.ToDouble(txtDose2.Text),
                        DosedBy = Convert.ToInt32(cboDosedBy.SelectedValue),
                        DosedByDisplayID = cboDosedBy.Text,
                        DosedDate = Convert.ToDateTime(dteDoseDate.BindableValue),
                        DoseNumber = 2,
                        DoseTypeDescription = cboDoseType.Text,
                        DrugTypeDescription = cboDrugType.Text,
                        DrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue),
                        ImportedDate = DateTime.Now,
                        InvUnitTypeDesc = cboInvUnitTypeTakeout.Text,
                        InvUnitTypeID = Convert.ToInt32(cboInvUnitTypeTakeout.SelectedValue),
                        IsTakeout = true,
                        PatientDisplayID = txtPatientID.Text,
                        PatientID = ptID,
                        PrimaryDoseTypeID = Convert.ToInt32(cboDoseType.SelectedValue),
                        SplitDose = txtDose2.Text.Length > 0 || txtDose3.Text.Length > 0 || txtDose4.Text.Length > 0,
                        TakeOnDate = takeOn
                    };

                    // A batch for one date holds up to four records, one for dose 1 when its box
                    // has text and one for each split above zero.
                    toSave.Add(r);
                }

                //-- Dose 3
                if (txtDose3.Text.Length > 0 && Convert.ToDecimal(txtDose3.Text) > 0)
                {
                    EmergencyDosingRecord r = new EmergencyDosingRecord()
                    {
                        ID = 0,
                        Comment = txtComment.Text,
                        DoseAmount = Convert.ToDouble(txtDose3.Text),
                        DosedBy = Convert.ToInt32(cboDosedBy.SelectedValue),
                        DosedByDisplayID = cboDosedBy.Text,
                        DosedDate = Convert.ToDateTime(dteDoseDate.BindableValue),
                        DoseNumber = 3,
                        DoseTypeDescription = cboDoseType.Text,
                        DrugTypeDescription = cboDrugType.Text,
                        DrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue),
                        ImportedDate = DateTime.Now,
                        InvUnitTypeDesc = cboInvUnitTypeTakeout.Text,
                        InvUnitTypeID = Convert.ToInt32(cboInvUnitTypeTakeout.SelectedValue),
                        IsTakeout = true,
                        PatientDisplayID = txtPatientID.Text,
                        PatientID = ptID,
                        PrimaryDoseTypeID = Convert.ToInt32(cboDoseType.SelectedValue),
                        SplitDose = txtDose2.Text.Length > 0 || txtDose3.Text.Length > 0 || txtDose4.Text.Length > 0,
                        TakeOnDate = takeOn
                    };

                    toSave.Add(r);
                }

                //-- Dose 4
                if (txtDose4.Text.Length > 0 && Convert.ToDecimal(txtDose4.Text) > 0)
                {
                    EmergencyDosingRecord r = new EmergencyDosingRecord()
                    {
                        ID = 0,
                        Comment = txtComment.Text,
                        DoseAmount = Convert.ToDouble(txtDose4.Text),
                        DosedBy = Convert.ToInt32(cboDosedBy.SelectedValue),
                        DosedByDisplayID = cboDosedBy.Text,
                        DosedDate = Convert.ToDateTime(dteDoseDate.BindableValue),
                        DoseNumber = 4,
                        DoseTypeDescription = cboDoseType.Text,
                        DrugTypeDescription = cboDrugType.Text,
                        DrugTypeID = Convert.ToInt32(cboDrugType.SelectedValue),
                        ImportedDate = DateTime.Now,
                        InvUnitTypeDesc = cboInvUnitTypeTakeout.Text,
                        InvUnitTypeID = Convert.ToInt32(cboInvUnitTypeTakeout.SelectedValue),
                        IsTakeout = true,
                        PatientDisplayID = txtPatientID.Text,
                        PatientID = ptID,
                        PrimaryDoseTypeID = Convert.ToInt32(cboDoseType.SelectedValue),
                        SplitDose = txtDose2.Text.Length > 0 || txtDose3.Text.Length > 0 || txtDose4.Text.Length > 0,
                        TakeOnDate = takeOn
                    };

                    toSave.Add(r);
                }

                // One service call per working date, so a save with 2 T/O days makes three save
                // calls, each blocking the UI until it returns.
                var saveTask = Task.Run(async () => await EmergencyDosingServiceWrapper.SaveEmergencyDoses(MainSDIForm.Server, toSave)).Result;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Answers whether the cache already holds a record for the typed patient with the given
        /// take-on date; SaveData asks this once per working date.
        /// </summary>
        private bool checkDoseExistsForPatientOnDate(DateTime workingDate)
        {
            const String methodName = "checkDoseExists";

            try
            {
                // The patient is resolved again from the box on each call rather than passed in by
                // SaveData, which read the same text.
                long patientID = Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientID.Text);

                DateTime takeOn = workingDate;
                
                // Checks only the cached list for the dosed-on date. RetrieveData must have run
                // for the current date, or this returns false.
                if (AllRecordsForDosedDate.Where((r => r.PatientID == patientID && r.TakeOnDate.ToShortDateString() == takeOn.ToShortDateString())).ToList().Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method used to clear all the controls on the screen
        /// </summary>
        /// <param name="fromButton"></param>
        private void ClearFields(bool fromButton)
        {
            // Resets the entry fields for the next patient. The dosed-on and take-on dates, the
            // cached records and the grid are left as they are, so consecutive entries for the
            // same day need only a new patient and doses.
            const String methodName = "ClearFields";

            try
            {
                // The Clear button also resets the window type, dosed-by and comment, which a
                // clear after a save keeps.
                if (fromButton)
                {
                    cboInvUnitTypeWindow.SelectedIndex = -1;
                    cboDosedBy.SelectedIndex = -1;
                    txtComment.Text = "";
                }

                // Setting the text does not raise Leave, so no patient lookup runs here.
                txtPatientID.Text = "";
                lblPatientNameVal.Text = "";
                cboDrugType.SelectedIndex = -1;
                cboDoseType.SelectedIndex = -1;
                txtPatientID.Leave -= new EventHandler(txtPatientID_Leave);
                txtDose1.Text = "";
                txtDose2.Text = "";
                txtDose3.Text = "";
                txtDose4.Text = "";
                txtPaymentAmount.Text = "";
                txtDosesCovered.Text = "";
                // Setting T/O days and the dose boxes raises their handlers, which blank the daily
                // and total labels.
                nudTODays.Value = decimal.Zero;

                // Resets label colours that ValidateDetails may have turned red on an earlier save
                // attempt.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlMain, System.Drawing.Color.Empty);

                lblreq.Visible = false;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            finally
            {

                // Same re-subscription as in SaveData, because the Leave handler is removed above.
                UnregisterEvents();

                RegisterEvents();
            }
        }

        /// <summary>
        /// Method to validate entered values on controls for making it ready for save or for doing other actions
        /// </summary>
        /// <returns></returns>
        private bool ValidateDetails()
        {
            // Returns false, after telling the user, when any required control on the main panel
            // is empty; SaveData then saves nothing.
            const String methodName = "ValidateDetails";

            try
            {
                // Colours from the previous attempt are reset first, so only fields that are still
                // missing stay red.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlMain, System.Drawing.Color.Empty);

                // Hidden again so the required-field note shows only while fields are still
                // missing.
                lblreq.Visible = false;

                // ResetLabel turns the labels of empty required controls red and returns true when
                // any were found.
                if (Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pnlMain, System.Drawing.Color.Firebrick) == true)
                {
                    //Required labels are RED now! Show the message to the user and return false
                    lblreq.Visible = true;
                    MessageBox.Show("One or more required fields are missing values. Enter all required values and try again.", "Required Values Missing", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        
        #endregion

        #region Reusable Methods

        /// <summary>
        /// Method used to populate dose amount textboxes in form using dose amounts from di (a DoseInfo object)
        /// </summary>
        /// <param name="di"></param>
        private void LoadDoseAmountsFromDoseInfo(DoseInfo di)
        {
            // Setting each box raises its TextChanged handler, so the daily and total labels
            // update as the defaults load. All four boxes are filled, including split boxes that
            // SetInitialValues disabled.
            const String methodName = "LoadDoseAmountsFromDoseInfo";

            try
            {
                // Appending an empty string turns the number into text in the current culture's
                // format. An amount of 0 becomes "0", which GetDailyTotal counts as zero and
                // DoSaveWork skips for splits.
                txtDose1.Text = di.dblDose1 + "";
                txtDose2.Text = di.dblDose2 + "";
                txtDose3.Text = di.dblDose3 + "";
                txtDose4.Text = di.dblDose4 + "";
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method used to populate select comboxe in form using values from di (a DoseInfo object)
        /// </summary>
        /// <param name="di"></param>
        private void LoadComboValuesFromDoseInfo(DoseInfo di)
        {
            const String methodName = "LoadComboValuesFromDoseInfo";

            try
            {
                // The values are code IDs matched against the items the combos were bound with in
                // LoadListsAndCombos.
                cboDoseType.SelectedValue = di.iDoseType;
                cboDrugType.SelectedValue = di.iDrugType;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Method used to show the records for the dosed date on the grid, limited to one patient when ptID is not 0
        /// </summary>
        /// <param name="ptID"></param>
        private void FilterGrid(long ptID)
        {
            const string methodName = "FilterGrid";

            try
            {
                // SaveData always passes 0. The checkbox handler passes 0 when unchecked or when
                // the patient box does not resolve to a patient.
                if (ptID != 0)
                {
                    // ToList builds a new list holding only this patient's rows, so later changes
                    // to the cache are not seen until FilterGrid runs again.
                    FilteredRecordsForDosedDate = AllRecordsForDosedDate.Where((r) => r.PatientID == ptID).ToList();
                }
                else
                {
                    // With no filter the grid shows the cached list itself, not a copy.
                    FilteredRecordsForDosedDate = AllRecordsForDosedDate;
                }

                grdDoses.DataSource = FilteredRecordsForDosedDate;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        #endregion

        #region State Changed Events

        /// <summary>
        /// Event that gets triggered when the value of the day calendar changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dteDoseDate_ValueChanged(object sender, EventArgs e)
        {
            // A new dosed-on date refetches that date's records and reapplies the current filter,
            // so the grid and the duplicate check describe the date on screen.
            const String methodName = "dteDoseDate_ValueChanged";

            try
            {
                // During InitForm the date is being reset. Skipping the fetch avoids a service
                // call before the form is ready.
                if (!isLoading)
                {
                    // Runs on the UI thread and blocks it until the service returns.
                    RetrieveData();

                    // When the box is checked, the filter uses whatever internal ID the patient
                    // box resolves to at this moment.
                    FilterGrid(chkFilterByPatient.Checked ? Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientID.Text) : 0);
                }

                // Take-on start follows the dosed-on date even while loading, so a new entry
                // starts on the dosed date unless the user changes it.
                dteTakeOn.BindableValue = dteDoseDate.BindableValue;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Event that gets triggered when the value of the checkbox related to filtering by patient changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkFilterByPatient_CheckedChanged(object sender, EventArgs e)
        {
            const String methodName = "chkFilterByPatient_CheckedChanged";

            try
            {
                if (!isLoading)
                {
                    long ptID = Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientID.Text);

                    // An empty or unknown patient shows every record, even with the box checked.
                    if (chkFilterByPatient.Checked && ptID > 0)
                    {
                        FilterGrid(Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientID.Text));
                    }
                    else
                    {
                        //Not filtering by any patient
                        FilterGrid(0);
                    }
                }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Fills Doses Covered from a payment amount typed as text. Empty or blank text clears the
        /// field.
        /// </summary>
        public void CalculateDosesCovered(string newPayment)
        {
            const string methodName = "CalculateDosesCovered";

            try
            {
                if (newPayment.Trim().Length > 0)
                {
                    // TrimStart removes any run of the symbol's characters from the front, so with
                    // a dollar-sign culture "$50.00" becomes "50.00".
                    if (newPayment.StartsWith(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol))
                        newPayment = newPayment.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray());

                    double currentPayment = Convert.ToDouble(newPayment);
                    // A control inside a disabled group reports itself as disabled, so while the
                    // payment group is off the doses-covered text is left as it is.
                    if (txtDosesCovered.Enabled)
                    {
                        // Doses covered is computed only for charge option 1. Any other option
                        // leaves the field empty.
                        if (paymentInfo.charge_option_id == 1)
                        {
                            // The variable first holds the charge per day and then the computed
                            // count.
                            double dosesCovered = paymentInfo.charge_per_day;

                            if (dosesCovered != 0)
                            {
                                // Doses covered are the whole doses paid for, truncated. A payment
                                // of 50 at 12 per day gives 4. A charge per day of 0 leaves 0.
                                dosesCovered = (int)(currentPayment / dosesCovered);
                            }

                            // Setting this text raises txtDosesCovered_TextChanged, which runs
                            // CalculateDiscount. The payment handler then runs it again with the
                            // same inputs.
                            txtDosesCovered.Text = dosesCovered.ToString();
                        }
                        else
                        {
                            txtDosesCovered.Text = "";
                        }
                    }
                }
                else
                {
                    txtDosesCovered.Text = "";
                }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Updates the discount label from the doses covered and payment amount fields.
        /// </summary>
        private void CalculateDiscount()
        {
            // Reads the doses-covered box, the payment box and the cached charge per day, and
            // writes only lblDiscountVal, which ApplyPayment later sends as the discount.
            const string methodName = "CalculateDiscount()";

            try
            {
                int daysPaidFor = 0;
                double dblDiscount = 0;
                // For any charge option other than 1 the discount label keeps its previous text.
                if (paymentInfo.charge_option_id == 1)
                {
                    // An empty doses-covered box counts as 0 days, which makes the discount zero
                    // or negative, so it shows as 0.00.
                    if (txtDosesCovered.Text != "")
                    {
                        daysPaidFor = Convert.ToInt32(CommonMethods.RemoveCurrencyFormating(txtDosesCovered.Text));
                    }

                    // With no payment typed the discount stays 0.
                    if (txtPaymentAmount.Text.Length > 0)
                    {
                        // Discount is the full price of the covered doses minus the payment. With
                        // 5 doses at 12 and a payment of 50 it is 60 - 50 = 10. With 4 doses it is
                        // 48 - 50 = -2, which is shown as 0.00.
                        dblDiscount = (daysPaidFor) * paymentInfo.charge_per_day - Convert.ToDouble(txtPaymentAmount.Text.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                    }

                    // The zero text is built from the culture's currency symbol; ApplyPayment
                    // strips that formatting again before sending the discount.
                    if (dblDiscount <= 0)
                    {
                        lblDiscountVal.Text = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "0.00";
                    }
                    else
                    {
                        lblDiscountVal.Text = CommonMethods.FormatCurrencyString(dblDiscount);
                    }
                }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Event that gets triggered when the value of the textbox related to payment amount changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPaymentAmount_TextChanged(object sender, EventArgs e)
        {
            // Doses covered is computed first so the discount below uses the new count.
            const String methodName = "txtPaymentAmount_TextChanged";

            try
            {
                CalculateDosesCovered(txtPaymentAmount.Text);
                CalculateDiscount();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Event that gets triggered when the value of the textbox related to doses covered changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDosesCovered_TextChanged(object sender, EventArgs e)
        {
            // A count typed by hand recomputes the discount too, using the same charge per day.
            const String methodName = "txtDosesCovered_TextChanged";

            try
            {
                CalculateDiscount();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Event that gets triggered when the value of the button related to clearing fields gets clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clears the entry fields without touching the dates or the grid, then returns focus
            // to the dosed-on date.
            const String methodName = "btnClear_Click";

            try
            {
                ClearFields(true);

                dteDoseDate.Focus();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Event that gets triggered when the control related to entering comments gets focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtComment_Enter(object sender, EventArgs e)
        {
            // Selecting all lets typing replace the whole comment.
            const String methodName = "txtComment_Enter";

            try
            {
                txtComment.SelectAll();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Event that gets triggered when the value of the button related to delete selection gets clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            // Deletes the one selected row on the server by its ID, then refetches the date and
            // reapplies the filter.
            const String methodName = "btnDeleteSelected_Click";

            try
            {
                // The grid allows selecting a single row, so index 0 is the only selected row.
                if (grdDoses.SelectedRows.Count > 0)
                {
                    if (MessageBox.Show("Are you sure you want to Delete the selected dose?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //Delete
                        var deleteResult = Task.Run(async () => await EmergencyDosingServiceWrapper.DeleteEmergencyDose(MainSDIForm.Server, new EmergencyDosingRecord()
                        {
                            ID = Convert.ToInt32(((Xceed.Grid.DataRow)grdDoses.SelectedRows[0]).Cells["ID"].Value)
                        })).Result;

                        // The refetch runs before the filter so the grid drops the deleted row.
                        RetrieveData();

                        // Only the row ID is sent to the delete call. The list is then refetched
                        // so the cache and the grid match the server.
                        long ptID = (txtPatientID.Text.Length > 0) ? CommonMethods.GetActiveClientIdActual(MainSDIForm.Server, txtPatientID.Text, false) : 0;

                        // An empty patient box gives 0, so with the filter checked the grid still
                        // shows every record.
                        if (chkFilterByPatient.Checked)
                        {
                            FilterGrid(ptID);
                        }
                        else
                        {
                            FilterGrid(0);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Also shown when the grid has rows but none is selected.
                    MessageBox.Show("There are no emergency dose records on the grid to delete.", "Nothing Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// The four dose boxes share this logic. Any edit recomputes the daily and total labels,
        /// and text that is not a number is shown as an error instead of being rethrown.
        /// </summary>
        private void txtDose1_TextChanged(object sender, EventArgs e)
        {
            const string methodName = "txtDose1_TextChanged";
            try
            {
                SumTotalDoses();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void txtDose2_TextChanged(object sender, EventArgs e)
        {
            const string methodName = "txtDose2_TextChanged";
            try
            {
                SumTotalDoses();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void txtDose3_TextChanged(object sender, EventArgs e)
        {
            const string methodName = "txtDose3_TextChanged";
            try
            {
                SumTotalDoses();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void txtDose4_TextChanged(object sender, EventArgs e)
        {
            const string methodName = "txtDose4_TextChanged";
            try
            {
                SumTotalDoses();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Refreshes the daily and total labels from the current split boxes and T/O days.
        /// </summary>
        private void SumTotalDoses()
        {
            const string methodName = "SumTotalDoses";

            try
            {
                // GetTotalMgs calls GetDailyTotal again, so each box is parsed twice per update;
                // both reads see the same text.
                decimal dailyTotal = GetDailyTotal();

                decimal totalMgs = GetTotalMgs();

                // A total of zero shows as blank rather than 0.
                lblDailyDose.Text = dailyTotal > (decimal)0 ? dailyTotal.ToString() : "";

                lblTotalMgs.Text = totalMgs > (decimal)0 ? totalMgs.ToString() : "";
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Used only by SumTotalDoses. T/O days come from the up-down, whose designer settings cap
        /// it at 1000.
        /// </summary>
        private decimal GetTotalMgs()
        {
            const string methodName = "GetTotalMgs";

            try
            {

                decimal dailyTotal = GetDailyTotal();

                // Total is the daily dose for the start day plus each takeout day. A daily dose of
                // 80 with 2 T/O days gives 80 + 160 = 240.
                return dailyTotal + (dailyTotal * nudTODays.Value);
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Sums the four dose boxes as decimals. With 40 in Dose #1, 20 in Split #2 and the rest
        /// empty, the result is 60.
        /// </summary>
        private decimal GetDailyTotal()
        {
            const string methodName = "GetDailyTotal";

            try
            {
                decimal d1, d2, d3, d4, dTotal = 0;

                // An empty box counts as 0. Any other text that is not a number throws, and the
                // change handler shows the error.
                d1 = txtDose1.Text.Length > 0 ? Convert.ToDecimal(txtDose1.Text) : 0;

                d2 = txtDose2.Text.Length > 0 ? Convert.ToDecimal(txtDose2.Text) : 0;

                d3 = txtDose3.Text.Length > 0 ? Convert.ToDecimal(txtDose3.Text) : 0;

                d4 = txtDose4.Text.Length > 0 ? Convert.ToDecimal(txtDose4.Text) : 0;

                dTotal = d1 + d2 + d3 + d4;

                return dTotal;
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Changing T/O days changes only the total, though the daily label is rewritten with the
        /// same value.
        /// </summary>
        private void nudTODays_ValueChanged(object sender, EventArgs e)
        {
            const String methodName = "nudTODays_ValueChanged";

            try
            {
                SumTotalDoses();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void cboInvUnitTypeWindow_SelectedIndexChanged(object sender, EventArgs e)
        {
            const String methodName = "cboInvUnitTypeWindow_SelectedIndexChanged";

            try
            {
                // Both unit combos are bound to the same code table, so the window choice can be
                // copied to the takeout combo as its default. Clearing the window type, or any
                // change during load, clears the takeout combo as well.
                if ((!isLoading) && (cboInvUnitTypeWindow.SelectedValue != null) && (cboInvUnitTypeWindow.SelectedValue != DBNull.Value))
                {
                    cboInvUnitTypeTakeout.SelectedValue = cboInvUnitTypeWindow.SelectedValue;
                }
                else
                {
                    // When the Clear button resets the window combo to -1, this branch clears the
                    // takeout combo with it.
                    cboInvUnitTypeTakeout.SelectedIndex = -1;
                }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Loads payment and dose info for the typed patient and sets which fields and buttons are
        /// usable.
        /// </summary>
        private void LoadPatientInfo()
        {
            const String methodName = "LoadPatientInfo";

            try
            {
                // While the form is loading nothing happens, not even the grid refilter at the
                // end.
                if (!isLoading)
                {
                    long ptID = Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientID.Text);

                    if (ptID > 0)
                    {
                        // Replaces the cached payment info used by the doses-covered and discount
                        // calculations and by ApplyPayment.
                        paymentInfo = Task.Run(async () => await PaymentInfoServiceWrapper.GetPaymentInfo(MainSDIForm.Server, (int)ptID)).Result;
                        // Payment info and dose info are fetched one after the other, each
                        // blocking the UI. paymentInfo is already replaced even when dose info
                        // turns out to be missing.
                        DoseInfo DI = Task.Run(async () => await DoseInfoServiceWrapper.GetDoseInfo((int)ptID)).Result;

                        // A dose-info record is required before saving is allowed. It also
                        // supplies the default drug type, dose type and split amounts.
                        if (DI != null && DI.iPatientID > 0)
                        {
                            // Payments are allowed only when the patient has a payment record with
                            // a payment type. Otherwise any typed amounts are cleared and the
                            // group is disabled.
                            if ((paymentInfo != null) && (paymentInfo.payment_type_id > 0))
                            {
                                // Re-reads the preference, so a payment group disabled for an
                                // earlier patient without payment info is enabled again for this
                                // one.
                                grpPayments.Enabled = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ReceiveDosingPayments");
                            }
                            else
                            {
                                // With the preference off there is no message, and the group keeps
                                // the state SetInitialValues gave it.
                                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ReceiveDosingPayments"))
                                {
                                    MessageBox.Show("Payment and/or Discount accounting activity cannot be entered because the selected patient has no Payment Information record on file.", "No Payment Information on File", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    if (txtPaymentAmount.Text.Length > 0)
                                    {
                                        txtPaymentAmount.Text = "";
                                    }

                                    if (txtDosesCovered.Text.Length > 0)
                                    {
                                        txtDosesCovered.Text = "";
                                    }

                                    grpPayments.Enabled = false;

                                    // Focus moves on only when the user is still on the patient
                                    // box or its search button.
                                    if (txtPatientID.Focused || btnPatientSearch.Focused)
                                    {
                                        cboDrugType.Focus();
                                    }
                                }
                            }

                            lblPatientNameVal.Text = Solsalio.Common.Common.GetNameFromClientDisplayId(MainSDIForm.Server, txtPatientID.Text);
                            // Combos are set before the amounts, and both overwrite anything the
                            // user had already chosen or typed for these fields.
                            LoadComboValuesFromDoseInfo(DI);
                            LoadDoseAmountsFromDoseInfo(DI);
                            btnSave.Enabled = true;

                            if (grdDoses.Focused)
                            {
                                grdDoses.Focus();
                            }

                            if (txtPatientID.Focused || btnPatientSearch.Focused)
                            {
                                cboDrugType.Focus();
                            }
                        }
                        else
                        {
                            // The name is still shown so the user can see which patient lacks dose
                            // info.
                            lblPatientNameVal.Text = Solsalio.Common.Common.GetNameFromClientDisplayId(MainSDIForm.Server, txtPatientID.Text);

                            MessageBox.Show("An Emergency Dosing Record cannot be saved because the selected patient has no Dosing Information record on file.", "No Dosing Information On File", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            txtPatientID.Focus();
                            btnSave.Enabled = false;
                        }
                    }
                    else
                    {
                        // An unknown ID resets the dose fields and blocks saving. An empty box
                        // shows no name at all, rather than "<Invalid Patient>".
                        if (txtPatientID.Text.Length > 0)
                        {
                            lblPatientNameVal.Text = "<Invalid Patient>";
                        }
                        else
                        {
                            lblPatientNameVal.Text = "";
                        }

                        // Save is blocked and the defaults cleared, so nothing from a previous
                        // patient stays on screen under an unknown ID.
                        btnSave.Enabled = false;
                        cboDrugType.SelectedIndex = -1;
                        cboDoseType.SelectedIndex = -1;
                        txtDose1.Text = "";
                        txtDose2.Text = "";
                        txtDose3.Text = "";
                        txtDose4.Text = "";
                        txtPaymentAmount.Text = "";
                        txtDosesCovered.Text = "";
                        nudTODays.Value = decimal.Zero;

                        if (grdDoses.Focused)
                        {
                            grdDoses.Focus();
                        }

                        // If focus had reached the last split box, it is sent back to the patient
                        // box.
                        if (txtDose4.Focused)
                        {
                            txtPatientID.Focus();
                        }
                    }

                    // The grid is limited to the current patient only while the filter box is
                    // checked. Otherwise it is shown unfiltered.
                    FilterGrid(chkFilterByPatient.Checked ? ptID : 0);
                }
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        private void txtPatientID_Leave(object sender, EventArgs e)
        {
            const string methodName = "txtPatientID_Leave";

            try
            {
                // The handler unsubscribes itself while it runs because it moves focus and shows
                // message boxes, which could raise Leave again. The finally block subscribes it
                // again on every path.
                txtPatientID.Leave -= new EventHandler(txtPatientID_Leave);

                // Resolved here only to decide on the message; LoadPatientInfo resolves it again.
                long ptID = Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientID.Text);

                // The invalid-ID message appears only when focus went to Save. Leaving the box for
                // any other control just clears the fields quietly.
                if (ptID == 0 || ptID < 0)
                {
                    // The message is only a notice. LoadPatientInfo below still runs and clears
                    // the dose and payment fields for the unknown ID.
                    if (btnSave.Focused)
                    {
                        //Bad patient ID entered.
                        MessageBox.Show("The Patient ID entered is invalid. Enter a valid Patient ID to continue.", "Invalid Patient ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (grdDoses.Focused && grdDoses.DataRows.Count > 0)
                {
                    grdDoses.Focus();
                }

                LoadPatientInfo();
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            finally
            {
                txtPatientID.Leave += new EventHandler(txtPatientID_Leave);
            }
        }

        /// <summary>
        /// Wired in InitializeComponent rather than RegisterEvents, so it stays attached while the
        /// other handlers are removed and re-added.
        /// </summary>
        private void btnMoveDoses_Click(object sender, EventArgs e)
        {
            const string methodName = "btnMoveDoses_Click";

            try
            {
                // The merge is offered only while the grid has a selected row.
                if (grdDoses.SelectedRows.Count > 0)
                {
                    // The merge and both messages use the dosed-on date on the form.
                    DateTime date = Convert.ToDateTime(dteDoseDate.BindableValue);

                    // The warning appears every time, before the date dialog.
                    MessageBox.Show("WARNING!PLEASE READ! This will move all doses submitted for a given date from emergency dose status to main inventory " + Environment.NewLine + Environment.NewLine + "Absences will be automatically removed. Inventory counts are unaffected by this process." + Environment.NewLine + Environment.NewLine + "If you have any questions, please call Solsalio Support immediately toll-free at (800) 555-0199.", "WARNING!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    
                    BaseDateSelectionForm dlgDateSelection = new BaseDateSelectionForm("Dose Date:", "Select Date:", date);

                    dlgDateSelection.ShowDialog();

                    // Only Yes runs the merge; No shows a cancellation notice.
                    if (MessageBox.Show("Emergency doses for the date " + date.ToString("MM/dd/yyyy") + " will be merged into main inventory. This is permanent, continue?", "Are you sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        // Merges every emergency dose for the date into main inventory. The list
                        // is refetched afterwards, whether the user confirmed or cancelled.
                        if (Task.Run(async () => await EmergencyDosingServiceWrapper.MergeEmergencyDoseData(MainSDIForm.Server, date)).Result)
                        {
                            // The success notice appears only when the service returns true; a
                            // false result shows nothing.
                            MessageBox.Show("Emergency doses for the date " + date.ToString("MM/dd/yyyy") + " have been merged into main inventory", "Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Inventory merge aborted.", "Canceled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    RetrieveData();

                    // The filter is reapplied with the current patient when the box is checked, as
                    // after a date change.
                    FilterGrid(chkFilterByPatient.Checked ? Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientID.Text) : 0);
                }
                else
                {
                    MessageBox.Show("There are no emergency dose records on the grid to move.", "Nothing Moved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// The permission check alone decides whether Move to Inventory is usable; the two numbers
        /// select the permission checked.
        /// </summary>
        private void SetButtonState()
        {
            const string methodName = "SetButtonState";

            try
            {
                // Moving doses to inventory is enabled only for users with this access permission.
                btnMoveDoses.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 57);
            }
            catch (TortaraException ne)
            {
                //Used for debugging.
                ne.CallStack.Push(CLASS_NAME, methodName);

                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, methodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Generated Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container holds the components created in InitializeComponent. It is
            // disposed only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form then disposes its child controls and its own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlBackGround = new NPanel();
            btnDeleteSelected = new NButton();
            lblreq = new NLabel();
            btnClear = new NButton();
            btnClose = new NButton();
            btnSave = new NButton();
            grpEmergencyDoses = new NGroupBox();
            chkFilterByPatient = new NCheckBox();
            grdDoses = new NGrid();
            dataRowTemplate1 = new Xceed.Grid.DataRow();
            columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            grpDoseDetails = new NGroupBox();
            lblPatientName = new NLabel();
            lblPatientNameVal = new NLabel();
            cboInvUnitTypeTakeout = new NStandardCombo();
            lblTakeoutType = new NLabel();
            grpPayments = new NGroupBox();
            lblDiscountVal = new NLabel();
            txtDosesCovered = new NNumericTextBox();
            lblDosesCovered = new NLabel();
            txtPaymentAmount = new NNumericTextBox();
            lblPaymentAmt = new NLabel();
            lblDiscount = new NLabel();
            dteTakeOn = new NJanusCalendar();
            lblTakeOn = new NLabel();
            cboDosedBy = new NStandardCombo();
            lblDosedBy = new NLabel();
            txtComment = new NSimpleTextBox();
            lblComment = new NLabel();
            grpDoseAmounts = new NGroupBox();
            nudTODays = new NNumericUpDown();
            lblTotalMgs = new NLabel();
            lblTODaysDisplay = new NLabel();
            nLabel16 = new NLabel();
            lblDailyDose = new NLabel();
            nLabel15 = new NLabel();
            txtDose4 = new NNumericTextBox();
            lblDose4 = new NLabel();
            txtDose3 = new NNumericTextBox();
            lblDose3 = new NLabel();
            txtDose2 = new NNumericTextBox();
            lblDose2 = new NLabel();
            txtDose1 = new NNumericTextBox();
            lblDose1 = new NLabel();
            cboInvUnitTypeWindow = new NStandardCombo();
            lblInvType = new NLabel();
            btnPatientSearch = new NButton();
            txtPatientID = new NSimpleTextBox();
            lblPatientID = new NLabel();
            cboDoseType = new NStandardCombo();
            lblDoseType = new NLabel();
            cboDrugType = new NStandardCombo();
            lblDrugType = new NLabel();
            dteDoseDate = new NJanusCalendar();
            lblDoseDate = new NLabel();
            btnMoveDoses = new NButton();
            pnlMain.SuspendLayout();
            pnlBackGround.SuspendLayout();
            grpEmergencyDoses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDoses).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
            grpDoseDetails.SuspendLayout();
            grpPayments.SuspendLayout();
            grpDoseAmounts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudTODays).BeginInit();
            SuspendLayout();
            // 
            // pnlRightSizable
            // 
            pnlRightSizable.Location = new System.Drawing.Point(788, 1);
            pnlRightSizable.Size = new System.Drawing.Size(0, 492);
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(pnlBackGround);
            pnlMain.Size = new System.Drawing.Size(787, 492);
            // 
            // pnlBackGround
            // 
            pnlBackGround.AssociatedLabel = null;
            pnlBackGround.BackColor = System.Drawing.Color.Transparent;
            pnlBackGround.CanGrowHorizontally = false;
            pnlBackGround.CanGrowVertically = false;
            pnlBackGround.Controls.Add(btnMoveDoses);
            pnlBackGround.Controls.Add(btnDeleteSelected);
            pnlBackGround.Controls.Add(lblreq);
            pnlBackGround.Controls.Add(btnClear);
            pnlBackGround.Controls.Add(btnClose);
            pnlBackGround.Controls.Add(btnSave);
            pnlBackGround.Controls.Add(grpEmergencyDoses);
            pnlBackGround.Controls.Add(grpDoseDetails);
            pnlBackGround.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlBackGround.FixedHeight = 0D;
            pnlBackGround.FixedWidth = 0D;
            pnlBackGround.HeightFactor = 1D;
            pnlBackGround.Location = new System.Drawing.Point(0, 0);
            pnlBackGround.Name = "pnlBackGround";
            pnlBackGround.Required = false;
            pnlBackGround.Size = new System.Drawing.Size(785, 490);
            pnlBackGround.TabIndex = 9;
            pnlBackGround.WidthFactor = 1D;
            // 
            // btnDeleteSelected
            // 
            btnDeleteSelected.AssociatedLabel = null;
            btnDeleteSelected.AssociatedMenuName = null;
            btnDeleteSelected.ButtonFunction = NButton.ButtonType.Other;
            btnDeleteSelected.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnDeleteSelected.Location = new System.Drawing.Point(522, 460);
            btnDeleteSelected.Name = "btnDeleteSelected";
            btnDeleteSelected.Required = false;
            btnDeleteSelected.Size = new System.Drawing.Size(86, 23);
            btnDeleteSelected.TabIndex = 10;
            btnDeleteSelected.Text = "&Delete Selected";
            btnDeleteSelected.UseVisualStyleBackColor = true;
            // 
            // lblreq
            // 
            lblreq.AssociatedLabel = null;
            lblreq.AutoSize = true;
            lblreq.ForeColor = System.Drawing.Color.Firebrick;
            lblreq.IsDataLabel = false;
            lblreq.Location = new System.Drawing.Point(8, 465);
            lblreq.Name = "lblreq";
            lblreq.Required = false;
            lblreq.Size = new System.Drawing.Size(79, 13);
            lblreq.TabIndex = 13;
            lblreq.Text = "*Required Field";
            lblreq.Visible = false;
            // 
            // btnClear
            // 
            btnClear.AssociatedLabel = null;
            btnClear.AssociatedMenuName = null;
            btnClear.ButtonFunction = NButton.ButtonType.Other;
            btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnClear.Location = new System.Drawing.Point(373, 460);
            btnClear.Name = "btnClear";
            btnClear.Required = false;
            btnClear.Size = new System.Drawing.Size(75, 23);
            btnClear.TabIndex = 9;
            btnClear.Text = "C&lear Fields";
            btnClear.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            btnClose.AssociatedLabel = null;
            btnClose.AssociatedMenuName = null;
            btnClose.ButtonFunction = NButton.ButtonType.Other;
            btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnClose.Location = new System.Drawing.Point(695, 460);
            btnClose.Name = "btnClose";
            btnClose.Required = false;
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 12;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            btnSave.AssociatedLabel = null;
            btnSave.AssociatedMenuName = null;
            btnSave.ButtonFunction = NButton.ButtonType.Other;
            btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnSave.Location = new System.Drawing.Point(614, 460);
            btnSave.Name = "btnSave";
            btnSave.Required = false;
            btnSave.Size = new System.Drawing.Size(75, 23);
            btnSave.TabIndex = 11;
            btnSave.Text = "&Save Dose";
            btnSave.UseVisualStyleBackColor = true;
            // 
            // grpEmergencyDoses
            // 
            grpEmergencyDoses.AssociatedLabel = null;
            grpEmergencyDoses.CanGrowHorizontally = false;
            grpEmergencyDoses.CanGrowVertically = false;
            grpEmergencyDoses.Controls.Add(chkFilterByPatient);
            grpEmergencyDoses.Controls.Add(grdDoses);
            grpEmergencyDoses.FixedHeight = 0D;
            grpEmergencyDoses.FixedWidth = 0D;
            grpEmergencyDoses.HeightFactor = 1D;
            grpEmergencyDoses.Location = new System.Drawing.Point(458, 9);
            grpEmergencyDoses.Name = "grpEmergencyDoses";
            grpEmergencyDoses.Required = false;
            grpEmergencyDoses.Size = new System.Drawing.Size(319, 444);
            grpEmergencyDoses.TabIndex = 7;
            grpEmergencyDoses.TabStop = false;
            grpEmergencyDoses.Text = "Emergency Doses for Dosed On Date";
            grpEmergencyDoses.WidthFactor = 1D;
            // 
            // chkFilterByPatient
            // 
            chkFilterByPatient.AssociatedLabel = null;
            chkFilterByPatient.AutoSize = true;
            chkFilterByPatient.IsDirty = false;
            chkFilterByPatient.Location = new System.Drawing.Point(7, 31);
            chkFilterByPatient.Name = "chkFilterByPatient";
            chkFilterByPatient.Required = false;
            chkFilterByPatient.Size = new System.Drawing.Size(135, 17);
            chkFilterByPatient.TabIndex = 0;
            chkFilterByPatient.Text = "Filter by Current Patient";
            chkFilterByPatient.UseVisualStyleBackColor = true;
            // 
            // grdDoses
            // 
            grdDoses.AllowCellNavigation = false;
            grdDoses.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grdDoses.DataRowTemplate = dataRowTemplate1;
            grdDoses.FixedColumnSplitter.Visible = false;
            grdDoses.FixedHeaderRows.Add(columnManagerRow1);
            grdDoses.Location = new System.Drawing.Point(6, 55);
            grdDoses.Name = "grdDoses";
            grdDoses.ReadOnly = true;
            grdDoses.RowSelectorPane.Visible = false;
            grdDoses.SelectionBackColor = System.Drawing.Color.SteelBlue;
            grdDoses.SelectionMode = System.Windows.Forms.SelectionMode.One;
            grdDoses.Size = new System.Drawing.Size(298, 379);
            grdDoses.TabIndex = 0;
            grdDoses.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // grpDoseDetails
            // 
            grpDoseDetails.AssociatedLabel = null;
            grpDoseDetails.CanGrowHorizontally = false;
            grpDoseDetails.CanGrowVertically = false;
            grpDoseDetails.Controls.Add(lblPatientName);
            grpDoseDetails.Controls.Add(lblPatientNameVal);
            grpDoseDetails.Controls.Add(cboInvUnitTypeTakeout);
            grpDoseDetails.Controls.Add(lblTakeoutType);
            grpDoseDetails.Controls.Add(grpPayments);
            grpDoseDetails.Controls.Add(dteTakeOn);
            grpDoseDetails.Controls.Add(lblTakeOn);
            grpDoseDetails.Controls.Add(cboDosedBy);
            grpDoseDetails.Controls.Add(txtComment);
            grpDoseDetails.Controls.Add(lblComment);
            grpDoseDetails.Controls.Add(grpDoseAmounts);
            grpDoseDetails.Controls.Add(lblDosedBy);
            grpDoseDetails.Controls.Add(cboInvUnitTypeWindow);
            grpDoseDetails.Controls.Add(lblInvType);
            grpDoseDetails.Controls.Add(btnPatientSearch);
            grpDoseDetails.Controls.Add(txtPatientID);
            grpDoseDetails.Controls.Add(lblPatientID);
            grpDoseDetails.Controls.Add(cboDoseType);
            grpDoseDetails.Controls.Add(lblDoseType);
            grpDoseDetails.Controls.Add(cboDrugType);
            grpDoseDetails.Controls.Add(lblDrugType);
            grpDoseDetails.Controls.Add(dteDoseDate);
            grpDoseDetails.Controls.Add(lblDoseDate);
            grpDoseDetails.FixedHeight = 0D;
            grpDoseDetails.FixedWidth = 0D;
            grpDoseDetails.HeightFactor = 1D;
            grpDoseDetails.Location = new System.Drawing.Point(-1, 9);
            grpDoseDetails.Name = "grpDoseDetails";
            grpDoseDetails.Required = false;
            grpDoseDetails.Size = new System.Drawing.Size(456, 444);
            grpDoseDetails.TabIndex = 6;
            grpDoseDetails.TabStop = false;
            grpDoseDetails.Text = "Dose Details";
            grpDoseDetails.WidthFactor = 1D;
            // 
            // lblPatientName
            // 
            lblPatientName.AssociatedLabel = null;
            lblPatientName.AutoSize = true;
            lblPatientName.IsDataLabel = false;
            lblPatientName.Location = new System.Drawing.Point(235, 48);
            lblPatientName.Name = "lblPatientName";
            lblPatientName.Required = false;
            lblPatientName.Size = new System.Drawing.Size(74, 13);
            lblPatientName.TabIndex = 24;
            lblPatientName.Text = "Patient Name:";
            // 
            // lblPatientNameVal
            // 
            lblPatientNameVal.AssociatedLabel = null;
            lblPatientNameVal.AutoSize = true;
            lblPatientNameVal.ForeColor = System.Drawing.Color.Blue;
            lblPatientNameVal.IsDataLabel = false;
            lblPatientNameVal.Location = new System.Drawing.Point(312, 48);
            lblPatientNameVal.Name = "lblPatientNameVal";
            lblPatientNameVal.Required = false;
            lblPatientNameVal.Size = new System.Drawing.Size(0, 13);
            lblPatientNameVal.TabIndex = 23;
            // 
            // cboInvUnitTypeTakeout
            // 
            cboInvUnitTypeTakeout.AssociatedLabel = lblTakeoutType;
            cboInvUnitTypeTakeout.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboInvUnitTypeTakeout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboInvUnitTypeTakeout.FormattingEnabled = true;
            cboInvUnitTypeTakeout.IsDirty = false;
            cboInvUnitTypeTakeout.Location = new System.Drawing.Point(313, 130);
            cboInvUnitTypeTakeout.Name = "cboInvUnitTypeTakeout";
            cboInvUnitTypeTakeout.Required = true;
            cboInvUnitTypeTakeout.Size = new System.Drawing.Size(136, 21);
            cboInvUnitTypeTakeout.TabIndex = 7;
            // 
            // lblTakeoutType
            // 
            lblTakeoutType.AssociatedLabel = null;
            lblTakeoutType.AutoSize = true;
            lblTakeoutType.IsDataLabel = false;
            lblTakeoutType.Location = new System.Drawing.Point(234, 133);
            lblTakeoutType.Name = "lblTakeoutType";
            lblTakeoutType.Required = false;
            lblTakeoutType.Size = new System.Drawing.Size(77, 13);
            lblTakeoutType.TabIndex = 22;
            lblTakeoutType.Text = "Takeout Type:";
            // 
            // grpPayments
            // 
            grpPayments.AssociatedLabel = null;
            grpPayments.CanGrowHorizontally = false;
            grpPayments.CanGrowVertically = false;
            grpPayments.Controls.Add(lblDiscountVal);
            grpPayments.Controls.Add(txtDosesCovered);
            grpPayments.Controls.Add(txtPaymentAmount);
            grpPayments.Controls.Add(lblDiscount);
            grpPayments.Controls.Add(lblDosesCovered);
            grpPayments.Controls.Add(lblPaymentAmt);
            grpPayments.FixedHeight = 0D;
            grpPayments.FixedWidth = 0D;
            grpPayments.HeightFactor = 1D;
            grpPayments.Location = new System.Drawing.Point(6, 328);
            grpPayments.Name = "grpPayments";
            grpPayments.Required = false;
            grpPayments.Size = new System.Drawing.Size(444, 51);
            grpPayments.TabIndex = 10;
            grpPayments.TabStop = false;
            grpPayments.Text = "Payments";
            grpPayments.WidthFactor = 1D;
            // 
            // lblDiscountVal
            // 
            lblDiscountVal.AssociatedLabel = null;
            lblDiscountVal.AutoSize = true;
            lblDiscountVal.IsDataLabel = false;
            lblDiscountVal.Location = new System.Drawing.Point(357, 21);
            lblDiscountVal.Name = "lblDiscountVal";
            lblDiscountVal.Required = false;
            lblDiscountVal.Size = new System.Drawing.Size(0, 13);
            lblDiscountVal.TabIndex = 14;
            // 
            // txtDosesCovered
            // 
            txtDosesCovered.AllowNegative = false;
            txtDosesCovered.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtDosesCovered.AssociatedLabel = lblDosesCovered;
            txtDosesCovered.ForceDecimals = false;
            txtDosesCovered.HiddenText = "";
            txtDosesCovered.IsDirty = false;
            txtDosesCovered.Location = new System.Drawing.Point(246, 18);
            txtDosesCovered.MaxValue = 2147483647D;
            txtDosesCovered.MinValue = 0D;
            txtDosesCovered.Name = "txtDosesCovered";
            txtDosesCovered.NumberOfDecimalDigits = 2;
            txtDosesCovered.NumericTextBoxType = NNumericTextBox.NumType.Int;
            txtDosesCovered.Required = false;
            txtDosesCovered.ShowCutCopyPasteContextMenu = false;
            txtDosesCovered.Size = new System.Drawing.Size(47, 19);
            txtDosesCovered.TabIndex = 1;
            txtDosesCovered.UnderlineYOffset = 0;
            // 
            // lblDosesCovered
            // 
            lblDosesCovered.AssociatedLabel = null;
            lblDosesCovered.AutoSize = true;
            lblDosesCovered.IsDataLabel = false;
            lblDosesCovered.Location = new System.Drawing.Point(157, 21);
            lblDosesCovered.Name = "lblDosesCovered";
            lblDosesCovered.Required = false;
            lblDosesCovered.Size = new System.Drawing.Size(83, 13);
            lblDosesCovered.TabIndex = 10;
            lblDosesCovered.Text = "Doses Covered:";
            // 
            // txtPaymentAmount
            // 
            txtPaymentAmount.AllowNegative = false;
            txtPaymentAmount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPaymentAmount.AssociatedLabel = lblPaymentAmt;
            txtPaymentAmount.ForceDecimals = false;
            txtPaymentAmount.HiddenText = "";
            txtPaymentAmount.IsDirty = false;
            txtPaymentAmount.Location = new System.Drawing.Point(104, 18);
            txtPaymentAmount.MaxValue = 2147483647D;
            txtPaymentAmount.MinValue = 0D;
            txtPaymentAmount.Name = "txtPaymentAmount";
            txtPaymentAmount.NumberOfDecimalDigits = 2;
            txtPaymentAmount.NumericTextBoxType = NNumericTextBox.NumType.Currency;
            txtPaymentAmount.Required = false;
            txtPaymentAmount.ShowCutCopyPasteContextMenu = false;
            txtPaymentAmount.Size = new System.Drawing.Size(47, 19);
            txtPaymentAmount.TabIndex = 0;
            txtPaymentAmount.UnderlineYOffset = 0;
            // 
            // lblPaymentAmt
            // 
            lblPaymentAmt.AssociatedLabel = null;
            lblPaymentAmt.AutoSize = true;
            lblPaymentAmt.IsDataLabel = false;
            lblPaymentAmt.Location = new System.Drawing.Point(8, 21);
            lblPaymentAmt.Name = "lblPaymentAmt";
            lblPaymentAmt.Required = false;
            lblPaymentAmt.Size = new System.Drawing.Size(90, 13);
            lblPaymentAmt.TabIndex = 8;
            lblPaymentAmt.Text = "Payment Amount:";
            // 
            // lblDiscount
            // 
            lblDiscount.AssociatedLabel = null;
            lblDiscount.AutoSize = true;
            lblDiscount.IsDataLabel = false;
            lblDiscount.Location = new System.Drawing.Point(299, 21);
            lblDiscount.Name = "lblDiscount";
            lblDiscount.Required = false;
            lblDiscount.Size = new System.Drawing.Size(52, 13);
            lblDiscount.TabIndex = 1;
            lblDiscount.Text = "Discount:";
            // 
            // dteTakeOn
            // 
            dteTakeOn.AssociatedLabel = lblTakeOn;
            dteTakeOn.BindableValue = new System.DateTime(2017, 8, 30, 0, 0, 0, 0);
            dteTakeOn.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteTakeOn.DropDownCalendar.Name = "";
            dteTakeOn.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteTakeOn.DropDownCalendar.TabIndex = 0;
            dteTakeOn.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            dteTakeOn.IsDirty = false;
            dteTakeOn.Location = new System.Drawing.Point(313, 14);
            dteTakeOn.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteTakeOn.Name = "dteTakeOn";
            dteTakeOn.Nullable = true;
            dteTakeOn.Required = true;
            dteTakeOn.Size = new System.Drawing.Size(81, 20);
            dteTakeOn.TabIndex = 1;
            dteTakeOn.Value = new System.DateTime(2017, 8, 30, 0, 0, 0, 0);
            // 
            // lblTakeOn
            // 
            lblTakeOn.AssociatedLabel = null;
            lblTakeOn.AutoSize = true;
            lblTakeOn.IsDataLabel = false;
            lblTakeOn.Location = new System.Drawing.Point(234, 18);
            lblTakeOn.Name = "lblTakeOn";
            lblTakeOn.Required = false;
            lblTakeOn.Size = new System.Drawing.Size(77, 13);
            lblTakeOn.TabIndex = 17;
            lblTakeOn.Text = "Take On Start:";
            // 
            // cboDosedBy
            // 
            cboDosedBy.AssociatedLabel = lblDosedBy;
            cboDosedBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboDosedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDosedBy.FormattingEnabled = true;
            cboDosedBy.IsDirty = false;
            cboDosedBy.Location = new System.Drawing.Point(72, 103);
            cboDosedBy.Name = "cboDosedBy";
            cboDosedBy.Required = true;
            cboDosedBy.Size = new System.Drawing.Size(136, 21);
            cboDosedBy.TabIndex = 5;
            // 
            // lblDosedBy
            // 
            lblDosedBy.AssociatedLabel = null;
            lblDosedBy.AutoSize = true;
            lblDosedBy.IsDataLabel = false;
            lblDosedBy.Location = new System.Drawing.Point(9, 106);
            lblDosedBy.Name = "lblDosedBy";
            lblDosedBy.Required = false;
            lblDosedBy.Size = new System.Drawing.Size(56, 13);
            lblDosedBy.TabIndex = 11;
            lblDosedBy.Text = "Dosed By:";
            // 
            // txtComment
            // 
            txtComment.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtComment.AssociatedLabel = lblComment;
            txtComment.HiddenText = "";
            txtComment.IsDirty = false;
            txtComment.Location = new System.Drawing.Point(237, 188);
            txtComment.Multiline = true;
            txtComment.Name = "txtComment";
            txtComment.Required = false;
            txtComment.ShowCutCopyPasteContextMenu = false;
            txtComment.Size = new System.Drawing.Size(211, 134);
            txtComment.TabIndex = 8;
            txtComment.TextBoxType = NSimpleTextBox.Type.NoPunctuation;
            txtComment.UnderlineYOffset = 0;
            // 
            // lblComment
            // 
            lblComment.AssociatedLabel = null;
            lblComment.AutoSize = true;
            lblComment.IsDataLabel = false;
            lblComment.Location = new System.Drawing.Point(235, 172);
            lblComment.Name = "lblComment";
            lblComment.Required = false;
            lblComment.Size = new System.Drawing.Size(54, 13);
            lblComment.TabIndex = 9;
            lblComment.Text = "Comment:";
            // 
            // grpDoseAmounts
            // 
            grpDoseAmounts.AssociatedLabel = null;
            grpDoseAmounts.CanGrowHorizontally = false;
            grpDoseAmounts.CanGrowVertically = false;
            grpDoseAmounts.Controls.Add(nudTODays);
            grpDoseAmounts.Controls.Add(lblTotalMgs);
            grpDoseAmounts.Controls.Add(lblTODaysDisplay);
            grpDoseAmounts.Controls.Add(nLabel16);
            grpDoseAmounts.Controls.Add(lblDailyDose);
            grpDoseAmounts.Controls.Add(nLabel15);
            grpDoseAmounts.Controls.Add(txtDose4);
            grpDoseAmounts.Controls.Add(lblDose4);
            grpDoseAmounts.Controls.Add(txtDose3);
            grpDoseAmounts.Controls.Add(lblDose3);
            grpDoseAmounts.Controls.Add(txtDose2);
            grpDoseAmounts.Controls.Add(lblDose2);
            grpDoseAmounts.Controls.Add(txtDose1);
            grpDoseAmounts.Controls.Add(lblDose1);
            grpDoseAmounts.FixedHeight = 0D;
            grpDoseAmounts.FixedWidth = 0D;
            grpDoseAmounts.HeightFactor = 1D;
            grpDoseAmounts.Location = new System.Drawing.Point(3, 133);
            grpDoseAmounts.Name = "grpDoseAmounts";
            grpDoseAmounts.Required = false;
            grpDoseAmounts.Size = new System.Drawing.Size(205, 189);
            grpDoseAmounts.TabIndex = 9;
            grpDoseAmounts.TabStop = false;
            grpDoseAmounts.Text = "Dose Amounts";
            grpDoseAmounts.WidthFactor = 1D;
            // 
            // nudTODays
            // 
            nudTODays.AssociatedLabel = null;
            nudTODays.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            nudTODays.ForeColor = System.Drawing.Color.RoyalBlue;
            nudTODays.IsDirty = false;
            nudTODays.Location = new System.Drawing.Point(93, 130);
            nudTODays.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            nudTODays.Name = "nudTODays";
            nudTODays.Required = false;
            nudTODays.Size = new System.Drawing.Size(57, 26);
            nudTODays.TabIndex = 4;
            // 
            // lblTotalMgs
            // 
            lblTotalMgs.AssociatedLabel = null;
            lblTotalMgs.AutoSize = true;
            lblTotalMgs.ForeColor = System.Drawing.Color.RoyalBlue;
            ((Label)lblTotalMgs).ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTotalMgs.IsDataLabel = false;
            lblTotalMgs.Location = new System.Drawing.Point(90, 160);
            lblTotalMgs.Name = "lblTotalMgs";
            lblTotalMgs.Required = false;
            lblTotalMgs.Size = new System.Drawing.Size(0, 13);
            lblTotalMgs.TabIndex = 12;
            // 
            // lblTODaysDisplay
            // 
            lblTODaysDisplay.AssociatedLabel = null;
            lblTODaysDisplay.AutoSize = true;
            lblTODaysDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            ((Label)lblTODaysDisplay).ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTODaysDisplay.IsDataLabel = false;
            lblTODaysDisplay.Location = new System.Drawing.Point(12, 137);
            lblTODaysDisplay.Name = "lblTODaysDisplay";
            lblTODaysDisplay.Required = false;
            lblTODaysDisplay.Size = new System.Drawing.Size(57, 13);
            lblTODaysDisplay.TabIndex = 11;
            lblTODaysDisplay.Text = "T/O Days:";
            // 
            // nLabel16
            // 
            nLabel16.AssociatedLabel = null;
            nLabel16.AutoSize = true;
            ((Label)nLabel16).ImeMode = System.Windows.Forms.ImeMode.NoControl;
            nLabel16.IsDataLabel = false;
            nLabel16.Location = new System.Drawing.Point(12, 160);
            nLabel16.Name = "nLabel16";
            nLabel16.Required = false;
            nLabel16.Size = new System.Drawing.Size(57, 13);
            nLabel16.TabIndex = 10;
            nLabel16.Text = "Total Mgs:";
            // 
            // lblDailyDose
            // 
            lblDailyDose.AssociatedLabel = null;
            lblDailyDose.AutoSize = true;
            lblDailyDose.ForeColor = System.Drawing.Color.RoyalBlue;
            ((Label)lblDailyDose).ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblDailyDose.IsDataLabel = false;
            lblDailyDose.Location = new System.Drawing.Point(90, 114);
            lblDailyDose.Name = "lblDailyDose";
            lblDailyDose.Required = false;
            lblDailyDose.Size = new System.Drawing.Size(0, 13);
            lblDailyDose.TabIndex = 11;
            // 
            // nLabel15
            // 
            nLabel15.AssociatedLabel = null;
            nLabel15.AutoSize = true;
            ((Label)nLabel15).ImeMode = System.Windows.Forms.ImeMode.NoControl;
            nLabel15.IsDataLabel = false;
            nLabel15.Location = new System.Drawing.Point(12, 114);
            nLabel15.Name = "nLabel15";
            nLabel15.Required = false;
            nLabel15.Size = new System.Drawing.Size(61, 13);
            nLabel15.TabIndex = 9;
            nLabel15.Text = "Daily Dose:";
            // 
            // txtDose4
            // 
            txtDose4.AllowNegative = false;
            txtDose4.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtDose4.AssociatedLabel = lblDose4;
            txtDose4.ForceDecimals = false;
            txtDose4.HiddenText = "";
            txtDose4.IsDirty = false;
            txtDose4.Location = new System.Drawing.Point(93, 88);
            txtDose4.MaxValue = 2147483647D;
            txtDose4.MinValue = 0D;
            txtDose4.Name = "txtDose4";
            txtDose4.NumberOfDecimalDigits = 2;
            txtDose4.NumericTextBoxType = NNumericTextBox.NumType.SignedInt;
            txtDose4.Required = false;
            txtDose4.ShowCutCopyPasteContextMenu = false;
            txtDose4.Size = new System.Drawing.Size(61, 19);
            txtDose4.TabIndex = 3;
            txtDose4.UnderlineYOffset = 0;
            // 
            // lblDose4
            // 
            lblDose4.AssociatedLabel = null;
            lblDose4.AutoSize = true;
            lblDose4.IsDataLabel = false;
            lblDose4.Location = new System.Drawing.Point(12, 91);
            lblDose4.Name = "lblDose4";
            lblDose4.Required = false;
            lblDose4.Size = new System.Drawing.Size(46, 13);
            lblDose4.TabIndex = 6;
            lblDose4.Text = "Split #4:";
            // 
            // txtDose3
            // 
            txtDose3.AllowNegative = false;
            txtDose3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtDose3.AssociatedLabel = lblDose3;
            txtDose3.ForceDecimals = false;
            txtDose3.HiddenText = "";
            txtDose3.IsDirty = false;
            txtDose3.Location = new System.Drawing.Point(93, 65);
            txtDose3.MaxValue = 2147483647D;
            txtDose3.MinValue = 0D;
            txtDose3.Name = "txtDose3";
            txtDose3.NumberOfDecimalDigits = 2;
            txtDose3.NumericTextBoxType = NNumericTextBox.NumType.SignedInt;
            txtDose3.Required = false;
            txtDose3.ShowCutCopyPasteContextMenu = false;
            txtDose3.Size = new System.Drawing.Size(61, 19);
            txtDose3.TabIndex = 2;
            txtDose3.UnderlineYOffset = 0;
            // 
            // lblDose3
            // 
            lblDose3.AssociatedLabel = null;
            lblDose3.AutoSize = true;
            lblDose3.IsDataLabel = false;
            lblDose3.Location = new System.Drawing.Point(12, 68);
            lblDose3.Name = "lblDose3";
            lblDose3.Required = false;
            lblDose3.Size = new System.Drawing.Size(46, 13);
            lblDose3.TabIndex = 4;
            lblDose3.Text = "Split #3:";
            // 
            // txtDose2
            // 
            txtDose2.AllowNegative = false;
            txtDose2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtDose2.AssociatedLabel = lblDose2;
            txtDose2.ForceDecimals = false;
            txtDose2.HiddenText = "";
            txtDose2.IsDirty = false;
            txtDose2.Location = new System.Drawing.Point(93, 42);
            txtDose2.MaxValue = 2147483647D;
            txtDose2.MinValue = 0D;
            txtDose2.Name = "txtDose2";
            txtDose2.NumberOfDecimalDigits = 2;
            txtDose2.NumericTextBoxType = NNumericTextBox.NumType.SignedInt;
            txtDose2.Required = false;
            txtDose2.ShowCutCopyPasteContextMenu = false;
            txtDose2.Size = new System.Drawing.Size(61, 19);
            txtDose2.TabIndex = 1;
            txtDose2.UnderlineYOffset = 0;
            // 
            // lblDose2
            // 
            lblDose2.AssociatedLabel = null;
            lblDose2.AutoSize = true;
            lblDose2.IsDataLabel = false;
            lblDose2.Location = new System.Drawing.Point(12, 45);
            lblDose2.Name = "lblDose2";
            lblDose2.Required = false;
            lblDose2.Size = new System.Drawing.Size(46, 13);
            lblDose2.TabIndex = 2;
            lblDose2.Text = "Split #2:";
            // 
            // txtDose1
            // 
            txtDose1.AllowNegative = false;
            txtDose1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtDose1.AssociatedLabel = lblDose1;
            txtDose1.ForceDecimals = false;
            txtDose1.HiddenText = "";
            txtDose1.IsDirty = false;
            txtDose1.Location = new System.Drawing.Point(93, 19);
            txtDose1.MaxValue = 2147483647D;
            txtDose1.MinValue = 0D;
            txtDose1.Name = "txtDose1";
            txtDose1.NumberOfDecimalDigits = 2;
            txtDose1.NumericTextBoxType = NNumericTextBox.NumType.SignedInt;
            txtDose1.Required = true;
            txtDose1.ShowCutCopyPasteContextMenu = false;
            txtDose1.Size = new System.Drawing.Size(61, 19);
            txtDose1.TabIndex = 0;
            txtDose1.UnderlineYOffset = 0;
            // 
            // lblDose1
            // 
            lblDose1.AssociatedLabel = null;
            lblDose1.AutoSize = true;
            lblDose1.IsDataLabel = false;
            lblDose1.Location = new System.Drawing.Point(12, 22);
            lblDose1.Name = "lblDose1";
            lblDose1.Required = false;
            lblDose1.Size = new System.Drawing.Size(51, 13);
            lblDose1.TabIndex = 0;
            lblDose1.Text = "Dose #1:";
            // 
            // cboInvUnitTypeWindow
            // 
            cboInvUnitTypeWindow.AssociatedLabel = lblInvType;
            cboInvUnitTypeWindow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboInvUnitTypeWindow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboInvUnitTypeWindow.FormattingEnabled = true;
            cboInvUnitTypeWindow.IsDirty = false;
            cboInvUnitTypeWindow.Location = new System.Drawing.Point(313, 103);
            cboInvUnitTypeWindow.Name = "cboInvUnitTypeWindow";
            cboInvUnitTypeWindow.Required = true;
            cboInvUnitTypeWindow.Size = new System.Drawing.Size(136, 21);
            cboInvUnitTypeWindow.TabIndex = 6;
            // 
            // lblInvType
            // 
            lblInvType.AssociatedLabel = null;
            lblInvType.AutoSize = true;
            lblInvType.IsDataLabel = false;
            lblInvType.Location = new System.Drawing.Point(235, 106);
            lblInvType.Name = "lblInvType";
            lblInvType.Required = false;
            lblInvType.Size = new System.Drawing.Size(76, 13);
            lblInvType.TabIndex = 9;
            lblInvType.Text = "Window Type:";
            // 
            // btnPatientSearch
            // 
            btnPatientSearch.AssociatedLabel = null;
            btnPatientSearch.AssociatedMenuName = null;
            btnPatientSearch.ButtonFunction = NButton.ButtonType.Other;
            btnPatientSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnPatientSearch.Location = new System.Drawing.Point(209, 45);
            btnPatientSearch.Name = "btnPatientSearch";
            btnPatientSearch.Required = false;
            btnPatientSearch.Size = new System.Drawing.Size(24, 19);
            btnPatientSearch.TabIndex = 3;
            btnPatientSearch.Text = "...";
            mainToolTip.SetToolTip(btnPatientSearch, "Patient Search");
            btnPatientSearch.UseVisualStyleBackColor = true;
            // 
            // txtPatientID
            // 
            txtPatientID.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtPatientID.AssociatedLabel = lblPatientID;
            txtPatientID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtPatientID.HiddenText = "";
            txtPatientID.IsDirty = false;
            txtPatientID.Location = new System.Drawing.Point(72, 45);
            txtPatientID.Name = "txtPatientID";
            txtPatientID.Required = true;
            txtPatientID.ShowCutCopyPasteContextMenu = false;
            txtPatientID.Size = new System.Drawing.Size(136, 19);
            txtPatientID.TabIndex = 2;
            txtPatientID.TextBoxType = NSimpleTextBox.Type.IntegerOnly;
            txtPatientID.UnderlineYOffset = 0;
            // 
            // lblPatientID
            // 
            lblPatientID.AssociatedLabel = null;
            lblPatientID.AutoSize = true;
            lblPatientID.IsDataLabel = false;
            lblPatientID.Location = new System.Drawing.Point(9, 48);
            lblPatientID.Name = "lblPatientID";
            lblPatientID.Required = false;
            lblPatientID.Size = new System.Drawing.Size(57, 13);
            lblPatientID.TabIndex = 6;
            lblPatientID.Text = "Patient ID:";
            // 
            // cboDoseType
            // 
            cboDoseType.AssociatedLabel = lblDoseType;
            cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDoseType.FormattingEnabled = true;
            cboDoseType.IsDirty = false;
            cboDoseType.Location = new System.Drawing.Point(313, 74);
            cboDoseType.Name = "cboDoseType";
            cboDoseType.Required = true;
            cboDoseType.Size = new System.Drawing.Size(136, 21);
            cboDoseType.TabIndex = 4;
            // 
            // lblDoseType
            // 
            lblDoseType.AssociatedLabel = null;
            lblDoseType.AutoSize = true;
            lblDoseType.IsDataLabel = false;
            lblDoseType.Location = new System.Drawing.Point(235, 77);
            lblDoseType.Name = "lblDoseType";
            lblDoseType.Required = false;
            lblDoseType.Size = new System.Drawing.Size(62, 13);
            lblDoseType.TabIndex = 4;
            lblDoseType.Text = "Dose Type:";
            // 
            // cboDrugType
            // 
            cboDrugType.AssociatedLabel = lblDrugType;
            cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboDrugType.FormattingEnabled = true;
            cboDrugType.IsDirty = false;
            cboDrugType.Location = new System.Drawing.Point(72, 74);
            cboDrugType.Name = "cboDrugType";
            cboDrugType.Required = true;
            cboDrugType.Size = new System.Drawing.Size(136, 21);
            cboDrugType.TabIndex = 3;
            // 
            // lblDrugType
            // 
            lblDrugType.AssociatedLabel = null;
            lblDrugType.AutoSize = true;
            lblDrugType.IsDataLabel = false;
            lblDrugType.Location = new System.Drawing.Point(9, 77);
            lblDrugType.Name = "lblDrugType";
            lblDrugType.Required = false;
            lblDrugType.Size = new System.Drawing.Size(60, 13);
            lblDrugType.TabIndex = 2;
            lblDrugType.Text = "Drug Type:";
            // 
            // dteDoseDate
            // 
            dteDoseDate.AssociatedLabel = lblDoseDate;
            dteDoseDate.BindableValue = new System.DateTime(2017, 8, 30, 0, 0, 0, 0);
            dteDoseDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteDoseDate.DropDownCalendar.Name = "";
            dteDoseDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteDoseDate.DropDownCalendar.TabIndex = 0;
            dteDoseDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            dteDoseDate.IsDirty = false;
            dteDoseDate.Location = new System.Drawing.Point(72, 14);
            dteDoseDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteDoseDate.Name = "dteDoseDate";
            dteDoseDate.Nullable = true;
            dteDoseDate.Required = true;
            dteDoseDate.Size = new System.Drawing.Size(81, 20);
            dteDoseDate.TabIndex = 0;
            dteDoseDate.Value = new System.DateTime(2017, 8, 30, 0, 0, 0, 0);
            // 
            // lblDoseDate
            // 
            lblDoseDate.AssociatedLabel = null;
            lblDoseDate.AutoSize = true;
            lblDoseDate.IsDataLabel = false;
            lblDoseDate.Location = new System.Drawing.Point(9, 18);
            lblDoseDate.Name = "lblDoseDate";
            lblDoseDate.Required = false;
            lblDoseDate.Size = new System.Drawing.Size(58, 13);
            lblDoseDate.TabIndex = 0;
            lblDoseDate.Text = "Dosed On:";
            // 
            // btnMoveDoses
            // 
            btnMoveDoses.AssociatedLabel = null;
            btnMoveDoses.AssociatedMenuName = null;
            btnMoveDoses.ButtonFunction = NButton.ButtonType.Other;
            btnMoveDoses.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnMoveDoses.Location = new System.Drawing.Point(251, 460);
            btnMoveDoses.Name = "btnMoveDoses";
            btnMoveDoses.Required = false;
            btnMoveDoses.Size = new System.Drawing.Size(105, 23);
            btnMoveDoses.TabIndex = 14;
            btnMoveDoses.Text = "Move to Inventory";
            btnMoveDoses.UseVisualStyleBackColor = true;
            btnMoveDoses.Click += new EventHandler(btnMoveDoses_Click);
            // 
            // EmergencyDosing
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = CLASS_NAME;
            pnlMain.ResumeLayout(false);
            pnlBackGround.ResumeLayout(false);
            pnlBackGround.PerformLayout();
            grpEmergencyDoses.ResumeLayout(false);
            grpEmergencyDoses.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grdDoses).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
            grpDoseDetails.ResumeLayout(false);
            grpDoseDetails.PerformLayout();
            grpPayments.ResumeLayout(false);
            grpPayments.PerformLayout();
            grpDoseAmounts.ResumeLayout(false);
            grpDoseAmounts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudTODays).EndInit();
            ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}

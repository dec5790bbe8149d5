/*
 * Sets up the patient Payments screen and shows the balance for the balance type chosen in
 * cboBalanceType. InitForm runs the setup in order: it reads preferences, fetches the patient's
 * record into the shared payment field, then fills the labels through LoadData. ChangeBalanceType
 * repeats the fetch-and-display steps when the selected balance type changes. LoadData picks one
 * of four displays (payment, deposit, deductible or insurance). When the patient lacks the payment
 * or insurance setup it needs, LoadData passes to showPaymentInfo, which offers a modal dialog and
 * then refreshes or disables the screen. SetSecurity sets the buttons from the user's permissions,
 * and every method wraps its failures in a TortaraException tagged with the class and method name.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Integration;
using Tortara.Framework.App.Resource;
using Solsalio.Common;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Solsalio.Controls;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Shared.Queuing;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;


namespace Solsalio.Client
{
    /// <summary>
    /// The Payment Screen - Handles the patients balance and payment options
    /// </summary>
    public partial class Payments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Builds a dosing queue entry for the current patient in MainSDIForm, with the
        /// workstation, user and site from appObject, and inserts it through
        /// DosingQueueServiceWrapper. The work runs on a thread-pool task, but the caller still
        /// blocks until it ends.
        /// </summary>
        private void AddPatientToDosingQueue()
        {
            const string METHOD_NAME = "AddPatientToDosingQueue";

            try
            {
                Task<int> task = Task.Run(() =>
                {
                    string Server = MainSDIForm.Server;

                    //Call Remote Data
                    var objDosingQueueObject = new DosingQueueEntry();
                    objDosingQueueObject.PatientID = MainSDIForm.CurrentPatientID;
                    objDosingQueueObject.WorkstationID = MainSDIForm.appObject.MachineName;
                    objDosingQueueObject.ModifiedBy = MainSDIForm.appObject.UserID;
                    objDosingQueueObject.SiteID = MainSDIForm.appObject.SiteID;

                    // Both lookups go to the server by the current patient ID, so the entry
                    // carries the display ID and name as the server returns them when the task
                    // runs.
                    objDosingQueueObject.DisplayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, MainSDIForm.CurrentPatientID);
                    objDosingQueueObject.PatientName = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, MainSDIForm.CurrentPatientID);

                    var result = DosingQueueServiceWrapper.InsertIntoDosingQueue(Server, objDosingQueueObject);
                    return result;
                });

                // Wait blocks the calling thread until the insert ends. Any exception thrown
                // inside the task comes out of Wait wrapped in an AggregateException, so it lands
                // in the general catch below, not in the TortaraException or SqlException catch.
                task.Wait();
            }
            catch (TortaraException riaTortaraColEx)
            {
                // A TortaraException keeps its original call stack with this method pushed onto
                // it. Every other exception is wrapped with the class and method name.
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        #region public interface methods

        /// <summary>
        /// SetSecurity
        /// </summary>
        public void SetSecurity()
        {
            string METHOD_NAME = "SetSecurity()";
            try
            {
                // Each control's Enabled comes from a single Add, Edit, Save, Delete or Access
                // check in SecurityAccessCollection, keyed by an access group and a control entry.
                // Calling this again sets those controls from permissions alone and replaces
                // whatever state LoadData or other methods left.
                btnAddCharge.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_BtnAddCharge);
                btnEditCharge.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_BtnEditCharge);
                btnEnterCharge.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_BtnEnterCharge);
                tsbtnAdd.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_TsAdd);
                tsbtnDelete.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_TsDelete);
                tsbtnEdit.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_TsEdit);
                tsbtnEnter.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_TsEnter);
                btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_BtnSave);
                // The receipt button's entry comes from Param rather than AccessGroups, while its
                // group is still PaymentBalanceForm.
                btnSaveReceipt.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)Param.PaymentBalanceForm_BtnSaveReceipt);
                // Doses covered is checked against the GeneralInformation group with an entry from
                // Param and needs only access permission. This replaces any Enabled value LoadData
                // or ChangeBalanceType set for it.
                txtDosesCovered.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((Int16)AccessGroups.GeneralInformation, (Int16)Param.PaymentBalanceForm_TxtDosesCovered);
                tsReconcileBalances.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_BtnReconcileBalance);
                // With no balance type selected, tsbtnUndo keeps its current Enabled state.
                if (cboBalanceType.SelectedValue != null)
                {
                    // The cast needs SelectedValue to be a boxed int; any other type throws
                    // InvalidCastException, which is wrapped below. Selected values 1 and 3 use
                    // the TsUndo entry, and every other value uses the TsUndoInsurance entry.
                    if ((int)cboBalanceType.SelectedValue == 1 || (int)cboBalanceType.SelectedValue == 3)
                    {


                        tsbtnUndo.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((Int16)AccessGroups.PaymentBalanceForm, (Int16)AccessGroups.PaymentBalanceForm_TsUndo);
                    }
                    else
                    {
                        tsbtnUndo.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((short)AccessGroups.PaymentBalanceForm, (short)AccessGroups.PaymentBalanceForm_TsUndoInsurance);
                    }
                }
                // && short-circuits, so with no patient (PatientID 0) the button is turned off
                // without a permission lookup or preference read. All three must hold: for
                // example, permission granted but CanClinicPerformIntegratedEligibilityCheck false
                // leaves it disabled.
                tsbtnCheckEligibility.Enabled = PatientID > 0
    && MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)AccessGroups.GeneralInformation, (short)AccessGroups.PaymentBalanceForm_tsbtnCheckEligibility)
    && MainSDIForm.appObject.Preferences.GetBoolPreference("CanClinicPerformIntegratedEligibilityCheck");

                // The effective date can be edited only when a patient is loaded and the user has
                // access permission for it.
                dteEffectiveDate.Enabled = PatientID > 0
                    && MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)AccessGroups.GeneralInformation, (short)AccessGroups.PaymentBalanceForm_dteEffectiveDate);
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Initializes the form.
        /// </summary>
        private void InitForm()
        {
            string METHOD_NAME = "InitForm()";
            try
            {
                // Makes btnSave the accept button of the main window, so pressing Enter there
                // clicks Save.
                MainSDIForm.AcceptButton = btnSave;

                //Add 'Delete' to grid's context menu.
                grdCharges.GridContextMenu.Items.Add("Delete", null, new EventHandler(this.tsbtnDelete_Click));

                // Important. All patient related windows need to have this set to true
                IsPatientAware = true;
                IsPaymentInfoAware = true;
                IsDoseInfoAware = true;
                // Read once here, so credit card use on this form follows
                // AllowCreditPaymentFromPayments as it stood when InitForm ran.
                UseCreditCardProcessing = MainSDIForm.appObject.Preferences.GetBoolPreference("AllowCreditPaymentFromPayments");
                
                //Image for flags
                tsbtnShowFlags.Image = ResourceManagment.GetIcon("patient_flags").ToBitmap();
                // Each image is looked up by name through ResourceManagment and converted to a
                // bitmap before it is assigned.
                tsbtnUndo.Image = ResourceManagment.GetIcon("undo").ToBitmap();
                tsbtnAddEvent.Image = ResourceManagment.GetIcon("scheduler").ToBitmap();
                tsPaymentInfo.Image = ResourceManagment.GetIcon("Payments2").ToBitmap();
                tsReconcileBalances.Image = ResourceManagment.GetIcon("Reconcile_Balance").ToBitmap();

                btnPrintLabels.Image = ResourceManagment.GetIcon("dose_label").ToBitmap();
                btnComments.Image = ResourceManagment.GetIcon("Accounting_Comments").ToBitmap();
                tsbtnAdd.Image = ResourceManagment.GetIcon("Charge_Add").ToBitmap();
                tsbtnCancel.Image = ResourceManagment.GetIcon("Charge_Cancel").ToBitmap();
                tsbtnDelete.Image = ResourceManagment.GetIcon("Charge_Delete").ToBitmap();
                tsbtnEdit.Image = ResourceManagment.GetIcon("Charge_Edit").ToBitmap();
                tsbtnEnter.Image = ResourceManagment.GetIcon("Charge_Enter").ToBitmap();
                tsbtnCheckEligibility.Image = ResourceManagment.GetIcon("EligibilityCheck").ToBitmap();

                ctCodeTables = MainSDIForm.appObject.CodeTables;

                // A new FlagCollection must exist before any flag check runs; InsertSystemFlags
                // clears and refills this same instance.
                moFlags = new FlagCollection(); //wherever flags need to be shown
                LoadListsAndCombos();
                // Order matters here: LoadPreferences fills the fields that InitPreferences reads,
                // and InitPreferences must run before LoadData, whose label text depends on the
                // Payer or Provider caption and the doses-covered state.
                LoadPreferences();
                InitPreferences();
                
                // Retrieve the patient info from the parent form
                payment = RetrieveData();
                // payment must be assigned before LoadData, which reads it on every branch and may
                // open the payment information dialog when the charge setup is missing.
                InitGrid();
                LoadData();
                InitFields();
                
                // InitPreferences already set this combo from the same preference. Setting it
                // again after the loading steps keeps it disabled when UseInsDepositBalance is
                // off, whatever those steps changed.
                if (!this.useInsDeposit)
                {
                    cboBalanceType.Enabled = false;
                }
                
                showFlags();
                // Having no patient, or a false result from CanEditInactive, disables the form's
                // controls. Otherwise the payments panel can only be narrowed: if it is enabled,
                // it follows the PaymentsPanel access permission, and a panel that is already
                // disabled stays disabled.
                if (PatientID == 0 || !MainSDIForm.CanEditInactive())
                {
                    DisableControls();
                }
                else
                {
                    if (fraPayments.Enabled)
                    {
                        fraPayments.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)AccessGroups.GeneralInformation, (short)AccessGroups.GeneralInformation_PaymentsPanel);
                    }
                }
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Shows dialog for patient payment or insurance information. If information
        /// is not found, allows user to cancel.
        /// </summary>
        private void showPaymentInfo(int paymentType)
        {
            string METHOD_NAME = "showPaymentInfo";
			
            try
            {
                string message = "";
                // With no current patient no prompt is shown; the else branch only disables the
                // screen and its balance type combo and leaves Cancel usable.
                if (MainSDIForm.CurrentPatientID != 0)
                {

                    // If no payment info and patient is selected
                    if (paymentType == (int)Param.BalanceTypePayment)
                        message = "Payment Information must be entered before this screen is enabled.\nWould you like to enter it now?";
                    else
                        message = "Insurance Information must be entered before this screen is enabled.\nWould you like to enter it now?";

                    // Answering No leaves the controls disabled and turns _showFlags off, and the
                    // screen is not reloaded.
                    if (MessageBox.Show(message, "Enter Payment Info?", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        this.DisableControls();
                        _showFlags = false;
                    }
                    else // if they want to, display dialog
                    {
                        // Controls are disabled before the modal dialog opens. They stay disabled
                        // unless the dialog returns something other than Cancel and the refresh
                        // path runs.
                        this.DisableControls();
                        // Opens the PaymentInformation document modally for this patient, passing
                        // PatientID as a string argument; execution waits here until it closes.
                        DialogResult result = this.SdiParent.ShowDialogDoc("Solsalio.Client.PaymentInformation", "Payment Information", AccessGroups.GeneralInformation, false, 0, 0, PatientID.ToString());
                        // Clearing isLoading lets ChangeBalanceType act on later balance type
                        // changes, since it skips its work while isLoading is true.
                        isLoading = false;

                        // If they pressed okay, refresh
                        if (result != DialogResult.Cancel)
                        {
                            // Any result other than Cancel counts, not only OK.
                            // NeedsPaymentInfoRefresh is set before RefreshScreen runs, and
                            // _showFlags is held false during the refresh and turned back on only
                            // after it returns.
                            NeedsPaymentInfoRefresh = true;
                            _showFlags = false;
                            this.RefreshScreen();
                            _showFlags = true;

                        }
                        else // leave screen and disable controls
                        {
                            _showFlags = false;
                            this.DisableControls();
                        }
                    } // end if/else yesNo Message
                }
                else
                {
                    this.DisableControls();
                    cboBalanceType.Enabled = false;
                    btnCancel.Enabled = true;
                }
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }
		
        /// <summary>
        ///This function determines the text of the balance boxes, it also checks if the
        ///patient has payment info and if not lets the user enter it before going into
        ///this screen
        /// </summary>
        public void LoadData()
        {
            string METHOD_NAME = "LoadData()";
			
            try
			{
                // Read straight from preferences on each call, not from the chargeMode field that
                // LoadPreferences fills.
                bool useChargeMode = MainSDIForm.appObject.Preferences.GetBoolPreference("UseChargeMode");

                // The missing-setup test depends on the mode: without charge mode, a
                // charge_option_id of 0 means no setup, and with charge mode, HasPaymentInfo
                // decides. For example, charge mode off with charge_option_id 0 goes to
                // showPaymentInfo, and none of the labels below are filled.
                if ((!useChargeMode && payment.charge_option_id == 0) || (useChargeMode && !payment.HasPaymentInfo))
                    showPaymentInfo((int)Param.BalanceTypePayment);
                else
                {
                    // Display Payment Balance Info
                    if (Convert.ToInt32(cboBalanceType.SelectedValue) == (int)Param.BalanceTypePayment)
                    {
                        // Both balance labels start at the current balance, and newBalance and
                        // currentBalance are set to match at the end of this branch.
                        lblCurrentBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.current_balance);
                        lblNewBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.current_balance);
                        lblCurrentPhaseVal.Text = payment.current_phase.ToString();
                        // The stored amount is negated for display, so an amount of -25 is shown
                        // formatted as 25, and 40 as -40.
                        lblLastPaymentVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString((payment.amount) * -1);
                        // With an empty pay_date, the last payment date label keeps its earlier
                        // text. The deposit and deductible branches show N/A instead, through
                        // FormatDateString.
                        if (payment.pay_date != "")
                        {
                            // Convert.ToDateTime parses with the current culture; a non-empty
                            // pay_date it cannot parse throws, and the exception is wrapped below.
                            DateTime paymentDate = Convert.ToDateTime(payment.pay_date);
                            lblLastPaymentDateVal.Text = Tortara.Framework.Common.CommonMethods.GetFormatedDate(paymentDate);
                        }

                        // A charge_option_id of -1 shows N/A in all three charge labels.
                        if (payment.charge_option_id == -1)
                        {
                            lblChargeOptionVal.Text = "N/A";
                            lblChargeAmountVal.Text = "N/A";
                            lblChargeDayVal.Text = "N/A";
                        }
                        else
                        {
                            lblChargeOptionVal.Text = payment.charge_option.ToString();
                            lblChargeAmountVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.charge_per_day);
                            // This assignment is always replaced by one of the three branches
                            // below: by day shows N/A, by weekday shows charge_day, and any other
                            // option shows monthly_charge_day.
                            lblChargeDayVal.Text = payment.charge_day;
                            if (payment.charge_option_id == (int)Param.ChargeOptionByDay)
                            {
                                lblChargeDayVal.Text = "N/A";
                            }
                            else if (payment.charge_option_id == (int)Param.ChargeOptionByWeekday)
                            {
                                lblChargeDayVal.Text = payment.charge_day.ToString();
                            }
                            else
                            {
                                lblChargeDayVal.Text = payment.monthly_charge_day.ToString();
                            }
                        }

                        // Math.Round to two places uses banker's rounding by default, so 10.125
                        // becomes 10.12, not 10.13.
                        newBalance = Math.Round(payment.current_balance, 2);
                        currentBalance = Math.Round(payment.current_balance, 2);
                    }
                    // Display Payment Deposit Balance
                    else if (Convert.ToInt32(cboBalanceType.SelectedValue) == (int)Param.BalanceTypeDeposit)
                    {
                        // The deposit balance takes the place of the payment balance. All three
                        // charge labels show N/A, and doses covered is turned off for this type.
                        lblCurrentBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.current_deposit_balance);
                        lblNewBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.current_deposit_balance);
                        lblCurrentPhaseVal.Text = payment.current_phase.ToString();
                        lblLastPaymentVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString((payment.amount) * -1);
                        // FormatDateString shows N/A for an empty pay_date, and it throws,
                        // wrapped, for one it cannot parse.
                        lblLastPaymentDateVal.Text = FormatDateString(payment.pay_date);
                        
                        // return_date fills lblReturnDateVal only when it is set; an empty value
                        // leaves the label unchanged.
                        if (payment.return_date != "")
                        {
                            DateTime returnDate = Convert.ToDateTime(payment.return_date);
                            lblReturnDateVal.Text = Tortara.Framework.Common.CommonMethods.GetFormatedDate(returnDate);
                        }
                        
                        lblChargeOptionVal.Text = "N/A";
                        lblChargeAmountVal.Text = "N/A";
                        lblChargeDayVal.Text = "N/A";
                        newBalance = Math.Round(payment.current_deposit_balance, 2);
                        txtDosesCovered.Enabled = false;
                        currentBalance = Math.Round(payment.current_deposit_balance, 2);
                    }
                    //SR # 4722: Display Deductible Balance
                    else if (Convert.ToInt32(cboBalanceType.SelectedValue) == (int)BalanceTypes.enuDeductible)
                    {

                        // Matched against BalanceTypes.enuDeductible rather than a Param value;
                        // otherwise this branch mirrors the deposit branch, using the deductible
                        // balance.
                        lblCurrentBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.current_deductible_balance);
                        lblNewBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.current_deductible_balance);
                        lblCurrentPhaseVal.Text = payment.current_phase.ToString();
                        lblLastPaymentVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString((payment.amount) * -1);
                        lblLastPaymentDateVal.Text = FormatDateString(payment.pay_date);
                        if (payment.return_date != "")
                        {
                            DateTime returnDate = Convert.ToDateTime(payment.return_date);
                            lblReturnDateVal.Text = Tortara.Framework.Common.CommonMethods.GetFormatedDate(returnDate);
                        }
                        lblChargeOptionVal.Text = "N/A";
                        lblChargeAmountVal.Text = "N/A";
                        lblChargeDayVal.Text = "N/A";
                        newBalance = Math.Round(payment.current_deductible_balance, 2);
                        txtDosesCovered.Enabled = false;
                        currentBalance = Math.Round(payment.current_deductible_balance, 2);
                    }
                    // Display Insurance Balance Info
                    else
                    {
                        // If no insurance charge option is set, ask for the insurance info
                        if (payment.insurance_charge_option == "")
                            showPaymentInfo((int)Param.BalanceTypeInsurance);
                        else
                        {
                            // Reached for any balance type value not matched above.
                            // Convert.ToInt32 turns a null SelectedValue into 0, which also ends
                            // up here unless 0 equals one of the earlier constants. An empty
                            // insurance_charge_option sends the user to showPaymentInfo for
                            // insurance instead.
                            lblCurrentBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.current_ins_balance);
                            lblNewBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.current_ins_balance);
                            lblCurrentPhaseVal.Text = payment.current_phase.ToString();
                            lblLastPaymentVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString((payment.amount) * -1);

                            if (payment.return_date != "")
                            {
                                DateTime returnDate = Convert.ToDateTime(payment.return_date);
                                lblReturnDateVal.Text = Tortara.Framework.Common.CommonMethods.GetFormatedDate(returnDate);
                            }

                            // An insurance charge option ID of -1 shows N/A in the charge labels
                            // and turns doses covered off.
                            if (payment.insurance_charge_option_id == -1)
                            {
                                lblChargeOptionVal.Text = "N/A";
                                lblChargeAmountVal.Text = "N/A";
                                lblChargeDayVal.Text = "N/A";
                                txtDosesCovered.Enabled = false;
                            }
                            else
                            {
                                lblChargeOptionVal.Text = payment.insurance_charge_option.ToString();
                                lblChargeAmountVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(payment.insurance_charge_per_day);
                                // Only the by-day insurance option enables txtDosesCovered. By
                                // weekday shows insurance_charge_day, and any other option shows
                                // insurance_monthly_charge_day, both with doses covered off.
                                if (payment.insurance_charge_option_id == (int)Param.ChargeOptionByDay)
                                {
                                    txtDosesCovered.Enabled = true;
                                    lblChargeDayVal.Text = "N/A";
                                }
                                else if (payment.insurance_charge_option_id == (int)Param.ChargeOptionByWeekday)
                                {
                                    txtDosesCovered.Enabled = false;
                                    lblChargeDayVal.Text = payment.insurance_charge_day;
                                }
                                else
                                {
                                    txtDosesCovered.Enabled = false;
                                    lblChargeDayVal.Text = payment.insurance_monthly_charge_day.ToString();
                                }
                            }

                            // As in the payment branch, an empty pay_date leaves the last payment
                            // date label unchanged rather than showing N/A.
                            if (payment.pay_date != "")
                            {
                                DateTime paymentDate = Convert.ToDateTime(payment.pay_date);
                                lblLastPaymentDateVal.Text = Tortara.Framework.Common.CommonMethods.GetFormatedDate(paymentDate);
                            }

                            // Rounded the same way as the other branches, so new and current
                            // balance start equal.
                            newBalance = Math.Round(payment.current_ins_balance, 2);
                            currentBalance = Math.Round(payment.current_ins_balance, 2);
                        }
                    } // end of balance type

                    // Only the first row of the first dose receipt table is read for the last
                    // receipt date; with no rows the label is left as it was. A DBNull cell turns
                    // into an empty string through ToString, and Convert.ToDateTime then throws,
                    // wrapped below.
                    if (doseReceipts.Tables[0].Rows.Count != 0)
                    {
                        DateTime doseDate = Convert.ToDateTime(doseReceipts.Tables[0].Rows[0][(int)Param.DoseReceiptColumnDate].ToString());
                        lblLastDoseReceiptVal.Text = Tortara.Framework.Common.CommonMethods.GetFormatedDate(doseDate);
                    }

                    // The payer is shown under the Payer or Provider caption that InitPreferences
                    // chose from the charge mode preference.
                    lblProviderVal.Text = payment.payer;
                } // end of if PatientHasPaymentInfo==false
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Brings back payment or insurance info based on the balance type
        /// that is selected in the cboBalanceType combo box.
        /// </summary>
        public void ChangeBalanceType()
        {
            const string METHOD_NAME = "ChangeBalanceType()";
            try
            {
                // Skipped while isLoading is true or when no patient is loaded; SetSecurity at the
                // end runs either way.
                if (!isLoading && PatientID != 0)
                {
                    // Labels are cleared and controls enabled first, so a branch of LoadData that
                    // fills fewer labels or disables controls does not keep the previous balance
                    // type's values.
                    ClearLabelsAndUnbind();
                    EnableControls();
                    // payment is reassigned from RetrieveData before LoadData reads it, since the
                    // shown balances come from that record.
                    payment = RetrieveData();
                    LoadData();
                    InitFields();

                    // Deposit turns doses covered off here as LoadData also does; SetSecurity
                    // below then sets txtDosesCovered.Enabled again from its access permission
                    // alone.
                    if (Convert.ToInt32(cboBalanceType.SelectedValue) == (int)Param.BalanceTypeDeposit)
                    {
                        txtDosesCovered.Enabled = false;
                    }
                    // currentBalanceType records the type just displayed and changes only when the
                    // reload above ran.
                    currentBalanceType = Convert.ToInt32(cboBalanceType.SelectedValue);
                }
                SetSecurity();
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Returns the date if one exists. If it doesn't then N/A is returned.
        /// </summary>
        /// <param name="date">String representation of the 'pay_date' or
        /// 'return_date' attribute in the the Payments Class.</param>
        /// <returns>string</returns>
        public string FormatDateString(string date)
        {
            const string METHOD_NAME = "FormatDateString";
            try
            {
                string ret = "N/A";
                // Only the empty string maps to "N/A". A null or an unparsable date throws an
                // exception, which is wrapped in a TortaraException.
                if (date != "")
                {
                    // ToShortDateString uses the current culture's short date pattern and drops
                    // the time part.
                    ret = (Convert.ToDateTime(date)).ToShortDateString();
                }
                return ret;
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Loads the application preferences that have to do with payments and deposits.
        /// LoadPreferences should be called before this method is run.
        /// </summary>
        /// <remarks>
        /// These preferences are:
        /// -Display CRDB
        /// -Default Payment Method ID
        /// -Auto Check Dose Receipt
        /// </remarks>
        public void LoadPreferences()
        {
            const string METHOD_NAME = "LoadPreferences";
            try
            {
                // Each preference is read once into a field, so later preference changes are not
                // seen on this form until this runs again.
                this.displayCRDB = MainSDIForm.appObject.Preferences.GetBoolPreference("DisplayCRDB");

                this.defaultPaymentMethod = MainSDIForm.appObject.Preferences.GetIntPreference("DefaultPaymentMethodID");
                this.autoCheckDoseReceipt = MainSDIForm.appObject.Preferences.GetBoolPreference("AutoCheckDoseReceipt");
                this.useDosingQueue = MainSDIForm.appObject.Preferences.GetBoolPreference("UseDosingQueue");
                this.useDoseReceipts = MainSDIForm.appObject.Preferences.GetBoolPreference("UseDoseReceipts");
                this.useInsDeposit = MainSDIForm.appObject.Preferences.GetBoolPreference("UseInsDepositBalance");
                this.maxBalance = MainSDIForm.appObject.Preferences.GetDoublePreference("MaximumBalance");
                this.lockOverdue = MainSDIForm.appObject.Preferences.GetBoolPreference("LockOverduePatients");
                this.AllowCredits = MainSDIForm.appObject.Preferences.GetBoolPreference("AllowCredits");
                this.NumberOfReceipts = MainSDIForm.appObject.Preferences.GetIntPreference("NumberOfReceiptToPrintOnPayments");
                this.consecutiveAbsentDaysPreference = MainSDIForm.appObject.Preferences.GetIntPreference("ConsecutiveAbsentsForFlag");
                // chargeMode sets the Payer or Provider caption in InitPreferences, while LoadData
                // reads UseChargeMode again by itself.
                this.chargeMode = MainSDIForm.appObject.Preferences.GetBoolPreference("UseChargeMode");
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Initializes the preferences for the payments and deposits screens
        /// </summary>
        /// <remarks>
        /// Make sure LoadPreferences has been called before this method is called.
        /// </remarks>
        public void InitPreferences()
        {
            const string METHOD_NAME = "InitPreferences";
            try
            {
                // Set values
                this.lblCBCRDB.Visible = this.displayCRDB;
                this.lblNBCRDB.Visible = this.displayCRDB;
                this.cboPaymentMethod.SelectedValue = this.defaultPaymentMethod;
                // The dose receipt checkbox starts checked per AutoCheckDoseReceipt. When
                // UseDoseReceipts is off, it and the last receipt labels are hidden, but Checked
                // is still set.
                this.chkGiveDoseReceipt.Checked = this.autoCheckDoseReceipt;
                // If specified by user, hide/show dose receipt box and label
                this.chkGiveDoseReceipt.Visible = this.useDoseReceipts;
                this.lblLastDoseReceipt.Visible = this.useDoseReceipts;
                this.lblLastDoseReceiptVal.Visible = this.useDoseReceipts;
                // InitForm disables this combo again after loading when the preference is off.
                this.cboBalanceType.Enabled = this.useInsDeposit;

                // Check for credits
                if (!this.AllowCredits && !MainSDIForm.appObject.IsAdmin)
                {
                    // Negative charge amounts are blocked only when AllowCredits is off and the
                    // user is not an admin. Otherwise the floor is -1e+06, that is -1,000,000.
                    this.txtChargeAmount.MinValue = 0;
                    this.txtChargeAmount.AllowNegative = false;
                }
                else
                {
                    this.txtChargeAmount.MinValue = -1e+06;
                    this.txtChargeAmount.AllowNegative = true;
                }

                // Set labels
                if (chargeMode)
                {
                    // The caption sits beside lblProviderVal, which LoadData fills from
                    // payment.payer.
                    this.lblProvider.Text = "Payer: ";
                }
                else
                {
                    this.lblProvider.Text = "Provider: ";
                }
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Inserts system generated flags into the form
        /// </summary>
        public void InsertSystemFlags()
        {
            const string METHOD_NAME = "InsertSystemFlags";
            // The work below runs only while the form's first child control is enabled. With it
            // disabled, no flags are rebuilt and the earlier ones are kept. With no child
            // controls, Controls[0] throws, and the exception is wrapped below.
            try
            {
                // Bug#7095- Flags will be showed only when the payment form is visible for a patient
                if (Controls[0].Enabled)
                {
                    // Clearing first drops flags left from an earlier call, so the checks below
                    // start from an empty collection.
                    this.moFlags.Clear();

                    //Decisions based on Methadone Specific rules
                    CheckPendingSpecialOrders();

                    //Methadone specific flags are displayed first (in order of priority)
                    CheckPatientAbsent();
                    CheckPatientEarly();
                    //END OF METHADONE SPECIFIC
                    
                    CheckDueSignatures();
                    // The general checks follow the methadone-specific ones, so their flags come
                    // after those.
                    CheckBillingEpisodes();
                    CheckOusideDosingTimesFlag();
                    CheckPatientBirthday();
                    CreateCheckInGroupFlag();
                }
            }
            catch (TortaraException riaTortaraColEx)
            {
                riaTortaraColEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw riaTortaraColEx;
            }
            catch (SqlException s)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, s);
            }
            catch (Exception x)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, x);
            }
        }

        #endregion
    } // End of class - Payments
} // End of namespace - Solsalio.Client

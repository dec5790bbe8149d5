/*
 * Check-in form for the patient selected on the main SDI form. Display and RefreshScreen both run
 * InitForm, which clears the labels, fetches payment info, patient details and dose receipts
 * through blocking service calls, and fills the labels and photo. It then calls
 * GenerateSystemFlags, which merges the server flags, temporary system notices and today's
 * schedule items into FlagMessages. Control state is set by ToggleControls from patient state and
 * then by CheckSecurity from permissions, so CheckSecurity can override what ToggleControls set.
 * On Check-In the click handler rebuilds the flags and refuses a patient with a stop-check-in
 * flag. Otherwise it validates the quick flag fields, queues the patient, saves the flag and
 * clears the selection.
 */
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.App;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Accounting;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.CheckIn;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Shared.Classes.CheckIn;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WebAPI.Shared.Queuing;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using System.Linq;
using Tortara.Framework.Remote.Shared;
using App = Tortara.Framework.Common.Forms.App;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;
using Strings = Tortara.Framework.Common.Strings;

namespace Solsalio.Client
{
    /// <summary>
    /// Front-desk check-in screen. It loads the selected patient's details, balances and photo,
    /// raises system flags, and on Check-In queues the patient for dosing, saves an optional quick
    /// flag and clears the selection.
    /// </summary>
    public class CheckInScreen : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// This name is pushed onto each exception's call stack so errors can be traced to this
        /// screen.
        /// </summary>
        public string CLASS_NAME = "CheckInScreen";
        /// <summary>
        /// GenerateSystemFlags replaces this with the collection it fetches, and AddTempFlag adds
        /// the system notices to it. The Flag Messages dialog receives this collection directly,
        /// not the merged FlagMessages list.
        /// </summary>
        private FlagCollection FlagsCollection;
        /// <summary>
        /// Created the first time GenerateSystemFlags runs, then cleared and refilled on each later
        /// run. btnCheckIn_Click passes it to HasStopCheckInFlag right after rebuilding it.
        /// </summary>
        FlagMessageCollection FlagMessages;
        /// <summary>
        /// Starts as an empty collection. GenerateSystemFlags replaces it with the check-in
        /// schedule items for the main form's current date. Its count, together with the
        /// FlagsCollection count, decides whether the Flag Messages dialog opens.
        /// </summary>
        SchedEventItemInfoCollection SchedEventItemInfoCollections = new SchedEventItemInfoCollection();
        /// <summary>
        /// Set by InitForm only when a patient is selected and read only during that same load.
        /// With no patient it keeps whatever the last load left in it.
        /// </summary>
        PaymentInfo paymentInfo;
        /// <summary>
        /// GenerateSystemFlags reads BirthDate from this field for the birthday notice. The notices
        /// built on a later click therefore depend on the last InitForm having loaded the same
        /// patient.
        /// </summary>
        Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo patientInfo;
        /// <summary>
        /// Display takes this from the application object before LoadCombos and InitForm use it. It
        /// is used both to bind the two quick-flag combos and to turn stored IDs into display text.
        /// </summary>
        CodeTable ctCodeTables;
        /// <summary>
        /// Rounded copies of the three balances. Only setCRDB reads them, to choose each balance's
        /// (DB)/(CR) marker and colour, so they must be set before setCRDB runs.
        /// </summary>
        double currentBalance, CurrentInsuranceBalance, CurrentDepositBalance;

        /// <summary>
        /// Replaced on each InitForm load for a selected patient. Only the first table is read, and
        /// only its first row.
        /// </summary>
        DataSet doseReceipts;
        bool useDoseReceipts;
        /// <summary>
        /// Starts true. CheckSecurity resets it and re-reads it, and uses it only to decide whether
        /// the quick flag inputs are disabled.
        /// </summary>
        private bool hasAddFlagSecurity = true;
        /// <summary>
        /// Starts true. CheckSecurity re-reads it and disables Add New Event when the add
        /// permission on object 73 is missing.
        /// </summary>
        private bool hasAddEventSecurity = true;
        /// <summary>
        /// The last quick flag built by saveQuickFlag. The save task reads it through its lambda,
        /// so it must be assigned before the task starts.
        /// </summary>
        private Flag quickFlag;

        /// <summary>
        /// Container for the toolbar buttons that take it in their constructor; Dispose releases it
        /// with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NPanel pnlBottom;
        private NButton btnClose;
        private NGroupBox fraPatientInformation;
        private NPanel pnlTop;
        private NPanel pnlPhoto;
        /// <summary>
        /// Sized 400 by 300 in stretch mode, so any photo is scaled to that box. InitForm loads the
        /// image and ClearControls sets it to null.
        /// </summary>
        private NPictureBox picPatientPhoto;
        private NLabel lblHeight;
        private NLabel lblEyeColor;
        private NLabel lblHairColor;
        private NLabel lblWeight;
        private NLabel lblCurrentBalanceVal;
        private NLabel lblLastDoseReceiptVal;
        /// <summary>
        /// The three marker labels (lblCBCRDB, lblCIBCRDB, lblCDBCRDB) sit beside the current,
        /// insurance and deposit balances. setCRDB sets their text and colour, and ClearControls
        /// empties their text.
        /// </summary>
        private NLabel lblCBCRDB;
        private NLabel lblChargeDayVal;
        private NLabel lblChargeAmountVal;
        private NLabel lblChargeOptionVal;
        private NLabel lblChargeDay;
        private NLabel lblChargeAmount;
        private NLabel lblChargeOption;
        private NLabel lblCurrentBalance;
        private NLabel lblWeightVal;
        private NLabel lblHeightVal;
        private NLabel lblEyeColorVal;
        private NLabel lblHairColorVal;
        private ToolStrip toolstrip1;
        private NToolStripButton tsbtnShowFlags;
        private NToolStripButton tsbtnDrugScreenLabels;
        private NToolStripButton tsbtnCheckIn;
        private NLabel lblCurrentDepositBalance;
        private NLabel lblCurrentInsuranceBalanceVal;
        private NLabel lblCurrentInsBalance;
        private NLabel lblCurrentDepositBalanceVal;
        private NGroupBox grpPatientInformation;
        private NGroupBox grpPaymentInfo;
        private NGroupBox grpPatientInfo;
        private NLabel lblPatientName;
        private NLabel lblGender;
        private NLabel lblPatientNameVal;
        private NLabel lblGenderVal;
        private NLabel lblCounselor;
        private NLabel lblCounseloreVal;
        private NLabel lblLastDoseReceipt;
        private NLabel lblCIBCRDB;
        private NLabel lblCDBCRDB;
        private NToolStripButton tsbtnPrintID;
        /// <summary>
        /// The visible Check-In button, and the main form's AcceptButton, so pressing Enter also
        /// runs btnCheckIn_Click with its flag test and validation.
        /// </summary>
        private NButton btnCheckIn;
        private NToolStripButton tsbtnAddNewEvent;
        /// <summary>
        /// The group that holds the quick flag inputs. ToggleControls enables or disables it as a
        /// whole, which also affects the combos and notes inside it.
        /// </summary>
        private NGroupBox fraDosingFlag;
        /// <summary>
        /// Bound in LoadCombos to the severity code table. Its SelectedValue, converted to int,
        /// becomes the saved flag's severity, and its Text is also stored on the flag.
        /// </summary>
        private NStandardCombo cboSeverity;
        /// <summary>
        /// Bound in LoadCombos to the flag type code table. A change in its selection rewrites the
        /// notes box, and its Text is stored on the saved flag.
        /// </summary>
        private NStandardCombo cboFlag;
        private NLabel lblFlag;
        private NLabel lblFlagNotes;
        /// <summary>
        /// The designer limits input to 250 characters. The text becomes the notes of the saved
        /// quick flag.
        /// </summary>
        private NSimpleTextBox txtFlagNotes;
        private NLabel lblSeverity;

        /// <summary>
        /// Builds the controls only. No code tables, combos or patient data are present until
        /// Display runs.
        /// </summary>
        public CheckInScreen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the code tables and preferences, fills the combos before InitForm clears their
        /// selection, and then applies patient-state and permission gating. Errors are wrapped and
        /// rethrown to the caller.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // Pushed with CLASS_NAME onto the call stack of any exception thrown below, as every
            // method here does with its own name.
            string methodName = "Display";

            try
            {
                // The code tables and preferences come from the main SDI form's application
                // object. It must cast to App, or the general catch wraps the
                // InvalidCastException.
                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
                useDoseReceipts = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseDoseReceipts");

                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;

                // LoadCombos uses ctCodeTables, so it must follow the assignment above. InitForm
                // then resets the selection of the combos it has just bound.
                LoadCombos();
                InitForm();


                IsPatientAware = true;
                // Action controls are enabled only when a patient is selected and that patient is
                // not inactive. CheckSecurity runs afterwards so that missing permissions can
                // disable again what this step enabled.
                ToggleControls(MainSDIForm.CurrentPatientID != 0 && !MainSDIForm.isInactive);
                CheckSecurity();
                // The form is shown only after data, flags and security are applied. The Flag
                // Messages dialog that InitForm may open therefore appears before this screen, and
                // an exception in any earlier step means Show is never reached.
                Show();
            }
            catch (TortaraException appException)
            {
                // Internal methods add their name to the call stack and rethrow. Event handlers
                // show the error instead, so a failure never escapes a click.
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                // SQL errors are wrapped in a TortaraException with an empty message, the class
                // name, the method name and the original exception as the inner error.
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Applies permissions after ToggleControls has set patient-based state. It only ever
        /// disables controls, except Show Flags, which it sets in either direction from the access
        /// permission.
        /// </summary>
        private void CheckSecurity()
        {
            string methodName = "CheckSecurity";

            try
            {
                // Both flags are reset before they are re-read, so a refresh always reflects the
                // current permissions.
                hasAddEventSecurity = true;
                hasAddFlagSecurity = true;
                // Object 28 is tested twice: access permission drives Show Flags here, and add
                // permission on the same object drives the quick flag inputs on the next line.
                tsbtnShowFlags.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(1, 28);
                hasAddFlagSecurity = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 28);
                hasAddEventSecurity = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 73);

                // Without add-flag permission the quick flag inputs are disabled. The Check-In
                // button stays usable, and ValidateDetails accepts an empty flag.
                if (!hasAddFlagSecurity)
                {
                    // Only the three inputs are disabled; the enclosing fraDosingFlag group stays
                    // under ToggleControls. With the inputs off, both combos stay at -1, so
                    // ValidateDetails passes and no flag is saved.
                    txtFlagNotes.Enabled =false;
                    cboFlag.Enabled = false;
                    cboSeverity.Enabled =false;
                }
                if (!hasAddEventSecurity)
                {
                    tsbtnAddNewEvent.Enabled = false;
                }


            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Loads everything shown for the current patient. Display and RefreshScreen both call it.
        /// With no patient selected it only sets icons, applies the button permissions and clears
        /// the controls.
        /// </summary>
        private void InitForm()
        {
            string methodName = "InitForm";
            try
            {
                // Focus goes to the severity combo, the first input of the quick flag group. It is
                // set again after the data and any dialog have loaded.
                cboSeverity.Focus();
                // Enter on the main form triggers Check-In. It is set again in RefreshScreen after
                // the patient changes.
                MainSDIForm.AcceptButton = btnCheckIn;
                // Icons from the resource manager replace the designer images each time InitForm
                // runs.
                tsbtnShowFlags.Image = ResourceManagment.GetIcon("flag").ToBitmap();
                tsbtnAddNewEvent.Image = ResourceManagment.GetIcon("scheduler").ToBitmap();
                tsbtnDrugScreenLabels.Image = ResourceManagment.GetIcon("dose_label").ToBitmap();
                tsbtnPrintID.Image = ResourceManagment.GetIcon("profile").ToBitmap();

                // These checks only disable buttons. ToggleControls later recomputes btnCheckIn,
                // Print Drug Screen Labels and Print ID from patient state and the same
                // permissions. It sets Add New Event from patient state alone, and CheckSecurity
                // then disables it again without permission.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 73))
                    tsbtnAddNewEvent.Enabled = false;

                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission(1, SecurityObjectID))
                    tsbtnDrugScreenLabels.Enabled = false;

                // tsbtnCheckIn is set only here, so missing save permission on object 97 is the
                // only thing that disables it.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, 97))
                {
                    tsbtnCheckIn.Enabled = false;
                    btnCheckIn.Enabled = false;
                }

                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission(1, 56))
                    tsbtnPrintID.Enabled = false;

                // Controls are cleared before loading so that fields skipped for a missing value
                // do not show the previous patient's data.
                ClearControls();
                // With no patient selected the labels stay cleared and no service call or flag
                // dialog happens.
                if (MainSDIForm.CurrentPatientID != 0)
                {
                    // These three calls run one after another, each blocking until done. All three
                    // must succeed before any label is filled.
                    paymentInfo = System.Threading.Tasks.Task.Run(() => PaymentInfoServiceWrapper.GetPaymentInfo(MainSDIForm.Server, MainSDIForm.CurrentPatientID)).Result;
                    patientInfo = System.Threading.Tasks.Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, MainSDIForm.CurrentPatientID)).Result;
                    // The stored procedure is named as a string and receives the patient ID. Its
                    // first table supplies the last dose receipt date below.
                    doseReceipts = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("retrieve_dose_receipt_p", false, MainSDIForm.CurrentPatientID)).Result;

                    // The name is shown as last name, a comma and a space, then first name.
                    lblPatientNameVal.Text = patientInfo.LastName + ", " + patientInfo.FirstName;                    
                    lblCounseloreVal.Text = patientInfo.CounselorName;
                    // Gender is always looked up, unlike eye and hair colour, which are skipped
                    // when their ID is 0.
                    lblGenderVal.Text = ctCodeTables.GetCodeDescFromID(patientInfo.GenderID, (int)MethEnumerators.CodeTableTypes.ctGenderTypes);
                    // Height is converted with ToString. Weight is already text and is shown as
                    // stored.
                    lblHeightVal.Text = patientInfo.Height.ToString();
                    lblWeightVal.Text = patientInfo.Weight;
                    // An ID of 0 means no value is recorded. The label then keeps the empty text
                    // set by ClearControls.
                    if (patientInfo.EyeColorID != 0) lblEyeColorVal.Text =
                                                                ctCodeTables.GetCodeDescFromID(patientInfo.EyeColorID,
                                                                                               (int)MethEnumerators.CodeTableTypes.ctEyeColor);
                    if (patientInfo.HairColorID != 0) lblHairColorVal.Text =
                                                                  ctCodeTables.GetCodeDescFromID(patientInfo.HairColorID,
                                                                                                 (int)
                                                                                                 MethEnumerators.CodeTableTypes.ctHairColor);

                    // Charge day and charge option are looked up only for positive IDs; otherwise
                    // their labels stay blank.
                    if (paymentInfo.charge_day_id > 0) lblChargeDayVal.Text = ctCodeTables.GetCodeDescFromID(paymentInfo.charge_day_id, (int)MethEnumerators.CodeTableTypes.ctDaysOfWeek);
                    lblCurrentBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(paymentInfo.current_balance);
                    // Balances are rounded to 2 places before setCRDB tests their sign. For
                    // example, 0.004 rounds to 0, so no (DB) or (CR) marker is shown, while the
                    // label still shows the formatted unrounded value.
                    currentBalance = Math.Round(paymentInfo.current_balance, 2);
                    if (paymentInfo.charge_option_id > 0) lblChargeOptionVal.Text = ctCodeTables.GetCodeDescFromID(paymentInfo.charge_option_id, (int)MethEnumerators.CodeTableTypes.ctChargeOptions);
                    // The charge per day is always shown formatted as currency, even when the
                    // charge day and charge option labels stay blank.
                    lblChargeAmountVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(paymentInfo.charge_per_day);
                    // The insurance and deposit balances follow the same pattern as the current
                    // balance: the label shows the formatted raw value, and the field holds a copy
                    // rounded to 2 places for setCRDB.
                    lblCurrentInsuranceBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(paymentInfo.current_ins_balance);
                    CurrentInsuranceBalance = Math.Round(paymentInfo.current_ins_balance, 2);
                    lblCurrentDepositBalanceVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(paymentInfo.current_deposit_balance);
                    CurrentDepositBalance = Math.Round(paymentInfo.current_deposit_balance, 2);
                    // The last dose receipt is taken from the first row, third column, of the
                    // procedure's result. The label stays blank when no rows come back.
                    if (doseReceipts.Tables[0].Rows.Count > 0)
                    {
                        // The cell is converted through its string form. A DBNull cell gives an
                        // empty string, which Convert.ToDateTime cannot parse, and the resulting
                        // exception is wrapped by the general catch.
                        DateTime tempDate = Convert.ToDateTime(doseReceipts.Tables[0].Rows[0][2].ToString());
                        lblLastDoseReceiptVal.Text = Tortara.Framework.Common.CommonMethods.GetFormatedDate(tempDate);
                    }
                    // Runs after all three rounded fields are set, because it reads every one of
                    // them.
                    setCRDB();

                    // The photo is fetched by patient ID as a database image of the patient photo
                    // type. The client ID, instance ID and the photo-folder override flag are read
                    // from preferences on each call.
                    picPatientPhoto.Image = Tortara.Framework.Common.Forms.CommonMethods.LoadPhoto(MainSDIForm.CurrentPatientID.ToString(),
                                                                    Enumerators.ImageFormat.DatabaseImage,
                                                                    Enumerators.ImageTypes.PatientPhoto,
                                                                    MainSDIForm.Server,
                                                                    ((App)MainSDIForm.appObject).Preferences.GetPreference(
                                                                        "ClientID"),
                                                                    ((App)MainSDIForm.appObject).Preferences.GetPreference(
                                                                        "InstanceID"),
                                                                    ((App)MainSDIForm.appObject).Preferences.GetBoolPreference(
                                                                        "OverridePhotosFolder"));
                    // Flags are built only after patientInfo is loaded, because the birthday
                    // notice reads its BirthDate.
                    GenerateSystemFlags();

                    // The Flag Messages dialog opens only when there is at least one flag or
                    // schedule item to show.
                    if ((FlagsCollection.Count > 0) || (SchedEventItemInfoCollections.Count > 0))
                    {
                        // The dialog is passed the patient ID and the two separate collections,
                        // not the merged FlagMessages list.
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.FlagMessages", "Flag Messages", 0, false, 0, 0, MainSDIForm.CurrentPatientID, FlagsCollection, SchedEventItemInfoCollections);
                    }
                    // Focus is set again after the dialog, so the severity combo is ready when the
                    // user returns to the screen.
                    cboSeverity.Focus();
                }
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Rebuilds the flag and schedule lists for the current patient from the server. It then
        /// adds the system notices: signatures due, consecutive absences, birthday and out-of-hours
        /// arrival. Every service call blocks until it returns.
        /// </summary>
        private void GenerateSystemFlags()
        {
            string methodName = "GenerateSystemFlags";
            try
            {
                // Existing collections are cleared rather than replaced, so anything still holding
                // a reference to them sees them emptied.
                if (FlagsCollection != null)
                    FlagsCollection.Clear();
                else
                    FlagsCollection = new FlagCollection();

                if (this.FlagMessages != null)
                    this.FlagMessages.Clear();
                else
                    this.FlagMessages = new FlagMessageCollection();

                // The payments for the patient balance type supply the consecutive absent day
                // count. This call and the group check below use PatientID, while the flag and
                // schedule queries use MainSDIForm.CurrentPatientID.
                Tortara.Framework.WebAPI.Accounting.Shared.Payments payments = System.Threading.Tasks.Task.Run(() => PaymentServiceWrapper.GetPayments(MainSDIForm.Server, PatientID, Convert.ToInt32(BalanceTypes.enuPatient))).Result;                
                // The absence threshold, used below only when the absent count is positive.
                int ConsecAbsentDays = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("ConsecutiveAbsentsForFlag");

                // The fetched collection takes the place of the one just cleared, so all temporary
                // notices below are added to this new object. The requested flag types are the
                // check-in and all type numbers, joined with a comma, for the main form's current
                // date.
                FlagsCollection = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags.FlagsServiceWrapper.GetFlags(MainSDIForm.CurrentPatientID, false,
                                ((int)CommonEnumerators.FlagTypes.enuCheckIn).ToString() + ',' +((int)CommonEnumerators.FlagTypes.enuAll).ToString(), MainSDIForm.CurrentDate)).Result;                

                // Signature-due rows are added as temporary flags only when this preference is on.
                // Each row must carry "notes" as a string and "severity_id" as an int, or the
                // casts throw.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("CheckinScreenSigFlag"))
                {
                    // The procedure receives the client ID from the application object, not the
                    // patient ID. Every row in its first table becomes one temporary flag.
                    DataSet queueNotifications = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("generate_patient_signatures_due_flags_p", false, ((App)MainSDIForm.appObject).currentClientID)).Result;
                    foreach (DataRow row in queueNotifications.Tables[0].Rows)
                    {
                        AddTempFlag((string)row["notes"], (int)row["severity_id"]);
                    }
                }

                // The "> 0" test means no flag is raised on zero absences, even when the
                // preference is 0 or negative. For example, with the preference set to 3, two
                // absent days give no flag and three absent days do. The accounting preference
                // must also be on.
                if (payments.ConsecutiveAbsentDays > 0 && payments.ConsecutiveAbsentDays >= ConsecAbsentDays
                    && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PatientAbsentFlagAccounting"))
                {
                    string FlagMessage = "";
                    // A single absent day gets its own wording. Larger counts use the "consecutive
                    // days" sentence, which includes the number.
                    if (payments.ConsecutiveAbsentDays == 1)
                    {
                        FlagMessage = "NOTICE: Patient was absent from the clinic yesterday";
                    }
                    else
                    {
                        FlagMessage = "NOTICE: Patient has been absent from the clinic for "
                            + payments.ConsecutiveAbsentDays + " consecutive days. You may want to review the dosage amount before dosing this patient.";
                    }
                    // Absence notices use severity 2. For example, a count of 4 with a threshold
                    // of 3 gives the sentence "...absent from the clinic for 4 consecutive
                    // days...".
                    AddTempFlag(FlagMessage, 2);
                }
                // Only the month and day are compared, against the server date rather than the
                // local clock. For example, a birthdate of 29 February matches only in leap years.
                DateTime temp = Convert.ToDateTime(patientInfo.BirthDate);
                // GetSystemDate is called separately for the month and for the day, so each test
                // makes its own server call. The birthday preference is read only when both match,
                // and the notice uses severity 3.
                if (temp.Month == Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).Month)
                    if (temp.Day == Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).Day)
                        if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PatientPaymentsBirthdayFlag"))
                            AddTempFlag("Happy Birthday! Today is the patient's birthday.", 3);

                // Asks the server whether the patient's check-in group allows a check-in now. The
                // answer only adds a notice.
                CheckInStatus checkInStatus = System.Threading.Tasks.Task.Run(() => CheckInGroupsServiceWrapper.CanGroupCheckIn(MainSDIForm.Server, PatientID)).Result;
                
                // CanCheckIn being false does not block check-in here. It only adds a severity-2
                // notice to the flags shown.
                if (!checkInStatus.CanCheckIn)
                {
                    AddTempFlag("Patient has arrived outside of their check in group dosing hours.", 2);
                }

                // Replaces the previous schedule collection. Only items of the check-in flag type
                // for the main form's current date are requested.
                SchedEventItemInfoCollections = System.Threading.Tasks.Task.Run(() => SchedEventItemInfoServiceWrapper.GetFlags(MainSDIForm.CurrentPatientID, MainSDIForm.CurrentDate, (int)CommonEnumerators.FlagTypes.enuCheckIn)).Result;

                // FlagMessages collects the fetched flags, including the temporary system flags
                // added above, together with today's session schedule items. HasStopCheckInFlag
                // and the Flag Messages dialog both depend on this merged list.
                foreach (Flag flag in FlagsCollection)
                {
                    this.FlagMessages.Add(flag);
                }

                foreach (SchedEventItemInfo schedItemInfo in SchedEventItemInfoCollections)
                {
                    this.FlagMessages.Add(schedItemInfo);
                }
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
            finally
            {
                // The cursor is reset even when a service call fails partway through.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds an in-memory flag of Dosing type for the current patient. It has ID 0, user 0 and
        /// the "SYSTEM FLAG" labels, and every date is set to the current date. AddTemporaryFlag
        /// adds it to FlagsCollection only; nothing here saves it.
        /// </summary>
        private void AddTempFlag(string sMsg, int iFlagSeverity)
        {
            string methodName = "AddTempFlag()";
            try
            {
                // The message is passed in both positions that saveQuickFlag fills with the
                // severity text and with the notes, so a system flag shows the same wording in
                // both.
                Flag flag = new Flag(0, MainSDIForm.CurrentPatientID, iFlagSeverity,
                    sMsg, 0, MainSDIForm.CurrentDate, MainSDIForm.CurrentDate, MainSDIForm.CurrentDate,
                    MainSDIForm.CurrentDate, 0, (int)CommonEnumerators.FlagTypes.enuDosing, "ALL",
                    sMsg, false, true, "SYSTEM FLAG", "SYSTEM FLAG", 0);

                // The flag goes into whatever collection FlagsCollection holds at the time. Every
                // call in GenerateSystemFlags comes after the fetch, so these notices join the
                // fetched flags and so reach the dialog.
                FlagsCollection.AddTemporaryFlag(flag);
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }

        }
        /// <summary>
        /// Binds both quick-flag combos from the code tables, each through a new empty item
        /// collection and its code table type. It needs ctCodeTables to be set first.
        /// </summary>
        private void LoadCombos()
        {
            string methodName = "LoadCombos";

            try
            {
                // The flag type list feeds cboFlag, whose text the notes handler and saveQuickFlag
                // both read.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboFlag, (int)MethEnumerators.CodeTableTypes.ctFlagTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboSeverity, (int)MethEnumerators.CodeTableTypes.ctSeverityTypes);
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Positive balances are marked (DB) in red, negative ones (CR) in blue, and zero gets a
        /// blank marker in blue. The same rule is applied to the general, insurance and deposit
        /// balances using the rounded fields.
        /// </summary>
        private void setCRDB()
        {
            string methodName = "setCRDB";
            try
            {
                // For example, a rounded balance of 12.5 gives "(DB)" with both labels red, and
                // -3.2 gives "(CR)" with both labels blue.
                if (currentBalance > 0)
                {
                    lblCBCRDB.Text = "(DB)";
                    lblCBCRDB.ForeColor = Color.Red;
                    lblCurrentBalanceVal.ForeColor = Color.Red;
                }
                else if (currentBalance < 0)
                {
                    lblCBCRDB.Text = "(CR)";
                    lblCBCRDB.ForeColor = Color.Blue;
                    lblCurrentBalanceVal.ForeColor = Color.Blue;
                }
                else
                {
                    // Zero clears the marker text but still sets blue, replacing the ActiveCaption
                    // colour set in the designer.
                    lblCBCRDB.Text = "";
                    lblCBCRDB.ForeColor = Color.Blue;
                    lblCurrentBalanceVal.ForeColor = Color.Blue;
                }

                // The insurance balance uses its own marker label, lblCIBCRDB, and the same
                // three-way rule.
                if (CurrentInsuranceBalance > 0)
                {
                    lblCIBCRDB.Text = "(DB)";
                    lblCIBCRDB.ForeColor = Color.Red;
                    lblCurrentInsuranceBalanceVal.ForeColor = Color.Red;
                }
                else if (CurrentInsuranceBalance < 0)
                {
                    lblCIBCRDB.Text = "(CR)";
                    lblCIBCRDB.ForeColor = Color.Blue;
                    lblCurrentInsuranceBalanceVal.ForeColor = Color.Blue;
                }
                else
                {
                    lblCIBCRDB.Text = "";
                    lblCIBCRDB.ForeColor = Color.Blue;
                    lblCurrentInsuranceBalanceVal.ForeColor = Color.Blue;
                }

                // The deposit balance uses lblCDBCRDB and the same three-way rule.
                if (CurrentDepositBalance > 0)
                {
                    lblCDBCRDB.Text = "(DB)";
                    lblCDBCRDB.ForeColor = Color.Red;
                    lblCurrentDepositBalanceVal.ForeColor = Color.Red;
                }
                else if (CurrentDepositBalance < 0)
                {
                    lblCDBCRDB.Text = "(CR)";
                    lblCDBCRDB.ForeColor = Color.Blue;
                    lblCurrentDepositBalanceVal.ForeColor = Color.Blue;
                }
                else
                {
                    lblCDBCRDB.Text = "";
                    lblCDBCRDB.ForeColor = Color.Blue;
                    lblCurrentDepositBalanceVal.ForeColor = Color.Blue;
                }


            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Empties every value label, the three markers and the photo, and sets both combos to no
        /// selection. Label colours set by setCRDB are left as they are until the next load.
        /// </summary>
        private void ClearControls()
        {
            string methodName = "ClearControls";

            try
            {
                lblPatientNameVal.Text = "";
                lblWeightVal.Text = "";
                lblLastDoseReceiptVal.Text = "";
                lblHeightVal.Text = "";
                lblHairColorVal.Text = "";
                lblGenderVal.Text = "";
                lblEyeColorVal.Text = "";
                lblCurrentBalanceVal.Text = "";
                lblCounseloreVal.Text = "";
                lblChargeOptionVal.Text = "";
                lblChargeDayVal.Text = "";
                lblChargeAmountVal.Text = "";
                lblCounseloreVal.Text = "";
                lblCurrentDepositBalanceVal.Text = "";
                lblCurrentInsuranceBalanceVal.Text = "";
                // Setting Image to null removes the photo, so a patient whose photo fails to load
                // does not show the previous one.
                picPatientPhoto.Image = null;
                lblCBCRDB.Text = "";
                lblCDBCRDB.Text = "";
                lblCIBCRDB.Text = "";
                // txtFlagNotes is not cleared here; only the two combo selections are reset.
                cboFlag.SelectedIndex = -1;
                cboSeverity.SelectedIndex = -1;
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Called by the framework when the screen must refresh. The base refresh runs between the
        /// optional reload and the control toggling.
        /// </summary>
        public override void RefreshScreen()
        {
            string methodName = "RefreshScreen";

            try
            {
                // Data is reloaded only when the framework reports that the patient has changed.
                // The toggling and security checks below run on every refresh.
                if (NeedsPatientRefresh)
                {
                    // PatientID is synced before InitForm, so the payments and group-check calls
                    // in GenerateSystemFlags use the new patient.
                    PatientID = MainSDIForm.CurrentPatientID;
                    InitForm();
                    MainSDIForm.AcceptButton = btnCheckIn;
                }
                // The base refresh runs after any reload and before ToggleControls and
                // CheckSecurity, which therefore set the final control state.
                base.RefreshScreen();
                ToggleControls(MainSDIForm.CurrentPatientID != 0 && !MainSDIForm.isInactive);
                CheckSecurity();
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Enables or disables all patient actions together. The hidden toolbar Check-In button is
        /// not included.
        /// </summary>
        private void ToggleControls(bool b)
        {
            string methodName = "ToggleControls";
            try
            {
                // Each button combines b with the same permission InitForm checked, so a permitted
                // button stays off without an active patient, and a button without permission
                // stays off with one.
                btnCheckIn.Enabled = b && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, 97);
                fraDosingFlag.Enabled = b;

                tsbtnAddNewEvent.Enabled = b;
                tsbtnDrugScreenLabels.Enabled = b && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission(1, SecurityObjectID);
                tsbtnPrintID.Enabled = b && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasPrintPermission(1, 56);
                tsbtnShowFlags.Enabled = b;                

            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds the flags before showing them, so the dialog reflects server state at the
        /// moment of the click.
        /// </summary>
        private void tsbtnShowFlags_Click(object sender, EventArgs e)
        {
            string methodName = "tsbtnShowFlags_Click";

            try
            {
                GenerateSystemFlags();
                // Unlike Check-In, nothing appears when both collections are empty, so the click
                // has no visible effect in that case.
                if ((FlagsCollection.Count > 0) || (SchedEventItemInfoCollections.Count > 0))
                {
                    MainSDIForm.ShowDialogDoc("Solsalio.Client.FlagMessages", "Flag Messages", 0, false, 0, 0, MainSDIForm.CurrentPatientID, FlagsCollection, SchedEventItemInfoCollections);
                }
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(appException);
            }
            catch (SqlException dbException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException));
            }
            catch (Exception genException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException));
            }
        }
        private void tsbtnCheckIn_Click(object sender, EventArgs e)
        {
            string methodName = "tsbtnCheckIn_Click";

            try
            {
                // This path calls CheckIn directly. The stop-check-in test and ValidateDetails
                // that btnCheckIn_Click applies are not run here.
                CheckIn();
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(appException);
            }
            catch (SqlException dbException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException));
            }
            catch (Exception genException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException));
            }
        }

        /// <summary>
        /// Performs the check-in steps in a fixed order. Callers decide beforehand whether it may
        /// run.
        /// </summary>
        private void CheckIn()
        {
            string methodName = "CheckIn";
            try
            {
                // The order matters. The patient is queued first, then the quick flag is saved,
                // and only then is the screen cleared. If queuing throws, no flag is saved and the
                // patient stays selected. If the flag save throws, the patient is already queued
                // but the controls and the selection are left in place.
                AddPatientToDosingQueue();
                saveQuickFlag();
                ClearControls();
                // Clearing the selection to 0 leaves the screen ready for the next arrival. Focus
                // then moves to the patient search box.
                MainSDIForm.SetPatient(0);
                // The search box on the main form receives focus so the next patient can be looked
                // up at once.
                MainSDIForm.cboPatientSearch.Focus();
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Queues the current patient for dosing through the dosing queue service, blocking the UI
        /// thread until the insert returns.
        /// </summary>
        private void AddPatientToDosingQueue()
        {
            string methodName = "AddPatientToDosingQueue";
            try
            {
                // With no patient selected nothing is queued and no error is raised, so CheckIn
                // carries on with the flag save and the clearing.
                if (MainSDIForm.CurrentPatientID != 0)
                {
                    // The ID is copied to a local before the lambda so the worker uses the patient
                    // selected at the moment of the click. CheckIn later calls SetPatient(0),
                    // which changes CurrentPatientID.
                    int patientID = MainSDIForm.CurrentPatientID;
                    // Result blocks the calling thread until the insert returns. A failure inside
                    // the task comes back wrapped in an AggregateException, so it reaches the
                    // general catch below rather than the TortaraException one.
                    _ = System.Threading.Tasks.Task.Run(() =>
                    {
                        // The server, the app properties and the two lookups in the initializer
                        // are all read on the worker thread inside the task.
                        string server = MainSDIForm.Server;

                        DosingQueueEntry queueEntry = new DosingQueueEntry()
                        {
                            PatientID = patientID,
                            WorkstationID = ((App)MainSDIForm.appObject).MachineName,
                            ModifiedBy = ((App)MainSDIForm.appObject).UserID,
                            SiteID = ((App)MainSDIForm.appObject).SiteID,
                            DisplayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, patientID),
                            PatientName = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, patientID)
                        };

                        // The insert's return value is discarded. Only an exception from it stops
                        // the check-in.
                        return DosingQueueServiceWrapper.InsertIntoDosingQueue(server, queueEntry);
                    }).Result;
                }
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Creates a drug screen sample for the current patient and prints its labels.
        /// </summary>
        private void tsbtnDrugScreenLabels_Click(object sender, EventArgs e)
        {
            string methodName = "tsbtnDrugScreenLabels_Click";

            try
            {
                // The printer object is built for the main form's server. Retrieve must run before
                // printer.ReportId is read in the print call below.
                LabelPrinter printer = new LabelPrinter(MainSDIForm.Server);
                LabelPreparation dosingQueue = new LabelPreparation(MainSDIForm);
                // The sample is stamped with the local clock, not the current date the main form
                // uses elsewhere.
                int sampleNumber = dosingQueue.CreateDrugScreenSample(MainSDIForm.CurrentPatientID, DateTime.Now);
                printer.Retrieve(MethEnumerators.LabelOptions.DrugScreenLabel, printer);
                // The sample number returned above links the printed labels to the sample just
                // created. The site ID is taken from the current user's site.
                dosingQueue.PrintDrugScreenLabels(sampleNumber, printer.ReportId, Tortara.Framework.Common.Forms.CommonMethods.GetUserSiteID(((App)MainSDIForm.appObject)));
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(appException);
            }
            catch (SqlException dbException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException));
            }
            catch (Exception genException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException));
            }
        }

        /// <summary>
        /// Prints an ID for the current patient through a report script chosen by preference, using
        /// the main form's display ID as the last parameter.
        /// </summary>
        private void PrintID()
        {
            string methodName = "PrintID";

            try
            {
                int scriptId = 0;
                // Preference 173 selects which report script prints the ID card, 177 when true and
                // 178 otherwise. Convert.ToBoolean throws if the stored value is not a boolean
                // string.
                if (Convert.ToBoolean(((App)MainSDIForm.appObject).Preferences.GetPreference(173)))
                {
                    scriptId = 177;
                }
                else
                {
                    scriptId = 178;
                }

                if (scriptId != 0)
                {
                    // The global parameters for the user's site and the chosen script come first.
                    // The empty string and null fill the remaining arguments.
                    List<ReportParameterInfo> reportParameters = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server,
                       ((App)MainSDIForm.appObject).SiteID, scriptId, "", null);
                    // The patient's display ID is appended after the global parameters, so its
                    // position is the count plus one. For example, with 4 global parameters it
                    // goes at position 5.
                    reportParameters.Add(new ReportParameterInfo("dynamicParam1", MainSDIForm.CurrentDisplayID, reportParameters.Count + 1));

                    // The selector is disposed once printing has been handed off, even if Print
                    // throws.
                    using (PrintReportSelector printReportSelector = new PrintReportSelector(MainSDIForm, 
                        ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), 
                        scriptId, 
                        (int)Tortara.Framework.Remote.Shared.Enumerators.PrintType.Print, 
                        reportParameters))
                    {
                        printReportSelector.Print();
                    }
                }
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        private void tsbtnPrintID_Click(object sender, EventArgs e)
        {
            string methodName = "tsbtnPrintID_Click";

            try
            {
                PrintID();
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(appException);
            }
            catch (SqlException dbException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException));
            }
            catch (Exception genException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException));
            }
        }

        private void tsbtnAddNewEvent_Click(object sender, EventArgs e)
        {
            string methodName = "tsbtnAddNewEvent_Click";
            try
            {
                // A new event defaults to running from the current date to the next day. An object
                // ID of 0 marks it as new.
                CreateNewEvent(MainSDIForm.CurrentDate, MainSDIForm.CurrentDate.AddDays(1), 0);
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(appException);
            }
            catch (SqlException dbException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException));
            }
            catch (Exception genException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException));
            }
        }

        /// <summary>
        /// Builds a new scheduled event item with the current patient as its only attendee and
        /// opens the scheduled event dialog in new mode.
        /// </summary>
        private bool CreateNewEvent(DateTime startDateTime, DateTime endDateTime, int schedEventObjectId)
        {
            string methodName = "CreateNewEvent()";
            SchedEventItemInfo newSchedItemInfo = null;
            try
            {
                // The item starts with a fresh attendee collection holding only the current
                // patient.
                newSchedItemInfo = new SchedEventItemInfo();
                newSchedItemInfo.AttendeeCollection = new Attendees();
                Attendee newAttendee = new Attendee();
                // The display ID and the name come from two separate server lookups by PatientID,
                // both made before the dialog opens.
                string displayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, PatientID);
                // The attendee key is the patient ID as a string, marked with the Patient group
                // and the short description "P".
                newAttendee.Key = PatientID.ToString();
                newAttendee.GroupDetailID = (int)Strings.PatientGroup.Patient;
                newAttendee.ShortDescription = "P";
                newAttendee.DisplayId = displayID;
                newAttendee.Description = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, PatientID);
                newSchedItemInfo.AttendeeCollection.Add(newAttendee);
                // tsbtnAddNewEvent_Click passes 0 here, which marks the item as new.
                newSchedItemInfo.ScheduledEventObjectId = schedEventObjectId;
                newSchedItemInfo.StartDueDateTime = startDateTime;
                newSchedItemInfo.EndDueDateTime = endDateTime;
                // Parsing the formatted date keeps only what ToString writes. Sub-second parts are
                // dropped, so the first item's dates are at most whole seconds.
                newSchedItemInfo.FirstEventItemStartDueDate = DateTime.Parse(newSchedItemInfo.StartDueDateTime.ToString());
                newSchedItemInfo.FirstEventItemEndDueDate = DateTime.Parse(newSchedItemInfo.EndDueDateTime.ToString());
                // The end of recurrence is set to the current moment from the local clock.
                newSchedItemInfo.EndOfRecurrence = DateTime.Now;
                // The responsible user and the assigning user are both the logged-in user from the
                // parent's application object.
                newSchedItemInfo.ResponsibleUserId = SdiParent.appObject.UserID;
                newSchedItemInfo.AssignedById = SdiParent.appObject.UserID;
                // The wait cursor is restored in the finally block, whatever the dialog returns.
                Cursor = Cursors.WaitCursor;

                // Returns true only when the dialog closes with OK.
                return SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", 73, false, 0, 0, MethEnumerators.ScheduledEventModes.newMode, newSchedItemInfo) == DialogResult.OK;
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            string methodName = "btnClose_Click";

            try
            {
                // Tag must hold the document key; a null Tag throws here and the error is shown.
                Close(Tag.ToString());
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(appException);
            }
            catch (SqlException dbException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException));
            }
            catch (Exception genException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException));
            }
        }

        /// <summary>
        /// The order is fixed: the stop-check-in flag test comes first, the quick flag fields next,
        /// and queuing last.
        /// </summary>
        private void btnCheckIn_Click(object sender, EventArgs e)
        {
            string methodName = "btnCheckIn_Click";
            try
            {
                // Rebuilding the flags can itself throw. In that case no message box appears and
                // the catch below shows the error.
                GenerateSystemFlags();
                // The flags are rebuilt here instead of reusing the ones loaded with the screen,
                // so the stop-check-in test sees flags and schedule items as they stand at the
                // moment of the click. This matters if the screen has stayed open a while. Only
                // FlagMessages is tested; it is the merged list that GenerateSystemFlags fills.
                if (Solsalio.Common.Common.HasStopCheckInFlag(this.FlagMessages))
                    MessageBox.Show("This patient has one or more flags that prevent them from being checked in." + Environment.NewLine, "Unable to Check in.");
                else
                    if (ValidateDetails())
                        CheckIn();
                    else
                        MessageBox.Show("Please enter Flag Type and Severity and try again.", "Required Fields", MessageBoxButtons.OK);

            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(appException);
            }
            catch (SqlException dbException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException));
            }
            catch (Exception genException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException));
            }
        }

        private bool ValidateDetails()
        {
            string methodName = "ValidateDetails()";

            try
            {
                // A quick flag needs both a type and a severity, or neither. With neither chosen
                // this returns true and check-in goes ahead with no flag saved. With only one
                // chosen it returns false, and the caller shows the "Required Fields" message.
                if (cboFlag.SelectedIndex != -1 && cboSeverity.SelectedIndex == -1)
                    return false;
                else if (cboSeverity.SelectedIndex != -1 && cboFlag.SelectedIndex == -1)
                    return false;
                else return true;
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        private void cboFlag_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboFlag_SelectedIndexChanged";
            try
            {
                // "(Other)" empties the notes so the user types a free description. Any other
                // choice copies the flag text into the notes as a starting value.
                if (cboFlag.Text == "(Other)")
                {
                    txtFlagNotes.Text = "";
                }
                else
                {
                    // Any notes already typed are overwritten each time the flag choice changes,
                    // including a change to "(Other)", which empties them.
                    txtFlagNotes.Text = cboFlag.Text;
                }
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(appException);
            }
            catch (SqlException dbException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException));
            }
            catch (Exception genException)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException));
            }
        }

        /// <summary>
        /// Saves the optional quick flag for the current patient, dated with the server's system
        /// date and blocking until the save returns.
        /// </summary>
        private void saveQuickFlag()
        {
            string methodName = "saveQuickFlag()";
            try
            {
                // All four dates on the saved flag use this one server date rather than the main
                // form's current date.
                DateTime systemDate = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);
                // Only the flag type is tested here. A severity is sure to be chosen because
                // ValidateDetails has already rejected a type without a severity before CheckIn
                // runs.
                if (cboFlag.SelectedIndex != -1)
                {
                    // The severity's display text goes into the slot that AddTempFlag fills with
                    // the message, and the flag type's text goes where system flags put "ALL". The
                    // notes box supplies the flag notes.
                    quickFlag = new Flag(0, MainSDIForm.CurrentPatientID, Convert.ToInt32(cboSeverity.SelectedValue), cboSeverity.Text, (int)((App)MainSDIForm.appObject).UserID, systemDate, systemDate, systemDate, systemDate, 1, (int)CommonEnumerators.FlagTypes.enuDosing, cboFlag.Text, txtFlagNotes.Text, false, false, "", 0);
                    // The save blocks the UI thread until it returns, and its result is discarded.
                    // A failure comes back wrapped in an AggregateException and reaches the
                    // general catch.
                    _ = System.Threading.Tasks.Task.Run(() => FlagsServiceWrapper.flagSave(quickFlag)).Result;
                }
            }
            catch (TortaraException appException)
            {
                appException.CallStack.Push(CLASS_NAME, methodName);
                throw appException;
            }
            catch (SqlException dbException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, dbException);
            }
            catch (Exception genException)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, methodName, genException);
            }
        }

        /// <summary>
        /// Disposes designer components with the form; the base class releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
        /// Designer layout. Controls are created, placed and wired to their click handlers between
        /// SuspendLayout and ResumeLayout. tsbtnCheckIn is created hidden. The value and marker
        /// labels start with placeholder text that ClearControls empties, and the notes box is
        /// limited to 250 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckInScreen));
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.btnCheckIn = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.fraDosingFlag = new Tortara.Framework.Controls.NGroupBox();
            this.cboSeverity = new Tortara.Framework.Controls.NStandardCombo();
            this.cboFlag = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFlag = new Tortara.Framework.Controls.NLabel();
            this.lblFlagNotes = new Tortara.Framework.Controls.NLabel();
            this.txtFlagNotes = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSeverity = new Tortara.Framework.Controls.NLabel();
            this.grpPatientInfo = new Tortara.Framework.Controls.NGroupBox();
            this.lblPatientName = new Tortara.Framework.Controls.NLabel();
            this.lblGender = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseReceiptVal = new Tortara.Framework.Controls.NLabel();
            this.lblPatientNameVal = new Tortara.Framework.Controls.NLabel();
            this.lblGenderVal = new Tortara.Framework.Controls.NLabel();
            this.lblCounselor = new Tortara.Framework.Controls.NLabel();
            this.lblCounseloreVal = new Tortara.Framework.Controls.NLabel();
            this.lblLastDoseReceipt = new Tortara.Framework.Controls.NLabel();
            this.grpPaymentInfo = new Tortara.Framework.Controls.NGroupBox();
            this.lblCIBCRDB = new Tortara.Framework.Controls.NLabel();
            this.lblCDBCRDB = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDepositBalance = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDepositBalanceVal = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentInsuranceBalanceVal = new Tortara.Framework.Controls.NLabel();
            this.lblChargeAmountVal = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentBalanceVal = new Tortara.Framework.Controls.NLabel();
            this.lblChargeDayVal = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentBalance = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentInsBalance = new Tortara.Framework.Controls.NLabel();
            this.lblCBCRDB = new Tortara.Framework.Controls.NLabel();
            this.lblChargeDay = new Tortara.Framework.Controls.NLabel();
            this.lblChargeOption = new Tortara.Framework.Controls.NLabel();
            this.lblChargeOptionVal = new Tortara.Framework.Controls.NLabel();
            this.lblChargeAmount = new Tortara.Framework.Controls.NLabel();
            this.pnlPhoto = new Tortara.Framework.Controls.NPanel();
            this.picPatientPhoto = new Tortara.Framework.Controls.NPictureBox();
            this.grpPatientInformation = new Tortara.Framework.Controls.NGroupBox();
            this.lblHeightVal = new Tortara.Framework.Controls.NLabel();
            this.lblEyeColorVal = new Tortara.Framework.Controls.NLabel();
            this.lblWeightVal = new Tortara.Framework.Controls.NLabel();
            this.lblHeight = new Tortara.Framework.Controls.NLabel();
            this.lblHairColorVal = new Tortara.Framework.Controls.NLabel();
            this.lblWeight = new Tortara.Framework.Controls.NLabel();
            this.lblHairColor = new Tortara.Framework.Controls.NLabel();
            this.lblEyeColor = new Tortara.Framework.Controls.NLabel();
            this.fraPatientInformation = new Tortara.Framework.Controls.NGroupBox();
            this.toolstrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbtnShowFlags = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnDrugScreenLabels = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnPrintID = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnAddNewEvent = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.tsbtnCheckIn = new Tortara.Framework.Controls.NToolStripButton(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.fraDosingFlag.SuspendLayout();
            this.grpPatientInfo.SuspendLayout();
            this.grpPaymentInfo.SuspendLayout();
            this.pnlPhoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPatientPhoto)).BeginInit();
            this.grpPatientInformation.SuspendLayout();
            this.fraPatientInformation.SuspendLayout();
            this.toolstrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.toolstrip1);
            this.pnlMain.Controls.Add(this.fraPatientInformation);
            this.pnlMain.Controls.Add(this.pnlBottom);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnCheckIn);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 460);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(784, 30);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // btnCheckIn
            // 
            this.btnCheckIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckIn.AssociatedLabel = null;
            this.btnCheckIn.AssociatedMenuName = null;
            this.btnCheckIn.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnCheckIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCheckIn.Location = new System.Drawing.Point(605, 5);
            this.btnCheckIn.Name = "btnCheckIn";
            this.btnCheckIn.Required = false;
            this.btnCheckIn.Size = new System.Drawing.Size(75, 23);
            this.btnCheckIn.TabIndex = 0;
            this.btnCheckIn.Text = "Check-&In";
            this.btnCheckIn.Click += new System.EventHandler(this.btnCheckIn_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(689, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = true;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.fraDosingFlag);
            this.pnlTop.Controls.Add(this.grpPatientInfo);
            this.pnlTop.Controls.Add(this.grpPaymentInfo);
            this.pnlTop.Controls.Add(this.pnlPhoto);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(3, 16);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(778, 441);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.TabStop = true;
            this.pnlTop.WidthFactor = 0.5D;
            // 
            // fraDosingFlag
            // 
            this.fraDosingFlag.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fraDosingFlag.AssociatedLabel = null;
            this.fraDosingFlag.CanGrowHorizontally = false;
            this.fraDosingFlag.CanGrowVertically = false;
            this.fraDosingFlag.Controls.Add(this.cboSeverity);
            this.fraDosingFlag.Controls.Add(this.cboFlag);
            this.fraDosingFlag.Controls.Add(this.lblFlag);
            this.fraDosingFlag.Controls.Add(this.lblFlagNotes);
            this.fraDosingFlag.Controls.Add(this.txtFlagNotes);
            this.fraDosingFlag.Controls.Add(this.lblSeverity);
            this.fraDosingFlag.FixedHeight = 0D;
            this.fraDosingFlag.FixedWidth = 0D;
            this.fraDosingFlag.HeightFactor = 1D;
            this.fraDosingFlag.Location = new System.Drawing.Point(5, 284);
            this.fraDosingFlag.Name = "fraDosingFlag";
            this.fraDosingFlag.Required = false;
            this.fraDosingFlag.Size = new System.Drawing.Size(347, 147);
            this.fraDosingFlag.TabIndex = 2;
            this.fraDosingFlag.TabStop = false;
            this.fraDosingFlag.Text = "Quick Dosing Flag";
            this.fraDosingFlag.WidthFactor = 1D;
            // 
            // cboSeverity
            // 
            this.cboSeverity.AssociatedLabel = null;
            this.cboSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeverity.FormattingEnabled = true;
            this.cboSeverity.IsDirty = false;
            this.cboSeverity.Location = new System.Drawing.Point(76, 20);
            this.cboSeverity.Name = "cboSeverity";
            this.cboSeverity.Required = false;
            this.cboSeverity.Size = new System.Drawing.Size(261, 21);
            this.cboSeverity.TabIndex = 0;
            // 
            // cboFlag
            // 
            this.cboFlag.AssociatedLabel = null;
            this.cboFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFlag.FormattingEnabled = true;
            this.cboFlag.IsDirty = false;
            this.cboFlag.Location = new System.Drawing.Point(76, 46);
            this.cboFlag.Name = "cboFlag";
            this.cboFlag.Required = false;
            this.cboFlag.Size = new System.Drawing.Size(261, 21);
            this.cboFlag.TabIndex = 1;
            this.cboFlag.SelectedIndexChanged += new System.EventHandler(this.cboFlag_SelectedIndexChanged);
            // 
            // lblFlag
            // 
            this.lblFlag.AssociatedLabel = null;
            this.lblFlag.IsDataLabel = false;
            this.lblFlag.Location = new System.Drawing.Point(5, 48);
            this.lblFlag.Name = "lblFlag";
            this.lblFlag.Required = false;
            this.lblFlag.Size = new System.Drawing.Size(40, 15);
            this.lblFlag.TabIndex = 1;
            this.lblFlag.Text = "Flag:";
            // 
            // lblFlagNotes
            // 
            this.lblFlagNotes.AssociatedLabel = null;
            this.lblFlagNotes.IsDataLabel = false;
            this.lblFlagNotes.Location = new System.Drawing.Point(6, 76);
            this.lblFlagNotes.Name = "lblFlagNotes";
            this.lblFlagNotes.Required = false;
            this.lblFlagNotes.Size = new System.Drawing.Size(65, 15);
            this.lblFlagNotes.TabIndex = 2;
            this.lblFlagNotes.Text = "Flag Notes:";
            // 
            // txtFlagNotes
            // 
            this.txtFlagNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.txtFlagNotes.AssociatedLabel = null;
            this.txtFlagNotes.HiddenText = "";
            this.txtFlagNotes.IsDirty = false;
            this.txtFlagNotes.Location = new System.Drawing.Point(76, 73);
            this.txtFlagNotes.MaxLength = 250;
            this.txtFlagNotes.Multiline = true;
            this.txtFlagNotes.Name = "txtFlagNotes";
            this.txtFlagNotes.Required = false;
            this.txtFlagNotes.ShowCutCopyPasteContextMenu = false;
            this.txtFlagNotes.Size = new System.Drawing.Size(261, 69);
            this.txtFlagNotes.TabIndex = 2;
            this.txtFlagNotes.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
            this.txtFlagNotes.UnderlineYOffset = 0;
            // 
            // lblSeverity
            // 
            this.lblSeverity.AssociatedLabel = null;
            this.lblSeverity.IsDataLabel = false;
            this.lblSeverity.Location = new System.Drawing.Point(5, 23);
            this.lblSeverity.Name = "lblSeverity";
            this.lblSeverity.Required = false;
            this.lblSeverity.Size = new System.Drawing.Size(68, 15);
            this.lblSeverity.TabIndex = 0;
            this.lblSeverity.Text = "Severity:";
            // 
            // grpPatientInfo
            // 
            this.grpPatientInfo.AssociatedLabel = null;
            this.grpPatientInfo.CanGrowHorizontally = false;
            this.grpPatientInfo.CanGrowVertically = false;
            this.grpPatientInfo.Controls.Add(this.lblPatientName);
            this.grpPatientInfo.Controls.Add(this.lblGender);
            this.grpPatientInfo.Controls.Add(this.lblLastDoseReceiptVal);
            this.grpPatientInfo.Controls.Add(this.lblPatientNameVal);
            this.grpPatientInfo.Controls.Add(this.lblGenderVal);
            this.grpPatientInfo.Controls.Add(this.lblCounselor);
            this.grpPatientInfo.Controls.Add(this.lblCounseloreVal);
            this.grpPatientInfo.Controls.Add(this.lblLastDoseReceipt);
            this.grpPatientInfo.FixedHeight = 0D;
            this.grpPatientInfo.FixedWidth = 0D;
            this.grpPatientInfo.HeightFactor = 1D;
            this.grpPatientInfo.Location = new System.Drawing.Point(5, 15);
            this.grpPatientInfo.Name = "grpPatientInfo";
            this.grpPatientInfo.Required = false;
            this.grpPatientInfo.Size = new System.Drawing.Size(347, 107);
            this.grpPatientInfo.TabIndex = 0;
            this.grpPatientInfo.TabStop = false;
            this.grpPatientInfo.Text = "Patient Information";
            this.grpPatientInfo.WidthFactor = 1D;
            // 
            // lblPatientName
            // 
            this.lblPatientName.AssociatedLabel = null;
            this.lblPatientName.IsDataLabel = false;
            this.lblPatientName.Location = new System.Drawing.Point(5, 20);
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Required = false;
            this.lblPatientName.Size = new System.Drawing.Size(75, 15);
            this.lblPatientName.TabIndex = 0;
            this.lblPatientName.Text = "Patient Name:";
            // 
            // lblGender
            // 
            this.lblGender.AssociatedLabel = null;
            this.lblGender.IsDataLabel = false;
            this.lblGender.Location = new System.Drawing.Point(5, 60);
            this.lblGender.Name = "lblGender";
            this.lblGender.Required = false;
            this.lblGender.Size = new System.Drawing.Size(45, 15);
            this.lblGender.TabIndex = 2;
            this.lblGender.Text = "Gender:";
            // 
            // lblLastDoseReceiptVal
            // 
            this.lblLastDoseReceiptVal.AssociatedLabel = null;
            this.lblLastDoseReceiptVal.ForeColor = System.Drawing.Color.Blue;
            this.lblLastDoseReceiptVal.IsDataLabel = true;
            this.lblLastDoseReceiptVal.Location = new System.Drawing.Point(150, 80);
            this.lblLastDoseReceiptVal.Name = "lblLastDoseReceiptVal";
            this.lblLastDoseReceiptVal.Required = false;
            this.lblLastDoseReceiptVal.Size = new System.Drawing.Size(109, 13);
            this.lblLastDoseReceiptVal.TabIndex = 7;
            this.lblLastDoseReceiptVal.Text = "LastDoseReciptVal";
            // 
            // lblPatientNameVal
            // 
            this.lblPatientNameVal.AssociatedLabel = null;
            this.lblPatientNameVal.ForeColor = System.Drawing.Color.Blue;
            this.lblPatientNameVal.IsDataLabel = true;
            this.lblPatientNameVal.Location = new System.Drawing.Point(150, 20);
            this.lblPatientNameVal.Name = "lblPatientNameVal";
            this.lblPatientNameVal.Required = false;
            this.lblPatientNameVal.Size = new System.Drawing.Size(191, 15);
            this.lblPatientNameVal.TabIndex = 4;
            this.lblPatientNameVal.Text = "PatientName";
            // 
            // lblGenderVal
            // 
            this.lblGenderVal.AssociatedLabel = null;
            this.lblGenderVal.ForeColor = System.Drawing.Color.Blue;
            this.lblGenderVal.IsDataLabel = true;
            this.lblGenderVal.Location = new System.Drawing.Point(150, 60);
            this.lblGenderVal.Name = "lblGenderVal";
            this.lblGenderVal.Required = false;
            this.lblGenderVal.Size = new System.Drawing.Size(95, 15);
            this.lblGenderVal.TabIndex = 6;
            this.lblGenderVal.Text = "GenderVal";
            // 
            // lblCounselor
            // 
            this.lblCounselor.AssociatedLabel = null;
            this.lblCounselor.IsDataLabel = false;
            this.lblCounselor.Location = new System.Drawing.Point(5, 40);
            this.lblCounselor.Name = "lblCounselor";
            this.lblCounselor.Required = false;
            this.lblCounselor.Size = new System.Drawing.Size(60, 15);
            this.lblCounselor.TabIndex = 1;
            this.lblCounselor.Text = "Counselor:";
            // 
            // lblCounseloreVal
            // 
            this.lblCounseloreVal.AssociatedLabel = null;
            this.lblCounseloreVal.ForeColor = System.Drawing.Color.Blue;
            this.lblCounseloreVal.IsDataLabel = true;
            this.lblCounseloreVal.Location = new System.Drawing.Point(150, 40);
            this.lblCounseloreVal.Name = "lblCounseloreVal";
            this.lblCounseloreVal.Required = false;
            this.lblCounseloreVal.Size = new System.Drawing.Size(191, 15);
            this.lblCounseloreVal.TabIndex = 5;
            this.lblCounseloreVal.Text = "CounselorVal";
            // 
            // lblLastDoseReceipt
            // 
            this.lblLastDoseReceipt.AssociatedLabel = null;
            this.lblLastDoseReceipt.IsDataLabel = false;
            this.lblLastDoseReceipt.Location = new System.Drawing.Point(5, 80);
            this.lblLastDoseReceipt.Name = "lblLastDoseReceipt";
            this.lblLastDoseReceipt.Required = false;
            this.lblLastDoseReceipt.Size = new System.Drawing.Size(100, 13);
            this.lblLastDoseReceipt.TabIndex = 3;
            this.lblLastDoseReceipt.Text = "Last Dose Receipt:";
            // 
            // grpPaymentInfo
            // 
            this.grpPaymentInfo.AssociatedLabel = null;
            this.grpPaymentInfo.CanGrowHorizontally = false;
            this.grpPaymentInfo.CanGrowVertically = false;
            this.grpPaymentInfo.Controls.Add(this.lblCIBCRDB);
            this.grpPaymentInfo.Controls.Add(this.lblCDBCRDB);
            this.grpPaymentInfo.Controls.Add(this.lblCurrentDepositBalance);
            this.grpPaymentInfo.Controls.Add(this.lblCurrentDepositBalanceVal);
            this.grpPaymentInfo.Controls.Add(this.lblCurrentInsuranceBalanceVal);
            this.grpPaymentInfo.Controls.Add(this.lblChargeAmountVal);
            this.grpPaymentInfo.Controls.Add(this.lblCurrentBalanceVal);
            this.grpPaymentInfo.Controls.Add(this.lblChargeDayVal);
            this.grpPaymentInfo.Controls.Add(this.lblCurrentBalance);
            this.grpPaymentInfo.Controls.Add(this.lblCurrentInsBalance);
            this.grpPaymentInfo.Controls.Add(this.lblCBCRDB);
            this.grpPaymentInfo.Controls.Add(this.lblChargeDay);
            this.grpPaymentInfo.Controls.Add(this.lblChargeOption);
            this.grpPaymentInfo.Controls.Add(this.lblChargeOptionVal);
            this.grpPaymentInfo.Controls.Add(this.lblChargeAmount);
            this.grpPaymentInfo.FixedHeight = 0D;
            this.grpPaymentInfo.FixedWidth = 0D;
            this.grpPaymentInfo.HeightFactor = 1D;
            this.grpPaymentInfo.Location = new System.Drawing.Point(5, 125);
            this.grpPaymentInfo.Name = "grpPaymentInfo";
            this.grpPaymentInfo.Required = false;
            this.grpPaymentInfo.Size = new System.Drawing.Size(347, 153);
            this.grpPaymentInfo.TabIndex = 1;
            this.grpPaymentInfo.TabStop = false;
            this.grpPaymentInfo.Text = "Payment Information:";
            this.grpPaymentInfo.WidthFactor = 1D;
            // 
            // lblCIBCRDB
            // 
            this.lblCIBCRDB.AssociatedLabel = null;
            this.lblCIBCRDB.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCIBCRDB.IsDataLabel = false;
            this.lblCIBCRDB.Location = new System.Drawing.Point(250, 60);
            this.lblCIBCRDB.Name = "lblCIBCRDB";
            this.lblCIBCRDB.Required = false;
            this.lblCIBCRDB.Size = new System.Drawing.Size(32, 15);
            this.lblCIBCRDB.TabIndex = 14;
            this.lblCIBCRDB.Text = "(DB)";
            // 
            // lblCDBCRDB
            // 
            this.lblCDBCRDB.AssociatedLabel = null;
            this.lblCDBCRDB.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCDBCRDB.IsDataLabel = false;
            this.lblCDBCRDB.Location = new System.Drawing.Point(250, 40);
            this.lblCDBCRDB.Name = "lblCDBCRDB";
            this.lblCDBCRDB.Required = false;
            this.lblCDBCRDB.Size = new System.Drawing.Size(32, 15);
            this.lblCDBCRDB.TabIndex = 13;
            this.lblCDBCRDB.Text = "(DB)";
            // 
            // lblCurrentDepositBalance
            // 
            this.lblCurrentDepositBalance.AssociatedLabel = null;
            this.lblCurrentDepositBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentDepositBalance.IsDataLabel = false;
            this.lblCurrentDepositBalance.Location = new System.Drawing.Point(5, 40);
            this.lblCurrentDepositBalance.Name = "lblCurrentDepositBalance";
            this.lblCurrentDepositBalance.Required = false;
            this.lblCurrentDepositBalance.Size = new System.Drawing.Size(135, 15);
            this.lblCurrentDepositBalance.TabIndex = 1;
            this.lblCurrentDepositBalance.Text = "Current Deposit Balance:";
            // 
            // lblCurrentDepositBalanceVal
            // 
            this.lblCurrentDepositBalanceVal.AssociatedLabel = null;
            this.lblCurrentDepositBalanceVal.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentDepositBalanceVal.IsDataLabel = false;
            this.lblCurrentDepositBalanceVal.Location = new System.Drawing.Point(150, 40);
            this.lblCurrentDepositBalanceVal.Name = "lblCurrentDepositBalanceVal";
            this.lblCurrentDepositBalanceVal.Required = false;
            this.lblCurrentDepositBalanceVal.Size = new System.Drawing.Size(96, 15);
            this.lblCurrentDepositBalanceVal.TabIndex = 7;
            this.lblCurrentDepositBalanceVal.Text = "CurrentDepBal";
            // 
            // lblCurrentInsuranceBalanceVal
            // 
            this.lblCurrentInsuranceBalanceVal.AssociatedLabel = null;
            this.lblCurrentInsuranceBalanceVal.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentInsuranceBalanceVal.IsDataLabel = false;
            this.lblCurrentInsuranceBalanceVal.Location = new System.Drawing.Point(150, 60);
            this.lblCurrentInsuranceBalanceVal.Name = "lblCurrentInsuranceBalanceVal";
            this.lblCurrentInsuranceBalanceVal.Required = false;
            this.lblCurrentInsuranceBalanceVal.Size = new System.Drawing.Size(96, 15);
            this.lblCurrentInsuranceBalanceVal.TabIndex = 8;
            this.lblCurrentInsuranceBalanceVal.Text = "CurrentInsBal";
            // 
            // lblChargeAmountVal
            // 
            this.lblChargeAmountVal.AssociatedLabel = null;
            this.lblChargeAmountVal.ForeColor = System.Drawing.Color.Blue;
            this.lblChargeAmountVal.IsDataLabel = true;
            this.lblChargeAmountVal.Location = new System.Drawing.Point(150, 120);
            this.lblChargeAmountVal.Name = "lblChargeAmountVal";
            this.lblChargeAmountVal.Required = false;
            this.lblChargeAmountVal.Size = new System.Drawing.Size(96, 13);
            this.lblChargeAmountVal.TabIndex = 11;
            this.lblChargeAmountVal.Text = "ChargeAmountVal";
            // 
            // lblCurrentBalanceVal
            // 
            this.lblCurrentBalanceVal.AssociatedLabel = null;
            this.lblCurrentBalanceVal.IsDataLabel = false;
            this.lblCurrentBalanceVal.Location = new System.Drawing.Point(150, 20);
            this.lblCurrentBalanceVal.Name = "lblCurrentBalanceVal";
            this.lblCurrentBalanceVal.Required = false;
            this.lblCurrentBalanceVal.Size = new System.Drawing.Size(90, 15);
            this.lblCurrentBalanceVal.TabIndex = 6;
            this.lblCurrentBalanceVal.Text = "CurrentBalanceVal";
            // 
            // lblChargeDayVal
            // 
            this.lblChargeDayVal.AssociatedLabel = null;
            this.lblChargeDayVal.ForeColor = System.Drawing.Color.Blue;
            this.lblChargeDayVal.IsDataLabel = true;
            this.lblChargeDayVal.Location = new System.Drawing.Point(150, 80);
            this.lblChargeDayVal.Name = "lblChargeDayVal";
            this.lblChargeDayVal.Required = false;
            this.lblChargeDayVal.Size = new System.Drawing.Size(80, 13);
            this.lblChargeDayVal.TabIndex = 9;
            this.lblChargeDayVal.Text = "ChargeDayVal";
            // 
            // lblCurrentBalance
            // 
            this.lblCurrentBalance.AssociatedLabel = null;
            this.lblCurrentBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentBalance.IsDataLabel = false;
            this.lblCurrentBalance.Location = new System.Drawing.Point(5, 20);
            this.lblCurrentBalance.Name = "lblCurrentBalance";
            this.lblCurrentBalance.Required = false;
            this.lblCurrentBalance.Size = new System.Drawing.Size(90, 15);
            this.lblCurrentBalance.TabIndex = 0;
            this.lblCurrentBalance.Text = "Current Balance:";
            // 
            // lblCurrentInsBalance
            // 
            this.lblCurrentInsBalance.AssociatedLabel = null;
            this.lblCurrentInsBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentInsBalance.IsDataLabel = false;
            this.lblCurrentInsBalance.Location = new System.Drawing.Point(5, 60);
            this.lblCurrentInsBalance.Name = "lblCurrentInsBalance";
            this.lblCurrentInsBalance.Required = false;
            this.lblCurrentInsBalance.Size = new System.Drawing.Size(145, 15);
            this.lblCurrentInsBalance.TabIndex = 2;
            this.lblCurrentInsBalance.Text = "Current Insurance Balance:";
            // 
            // lblCBCRDB
            // 
            this.lblCBCRDB.AssociatedLabel = null;
            this.lblCBCRDB.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCBCRDB.IsDataLabel = false;
            this.lblCBCRDB.Location = new System.Drawing.Point(250, 20);
            this.lblCBCRDB.Name = "lblCBCRDB";
            this.lblCBCRDB.Required = false;
            this.lblCBCRDB.Size = new System.Drawing.Size(32, 15);
            this.lblCBCRDB.TabIndex = 12;
            this.lblCBCRDB.Text = "(DB)";
            // 
            // lblChargeDay
            // 
            this.lblChargeDay.AssociatedLabel = null;
            this.lblChargeDay.IsDataLabel = false;
            this.lblChargeDay.Location = new System.Drawing.Point(5, 80);
            this.lblChargeDay.Name = "lblChargeDay";
            this.lblChargeDay.Required = false;
            this.lblChargeDay.Size = new System.Drawing.Size(68, 13);
            this.lblChargeDay.TabIndex = 3;
            this.lblChargeDay.Text = "Charge Day:";
            // 
            // lblChargeOption
            // 
            this.lblChargeOption.AssociatedLabel = null;
            this.lblChargeOption.IsDataLabel = false;
            this.lblChargeOption.Location = new System.Drawing.Point(5, 100);
            this.lblChargeOption.Name = "lblChargeOption";
            this.lblChargeOption.Required = false;
            this.lblChargeOption.Size = new System.Drawing.Size(80, 15);
            this.lblChargeOption.TabIndex = 4;
            this.lblChargeOption.Text = "Charge Option:";
            // 
            // lblChargeOptionVal
            // 
            this.lblChargeOptionVal.AssociatedLabel = null;
            this.lblChargeOptionVal.ForeColor = System.Drawing.Color.Blue;
            this.lblChargeOptionVal.IsDataLabel = true;
            this.lblChargeOptionVal.Location = new System.Drawing.Point(150, 100);
            this.lblChargeOptionVal.Name = "lblChargeOptionVal";
            this.lblChargeOptionVal.Required = false;
            this.lblChargeOptionVal.Size = new System.Drawing.Size(90, 15);
            this.lblChargeOptionVal.TabIndex = 10;
            this.lblChargeOptionVal.Text = "ChargeOptionVal";
            // 
            // lblChargeAmount
            // 
            this.lblChargeAmount.AssociatedLabel = null;
            this.lblChargeAmount.IsDataLabel = false;
            this.lblChargeAmount.Location = new System.Drawing.Point(5, 120);
            this.lblChargeAmount.Name = "lblChargeAmount";
            this.lblChargeAmount.Required = false;
            this.lblChargeAmount.Size = new System.Drawing.Size(90, 13);
            this.lblChargeAmount.TabIndex = 5;
            this.lblChargeAmount.Text = "Charge Amount:";
            // 
            // pnlPhoto
            // 
            this.pnlPhoto.BackColor = System.Drawing.Color.Transparent;
            this.pnlPhoto.CanGrowHorizontally = false;
            this.pnlPhoto.CanGrowVertically = false;
            this.pnlPhoto.Controls.Add(this.picPatientPhoto);
            this.pnlPhoto.Controls.Add(this.grpPatientInformation);
            this.pnlPhoto.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlPhoto.FixedHeight = 0D;
            this.pnlPhoto.FixedWidth = 0D;
            this.pnlPhoto.HeightFactor = 1D;
            this.pnlPhoto.Location = new System.Drawing.Point(356, 0);
            this.pnlPhoto.Name = "pnlPhoto";
            this.pnlPhoto.Size = new System.Drawing.Size(422, 441);
            this.pnlPhoto.TabIndex = 3;
            this.pnlPhoto.WidthFactor = 1D;
            // 
            // picPatientPhoto
            // 
            this.picPatientPhoto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picPatientPhoto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPatientPhoto.Location = new System.Drawing.Point(11, 20);
            this.picPatientPhoto.Name = "picPatientPhoto";
            this.picPatientPhoto.Size = new System.Drawing.Size(400, 300);
            this.picPatientPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picPatientPhoto.TabIndex = 37;
            this.picPatientPhoto.TabStop = false;
            // 
            // grpPatientInformation
            // 
            this.grpPatientInformation.AssociatedLabel = null;
            this.grpPatientInformation.CanGrowHorizontally = false;
            this.grpPatientInformation.CanGrowVertically = false;
            this.grpPatientInformation.Controls.Add(this.lblHeightVal);
            this.grpPatientInformation.Controls.Add(this.lblEyeColorVal);
            this.grpPatientInformation.Controls.Add(this.lblWeightVal);
            this.grpPatientInformation.Controls.Add(this.lblHeight);
            this.grpPatientInformation.Controls.Add(this.lblHairColorVal);
            this.grpPatientInformation.Controls.Add(this.lblWeight);
            this.grpPatientInformation.Controls.Add(this.lblHairColor);
            this.grpPatientInformation.Controls.Add(this.lblEyeColor);
            this.grpPatientInformation.FixedHeight = 0D;
            this.grpPatientInformation.FixedWidth = 0D;
            this.grpPatientInformation.HeightFactor = 1D;
            this.grpPatientInformation.Location = new System.Drawing.Point(11, 326);
            this.grpPatientInformation.Name = "grpPatientInformation";
            this.grpPatientInformation.Required = false;
            this.grpPatientInformation.Size = new System.Drawing.Size(400, 105);
            this.grpPatientInformation.TabIndex = 0;
            this.grpPatientInformation.TabStop = false;
            this.grpPatientInformation.Text = "Physical Description:-";
            this.grpPatientInformation.WidthFactor = 1D;
            // 
            // lblHeightVal
            // 
            this.lblHeightVal.AssociatedLabel = null;
            this.lblHeightVal.ForeColor = System.Drawing.Color.Blue;
            this.lblHeightVal.IsDataLabel = true;
            this.lblHeightVal.Location = new System.Drawing.Point(75, 20);
            this.lblHeightVal.Name = "lblHeightVal";
            this.lblHeightVal.Required = false;
            this.lblHeightVal.Size = new System.Drawing.Size(87, 15);
            this.lblHeightVal.TabIndex = 1;
            this.lblHeightVal.Text = "heightval";
            // 
            // lblEyeColorVal
            // 
            this.lblEyeColorVal.AssociatedLabel = null;
            this.lblEyeColorVal.ForeColor = System.Drawing.Color.Blue;
            this.lblEyeColorVal.IsDataLabel = true;
            this.lblEyeColorVal.Location = new System.Drawing.Point(75, 85);
            this.lblEyeColorVal.Name = "lblEyeColorVal";
            this.lblEyeColorVal.Required = false;
            this.lblEyeColorVal.Size = new System.Drawing.Size(85, 15);
            this.lblEyeColorVal.TabIndex = 7;
            this.lblEyeColorVal.Text = "EyeColorVal";
            // 
            // lblWeightVal
            // 
            this.lblWeightVal.AssociatedLabel = null;
            this.lblWeightVal.ForeColor = System.Drawing.Color.Blue;
            this.lblWeightVal.IsDataLabel = true;
            this.lblWeightVal.Location = new System.Drawing.Point(75, 43);
            this.lblWeightVal.Name = "lblWeightVal";
            this.lblWeightVal.Required = false;
            this.lblWeightVal.Size = new System.Drawing.Size(87, 15);
            this.lblWeightVal.TabIndex = 3;
            this.lblWeightVal.Text = "WeightVal";
            // 
            // lblHeight
            // 
            this.lblHeight.AssociatedLabel = null;
            this.lblHeight.IsDataLabel = false;
            this.lblHeight.Location = new System.Drawing.Point(10, 20);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Required = false;
            this.lblHeight.Size = new System.Drawing.Size(50, 15);
            this.lblHeight.TabIndex = 0;
            this.lblHeight.Text = "Height:";
            // 
            // lblHairColorVal
            // 
            this.lblHairColorVal.AssociatedLabel = null;
            this.lblHairColorVal.ForeColor = System.Drawing.Color.Blue;
            this.lblHairColorVal.IsDataLabel = true;
            this.lblHairColorVal.Location = new System.Drawing.Point(75, 63);
            this.lblHairColorVal.Name = "lblHairColorVal";
            this.lblHairColorVal.Required = false;
            this.lblHairColorVal.Size = new System.Drawing.Size(87, 15);
            this.lblHairColorVal.TabIndex = 5;
            this.lblHairColorVal.Text = "HairColorVal";
            // 
            // lblWeight
            // 
            this.lblWeight.AssociatedLabel = null;
            this.lblWeight.IsDataLabel = false;
            this.lblWeight.Location = new System.Drawing.Point(10, 43);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Required = false;
            this.lblWeight.Size = new System.Drawing.Size(50, 15);
            this.lblWeight.TabIndex = 2;
            this.lblWeight.Text = "Weight:";
            // 
            // lblHairColor
            // 
            this.lblHairColor.AssociatedLabel = null;
            this.lblHairColor.IsDataLabel = false;
            this.lblHairColor.Location = new System.Drawing.Point(10, 63);
            this.lblHairColor.Name = "lblHairColor";
            this.lblHairColor.Required = false;
            this.lblHairColor.Size = new System.Drawing.Size(60, 15);
            this.lblHairColor.TabIndex = 4;
            this.lblHairColor.Text = "Hair Color:";
            // 
            // lblEyeColor
            // 
            this.lblEyeColor.AssociatedLabel = null;
            this.lblEyeColor.IsDataLabel = false;
            this.lblEyeColor.Location = new System.Drawing.Point(10, 85);
            this.lblEyeColor.Name = "lblEyeColor";
            this.lblEyeColor.Required = false;
            this.lblEyeColor.Size = new System.Drawing.Size(60, 15);
            this.lblEyeColor.TabIndex = 6;
            this.lblEyeColor.Text = "Eye Color:";
            // 
            // fraPatientInformation
            // 
            this.fraPatientInformation.AssociatedLabel = null;
            this.fraPatientInformation.CanGrowHorizontally = true;
            this.fraPatientInformation.CanGrowVertically = false;
            this.fraPatientInformation.Controls.Add(this.pnlTop);
            this.fraPatientInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fraPatientInformation.FixedHeight = 0D;
            this.fraPatientInformation.FixedWidth = 0D;
            this.fraPatientInformation.HeightFactor = 1D;
            this.fraPatientInformation.Location = new System.Drawing.Point(0, 0);
            this.fraPatientInformation.Name = "fraPatientInformation";
            this.fraPatientInformation.Required = false;
            this.fraPatientInformation.Size = new System.Drawing.Size(784, 460);
            this.fraPatientInformation.TabIndex = 9;
            this.fraPatientInformation.TabStop = false;
            this.fraPatientInformation.Text = "Patient Information:";
            this.fraPatientInformation.WidthFactor = 1D;
            // 
            // toolstrip1
            // 
            this.toolstrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnShowFlags,
            this.tsbtnDrugScreenLabels,
            this.tsbtnPrintID,
            this.tsbtnAddNewEvent,
            this.tsbtnCheckIn});
            this.toolstrip1.Location = new System.Drawing.Point(0, 0);
            this.toolstrip1.Name = "toolstrip1";
            this.toolstrip1.Size = new System.Drawing.Size(784, 25);
            this.toolstrip1.TabIndex = 0;
            this.toolstrip1.Text = "toolStrip1";
            // 
            // tsbtnShowFlags
            // 
            this.tsbtnShowFlags.AssociatedMenuName = null;
            this.tsbtnShowFlags.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnShowFlags.Image")));
            this.tsbtnShowFlags.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnShowFlags.Name = "tsbtnShowFlags";
            this.tsbtnShowFlags.Size = new System.Drawing.Size(86, 22);
            this.tsbtnShowFlags.Text = "S&how Flags";
            this.tsbtnShowFlags.Click += new System.EventHandler(this.tsbtnShowFlags_Click);
            // 
            // tsbtnDrugScreenLabels
            // 
            this.tsbtnDrugScreenLabels.AssociatedMenuName = null;
            this.tsbtnDrugScreenLabels.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDrugScreenLabels.Image")));
            this.tsbtnDrugScreenLabels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDrugScreenLabels.Name = "tsbtnDrugScreenLabels";
            this.tsbtnDrugScreenLabels.Size = new System.Drawing.Size(155, 22);
            this.tsbtnDrugScreenLabels.Text = "Print Drug Screen Labels";
            this.tsbtnDrugScreenLabels.Click += new System.EventHandler(this.tsbtnDrugScreenLabels_Click);
            // 
            // tsbtnPrintID
            // 
            this.tsbtnPrintID.AssociatedMenuName = null;
            this.tsbtnPrintID.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPrintID.Image")));
            this.tsbtnPrintID.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPrintID.Name = "tsbtnPrintID";
            this.tsbtnPrintID.Size = new System.Drawing.Size(66, 22);
            this.tsbtnPrintID.Text = "Print ID";
            this.tsbtnPrintID.Click += new System.EventHandler(this.tsbtnPrintID_Click);
            // 
            // tsbtnAddNewEvent
            // 
            this.tsbtnAddNewEvent.AssociatedMenuName = null;
            this.tsbtnAddNewEvent.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAddNewEvent.Image")));
            this.tsbtnAddNewEvent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddNewEvent.Name = "tsbtnAddNewEvent";
            this.tsbtnAddNewEvent.Size = new System.Drawing.Size(108, 22);
            this.tsbtnAddNewEvent.Text = "Add New Event";
            this.tsbtnAddNewEvent.Click += new System.EventHandler(this.tsbtnAddNewEvent_Click);
            // 
            // tsbtnCheckIn
            // 
            this.tsbtnCheckIn.AssociatedMenuName = null;
            this.tsbtnCheckIn.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnCheckIn.Image")));
            this.tsbtnCheckIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCheckIn.Name = "tsbtnCheckIn";
            this.tsbtnCheckIn.Size = new System.Drawing.Size(75, 22);
            this.tsbtnCheckIn.Text = "&Check-In";
            this.tsbtnCheckIn.Visible = false;
            this.tsbtnCheckIn.Click += new System.EventHandler(this.tsbtnCheckIn_Click);
            // 
            // CheckInScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CenterVertically = true;
            this.Name = "CheckInScreen";
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.fraDosingFlag.ResumeLayout(false);
            this.grpPatientInfo.ResumeLayout(false);
            this.grpPaymentInfo.ResumeLayout(false);
            this.pnlPhoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPatientPhoto)).EndInit();
            this.grpPatientInformation.ResumeLayout(false);
            this.fraPatientInformation.ResumeLayout(false);
            this.toolstrip1.ResumeLayout(false);
            this.toolstrip1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

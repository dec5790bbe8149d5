/*
 * Hosts the editing screen for one prescription record held in a BindingSource: prescriber, start
 * and end dates, a day count, drug and dose type, a primary and optional split dose, a comment,
 * and a read-only grid that lists one dose row per day. Setup runs in this order: the constructor
 * builds the controls, InitComponent loads the combos and grid columns, and BindControls attaches
 * the binding source and processes the first record. Date, day-count and dose edits then flow into
 * UpdateDoseAmounts, which rebuilds the daily rows through GenerateDoseChanges and recomputes the
 * total. Shared boolean flags stop one handler from re-entering another, because writing a control
 * value raises that control's own change event. Ordinary methods wrap failures and rethrow them,
 * while event handlers show the error instead.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;


using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.ClinicDrInfo;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public class Maintain : System.Windows.Forms.UserControl
    {
        #region Global Variable
        /// <summary>
        /// Main form passed to InitComponent; it stays null until then. It supplies the application
        /// object, the preferences, the dose type collection and the dialog launcher.
        /// </summary>
        private MainForm MainSDIForm;
        /// <summary>
        /// Code tables taken from the application object. When this is null, LoadListsAndCombos
        /// binds no combos and does not load the doctor list.
        /// </summary>
        private CodeTable ctCodeTables;
        /// <summary>
        /// Declaring type name, pushed onto every error call stack together with the method name.
        /// </summary>
        private readonly string CLASS_NAME = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.ToString();

        /// <summary>
        /// Source of the record being edited, stored by BindControls. Every method casts its
        /// Current item to PharmacyPrescription, so the list must hold that type.
        /// </summary>
        public BindingSource bindingSource;
        /// <summary>
        /// Wraps the current record's dose rows for the preview grid; BindPreviewGrid replaces it
        /// on each call.
        /// </summary>
        private BindingSource bindingPreviewSource;

        /// <summary>
        /// True while BindingSourceCurrentChanged runs. UpdateDoseAmounts then skips regeneration,
        /// so control writes made while a record loads leave its rows alone.
        /// </summary>
        private bool bindingSourceCurrentChanging = false;
        /// <summary>
        /// Set while dates or the day count are being written in code, so
        /// nudLengthOfScript_ValueChanged and UpdateLengthOfScriptTextbox don't feed each other.
        /// UpdateDoseAmounts also reads it to choose between the date-range path and the plain
        /// rate-change path.
        /// </summary>
        private bool dateChanging = false;
        /// <summary>
        /// Guards the two-way link between the primary dose and the total, so writing one box
        /// doesn't recompute the box that was just typed in.
        /// </summary>
        private bool doseAmountChanging = false;
        /// <summary>
        /// Starts true and is cleared only at the end of InitComponent and BindControls. While it
        /// is set, most handlers do nothing.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// True only while BindingSourceCurrentChanged fills in defaults for an unsaved record (Id
        /// 0).
        /// </summary>
        private bool addingNewRecord = false;
        /// <summary>
        /// Id of the record that the last BindingSourceCurrentChanged handled. UpdateDoseAmounts
        /// compares it with the current Id before it changes any rows.
        /// </summary>
        private Int32 bindingSourceChangeLastKnownRxID = 0;
        /// <summary>
        /// Backing value for LockPanel. When it is true, SetEnabledComponents leaves every enabled
        /// state as it is.
        /// </summary>
        private bool panelLocked = false;

        #endregion Global Variable

        #region Components

        private System.ComponentModel.IContainer components;
        private NPanel panel_Top;
        private NPanel panel_PrescriptionDates;
        private NGroupBox grpPrescriptionInfo;
        private NLabel lblRxNbr;
        private NNumericUpDown nudLengthOfScript;
        private NLabel nPrescriptionLengthLabel;
        private NStandardCombo cboRxDoctor;
        private NLabel lblRxDr;
        private NJanusCalendar dtePrescriptionEndDate;
        private NLabel nLabel_EndDate;
        private NButton btnLaunchDoctor;
        private NJanusCalendar dtePrescriptionStartDate;
        private NLabel nLabel_StartDate;
        private NSimpleTextBox txtComment;
        private NLabel nLabel_Comment;
        private NPanel pnlBottomLeftFill;
        private NPanel panel_DosageDetails;
        private NGroupBox grpDoseInformation;
        private NNumericTextBox nNumericTextBox_TotalPrescriptionAmount;
        private NLabel nLabel_TotalPrescriptionAmount;
        private NLabel nLabel_MultipliedByXDays;
        private NNumericTextBox nNumericTextBox_PrimaryDosageAmount;
        private NLabel nLabel_DosageAmount;
        private NCheckBox chkSplitDose;
        private NNumericTextBox nNumericTextBox_SplitDosage;
        private NStandardCombo cboDoseType;
        private NLabel nLabel_DoseToDispense;
        private NStandardCombo cboDrugType;
        private NLabel nLabel_DrugToDispense;
        private NPanel panel_Preview;
        private NGroupBox grpPrescriptionPreview;
        private NButton nButton_ClearDoseChanges;
        private NButton nButton_AddDoseAmountChange;
        private NGrid nGrid_Preview;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NPanel nPanel_DoseChangeDtl;
        private NGroupBox grpApplyDoseChange;
        private NNumericTextBox nNumericTextBox_SplitChangeAdd;
        private NLabel nLabel_SplitChangeDosage;
        private NButton nButton_Cancel;
        private NButton nButton_AddDoseChange;
        private NNumericTextBox nNumericTextBox_DoseChangeAdd;
        private NLabel nLabel_DoseChangeDosage;
        private NJanusCalendar dte_DoseChangeStart;
        private NLabel nLabel_DoseChangeDate;
        private NLabel nLabel_SplitDosageAmount;
        public NSimpleTextBox txtRxNum;

        #endregion Components

        #region Constructor

        /// <summary>
        /// Only creates and lays out the controls. InitComponent and then BindControls must run
        /// before any data method, because the fields and the binding source are still unset.
        /// </summary>
        public Maintain()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Call this once, before BindControls. LoadListsAndCombos needs the code tables taken from
        /// the main form, and InitPreviewGrid adds the grid columns that the preview later binds
        /// to. If a step throws, isLoading stays true, so later handlers stay quiet.
        /// </summary>
        public void InitComponent(MainForm mainFormRef)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                this.isLoading = true;

                this.MainSDIForm = mainFormRef;
                // The cast throws if appObject is not an App. The generic catch below then wraps
                // that error.
                this.ctCodeTables = ((App)this.MainSDIForm.appObject).CodeTables;

                LoadListsAndCombos();

                //Init Preview Grid
                InitPreviewGrid();

                this.isLoading = false;
            }

            catch (TortaraException ntlyticsExc)
            {
                // Every method follows the same error pattern. A framework exception gets this
                // class and method pushed onto its call stack and is rethrown; SQL and other
                // exceptions are wrapped in a new framework exception with an empty message.
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        #region LoadListsAndCombos

        /// <summary>
        /// Fills the drug type and dose type combos from code tables, leaves both with no
        /// selection, and then loads the doctor list.
        /// </summary>
        public void LoadListsAndCombos()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                if (this.ctCodeTables != null)
                {
                    this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDrugType, 7);
                    // An index of -1 leaves the combo blank until binding or
                    // FillInControlsForSystmOne sets a SelectedValue.
                    this.cboDrugType.SelectedIndex = -1;

                    this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDoseType, 60);
                    this.cboDoseType.SelectedIndex = -1;

                    loadInitialRxValues();
                }
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }

            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }

            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        #region Custom Get from Lists
        public ClinicDrInfoCollection RxDrRetrieveData()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {

                // The wait cursor is reset both after the call and in finally, so it returns to
                // default even when the service call fails.
                this.Cursor = Cursors.WaitCursor;

                // The service call runs on a thread-pool thread while the UI thread blocks on
                // Result. A failure there arrives wrapped in an AggregateException and is caught
                // by the general catch below.
                ClinicDrInfoCollection clinicDrInfoCollection = Task.Run(() => ClinicDrInfoCollectionServiceWrapper.GetClinicDrInfoCollection()).Result;
                this.Cursor = Cursors.Default;

                return clinicDrInfoCollection;
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }

            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }

            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
        private void loadInitialRxValues()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // ValueMember and DisplayMember are set before DataSource, so the new list binds
                // with the doctor id as the value and the name as the text. Each call replaces the
                // whole list, so the selection depends on the bound Rx_doctor_id after the reload.
                this.cboRxDoctor.ValueMember = "iDrId";
                this.cboRxDoctor.DisplayMember = "sDrName";
                this.cboRxDoctor.DataSource = this.RxDrRetrieveData();
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }

            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }

            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        #endregion LoadLists

        #region BindControls

        /// <summary>
        /// Wires the controls to a new binding source. The steps run in order: raise isLoading,
        /// store the source, clear old bindings, suspend binding, seed both dates with today, add
        /// the bindings, subscribe to CurrentChanged, resume, clear isLoading, and process the
        /// first record by hand.
        /// </summary>
        public void BindControls(BindingSource bindingSource)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                this.isLoading = true;
                this.bindingSource = bindingSource;

                CommonMethods.UnbindControls(this);

                //Suspend binding so that event migration doesn't iterrupt us.
                bindingSource.SuspendBinding();

                // Set dates to today
                this.dtePrescriptionStartDate.BindableValue = DateTime.Today;
                this.dtePrescriptionEndDate.BindableValue = DateTime.Today;

                // The date controls bind their Value to the record's dates. The two combos below
                // use a nested path, so they read and write properties of the record's drug type
                // change detail object, not of the record itself.
                dtePrescriptionStartDate.DataBindings.Add("Value", bindingSource, "Start_date");
                dtePrescriptionEndDate.DataBindings.Add("Value", bindingSource, "End_date");

                this.cboDrugType.DataBindings.Add("SelectedValue", bindingSource, "PrescriptionDrugTypeChangeDtl.iNewDrugTypeID");
                this.cboDoseType.DataBindings.Add("SelectedValue", bindingSource, "PrescriptionDrugTypeChangeDtl.iNewDoseTypeID");
                this.cboRxDoctor.DataBindings.Add("SelectedValue", bindingSource, "Rx_doctor_id");
                this.txtRxNum.DataBindings.Add("Text", bindingSource, "Pharmacy_prescription_number");
                this.chkSplitDose.DataBindings.Add("Checked", bindingSource, "Split_dose");

                this.txtComment.DataBindings.Add("Text", bindingSource, "Comment");

                //Wire up event handlers
                this.bindingSource.CurrentChanged += new System.EventHandler(bs_CurrentChanged);

                // Resuming binding pushes the current record's values into the bound controls.
                bindingSource.ResumeBinding();

                //Init
                isLoading = false;
                // isLoading was cleared on the line before, because BindingSourceCurrentChanged
                // ignores calls while loading. Calling the handler directly processes the record
                // that is already current, without waiting for Current to move.
                bs_CurrentChanged(this, null);
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
            finally
            {
                // Runs even on failure, so a failed bind doesn't leave every handler suppressed.
                isLoading = false;
            }
        }

        /// <summary>
        /// Copies an incoming prescription into the current bound record and its controls.
        /// BindControls must have run first, because this method casts bindingSource.Current. The
        /// doctor list is reloaded first, so the incoming Rx_doctor_id can match an item when it is
        /// selected.
        /// </summary>
        public void FillInControlsForSystmOne(PharmacyPrescription rx)
        {
            // A literal name here gives the same call-stack entry as the reflection lookup used
            // elsewhere.
            String Method_Name = "FillInControlsForSystmOne";
            try
            {
                loadInitialRxValues();

                //- Automatically populated from SystmOne code
                ((PharmacyPrescription)bindingSource.Current).Start_date = rx.Start_date;
                // Each date goes into the record, then BindableValue, Value and Text. If the
                // calendar raises BindableValueChanged, dtePrescriptionDate_ValuesChanged runs and
                // recomputes the day count and the dose rows from the dates already written to the
                // record.
                this.dtePrescriptionStartDate.BindableValue = rx.Start_date;
                this.dtePrescriptionStartDate.Value = rx.Start_date; // May be excessive
                this.dtePrescriptionStartDate.Text = rx.Start_date.ToShortDateString();

                this.txtRxNum.Text = rx.Pharmacy_prescription_number;

                ((PharmacyPrescription)bindingSource.Current).End_date = rx.End_date;
                this.dtePrescriptionEndDate.BindableValue = rx.End_date;
                this.dtePrescriptionEndDate.Value = rx.End_date;
                this.dtePrescriptionEndDate.Text = rx.End_date.ToShortDateString();

                // Selecting by value only takes effect when the id exists in the doctor list that
                // was just loaded.
                this.cboRxDoctor.SelectedValue = rx.Rx_doctor_id;

                // Both combos hold code-table items from LoadListsAndCombos, so matching also
                // depends on those ids being present.
                this.cboDoseType.SelectedValue = rx.DoseTypeID;
                this.cboDrugType.SelectedValue = rx.DrugTypeID;

                // Setting Text raises TextChanged, which reaches UpdateDoseAmounts. The daily rows
                // can therefore be regenerated here from the new primary amount.
                this.nNumericTextBox_PrimaryDosageAmount.Text = rx.Current_primary_dose_amount.ToString();

                // Changing Checked runs chkSplitDose_CheckedChanged. That handler shows or hides
                // the split inputs and writes "0" into them when unchecked.
                this.chkSplitDose.Checked = rx.Split_dose;

                // A secondary amount of zero or less leaves the box empty; for example, 0 gives ""
                // and 2.5 gives "2.5".
                this.nNumericTextBox_SplitDosage.Text = rx.Current_secondary_dose_amount > 0 ? rx.Current_secondary_dose_amount.ToString() : "";

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, Method_Name);
                throw nex;
            }

            catch (SqlException exSQL)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exSQL);
            }

            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, ex);
            }
        }

        /// <summary>
        ///  Bind the preview grid to the BindingList within the Moved from BindControls.
        /// </summary>
        public void BindingSourceCurrentChanged()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // The flag stays set for the whole method and is cleared in finally. Any
                // UpdateDoseAmounts call raised by control writes below therefore does not rebuild
                // rows for a record that is still loading.
                this.bindingSourceCurrentChanging = true;

                // Nothing is done while loading or when the list is empty.
                if (isLoading == false && bindingSource.Current != null)
                {
                    PharmacyPrescription currentPres = (PharmacyPrescription)bindingSource.Current;
                    // UpdateDoseAmounts later compares this Id with the current one before it
                    // changes rows.
                    this.bindingSourceChangeLastKnownRxID = currentPres.Id;
                    // An Id of 0 marks a record not yet saved, which takes the defaulting branch
                    // below.
                    this.addingNewRecord = currentPres.Id == 0;

                    if (this.addingNewRecord != true)
                    {
                        // A saved record may have started long ago, so the floor is lowered to let
                        // the calendar show its real start date.
                        this.dtePrescriptionStartDate.MinDate = new DateTime(1800, 01, 01);

                        // Loads the dose rows if they are missing and shows the dose that applies,
                        // in the amount boxes.
                        GetCompletePrescription();
                    }
                    else
                    {
                        // Both flags are raised so that clearing the amount boxes and writing the
                        // default dates don't trigger a recalculation halfway through.
                        this.doseAmountChanging = true;
                        this.dateChanging = true;
                        this.nNumericTextBox_PrimaryDosageAmount.Text = string.Empty;
                        this.nNumericTextBox_TotalPrescriptionAmount.Text = string.Empty;
                        // New prescriptions cannot start before today.
                        this.dtePrescriptionStartDate.MinDate = System.DateTime.Today;
                        currentPres.Start_date = System.DateTime.Today;
                        // The end date is inclusive. If the preference were 28, the end would fall
                        // 27 days after today, giving 28 days in all.
                        currentPres.End_date = System.DateTime.Today.AddDays(((App)MainSDIForm.appObject).Preferences.GetIntPreference("RxDefaultNumDays") - 1);
                        currentPres.Pharmacy_prescription_number = String.Empty;

                        // New records offer only clinic doctors. This calls the service again and
                        // replaces the full list that loadInitialRxValues bound.
                        this.cboRxDoctor.DataSource = this.RxDrRetrieveData().Where(
                            doctor => doctor.bIsClinicDoctor == true
                        ).ToList<ClinicDrInfo>();

                        this.dateChanging = false;
                        this.doseAmountChanging = false;

                        // Run once with both flags cleared, to set the end-date floor and the day
                        // count. Its UpdateDoseAmounts call does no regeneration, because
                        // addingNewRecord and bindingSourceCurrentChanging are still true.
                        dtePrescriptionDate_ValuesChanged(this, null);
                    }
                    // Cleared here so that the user's later edits to this record regenerate rows
                    // normally.
                    this.addingNewRecord = false;

                    // The record is refreshed in this order: enabled states, day count, multiplier
                    // label, total, then grid. UpdateDoseAmounts only updates the label here,
                    // because bindingSourceCurrentChanging is still set.
                    this.SetEnabledComponents();
                    this.UpdateLengthOfScriptTextbox();
                    this.UpdateDoseAmounts();
                    this.UpdateTotalPrescriptionAmount();
                    this.BindPreviewGrid();
                }
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
            finally
            {
                this.bindingSourceCurrentChanging = false;
            }
        }

        #endregion BindControls

        #region Support

        /// <summary>
        /// Binds the grid preview data based on the current prescription
        /// </summary>
        private void BindPreviewGrid()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {

                ((PharmacyPrescription)bindingSource.Current).EnlargeDoseChanges();


                // A new BindingSource over the current record's own dose row list is made each
                // time. The grid therefore shows only the record that is current, and the previous
                // preview source is dropped.
                this.bindingPreviewSource = new BindingSource();
                this.bindingPreviewSource.DataSource = ((PharmacyPrescription)bindingSource.Current).PrescriptionDoseChangeDtl;
                // Old bindings are cleared before DataSource is set, so the grid keeps only the
                // binding made here.
                this.nGrid_Preview.DataBindings.Clear();
                this.nGrid_Preview.DataSource = bindingPreviewSource;

                this.nGrid_Preview.Refresh();
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        /// <summary>
        /// Performs a "fat" fetch on the prescription.  Gets needed dose details.
        /// </summary>
        private void GetCompletePrescription()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {

                // The bound object is changed in place, so every later reader of
                // bindingSource.Current sees the loaded details.
                PharmacyPrescription currentPrescription = (PharmacyPrescription)bindingSource.Current;

                // Loads lazily: the full record is fetched only when the dose rows are missing.
                // Only its three detail lists are copied onto the bound object; its other fields
                // are ignored.
                if (currentPrescription.PrescriptionDoseChangeDtl == null)
                {
                    // Blocks the UI thread until the fetch returns, like RxDrRetrieveData.
                    PharmacyPrescription fullPharmacyPrescription = Task.Run(() => PharmacyPrescriptionServiceWrapper.GetPharmacyPrescription(currentPrescription.Id)).Result;

                    currentPrescription.PrescriptionDoseChangeDtl = fullPharmacyPrescription.PrescriptionDoseChangeDtl;
                    currentPrescription.PrescriptionDrugTypeChangeDtl = fullPharmacyPrescription.PrescriptionDrugTypeChangeDtl;
                    currentPrescription.PrescriptionSchedulePhaseChangeDtl = fullPharmacyPrescription.PrescriptionSchedulePhaseChangeDtl;
                }


                currentPrescription.EnlargeDoseChanges();

                OrderDoseChangeDtl doseChangeToUse = null;
                {
                    // Find the dosage change closest to the start date of the prescription
                    if (currentPrescription.Start_date > System.DateTime.Today)
                    {
                        // Picks the row whose amounts fill the boxes. For a start date after
                        // today, it takes the row with the earliest processing date; for example,
                        // a start next Monday with rows from Monday onward picks Monday's row.
                        OrderDoseChangeDtl futureDoseChangeToUse = null;
                        foreach (OrderDoseChangeDtl doseChange in currentPrescription.PrescriptionDoseChangeDtl)
                        {
                            // Processing dates are strings parsed with the current culture.
                            // GenerateDoseChanges writes them with the current culture's short
                            // date pattern, so they read back the same way on the same machine.
                            if (futureDoseChangeToUse == null || Convert.ToDateTime(futureDoseChangeToUse.sProcessingDate) > Convert.ToDateTime(doseChange.sProcessingDate))
                            {
                                futureDoseChangeToUse = doseChange;
                            }
                        }
                        // Stays null when the list is empty, and the boxes are then left
                        // unchanged.
                        doseChangeToUse = futureDoseChangeToUse; // We skip today today to use a future date
                    }
                    else // I above question, we want the latest over the entire range, so that it contains todays doses if there are some.
                    {
                        // For a start on or before today, rows are scanned in list order. The scan
                        // keeps the latest date seen and stops at a row dated today.
                        foreach (OrderDoseChangeDtl doseChange in currentPrescription.PrescriptionDoseChangeDtl)
                        {
                            if (doseChangeToUse == null || Convert.ToDateTime(doseChangeToUse.sProcessingDate) < Convert.ToDateTime(doseChange.sProcessingDate))
                            {
                                doseChangeToUse = doseChange;
                            }
                            // With rows dated the 1st to the 10th in order and today the 5th, the
                            // scan passes the 1st through the 5th and stops, so the 5th is chosen.
                            // Without the stop, the 10th would win.
                            if (Convert.ToDateTime(doseChange.sProcessingDate) == System.DateTime.Today) // This is to stop the search at todays dose and prevent a futue dose from claiming it is the latest dose!
                            {
                                break;
                            }
                        }
                    }
                }

                // Writing these boxes raises TextChanged. While BindingSourceCurrentChanged runs,
                // the resulting UpdateDoseAmounts call rebuilds no rows.
                if (doseChangeToUse != null)
                {
                    this.nNumericTextBox_PrimaryDosageAmount.Text = (doseChangeToUse.dblDose1Amount).ToString();
                    // The split amount is written even when it is zero, giving "0".
                    this.nNumericTextBox_SplitDosage.Text = (doseChangeToUse.dblDose2Amount).ToString();
                }
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }

            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }

            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        /// <summary>
        /// Sets the start date enabled state based on current dated prescription status
        /// Also sets the enabled status for the dose change components
        /// </summary>
        public void SetEnabledComponents()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Enabled states stay as they were when there is no current record, when the dose
                // rows are not loaded yet, or when the panel is locked.
                if (bindingSource.Current != null)
                {
                    PharmacyPrescription currentPres = (PharmacyPrescription)bindingSource.Current;

                    if (currentPres.PrescriptionDoseChangeDtl != null && !this.panelLocked)
                    {
                        // True when any row dated today or later differs from the amounts in the
                        // boxes, meaning dose changes are pending. The basic dose inputs are then
                        // frozen and the Clear button becomes available.
                        bool bRemainingDoses = this.DoseChangesRemaining();

                        // A record is active when it started strictly before today. For example, a
                        // start of yesterday is active, while a start of today is not and its
                        // start date can still be edited.
                        bool bActiveRecord = (currentPres.Start_date < System.DateTime.Today);

                        this.dtePrescriptionStartDate.Enabled = !bActiveRecord && !bRemainingDoses;
                        this.cboDoseType.Enabled = !bRemainingDoses;
                        this.cboDrugType.Enabled = !bRemainingDoses;

                        // A record that hasn't started cannot have its start moved before today.
                        if (!bActiveRecord)
                            this.dtePrescriptionStartDate.MinDate = System.DateTime.Today;

                        this.nNumericTextBox_PrimaryDosageAmount.Enabled = !bRemainingDoses;
                        this.nNumericTextBox_SplitDosage.Enabled = !bRemainingDoses;
                        // The total is editable only when no changes are pending, the record has
                        // not started, and split dosing is off. Typing a total divides it evenly
                        // over the days into the primary dose only.
                        this.nNumericTextBox_TotalPrescriptionAmount.Enabled = !bRemainingDoses && !bActiveRecord && !this.chkSplitDose.Checked;
                        this.nButton_ClearDoseChanges.Enabled = bRemainingDoses;
                        this.chkSplitDose.Enabled = !bRemainingDoses;

                    }
                }
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }

            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        private void UpdateTotalPrescriptionAmount()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // Skips when a dose-amount update is already running. Raising the flag stops the
                // write to the total box from converting back into the primary dose.
                if (!this.doseAmountChanging)
                {
                    doseAmountChanging = true;

                    PharmacyPrescription currentPres = (PharmacyPrescription)bindingSource.Current;
                    decimal totalDoseAmount = 0.0m;
                    // Sums the primary and split amounts of every row, past rows included. Three
                    // rows of 2 and 1 give 9. Each double is converted to decimal before adding,
                    // so the displayed sum avoids binary rounding noise.
                    foreach (OrderDoseChangeDtl doseChange in currentPres.PrescriptionDoseChangeDtl)
                    {
                        totalDoseAmount += Convert.ToDecimal(doseChange.dblDose1Amount);
                        totalDoseAmount += Convert.ToDecimal(doseChange.dblDose2Amount);
                    }
                    this.nNumericTextBox_TotalPrescriptionAmount.Text = Convert.ToString(totalDoseAmount);
                }
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
            finally
            {
                // The flag is cleared on every exit, including when it was already set on entry.
                this.doseAmountChanging = false;
            }
        }

        /// <summary>
        /// Provides prescription duration in days.
        /// </summary>
        private void UpdateLengthOfScriptTextbox()
        {
            // The caller's value of the flag is saved and restored in finally, so a caller that
            // raised it still has it raised after this method returns.
            bool bDateChanging = this.dateChanging;
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                if (this.bindingSource != null && !this.isLoading && !this.dateChanging && this.bindingSource.Current != null)
                {
                    PharmacyPrescription currentItem = (PharmacyPrescription)this.bindingSource.Current;
                    // Raised so that writing the day count does not run
                    // nudLengthOfScript_ValueChanged, which would rewrite the end date.
                    this.dateChanging = true;
                    TimeSpan span = currentItem.End_date.Subtract(currentItem.Start_date);
                    // The count is inclusive: the 1st to the 10th spans 9 days and shows 10. The
                    // value is written only for counts from 1 to one below the control's maximum.
                    // An end before the start, or a count too large, leaves the shown value
                    // unchanged.
                    if (span.Days + 1 > 0 && ((decimal)(span.Days + 1)) < nudLengthOfScript.Maximum) // Day++ allows the count to be inclusive
                    {
                        this.nudLengthOfScript.Value = (span.Days + 1);
                    }
                    this.dateChanging = false;
                }
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
            finally
            {
                this.dateChanging = bDateChanging;
            }
        }

        /// <summary>
        /// Forces a refresh of the inital Rx values contained in the associated lists.
        /// </summary>
        public void RefreshScreen()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Only the doctor list is reloaded; the combos and the record are not touched.
                this.loadInitialRxValues();
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        /// <summary>
        /// Generates the dose changes for the phamarcy script from the start date to the end date.
        /// This first removes dose changes between those two dates.
        /// </summary>
        /// <param name="startDate">Dose Change Start Date</param>
        /// <param name="split1">Dose Amount 1</param>
        /// <param name="split2">Dose Amount 2</param>
        private void GenerateDoseChanges(DateTime startDate, double split1, double split2)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                // If the dose rows aren't loaded, they are fetched and the controls refreshed from
                // the record. The requested amounts are then dropped for this call, and no rows
                // are generated.
                PharmacyPrescription currentPres = (PharmacyPrescription)bindingSource.Current;
                if (currentPres.PrescriptionDoseChangeDtl == null)
                {
                    GetCompletePrescription();
                    bindingSource.ResetCurrentItem();
                    return;
                }

                // The loop runs backwards so that removing a row doesn't shift the indexes still
                // to be visited. Rows dated on or after startDate are removed, as are rows dated
                // before the prescription start; rows from the start up to the day before
                // startDate are kept.
                for (int i = currentPres.PrescriptionDoseChangeDtl.Count - 1; i >= 0; i--)
                {
                    // Reads through bindingSource.Current, which is the same object as
                    // currentPres.
                    OrderDoseChangeDtl dd = ((PharmacyPrescription)bindingSource.Current).PrescriptionDoseChangeDtl[i];
                    if (Convert.ToDateTime(dd.sProcessingDate) >= startDate)
                    {
                        currentPres.PrescriptionDoseChangeDtl.Remove(dd);
                    }
                    else if (Convert.ToDateTime(dd.sProcessingDate) < currentPres.Start_date)
                    {
                        currentPres.PrescriptionDoseChangeDtl.Remove(dd);
                    }
                }

                // One row is added per day from startDate through the end date. Start the 3rd and
                // end the 7th give Days = 4, so the loop runs five times for the 3rd to the 7th. A
                // startDate after the end gives a negative count, so rows are only removed.
                TimeSpan daysCommand = currentPres.End_date - startDate;
                int newDaysCount = 0;
                for (int i = daysCommand.Days; i >= 0; i--)
                {
                    // The plain, entry and process sets all get the same primary and split
                    // amounts, with slots 3 and 4 zeroed. The order and detail ids start at zero.
                    var newDoseChange = new OrderDoseChangeDtl(); //this is a generic entity, so new up OrderDoseChangeDtl regardless
                    newDoseChange.dblDose1Amount = split1;
                    newDoseChange.dblDose2Amount = split2;
                    newDoseChange.dblDose3Amount = 0.0d;
                    newDoseChange.dblDose4Amount = 0.0d;
                    newDoseChange.dblEntryDose1Amount = split1;
                    newDoseChange.dblEntryDose2Amount = split2;
                    newDoseChange.dblEntryDose3Amount = 0.0d;
                    newDoseChange.dblEntryDose4Amount = 0.0d;
                    newDoseChange.dblProcessDose1Amount = split1;
                    newDoseChange.dblProcessDose2Amount = split2;
                    newDoseChange.dblProcessDose3Amount = 0.0d;
                    newDoseChange.dblProcessDose4Amount = 0.0d;
                    newDoseChange.eOrderStatusID = 9;
                    newDoseChange.lOrderDetailID = 0;
                    newDoseChange.lOrderHdrID = 0;
                    newDoseChange.sDetailStatusDesc = string.Empty;
                    // The date is written in the current culture's short pattern, which is the
                    // form every reader parses with Convert.ToDateTime.
                    newDoseChange.sProcessingDate = startDate.AddDays(newDaysCount).ToString("d");

                    currentPres.PrescriptionDoseChangeDtl.AddNew(newDoseChange);
                    newDaysCount++;
                }

                //This forces a refresh of the preview grid.
                this.BindPreviewGrid();
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }

            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }

            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }

            finally
            {
                // Resets the cursor that AddDoseChange or a handler may have set to waiting.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion Support

        #region Validation

        /// <summary>
        /// Tests to see if Dose Change data differs from the dose data already generated
        /// from today onwards.
        /// </summary>
        /// <returns>True, if the values are different than the proposed ones (and thus
        /// dose changes should be applied.</returns>
        private bool DoseChangesRemaining()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                bool bDosesRemain = false;
                PharmacyPrescription currentPres = (PharmacyPrescription)bindingSource.Current;

                {
                    // Test dose data against already processed dose data
                    double dblPrimaryDoseData;
                    double dblSplitDoseData;
                    // The split parse result is ignored, so an empty or non-numeric split counts
                    // as 0. The primary box must parse, or the method returns false.
                    double.TryParse(nNumericTextBox_SplitDosage.Text, out dblSplitDoseData);
                    if ((double.TryParse(nNumericTextBox_PrimaryDosageAmount.Text, out dblPrimaryDoseData)))
                    {
                        // Rows before today are ignored, and the first row that differs returns
                        // true. For example, with a primary of 5 and an empty split, rows of 5/0
                        // today and 4/0 tomorrow give true. The comparison uses exact double
                        // equality, and the caller must ensure the rows are loaded.
                        foreach (OrderDoseChangeDtl dD in currentPres.PrescriptionDoseChangeDtl)
                        {
                            if (Convert.ToDateTime(dD.sProcessingDate) >= System.DateTime.Today)
                            {
                                if (dD.dblDose1Amount != dblPrimaryDoseData || dD.dblDose2Amount != dblSplitDoseData)
                                {
                                    bDosesRemain = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                return bDosesRemain;
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }

        }

        /// <summary>
        /// Applies the dose changes to the prescription, updating the preview grid and forcing
        /// all the prior totals to be be updated(for the new day count).
        /// </summary>
        private void UpdateDoseAmounts()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Outside loading, the multiplier label is updated even when regeneration is
                // skipped below.
                if (bindingSource != null && !isLoading)
                {
                    // Update label showing how many days from start to end date there are.
                    this.nLabel_MultipliedByXDays.Text = "(multiplied by " + this.nudLengthOfScript.Value.ToString() + " days)";
                    // No rows are rebuilt while a new record is being defaulted, or while
                    // BindingSourceCurrentChanged is still running.
                    if (!addingNewRecord && !bindingSourceCurrentChanging && bindingSource.Current != null)
                    {
                        PharmacyPrescription currentPres = (PharmacyPrescription)bindingSource.Current;

                        // Rows are only touched when the current record is the one
                        // BindingSourceCurrentChanged last handled.
                        if (this.bindingSourceChangeLastKnownRxID == currentPres.Id) //Prevents binding issues across records on a single edit.
                        {
                            if (currentPres.PrescriptionDoseChangeDtl == null)
                            {
                                // The flag is raised around the fetch, so amount-box writes inside
                                // GetCompletePrescription don't re-enter regeneration. The method
                                // then returns without building rows or updating the total.
                                this.bindingSourceCurrentChanging = true;
                                try
                                {
                                    GetCompletePrescription();
                                }
                                finally
                                {
                                    this.bindingSourceCurrentChanging = false;
                                }
                                return;
                            }
                            {
                                double primaryDoseData;
                                bool hasPrimaryDose = double.TryParse(this.nNumericTextBox_PrimaryDosageAmount.Text, out primaryDoseData);

                                double splitDoseData;
                                // A split amount is used only when the split box is checked and
                                // its text parses; otherwise it is 0.
                                if (!double.TryParse(this.nNumericTextBox_SplitDosage.Text, out splitDoseData) || !this.chkSplitDose.Checked) // Only consider split data if its split checked
                                {
                                    splitDoseData = 0;
                                }

                                // An empty or unparsable primary dose builds no rows, but the
                                // total below is still recomputed.
                                if (hasPrimaryDose)
                                {
                                    // The date-range path. nudLengthOfScript_ValueChanged sets
                                    // dateChanging before calling, and date-control events raised
                                    // while it runs also arrive with the flag set. Edits made
                                    // straight in the date controls come in with it cleared and
                                    // take the rate-change path below.
                                    if (dateChanging)
                                    {
                                        // In this case we are supplying a date range change, not just a rate change.                               

                                        // Calculate old start and old end dates.
                                        DateTime? oldStartDate = null;
                                        DateTime? oldEndDate = null;

                                        OrderDoseChangeDtl toBeUsedDoseChange = null; // We use this to determine if we actually have dose rate calculation data.
                                        // The scan finds the earliest row date overall and the
                                        // latest row date whose primary amount is nonzero, and
                                        // keeps that row's amounts. Zero-dose rows never count as
                                        // the end.
                                        foreach (OrderDoseChangeDtl doseChng in currentPres.PrescriptionDoseChangeDtl)
                                        { // Find Start Date
                                            if (oldStartDate == null || oldStartDate > Convert.ToDateTime(doseChng.sProcessingDate))
                                                oldStartDate = Convert.ToDateTime(doseChng.sProcessingDate);

                                            if (oldEndDate == null || oldEndDate < Convert.ToDateTime(doseChng.sProcessingDate))
                                            {
                                                if (doseChng.dblDose1Amount != 0) // We treat 0 dose as a chance to "stop" for an interval, for whatever reason.
                                                {
                                                    oldEndDate = Convert.ToDateTime(doseChng.sProcessingDate);
                                                    toBeUsedDoseChange = doseChng;
                                                }
                                            }
                                        }

                                        // The rows are rebuilt from the shown start date with the
                                        // entered amounts when the start has moved or no nonzero
                                        // row exists. An empty list leaves oldStartDate null,
                                        // which never equals a date, so it rebuilds too.
                                        if (this.dtePrescriptionStartDate.Value != oldStartDate || oldEndDate == null) // force the rate, as the start is different.
                                        {
                                            this.GenerateDoseChanges(this.dtePrescriptionStartDate.Value, primaryDoseData, splitDoseData);
                                        }
                                        // When oldEndDate is null these comparisons are false, so
                                        // the null row is never read. If the end moved later, the
                                        // rows from the old last nonzero day onward are refilled
                                        // to the new end at that day's rate. Rows at 5 from the
                                        // 1st to the 10th with a new end of the 14th give the 10th
                                        // to the 14th at 5.
                                        if (oldEndDate < this.dtePrescriptionEndDate.Value)
                                        {
                                            this.GenerateDoseChanges(Convert.ToDateTime(oldEndDate), toBeUsedDoseChange.dblDose1Amount, toBeUsedDoseChange.dblDose2Amount);
                                        }
                                        // When the end moves earlier, generation starts the day
                                        // after the new end, which lies past End_date. Only the
                                        // removal step does anything: with the end moved from the
                                        // 10th to the 7th, the rows for the 8th to the 10th are
                                        // dropped.
                                        if (oldEndDate > this.dtePrescriptionEndDate.Value)
                                        {
                                            // Maintain End dose rate
                                            this.GenerateDoseChanges(this.dtePrescriptionEndDate.Value.AddDays(1), toBeUsedDoseChange.dblDose1Amount, toBeUsedDoseChange.dblDose2Amount);
                                        }
                                    }
                                    else
                                    {
                                        // A plain rate change rebuilds rows from the later of the
                                        // start date and today, keeping past rows. With a start on
                                        // the 1st and today the 5th, the 1st to the 4th are kept
                                        // and rows from the 5th on get the new rate.
                                        DateTime startDate;
                                        if (currentPres.Start_date >= DateTime.Today)
                                            startDate = currentPres.Start_date;
                                        else
                                            startDate = DateTime.Today;

                                        this.GenerateDoseChanges(startDate, primaryDoseData, splitDoseData);
                                    }
                                }

                            }
                            // The total is recomputed whenever the record matched and its rows
                            // were loaded, including when the primary dose is empty.
                            this.UpdateTotalPrescriptionAmount();

                        }
                    }
                }
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Test Dose Amounts for the user created an invalid dose amount.
        /// </summary>
        /// <returns>True if the data is valid</returns>
        private bool ValidateDetails()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // The labels in the dose-change panel are reset first. The details count as valid
                // when ResetLabel returns false, as the inverse of its result is returned.
                CommonMethods.RestoreLabels(this.nPanel_DoseChangeDtl, Color.Empty);
                return !(CommonMethods.ResetLabel(this.nPanel_DoseChangeDtl, Color.Firebrick));
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        public Boolean ValidateDoseAmounts()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // An empty primary box skips the check. The amount is tested against the selected
                // dose type, drug type and the user's current site. A null SelectedValue converts
                // to 0, while non-numeric text throws and is wrapped by the catch.
                if (this.nNumericTextBox_PrimaryDosageAmount.Text.Length > 0)
                {
                    if (this.MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(this.nNumericTextBox_PrimaryDosageAmount.Text), Convert.ToInt16(this.cboDoseType.SelectedValue), Convert.ToInt16(this.cboDrugType.SelectedValue), ((App)this.MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid == false)
                    {
                        MessageBox.Show("The dose amount you have entered for the Primary Dose Amount (" + this.nNumericTextBox_PrimaryDosageAmount.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }

                // Split amounts are checked only when split dosing is on. The split must then be
                // present, greater than zero and valid for the selected types; the first failure
                // shows a message and returns false.
                if (this.chkSplitDose.Checked == true)
                {
                    if (this.nNumericTextBox_SplitDosage.Text.Length > 0)
                    {
                        if (Convert.ToDouble(this.nNumericTextBox_SplitDosage.Text) > 0)
                        {
                            if (this.MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(this.nNumericTextBox_SplitDosage.Text), Convert.ToInt16(this.cboDoseType.SelectedValue), Convert.ToInt16(this.cboDrugType.SelectedValue), ((App)this.MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid == false)
                            {
                                MessageBox.Show("The dose amount you have entered for the Secondary Dose Amount (" + this.nNumericTextBox_SplitDosage.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("The split dose amount must be greater than 0. Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("A secondary dose amount must be entered if you are split dosing. Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                return true;
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }

        }

        /// <summary>
        /// Testing to see if the "change on date and dose" is valid in context with the dosetype limits.
        /// </summary>
        /// <returns></returns>
        public Boolean ValidateDoseChangeAmounts()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Same test as ValidateDoseAmounts, applied to the dose-change panel's primary
                // box. An empty box is not checked.
                if (this.nNumericTextBox_DoseChangeAdd.Text.Length > 0)
                {
                    if (this.MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(this.nNumericTextBox_DoseChangeAdd.Text), Convert.ToInt16(this.cboDoseType.SelectedValue), Convert.ToInt16(this.cboDrugType.SelectedValue), ((App)this.MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid == false)
                    {
                        MessageBox.Show("The dose amount you have entered for the Primary Dose Amount (" + this.nNumericTextBox_DoseChangeAdd.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }

                // Unlike ValidateDoseAmounts, a split of zero is accepted here without any
                // message; only a positive split is checked against the dose type.
                if ((this.chkSplitDose.Checked == true && Convert.ToDouble(this.nNumericTextBox_SplitChangeAdd.Text) > 0))
                {
                    if (this.MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(this.nNumericTextBox_SplitChangeAdd.Text), Convert.ToInt16(this.cboDoseType.SelectedValue), Convert.ToInt16(this.cboDrugType.SelectedValue), ((App)this.MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID).isValid == false)
                    {
                        MessageBox.Show("The dose amount you have entered for the Secondary Dose Amount (" + this.nNumericTextBox_SplitChangeAdd.Text + ") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                return true;
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        private bool AddDoseChange()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // The wait cursor is set to default again by the click handler's finally.
                this.Cursor = Cursors.WaitCursor;

                // The result reports only the label check. A failed amount check also returns true
                // but leaves the panel open, because the panel is hidden only inside that branch.
                bool detailsOK = ValidateDetails();
                if (detailsOK)
                {
                    if (ValidateDoseChangeAmounts())
                    {
                        double dose;
                        bool primaryDoseOK = double.TryParse(this.nNumericTextBox_DoseChangeAdd.Text, out dose);
                        double split;
                        // A split that doesn't parse becomes 0.
                        double.TryParse(this.nNumericTextBox_SplitChangeAdd.Text, out split);

                        if (primaryDoseOK)
                        {
                            // Rows from the chosen date to the end date get the new amounts, and
                            // earlier rows keep theirs. Rows at 5 from the 1st to the 10th with a
                            // change of 3 on the 6th give the 1st to the 5th at 5 and the 6th to
                            // the 10th at 3.
                            this.GenerateDoseChanges(this.dte_DoseChangeStart.Value, dose, split);

                            this.nGrid_Preview.Refresh();

                            this.UpdateTotalPrescriptionAmount();
                            this.SetEnabledComponents();
                        }
                        // The panel closes even when the primary text did not parse and no rows
                        // were built.
                        this.DoseChangePanelVisible = false;
                    }
                }

                return detailsOK;
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }

            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }

            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }

        #endregion Validation

        #region Display toggles

        /// <summary>
        /// Controls the display of the dose change panel, and toggles whether the dosage details panel is
        /// displayed or not.
        /// </summary>
        public Boolean DoseChangePanelVisible
        {
            get
            {
                return this.nPanel_DoseChangeDtl.Visible;
            }
            set
            {
                String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
                try
                {
                    DateTime dtMinDoseChangeDate;
                    // The earliest dose-change date is today, or the start date when that is
                    // later. A start three days ahead limits the choice to those later days.
                    if (dtePrescriptionStartDate.Value <= DateTime.Today)
                    {
                        dtMinDoseChangeDate = DateTime.Today;
                    }
                    else
                    {
                        dtMinDoseChangeDate = dtePrescriptionStartDate.Value;
                    }


                    // The picker range is set only when the panel opens, so it reflects the dates
                    // at that moment.
                    if (value == true)
                    {
                        this.dte_DoseChangeStart.MaxDate = this.dtePrescriptionEndDate.Value;
                        this.dte_DoseChangeStart.MinDate = dtMinDoseChangeDate;
                    }
                    // The change panel sits in the same area as the dosage details. Opening it
                    // hides the details, disables the top panel and disables the Add button until
                    // it closes.
                    this.panel_Top.Enabled = !value;
                    this.panel_DosageDetails.Visible = !value;
                    this.nPanel_DoseChangeDtl.Visible = value;
                    this.nButton_AddDoseAmountChange.Enabled = !value;

                    // The inputs are required only while the panel is shown; the split input also
                    // needs split dosing on.
                    this.nNumericTextBox_DoseChangeAdd.Required = value;
                    this.nNumericTextBox_SplitChangeAdd.Required = this.chkSplitDose.Checked && value;

                    // Listeners get a null EventArgs, on both opening and closing.
                    if (this.DoseChangePanelVisibleChangeEvent != null)
                        DoseChangePanelVisibleChangeEvent(this, null);
                }

                catch (TortaraException ntlyticsExc)
                {
                    ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                    throw ntlyticsExc;
                }

                catch (SqlException sqlExc)
                {
                    throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
                }

                catch (Exception exc)
                {
                    throw new TortaraException("", CLASS_NAME, Method_Name, exc);
                }
            }
        }

        public bool LockPanel
        {
            get
            {
                return this.panelLocked;
            }
            set
            {
                String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
                try
                {
                    // Both containers are locked or unlocked before the flag is stored.
                    // SetEnabledComponents checks the flag and leaves enabled states alone while
                    // the panel is locked.
                    CommonMethods.LockControls(this.pnlBottomLeftFill, value);
                    CommonMethods.LockControls(this.panel_Top, value);

                    this.panelLocked = value;
                }
                catch (TortaraException ntlyticsExc)
                {
                    ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                    throw ntlyticsExc;
                }
                catch (SqlException sqlExc)
                {
                    throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
                }
                catch (Exception exc)
                {
                    throw new TortaraException("", CLASS_NAME, Method_Name, exc);
                }
            }
        }

        public bool SplitDosingEnabled
        {
            get
            {
                return chkSplitDose.Checked;
            }
            set
            {
                // Setting a different value raises CheckedChanged, which runs
                // chkSplitDose_CheckedChanged with all its side effects.
                this.chkSplitDose.Checked = value;
            }
        }

        #endregion Display Toggles

        #endregion Methods

        #region Dispose and Initialization

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the child controls go through the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        #region Init Preview Grid

        private void InitPreviewGrid()
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {

                // define columns.
                Xceed.Grid.DataBoundColumn dblDose1Amount = new Xceed.Grid.DataBoundColumn("dblDose1Amount");
                // Each column name must match a property name of the dose row type for the grid to
                // bind it.
                Xceed.Grid.DataBoundColumn dblDose2Amount = new Xceed.Grid.DataBoundColumn("dblDose2Amount");
                Xceed.Grid.DataBoundColumn dblDose3Amount = new Xceed.Grid.DataBoundColumn("dblDose3Amount");
                Xceed.Grid.DataBoundColumn dblDose4Amount = new Xceed.Grid.DataBoundColumn("dblDose4Amount");
                Xceed.Grid.DataBoundColumn dblEntryDose1Amount = new Xceed.Grid.DataBoundColumn("dblEntryDose1Amount");
                Xceed.Grid.DataBoundColumn dblEntryDose2Amount = new Xceed.Grid.DataBoundColumn("dblEntryDose2Amount");
                Xceed.Grid.DataBoundColumn dblEntryDose3Amount = new Xceed.Grid.DataBoundColumn("dblEntryDose3Amount");
                Xceed.Grid.DataBoundColumn dblEntryDose4Amount = new Xceed.Grid.DataBoundColumn("dblEntryDose4Amount");
                Xceed.Grid.DataBoundColumn dblProcessDose1Amount = new Xceed.Grid.DataBoundColumn("dblProcessDose1Amount");
                Xceed.Grid.DataBoundColumn dblProcessDose2Amount = new Xceed.Grid.DataBoundColumn("dblProcessDose2Amount");
                Xceed.Grid.DataBoundColumn dblProcessDose3Amount = new Xceed.Grid.DataBoundColumn("dblProcessDose3Amount");
                Xceed.Grid.DataBoundColumn dblProcessDose4Amount = new Xceed.Grid.DataBoundColumn("dblProcessDose4Amount");
                Xceed.Grid.DataBoundColumn eOrderStatusID = new Xceed.Grid.DataBoundColumn("eOrderStatusID");
                Xceed.Grid.DataBoundColumn lOrderDetailID = new Xceed.Grid.DataBoundColumn("lOrderDetailID");
                Xceed.Grid.DataBoundColumn lOrderHdrID = new Xceed.Grid.DataBoundColumn("lOrderHdrID");
                Xceed.Grid.DataBoundColumn sDetailStatusDesc = new Xceed.Grid.DataBoundColumn("sDetailStatusDesc");
                Xceed.Grid.DataBoundColumn sProcessingDate = new Xceed.Grid.DataBoundColumn("sProcessingDate");

                // VisibleIndex is given in declaration order: the eight hidden dose columns get 0
                // to 7, the date 8, primary 9, split 10, and the status and id columns 11 to 16.
                // The Columns.Add order below differs.
                int colIndex = 0;
                //Hide cols
                dblDose1Amount.Visible = false;
                dblDose1Amount.VisibleIndex = colIndex++;
                dblDose1Amount.Width = 0;
                dblDose1Amount.Title = "Dose1";

                dblDose2Amount.Visible = false;
                dblDose2Amount.VisibleIndex = colIndex++;
                dblDose2Amount.Width = 0;
                dblDose2Amount.Title = "Dose2";

                dblDose3Amount.Visible = false;
                dblDose3Amount.VisibleIndex = colIndex++;
                dblDose3Amount.Width = 0;
                dblDose3Amount.Title = "Dose3";

                dblDose4Amount.Visible = false;
                dblDose4Amount.VisibleIndex = colIndex++;
                dblDose4Amount.Width = 0;
                dblDose4Amount.Title = "Dose4";

                dblEntryDose1Amount.Visible = false;
                dblEntryDose1Amount.VisibleIndex = colIndex++;
                dblEntryDose1Amount.Width = 0;
                dblEntryDose1Amount.Title = "DoseEntry1";

                dblEntryDose2Amount.Visible = false;
                dblEntryDose2Amount.VisibleIndex = colIndex++;
                dblEntryDose2Amount.Width = 0;
                dblEntryDose2Amount.Title = "DoseEntry2";

                dblEntryDose3Amount.Visible = false;
                dblEntryDose3Amount.VisibleIndex = colIndex++;
                dblEntryDose3Amount.Width = 0;
                dblEntryDose3Amount.Title = "DoseEntry3";

                dblEntryDose4Amount.Visible = false;
                dblEntryDose4Amount.VisibleIndex = colIndex++;
                dblEntryDose4Amount.Width = 0;
                dblEntryDose4Amount.Title = "DoseEntry4";

                // process date.
                sProcessingDate.Visible = true;
                sProcessingDate.VisibleIndex = colIndex++;
                sProcessingDate.Width = 75;
                sProcessingDate.Title = "Date:";
                // A fresh format object copies only the current culture's short date pattern, used
                // together with the "d" specifier.
                System.Globalization.DateTimeFormatInfo myDTFormatInfo = new System.Globalization.DateTimeFormatInfo();
                myDTFormatInfo.ShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

                sProcessingDate.FormatProvider = myDTFormatInfo;
                sProcessingDate.FormatSpecifier = "d";


                //Show Cols
                dblProcessDose1Amount.Visible = true;
                // The process amounts are shown because GenerateDoseChanges fills them with the
                // same values as the plain amounts.
                dblProcessDose1Amount.VisibleIndex = colIndex++;
                dblProcessDose1Amount.Width = 60;
                dblProcessDose1Amount.Title = "Primary";

                dblProcessDose2Amount.Visible = true;
                dblProcessDose2Amount.VisibleIndex = colIndex++;
                dblProcessDose2Amount.Width = 60;
                dblProcessDose2Amount.Title = "Split";

                dblProcessDose3Amount.Visible = false;
                dblProcessDose3Amount.VisibleIndex = colIndex++;
                dblProcessDose3Amount.Width = 0;
                dblProcessDose3Amount.Title = "DoseProcessed3";

                dblProcessDose4Amount.Visible = false;
                dblProcessDose4Amount.VisibleIndex = colIndex++;
                dblProcessDose4Amount.Width = 0;
                dblProcessDose4Amount.Title = "DoseProcessed4";

                eOrderStatusID.Visible = false;
                eOrderStatusID.VisibleIndex = colIndex++;
                eOrderStatusID.Width = 0;
                eOrderStatusID.Title = "Order Status ID";

                lOrderDetailID.Visible = false;
                lOrderDetailID.VisibleIndex = colIndex++;
                lOrderDetailID.Width = 0;
                lOrderDetailID.Title = "Order Detail ID";

                lOrderHdrID.Visible = false;
                lOrderHdrID.VisibleIndex = colIndex++;
                lOrderHdrID.Width = 0;
                lOrderHdrID.Title = "Order Header ID";

                sDetailStatusDesc.Visible = false;
                sDetailStatusDesc.VisibleIndex = colIndex++;
                sDetailStatusDesc.Width = 0;
                sDetailStatusDesc.Title = "Detail Status Description";

                // apply to grid.
                this.nGrid_Preview.Columns.Add(dblDose1Amount);
                // Only columns added here exist in the grid; the preview binds whatever the dose
                // rows offer under these names.
                this.nGrid_Preview.Columns.Add(dblDose2Amount);
                this.nGrid_Preview.Columns.Add(dblDose3Amount);
                this.nGrid_Preview.Columns.Add(dblDose4Amount);
                this.nGrid_Preview.Columns.Add(dblEntryDose1Amount);
                this.nGrid_Preview.Columns.Add(dblEntryDose2Amount);
                this.nGrid_Preview.Columns.Add(dblEntryDose3Amount);
                this.nGrid_Preview.Columns.Add(dblEntryDose4Amount);
                this.nGrid_Preview.Columns.Add(dblProcessDose1Amount);
                this.nGrid_Preview.Columns.Add(dblProcessDose2Amount);
                this.nGrid_Preview.Columns.Add(dblProcessDose3Amount);
                this.nGrid_Preview.Columns.Add(dblProcessDose4Amount);
                this.nGrid_Preview.Columns.Add(eOrderStatusID);
                this.nGrid_Preview.Columns.Add(lOrderDetailID);
                this.nGrid_Preview.Columns.Add(lOrderHdrID);
                this.nGrid_Preview.Columns.Add(sDetailStatusDesc);
                this.nGrid_Preview.Columns.Add(sProcessingDate);
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                throw ntlyticsExc;
            }

            catch (SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, sqlExc);
            }

            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, Method_Name, exc);
            }
        }
        #endregion
        /// <summary>
        /// Builds the control tree and wires the events. The day count runs from 1 to 1000. Both
        /// date controls share dtePrescriptionDate_ValuesChanged, and the primary and split boxes
        /// share one TextChanged handler. The split inputs and the dose-change panel start hidden;
        /// the total box converts typed totals back into a primary dose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            //Do not convert the datasget below into a winfrom designer made change, which happens if you touch the designer.cs file.
            this.panel_Top = new NPanel();
            this.panel_PrescriptionDates = new NPanel();
            this.grpPrescriptionInfo = new NGroupBox();

            this.txtComment = new NSimpleTextBox();
            this.nLabel_Comment = new NLabel();

            this.txtRxNum = new NSimpleTextBox();
            this.lblRxNbr = new NLabel();
            this.nudLengthOfScript = new NNumericUpDown();
            this.nPrescriptionLengthLabel = new NLabel();

            this.cboRxDoctor = new NStandardCombo();
            this.lblRxDr = new NLabel();
            this.dtePrescriptionEndDate = new NJanusCalendar();
            this.nLabel_EndDate = new NLabel();

            this.btnLaunchDoctor = new NButton();
            this.dtePrescriptionStartDate = new NJanusCalendar();
            this.nLabel_StartDate = new NLabel();


            this.pnlBottomLeftFill = new NPanel();
            this.panel_Preview = new NPanel();
            this.grpPrescriptionPreview = new NGroupBox();
            this.nButton_ClearDoseChanges = new NButton();
            this.nButton_AddDoseAmountChange = new NButton();
            this.nGrid_Preview = new NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.panel_DosageDetails = new NPanel();
            this.grpDoseInformation = new NGroupBox();

            this.nLabel_SplitDosageAmount = new NLabel();

            this.nNumericTextBox_TotalPrescriptionAmount = new NNumericTextBox();
            this.nLabel_TotalPrescriptionAmount = new NLabel();
            this.nLabel_MultipliedByXDays = new NLabel();
            this.nNumericTextBox_PrimaryDosageAmount = new NNumericTextBox();
            this.nLabel_DosageAmount = new NLabel();


            this.chkSplitDose = new NCheckBox();
            this.nNumericTextBox_SplitDosage = new NNumericTextBox();
            this.cboDoseType = new NStandardCombo();
            this.nLabel_DoseToDispense = new NLabel();
            this.cboDrugType = new NStandardCombo();
            this.nLabel_DrugToDispense = new NLabel();

            this.nPanel_DoseChangeDtl = new NPanel();
            this.grpApplyDoseChange = new NGroupBox();

            this.nNumericTextBox_SplitChangeAdd = new NNumericTextBox();
            this.nLabel_SplitChangeDosage = new NLabel();


            this.nButton_Cancel = new NButton();
            this.nButton_AddDoseChange = new NButton();
            this.nNumericTextBox_DoseChangeAdd = new NNumericTextBox();
            this.nLabel_DoseChangeDosage = new NLabel();
            this.dte_DoseChangeStart = new NJanusCalendar();
            this.nLabel_DoseChangeDate = new NLabel();

            this.panel_Top.SuspendLayout();
            this.panel_PrescriptionDates.SuspendLayout();
            this.grpPrescriptionInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLengthOfScript)).BeginInit();


            this.pnlBottomLeftFill.SuspendLayout();
            this.panel_Preview.SuspendLayout();
            this.grpPrescriptionPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nGrid_Preview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.panel_DosageDetails.SuspendLayout();
            this.grpDoseInformation.SuspendLayout();


            this.nPanel_DoseChangeDtl.SuspendLayout();
            this.grpApplyDoseChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Top
            // 
            this.panel_Top.AssociatedLabel = null;
            this.panel_Top.BackColor = System.Drawing.Color.Transparent;
            this.panel_Top.CanGrowHorizontally = false;
            this.panel_Top.CanGrowVertically = false;
            this.panel_Top.Controls.Add(this.panel_PrescriptionDates);
            this.panel_Top.Dock = DockStyle.Top;
            this.panel_Top.FixedHeight = 0D;
            this.panel_Top.FixedWidth = 0D;
            this.panel_Top.HeightFactor = 1;
            this.panel_Top.Location = new Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Required = false;
            this.panel_Top.Size = new Size(520, 122);
            this.panel_Top.TabIndex = 41;
            this.panel_Top.WidthFactor = 1;
            // 
            // panel_PrescriptionDates
            // 
            this.panel_PrescriptionDates.AssociatedLabel = null;
            this.panel_PrescriptionDates.BackColor = System.Drawing.Color.Transparent;
            this.panel_PrescriptionDates.CanGrowHorizontally = false;
            this.panel_PrescriptionDates.CanGrowVertically = false;
            this.panel_PrescriptionDates.Controls.Add(this.grpPrescriptionInfo);
            this.panel_PrescriptionDates.Dock = DockStyle.Top;
            this.panel_PrescriptionDates.FixedHeight = 0D;
            this.panel_PrescriptionDates.FixedWidth = 0D;
            this.panel_PrescriptionDates.HeightFactor = 1;
            this.panel_PrescriptionDates.Location = new Point(0, 0);
            this.panel_PrescriptionDates.Name = "panel_PrescriptionDates";
            this.panel_PrescriptionDates.Required = false;
            this.panel_PrescriptionDates.Size = new Size(520, 120);
            this.panel_PrescriptionDates.TabIndex = 0;
            this.panel_PrescriptionDates.WidthFactor = 1;
            // 
            // grpPrescriptionInfo
            // 
            this.grpPrescriptionInfo.AssociatedLabel = null;
            this.grpPrescriptionInfo.CanGrowHorizontally = false;
            this.grpPrescriptionInfo.CanGrowVertically = false;
            this.grpPrescriptionInfo.Controls.Add(this.txtComment);
            this.grpPrescriptionInfo.Controls.Add(this.nLabel_Comment);
            this.grpPrescriptionInfo.Controls.Add(this.txtRxNum);
            this.grpPrescriptionInfo.Controls.Add(this.lblRxNbr);
            this.grpPrescriptionInfo.Controls.Add(this.nudLengthOfScript);
            this.grpPrescriptionInfo.Controls.Add(this.cboRxDoctor);
            this.grpPrescriptionInfo.Controls.Add(this.lblRxDr);
            this.grpPrescriptionInfo.Controls.Add(this.dtePrescriptionEndDate);
            this.grpPrescriptionInfo.Controls.Add(this.nLabel_EndDate);
            this.grpPrescriptionInfo.Controls.Add(this.nPrescriptionLengthLabel);
            this.grpPrescriptionInfo.Controls.Add(this.btnLaunchDoctor);
            this.grpPrescriptionInfo.Controls.Add(this.dtePrescriptionStartDate);
            this.grpPrescriptionInfo.Controls.Add(this.nLabel_StartDate);
            this.grpPrescriptionInfo.FixedHeight = 0D;
            this.grpPrescriptionInfo.FixedWidth = 0D;
            this.grpPrescriptionInfo.HeightFactor = 1;
            this.grpPrescriptionInfo.Location = new Point(5, 2);
            this.grpPrescriptionInfo.Name = "grpPrescriptionInfo";
            this.grpPrescriptionInfo.Required = false;
            this.grpPrescriptionInfo.Size = new Size(509, 118);
            this.grpPrescriptionInfo.TabIndex = 0;
            this.grpPrescriptionInfo.TabStop = false;
            this.grpPrescriptionInfo.Text = "Enter Prescription for";
            this.grpPrescriptionInfo.WidthFactor = 1;
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.txtComment.AssociatedLabel = null;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new Point(76, 67);
            this.txtComment.MaxLength = 2500;
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ScrollBars = ScrollBars.Vertical;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new Size(421, 46);
            this.txtComment.TabIndex = 6;
            this.txtComment.TextBoxType = NSimpleTextBox.Type.Normal;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // nLabel_Comment
            // 
            this.nLabel_Comment.AssociatedLabel = null;
            this.nLabel_Comment.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
            this.nLabel_Comment.ImeMode = ImeMode.NoControl;
            this.nLabel_Comment.IsDataLabel = false;
            this.nLabel_Comment.Location = new Point(11, 69);
            this.nLabel_Comment.Name = "nLabel_Comment";
            this.nLabel_Comment.Required = false;
            this.nLabel_Comment.Size = new Size(64, 13);
            this.nLabel_Comment.TabIndex = 3;
            this.nLabel_Comment.Text = "Comment:";
            // 
            // txtRxNum
            // 
            this.txtRxNum.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.txtRxNum.AssociatedLabel = this.lblRxNbr;
            this.txtRxNum.HiddenText = "";
            this.txtRxNum.IsDirty = false;
            this.txtRxNum.Location = new Point(373, 42);
            this.txtRxNum.MaxLength = 100;
            this.txtRxNum.Name = "txtRxNum";
            this.txtRxNum.Required = false;
            this.txtRxNum.ShowCutCopyPasteContextMenu = false;
            this.txtRxNum.Size = new Size(124, 19);
            this.txtRxNum.TabIndex = 5;
            this.txtRxNum.TextBoxType = NSimpleTextBox.Type.Normal;
            this.txtRxNum.UnderlineYOffset = 0;
            // 
            // lblRxNbr
            // 
            this.lblRxNbr.AssociatedLabel = null;
            this.lblRxNbr.ImeMode = ImeMode.NoControl;
            this.lblRxNbr.IsDataLabel = false;
            this.lblRxNbr.Location = new Point(285, 45);
            this.lblRxNbr.Name = "lblRxNbr";
            this.lblRxNbr.Required = false;
            this.lblRxNbr.Size = new Size(86, 17);
            this.lblRxNbr.TabIndex = 43;
            this.lblRxNbr.Text = "Prescription No:";
            // 
            // nudLengthOfScript
            // 
            this.nudLengthOfScript.AssociatedLabel = nPrescriptionLengthLabel;
            this.nudLengthOfScript.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.nudLengthOfScript.IsDirty = false;
            this.nudLengthOfScript.Location = new Point(219, 17);
            this.nudLengthOfScript.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudLengthOfScript.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLengthOfScript.Name = "nudLengthOfScript";
            this.nudLengthOfScript.Required = false;
            this.nudLengthOfScript.Size = new Size(57, 20);
            this.nudLengthOfScript.TabIndex = 1;
            this.nudLengthOfScript.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLengthOfScript.ValueChanged += new System.EventHandler(this.nudLengthOfScript_ValueChanged);
            // 
            // nPrescriptionLengthLabel
            // 
            this.nPrescriptionLengthLabel.AssociatedLabel = null;
            this.nPrescriptionLengthLabel.ImeMode = ImeMode.NoControl;
            this.nPrescriptionLengthLabel.IsDataLabel = false;
            this.nPrescriptionLengthLabel.Location = new Point(182, 19);
            this.nPrescriptionLengthLabel.Name = "nPrescriptionLengthLabel";
            this.nPrescriptionLengthLabel.Required = false;
            this.nPrescriptionLengthLabel.Size = new Size(34, 15);
            this.nPrescriptionLengthLabel.TabIndex = 40;
            this.nPrescriptionLengthLabel.Text = "Days:";
            // 
            // cboRxDoctor
            // 
            this.cboRxDoctor.AssociatedLabel = this.lblRxDr;
            this.cboRxDoctor.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboRxDoctor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboRxDoctor.FormattingEnabled = true;
            this.cboRxDoctor.IsDirty = false;
            this.cboRxDoctor.Location = new Point(76, 41);
            this.cboRxDoctor.Name = "cboRxDoctor";
            this.cboRxDoctor.Required = true;
            this.cboRxDoctor.Size = new Size(178, 21);
            this.cboRxDoctor.TabIndex = 3;
            // 
            // lblRxDr
            // 
            this.lblRxDr.AssociatedLabel = null;
            this.lblRxDr.ImeMode = ImeMode.NoControl;
            this.lblRxDr.IsDataLabel = false;
            this.lblRxDr.Location = new Point(11, 45);
            this.lblRxDr.Name = "lblRxDr";
            this.lblRxDr.Required = false;
            this.lblRxDr.Size = new Size(64, 14);
            this.lblRxDr.TabIndex = 0;
            this.lblRxDr.Text = "Prescriber:";
            // 
            // dtePrescriptionEndDate
            // 
            this.dtePrescriptionEndDate.AssociatedLabel = nLabel_EndDate;
            this.dtePrescriptionEndDate.BindableValue = new DateTime(2010, 5, 13, 0, 0, 0, 0);
            this.dtePrescriptionEndDate.DropDownCalendar.Location = new Point(15, 35);
            this.dtePrescriptionEndDate.DropDownCalendar.Name = "";
            this.dtePrescriptionEndDate.DropDownCalendar.Size = new Size(166, 169);
            this.dtePrescriptionEndDate.DropDownCalendar.TabIndex = 0;
            this.dtePrescriptionEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Static;
            this.dtePrescriptionEndDate.FlatBorderColor = Color.Transparent;
            this.dtePrescriptionEndDate.IsDirty = false;
            this.dtePrescriptionEndDate.Location = new Point(373, 16);
            this.dtePrescriptionEndDate.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePrescriptionEndDate.Name = "dtePrescriptionEndDate";
            this.dtePrescriptionEndDate.Nullable = true;
            this.dtePrescriptionEndDate.NullButtonText = "Clear";
            this.dtePrescriptionEndDate.Required = true;
            this.dtePrescriptionEndDate.ShowNullButton = true;
            this.dtePrescriptionEndDate.Size = new Size(89, 20);
            this.dtePrescriptionEndDate.TabIndex = 2;
            this.dtePrescriptionEndDate.Value = new DateTime(2010, 5, 13, 0, 0, 0, 0);
            this.dtePrescriptionEndDate.BindableValueChanged += new System.EventHandler(this.dtePrescriptionDate_ValuesChanged);
            // 
            // nLabel_EndDate
            // 
            this.nLabel_EndDate.AssociatedLabel = null;
            this.nLabel_EndDate.ImeMode = ImeMode.NoControl;
            this.nLabel_EndDate.IsDataLabel = false;
            this.nLabel_EndDate.Location = new Point(285, 18);
            this.nLabel_EndDate.Name = "nLabel_EndDate";
            this.nLabel_EndDate.Required = false;
            this.nLabel_EndDate.Size = new Size(77, 15);
            this.nLabel_EndDate.TabIndex = 41;
            this.nLabel_EndDate.Text = "End Date:";
            // 
            // btnLaunchDoctor
            // 
            this.btnLaunchDoctor.AssociatedLabel = null;
            this.btnLaunchDoctor.AssociatedMenuName = null;
            this.btnLaunchDoctor.ButtonFunction = NButton.ButtonType.Normal;
            this.btnLaunchDoctor.FlatStyle = FlatStyle.System;
            this.btnLaunchDoctor.ImeMode = ImeMode.NoControl;
            this.btnLaunchDoctor.Location = new Point(254, 40);
            this.btnLaunchDoctor.Name = "btnLaunchDoctor";
            this.btnLaunchDoctor.Required = false;
            this.btnLaunchDoctor.Size = new Size(22, 23);
            this.btnLaunchDoctor.TabIndex = 4;
            this.btnLaunchDoctor.Text = "...";
            this.btnLaunchDoctor.UseVisualStyleBackColor = true;
            this.btnLaunchDoctor.Click += new System.EventHandler(this.btnLaunchDoctor_Click);
            // 
            // dtePrescriptionStartDate
            // 
            this.dtePrescriptionStartDate.AssociatedLabel = this.nLabel_StartDate;
            this.dtePrescriptionStartDate.BindableValue = new DateTime(2010, 3, 23, 0, 0, 0, 0);
            this.dtePrescriptionStartDate.DropDownCalendar.Location = new Point(0, 0);
            this.dtePrescriptionStartDate.DropDownCalendar.Name = "";
            this.dtePrescriptionStartDate.DropDownCalendar.Size = new Size(166, 169);
            this.dtePrescriptionStartDate.DropDownCalendar.TabIndex = 0;
            this.dtePrescriptionStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Static;
            this.dtePrescriptionStartDate.FlatBorderColor = Color.Transparent;
            this.dtePrescriptionStartDate.IsDirty = false;
            this.dtePrescriptionStartDate.Location = new Point(76, 16);
            this.dtePrescriptionStartDate.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePrescriptionStartDate.Name = "dtePrescriptionStartDate";
            this.dtePrescriptionStartDate.Nullable = true;
            this.dtePrescriptionStartDate.NullButtonText = "Clear";
            this.dtePrescriptionStartDate.Required = true;
            this.dtePrescriptionStartDate.ShowNullButton = true;
            this.dtePrescriptionStartDate.Size = new Size(89, 20);
            this.dtePrescriptionStartDate.TabIndex = 0;
            this.dtePrescriptionStartDate.Value = new DateTime(2010, 3, 23, 0, 0, 0, 0);
            this.dtePrescriptionStartDate.BindableValueChanged += new System.EventHandler(this.dtePrescriptionDate_ValuesChanged);
            // 
            // nLabel_StartDate
            // 
            this.nLabel_StartDate.AssociatedLabel = null;
            this.nLabel_StartDate.ImeMode = ImeMode.NoControl;
            this.nLabel_StartDate.IsDataLabel = false;
            this.nLabel_StartDate.Location = new Point(11, 19);
            this.nLabel_StartDate.Name = "nLabel_StartDate";
            this.nLabel_StartDate.Required = false;
            this.nLabel_StartDate.Size = new Size(64, 15);
            this.nLabel_StartDate.TabIndex = 12;
            this.nLabel_StartDate.Text = "Start Date:";

            // 
            // pnlBottomLeftFill
            // 
            this.pnlBottomLeftFill.AssociatedLabel = null;
            this.pnlBottomLeftFill.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottomLeftFill.CanGrowHorizontally = false;
            this.pnlBottomLeftFill.CanGrowVertically = false;
            this.pnlBottomLeftFill.Controls.Add(this.panel_Preview);
            this.pnlBottomLeftFill.Controls.Add(this.panel_DosageDetails);
            this.pnlBottomLeftFill.Controls.Add(this.nPanel_DoseChangeDtl);
            this.pnlBottomLeftFill.Dock = DockStyle.Fill;
            this.pnlBottomLeftFill.FixedHeight = 0D;
            this.pnlBottomLeftFill.FixedWidth = 0D;
            this.pnlBottomLeftFill.HeightFactor = 1;
            this.pnlBottomLeftFill.Location = new Point(0, 122);
            this.pnlBottomLeftFill.Name = "pnlBottomLeftFill";
            this.pnlBottomLeftFill.Required = false;
            this.pnlBottomLeftFill.Size = new Size(520, 186);
            this.pnlBottomLeftFill.TabIndex = 8;
            this.pnlBottomLeftFill.WidthFactor = 1;
            // 
            // panel_Preview
            // 
            this.panel_Preview.AssociatedLabel = null;
            this.panel_Preview.BackColor = System.Drawing.Color.Transparent;
            this.panel_Preview.CanGrowHorizontally = false;
            this.panel_Preview.CanGrowVertically = false;
            this.panel_Preview.Controls.Add(this.grpPrescriptionPreview);
            this.panel_Preview.Dock = DockStyle.Right;
            this.panel_Preview.FixedHeight = 0D;
            this.panel_Preview.FixedWidth = 0D;
            this.panel_Preview.HeightFactor = 1;
            this.panel_Preview.Location = new Point(265, 0);
            this.panel_Preview.Name = "panel_Preview";
            this.panel_Preview.Padding = new Padding(10, 10, 25, 10);
            this.panel_Preview.Required = false;
            this.panel_Preview.Size = new Size(255, 186);
            this.panel_Preview.TabIndex = 2;
            this.panel_Preview.WidthFactor = 1;
            // 
            // grpPrescriptionPreview
            // 
            this.grpPrescriptionPreview.AssociatedLabel = null;
            this.grpPrescriptionPreview.CanGrowHorizontally = false;
            this.grpPrescriptionPreview.CanGrowVertically = false;
            this.grpPrescriptionPreview.Controls.Add(this.nButton_ClearDoseChanges);
            this.grpPrescriptionPreview.Controls.Add(this.nButton_AddDoseAmountChange);
            this.grpPrescriptionPreview.Controls.Add(this.nGrid_Preview);
            this.grpPrescriptionPreview.FixedHeight = 0D;
            this.grpPrescriptionPreview.FixedWidth = 0D;
            this.grpPrescriptionPreview.HeightFactor = 1;
            this.grpPrescriptionPreview.Location = new Point(6, 6);
            this.grpPrescriptionPreview.Name = "grpPrescriptionPreview";
            this.grpPrescriptionPreview.Required = false;
            this.grpPrescriptionPreview.Size = new Size(243, 167);
            this.grpPrescriptionPreview.TabIndex = 0;
            this.grpPrescriptionPreview.TabStop = false;
            this.grpPrescriptionPreview.Text = "Prescription Preview";
            this.grpPrescriptionPreview.WidthFactor = 1;
            // 
            // nButton_ClearDoseChanges
            // 
            this.nButton_ClearDoseChanges.AssociatedLabel = null;
            this.nButton_ClearDoseChanges.AssociatedMenuName = null;
            this.nButton_ClearDoseChanges.ButtonFunction = NButton.ButtonType.Normal;
            this.nButton_ClearDoseChanges.FlatStyle = FlatStyle.System;
            this.nButton_ClearDoseChanges.ImeMode = ImeMode.NoControl;
            this.nButton_ClearDoseChanges.Location = new Point(121, 139);
            this.nButton_ClearDoseChanges.Name = "nButton_ClearDoseChanges";
            this.nButton_ClearDoseChanges.Required = false;
            this.nButton_ClearDoseChanges.Size = new Size(111, 21);
            this.nButton_ClearDoseChanges.TabIndex = 2;
            this.nButton_ClearDoseChanges.Text = "Clear Dose Changes";
            this.nButton_ClearDoseChanges.UseVisualStyleBackColor = true;
            this.nButton_ClearDoseChanges.Click += new System.EventHandler(this.nButton_ClearDoseChanges_Click);
            // 
            // nButton_AddDoseAmountChange
            // 
            this.nButton_AddDoseAmountChange.AssociatedLabel = null;
            this.nButton_AddDoseAmountChange.AssociatedMenuName = null;
            this.nButton_AddDoseAmountChange.ButtonFunction = NButton.ButtonType.Normal;
            this.nButton_AddDoseAmountChange.FlatStyle = FlatStyle.System;
            this.nButton_AddDoseAmountChange.ImeMode = ImeMode.NoControl;
            this.nButton_AddDoseAmountChange.Location = new Point(13, 139);
            this.nButton_AddDoseAmountChange.Name = "nButton_AddDoseAmountChange";
            this.nButton_AddDoseAmountChange.Required = false;
            this.nButton_AddDoseAmountChange.Size = new Size(106, 21);
            this.nButton_AddDoseAmountChange.TabIndex = 1;
            this.nButton_AddDoseAmountChange.Text = "Add Dose Change";
            this.nButton_AddDoseAmountChange.UseVisualStyleBackColor = true;
            this.nButton_AddDoseAmountChange.Click += new System.EventHandler(this.nButton_AddDoseAmountChange_Click);
            // 
            // nGrid_Preview
            // 
            this.nGrid_Preview.AllowCellNavigation = false;
            this.nGrid_Preview.BorderStyle = BorderStyle.FixedSingle;
            this.nGrid_Preview.DataRowTemplate = this.dataRowTemplate1;
            this.nGrid_Preview.FixedColumnSplitter.Visible = false;
            this.nGrid_Preview.FixedHeaderRows.Add(this.groupByRow1);
            this.nGrid_Preview.FixedHeaderRows.Add(this.columnManagerRow1);
            this.nGrid_Preview.Location = new Point(14, 20);
            this.nGrid_Preview.Name = "nGrid_Preview";
            this.nGrid_Preview.Padding = new Padding(5);
            this.nGrid_Preview.ReadOnly = true;
            this.nGrid_Preview.RowSelectorPane.Visible = false;
            this.nGrid_Preview.SelectionBackColor = Color.SteelBlue;
            this.nGrid_Preview.SelectionMode = SelectionMode.None;
            this.nGrid_Preview.ShowFocusRectangle = false;
            this.nGrid_Preview.Size = new Size(217, 115);
            this.nGrid_Preview.TabIndex = 0;
            this.nGrid_Preview.UIStyle = Xceed.UI.UIStyle.Office2003;
            // 
            // groupByRow1
            // 
            this.groupByRow1.Visible = false;
            // 
            // panel_DosageDetails
            // 
            this.panel_DosageDetails.AssociatedLabel = null;
            this.panel_DosageDetails.BackColor = System.Drawing.Color.Transparent;
            this.panel_DosageDetails.CanGrowHorizontally = false;
            this.panel_DosageDetails.CanGrowVertically = false;
            this.panel_DosageDetails.Controls.Add(this.grpDoseInformation);
            this.panel_DosageDetails.Dock = DockStyle.Fill;
            this.panel_DosageDetails.FixedHeight = 0D;
            this.panel_DosageDetails.FixedWidth = 0D;
            this.panel_DosageDetails.HeightFactor = 1;
            this.panel_DosageDetails.Location = new Point(0, 0);
            this.panel_DosageDetails.Name = "panel_DosageDetails";
            this.panel_DosageDetails.Required = false;
            this.panel_DosageDetails.Size = new Size(520, 186);
            this.panel_DosageDetails.TabIndex = 0;
            this.panel_DosageDetails.WidthFactor = 1;
            // 
            // grpDoseInformation
            // 
            this.grpDoseInformation.AssociatedLabel = null;
            this.grpDoseInformation.CanGrowHorizontally = false;
            this.grpDoseInformation.CanGrowVertically = false;
            this.grpDoseInformation.Controls.Add(this.nLabel_SplitDosageAmount);
            this.grpDoseInformation.Controls.Add(this.nNumericTextBox_TotalPrescriptionAmount);
            this.grpDoseInformation.Controls.Add(this.nLabel_TotalPrescriptionAmount);
            this.grpDoseInformation.Controls.Add(this.nLabel_MultipliedByXDays);
            this.grpDoseInformation.Controls.Add(this.nNumericTextBox_PrimaryDosageAmount);
            this.grpDoseInformation.Controls.Add(this.nLabel_DosageAmount);
            this.grpDoseInformation.Controls.Add(this.chkSplitDose);
            this.grpDoseInformation.Controls.Add(this.nNumericTextBox_SplitDosage);
            this.grpDoseInformation.Controls.Add(this.cboDoseType);
            this.grpDoseInformation.Controls.Add(this.nLabel_DoseToDispense);
            this.grpDoseInformation.Controls.Add(this.cboDrugType);
            this.grpDoseInformation.Controls.Add(this.nLabel_DrugToDispense);
            this.grpDoseInformation.FixedHeight = 0D;
            this.grpDoseInformation.FixedWidth = 0D;
            this.grpDoseInformation.HeightFactor = 1;
            this.grpDoseInformation.Location = new Point(5, 6);
            this.grpDoseInformation.Name = "grpDoseInformation";
            this.grpDoseInformation.Required = false;
            this.grpDoseInformation.Size = new Size(257, 167);
            this.grpDoseInformation.TabIndex = 0;
            this.grpDoseInformation.TabStop = false;
            this.grpDoseInformation.Text = "Enter Dose Information";
            this.grpDoseInformation.WidthFactor = 1;
            // 
            // nLabel_SplitDosageAmount
            // 
            this.nLabel_SplitDosageAmount.AssociatedLabel = null;
            this.nLabel_SplitDosageAmount.ImeMode = ImeMode.NoControl;
            this.nLabel_SplitDosageAmount.IsDataLabel = false;
            this.nLabel_SplitDosageAmount.Location = new Point(33, 113);
            this.nLabel_SplitDosageAmount.Name = "nLabel_SplitDosageAmount";
            this.nLabel_SplitDosageAmount.Required = false;
            this.nLabel_SplitDosageAmount.Size = new Size(79, 16);
            this.nLabel_SplitDosageAmount.TabIndex = 55;
            this.nLabel_SplitDosageAmount.Text = "Split Dosage:";
            // 
            // nNumericTextBox_TotalPrescriptionAmount
            // 
            this.nNumericTextBox_TotalPrescriptionAmount.AllowNegative = false;
            this.nNumericTextBox_TotalPrescriptionAmount.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.nNumericTextBox_TotalPrescriptionAmount.AssociatedLabel = nLabel_TotalPrescriptionAmount;
            this.nNumericTextBox_TotalPrescriptionAmount.ForceDecimals = false;
            this.nNumericTextBox_TotalPrescriptionAmount.HiddenText = "";
            this.nNumericTextBox_TotalPrescriptionAmount.IsDirty = false;
            this.nNumericTextBox_TotalPrescriptionAmount.Location = new Point(120, 140);
            this.nNumericTextBox_TotalPrescriptionAmount.MaxValue = 2147483647;
            this.nNumericTextBox_TotalPrescriptionAmount.MinValue = 0D;
            this.nNumericTextBox_TotalPrescriptionAmount.Name = "nNumericTextBox_TotalPrescriptionAmount";
            this.nNumericTextBox_TotalPrescriptionAmount.NumberOfDecimalDigits = 2;
            this.nNumericTextBox_TotalPrescriptionAmount.NumericTextBoxType = NNumericTextBox.NumType.Int;

            this.nNumericTextBox_TotalPrescriptionAmount.Required = true;
            this.nNumericTextBox_TotalPrescriptionAmount.ShowCutCopyPasteContextMenu = false;
            this.nNumericTextBox_TotalPrescriptionAmount.Size = new Size(66, 19);
            this.nNumericTextBox_TotalPrescriptionAmount.TabIndex = 13;
            this.nNumericTextBox_TotalPrescriptionAmount.UnderlineYOffset = 0;
            this.nNumericTextBox_TotalPrescriptionAmount.TextChanged += new System.EventHandler(this.nNumericTextBox_TotalPrescriptionAmount_TextChanged);
            // 
            // nLabel_TotalPrescriptionAmount
            // 
            this.nLabel_TotalPrescriptionAmount.AssociatedLabel = null;
            this.nLabel_TotalPrescriptionAmount.ImeMode = ImeMode.NoControl;
            this.nLabel_TotalPrescriptionAmount.IsDataLabel = false;
            this.nLabel_TotalPrescriptionAmount.Location = new Point(10, 142);
            this.nLabel_TotalPrescriptionAmount.Name = "nLabel_TotalPrescriptionAmount";
            this.nLabel_TotalPrescriptionAmount.Required = false;
            this.nLabel_TotalPrescriptionAmount.Size = new Size(102, 15);
            this.nLabel_TotalPrescriptionAmount.TabIndex = 54;
            this.nLabel_TotalPrescriptionAmount.Text = "Total Prescription:";
            this.nLabel_TotalPrescriptionAmount.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nLabel_MultipliedByXDays
            // 
            this.nLabel_MultipliedByXDays.AssociatedLabel = null;
            this.nLabel_MultipliedByXDays.ImeMode = ImeMode.NoControl;
            this.nLabel_MultipliedByXDays.IsDataLabel = false;
            this.nLabel_MultipliedByXDays.Location = new Point(186, 115);
            this.nLabel_MultipliedByXDays.Name = "nLabel_MultipliedByXDays";
            this.nLabel_MultipliedByXDays.Required = false;
            this.nLabel_MultipliedByXDays.Size = new Size(58, 15);
            this.nLabel_MultipliedByXDays.TabIndex = 52;
            this.nLabel_MultipliedByXDays.Text = "--";
            this.nLabel_MultipliedByXDays.Visible = false;
            // 
            // nNumericTextBox_PrimaryDosageAmount
            // 
            this.nNumericTextBox_PrimaryDosageAmount.AllowNegative = false;
            this.nNumericTextBox_PrimaryDosageAmount.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.nNumericTextBox_PrimaryDosageAmount.AssociatedLabel = this.nLabel_DosageAmount;
            this.nNumericTextBox_PrimaryDosageAmount.ForceDecimals = false;
            this.nNumericTextBox_PrimaryDosageAmount.HiddenText = "";
            this.nNumericTextBox_PrimaryDosageAmount.IsDirty = false;
            this.nNumericTextBox_PrimaryDosageAmount.Location = new Point(120, 82);
            this.nNumericTextBox_PrimaryDosageAmount.MaxValue = 2147483647;
            this.nNumericTextBox_PrimaryDosageAmount.MinValue = 0D;
            this.nNumericTextBox_PrimaryDosageAmount.Name = "nNumericTextBox_PrimaryDosageAmount";
            this.nNumericTextBox_PrimaryDosageAmount.NumberOfDecimalDigits = 2;
            this.nNumericTextBox_PrimaryDosageAmount.NumericTextBoxType = NNumericTextBox.NumType.Int;
            this.nNumericTextBox_PrimaryDosageAmount.Required = true;
            this.nNumericTextBox_PrimaryDosageAmount.ShowCutCopyPasteContextMenu = false;
            this.nNumericTextBox_PrimaryDosageAmount.Size = new Size(66, 19);
            this.nNumericTextBox_PrimaryDosageAmount.TabIndex = 10;
            this.nNumericTextBox_PrimaryDosageAmount.UnderlineYOffset = 0;
            this.nNumericTextBox_PrimaryDosageAmount.TextChanged += new System.EventHandler(this.nNumericTextBox_DosageAmount_TextChanged);
            // 
            // nLabel_DosageAmount
            // 
            this.nLabel_DosageAmount.AssociatedLabel = null;
            this.nLabel_DosageAmount.ImeMode = ImeMode.NoControl;
            this.nLabel_DosageAmount.IsDataLabel = false;
            this.nLabel_DosageAmount.Location = new Point(11, 85);
            this.nLabel_DosageAmount.Name = "nLabel_DosageAmount";
            this.nLabel_DosageAmount.Required = false;
            this.nLabel_DosageAmount.Size = new Size(102, 13);
            this.nLabel_DosageAmount.TabIndex = 51;
            this.nLabel_DosageAmount.Text = "Primary Dosage:";
            // 
            // chkSplitDose
            // 
            this.chkSplitDose.AssociatedLabel = null;
            this.chkSplitDose.ImeMode = ImeMode.NoControl;
            this.chkSplitDose.IsDirty = false;
            this.chkSplitDose.Location = new Point(14, 110);
            this.chkSplitDose.Name = "chkSplitDose";
            this.chkSplitDose.Required = false;
            this.chkSplitDose.Size = new Size(99, 20);
            this.chkSplitDose.TabIndex = 11;
            this.chkSplitDose.CheckedChanged += new System.EventHandler(this.chkSplitDose_CheckedChanged);
            // 
            // nNumericTextBox_SplitDosage
            // 
            this.nNumericTextBox_SplitDosage.AllowNegative = false;
            this.nNumericTextBox_SplitDosage.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.nNumericTextBox_SplitDosage.AssociatedLabel = nLabel_SplitDosageAmount;
            this.nNumericTextBox_SplitDosage.ForceDecimals = false;
            this.nNumericTextBox_SplitDosage.HiddenText = "";
            this.nNumericTextBox_SplitDosage.IsDirty = false;
            this.nNumericTextBox_SplitDosage.Location = new Point(120, 111);
            this.nNumericTextBox_SplitDosage.MaxValue = 2147483647;
            this.nNumericTextBox_SplitDosage.MinValue = 0D;
            this.nNumericTextBox_SplitDosage.Name = "nNumericTextBox_SplitDosage";
            this.nNumericTextBox_SplitDosage.NumberOfDecimalDigits = 2;
            this.nNumericTextBox_SplitDosage.NumericTextBoxType = NNumericTextBox.NumType.Int;
            this.nNumericTextBox_SplitDosage.Required = false;
            this.nNumericTextBox_SplitDosage.ShowCutCopyPasteContextMenu = false;
            this.nNumericTextBox_SplitDosage.Size = new Size(66, 19);
            this.nNumericTextBox_SplitDosage.TabIndex = 12;
            this.nNumericTextBox_SplitDosage.UnderlineYOffset = 0;
            this.nNumericTextBox_SplitDosage.Visible = false;
            this.nNumericTextBox_SplitDosage.TextChanged += new System.EventHandler(this.nNumericTextBox_DosageAmount_TextChanged);
            // 
            // cboDoseType
            // 
            this.cboDoseType.AssociatedLabel = this.nLabel_DoseToDispense;
            this.cboDoseType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboDoseType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            this.cboDoseType.Location = new Point(120, 51);
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = true;
            this.cboDoseType.Size = new Size(130, 21);
            this.cboDoseType.TabIndex = 9;
            // 
            // nLabel_DoseToDispense
            // 
            this.nLabel_DoseToDispense.AssociatedLabel = null;
            this.nLabel_DoseToDispense.ImeMode = ImeMode.NoControl;
            this.nLabel_DoseToDispense.IsDataLabel = false;
            this.nLabel_DoseToDispense.Location = new Point(11, 54);
            this.nLabel_DoseToDispense.Name = "nLabel_DoseToDispense";
            this.nLabel_DoseToDispense.Required = false;
            this.nLabel_DoseToDispense.Size = new Size(109, 17);
            this.nLabel_DoseToDispense.TabIndex = 47;
            this.nLabel_DoseToDispense.Text = "Dose Form/Strength:";
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = this.nLabel_DrugToDispense;
            this.cboDrugType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboDrugType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            this.cboDrugType.Location = new Point(120, 20);
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = true;
            this.cboDrugType.Size = new Size(130, 21);
            this.cboDrugType.TabIndex = 1;
            // 
            // nLabel_DrugToDispense
            // 
            this.nLabel_DrugToDispense.AssociatedLabel = null;
            this.nLabel_DrugToDispense.ImeMode = ImeMode.NoControl;
            this.nLabel_DrugToDispense.IsDataLabel = false;
            this.nLabel_DrugToDispense.Location = new Point(11, 23);
            this.nLabel_DrugToDispense.Name = "nLabel_DrugToDispense";
            this.nLabel_DrugToDispense.Required = false;
            this.nLabel_DrugToDispense.Size = new Size(77, 13);
            this.nLabel_DrugToDispense.TabIndex = 46;
            this.nLabel_DrugToDispense.Text = "Drug Name:";

            // 
            // nPanel_DoseChangeDtl
            // 
            this.nPanel_DoseChangeDtl.AssociatedLabel = null;
            this.nPanel_DoseChangeDtl.BackColor = System.Drawing.Color.Transparent;
            this.nPanel_DoseChangeDtl.CanGrowHorizontally = false;
            this.nPanel_DoseChangeDtl.CanGrowVertically = false;
            this.nPanel_DoseChangeDtl.Controls.Add(this.grpApplyDoseChange);
            this.nPanel_DoseChangeDtl.FixedHeight = 0D;
            this.nPanel_DoseChangeDtl.FixedWidth = 0D;
            this.nPanel_DoseChangeDtl.HeightFactor = 1;
            this.nPanel_DoseChangeDtl.Location = new Point(2, 3);
            this.nPanel_DoseChangeDtl.Name = "nPanel_DoseChangeDtl";
            this.nPanel_DoseChangeDtl.Required = false;
            this.nPanel_DoseChangeDtl.Size = new Size(263, 182);
            this.nPanel_DoseChangeDtl.TabIndex = 2;
            this.nPanel_DoseChangeDtl.Visible = false;
            this.nPanel_DoseChangeDtl.WidthFactor = 1;
            // 
            // grpApplyDoseChange
            // 
            this.grpApplyDoseChange.AssociatedLabel = null;
            this.grpApplyDoseChange.CanGrowHorizontally = false;
            this.grpApplyDoseChange.CanGrowVertically = false;
            this.grpApplyDoseChange.Controls.Add(this.nNumericTextBox_SplitChangeAdd);
            this.grpApplyDoseChange.Controls.Add(this.nLabel_SplitChangeDosage);
            this.grpApplyDoseChange.Controls.Add(this.nButton_Cancel);
            this.grpApplyDoseChange.Controls.Add(this.nButton_AddDoseChange);
            this.grpApplyDoseChange.Controls.Add(this.nNumericTextBox_DoseChangeAdd);
            this.grpApplyDoseChange.Controls.Add(this.nLabel_DoseChangeDosage);
            this.grpApplyDoseChange.Controls.Add(this.dte_DoseChangeStart);
            this.grpApplyDoseChange.Controls.Add(this.nLabel_DoseChangeDate);
            this.grpApplyDoseChange.FixedHeight = 0D;
            this.grpApplyDoseChange.FixedWidth = 0D;
            this.grpApplyDoseChange.HeightFactor = 1;
            this.grpApplyDoseChange.Location = new Point(3, 3);
            this.grpApplyDoseChange.Name = "grpApplyDoseChange";
            this.grpApplyDoseChange.Required = false;
            this.grpApplyDoseChange.Size = new Size(257, 167);
            this.grpApplyDoseChange.TabIndex = 0;
            this.grpApplyDoseChange.TabStop = false;
            this.grpApplyDoseChange.Text = "Apply Dose Change";
            this.grpApplyDoseChange.WidthFactor = 1;
            // 
            // nNumericTextBox_SplitChangeAdd
            // 
            this.nNumericTextBox_SplitChangeAdd.AllowNegative = false;
            this.nNumericTextBox_SplitChangeAdd.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.nNumericTextBox_SplitChangeAdd.AssociatedLabel = nLabel_SplitChangeDosage;
            this.nNumericTextBox_SplitChangeAdd.ForceDecimals = false;
            this.nNumericTextBox_SplitChangeAdd.HiddenText = "";
            this.nNumericTextBox_SplitChangeAdd.IsDirty = false;
            this.nNumericTextBox_SplitChangeAdd.Location = new Point(137, 81);
            this.nNumericTextBox_SplitChangeAdd.MaxValue = 2147483647;
            this.nNumericTextBox_SplitChangeAdd.MinValue = 0D;
            this.nNumericTextBox_SplitChangeAdd.Name = "nNumericTextBox_SplitChangeAdd";
            this.nNumericTextBox_SplitChangeAdd.NumberOfDecimalDigits = 2;
            this.nNumericTextBox_SplitChangeAdd.NumericTextBoxType = NNumericTextBox.NumType.Int;

            this.nNumericTextBox_SplitChangeAdd.Required = false;
            this.nNumericTextBox_SplitChangeAdd.ShowCutCopyPasteContextMenu = false;
            this.nNumericTextBox_SplitChangeAdd.Size = new Size(69, 19);
            this.nNumericTextBox_SplitChangeAdd.TabIndex = 18;
            this.nNumericTextBox_SplitChangeAdd.UnderlineYOffset = 0;
            this.nNumericTextBox_SplitChangeAdd.Visible = false;
            // 
            // nLabel_SplitChangeDosage
            // 
            this.nLabel_SplitChangeDosage.AssociatedLabel = null;
            this.nLabel_SplitChangeDosage.ImeMode = ImeMode.NoControl;
            this.nLabel_SplitChangeDosage.IsDataLabel = false;
            this.nLabel_SplitChangeDosage.Location = new Point(23, 84);
            this.nLabel_SplitChangeDosage.Name = "nLabel_SplitChangeDosage";
            this.nLabel_SplitChangeDosage.Required = false;
            this.nLabel_SplitChangeDosage.Size = new Size(106, 13);
            this.nLabel_SplitChangeDosage.TabIndex = 51;
            this.nLabel_SplitChangeDosage.Text = "Split Dosage:";
            this.nLabel_SplitChangeDosage.TextAlign = ContentAlignment.MiddleLeft;
            this.nLabel_SplitChangeDosage.Visible = false;
            // 
            // nButton_Cancel
            // 
            this.nButton_Cancel.AssociatedLabel = null;
            this.nButton_Cancel.AssociatedMenuName = null;
            this.nButton_Cancel.ButtonFunction = NButton.ButtonType.Normal;
            this.nButton_Cancel.FlatStyle = FlatStyle.System;
            this.nButton_Cancel.ImeMode = ImeMode.NoControl;
            this.nButton_Cancel.Location = new Point(137, 109);
            this.nButton_Cancel.Name = "nButton_Cancel";
            this.nButton_Cancel.Required = false;
            this.nButton_Cancel.Size = new Size(89, 21);
            this.nButton_Cancel.TabIndex = 20;
            this.nButton_Cancel.Text = "Cancel";
            this.nButton_Cancel.UseVisualStyleBackColor = true;
            this.nButton_Cancel.Click += new System.EventHandler(this.nButton_Cancel_Click);
            // 
            // nButton_AddDoseChange
            // 
            this.nButton_AddDoseChange.AssociatedLabel = null;
            this.nButton_AddDoseChange.AssociatedMenuName = null;
            this.nButton_AddDoseChange.ButtonFunction = NButton.ButtonType.Normal;
            this.nButton_AddDoseChange.FlatStyle = FlatStyle.System;
            this.nButton_AddDoseChange.ImeMode = ImeMode.NoControl;
            this.nButton_AddDoseChange.Location = new Point(26, 109);
            this.nButton_AddDoseChange.Name = "nButton_AddDoseChange";
            this.nButton_AddDoseChange.Required = false;
            this.nButton_AddDoseChange.Size = new Size(89, 21);
            this.nButton_AddDoseChange.TabIndex = 19;
            this.nButton_AddDoseChange.Text = "Apply";
            this.nButton_AddDoseChange.UseVisualStyleBackColor = true;
            this.nButton_AddDoseChange.Click += new System.EventHandler(this.nButton_AddDoseChange_Click);
            // 
            // nNumericTextBox_DoseChangeAdd
            // 
            this.nNumericTextBox_DoseChangeAdd.AllowNegative = false;
            this.nNumericTextBox_DoseChangeAdd.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.nNumericTextBox_DoseChangeAdd.AssociatedLabel = nLabel_DoseChangeDosage;
            this.nNumericTextBox_DoseChangeAdd.ForceDecimals = false;
            this.nNumericTextBox_DoseChangeAdd.HiddenText = "";
            this.nNumericTextBox_DoseChangeAdd.IsDirty = false;
            this.nNumericTextBox_DoseChangeAdd.Location = new Point(137, 57);
            this.nNumericTextBox_DoseChangeAdd.MaxValue = 2147483647;
            this.nNumericTextBox_DoseChangeAdd.MinValue = 0D;
            this.nNumericTextBox_DoseChangeAdd.Name = "nNumericTextBox_DoseChangeAdd";
            this.nNumericTextBox_DoseChangeAdd.NumberOfDecimalDigits = 2;
            this.nNumericTextBox_DoseChangeAdd.NumericTextBoxType = NNumericTextBox.NumType.Int;

            this.nNumericTextBox_DoseChangeAdd.Required = false;
            this.nNumericTextBox_DoseChangeAdd.ShowCutCopyPasteContextMenu = false;
            this.nNumericTextBox_DoseChangeAdd.Size = new Size(69, 19);
            this.nNumericTextBox_DoseChangeAdd.TabIndex = 17;
            this.nNumericTextBox_DoseChangeAdd.UnderlineYOffset = 0;
            // 
            // nLabel_DoseChangeDosage
            // 
            this.nLabel_DoseChangeDosage.AssociatedLabel = null;
            this.nLabel_DoseChangeDosage.ImeMode = ImeMode.NoControl;
            this.nLabel_DoseChangeDosage.IsDataLabel = false;
            this.nLabel_DoseChangeDosage.Location = new Point(23, 60);
            this.nLabel_DoseChangeDosage.Name = "nLabel_DoseChangeDosage";
            this.nLabel_DoseChangeDosage.Required = false;
            this.nLabel_DoseChangeDosage.Size = new Size(106, 13);
            this.nLabel_DoseChangeDosage.TabIndex = 50;
            this.nLabel_DoseChangeDosage.Text = "Primary Dosage:";
            this.nLabel_DoseChangeDosage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dte_DoseChangeStart
            // 
            this.dte_DoseChangeStart.AssociatedLabel = this.nLabel_DoseChangeDate;
            this.dte_DoseChangeStart.BindableValue = new DateTime(2010, 6, 2, 0, 0, 0, 0);
            this.dte_DoseChangeStart.DropDownCalendar.Location = new Point(0, 0);
            this.dte_DoseChangeStart.DropDownCalendar.Name = "";
            this.dte_DoseChangeStart.DropDownCalendar.Size = new Size(166, 169);
            this.dte_DoseChangeStart.DropDownCalendar.TabIndex = 0;
            this.dte_DoseChangeStart.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Static;
            this.dte_DoseChangeStart.FlatBorderColor = Color.Transparent;
            this.dte_DoseChangeStart.IsDirty = false;
            this.dte_DoseChangeStart.Location = new Point(137, 32);
            this.dte_DoseChangeStart.MinDate = new DateTime(2010, 6, 2, 0, 0, 0, 0);
            this.dte_DoseChangeStart.Name = "dte_DoseChangeStart";
            this.dte_DoseChangeStart.Nullable = true;
            this.dte_DoseChangeStart.NullButtonText = "Clear";
            this.dte_DoseChangeStart.Required = false;
            this.dte_DoseChangeStart.ShowNullButton = true;
            this.dte_DoseChangeStart.Size = new Size(89, 20);
            this.dte_DoseChangeStart.TabIndex = 16;
            this.dte_DoseChangeStart.Value = new DateTime(2010, 6, 2, 0, 0, 0, 0);
            // 
            // nLabel_DoseChangeDate
            // 
            this.nLabel_DoseChangeDate.AssociatedLabel = null;
            this.nLabel_DoseChangeDate.ImeMode = ImeMode.NoControl;
            this.nLabel_DoseChangeDate.IsDataLabel = false;
            this.nLabel_DoseChangeDate.Location = new Point(23, 32);
            this.nLabel_DoseChangeDate.Name = "nLabel_DoseChangeDate";
            this.nLabel_DoseChangeDate.Required = false;
            this.nLabel_DoseChangeDate.Size = new Size(106, 18);
            this.nLabel_DoseChangeDate.TabIndex = 49;
            this.nLabel_DoseChangeDate.Text = "Dose Change Date:";
            // 
            // Maintain
            // 
            this.Controls.Add(this.pnlBottomLeftFill);
            this.Controls.Add(this.panel_Top);
            this.Name = "Maintain";
            this.Size = new System.Drawing.Size(520, 308);
            this.panel_Top.ResumeLayout(false);
            this.panel_PrescriptionDates.ResumeLayout(false);
            this.grpPrescriptionInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudLengthOfScript)).EndInit();

            this.pnlBottomLeftFill.ResumeLayout(false);
            this.panel_Preview.ResumeLayout(false);
            this.grpPrescriptionPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nGrid_Preview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.panel_DosageDetails.ResumeLayout(false);
            this.grpDoseInformation.ResumeLayout(false);

            this.nPanel_DoseChangeDtl.ResumeLayout(false);
            this.grpApplyDoseChange.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Dispose and Init

        #region Events

        /// <summary>
        /// Raised by the DoseChangePanelVisible setter whenever it is assigned.
        /// </summary>
        public event System.EventHandler DoseChangePanelVisibleChangeEvent;
        /// <summary>
        /// Raised after every split checkbox change, once the dependent controls are updated.
        /// </summary>
        public event System.EventHandler SplitsCheckedChangeEvent;

        /// <summary>
        /// This and every handler below show errors instead of rethrowing, so a failure doesn't
        /// escape into the message loop.
        /// </summary>
        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.BindingSourceCurrentChanged();
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shared by the primary and split boxes, so typing in either rebuilds the rows.
        /// </summary>
        private void nNumericTextBox_DosageAmount_TextChanged(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                this.UpdateDoseAmounts();
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // The guard is cleared on every exit, so a failed update doesn't leave later total
                // edits ignored.
                this.doseAmountChanging = false;
            }
        }

        private void dtePrescriptionDate_ValuesChanged(object sender, EventArgs e)
        {
            bool bDateChanging = this.dateChanging;
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // The end date can't be set before the start date.
                this.dtePrescriptionEndDate.MinDate = this.dtePrescriptionStartDate.Value;

                if (this.ParentForm != null)
                {
                    // Validation commits the focused control's edit through its binding, so the
                    // record's dates are current before the day count and the rows are recomputed
                    // from them.
                    this.ParentForm.Validate();
                    this.ParentForm.ValidateChildren(ValidationConstraints.Enabled);
                }
                this.UpdateLengthOfScriptTextbox();
                this.UpdateDoseAmounts();
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Restores the caller's value, as the nested calls may change it.
                this.dateChanging = bDateChanging;
            }
        }

        private void nudLengthOfScript_ValueChanged(object sender, EventArgs e)
        {
            bool bDateChanging = this.dateChanging;
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Ignored during loading and when the change came from UpdateLengthOfScriptTextbox
                // writing the count.
                if (!isLoading && !dateChanging)
                {
                    dateChanging = true;

                    PharmacyPrescription currentPres = ((PharmacyPrescription)bindingSource.Current);

                    // The end date is derived as start plus days minus one. A start on the 1st
                    // with 10 days ends on the 10th.
                    currentPres.End_date = (currentPres.Start_date.AddDays((double)this.nudLengthOfScript.Value - 1));

                    // Pushes the new end date from the record into the bound date control.
                    bindingSource.ResetCurrentItem();

                    // Runs with dateChanging set, so UpdateDoseAmounts takes the date-range path.
                    UpdateDoseAmounts();

                    dateChanging = false;
                }
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.dateChanging = bDateChanging;
            }
        }

        private void chkSplitDose_CheckedChanged(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {

                // The split input is required and shown only while split dosing is on; the
                // matching dose-change inputs follow the same setting.
                this.nNumericTextBox_SplitDosage.Required = this.chkSplitDose.Checked;
                this.nNumericTextBox_SplitDosage.Visible = this.chkSplitDose.Checked;
                this.nNumericTextBox_SplitChangeAdd.Visible = this.chkSplitDose.Checked;
                this.nLabel_SplitChangeDosage.Visible = this.chkSplitDose.Checked;

                if (this.chkSplitDose.Checked == false)
                {
                    // Writing "0" raises TextChanged, but UpdateDoseAmounts then treats the split
                    // as 0 anyway because the box is unchecked.
                    this.nNumericTextBox_SplitDosage.Text = "0";
                    this.nNumericTextBox_SplitChangeAdd.Text = "0";
                }

                this.SetEnabledComponents();
                this.txtComment.Focus(); // Restores focus away from date box, so main form can calculate total dosage.
                this.chkSplitDose.Focus();

                // Raised after the controls are updated, so listeners read the new state.
                if (this.SplitsCheckedChangeEvent != null)
                {
                    SplitsCheckedChangeEvent(this, null);
                }
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // The date flag is set to false here rather than restored to its earlier value.
                this.dateChanging = false;
            }
        }

        private void nButton_AddDoseAmountChange_Click(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // The panel opens only when ResetLabel reports no problem across the whole
                // control.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this, Color.Empty);
                if (!(Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this, Color.Firebrick)))
                {
                    DoseChangePanelVisible = true;
                }
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void nButton_Cancel_Click(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Closing the panel discards its inputs without changing any rows.
                this.DoseChangePanelVisible = false;
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void nButton_AddDoseChange_Click(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                this.AddDoseChange();
            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void nButton_ClearDoseChanges_Click(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // After confirmation, UpdateDoseAmounts runs with dateChanging normally false. It
                // rebuilds every row from the later of the start and today with the amounts in the
                // boxes, overwriting any dose changes from that date on.
                if (MessageBox.Show("This will clear all dose changes, reverting back to the current daily dosage." + Environment.NewLine + "Are you sure you wish to do this?", "Confirm Dose Change Reset?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    UpdateDoseAmounts();

                    SetEnabledComponents();
                }


            }

            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }

            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void nNumericTextBox_TotalPrescriptionAmount_TextChanged(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                if (!doseAmountChanging)
                {
                    // Raised while writing the primary box. The UpdateTotalPrescriptionAmount call
                    // inside that box's handler then skips, so the typed total is not overwritten.
                    this.doseAmountChanging = true;
                    decimal totalDose;
                    if (decimal.TryParse(this.nNumericTextBox_TotalPrescriptionAmount.Text, out totalDose))
                    {
                        decimal days = this.nudLengthOfScript.Value;
                        // Divides the total evenly over the days and keeps one decimal: 30 over 7
                        // days gives 4.3. The day count's minimum of 1 means the divisor is never
                        // zero.
                        this.nNumericTextBox_PrimaryDosageAmount.Text = (totalDose / days).ToString("0.0");
                    }
                    this.doseAmountChanging = false;
                }
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }

            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }

            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.doseAmountChanging = false;
            }
        }

        /// <summary>
        /// Opens the clinic doctors form when the "..." button is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLaunchDoctor_Click(object sender, EventArgs e)
        {
            String Method_Name = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Opens the doctor maintenance dialog.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.ClinicDoctors", "Clinic Doctors", 135, false, 0, 0, null);
                // The list is reloaded after the dialog closes so that edits made there show up,
                // and the selection is cleared so the user picks again.
                loadInitialRxValues();
                cboRxDoctor.SelectedIndex = -1;
            }
            catch (TortaraException ntlyticsExc)
            {
                ntlyticsExc.CallStack.Push(CLASS_NAME, Method_Name);
                Tortara.Framework.Common.Error.Show(ntlyticsExc);
            }
            catch (SqlException sqlExc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, sqlExc));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, Method_Name, exc));
            }
        }


        #endregion
    }
}

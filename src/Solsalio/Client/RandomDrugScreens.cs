/*
 * Runs a patient-selection dialog that schedules random drug screens and flags for the patients a
 * user picks, then can print labels for the result. Display records the parent form, server and
 * user, fetches an initial patient list and the flag preferences, and hands both collections to
 * the inherited Display. The combo handlers reload the available list through LoadAvailableGrid,
 * and the shared mbLoading flag keeps them quiet while LoadListsAndCombos binds and defaults the
 * controls. Randomize sends the chosen keys and settings to a stored procedure and keeps the
 * returned set in dsPatientDates, which Print later turns into labels. Each service-wrapper call
 * is run through Task.Run and blocked on with Result.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Janus.Windows.CalendarCombo;

using Solsalio.Common;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientSelection;

using Xceed.Grid;
using DataRow = System.Data.DataRow;
using Xceed.Grid.Editors;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

#endregion

namespace Solsalio.Client
{
    /// <summary>
    /// Selection screen for random drug screens. It filters patients by counselor, phase, site and
    /// drug screen group, then schedules screens and flags for the chosen ones between two dates.
    /// Afterwards it can print one drug screen label per row the scheduling call returns.
    /// </summary>
    public class RandomDrugScreens : PatientSelection
    {
        #region Class Level Variable Declarations 

        /// <summary>
        /// Used as the class name in every TortaraException and call-stack entry raised here, and
        /// as the form's Name in InitializeComponent.
        /// </summary>
        private const string CLASS_NAME = "RandomDrugScreens";

        private NGroupBox nGBRandomDrugScreen;
        private NLabel nlblType;
        private NLabel nlbSeverity;
        private NNumericUpDown nNUDNumberFlags;
        private NLabel nlblNumFlags;
        private NSimpleTextBox nSTBFlagNote;
        private NLabel nLblFlagNote;   

        private NLabel nLabel1;
        private NNumericTextBox nNTBExpiresIn;
        private NLabel nlblExpiresIn;

        private NLabel nlblEndDate;
        private NLabel nlblStartDate;

        private NJanusCalendar dteEndDate;
        private NJanusCalendar dteStartDate;
        private NLabel nLabel6;
        private NStandardCombo nStCDrugScreenGroup;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the initial available patients from getData. It is passed to the inherited Display
        /// together with selectedSelection.
        /// </summary>
        private PatientSelections patientSelection;
        /// <summary>
        /// Replaced with a new empty collection on each getData call, so the dialog opens with no
        /// patient already chosen.
        /// </summary>
        private PatientSelections selectedSelection;

        private int reminder_type_id;
        /// <summary>
        /// These four flag defaults are filled by RetrievePreferances and copied into the detail
        /// controls by LoadListsAndCombos. The type ids string is handed to the checked list box as
        /// its SelectedIndicesList.
        /// </summary>
        private string reminder_type_ids;
        private int reminder_severity_id;
        private int number_of_days_for_reminder_expiry;
        private string flagNotes;
        /// <summary>
        /// Set by Display and sent as the last argument of the randomize procedure.
        /// </summary>
        private int userID;
        private NLabel lblRequired;
        /// <summary>
        /// Holds the outcome of the most recent validateDetails call.
        /// </summary>
        private bool requiredFieldIsNull;

        /// <summary>
        /// Empty until Display copies the parent's server. The system-date lookup and LabelPrinter
        /// both use it.
        /// </summary>
        private string Server = "";
        /// <summary>
        /// Starts as an empty DataSet with no tables, so a Print before any Randomize finds nothing
        /// to print.
        /// </summary>
        private DataSet dsPatientDates = new DataSet();
        private NCheckedListBox nclstFlagTypes;
        private NStandardCombo nSTCSeverity;
        /// <summary>
        /// Parent form set by Display. Print, LabelPreparation and the help handler read its
        /// appObject, so they depend on Display having run first.
        /// </summary>
        private MainForm MainSdiForm;
        #endregion

        /// <summary>
        /// Only builds the controls. Data, preferences and combo contents are loaded later, when
        /// Display is called.
        /// </summary>
        public RandomDrugScreens()
        {
            InitializeComponent();         
        }

        /// <summary>
        /// Releases the designer component container, then lets the base form dispose of its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the DialogResult of the inherited Display. Callers go through this method
        /// because it sets the server, user and parent form that the rest of the form reads.
        /// </summary>
        public DialogResult Display(MainForm parent, int user_ID)
        {
            string MethodName = "Display";
            try
            {
                // Turns off the inherited filter option and hides the inactive-patient checkbox
                // before the form is shown.
                this.HasFilter = false;
                MainSdiForm = parent;
                chkInactive.Visible = false;
                Server = parent.Server;
                userID = user_ID;

                // getData builds the patient collections that base.Display receives, so it must
                // run before that call.
                this.getData();

                // A failure while reading preferences aborts Display before the dialog appears,
                // because every exception here is rethrown.
                this.RetrievePreferances();

                // The Randomize button works only for users who have add permission on navigator
                // item 95. The help button reads its link from the same menu item.
                this.btnOK.Enabled = parent.appObject.SecurityAccessCollection.HasAddPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.SecurityType.Screen, 95);

                return base.Display("Random Drug Screens", parent, patientSelection, selectedSelection);
            }
            catch (TortaraException nEx)
            {
                // TortaraException is rethrown with this method added to its call stack. Any
                // other exception is wrapped once here, so callers see a single exception type.
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }

        #region Helper methods used to initialize the Selection Screen
        /// <summary>
        /// Keeps the inherited grid setup unchanged. The override only adds this method to the call
        /// stack of any error.
        /// </summary>
        protected override void InitAvailableGrid()
        {
            string MethodName = "InitAvailableGrid";
            try
            {
                base.InitAvailableGrid();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }

        /// <summary>
        /// Reads the four filter combos, asks the patient service for matching patients and rebinds
        /// the available grid with the result. For example, a counselor value of 7 with no phase
        /// selected queries counselor 7 and phase 0.
        /// </summary>
        protected override void LoadAvailableGrid()
        {
            string MethodName = "LoadAvailableGrid()";
            try
            {
                int iCounselorId;
                int iPhaseId = 0;

                // Defaulting the drugScreenGroupId to always inlcude dosing (default Drug Screen Time [drug_screen_time_id]).
                int drugScreenGroupId = 157;

                // TryParse leaves 0 on a non-numeric value, so the service is then queried with
                // counselor 0. Phase is handled the same way below.
                int.TryParse(cboCounselor.SelectedValue.ToString(), out iCounselorId);
                if (cboPhase.SelectedValue != null)
                {
                    int.TryParse(cboPhase.SelectedValue.ToString(), out iPhaseId);
                }
                // A null group value keeps the default of 157. A non-numeric value becomes 0
                // instead, because a failed TryParse also writes 0 to its output.
                if (nStCDrugScreenGroup.SelectedValue != null)
                {
                    int.TryParse(nStCDrugScreenGroup.SelectedValue.ToString(), out drugScreenGroupId);
                }

                // Convert.ToString turns a null SelectedValue into an empty string instead of
                // throwing, so an unselected site is sent as an empty string.
                string site = Convert.ToString(cboSite.SelectedValue);

                // Task.Run keeps the service call off the UI thread, so that blocking on Result
                // cannot deadlock against the Windows Forms synchronization context. Any failure
                // arrives wrapped in an AggregateException and is caught by the general handler
                // below.
                this.AvailableCollection = Task.Run(() => PatientSelectionInfoServiceWrapper
                                                   .GetPatients(false, iCounselorId, iPhaseId, drugScreenGroupId, false, site)).Result;
                // The old binding is cleared before the new collection is bound.
                this.ClearAvailableGridBinding();
                this.BindAvailableGrid();
                // These titles are set again after every rebind, so both grids show the same
                // heading in their third column.
                this.grdAvailable.Columns[2].Title = "Patient Name";
                this.grdSelected.Columns[2].Title = "Patient Name";

            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }

        protected override void cboCounselor_TextChanged(object sender, System.EventArgs e)
        {
            string MethodName = "cboCounselor_TextChange";
            try
            {
                // An index of -1 means the combo was cleared, and no reload is done in that case.
                // Reloads during the initial binding are also skipped.
                if ((this.cboCounselor.SelectedIndex > -1) && (!this.mbLoading))
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                // Event handlers show errors instead of rethrowing, so a failed reload leaves the
                // form open.
                Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, ex));
            }
        }

        protected override void cboPhase_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string MethodName = "cboPhase_SelectedValueChanged";
            try
            {
                // Reloads only when a phase is selected and setup has finished. Clearing the combo
                // does not query the service again.
                if (this.cboPhase.SelectedIndex > -1 && !this.mbLoading)
                {
                    this.LoadAvailableGrid();
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, ex));
            }
        }

        protected override void cboSite_SelectedValueChanged(object sender, System.EventArgs e)
        {
            string MethodName = "cboSite_SelectedValueChanged";
            try
            {
                // Unlike the other filters, a site change reloads without an index check. Only the
                // loading flag guards it.
                if (!this.mbLoading)
                {
                    this.LoadAvailableGrid();
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, ex));
            }
        }



        /// <summary>
        /// Binds every filter and detail control and applies the defaults. Handlers are attached in
        /// an order that keeps setup from reloading the grid.
        /// </summary>
        protected override void LoadListsAndCombos()
        {
            string MethodName = "LoadListsAndCombos()";
            try
            {
                // While this flag is set, the combo handlers skip LoadAvailableGrid. Without it,
                // each binding and default selection below would query the service again.
                this.mbLoading = true;

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboPhase, 30, false, true);
                // The handler is attached after BindComboBox, so binding the phase list cannot
                // itself trigger a reload.
                this.cboPhase.SelectedValueChanged += new System.EventHandler(this.cboPhase_SelectedValueChanged);

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboCounselor, 68, false, true);
                // The group list is bound before its handler is attached below, so binding it
                // cannot trigger a reload.
                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.nStCDrugScreenGroup, 92, false, true);

                this.cboSite.DisplayMember = "Name";
                this.cboSite.ValueMember = "ID";
                this.cboSite.DataSource = this.parentForm.appObject.SiteList.AllHomeSitesAfterSecurity;
                // The first site is selected before the site handler is attached, so this default
                // does not fire a reload. LoadAvailableGrid relies on a site being selected.
                this.cboSite.SelectedIndex = 0;
                this.cboSite.SelectedValueChanged += new System.EventHandler(this.cboSite_SelectedValueChanged);
                // This handler is attached before the default group is chosen. Because mbLoading
                // is still true, that choice does not reload the grid.
                this.nStCDrugScreenGroup.SelectedValueChanged += new EventHandler(this.nStCDrugScreenGroup_SelectedValueChanged);

                //Select Dosing (drug_screen_time_id = 1) by default
                this.nStCDrugScreenGroup.SelectedItem = 1;
                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.nSTCSeverity, 48);

                this.ctCodeTables.BindListControl(new DataView(), this.nclstFlagTypes, 15);
                // The flag defaults below come from the fields filled by RetrievePreferances,
                // which Display runs before base.Display. If that order changes, these controls
                // show unset values.
                this.nclstFlagTypes.SelectedIndicesList = reminder_type_ids;

                this.nSTCSeverity.SelectedValue = reminder_severity_id;
                this.nNTBExpiresIn.Text = number_of_days_for_reminder_expiry.ToString();

                // The number of flags always starts at 1. Unlike the other settings, it is not
                // taken from preferences.
                this.nNUDNumberFlags.Value = 1;
                // The note box starts with the preference note, and the user can edit it before
                // randomizing.
                this.nSTBFlagNote.Text = flagNotes;

                DateTime tommorrow = Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(Server)).AddDays(1);

                // Both dates start empty. Because the calendars are Required, the user must pick
                // both before validateDetails lets Randomize run.
                this.dteStartDate.BindableValue = System.DBNull.Value;
                this.dteEndDate.BindableValue = System.DBNull.Value;
                // The flag is cleared only after every default is in place. From here on, each
                // filter change reloads the available grid.
                this.mbLoading = false;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }

        /// <summary>
        /// Attached in LoadListsAndCombos. It reloads when a drug screen group is picked, but not
        /// while loading or when the combo is cleared.
        /// </summary>
        void nStCDrugScreenGroup_SelectedValueChanged(object sender, EventArgs e)
        {
            string MethodName = "nStCDrugScreenGroup_SelectedValueChanged";
            try
            {
                if ((this.nStCDrugScreenGroup.SelectedIndex > -1) && (!this.mbLoading))
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, ex));
            }
        }

        #endregion

        /// <summary>
        /// Fetches the starting available list from the patient service, filtered by the site
        /// currently in cboSite, with the other numeric arguments passed as 0. It replaces both
        /// collections, so a second call discards any earlier selection.
        /// </summary>
        private void getData()
        {
            string MethodName = "getData";
            try
            {
                string site = Convert.ToString(cboSite.SelectedValue);
                patientSelection = Task.Run(() => PatientSelectionInfoServiceWrapper
                                                  .GetNoDoseInfoPatients(false, 0, 0, site, 0)).Result;
                selectedSelection = new PatientSelections();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }


        /// <summary>
        /// Loads the flag defaults from one stored-procedure call into the four preference fields,
        /// blocking until the result arrives.
        /// </summary>
        private void RetrievePreferances()
        {
            string MethodName = "RetrievePreferances";
            try
            {
                DataSet ds = new DataSet();

                ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("meth_retrieve_sched_event_object_type_p",
                                                                           false, 2)).Result;

                // The preference row is read by column position (36, 37, 38, 53). A change to the
                // column order of the procedure's result silently loads the wrong values. Any row
                // or table missing from the result throws here.
                reminder_type_ids = ds.Tables[0].Rows[0][37].ToString();
                reminder_severity_id = Convert.ToInt32(ds.Tables[0].Rows[0][36]);
                number_of_days_for_reminder_expiry = Convert.ToInt32(ds.Tables[0].Rows[0][38]);
                flagNotes = ds.Tables[0].Rows[0][53].ToString();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }

        #region InitializeComponent Method
        // **************************************************
        // Generated by designer
        // **************************************************
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RandomDrugScreens));
			this.nGBRandomDrugScreen = new NGroupBox();
            this.nclstFlagTypes = new NCheckedListBox();
            this.nSTCSeverity = new NStandardCombo();
			this.nlbSeverity = new NLabel();
			this.nlblType = new NLabel();
			this.nNUDNumberFlags = new NNumericUpDown();
			this.nlblNumFlags = new NLabel();
			this.nSTBFlagNote = new NSimpleTextBox();
			this.nLblFlagNote = new NLabel();
			this.nLabel1 = new NLabel();
			this.nNTBExpiresIn = new NNumericTextBox();
			this.nlblExpiresIn = new NLabel();
			this.dteEndDate = new NJanusCalendar();
			this.nlblEndDate = new NLabel();
			this.dteStartDate = new NJanusCalendar();
			this.nlblStartDate = new NLabel();
            this.nLabel6 = new NLabel();
            this.nStCDrugScreenGroup = new NStandardCombo();
            this.lblRequired = new NLabel();
            this.grpSearch.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            this.pnlDetail.SuspendLayout();
            this.nGBRandomDrugScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nNUDNumberFlags)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.nLabel6);
            this.grpSearch.Controls.Add(this.nStCDrugScreenGroup);
            this.grpSearch.Size = new System.Drawing.Size(675, 60);
            this.grpSearch.Controls.SetChildIndex(this.txtPatientName, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboSite, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblSite, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboPhase, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblCounselor, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblPhase, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboCounselor, 0);
            this.grpSearch.Controls.SetChildIndex(this.nStCDrugScreenGroup, 0);
            this.grpSearch.Controls.SetChildIndex(this.nLabel6, 0);
            // 
            // lblPhase
            // 
            this.lblPhase.Location = new System.Drawing.Point(392, 15);
            this.lblPhase.Size = new System.Drawing.Size(102, 13);
            this.lblPhase.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCounselor
            // 
            this.lblCounselor.Location = new System.Drawing.Point(10, 15);
            this.lblCounselor.Size = new System.Drawing.Size(102, 14);
            this.lblCounselor.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cboCounselor
            // 
            this.cboCounselor.Location = new System.Drawing.Point(115, 12);
            this.cboCounselor.Size = new System.Drawing.Size(167, 21);
            this.cboCounselor.TabIndex = 0;
            // 
            // cboPhase
            // 
            this.cboPhase.Location = new System.Drawing.Point(500, 12);
            this.cboPhase.Size = new System.Drawing.Size(167, 21);
            this.cboPhase.TabIndex = 1;
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.Location = new System.Drawing.Point(179, 7);
            this.chkIncludeInactive.Visible = false;
            // 
            // lblSite
            // 
            this.lblSite.Location = new System.Drawing.Point(392, 35);
            this.lblSite.Size = new System.Drawing.Size(102, 13);
            this.lblSite.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cboSite
            // 
            this.cboSite.Location = new System.Drawing.Point(500, 35);
            this.cboSite.Size = new System.Drawing.Size(167, 21);
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Location = new System.Drawing.Point(0, -1);
            this.pnlTop.Size = new System.Drawing.Size(683, 76);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Location = new System.Drawing.Point(0, 472);
            this.pnlBottom.Size = new System.Drawing.Size(692, 32);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.Controls.SetChildIndex(this.lblRequired, 0);
            this.pnlBottom.Controls.SetChildIndex(this.chkIncludeInactive, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnOK, 0);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Location = new System.Drawing.Point(0, 65);
            this.pnlMiddle.Size = new System.Drawing.Size(692, 220);
            this.pnlMiddle.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.Text = "&Randomize";
            // 
            // btnCancel
            // 
            this.btnCancel.Text = "&Close";
            // 
            // grpGrid
            // 
            this.grpGrid.Size = new System.Drawing.Size(673, 209);
            // 
            // grdSelected
            // 
            this.grdSelected.FixedColumnSplitter.Visible = false;
            this.grdSelected.Location = new System.Drawing.Point(393, 26);
            this.grdSelected.RowSelectorPane.Visible = false;
            this.grdSelected.TabIndex = 0;
            // 
            // grdAvailable
            // 
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            this.grdAvailable.Location = new System.Drawing.Point(8, 26);
            this.grdAvailable.RowSelectorPane.Visible = false;
            this.grdAvailable.TabIndex = 0;
            // 
            // lblSelected
            // 
            this.lblSelected.Location = new System.Drawing.Point(390, 10);
            this.lblSelected.Size = new System.Drawing.Size(275, 16);
            // 
            // lblAvailable
            // 
            this.lblAvailable.Location = new System.Drawing.Point(8, 10);
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.nGBRandomDrugScreen);
            this.pnlDetail.Location = new System.Drawing.Point(0, 285);
            this.pnlDetail.Size = new System.Drawing.Size(692, 187);
            this.pnlDetail.TabIndex = 3;
            // 
            // nGBRandomDrugScreen
            // 
            this.nGBRandomDrugScreen.AssociatedLabel = null;
            this.nGBRandomDrugScreen.CanGrowHorizontally = false;
            this.nGBRandomDrugScreen.CanGrowVertically = false;
            this.nGBRandomDrugScreen.Controls.Add(this.nclstFlagTypes);
            this.nGBRandomDrugScreen.Controls.Add(this.nSTCSeverity);
            this.nGBRandomDrugScreen.Controls.Add(this.nlblType);
            this.nGBRandomDrugScreen.Controls.Add(this.nlbSeverity);
            this.nGBRandomDrugScreen.Controls.Add(this.nNUDNumberFlags);
            this.nGBRandomDrugScreen.Controls.Add(this.nlblNumFlags);
            this.nGBRandomDrugScreen.Controls.Add(this.nSTBFlagNote);
            this.nGBRandomDrugScreen.Controls.Add(this.nLblFlagNote);
            this.nGBRandomDrugScreen.Controls.Add(this.nLabel1);
            this.nGBRandomDrugScreen.Controls.Add(this.nNTBExpiresIn);
            this.nGBRandomDrugScreen.Controls.Add(this.nlblExpiresIn);
            this.nGBRandomDrugScreen.Controls.Add(this.dteEndDate);
            this.nGBRandomDrugScreen.Controls.Add(this.dteStartDate);
            this.nGBRandomDrugScreen.Controls.Add(this.nlblEndDate);
            this.nGBRandomDrugScreen.Controls.Add(this.nlblStartDate);
            this.nGBRandomDrugScreen.FixedHeight = 0;
            this.nGBRandomDrugScreen.FixedWidth = 0;
            this.nGBRandomDrugScreen.HeightFactor = 1;
            this.nGBRandomDrugScreen.Location = new System.Drawing.Point(8, 6);
            this.nGBRandomDrugScreen.Name = "nGBRandomDrugScreen";
            this.nGBRandomDrugScreen.Required = false;
            this.nGBRandomDrugScreen.Size = new System.Drawing.Size(675, 169);
            this.nGBRandomDrugScreen.TabIndex = 0;
            this.nGBRandomDrugScreen.TabStop = false;
            this.nGBRandomDrugScreen.Text = "Random Drug Screen Settings";
            this.nGBRandomDrugScreen.WidthFactor = 1;
            // 
            // nclstFlagTypes
            // 
            this.nclstFlagTypes.AssociatedLabel = null;
            this.nclstFlagTypes.CheckOnClick = true;
            this.nclstFlagTypes.ColumnWidth = 82;
            this.nclstFlagTypes.Delimiter = ";";
            this.nclstFlagTypes.FormattingEnabled = true;
            this.nclstFlagTypes.IsDirty = false;
            this.nclstFlagTypes.Location = new System.Drawing.Point(450, 63);
            this.nclstFlagTypes.Margin = new System.Windows.Forms.Padding(2);
            this.nclstFlagTypes.MultiColumn = true;
            this.nclstFlagTypes.Name = "nclstFlagTypes";
            this.nclstFlagTypes.Required = true;
            this.nclstFlagTypes.SelectedIndicesList = "";
            this.nclstFlagTypes.Size = new System.Drawing.Size(217, 49);
            this.nclstFlagTypes.TabIndex = 6;
            // 
            // nSTCSeverity
            // 
            this.nSTCSeverity.AssociatedLabel = this.nlbSeverity;
            this.nSTCSeverity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.nSTCSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nSTCSeverity.FormattingEnabled = true;
            this.nSTCSeverity.IsDirty = false;
            this.nSTCSeverity.Location = new System.Drawing.Point(450, 38);
            this.nSTCSeverity.Name = "nSTCSeverity";
            this.nSTCSeverity.Required = true;
            this.nSTCSeverity.Size = new System.Drawing.Size(148, 21);
            this.nSTCSeverity.TabIndex = 3;
            // 
            // nlbSeverity
            // 
            this.nlbSeverity.AssociatedLabel = null;
            this.nlbSeverity.AutoSize = true;
            this.nlbSeverity.IsDataLabel = false;
            this.nlbSeverity.Location = new System.Drawing.Point(305, 40);
            this.nlbSeverity.Name = "nlbSeverity";
            this.nlbSeverity.Required = false;
            this.nlbSeverity.Size = new System.Drawing.Size(131, 13);
            this.nlbSeverity.TabIndex = 11;
            this.nlbSeverity.Text = "Severity of flag generated:";
            // 
            // nlblType
            // 
            this.nlblType.AssociatedLabel = null;
            this.nlblType.AutoSize = true;
            this.nlblType.IsDataLabel = false;
            this.nlblType.Location = new System.Drawing.Point(305, 65);
            this.nlblType.Name = "nlblType";
            this.nlblType.Required = false;
            this.nlblType.Size = new System.Drawing.Size(123, 13);
            this.nlblType.TabIndex = 12;
            this.nlblType.Text = "Type of flag to generate:";
            // 
            // nNUDNumberFlags
            // 
            this.nNUDNumberFlags.AssociatedLabel = this.nlblNumFlags;
            this.nNUDNumberFlags.IsDirty = false;
            this.nNUDNumberFlags.Location = new System.Drawing.Point(450, 12);
            this.nNUDNumberFlags.Name = "nNUDNumberFlags";
            this.nNUDNumberFlags.Required = false;
            this.nNUDNumberFlags.Size = new System.Drawing.Size(39, 20);
            this.nNUDNumberFlags.TabIndex = 1;
            // 
            // nlblNumFlags
            // 
            this.nlblNumFlags.AssociatedLabel = null;
            this.nlblNumFlags.AutoSize = true;
            this.nlblNumFlags.IsDataLabel = false;
            this.nlblNumFlags.Location = new System.Drawing.Point(305, 15);
            this.nlblNumFlags.Name = "nlblNumFlags";
            this.nlblNumFlags.Required = false;
            this.nlblNumFlags.Size = new System.Drawing.Size(141, 13);
            this.nlblNumFlags.TabIndex = 9;
            this.nlblNumFlags.Text = "Number of flags to generate:";
            // 
            // nSTBFlagNote
            // 
            this.nSTBFlagNote.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nSTBFlagNote.AssociatedLabel = this.nLblFlagNote;
            this.nSTBFlagNote.HiddenText = "";
            this.nSTBFlagNote.IsDirty = false;
            this.nSTBFlagNote.Location = new System.Drawing.Point(171, 117);
            this.nSTBFlagNote.Multiline = true;
            this.nSTBFlagNote.Name = "nSTBFlagNote";
            this.nSTBFlagNote.Required = true;
            this.nSTBFlagNote.ShowCutCopyPasteContextMenu = false;
            this.nSTBFlagNote.Size = new System.Drawing.Size(496, 40);
            this.nSTBFlagNote.TabIndex = 7;
            this.nSTBFlagNote.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.SpellCheckSpace;
            this.nSTBFlagNote.UnderlineYOffset = 0;
            // 
            // nLblFlagNote
            // 
            this.nLblFlagNote.AssociatedLabel = null;
            this.nLblFlagNote.IsDataLabel = false;
            this.nLblFlagNote.Location = new System.Drawing.Point(21, 120);
            this.nLblFlagNote.Name = "nLblFlagNote";
            this.nLblFlagNote.Required = false;
            this.nLblFlagNote.Size = new System.Drawing.Size(144, 13);
            this.nLblFlagNote.TabIndex = 7;
            this.nLblFlagNote.Text = "Flag Note To Patient(s):";
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(201, 80);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(29, 13);
            this.nLabel1.TabIndex = 5;
            this.nLabel1.Text = "days";
            // 
            // nNTBExpiresIn
            // 
            this.nNTBExpiresIn.AllowNegative = false;
            this.nNTBExpiresIn.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.nNTBExpiresIn.AssociatedLabel = this.nlblExpiresIn;
            this.nNTBExpiresIn.ForceDecimals = false;
            this.nNTBExpiresIn.HiddenText = "";
            this.nNTBExpiresIn.IsDirty = false;
            this.nNTBExpiresIn.Location = new System.Drawing.Point(171, 78);
            this.nNTBExpiresIn.MaxValue = 2147483647D;
            this.nNTBExpiresIn.MinValue = 0D;
            this.nNTBExpiresIn.Name = "nNTBExpiresIn";
            this.nNTBExpiresIn.NumberOfDecimalDigits = 2;
            this.nNTBExpiresIn.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Int32;
            this.nNTBExpiresIn.Required = false;
            this.nNTBExpiresIn.ShowCutCopyPasteContextMenu = false;
            this.nNTBExpiresIn.Size = new System.Drawing.Size(30, 19);
            this.nNTBExpiresIn.TabIndex = 4;
            this.nNTBExpiresIn.UnderlineYOffset = 0;
            // 
            // nlblExpiresIn
            // 
            this.nlblExpiresIn.AssociatedLabel = null;
            this.nlblExpiresIn.IsDataLabel = false;
            this.nlblExpiresIn.Location = new System.Drawing.Point(21, 80);
            this.nlblExpiresIn.Name = "nlblExpiresIn";
            this.nlblExpiresIn.Required = false;
            this.nlblExpiresIn.Size = new System.Drawing.Size(144, 13);
            this.nlblExpiresIn.TabIndex = 4;
            this.nlblExpiresIn.Text = "Drug Screen Expires In:";
            // 
            // dteEndDate
            // 
            this.dteEndDate.AssociatedLabel = this.nlblEndDate;
            this.dteEndDate.BindableValue = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEndDate.DropDownCalendar.Name = "";
            this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEndDate.DropDownCalendar.TabIndex = 0;
            this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
            this.dteEndDate.IsDirty = false;
            this.dteEndDate.Location = new System.Drawing.Point(171, 43);
            this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEndDate.Name = "dteEndDate";
            this.dteEndDate.Nullable = true;
            this.dteEndDate.Required = true;
            this.dteEndDate.Size = new System.Drawing.Size(90, 20);
            this.dteEndDate.TabIndex = 2;
            this.dteEndDate.Value = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            // 
            // nlblEndDate
            // 
            this.nlblEndDate.AssociatedLabel = null;
            this.nlblEndDate.IsDataLabel = false;
            this.nlblEndDate.Location = new System.Drawing.Point(21, 46);
            this.nlblEndDate.Name = "nlblEndDate";
            this.nlblEndDate.Required = false;
            this.nlblEndDate.Size = new System.Drawing.Size(144, 13);
            this.nlblEndDate.TabIndex = 1;
            this.nlblEndDate.Text = "Drug Screen End Date:";
            // 
            // dteStartDate
            // 
            this.dteStartDate.AssociatedLabel = this.nlblStartDate;
            this.dteStartDate.BindableValue = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteStartDate.DropDownCalendar.Name = "";
            this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteStartDate.DropDownCalendar.TabIndex = 0;
            this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDownCalendar;
            this.dteStartDate.IsDirty = false;
            this.dteStartDate.Location = new System.Drawing.Point(171, 15);
            this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteStartDate.Name = "dteStartDate";
            this.dteStartDate.Nullable = true;
            this.dteStartDate.Required = true;
            this.dteStartDate.Size = new System.Drawing.Size(90, 20);
            this.dteStartDate.TabIndex = 0;
            this.dteStartDate.Value = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            // 
            // nlblStartDate
            // 
            this.nlblStartDate.AssociatedLabel = null;
            this.nlblStartDate.IsDataLabel = false;
            this.nlblStartDate.Location = new System.Drawing.Point(21, 19);
            this.nlblStartDate.Name = "nlblStartDate";
            this.nlblStartDate.Required = false;
            this.nlblStartDate.Size = new System.Drawing.Size(144, 13);
            this.nlblStartDate.TabIndex = 0;
            this.nlblStartDate.Text = "Drug Screen Start Date:";
            // 
            // nLabel6
            // 
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.AutoSize = true;
            this.nLabel6.IsDataLabel = false;
            this.nLabel6.Location = new System.Drawing.Point(10, 38);
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            this.nLabel6.Size = new System.Drawing.Size(102, 13);
            this.nLabel6.TabIndex = 6;
            this.nLabel6.Text = "Drug Screen Group:";
            // 
            // nStCDrugScreenGroup
            // 
            this.nStCDrugScreenGroup.AssociatedLabel = null;
            this.nStCDrugScreenGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.nStCDrugScreenGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nStCDrugScreenGroup.FormattingEnabled = true;
            this.nStCDrugScreenGroup.IsDirty = false;
            this.nStCDrugScreenGroup.Location = new System.Drawing.Point(115, 35);
            this.nStCDrugScreenGroup.Name = "nStCDrugScreenGroup";
            this.nStCDrugScreenGroup.Required = false;
            this.nStCDrugScreenGroup.Size = new System.Drawing.Size(167, 21);
            this.nStCDrugScreenGroup.TabIndex = 2;
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Red;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(7, 8);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(82, 13);
            this.lblRequired.TabIndex = 14;
            this.lblRequired.Text = "*.Required Field";
            this.lblRequired.Visible = false;
            // 
            // RandomDrugScreens
            // 
            this.ClientSize = new System.Drawing.Size(692, 504);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = CLASS_NAME;
            this.Text = "Random Drug Screens";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.RandomDrugScreens_HelpButtonClicked);
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            this.pnlDetail.ResumeLayout(false);
            this.nGBRandomDrugScreen.ResumeLayout(false);
            this.nGBRandomDrugScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nNUDNumberFlags)).EndInit();
            this.ResumeLayout(false);

		}
        #endregion

        #region btnOk Clicked
        /// <summary>
        /// Runs validation, then randomizes the selected patients, offers label printing and
        /// closes. When validation fails, nothing is sent and the form stays open.
        /// </summary>
        protected override void btnOK_Click(object sender, System.EventArgs e)
        {
            string MethodName = "btnOK_Click";
            try
            {
                if (this.validateDetails())
                {

                    // Randomize is called only with at least one selected patient, so the id list
                    // it builds is never empty.
                    if (this.selectedCollection.Count > 0)
                    {
                        this.Randomize();
                        // Labels are offered only after Randomize, because Print reads the set
                        // that Randomize stores in dsPatientDates.
                        if (MessageBox.Show("Would you like to print drug screen labels at this time?","Drug screen labels?",MessageBoxButtons.YesNo) == DialogResult.Yes)
                            this.PrintLabels();
                        // The form closes whether or not labels were printed. If Randomize or
                        // printing throws, it stays open and the error is shown.
                        this.Close();
                    }
                    else
                    {
                        // An empty selection only shows this message. The form stays open so the
                        // user can pick patients and try again.
                        MessageBox.Show("You must pick at least one patient", "Please select a patient");
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, MethodName, ex));
            }
        }

        /// <summary>
        /// Returns true only when no required detail control is empty and the end date is not
        /// before the start date. For example, a start of 10 March and an end of 9 March shows the
        /// dates message and returns false. Both dates on 10 March return true.
        /// </summary>
        private bool validateDetails()
        {
            string MethodName = "ValidateDetails()";
            try
            {
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetail, Color.Empty);
                // ResetLabel reports whether any Required control in pnlDetail is empty, and
                // colors its label. RestoreLabels first clears the colors left by an earlier
                // attempt.
                requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this.pnlDetail, Color.Firebrick);

				// The date comparison runs only after the required check passed, so both calendars
				// hold dates when they are converted.
				if(!requiredFieldIsNull)
				{
                    // Equal start and end dates pass. Only an end date earlier than the start date
                    // is rejected.
                    if(Convert.ToDateTime(dteEndDate.BindableValue) < Convert.ToDateTime(dteStartDate.BindableValue))
					{
						MessageBox.Show("Start date must be before end date","Dates out of order");
						requiredFieldIsNull = true;
					}
				}

                // The required-field notice also shows when the dates are out of order, because
                // that case reuses the same flag.
                this.lblRequired.Visible = requiredFieldIsNull;
                return (!requiredFieldIsNull);
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }

        /// <summary>
        /// Sends the selected patient keys and the detail settings to the randomize procedure in
        /// one blocking call. If the call throws, dsPatientDates keeps its previous contents.
        /// Otherwise the returned set replaces it, even when it has no rows.
        /// </summary>
        private void Randomize()
        {
            string MethodName = "Randomize";
            try
            {
                // The wait cursor stays until the finally block below restores it.
                this.Cursor = Cursors.WaitCursor;

                string patient_id_list = "";

                // Builds a comma-separated key list with no trailing comma. For example, keys 12,
                // 34 and 56 give "12,34,56". An empty selection gives "", but btnOK_Click never
                // calls this method with an empty selection.
                for (int i = 0; i < this.selectedCollection.Count; i++)
                {
                    if (i == 0)
                    {
                        patient_id_list = this.selectedCollection[i].Key.ToString();
                    }
                    else
                    {
                        patient_id_list = patient_id_list + ',' + this.selectedCollection[i].Key.ToString();
                    }
                }

                // The dates are sent as short-date strings in the current culture, so the server
                // must parse the same format. The casts assume validateDetails has already
                // rejected empty dates.
                string startDate = ((DateTime)this.dteStartDate.BindableValue).ToShortDateString();
                string endDate = ((DateTime)this.dteEndDate.BindableValue).ToShortDateString();
                // The number of flags is passed as the up-down's decimal value. The expiry is
                // passed as the box's text, without being parsed to a number.
                decimal numberOfFlags = nNUDNumberFlags.Value;
                string flagNote = this.nSTBFlagNote.Text;
                string flagTypes = nclstFlagTypes.SelectedIndicesList;
                int severity = Convert.ToInt32(nSTCSeverity.SelectedValue);
                string expiresIn = this.nNTBExpiresIn.Text;
                // The returned set is kept for Print. Each row of its first table becomes one
                // label.
                dsPatientDates = Task.Run(() => RemoteDataAccessServiceWrapper
                                     .GetData("randomize_drug_screens_p",false, patient_id_list, startDate, endDate, numberOfFlags,
                                               flagNote, flagTypes, severity, expiresIn, userID)).Result;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }     
			finally
			{
				// The cursor is restored even if the service call throws.
				this.Cursor = Cursors.Default;
			}
        }

        /// <summary>
        /// Wraps Print so that a failure records both method names on the call stack.
        /// </summary>
        private void PrintLabels()
        {
            string MethodName = "PrintLabels";
            try
            {
                this.Print();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }

        /// <summary>
        /// Prints one label for each row of the first table in dsPatientDates, using the label
        /// printer settings retrieved for the server. It is public and depends only on state set by
        /// Display and Randomize, so it can run apart from btnOK_Click.
        /// </summary>
        public void Print()
        {
            string MethodName = "Print";
            try
            {
                LabelPrinter printerPreferences = new LabelPrinter(this.Server);
                LabelPreparation labelPrep = new LabelPreparation(this.MainSdiForm);
                // Fills printerPreferences with the stored settings for this label option before
                // any label prints. The same option is passed to every PrintLabels call below.
                printerPreferences.Retrieve(MethEnumerators.LabelOptions.enuUALabels, printerPreferences);
                // If nothing was scheduled, whether there is no table or no rows, nothing prints
                // and no error is raised.
                if (this.dsPatientDates.Tables.Count > 0)
                    if (this.dsPatientDates.Tables[0].Rows.Count > 0)
                    {
                        // Each call passes the same user, site, machine and preference values.
                        // Only the row's two columns change from one iteration to the next.
                        foreach (DataRow row in this.dsPatientDates.Tables[0].Rows)
                        {
                            // Each returned row yields one label. Column 1 is passed as text in
                            // two argument positions, and column 0 is converted to an int. Both
                            // are read by position, so the procedure's column order must stay
                            // fixed.
                            labelPrep.PrintLabels(printerPreferences,
                                1,
                                MethEnumerators.LabelOptions.enuUALabels,
                                MethEnumerators.LabelSelection.enuIndividual,
                                this.MainSdiForm.appObject.UserID,
                                Tortara.Framework.Common.Forms.CommonMethods.GetUserSiteID(this.MainSdiForm.appObject),
                                this.MainSdiForm.appObject.MachineName,
                                "Dosing",
                                row[1].ToString(),
                                row[1].ToString(),
                                false,
                                1,
                                0,
                                0,
                                Convert.ToInt32(row[0]),
                                0,
                                0,
                                this.MainSdiForm.appObject.Preferences.GetPreference("DrugScreenLabelMsg"),
                                this.MainSdiForm.appObject.Preferences.GetPreference("DrugScreenLabelMsg"),
                                false,
                                null,
                                true,
                                "",
                                "",
                                false,
                                this.MainSdiForm.appObject.Preferences.GetBoolPreference("PrintDispenseDateLabel"),
                                true,
                                "");

                        }
                    }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, MethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, MethodName, ex);
            }
        }
		#endregion

		/// <summary>
		/// Opens the help popup for this screen. Like the other event handlers, it shows errors
		/// instead of rethrowing them.
		/// </summary>
		private void RandomDrugScreens_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			string MethodName = "RandomDrugScreens_HelpButtonClicked";
			try
			{
				this.MainSdiForm.ShowHelpPopUpDialog("Help For Random Drug Screens", this.MainSdiForm.appObject.MenuItemCollection[95].PartialHelpURL.ToString());
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, MethodName);
				Error.Show(nEx);
			}
			catch (SqlException sqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, MethodName, sqlEx));
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, MethodName, ex));
			}
		}

    }
}

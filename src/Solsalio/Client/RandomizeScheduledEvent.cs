/*
 * Runs a dialog where the user filters patients by counselor, phase, site, site group and drug
 * screen group, moves them into a selected grid, and sets the rules for randomly generated
 * scheduled events. Display stores the parent form and server, loads the default event texts and
 * an initial patient list, reads the reminder preferences, and then hands control to the base
 * dialog. While mbLoading is false, each filter handler requeries the available grid through
 * LoadAvailableGrid. The OK button runs validateDetails, passes the settings to EventRandomizer,
 * shows its results and then resets the form. Every method either pushes its frame onto a
 * TortaraException and rethrows it, or shows the error when it runs as an event handler.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client.Pump;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientSelection;
using Tortara.Framework.WebAPI.Shared;
using PureComponents.NicePanel.fw11;
using App = Tortara.Framework.Common.Forms.App;
#endregion


namespace Solsalio.Client
{
    /// <summary>
    /// Extends the shared patient-selection dialog. It overrides the grid load and filter handlers,
    /// and adds the panel of randomization settings below the two grids.
    /// </summary>
    public class RandomizeScheduledEvent : PatientSelection
    {
        #region Class Level Properties & Methods
        /// <summary>
        /// This tag is pushed with the method name into every TortaraException raised or wrapped by
        /// this class, so errors from this dialog carry this label.
        /// </summary>
        private const string CLASS_NAME = "RandomCallBacks";
        private NGroupBox nGBDetails;
        private NLabel nlblEndDate;
        private NLabel nlblStartDate;
        private NJanusCalendar dteEndDate;
        private NJanusCalendar dteStartDate;
        private NLabel nLabel6;
        private NStandardCombo cboClinicGroup;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The available patients from getData. They are passed to base.Display together with the
        /// empty selection below.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.PatientSelections patientSelection;
        /// <summary>
        /// Starts as a new, empty collection, so no patients are preselected when the dialog opens.
        /// </summary>
        private Tortara.Framework.WebAPI.Shared.PatientSelections selectedSelection;

        private DataSet dsPatientDates = new DataSet();
        /// <summary>
        /// Empty until Display copies it from the parent form. LoadListsAndCombos passes it to
        /// GetSystemDate.
        /// </summary>
        string Server = "";
        
        string reminder_type_ids;
        /// <summary>
        /// Holds the preferred severity read by RetrievePreferences. LoadListsAndCombos selects it
        /// in nSTCSeverity as the default.
        /// </summary>
        int reminder_severity_id;
        int number_of_days_for_reminder_expiry;
        string flagNotes;
        int userID;
        /// <summary>
        /// Maps sched_event_object_id to its default comment text. getDefaultEventText fills it and
        /// cboEventType_SelectedIndexChanged reads it.
        /// </summary>
        Dictionary<int, string> DefaultEventText = new Dictionary<int, string>();
        private NLabel lblRequired;
        bool requiredFieldIsNull = false;
        /// <summary>
        /// Display assigns this field and MainSDIForm to the same parent. RetrievePreferences and
        /// BeginRandomization read this one.
        /// </summary>
        MainForm MainSdiForm;
        /// <summary>
        /// The minimum spacing in patient-days between events. It is enabled only while more than
        /// one event is requested.
        /// </summary>
        private NNumericUpDown nNUDDaysSince;
        private NLabel nlblSinceLastEvent;
        /// <summary>
        /// Hidden by InitializeComponent together with its label. Its value is still passed to
        /// EventRandomizer, and ClearFields sets it to 1.
        /// </summary>
        private NNumericUpDown nNUDDaysInto;
        private NLabel nlblMinIntoPeriod;
        private NLabel nlblEventType;
        private NStandardCombo cboEventType;
        private MainForm MainSDIForm;
        private NGroupBox nGroupBox1;
        /// <summary>
        /// Each weekday box is enabled only when the matching clinic-open preference is true. The
        /// user can therefore check only open days, and BeginRandomization sends just the checked
        /// ones.
        /// </summary>
        private NCheckBox chkSaturday;
        private NCheckBox chkFriday;
        private NCheckBox chkThursday;
        private NCheckBox chkWednsday;
        private NCheckBox chkTuesday;
        private NCheckBox chkMonday;
        private NCheckBox chkSunday;
        private NGroupBox nGroupBox2;
        /// <summary>
        /// Neither radio button is checked at start or after ClearFields, so validateDetails makes
        /// the user pick one.
        /// </summary>
        private NRadioButton rdoForDayNotInClinic;
        private NRadioButton rdoForDayInClinic;
        /// <summary>
        /// Has a minimum and starting value of 1. Its ValueChanged handler turns nNUDDaysSince on
        /// or off.
        /// </summary>
        private NNumericUpDown nudNumberOfEvents;
        private NLabel lblNumEvents;
        private NGroupBox nGroupBox3;
        private NStandardCombo nSTCSeverity;
        private NLabel nlbSeverity;
        /// <summary>
        /// Filled from code table 15. Its SelectedIndicesList is a ";"-delimited string that goes
        /// to EventRandomizer, and an empty string fails validation.
        /// </summary>
        private NCheckedListBox nclstFlagTypes;
        private NLabel nlblType;
        /// <summary>
        /// Prefilled from DefaultEventText each time the event type changes. Validation requires it
        /// to be non-empty.
        /// </summary>
        private NSimpleTextBox nSTBFlagNote;
        private NLabel nLblFlagNote;
        /// <summary>
        /// Bound in LoadListsAndCombos. Its selected value becomes the drug screen group filter in
        /// LoadAvailableGrid.
        /// </summary>
        private NStandardCombo cboDSGroup;
        private NLabel lblDSGroup;
        /// <summary>
        /// Builds the controls only. No data is loaded until Display is called.
        /// </summary>
        public RandomizeScheduledEvent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Entry point for the dialog. MainSdiForm and Server must be set before getData and
        /// RetrievePreferences, because both depend on them. Randomizing requires add permission,
        /// and nNUDDaysSince starts disabled because the event count starts at 1.
        /// </summary>
        public DialogResult Display(MainForm parent, int user_ID)
        {
            HasFilter = false;
            string methodName = "Display";
            try
            {
                MainSDIForm = parent;
                MainSdiForm = parent;
                // The inactive-patient option is hidden, so the user cannot change that part of
                // the patient query.
                chkInactive.Visible = false;
                Server = parent.Server;
                userID = user_ID;
                // Because getDefaultEventText adds to a field dictionary, calling Display a second
                // time on the same instance would fail here on duplicate keys.
                this.getData();
                this.RetrievePreferences();
                // The OK button is enabled only for users holding this add permission.
                btnOK.Enabled = ((App)parent.appObject).SecurityAccessCollection.HasAddPermission(1, 226);
                nNUDDaysSince.Enabled = false;
                // The user's dialog result from the base dialog is returned as is. Randomizing
                // itself happens inside btnOK_Click while the dialog is open.
                return base.Display("Random Events", parent, this.patientSelection, this.selectedSelection);
            }
            catch (TortaraException ee)
            {
                // A framework exception gets this frame pushed onto its call stack and is
                // rethrown. Any other exception is wrapped in a TortaraException tagged with
                // this class and method, so the caller receives one exception type.
                ee.CallStack.Push(CLASS_NAME, methodName);
                // Rethrows the same exception object after the push, so callers see the chain of
                // class and method names in its CallStack.
                throw ee;
            }
            catch (SqlException ee)
            {
                // A SQL error is wrapped exactly like any other exception. The separate catch only
                // makes that case explicit.
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
        }
        /// <summary>
        /// Delegates to the base grid setup and only adds this class's error wrapping.
        /// </summary>
        protected override void InitAvailableGrid()
        {
            string methodName = "InitAvailableGrid";
            try
            {
                // Only the base grid setup runs. The catch blocks add this class's frame to any
                // error on the way out.
                base.InitAvailableGrid();
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                throw ee;
            }
            catch (SqlException ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
        }

        /// <summary>
        /// Requeries the available patients from all filter combos and rebinds the grid. A value
        /// that does not parse leaves that filter at 0. Column 2 is retitled after every rebind
        /// because binding resets the titles.
        /// </summary>
        protected override void LoadAvailableGrid()
        {
            string methodName = "LoadAvailableGrid()";

            try
            {
                // Phase and site group stay 0 when their combo has no selection, because their
                // parse is skipped entirely.
                int iCounselorId = 0, iPhaseId = 0, clinicGroupId = 0;
                // Needs no initializer, because int.TryParse always assigns its out argument,
                // giving 0 when the text does not parse.
                int DSGroupID;
                // cboCounselor.SelectedValue and cboDSGroup.SelectedValue are dereferenced without
                // a null check, unlike phase and clinic group.
                int.TryParse(cboCounselor.SelectedValue.ToString(), out iCounselorId);
                if (cboPhase.SelectedValue != null)
                {
                    int.TryParse(cboPhase.SelectedValue.ToString(), out iPhaseId);
                }
                if (cboClinicGroup.SelectedValue != null)
                {
                    int.TryParse(cboClinicGroup.SelectedValue.ToString(), out clinicGroupId);
                }
                // Convert.ToString turns a null SelectedValue into an empty string. With no site
                // chosen, the service therefore receives "" rather than null.
                string siteID = Convert.ToString(cboSite.SelectedValue);
                int.TryParse(cboDSGroup.SelectedValue.ToString(), out DSGroupID);
                // The call runs on a worker thread and is awaited synchronously with .Result. A
                // failure therefore arrives as an AggregateException and is wrapped by the general
                // handler below.
                AvailableCollection = Task.Run(() => PatientSelectionInfoServiceWrapper.GetPatientsForRandomEvent(false, iCounselorId, iPhaseId, clinicGroupId, siteID, DSGroupID)).Result;

                // The old binding is cleared before the new AvailableCollection is bound, so the
                // grid shows only the new query's rows.
                ClearAvailableGridBinding();
                BindAvailableGrid();

                grdAvailable.Columns[2].Title = "Patient Name";
                grdSelected.Columns[2].Title = "Patient Name";
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                throw ee;
            }
            catch (SqlException ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
        }
        /// <summary>
        /// Filter changes reload the available patients only after loading is finished and an item
        /// is actually selected. Errors are shown to the user rather than rethrown, because this
        /// runs as a UI event.
        /// </summary>
        protected override void cboCounselor_TextChanged(object sender, EventArgs e)
        {
            string methodName = "cboCounselor_TextChange";
            try
            {
                // Text typed that matches no item leaves SelectedIndex at -1, so partial typing
                // does not trigger a query.
                if (cboCounselor.SelectedIndex > -1 && mbLoading == false)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                // Shown rather than rethrown, because no caller above a UI event could handle it.
                Tortara.Framework.Common.Error.Show(ee);
            }
            catch (SqlException ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
            catch (Exception ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
        }

        /// <summary>
        /// Same rule as the counselor filter: it reloads only when an item is chosen and loading is
        /// finished.
        /// </summary>
        protected override void cboPhase_SelectedValueChanged(object sender, EventArgs e)
        {
            string methodName = "cboPhase_SelectedValueChanged";
            try
            {
                if (cboPhase.SelectedIndex > -1 && mbLoading == false)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ee);
            }
            catch (SqlException ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
            catch (Exception ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
        }
        /// <summary>
        /// Unlike the other filters, a site change reloads even when SelectedIndex is -1.
        /// </summary>
        protected override void cboSite_SelectedValueChanged(object sender, EventArgs e)
        {
            string methodName = "cboSite_SelectedValueChanged";
            try
            {
                // Reloads even with no site selected. LoadAvailableGrid then passes an empty site
                // string.
                if (mbLoading == false)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ee);
            }
            catch (SqlException ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
            catch (Exception ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
        }
        /// <summary>
        /// mbLoading is true for the whole binding phase. Every filter handler checks it, so
        /// binding and selecting default values does not trigger a grid reload for each combo.
        /// </summary>
        protected override void LoadListsAndCombos()
        {
            string methodName = "LoadListsAndCombos()";
            try
            {
                mbLoading = true;

                // The user's current location is read before the site combo is bound, so it can be
                // preselected below.
                int currentSite = parentForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID;

                ctCodeTables.BindComboBox(new global::Tortara.Framework.Common.CodeTableItemCollection(), cboPhase, 30, false, true);
                // The filter handlers are attached only after their combos are bound. Otherwise
                // binding alone would fire them.
                cboPhase.SelectedValueChanged += new EventHandler(cboPhase_SelectedValueChanged);

                ctCodeTables.BindComboBox(new global::Tortara.Framework.Common.CodeTableItemCollection(), cboCounselor, 68, false, true);

                ctCodeTables.BindComboBox(new global::Tortara.Framework.Common.CodeTableItemCollection(), cboClinicGroup, 58, false, true);

                // cboEventType's index handler is attached in InitializeComponent. If binding
                // raises it, the note is prefilled from DefaultEventText, which holds entries only
                // after getData has run.
                ctCodeTables.BindComboBox(new global::Tortara.Framework.Common.CodeTableItemCollection(), cboEventType, 87, true, false);
                // cboDSGroup's index handler is already attached by InitializeComponent, so only
                // mbLoading stops this binding from reloading the grid.
                ctCodeTables.BindComboBox(new global::Tortara.Framework.Common.CodeTableItemCollection(), cboDSGroup, 92, false, true);

                cboSite.DisplayMember = "Name";
                cboSite.ValueMember = "ID";
                cboSite.DataSource = parentForm.appObject.SiteList.AllHomeSitesAfterSecurity;
                // The current location is preselected before the site handler is attached. It
                // falls back to nothing if that site is not among AllHomeSitesAfterSecurity.
                cboSite.SelectedValue = currentSite;
                // Attached after the preselection, so choosing the current location does not
                // itself start a grid load.
                cboSite.SelectedValueChanged += new EventHandler(cboSite_SelectedValueChanged);
                cboClinicGroup.SelectedValueChanged += new EventHandler(cboClinicGroup_SelectedValueChanged);
                cboDSGroup.SelectedIndexChanged += new EventHandler(cboDSGroup_SelectedIndexChanged);

                // Assigns the boxed integer 1 as the item, not as an index or value. It runs while
                // mbLoading is true, so any handler it raises does not reload.
                cboClinicGroup.SelectedItem = 1;
                // Fills the checkable alert-type list that validateDetails and BeginRandomization
                // read through SelectedIndicesList.
                ctCodeTables.BindListControl(new global::System.Data.DataView(), nclstFlagTypes, 15);
                ctCodeTables.BindComboBox(new global::Tortara.Framework.Common.CodeTableItemCollection(), nSTCSeverity, 48);
                // This relies on RetrievePreferences having run first, so reminder_severity_id
                // holds the preferred default severity.
                nSTCSeverity.SelectedValue = reminder_severity_id;
                DateTime enteredDate = Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(Server)).AddDays(1);
                // Both dates start empty. validateDetails then forces the user to choose them.
                dteStartDate.BindableValue = DBNull.Value;
                dteEndDate.BindableValue = DBNull.Value;
             
                // mbLoading is cleared only on success. If an exception is thrown above, it stays
                // true and the filter handlers will not reload the grid.
                mbLoading = false;

            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                throw ee;
            }
            catch (SqlException ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
        }
        /// <summary>
        /// Reloads the available patients when the site group changes, following the same rules as
        /// the other filters.
        /// </summary>
        private void cboClinicGroup_SelectedValueChanged(object sender, EventArgs e)
        {
            string methodName = "cboClinicGroup_SelectedValueChanged";
            try
            {
                if (cboClinicGroup.SelectedIndex > -1 && !mbLoading)
                {
                    LoadAvailableGrid();

                }
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ee);
            }
            catch (SqlException ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
            catch (Exception ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
        }
        private void cboTemplate_SelectedValueChanged(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// Loads the default event texts and the initial patient list for the selected site. It
        /// also creates an empty selection for base.Display to bind.
        /// </summary>
        private void getData()
        {
            string methodName = "getData";
            try
            {
                this.getDefaultEventText();
                string site = Convert.ToString(cboSite.SelectedValue);
                // Loads the starting patient list for the site currently in cboSite, with 0 for
                // every other filter. The call blocks on .Result, and its failures are wrapped
                // below.
                patientSelection = Task.Run(() => PatientSelectionInfoServiceWrapper.GetNoDoseInfoPatients(false, 0, 0, site, 0)).Result;
                selectedSelection = new PatientSelections();

            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                throw ee;
            }
            catch (SqlException ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
        }

        /// <summary>
        /// Fills DefaultEventText, keyed by sched_event_object_id. Dictionary.Add throws on a
        /// duplicate id. Because the dictionary is a field, a second call on the same instance
        /// would also throw, so this runs only once per dialog.
        /// </summary>
        private void getDefaultEventText()
        {
            // Has no catch of its own. Any failure, including an AggregateException from .Result,
            // is wrapped by getData under getData's name.
            DataSet configurable_event_object = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("meth_retreive_configurable_event_object_p", false)).Result;
            foreach (DataRow dr in configurable_event_object.Tables[0].Rows)
            {
                // A DBNull id makes Convert.ToInt32 throw. A DBNull comment becomes an empty
                // string, so that event type prefills an empty note.
                DefaultEventText.Add(
                    Convert.ToInt32(dr["sched_event_object_id"]),
                    Convert.ToString(dr["comment_text"]));
            }
        }

        /// <summary>
        /// Reads the first row of the preference set by column position. A shape change in the
        /// stored procedure's result would shift these indexes. A weekday checkbox stays enabled
        /// only when the clinic is open on that day by preference.
        /// </summary>
        private void RetrievePreferences()
        {
            string methodName = "RetrievePreferences";
            try
            {
                // This assumes the result holds at least one row. An empty table makes Rows[0]
                // throw, and the exception is wrapped below.
                DataSet preferences = new DataSet();
                // The fresh DataSet created above is replaced by the service result here, and only
                // its first table is read.
                preferences = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("meth_retrieve_sched_event_object_type_p", false, 2)).Result;
                // ToString turns a DBNull cell into an empty string. The Convert.ToInt32 calls on
                // the next two lines throw on DBNull instead.
                reminder_type_ids = preferences.Tables[0].Rows[0][37].ToString();
                reminder_severity_id = Convert.ToInt32(preferences.Tables[0].Rows[0][36]);
                number_of_days_for_reminder_expiry = Convert.ToInt32(preferences.Tables[0].Rows[0][38]);
                flagNotes = preferences.Tables[0].Rows[0][53].ToString();

                // A box disabled here cannot be checked by the user. Since ClearFields unchecks
                // every box, a closed day never reaches BeginRandomization.
                chkSunday.Enabled = ((App)MainSdiForm.appObject).Preferences.GetBoolPreference("ClinicOpenSunday");
                chkMonday.Enabled = ((App)MainSdiForm.appObject).Preferences.GetBoolPreference("ClinicOpenMonday");
                chkTuesday.Enabled = ((App)MainSdiForm.appObject).Preferences.GetBoolPreference("ClinicOpenTuesday");
                chkWednsday.Enabled = ((App)MainSdiForm.appObject).Preferences.GetBoolPreference("ClinicOpenWednesday");
                chkThursday.Enabled = ((App)MainSdiForm.appObject).Preferences.GetBoolPreference("ClinicOpenThursday");
                chkFriday.Enabled = ((App)MainSdiForm.appObject).Preferences.GetBoolPreference("ClinicOpenFriday");
                chkSaturday.Enabled = ((App)MainSdiForm.appObject).Preferences.GetBoolPreference("ClinicOpenSaturday");
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                throw ee;
            }
            catch (SqlException ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RandomizeScheduledEvent));
            this.nGBDetails = new NGroupBox();
            this.nSTBFlagNote = new NSimpleTextBox();
            this.nLblFlagNote = new NLabel();
            this.nclstFlagTypes = new NCheckedListBox();
            this.nlblType = new NLabel();
            this.nSTCSeverity = new NStandardCombo();
            this.nlbSeverity = new NLabel();
            this.nudNumberOfEvents = new NNumericUpDown();
            this.lblNumEvents = new NLabel();
            this.nNUDDaysSince = new NNumericUpDown();
            this.nlblSinceLastEvent = new NLabel();
            this.nNUDDaysInto = new NNumericUpDown();
            this.nlblMinIntoPeriod = new NLabel();
            this.nlblEventType = new NLabel();
            this.cboEventType = new NStandardCombo();
            this.dteEndDate = new NJanusCalendar();
            this.nlblEndDate = new NLabel();
            this.dteStartDate = new NJanusCalendar();
            this.nlblStartDate = new NLabel();
            this.nGroupBox2 = new NGroupBox();
            this.nGroupBox3 = new NGroupBox();
            this.rdoForDayInClinic = new NRadioButton();
            this.rdoForDayNotInClinic = new NRadioButton();
            this.nGroupBox1 = new NGroupBox();
            this.chkSaturday = new NCheckBox();
            this.chkFriday = new NCheckBox();
            this.chkThursday = new NCheckBox();
            this.chkWednsday = new NCheckBox();
            this.chkTuesday = new NCheckBox();
            this.chkMonday = new NCheckBox();
            this.chkSunday = new NCheckBox();
            this.nLabel6 = new NLabel();
            this.cboClinicGroup = new NStandardCombo();
            this.lblRequired = new NLabel();
            this.lblDSGroup = new NLabel();
            this.cboDSGroup = new NStandardCombo();
            this.grpSearch.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            this.pnlDetail.SuspendLayout();
            this.nGBDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNUDDaysSince)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNUDDaysInto)).BeginInit();
            this.nGroupBox2.SuspendLayout();
            this.nGroupBox3.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSearch
            // 
            this.grpSearch.Controls.Add(this.cboDSGroup);
            this.grpSearch.Controls.Add(this.lblDSGroup);
            this.grpSearch.Controls.Add(this.nLabel6);
            this.grpSearch.Controls.Add(this.cboClinicGroup);
            this.grpSearch.Location = new System.Drawing.Point(5, 7);
            this.grpSearch.Size = new System.Drawing.Size(678, 60);
            this.grpSearch.Controls.SetChildIndex(this.txtPatientName, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblSite, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblCounselor, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblPhase, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboCounselor, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboClinicGroup, 0);
            this.grpSearch.Controls.SetChildIndex(this.nLabel6, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboPhase, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboSite, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblDSGroup, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboDSGroup, 0);
            // 
            // lblPhase
            // 
            this.lblPhase.Location = new System.Drawing.Point(218, 15);
            this.lblPhase.Size = new System.Drawing.Size(78, 13);
            this.lblPhase.TabIndex = 2;
            this.lblPhase.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // lblCounselor
            // 
            this.lblCounselor.Location = new System.Drawing.Point(10, 15);
            this.lblCounselor.Size = new System.Drawing.Size(60, 14);
            this.lblCounselor.TabIndex = 0;
            this.lblCounselor.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cboCounselor
            // 
            this.cboCounselor.Location = new System.Drawing.Point(71, 12);
            this.cboCounselor.Size = new System.Drawing.Size(141, 21);
            // 
            // cboPhase
            // 
            this.cboPhase.Location = new System.Drawing.Point(297, 12);
            this.cboPhase.Size = new System.Drawing.Size(141, 21);
            this.cboPhase.TabIndex = 3;
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.Location = new System.Drawing.Point(26, 6);
            this.chkIncludeInactive.TabIndex = 1;
            this.chkIncludeInactive.Visible = false;
            // 
            // lblSite
            // 
            this.lblSite.Location = new System.Drawing.Point(218, 35);
            this.lblSite.Size = new System.Drawing.Size(78, 13);
            this.lblSite.TabIndex = 6;
            this.lblSite.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // cboSite
            // 
            this.cboSite.Location = new System.Drawing.Point(297, 35);
            this.cboSite.Size = new System.Drawing.Size(141, 21);
            this.cboSite.TabIndex = 7;
            // 
            // txtPatientName
            // 
            this.txtPatientName.Location = new System.Drawing.Point(76, 48);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.nGroupBox2);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Location = new System.Drawing.Point(0, -1);
            this.pnlTop.Size = new System.Drawing.Size(692, 148);
            this.pnlTop.TabIndex = 0;
            this.pnlTop.Controls.SetChildIndex(this.nGroupBox2, 0);
            this.pnlTop.Controls.SetChildIndex(this.grpSearch, 0);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Location = new System.Drawing.Point(0, 543);
            this.pnlBottom.Size = new System.Drawing.Size(692, 32);
            this.pnlBottom.TabIndex = 3;
            this.pnlBottom.Controls.SetChildIndex(this.chkIncludeInactive, 0);
            this.pnlBottom.Controls.SetChildIndex(this.lblRequired, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnOK, 0);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 146);
            this.pnlMiddle.Size = new System.Drawing.Size(692, 216);
            this.pnlMiddle.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(505, 5);
            this.btnOK.Size = new System.Drawing.Size(96, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&Randomize Now";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(607, 5);
            this.btnCancel.Size = new System.Drawing.Size(76, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Close";
            // 
            // grpGrid
            // 
            this.grpGrid.Location = new System.Drawing.Point(10, -2);
            this.grpGrid.Size = new System.Drawing.Size(673, 216);
            // 
            // grdSelected
            // 
            this.grdSelected.FixedColumnSplitter.Visible = false;
            this.grdSelected.Location = new System.Drawing.Point(393, 29);
            this.grdSelected.RowSelectorPane.Visible = false;
            this.grdSelected.TabIndex = 1;
            // 
            // grdAvailable
            // 
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            this.grdAvailable.Location = new System.Drawing.Point(8, 29);
            this.grdAvailable.RowSelectorPane.Visible = false;
            this.grdAvailable.TabIndex = 1;
            // 
            // lblSelected
            // 
            this.lblSelected.Location = new System.Drawing.Point(390, 10);
            this.lblSelected.Size = new System.Drawing.Size(275, 16);
            this.lblSelected.TabIndex = 0;
            // 
            // lblAvailable
            // 
            this.lblAvailable.Location = new System.Drawing.Point(8, 10);
            this.lblAvailable.TabIndex = 0;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Controls.Add(this.nGBDetails);
            this.pnlDetail.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlDetail.Location = new System.Drawing.Point(0, 360);
            this.pnlDetail.Size = new System.Drawing.Size(692, 179);
            this.pnlDetail.TabIndex = 2;
            // 
            // nGBDetails
            // 
            this.nGBDetails.AssociatedLabel = null;
            this.nGBDetails.CanGrowHorizontally = false;
            this.nGBDetails.CanGrowVertically = false;
            this.nGBDetails.Controls.Add(this.nSTBFlagNote);
            this.nGBDetails.Controls.Add(this.nLblFlagNote);
            this.nGBDetails.Controls.Add(this.nclstFlagTypes);
            this.nGBDetails.Controls.Add(this.nlblType);
            this.nGBDetails.Controls.Add(this.nSTCSeverity);
            this.nGBDetails.Controls.Add(this.nlbSeverity);
            this.nGBDetails.Controls.Add(this.nudNumberOfEvents);
            this.nGBDetails.Controls.Add(this.lblNumEvents);
            this.nGBDetails.Controls.Add(this.nNUDDaysSince);
            this.nGBDetails.Controls.Add(this.nlblSinceLastEvent);
            this.nGBDetails.Controls.Add(this.nNUDDaysInto);
            this.nGBDetails.Controls.Add(this.nlblMinIntoPeriod);
            this.nGBDetails.Controls.Add(this.nlblEventType);
            this.nGBDetails.Controls.Add(this.cboEventType);
            this.nGBDetails.Controls.Add(this.dteEndDate);
            this.nGBDetails.Controls.Add(this.dteStartDate);
            this.nGBDetails.Controls.Add(this.nlblEndDate);
            this.nGBDetails.Controls.Add(this.nlblStartDate);
            this.nGBDetails.FixedHeight = 0;
            this.nGBDetails.FixedWidth = 0;
            this.nGBDetails.HeightFactor = 1;
            this.nGBDetails.Location = new System.Drawing.Point(8, 4);
            this.nGBDetails.Name = "nGBDetails";
            this.nGBDetails.Required = false;
            this.nGBDetails.Size = new System.Drawing.Size(675, 172);
            this.nGBDetails.TabIndex = 0;
            this.nGBDetails.TabStop = false;
            this.nGBDetails.Text = "Random Event Settings";
            this.nGBDetails.WidthFactor = 1;
            // 
            // nSTBFlagNote
            // 
            this.nSTBFlagNote.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.nSTBFlagNote.AssociatedLabel = this.nLblFlagNote;
            this.nSTBFlagNote.HiddenText = "";
            this.nSTBFlagNote.IsDirty = false;
            this.nSTBFlagNote.Location = new System.Drawing.Point(437, 118);
            this.nSTBFlagNote.Multiline = true;
            this.nSTBFlagNote.Name = "nSTBFlagNote";
            this.nSTBFlagNote.Required = true;
            this.nSTBFlagNote.ShowCutCopyPasteContextMenu = false;
            this.nSTBFlagNote.Size = new System.Drawing.Size(222, 49);
            this.nSTBFlagNote.TabIndex = 17;
            this.nSTBFlagNote.TextBoxType = NSimpleTextBox.Type.Character;
            this.nSTBFlagNote.UnderlineYOffset = 0;
            // 
            // nLblFlagNote
            // 
            this.nLblFlagNote.AssociatedLabel = null;
            this.nLblFlagNote.IsDataLabel = false;
            this.nLblFlagNote.Location = new System.Drawing.Point(315, 118);
            this.nLblFlagNote.Name = "nLblFlagNote";
            this.nLblFlagNote.Required = false;
            this.nLblFlagNote.Size = new System.Drawing.Size(144, 13);
            this.nLblFlagNote.TabIndex = 16;
            this.nLblFlagNote.Text = "Alert Note To Patient(s):";
            // 
            // nclstFlagTypes
            // 
            this.nclstFlagTypes.AssociatedLabel = this.nlblType;
            this.nclstFlagTypes.CheckOnClick = true;
            this.nclstFlagTypes.ColumnWidth = 82;
            this.nclstFlagTypes.Delimiter = ";";
            this.nclstFlagTypes.FormattingEnabled = true;
            this.nclstFlagTypes.IsDirty = false;
            this.nclstFlagTypes.Location = new System.Drawing.Point(145, 118);
            this.nclstFlagTypes.Margin = new System.Windows.Forms.Padding(2);
            this.nclstFlagTypes.MultiColumn = true;
            this.nclstFlagTypes.Name = "nclstFlagTypes";
            this.nclstFlagTypes.Required = true;
            this.nclstFlagTypes.SelectedIndicesList = "";
            this.nclstFlagTypes.Size = new System.Drawing.Size(168, 49);
            this.nclstFlagTypes.TabIndex = 15;
            // 
            // nlblType
            // 
            this.nlblType.AssociatedLabel = null;
            this.nlblType.AutoSize = true;
            this.nlblType.IsDataLabel = false;
            this.nlblType.Location = new System.Drawing.Point(7, 118);
            this.nlblType.Name = "nlblType";
            this.nlblType.Required = false;
            this.nlblType.Size = new System.Drawing.Size(126, 13);
            this.nlblType.TabIndex = 14;
            this.nlblType.Text = "Type of alert to generate:";
            // 
            // nSTCSeverity
            // 
            this.nSTCSeverity.AssociatedLabel = this.nlbSeverity;
            this.nSTCSeverity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.nSTCSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nSTCSeverity.FormattingEnabled = true;
            this.nSTCSeverity.IsDirty = false;
            this.nSTCSeverity.Location = new System.Drawing.Point(145, 91);
            this.nSTCSeverity.Name = "nSTCSeverity";
            this.nSTCSeverity.Required = true;
            this.nSTCSeverity.Size = new System.Drawing.Size(168, 21);
            this.nSTCSeverity.TabIndex = 11;
            // 
            // nlbSeverity
            // 
            this.nlbSeverity.AssociatedLabel = null;
            this.nlbSeverity.AutoSize = true;
            this.nlbSeverity.IsDataLabel = false;
            this.nlbSeverity.Location = new System.Drawing.Point(7, 94);
            this.nlbSeverity.Name = "nlbSeverity";
            this.nlbSeverity.Required = false;
            this.nlbSeverity.Size = new System.Drawing.Size(134, 13);
            this.nlbSeverity.TabIndex = 10;
            this.nlbSeverity.Text = "Severity of alert generated:";
            // 
            // nudNumberOfEvents
            // 
            this.nudNumberOfEvents.AssociatedLabel = this.lblNumEvents;
            this.nudNumberOfEvents.IsDirty = false;
            this.nudNumberOfEvents.Location = new System.Drawing.Point(594, 42);
            this.nudNumberOfEvents.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfEvents.Name = "nudNumberOfEvents";
            this.nudNumberOfEvents.Required = false;
            this.nudNumberOfEvents.Size = new System.Drawing.Size(64, 20);
            this.nudNumberOfEvents.TabIndex = 5;
            this.nudNumberOfEvents.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudNumberOfEvents.ValueChanged += new System.EventHandler(this.nudNumberOfEvents_ValueChanged);
            // 
            // lblNumEvents
            // 
            this.lblNumEvents.AssociatedLabel = null;
            this.lblNumEvents.AutoSize = true;
            this.lblNumEvents.IsDataLabel = false;
            this.lblNumEvents.Location = new System.Drawing.Point(316, 44);
            this.lblNumEvents.Name = "lblNumEvents";
            this.lblNumEvents.Required = false;
            this.lblNumEvents.Size = new System.Drawing.Size(158, 13);
            this.lblNumEvents.TabIndex = 4;
            this.lblNumEvents.Text = "Number of Events To Generate:";
            // 
            // nNUDDaysSince
            // 
            this.nNUDDaysSince.AssociatedLabel = null;
            this.nNUDDaysSince.IsDirty = false;
            this.nNUDDaysSince.Location = new System.Drawing.Point(594, 67);
            this.nNUDDaysSince.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nNUDDaysSince.Name = "nNUDDaysSince";
            this.nNUDDaysSince.Required = false;
            this.nNUDDaysSince.Size = new System.Drawing.Size(64, 20);
            this.nNUDDaysSince.TabIndex = 9;
            this.nNUDDaysSince.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // nlblSinceLastEvent
            // 
            this.nlblSinceLastEvent.AssociatedLabel = null;
            this.nlblSinceLastEvent.AutoSize = true;
            this.nlblSinceLastEvent.IsDataLabel = false;
            this.nlblSinceLastEvent.Location = new System.Drawing.Point(316, 69);
            this.nlblSinceLastEvent.Name = "nlblSinceLastEvent";
            this.nlblSinceLastEvent.Required = false;
            this.nlblSinceLastEvent.Size = new System.Drawing.Size(248, 13);
            this.nlblSinceLastEvent.TabIndex = 8;
            this.nlblSinceLastEvent.Text = "Minimum Number of Patient-Days since Last Event:";
            // 
            // nNUDDaysInto
            // 
            this.nNUDDaysInto.AssociatedLabel = this.nlblMinIntoPeriod;
            this.nNUDDaysInto.IsDirty = false;
            this.nNUDDaysInto.Location = new System.Drawing.Point(594, 92);
            this.nNUDDaysInto.Name = "nNUDDaysInto";
            this.nNUDDaysInto.Required = false;
            this.nNUDDaysInto.Size = new System.Drawing.Size(64, 20);
            this.nNUDDaysInto.TabIndex = 13;
            this.nNUDDaysInto.Visible = false;
            // 
            // nlblMinIntoPeriod
            // 
            this.nlblMinIntoPeriod.AssociatedLabel = null;
            this.nlblMinIntoPeriod.AutoSize = true;
            this.nlblMinIntoPeriod.IsDataLabel = false;
            this.nlblMinIntoPeriod.Location = new System.Drawing.Point(316, 94);
            this.nlblMinIntoPeriod.Name = "nlblMinIntoPeriod";
            this.nlblMinIntoPeriod.Required = false;
            this.nlblMinIntoPeriod.Size = new System.Drawing.Size(255, 13);
            this.nlblMinIntoPeriod.TabIndex = 12;
            this.nlblMinIntoPeriod.Text = "Minimum Number of Patient-Days into Eligible Period:";
            this.nlblMinIntoPeriod.Visible = false;
            // 
            // nlblEventType
            // 
            this.nlblEventType.AssociatedLabel = null;
            this.nlblEventType.AutoSize = true;
            this.nlblEventType.IsDataLabel = false;
            this.nlblEventType.Location = new System.Drawing.Point(7, 16);
            this.nlblEventType.Name = "nlblEventType";
            this.nlblEventType.Required = false;
            this.nlblEventType.Size = new System.Drawing.Size(119, 13);
            this.nlblEventType.TabIndex = 0;
            this.nlblEventType.Text = "Scheduled Event Type:";
            // 
            // cboEventType
            // 
            this.cboEventType.AssociatedLabel = this.nlblEventType;
            this.cboEventType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEventType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEventType.FormattingEnabled = true;
            this.cboEventType.IsDirty = false;
            this.cboEventType.Location = new System.Drawing.Point(145, 15);
            this.cboEventType.Name = "cboEventType";
            this.cboEventType.Required = true;
            this.cboEventType.Size = new System.Drawing.Size(513, 21);
            this.cboEventType.TabIndex = 1;
            this.cboEventType.SelectedIndexChanged += new System.EventHandler(this.cboEventType_SelectedIndexChanged);
            // 
            // dteEndDate
            // 
            this.dteEndDate.AssociatedLabel = this.nlblEndDate;
            this.dteEndDate.BindableValue = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteEndDate.DropDownCalendar.Name = "";
            this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteEndDate.DropDownCalendar.TabIndex = 0;
            this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteEndDate.IsDirty = false;
            this.dteEndDate.Location = new System.Drawing.Point(145, 68);
            this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteEndDate.Name = "dteEndDate";
            this.dteEndDate.Nullable = true;
            this.dteEndDate.Required = true;
            this.dteEndDate.Size = new System.Drawing.Size(88, 20);
            this.dteEndDate.TabIndex = 7;
            this.dteEndDate.Value = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            // 
            // nlblEndDate
            // 
            this.nlblEndDate.AssociatedLabel = null;
            this.nlblEndDate.IsDataLabel = false;
            this.nlblEndDate.Location = new System.Drawing.Point(7, 70);
            this.nlblEndDate.Name = "nlblEndDate";
            this.nlblEndDate.Required = false;
            this.nlblEndDate.Size = new System.Drawing.Size(58, 13);
            this.nlblEndDate.TabIndex = 6;
            this.nlblEndDate.Text = "End Date:";
            // 
            // dteStartDate
            // 
            this.dteStartDate.AssociatedLabel = this.nlblStartDate;
            this.dteStartDate.BindableValue = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteStartDate.DropDownCalendar.Name = "";
            this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteStartDate.DropDownCalendar.TabIndex = 0;
            this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            this.dteStartDate.IsDirty = false;
            this.dteStartDate.Location = new System.Drawing.Point(145, 42);
            this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteStartDate.Name = "dteStartDate";
            this.dteStartDate.Nullable = true;
            this.dteStartDate.Required = true;
            this.dteStartDate.Size = new System.Drawing.Size(88, 20);
            this.dteStartDate.TabIndex = 3;
            this.dteStartDate.Value = new System.DateTime(2005, 11, 14, 0, 0, 0, 0);
            // 
            // nlblStartDate
            // 
            this.nlblStartDate.AssociatedLabel = null;
            this.nlblStartDate.IsDataLabel = false;
            this.nlblStartDate.Location = new System.Drawing.Point(6, 44);
            this.nlblStartDate.Name = "nlblStartDate";
            this.nlblStartDate.Required = false;
            this.nlblStartDate.Size = new System.Drawing.Size(59, 13);
            this.nlblStartDate.TabIndex = 2;
            this.nlblStartDate.Text = "Start Date:";
            // 
            // nGroupBox2
            // 
            this.nGroupBox2.AssociatedLabel = null;
            this.nGroupBox2.CanGrowHorizontally = false;
            this.nGroupBox2.CanGrowVertically = false;
            this.nGroupBox2.Controls.Add(this.nGroupBox3);
            this.nGroupBox2.Controls.Add(this.nGroupBox1);
            this.nGroupBox2.FixedHeight = 0;
            this.nGroupBox2.FixedWidth = 0;
            this.nGroupBox2.HeightFactor = 1;
            this.nGroupBox2.Location = new System.Drawing.Point(5, 62);
            this.nGroupBox2.Name = "nGroupBox2";
            this.nGroupBox2.Required = false;
            this.nGroupBox2.Size = new System.Drawing.Size(678, 80);
            this.nGroupBox2.TabIndex = 1;
            this.nGroupBox2.TabStop = false;
            this.nGroupBox2.WidthFactor = 1;
            // 
            // nGroupBox3
            // 
            this.nGroupBox3.AssociatedLabel = null;
            this.nGroupBox3.CanGrowHorizontally = false;
            this.nGroupBox3.CanGrowVertically = false;
            this.nGroupBox3.Controls.Add(this.rdoForDayInClinic);
            this.nGroupBox3.Controls.Add(this.rdoForDayNotInClinic);
            this.nGroupBox3.FixedHeight = 0;
            this.nGroupBox3.FixedWidth = 0;
            this.nGroupBox3.HeightFactor = 1;
            this.nGroupBox3.Location = new System.Drawing.Point(6, 10);
            this.nGroupBox3.Name = "nGroupBox3";
            this.nGroupBox3.Required = false;
            this.nGroupBox3.Size = new System.Drawing.Size(279, 56);
            this.nGroupBox3.TabIndex = 0;
            this.nGroupBox3.TabStop = false;
            this.nGroupBox3.Text = "In Or Out Of Clinic";
            this.nGroupBox3.WidthFactor = 1;
            // 
            // rdoForDayInClinic
            // 
            this.rdoForDayInClinic.AssociatedLabel = null;
            this.rdoForDayInClinic.AutoSize = true;
            this.rdoForDayInClinic.IsDirty = false;
            this.rdoForDayInClinic.Location = new System.Drawing.Point(6, 14);
            this.rdoForDayInClinic.Name = "rdoForDayInClinic";
            this.rdoForDayInClinic.Required = false;
            this.rdoForDayInClinic.Size = new System.Drawing.Size(155, 17);
            this.rdoForDayInClinic.TabIndex = 0;
            this.rdoForDayInClinic.TabStop = true;
            this.rdoForDayInClinic.Text = "Randomize for Day In Clinic";
            this.rdoForDayInClinic.UseVisualStyleBackColor = true;
            // 
            // rdoForDayNotInClinic
            // 
            this.rdoForDayNotInClinic.AssociatedLabel = null;
            this.rdoForDayNotInClinic.AutoSize = true;
            this.rdoForDayNotInClinic.IsDirty = false;
            this.rdoForDayNotInClinic.Location = new System.Drawing.Point(6, 33);
            this.rdoForDayNotInClinic.Name = "rdoForDayNotInClinic";
            this.rdoForDayNotInClinic.Required = false;
            this.rdoForDayNotInClinic.Size = new System.Drawing.Size(175, 17);
            this.rdoForDayNotInClinic.TabIndex = 1;
            this.rdoForDayNotInClinic.TabStop = true;
            this.rdoForDayNotInClinic.Text = "Randomize for Day Not In Clinic";
            this.rdoForDayNotInClinic.UseVisualStyleBackColor = true;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.chkSaturday);
            this.nGroupBox1.Controls.Add(this.chkFriday);
            this.nGroupBox1.Controls.Add(this.chkThursday);
            this.nGroupBox1.Controls.Add(this.chkWednsday);
            this.nGroupBox1.Controls.Add(this.chkTuesday);
            this.nGroupBox1.Controls.Add(this.chkMonday);
            this.nGroupBox1.Controls.Add(this.chkSunday);
            this.nGroupBox1.FixedHeight = 0;
            this.nGroupBox1.FixedWidth = 0;
            this.nGroupBox1.HeightFactor = 1;
            this.nGroupBox1.Location = new System.Drawing.Point(370, 10);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(297, 56);
            this.nGroupBox1.TabIndex = 1;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Days";
            this.nGroupBox1.WidthFactor = 1;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AssociatedLabel = null;
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.IsDirty = false;
            this.chkSaturday.Location = new System.Drawing.Point(141, 38);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Required = false;
            this.chkSaturday.Size = new System.Drawing.Size(68, 17);
            this.chkSaturday.TabIndex = 6;
            this.chkSaturday.Text = "Saturday";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // chkFriday
            // 
            this.chkFriday.AssociatedLabel = null;
            this.chkFriday.AutoSize = true;
            this.chkFriday.IsDirty = false;
            this.chkFriday.Location = new System.Drawing.Point(75, 38);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Required = false;
            this.chkFriday.Size = new System.Drawing.Size(54, 17);
            this.chkFriday.TabIndex = 5;
            this.chkFriday.Text = "Friday";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkThursday
            // 
            this.chkThursday.AssociatedLabel = null;
            this.chkThursday.AutoSize = true;
            this.chkThursday.IsDirty = false;
            this.chkThursday.Location = new System.Drawing.Point(7, 38);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Required = false;
            this.chkThursday.Size = new System.Drawing.Size(70, 17);
            this.chkThursday.TabIndex = 4;
            this.chkThursday.Text = "Thursday";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // chkWednsday
            // 
            this.chkWednsday.AssociatedLabel = null;
            this.chkWednsday.AutoSize = true;
            this.chkWednsday.IsDirty = false;
            this.chkWednsday.Location = new System.Drawing.Point(214, 15);
            this.chkWednsday.Name = "chkWednsday";
            this.chkWednsday.Required = false;
            this.chkWednsday.Size = new System.Drawing.Size(83, 17);
            this.chkWednsday.TabIndex = 3;
            this.chkWednsday.Text = "Wednesday";
            this.chkWednsday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            this.chkTuesday.AssociatedLabel = null;
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.IsDirty = false;
            this.chkTuesday.Location = new System.Drawing.Point(141, 15);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Required = false;
            this.chkTuesday.Size = new System.Drawing.Size(67, 17);
            this.chkTuesday.TabIndex = 2;
            this.chkTuesday.Text = "Tuesday";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkMonday
            // 
            this.chkMonday.AssociatedLabel = null;
            this.chkMonday.AutoSize = true;
            this.chkMonday.IsDirty = false;
            this.chkMonday.Location = new System.Drawing.Point(75, 15);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Required = false;
            this.chkMonday.Size = new System.Drawing.Size(64, 17);
            this.chkMonday.TabIndex = 1;
            this.chkMonday.Text = "Monday";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // chkSunday
            // 
            this.chkSunday.AssociatedLabel = null;
            this.chkSunday.AutoSize = true;
            this.chkSunday.IsDirty = false;
            this.chkSunday.Location = new System.Drawing.Point(7, 15);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Required = false;
            this.chkSunday.Size = new System.Drawing.Size(62, 17);
            this.chkSunday.TabIndex = 0;
            this.chkSunday.Text = "Sunday";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // nLabel6
            // 
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.AutoSize = true;
            this.nLabel6.IsDataLabel = false;
            this.nLabel6.Location = new System.Drawing.Point(10, 38);
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            this.nLabel6.Size = new System.Drawing.Size(60, 13);
            this.nLabel6.TabIndex = 4;
            this.nLabel6.Text = "Site Group:";
            // 
            // cboClinicGroup
            // 
            this.cboClinicGroup.AssociatedLabel = null;
            this.cboClinicGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboClinicGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClinicGroup.FormattingEnabled = true;
            this.cboClinicGroup.IsDirty = false;
            this.cboClinicGroup.Location = new System.Drawing.Point(71, 35);
            this.cboClinicGroup.Name = "cboClinicGroup";
            this.cboClinicGroup.Required = false;
            this.cboClinicGroup.Size = new System.Drawing.Size(141, 21);
            this.cboClinicGroup.TabIndex = 5;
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
            this.lblRequired.TabIndex = 0;
            this.lblRequired.Text = "*.Required Field";
            this.lblRequired.Visible = false;
            // 
            // lblDSGroup
            // 
            this.lblDSGroup.AssociatedLabel = null;
            this.lblDSGroup.AutoSize = true;
            this.lblDSGroup.IsDataLabel = false;
            this.lblDSGroup.Location = new System.Drawing.Point(444, 16);
            this.lblDSGroup.Name = "lblDSGroup";
            this.lblDSGroup.Required = false;
            this.lblDSGroup.Size = new System.Drawing.Size(102, 13);
            this.lblDSGroup.TabIndex = 10;
            this.lblDSGroup.Text = "Drug Screen Group:";
            // 
            // cboDSGroup
            // 
            this.cboDSGroup.AssociatedLabel = null;
            this.cboDSGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDSGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDSGroup.FormattingEnabled = true;
            this.cboDSGroup.IsDirty = false;
            this.cboDSGroup.Location = new System.Drawing.Point(546, 12);
            this.cboDSGroup.Name = "cboDSGroup";
            this.cboDSGroup.Required = false;
            this.cboDSGroup.Size = new System.Drawing.Size(121, 21);
            this.cboDSGroup.TabIndex = 11;
            this.cboDSGroup.SelectedIndexChanged += new System.EventHandler(this.cboDSGroup_SelectedIndexChanged);
            // 
            // RandomizeScheduledEvent
            // 
            this.ClientSize = new System.Drawing.Size(692, 575);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RandomizeScheduledEvent";
            this.Text = "Random Events";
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
            this.nGBDetails.ResumeLayout(false);
            this.nGBDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudNumberOfEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNUDDaysSince)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nNUDDaysInto)).EndInit();
            this.nGroupBox2.ResumeLayout(false);
            this.nGroupBox3.ResumeLayout(false);
            this.nGroupBox3.PerformLayout();
            this.nGroupBox1.ResumeLayout(false);
            this.nGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Control Events
        /// <summary>
        /// Validation runs before anything is generated. The form is cleared only after a
        /// randomization run, so an invalid attempt keeps the user's entries. An exception thrown
        /// before line 1234 leaves the wait cursor in place.
        /// </summary>
        protected override void btnOK_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnOK_Click";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                if(this.validateDetails())
                {
                    // Runs the generator and shows its results modally. ClearFields runs only
                    // after that dialog closes.
                    BeginRandomization();
                    this.ClearFields();
                }
                else
                {
                    // Nothing is cleared on this path, so the user can correct the
                    // Firebrick-marked fields and try again.
                    MessageBox.Show("One or more required fields are missing.");
                }
                // Reached on both the valid and invalid paths. A thrown exception skips it and
                // goes straight to the catch blocks.
                this.Cursor = Cursors.Arrow;
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ee);
            }
            catch (SqlException ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
            catch (Exception ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
        }
        /// <summary>
        /// Resets the dialog for the next batch. btnRemoveAll_Click is called with null arguments
        /// to empty the selected-patients grid, so the same patients are not randomized twice by
        /// accident.
        /// </summary>
        private void ClearFields()
        {
            string methodName = "ClearFields";
            try
            {
                // Setting SelectedIndex can raise cboEventType_SelectedIndexChanged, which
                // rewrites the flag note. The note is then cleared again on line 1261, so the
                // order of these two lines matters.
                this.cboEventType.SelectedIndex = 0;
                // Both dates are emptied so the next batch needs a fresh range. validateDetails
                // compares them with DBNull.Value.
                dteStartDate.BindableValue = null;
                dteEndDate.BindableValue = null;
                // Resets to the first item, not to the preferred reminder_severity_id that
                // LoadListsAndCombos selected.
                nSTCSeverity.SelectedIndex = 0;
                nSTBFlagNote.Text = "";
                nNUDDaysInto.Value = 1;
                nNUDDaysSince.Value = 1;
                // If the count was above 1, this raises nudNumberOfEvents_ValueChanged, which
                // disables nNUDDaysSince again.
                nudNumberOfEvents.Value = 1;
                // Both options are cleared, so the in or out of clinic choice must be made again
                // for every run.
                rdoForDayInClinic.Checked = false;
                rdoForDayNotInClinic.Checked = false;
                chkSunday.Checked = false;
                chkMonday.Checked = false;
                chkTuesday.Checked = false;
                chkWednsday.Checked = false;
                chkThursday.Checked = false;
                chkFriday.Checked = false;
                chkSaturday.Checked = false;
                base.btnRemoveAll_Click(null, null);
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                throw ee;
            }
            catch (SqlException ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
        }
        /// <summary>
        /// The checked weekday boxes are gathered in Sunday-to-Saturday order. They are passed to
        /// EventRandomizer together with the selected patients, the date range, the event counts
        /// and spacing, the in-clinic choice and the alert settings. The results are then shown in
        /// a modal dialog.
        /// </summary>
        private void BeginRandomization()
        {
            string methodName = "BeginRandomization";
            try
            {
                // Only checked boxes are added. For example, checking Monday and Thursday gives
                // [Monday, Thursday], whatever order they were ticked in.
                List<DayOfWeek> days = new List<DayOfWeek>();

                if (chkSunday.Checked) days.Add(DayOfWeek.Sunday);
                if (chkMonday.Checked) days.Add(DayOfWeek.Monday);
                if (chkTuesday.Checked) days.Add(DayOfWeek.Tuesday);
                if (chkWednsday.Checked) days.Add(DayOfWeek.Wednesday);
                if (chkThursday.Checked) days.Add(DayOfWeek.Thursday);
                if (chkFriday.Checked) days.Add(DayOfWeek.Friday);
                if (chkSaturday.Checked) days.Add(DayOfWeek.Saturday);
                
                // A true value for rdoForDayInClinic.Checked means in clinic; false means out of
                // clinic. validateDetails has already ensured that one of the two radio buttons is
                // set. nNUDDaysSince is forced to 1 whenever only one event is requested.
                EventRandomizer er = new EventRandomizer(selectedCollection, Convert.ToDateTime(dteStartDate.BindableValue), Convert.ToDateTime(dteEndDate.BindableValue),
                    Convert.ToInt32(cboEventType.SelectedValue), Convert.ToInt32(nNUDDaysInto.Value), Convert.ToInt32(nNUDDaysSince.Value), Convert.ToInt32(nudNumberOfEvents.Value),
                    MainSdiForm.Server, ((App)MainSdiForm.appObject).UserID, ((App)MainSdiForm.appObject).SiteID, ((App)MainSdiForm.appObject).MachineName, rdoForDayInClinic.Checked,
                    days, nSTBFlagNote.Text, nclstFlagTypes.SelectedIndicesList, Convert.ToInt32(nSTCSeverity.SelectedValue));
                // Generation must finish before the results are read. er.Results is handed to the
                // results dialog unchanged.
                er.GenerateRandomEvents();
                RanzomizeEventsResultsDisplay resultsDisplay = new RanzomizeEventsResultsDisplay(er.Results);
                // Modal and owned by this dialog, so the user cannot return to the settings until
                // the results are closed.
                resultsDisplay.ShowDialog(this);
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                throw ee;
            }
            catch (SqlException ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
        }
        /// <summary>
        /// Returns true only when every check passes. Inside, the local "valid" is set to true
        /// whenever a check fails, and the method returns its negation. A failing field has its
        /// associated label turned Firebrick, and lblRequired is shown.
        /// </summary>
        private bool validateDetails()
        {
            string methodName = "ValidateDetails()";
            try
            {
                // Label colours are reset first, so a field fixed since the last attempt no longer
                // shows Firebrick.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlDetail, Color.Empty);

                // Each failing check below sets this flag and marks its field's label, so all
                // missing fields are shown in one pass.
                bool valid = false;

                // A cleared calendar holds DBNull here. LoadListsAndCombos sets both dates to
                // DBNull, so the user must pick both before randomizing.
                if (dteEndDate.BindableValue == System.DBNull.Value)//Required
                {
                    valid = true;
                    dteEndDate.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                if (dteStartDate.BindableValue == System.DBNull.Value)//Required
                {
                    valid = true;
                    dteStartDate.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                // The control's minimum is 1, so in normal use this check fails only if the value
                // is forced below that minimum.
                if (nudNumberOfEvents.Value <= 0)//Required
                {
                    valid = true;
                    nudNumberOfEvents.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                // A note prefilled from DefaultEventText counts as present. Only an empty note,
                // typed away or with no default, fails.
                if (nSTBFlagNote.Text.Length == 0)//Required
                {
                    valid = true;
                    nSTBFlagNote.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                // Matches the designer's starting value of "", which means no alert type is
                // checked.
                if (nclstFlagTypes.SelectedIndicesList.Length == 0)//Required
                {
                    valid = true;
                    nclstFlagTypes.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                // A severity or event type of zero or less counts as not chosen. Convert.ToInt32
                // turns a null SelectedValue into 0, so that case is also caught here.
                if (Convert.ToInt32(nSTCSeverity.SelectedValue) <= 0)//Required
                {
                    valid = true;
                    nSTCSeverity.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                if (Convert.ToInt32(cboEventType.SelectedValue) <= 0)//Required
                {
                    valid = true;
                    cboEventType.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                // The date order, in/out of clinic and day checks run only once every required
                // field has a value. Until then, neither the MessageBoxes nor the date conversions
                // are reached.
                if (!valid)
                {
                    // Equal dates pass this check. For example, a start and end of the same day
                    // give a range of one day.
                    if (Convert.ToDateTime(dteEndDate.BindableValue) < Convert.ToDateTime(dteStartDate.BindableValue))
                    {
                        // A date-order failure also sets the flag, so the weekday and clinic
                        // checks that follow still run and may show their own messages.
                        MessageBox.Show("Start date must be before end date", "Dates out of order");
                        valid = true;
                    }

                    // This is the absolute span in whole days. For example, a start on the 1st and
                    // an end on the 15th give 14. The result is not used by any later check in
                    // this method.
                    int days = Math.Abs(Convert.ToInt32((Convert.ToDateTime(dteStartDate.BindableValue) - Convert.ToDateTime(dteEndDate.BindableValue)).TotalDays));

                    // Both radio buttons start and reset unchecked, so this fails on every first
                    // attempt until one is chosen.
                    if (rdoForDayInClinic.Checked == false && rdoForDayNotInClinic.Checked == false)
                    {
                        valid = true;
                        MessageBox.Show("Please choose either day in clinic or day out of clinic.", "Day in or Day out of clinic?");
                    }
                    // Only enabled boxes can be checked, so this also fails when the user has
                    // checked none of the clinic's open days.
                    if (chkFriday.Checked == false && chkSaturday.Checked == false && chkSunday.Checked == false
                        && chkMonday.Checked == false && chkTuesday.Checked == false && chkWednsday.Checked == false
                        && chkThursday.Checked == false)
                    {
                        valid = true;
                        MessageBox.Show("Please select one or more days to schedule the events.", "Select days to schedule");
                    }
                }
                // The required-field notice stays visible whenever any check failed, including the
                // date order, clinic choice and weekday checks.
                this.lblRequired.Visible = valid;

                // Negated, so true is returned only when none of the checks above set the flag.
                return !valid;
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                throw ee;
            }
            catch (SqlException ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
            catch (Exception ee)
            {
                TortaraException e = new TortaraException("", CLASS_NAME, methodName, ee);
                throw e;
            }
        }
        
        private void RandomDrugScreens_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// A minimum spacing between events only makes sense with two or more events. At one event
        /// the control is disabled and set back to 1, its minimum.
        /// </summary>
        private void nudNumberOfEvents_ValueChanged(object sender, EventArgs e)
        {
            string methodName = "nudNumberOfEvents";
            try
            {
                // For example, raising the count from 1 to 3 enables the spacing control, and
                // dropping it back to 1 disables it.
                if(nudNumberOfEvents.Value > 1)
                {
                    nNUDDaysSince.Enabled = true;
                }
                else
                {
                    nNUDDaysSince.Enabled = false;
                    // Resetting to 1 keeps a spacing chosen for a multi-event run from reaching
                    // EventRandomizer with a single event.
                    nNUDDaysSince.Value = 1;
                }
                
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ee);
            }
            catch (SqlException ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
            catch (Exception ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
        }

        /// <summary>
        /// Prefills the alert note with the default text configured for the chosen event type. A
        /// type with no entry in DefaultEventText leaves the note empty. Any text the user typed is
        /// overwritten.
        /// </summary>
        private void cboEventType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboEventType_SelectedIndexChanged";
            try
            {
                string message = "";
                // A linear search over the dictionary that stops at the first matching key. Keys
                // are already ints, so only the SelectedValue side really converts.
                foreach (KeyValuePair<int, string> eo in DefaultEventText)
                {
                    // Convert.ToInt32 turns a null SelectedValue into 0, so with nothing selected
                    // only a key of 0 could match.
                    if (Convert.ToInt32(eo.Key) == Convert.ToInt32(cboEventType.SelectedValue))
                    {
                        message = eo.Value;
                        break;
                    }
                }
                // Assigned even when no key matched, so switching to a type with no default clears
                // the previous type's text.
                nSTBFlagNote.Text = message;
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ee);
            }
            catch (SqlException ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
            catch (Exception ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
        }
        /// <summary>
        /// Reloads the available patients when the drug screen group changes. It is skipped during
        /// loading or when nothing is selected.
        /// </summary>
        private void cboDSGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboDSGroup_SelectedIndexChanged";
            try
            {
                // The same index-and-loading guard as the counselor and phase filters, so binding
                // the combo during loading does not query.
                if (cboDSGroup.SelectedIndex > -1 && mbLoading == false)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ee)
            {
                ee.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(ee);
            }
            catch (SqlException ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
            catch (Exception ee)
            {
                TortaraException te = new TortaraException("", CLASS_NAME, methodName, ee);
                Tortara.Framework.Common.Error.Show(te);
            }
        }
        #endregion

    }
}

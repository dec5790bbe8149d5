/*
 * A patient picker dialog that extends BaseSelectionForm and overrides its load hooks. Display
 * turns on the filter box, stores the caller's selected items and then hands control to the base
 * dialog. LoadListsAndCombos fills the counselor, phase and site combos while mbLoading is set.
 * After that, any change to a combo, the inactive check box or the filter text runs
 * LoadAvailableGrid. That method asks the patient service for matches on the current criteria,
 * trims the result by the filter text, rebinds the grid and retitles its columns. Overrides with
 * try blocks rethrow failures as TortaraException, while the event handlers show them to the user
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientSelection;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Patient picker built on BaseSelectionForm. The available list is reloaded from the service
    /// whenever counselor, phase, site, the inactive flag or the filter text changes.
    /// </summary>
    public class PatientSelection : BaseSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected Tortara.Framework.Controls.NCheckBox chkInactive;
        protected Tortara.Framework.Controls.NGroupBox grpSearch;
        protected Tortara.Framework.Controls.NLabel lblPhase;
        protected Tortara.Framework.Controls.NLabel lblCounselor;
        protected Tortara.Framework.Controls.NStandardCombo cboCounselor;
        protected Tortara.Framework.Controls.NStandardCombo cboPhase;
        /// <summary>
        /// This is the inactive check box that LoadAvailableGrid reads for the service call, and
        /// toggling it triggers a reload.
        /// </summary>
        protected Tortara.Framework.Controls.NCheckBox chkIncludeInactive;
        protected Tortara.Framework.Controls.NLabel lblSite;
        protected Tortara.Framework.Controls.NStandardCombo cboSite;
        protected System.Windows.Forms.TextBox txtPatientName;
        private System.Windows.Forms.Label lblName;
        /// <summary>
        /// Protected, so a derived form that fills extra controls can set it the same way to keep
        /// the reload handlers quiet.
        /// </summary>
        protected bool mbLoading = false;
        /// <summary>
        /// Stays null until Display assigns it. LoadAvailableGrid reads it only when the filter
        /// text is not empty.
        /// </summary>
        protected List<SelectionFormItem> _selectedValues;
        private bool ShowPatientSearchBox;

        /// <summary>
        /// Read only inside Display, so it has to be set before Display is called to have any
        /// effect on the filter box.
        /// </summary>
        public bool HasFilter
        {
            get { return hasFilter; }
            set { hasFilter = value; }
        }
        /// <summary>
        /// Public and writable, and every catch block passes it with the method name into the
        /// error, so changing it changes the class name that error reports carry.
        /// </summary>
        public string CLASS_NAME = "PatientSelection";
        private bool hasFilter = true;
        /// <summary>
        /// Only builds and places the controls. The combos and the grid are filled later by the
        /// load overrides, not here.
        /// </summary>
        public PatientSelection()
        {
            // 
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.Text = "Patient Selection";

            // TopMost keeps the dialog above its parent SDI form while it is open.
            this.TopMost = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose and not during
            // finalization, when the objects it holds may already be gone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //= = =  C l a s s   M e t h o d s  = = =

        public override System.Windows.Forms.DialogResult Display(string psFormTitle, SdiForm parent, SelectionFormCollection AvailableValues, SelectionFormCollection selectedValues)
        {
            // The filter box and its label start disabled and hidden in the designer and are shown
            // only when HasFilter is set, which it is by default. They are never hidden again
            // here.
            if (HasFilter)
            {
                txtPatientName.Enabled = true;
                txtPatientName.Visible = true;
                lblName.Enabled = true;
                lblName.Visible = true;
            }
            string CURRENT_METHOD = "Display";
            try
            {
                ShowPatientSearchBox = true;
                // Kept so the text filter can keep already selected patients in the available
                // list.
                this._selectedValues = selectedValues;
                // The selected list is stored before base.Display is called, so any grid load that
                // happens during that call already sees it.
                return base.Display(psFormTitle, parent, AvailableValues, selectedValues);
            }
            catch (TortaraException NetEx)
            {
                // Framework exceptions get this frame added to their call stack and are rethrown;
                // anything else is wrapped with the class and method name.
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                // A SqlException is wrapped the same way as the general case below: an empty
                // message, the class and method names, and the original exception as the inner
                // one.
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }

        /// <summary>
        /// Fills only the three search combos. The patient grid is filled separately by
        /// LoadAvailableGrid.
        /// </summary>
        protected override void LoadListsAndCombos()
        {

            string CURRENT_METHOD = "LoadListsAndCombos()";
            try
            {
                // mbLoading stays true while the combos are filled so the change handlers skip
                // reloading the grid on every intermediate selection. If a fill throws, the flag
                // is left true and those handlers stay inactive.
                mbLoading = true;

                // Phase choices come from the shared code-table helper, and LoadAvailableGrid
                // later parses this combo's SelectedValue as the phase id.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPhase, 30, false, true);

                parentForm.appObject.SiteList.FillBoundCombo(cboSite, parentForm.appObject.UserDefaultSiteID, parentForm.appObject.SiteList.AllHomeSitesAfterSecurity);

                // Handlers are attached only after the phase combo is bound and the site combo
                // filled, so filling them does not fire a reload.
                cboPhase.SelectedValueChanged += new EventHandler(cboPhase_SelectedValueChanged);
                cboSite.SelectedValueChanged += new EventHandler(cboSite_SelectedValueChanged);
                // Only active users are offered as counselors. The counselor handler is wired in
                // the designer and relies on mbLoading alone to stay quiet during this fill.
                CommonMethods.FillBoundCombo(parentForm.Server.ToString(), "user_id", "full_name", "employee_profile_info_v", cboCounselor, "active_user = 1", true, false);
                // Cleared only after all three combos are filled. From here on, each change
                // handler reloads the grid.
                mbLoading = false;
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }

        protected override void InitAvailableGrid()
        {
            // Adds nothing to the base grid setup. The patient column titles are set in
            // LoadAvailableGrid after every bind instead.
            base.InitAvailableGrid();
        }

        /// <summary>
        /// Each call rebuilds the available list from scratch. It queries the service with the
        /// current criteria, filters the result and rebinds, keeping nothing from the previous
        /// list.
        /// </summary>
        protected override void LoadAvailableGrid()
        {
            string CURRENT_METHOD = "LoadAvailableGrid()";
            try
            {
                int iCounselorId;
                int iPhaseId = 0;
                // A value that does not parse leaves iCounselorId at 0. SelectedValue is read
                // without a null check, so a counselor combo with no selection throws here.
                Int32.TryParse(cboCounselor.SelectedValue.ToString(), out iCounselorId);

                // The phase combo may have no selection; the phase id then stays 0.
                if (cboPhase.SelectedValue != null)
                {
                    // On failure TryParse sets iPhaseId back to 0, which gives the same result as
                    // having no phase selected.
                    Int32.TryParse(cboPhase.SelectedValue.ToString(), out iPhaseId);
                }
                // The criteria are copied into locals before the service call so that the lambda
                // run on the thread pool reads plain values rather than the controls, which belong
                // to the UI thread.
                bool includeInactive = chkIncludeInactive.Checked;
                // Convert.ToString turns a null selection into an empty string rather than
                // throwing.
                string site = Convert.ToString(cboSite.SelectedValue);

                // Enforce the sync for the client
                AvailableCollection = Task.Run(() => PatientSelectionInfoServiceWrapper.GetPatients(includeInactive, iCounselorId, iPhaseId, 0, true, site))
                    .Result;

                // The service call above holds the UI thread until it returns through Result. Only
                // after that is the filter text read and applied to the fresh list.
                string sPatientName = txtPatientName.Text;
                // An empty filter keeps every patient the service returned.
                if (sPatientName != string.Empty)
                {
                    // The loop removes in place, so i is stepped back after each RemoveAt to
                    // recheck the item that slid into slot i; a foreach here would throw on the
                    // modified collection.
                    for (int i = 0; i < AvailableCollection.Count; i++)
                    {
                        // Example with filter SM and nothing selected: SMITH (ID 100) stays
                        // because of its name, and JONES (ID SM2) stays because of its ID. LEE (ID
                        // 200) is removed at i = 2, so i drops to 1 and then rises back to 2,
                        // which equals the new count of 2, and the loop ends.
                        var EachCount = AvailableCollection[i];
                        // Items already in the selected list are kept whatever the filter says.
                        // The name match is case-insensitive only because the text box forces
                        // upper case and the description is upper-cased here; the ID match
                        // compares DisplayId as it stands, so lower-case letters in an ID never
                        // match.
                        if (!_selectedValues.Contains(EachCount) && !EachCount.Description.ToUpper().Contains(sPatientName) && !EachCount.DisplayId.Contains(sPatientName))
                        {
                            AvailableCollection.RemoveAt(i);
                            i -= 1;
                        }
                    }
                }
                // The old binding is cleared before rebinding so the grid picks up the new
                // collection instance.
                base.ClearAvailableGridBinding();
                base.BindAvailableGrid();
                // Column titles are set after binding because binding builds the columns; setting
                // them earlier would be overwritten or hit missing columns.
                this.grdAvailable.Columns[2].Title = "Patient ID";
                this.grdAvailable.Columns[0].Title = "Patient Name";
                this.grdSelected.Columns[2].Title = "Patient ID";
                this.grdSelected.Columns[0].Title = "Patient Name";

            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                // A failure inside the service call arrives here as an AggregateException from
                // Task.Result, even when its inner exception is a TortaraException or a
                // SqlException. The two catches above therefore never see it.
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
            // Runs only when the try block did not throw, since every catch rethrows.
            base.LoadAvailableGrid();
        }

        protected override bool shouldAdd(SelectionFormItem item)
        {
            string CURRENT_METHOD = "shouldAdd()";
            try
            {
                // Defers entirely to the base rule. The wrapper only adds this method to the error
                // call stack.
                return base.shouldAdd(item);
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }
        protected override bool shouldRemove(SelectionFormItem item)
        {
            string CURRENT_METHOD = "shouldRemove()";
            try
            {
                // Any selected patient may always be moved back to the available list.
                return true;
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                throw (new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }

        //= = =  E v e n t   H a n d l e r s  = = =
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatientSelection));
            this.chkInactive = new Tortara.Framework.Controls.NCheckBox();
            this.grpSearch = new Tortara.Framework.Controls.NGroupBox();
            this.txtPatientName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblSite = new Tortara.Framework.Controls.NLabel();
            this.cboSite = new Tortara.Framework.Controls.NStandardCombo();
            this.cboCounselor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPhase = new Tortara.Framework.Controls.NLabel();
            this.lblCounselor = new Tortara.Framework.Controls.NLabel();
            this.cboPhase = new Tortara.Framework.Controls.NStandardCombo();
            this.chkIncludeInactive = new Tortara.Framework.Controls.NCheckBox();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            this.grpSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grpSearch);
            this.pnlTop.Size = new System.Drawing.Size(694, 91);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.chkIncludeInactive);
            this.pnlBottom.Location = new System.Drawing.Point(0, 327);
            this.pnlBottom.Size = new System.Drawing.Size(694, 32);
            this.pnlBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.chkIncludeInactive, 0);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Location = new System.Drawing.Point(0, 91);
            this.pnlMiddle.Size = new System.Drawing.Size(694, 232);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            // 
            // grpGrid
            // 
            this.grpGrid.Location = new System.Drawing.Point(10, 6);
            this.grpGrid.Size = new System.Drawing.Size(673, 220);
            // 
            // grdSelected
            // 
            this.grdSelected.FixedColumnSplitter.Visible = false;
            this.grdSelected.Location = new System.Drawing.Point(393, 31);
            this.grdSelected.RowSelectorPane.Visible = false;
            // 
            // grdAvailable
            // 
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            this.grdAvailable.Location = new System.Drawing.Point(8, 31);
            this.grdAvailable.RowSelectorPane.Visible = false;
            // 
            // pnlDetail
            // 
            this.pnlDetail.Location = new System.Drawing.Point(0, 323);
            this.pnlDetail.Size = new System.Drawing.Size(694, 4);
            // 
            // chkInactive
            // 
            this.chkInactive.AssociatedLabel = null;
            this.chkInactive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkInactive.IsDirty = false;
            this.chkInactive.Location = new System.Drawing.Point(11, 7);
            this.chkInactive.Name = "chkInactive";
            this.chkInactive.Required = false;
            this.chkInactive.Size = new System.Drawing.Size(144, 14);
            this.chkInactive.TabIndex = 2;
            this.chkInactive.Text = "Include Inactive Patients";
            // 
            // grpSearch
            // 
            this.grpSearch.AssociatedLabel = null;
            this.grpSearch.CanGrowHorizontally = false;
            this.grpSearch.CanGrowVertically = false;
            this.grpSearch.Controls.Add(this.txtPatientName);
            this.grpSearch.Controls.Add(this.lblName);
            this.grpSearch.Controls.Add(this.lblSite);
            this.grpSearch.Controls.Add(this.cboSite);
            this.grpSearch.Controls.Add(this.cboCounselor);
            this.grpSearch.Controls.Add(this.lblPhase);
            this.grpSearch.Controls.Add(this.lblCounselor);
            this.grpSearch.Controls.Add(this.cboPhase);
            this.grpSearch.FixedHeight = 0D;
            this.grpSearch.FixedWidth = 0D;
            this.grpSearch.HeightFactor = 1D;
            this.grpSearch.Location = new System.Drawing.Point(8, 9);
            this.grpSearch.Name = "grpSearch";
            this.grpSearch.Required = false;
            this.grpSearch.Size = new System.Drawing.Size(675, 75);
            this.grpSearch.TabIndex = 0;
            this.grpSearch.TabStop = false;
            this.grpSearch.Text = "Search Criteria";
            this.grpSearch.WidthFactor = 1D;
            // 
            // txtPatientName
            // 
            this.txtPatientName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientName.Enabled = false;
            this.txtPatientName.Location = new System.Drawing.Point(72, 45);
            this.txtPatientName.Name = "txtPatientName";
            this.txtPatientName.Size = new System.Drawing.Size(145, 20);
            this.txtPatientName.TabIndex = 9;
            this.txtPatientName.Visible = false;
            this.txtPatientName.TextChanged += new System.EventHandler(this.txtPatientName_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Enabled = false;
            this.lblName.Location = new System.Drawing.Point(34, 48);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(32, 13);
            this.lblName.TabIndex = 8;
            this.lblName.Text = "Filter:";
            this.lblName.Visible = false;
            // 
            // lblSite
            // 
            this.lblSite.AssociatedLabel = null;
            this.lblSite.IsDataLabel = false;
            this.lblSite.Location = new System.Drawing.Point(452, 21);
            this.lblSite.Name = "lblSite";
            this.lblSite.Required = false;
            this.lblSite.Size = new System.Drawing.Size(70, 13);
            this.lblSite.TabIndex = 7;
            this.lblSite.Text = "Site:";
            this.lblSite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboSite
            // 
            this.cboSite.AssociatedLabel = this.lblSite;
            this.cboSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSite.FormattingEnabled = true;
            this.cboSite.IsDirty = false;
            this.cboSite.Location = new System.Drawing.Point(528, 17);
            this.cboSite.Name = "cboSite";
            this.cboSite.Required = false;
            this.cboSite.Size = new System.Drawing.Size(145, 21);
            this.cboSite.TabIndex = 6;
            // 
            // cboCounselor
            // 
            this.cboCounselor.AssociatedLabel = null;
            this.cboCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCounselor.FormattingEnabled = true;
            this.cboCounselor.IsDirty = false;
            this.cboCounselor.Location = new System.Drawing.Point(72, 18);
            this.cboCounselor.Name = "cboCounselor";
            this.cboCounselor.Required = false;
            this.cboCounselor.Size = new System.Drawing.Size(145, 21);
            this.cboCounselor.TabIndex = 1;
            this.cboCounselor.TextChanged += new System.EventHandler(this.cboCounselor_TextChanged);
            // 
            // lblPhase
            // 
            this.lblPhase.AssociatedLabel = null;
            this.lblPhase.IsDataLabel = false;
            this.lblPhase.Location = new System.Drawing.Point(225, 22);
            this.lblPhase.Name = "lblPhase";
            this.lblPhase.Required = false;
            this.lblPhase.Size = new System.Drawing.Size(70, 13);
            this.lblPhase.TabIndex = 5;
            this.lblPhase.Text = "Phase Level:";
            this.lblPhase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCounselor
            // 
            this.lblCounselor.AssociatedLabel = null;
            this.lblCounselor.IsDataLabel = false;
            this.lblCounselor.Location = new System.Drawing.Point(6, 22);
            this.lblCounselor.Name = "lblCounselor";
            this.lblCounselor.Required = false;
            this.lblCounselor.Size = new System.Drawing.Size(60, 14);
            this.lblCounselor.TabIndex = 4;
            this.lblCounselor.Text = "Counselor:";
            this.lblCounselor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboPhase
            // 
            this.cboPhase.AssociatedLabel = null;
            this.cboPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPhase.FormattingEnabled = true;
            this.cboPhase.IsDirty = false;
            this.cboPhase.Location = new System.Drawing.Point(301, 18);
            this.cboPhase.Name = "cboPhase";
            this.cboPhase.Required = false;
            this.cboPhase.Size = new System.Drawing.Size(145, 21);
            this.cboPhase.TabIndex = 2;
            // 
            // chkIncludeInactive
            // 
            this.chkIncludeInactive.AssociatedLabel = null;
            this.chkIncludeInactive.AutoSize = true;
            this.chkIncludeInactive.IsDirty = false;
            this.chkIncludeInactive.Location = new System.Drawing.Point(8, 9);
            this.chkIncludeInactive.Name = "chkIncludeInactive";
            this.chkIncludeInactive.Required = false;
            this.chkIncludeInactive.Size = new System.Drawing.Size(173, 17);
            this.chkIncludeInactive.TabIndex = 13;
            this.chkIncludeInactive.Text = "Include Inactive Patients in List";
            this.chkIncludeInactive.CheckedChanged += new System.EventHandler(this.chkIncludeInactive_CheckedChanged);
            // 
            // PatientSelection
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(694, 359);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PatientSelection";
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Protected virtual, so a derived form can change when a counselor change reloads. The
        /// designer wires it to TextChanged, so it runs on every change of the shown text and not
        /// only on a new selection.
        /// </summary>
        protected virtual void cboCounselor_TextChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "cboCounselor_TextChange";
            try
            {
                // SelectedIndex of -1 means the text changed without a real pick, so no reload is
                // done.
                if ((this.cboCounselor.SelectedIndex > -1) && !mbLoading)
                {
                    this.LoadAvailableGrid();
                }
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                // Errors are shown here and not rethrown, because an exception escaping an event
                // handler would travel up through the control's event into the message loop.
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }

        }

        protected virtual void cboPhase_SelectedValueChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "cboPhase_SelectedValueChanged";
            try
            {
                // Ignores the cleared state that arises while the combo is rebound.
                if ((this.cboPhase.SelectedIndex > -1) && !mbLoading)
                {
                    // The reload reads all of the criteria afresh, so the new phase is combined
                    // with the current counselor, site, inactive flag and filter text.
                    this.LoadAvailableGrid();
                }
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }

        protected virtual void cboSite_SelectedValueChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "cboSite_SelectedValueChanged";
            try
            {
                // Unlike the counselor and phase handlers, the site handler does not check
                // SelectedIndex, so a cleared site still reloads with an empty site string.
                if (!mbLoading)
                {
                    this.LoadAvailableGrid();
                }
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }

        private void chkIncludeInactive_CheckedChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "chkIncludeInactive_CheckedChanged";
            try
            {
                if (!mbLoading)
                {
                    // The handler does not look at the new checked state. LoadAvailableGrid reads
                    // chkIncludeInactive.Checked itself, so a toggle in either direction reloads.
                    this.LoadAvailableGrid();
                }
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }

        /// <summary>
        /// Nothing in this form attaches this handler; it does the same reload as
        /// txtPatientName_TextChanged.
        /// </summary>
        private void txtPatientID_TextChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "txtPatientID_TextChanged";
            try
            {
                if (!mbLoading)
                {
                    this.LoadAvailableGrid();
                }
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }

        private void txtPatientName_TextChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD = "txtPatientName_TextChanged";
            try
            {
                if (!mbLoading)
                {
                    // Runs on every keystroke, and each one makes a full service call before
                    // filtering, because the filter is applied to a freshly fetched list and not
                    // to the one already shown.
                    this.LoadAvailableGrid();
                }
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQLex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SQLex));
            }
            catch (System.Exception SysEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CURRENT_METHOD, SysEx));
            }
        }

    }  // End PatientSelection Class
} // End Solsalio.Client Namespace

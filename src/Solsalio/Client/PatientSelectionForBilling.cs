/*
 * Extends a patient-selection dialog with payer/rate and site-group filters for choosing patients
 * to bill. LoadListsAndCombos fills the filter combos while mbLoading is set, so their change
 * handlers skip reloading. Afterwards, a payer or site-group change calls LoadAvailableGrid. That
 * method queries the patient-selection service with every current filter, narrows the result by
 * the typed name and rebinds both grids with patient column titles. Display sets the OK button
 * from a security check, then hands off to the base dialog.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Xceed.Grid;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared.Interfaces;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientSelection;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public class PatientSelectionForBilling : PatientSelection
    {
        private NStandardCombo cboSiteGroup;
        private NLabel nLabel2;
        private NStandardCombo cboPayer;
        private NLabel nLabel1;
        /// <summary>
        /// Passed to the base dialog as its source list; assigned only by getData.
        /// </summary>
        private PatientSelections patientSelection;
        /// <summary>
        /// Reset to an empty collection by getData.
        /// </summary>
        private PatientSelections selectedSelection;
        private IPatientSelectionInfoMgr patientSelectionInfo;

        /// <summary>
        /// Adds the payer and site-group combos with their labels to the search group and moves the
        /// site label and combo. Each SetChildIndex(…, 0) brings that control to the front, so the
        /// last call leaves cboSiteGroup topmost.
        /// </summary>
        private void InitializeComponent()
        {
            this.nLabel1 = new NLabel();
            this.cboPayer = new NStandardCombo();
            this.nLabel2 = new NLabel();
            this.cboSiteGroup = new NStandardCombo();
            this.grpSearch.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            this.SuspendLayout();
            // 
            // grpSearch
            //
            this.grpSearch.Controls.Add(this.cboSiteGroup);
            this.grpSearch.Controls.Add(this.nLabel2);
            this.grpSearch.Controls.Add(this.cboPayer);
            this.grpSearch.Controls.Add(this.nLabel1);
            this.grpSearch.Controls.SetChildIndex(this.txtPatientName, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboPhase, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblCounselor, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblPhase, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboCounselor, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboSite, 0);
            this.grpSearch.Controls.SetChildIndex(this.lblSite, 0);
            this.grpSearch.Controls.SetChildIndex(this.nLabel1, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboPayer, 0);
            this.grpSearch.Controls.SetChildIndex(this.nLabel2, 0);
            this.grpSearch.Controls.SetChildIndex(this.cboSiteGroup, 0);
            // 
            // lblSite
            //
            this.lblSite.Location = new System.Drawing.Point(452, 22);
            // 
            // cboSite
            //
            this.cboSite.Location = new System.Drawing.Point(528, 18);
            // 
            // grdSelected - FixedColumnSplitter
            //
            this.grdSelected.FixedColumnSplitter.Visible = false;
            // 
            // grdSelected - RowSelectorPane
            //
            this.grdSelected.RowSelectorPane.Visible = false;
            // 
            // grdAvailable - FixedColumnSplitter
            //
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            // 
            // grdAvailable - RowSelectorPane
            //
            this.grdAvailable.RowSelectorPane.Visible = false;
            // 
            // nLabel1
            //
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(462, 48);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(60, 13);
            this.nLabel1.TabIndex = 10;
            this.nLabel1.Text = "Site Group:";
            // 
            // cboPayer
            //
            this.cboPayer.AssociatedLabel = null;
            this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayer.FormattingEnabled = true;
            this.cboPayer.IsDirty = false;
            this.cboPayer.Location = new System.Drawing.Point(301, 45);
            this.cboPayer.Name = "cboPayer";
            this.cboPayer.Required = false;
            this.cboPayer.Size = new System.Drawing.Size(145, 21);
            this.cboPayer.TabIndex = 11;
            this.cboPayer.SelectedIndexChanged += new System.EventHandler(this.cboPayer_SelectedIndexChanged);
            // 
            // nLabel2
            //
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(225, 48);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(65, 13);
            this.nLabel2.TabIndex = 12;
            this.nLabel2.Text = "Payer/Rate:";
            // 
            // cboSiteGroup
            //
            this.cboSiteGroup.AssociatedLabel = null;
            this.cboSiteGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSiteGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSiteGroup.FormattingEnabled = true;
            this.cboSiteGroup.IsDirty = false;
            this.cboSiteGroup.Location = new System.Drawing.Point(528, 45);
            this.cboSiteGroup.Name = "cboSiteGroup";
            this.cboSiteGroup.Required = false;
            this.cboSiteGroup.Size = new System.Drawing.Size(145, 21);
            this.cboSiteGroup.TabIndex = 13;
            this.cboSiteGroup.SelectedIndexChanged += new System.EventHandler(this.cboSiteGroup_SelectedIndexChanged);
            // 
            // PatientSelectionForBilling
            //
            this.ClientSize = new System.Drawing.Size(694, 359);
            this.Name = "PatientSelectionForBilling";
            this.grpSearch.ResumeLayout(false);
            this.grpSearch.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            this.ResumeLayout(false);

        }

        #region General Methods and Event Handlers

        public PatientSelectionForBilling()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The catch uses a bare throw, so exceptions reach the caller with their original stack
        /// trace.
        /// </summary>
        public DialogResult Display(string psFormTitle, SdiForm parent, SelectionFormCollection selectedValues)
        {
            try
            {
                parentForm = parent;

                // OK is enabled only when the user's security collection grants add permission for
                // this pair of arguments.
                btnOK.Enabled = parent.appObject.SecurityAccessCollection.HasAddPermission(1, 95);

                return base.Display("Select Patients", parent, patientSelection, selectedValues);
            }
            catch (Exception)
            {
                throw;
            }
        }


        protected override void InitAvailableGrid()
        {
            base.InitAvailableGrid();
        }

        protected override void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos";

            try
            {
                // While mbLoading is true, the payer and site-group handlers ignore the index
                // changes that binding raises. It is cleared only on the success path.
                mbLoading = true;
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboSiteGroup, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctClinicGroups);
                // Fills the payer combo from billing_payers_v, with natural_id as the value and
                // payer_name as the text.
                CommonMethods.FillBoundCombo(parentForm.Server, "natural_id", "payer_name", "billing_payers_v", cboPayer, null, false, false, "payer_name");

                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboCounselor, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCounselors);

                mbLoading = true;

                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPhase, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPhaseTypes);
                cboPhase.SelectedValueChanged += new EventHandler(cboPhase_SelectedValueChanged);

                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboCounselor, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCounselors);

                cboSite.DisplayMember = "Name";
                cboSite.ValueMember = "ID";
                // Shows the sites the user may access after security filtering.
                cboSite.DataSource = parentForm.appObject.SiteList.AllHomeSitesAfterSecurity;
                // Preselects the first site; with an empty list this assignment throws, and the
                // error is wrapped below.
                cboSite.SelectedIndex = 0;
                // Attached after the preselection, so setting SelectedIndex does not raise this
                // handler.
                cboSite.SelectedValueChanged += new EventHandler(cboSite_SelectedValueChanged);

                mbLoading = false;
            }
            catch (TortaraException ex)
            {
                // An existing TortaraException gets this frame pushed onto its call stack instead
                // of being wrapped again.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Loads no-dose patient info for the selected site only, passing false and zeros for the
        /// other arguments, and starts an empty selected collection.
        /// </summary>
        private void getData()
        {
            string METHOD_NAME = "getData";

            try
            {
                string site = Convert.ToString(cboSite.SelectedValue);

                // Runs the service call on the thread pool and blocks on Result. A failure arrives
                // as an AggregateException, which the generic branch wraps.
                patientSelection = Task.Run(() => PatientSelectionInfoServiceWrapper.GetNoDoseInfoPatients(false, 0, 0, site, 0)).Result;

                selectedSelection = new PatientSelections();

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        #endregion General Methods and Event Handlers

        #region Event Handlers

        /// <summary>
        /// Event handlers have no caller to rethrow to, so errors are shown to the user here.
        /// </summary>
        private void cboPayer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "cboPayer_SelectedIndexChanged";

            try
            {
                if (!mbLoading)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Mirrors the payer handler: reloads the available grid unless combos are still loading.
        /// </summary>
        private void cboSiteGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "cboSiteGroup_SelectedIndexChanged";

            try
            {
                if (!mbLoading)
                {
                    LoadAvailableGrid();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion Event Handlers

        #region Data Methods

        /// <summary>
        /// Rebuilds the available list from the current filters. Failures are wrapped in
        /// TortaraException and passed to the caller.
        /// </summary>
        protected override void LoadAvailableGrid()
        {
            int iCounselorId;
            int iPhaseId;
            int payer;
            int siteGroup;
            string METHOD_NAME = "LoadAvailableGrid()";
            try
            {
                // Phase stays 0 when nothing is selected; TryParse also yields 0 on unparsable
                // text.
                iPhaseId = 0;
                // A null counselor SelectedValue throws here, and the generic branch wraps it.
                int.TryParse(cboCounselor.SelectedValue.ToString(), out iCounselorId);
                if (cboPhase.SelectedValue != null)
                {
                    int.TryParse(cboPhase.SelectedValue.ToString(), out iPhaseId);

                }
                payer = 0;
                siteGroup = 0;
                // A DBNull.Value selection leaves the filter at 0. A plain null passes the check,
                // but Convert.ToInt32(null) also returns 0.
                if (cboPayer.SelectedValue != DBNull.Value)
                {
                    payer = Convert.ToInt32(cboPayer.SelectedValue);
                }
                if (cboSiteGroup.SelectedValue != DBNull.Value)
                {
                    siteGroup = Convert.ToInt32(cboSiteGroup.SelectedValue);
                }
                // Sends every filter to the billing query in one call, with 0 for unset numeric
                // filters, and blocks on the result.
                AvailableCollection = Task.Run(() => PatientSelectionInfoServiceWrapper.GetPatientsForBilling(chkIncludeInactive.Checked, iCounselorId, iPhaseId, Convert.ToString(cboSite.SelectedValue), payer, siteGroup)).Result;

                string name = txtPatientName.Text;
                // Keeps an item if it is already selected, its upper-cased Description contains
                // the text, or its DisplayId does. For example, typing "SMI" keeps "Smith, Ann"
                // (upper "SMITH, ANN"), while "Jones" with DisplayId "77" is removed.
                if (name != string.Empty)
                {
                    for (int n = 0; n < AvailableCollection.Count; n++)
                    {
                        SelectionFormItem item = AvailableCollection[n];
                        if (!_selectedValues.Contains(item) && !item.Description.ToUpper().Contains(name) && !item.DisplayId.Contains(name))
                        {
                            AvailableCollection.RemoveAt(n);
                            // RemoveAt shifts the next item into index n, so n steps back to
                            // examine it on the next pass.
                            n--;
                        }
                    }
                }

                // The old binding is cleared before binding the newly fetched collection.
                ClearAvailableGridBinding();
                BindAvailableGrid();

                // Titles are reapplied after every rebind, on columns 2 and 0 of both grids.
                grdAvailable.Columns[2].Title = "Patient ID";
                grdAvailable.Columns[0].Title = "Patient Name";

                grdSelected.Columns[2].Title = "Patient ID";
                grdSelected.Columns[0].Title = "Patient Name";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        #endregion Data Methods
    }
}

/*
 * Sets up the claims form and its search criteria. Display replaces the claim and service-line
 * collections, then runs InitForm, InitGrid, FillDataLabels, LoadListAndCombos and SetButtonState
 * in that order. InitForm fetches billingFilter from the server once; LoadPayerCategoryCombo and
 * LoadBillableServicesCLB then filter that list in memory by the chosen date range, first filling
 * cboPayer and then clbServices from the chosen payer or category. SetButtonState enables buttons
 * from currentMode, user permissions and the contents of _Claims, and ValidateCriteria checks the
 * service and date inputs. Every method pushes its name onto a TortaraException's call stack, or
 * wraps any other exception in one, before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Integration;
using Xceed.Grid;
using Xceed.SmartUI;
using Xceed.Editors;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client;
using static Tortara.Framework.WebAPI.Client.ServiceWrappers.BillingFilterWrapper;

namespace Solsalio.Client
{
    public partial class BillingClaimsMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Set the Enabled status of all buttons based on the status of the page (is the form loaded?)
        /// </summary>
        private void SetButtonState()
        {
            // mName is the frame name this method adds to the TortaraException call stack in the
            // catch blocks below.
            string mName = "SetButtonState()";

            try
            {
                // In initial mode no claims are loaded, so every action that works on claims is
                // disabled while clear, close, select-all and patient search stay on; any other
                // mode besides initial and loaded leaves every control as it was.
                if (this.currentMode == mode.initial)
                {
                    this.btnCreateClaims.Enabled = false;
                    this.btnClear.Enabled = true;
                    this.btnClose.Enabled = true;
                    this.btnDeleteAll.Enabled = false;
                    this.btnDeleteSelected.Enabled = false;
                    this.btnResetAll.Enabled = false;
                    this.btnResetSelected.Enabled = false;
                    this.btnEditSLs.Enabled = false;
                    this.btnExport.Enabled = false;
                    this.btnSelectAll.Enabled = true;
                    this.btnPatientSearch.Enabled = true;

                    this.rbtnPayer.Enabled = true;
                    this.rbtnCategory.Enabled = true;
                    this.grpExport.Enabled = false;
                }
                else if (this.currentMode == mode.loaded)
                {
                    // In loaded mode each claim action needs the matching permission from the
                    // application's security collection, and delete and edit also need at least
                    // one claim in _Claims.
                    this.btnCreateClaims.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, 182);
                    this.btnClear.Enabled = true;
                    this.btnClose.Enabled = true;
                    this.btnDeleteAll.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 182) && _Claims.Count > 0;
                    this.btnDeleteSelected.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 182) && _Claims.Count > 0;
                    this.btnEditSLs.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(SecurityModules.Client, 182) && _Claims.Count > 0;
                    // Both reset buttons need an access permission and at least one claim already
                    // marked Submitted; for example, three loaded claims with none submitted leave
                    // both reset buttons disabled.
                    this.btnResetAll.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 43) && _Claims.Cast<Claim>().Where(item => item.Submitted == true).Count() > 0;
                    this.btnResetSelected.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 43) && _Claims.Cast<Claim>().Where(item => item.Submitted == true).Count() > 0;
                    this.btnExport.Enabled = true;
                    this.btnSelectAll.Enabled = true;
                    this.btnPatientSearch.Enabled = true;

                    this.rbtnPayer.Enabled = true;
                    this.rbtnCategory.Enabled = true;
                    // The export group is enabled only in loaded mode, so export settings stay
                    // locked until a load has happened.
                    this.grpExport.Enabled = true;
                }
            }
            catch (TortaraException netEx)
            {
                // A TortaraException gets this method's frame added and is rethrown. SQL errors
                // and all other errors are wrapped once here, so each method appears a single time
                // in the call stack.
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
        }

        public override void Display(params string[] arguments)
        {
            string mName = "Display()";

            try
            {
                this.Show();
                pnlMain.Visible = true;
                // Fresh empty collections replace any earlier results, so a repeated Display
                // starts clean; because SetButtonState reads _Claims.Count, the count-gated
                // buttons stay off in loaded mode until claims are added.
                this._Claims = new List<Claim>();
                this._selectedClaim = new Claim();
                this._ServiceLines = new List<ServiceLine>();

                // InitForm fetches billingFilter, which LoadPayerCategoryCombo and
                // LoadBillableServicesCLB filter, so it has to run before either of them;
                // SetButtonState comes last so the buttons match the state the other steps leave
                // behind.
                this.InitForm();
                this.InitGrid();
                this.FillDataLabels();
                this.LoadListAndCombos();
                this.SetButtonState();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
            finally
            {
                // The finally block leaves the main panel visible even when one of the setup steps
                // throws.
                pnlMain.Visible = true;
            }
        }

        protected void CaptureGridEvents(bool on)
        {
            string mName = "CaptureGridEvents()";

            try
            {
                // Each handler is removed before it is added, and removing a delegate that is not
                // attached does nothing, so calling this with true more than once still leaves a
                // single subscription and each event fires its handler once.
                if (on)
                {
                    this.grdMain.SelectedRowsChanged -= new EventHandler(grdMain_SelectedRowsChanged);
                    this.grdMain.SelectedRowsChanged += new EventHandler(grdMain_SelectedRowsChanged);

                    // Double-clicks on existing data rows and on the cells of the data row
                    // template both lead to btnEditSL_Click.
                    foreach (DataRow r in this.grdMain.DataRows)
                    {
                        r.DoubleClick -= new EventHandler(btnEditSL_Click);
                        r.DoubleClick += new EventHandler(btnEditSL_Click);
                    }
                    foreach (DataCell c in this.grdMain.DataRowTemplate.Cells)
                    {
                        c.DoubleClick -= new EventHandler(btnEditSL_Click);
                        c.DoubleClick += new EventHandler(btnEditSL_Click);
                    }
                }
                else
                {
                    // With false the same handlers are only detached, so the grid can be changed
                    // without grdMain_SelectedRowsChanged or the double-click edit running.
                    this.grdMain.SelectedRowsChanged -= new EventHandler(grdMain_SelectedRowsChanged);

                    foreach (DataRow r in this.grdMain.DataRows)
                    {
                        r.DoubleClick -= new EventHandler(btnEditSL_Click);
                    }
                    foreach (DataCell c in this.grdMain.DataRowTemplate.Cells)
                    {
                        c.DoubleClick -= new EventHandler(btnEditSL_Click);
                    }
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
        }

        /// <summary>
        /// Fetch lookup data for form population, & Populate default values for entry controls 
        /// </summary>
        private void InitForm()
        {
            string mName = "InitForm";

            try
            {
                // The wait cursor covers the server fetch; the finally block restores the default
                // cursor whether the fetch succeeds or throws.
                this.Cursor = Cursors.WaitCursor;
                // Task.Run moves the call onto the thread pool and .Result blocks this method
                // until the filter list arrives; a failure inside the task surfaces as an
                // AggregateException, which the general catch below wraps.
                this.billingFilter = Task.Run(() => GetBillableServiceFilter(MainSDIForm.Server)).Result;

                // The defaults are payer mode, the create button off and the unsubmitted option
                // checked.
                this.rbtnPayer.Checked = true;
                this.btnCreateClaims.Enabled = false;
                this.chkUnsubmitted.Checked = true;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
		/// A new row gained focus: pick up the selected claim and refresh its service lines.
		/// </summary>
        private void CurrentRowChanged()
        {
            string mName = "CurrentRowChanged";

            try
            {
                // Group header rows are GroupManagerRow instances and are not read as claims, so
                // _selectedClaim is replaced only for a data row with a selection; otherwise it
                // keeps its previous value.
                if (this.grdMain.CurrentRow.GetType() != typeof(GroupManagerRow) && this.grdMain.SelectedRows.Count != 0)
                {
                    this._selectedClaim = this.FillClaimFromSelectedRow();

                    // Resetting a single claim is offered only when that claim is submitted and
                    // the user also has the access permission.
                    if (this._selectedClaim.Submitted)
                    {
                        this.btnResetSelected.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 43);
                    }
                    else
                    {
                        this.btnResetSelected.Enabled = false;
                    }
                }
                // This call runs even when the current row was a group header, using whatever
                // _selectedClaim then holds.
                this.UpdateOwnedServiceLines(false);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
        }

        private void LoadPayerCategoryCombo()
        {
            string mName = "LoadPayerCategoryCombo";
            try
            {
                // The date-overlap filter needs both dates, so cboPayer keeps its previous
                // contents until both are set.
                if (this.dteFromDate.BindableValue != System.DBNull.Value && this.dteToDate.BindableValue != System.DBNull.Value)
                {
                    if (rbtnCategory.Checked)
                    {
                        // A filter row is kept when its range overlaps the chosen range: it starts
                        // on or before To date and either has no end or ends on or after From
                        // date. For example, with 1 Mar to 31 Mar, a row from 15 Feb to 10 Mar is
                        // kept and one ending 28 Feb is dropped. Rows without a category are
                        // skipped, and GroupBy with First keeps one entry per category.
                        List<IdDescriptionItem<int?, string>> categories = this.billingFilter
                                                        .Where(item => item.PayerCatId != null 
                                                            && item.FromDate.Date <= dteToDate.Value.Date
                                                            && (item.ToDate == null || item.ToDate.Value.Date >= dteFromDate.Value.Date))
                                                        .GroupBy(item => item.PayerCatId)
                                                        .Select(grp => grp.First())
                                                        .Select(cat => new IdDescriptionItem<int?, string>(cat.PayerCatId, cat.PayerCatAbbrev + " - " + cat.PayerCatDescription))
                                                        .OrderBy(cat => cat.Desc)
                                                        .ToList();

                        // The handler is detached while DataSource is replaced, because rebinding
                        // a ComboBox changes its selected index, and it is reattached once the
                        // binding is complete.
                        this.cboPayer.SelectedIndexChanged -= new System.EventHandler(cboPayer_SelectedIndexChanged);

                        this.cboPayer.DataSource = categories;
                        // ID becomes SelectedValue, which LoadBillableServicesCLB casts to int and
                        // compares to PayerCatId in category mode or PayerId in payer mode.
                        this.cboPayer.ValueMember = "ID";
                        this.cboPayer.DisplayMember = "Desc";

                        this.cboPayer.SelectedIndexChanged += new System.EventHandler(this.cboPayer_SelectedIndexChanged);
                    }
                    else
                    {
                        // Payer mode uses the same date-overlap test, keeps one entry per PayerId
                        // and labels each entry with the payer abbreviation and name, sorted by
                        // that label.
                        List<IdDescriptionItem<int, string>> payers = this.billingFilter
                                                        .Where(item => item.FromDate.Date <= this.dteToDate.Value.Date
                                                            && (item.ToDate == null || item.ToDate.Value.Date >= this.dteFromDate.Value.Date))
                                                        .GroupBy(item => item.PayerId)
                                                        .Select(grp => grp.First())
                                                        .Select(item => new IdDescriptionItem<int, string>(item.PayerId, item.PayerAbbrev + " - " + item.PayerName))
                                                        .OrderBy(item => item.Desc)
                                                        .ToList();

                        this.cboPayer.SelectedIndexChanged -= new System.EventHandler(cboPayer_SelectedIndexChanged);

                        // load the data source
                        this.cboPayer.DataSource = payers;

                        // set the member properties
                        this.cboPayer.ValueMember = "ID";
                        this.cboPayer.DisplayMember = "Desc";

                        // re-attach the event
                        this.cboPayer.SelectedIndexChanged += new System.EventHandler(this.cboPayer_SelectedIndexChanged);
                    }
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
        }

        private void LoadBillableServicesCLB()
        {
            string mName = "LoadBillableServicesCLB";
            try
            {
                // SelectedIndex -1 means no payer or category is chosen, so the service list is
                // emptied instead of filtered.
                if (this.cboPayer.SelectedIndex != -1)
                {
                    if (rbtnCategory.Checked)
                    {
                        List<IdDescriptionItem<int, string>> bSvcs = this.billingFilter
                                                        .Where(item => item.PayerCatId == (int)this.cboPayer.SelectedValue
                                                            && item.FromDate.Date <= this.dteToDate.Value.Date
                                                            && (item.ToDate == null || item.ToDate.Value.Date >= this.dteFromDate.Value.Date))
                                                        .GroupBy(item => item.BillableServiceId)
                                                        .Select(grp => grp.First())
                                                        .Select(item => new IdDescriptionItem<int, string>(item.BillableServiceId, item.PayerAbbrev + " - " + item.BillableServiceName))
                                                        .OrderBy(item => item.Desc)
                                                        .ToList();

                        this.clbServices.DataSource = bSvcs;
                        this.clbServices.ValueMember = "ID";
                        this.clbServices.DisplayMember = "Desc";
                    }
                    else
                    {
                        List<IdDescriptionItem<int, string>> bSvcs = this.billingFilter
                                                        .Where(item => item.PayerId == (int)this.cboPayer.SelectedValue
                                                            && item.FromDate.Date <= this.dteToDate.Value.Date
                                                            && (item.ToDate == null || item.ToDate.Value.Date >= this.dteFromDate.Value.Date))
                                                        .GroupBy(item => item.BillableServiceId)
                                                        .Select(grp => grp.First())
                                                        .Select(item => new IdDescriptionItem<int, string>(item.BillableServiceId, item.PayerAbbrev + "-" + item.BillableServiceName))
                                                        .OrderBy(item => item.Desc)
                                                        .ToList();

                        this.clbServices.DataSource = bSvcs;
                        this.clbServices.ValueMember = "ID";
                        this.clbServices.DisplayMember = "Desc";
                    }
                    // After either rebinding, unselectAllServices runs on the new list.
                    this.unselectAllServices();
                }
                else
                {
                    // DataSource is cleared first because WinForms does not allow the Items
                    // collection of a bound list box to be modified while a data source is set.
                    this.clbServices.DataSource = null;
                    this.clbServices.Items.Clear();
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
        }

        /// <summary>
		/// Populate all the comboboxes and listboxes
		/// </summary>
		private void LoadListAndCombos()
        {
            string mName = "LoadListAndCombos";
            try
            {
                // The receiver format combo is filled through the shared FillBoundCombo helper,
                // using the named stored procedure and two column names.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.cboReceiverFormat, MainSDIForm.Server, "billing_receiver_format_retrieve_for_combo_p", "receiver_organization_name", "natural_id");
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
        }

        private bool ValidateCriteria()
        {
            string mName = "ValidateCriteria";
            try
            {
                // validForm tracks required fields and allDates tracks date order, so each kind of
                // failure shows its own message and either one makes the method return false.
                bool validForm = true;
                bool allDates = true;

                // A failing check colours the field's label Firebrick, and a passing check resets
                // it to Color.Empty, which clears a highlight left by an earlier attempt.
                if (this.clbServices.CheckedItems.Count == 0)
                {
                    validForm = false;
                    this.clbServices.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                }
                else
                {
                    this.clbServices.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
                }

                if (this.dteFromDate.BindableValue == System.DBNull.Value)
                {
                    validForm = false;
                    this.dteFromDate.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                }
                else
                {
                    this.dteFromDate.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
                }

                if (this.dteToDate.BindableValue == System.DBNull.Value)
                {
                    validForm = false;
                    this.dteToDate.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                }
                else
                {
                    this.dteToDate.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
                }

                // Order is checked only when both dates are present. For example, From 10 Mar and
                // To 5 Mar shows the order warning and returns false even though validForm stays
                // true.
                if (this.dteFromDate.BindableValue != System.DBNull.Value && this.dteToDate.BindableValue != System.DBNull.Value)
                {
                    if ((System.DateTime)this.dteToDate.BindableValue < (System.DateTime)this.dteFromDate.BindableValue)
                    {
                        allDates = false;
                        this.dteToDate.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                        System.Windows.Forms.MessageBox.Show("To Date cannot be set before the From Date!", "Claims Generator", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }

                if (!validForm)
                {
                    // The missing-field warning appears once for all failed fields, after the
                    // date-order warning when both apply.
                    System.Windows.Forms.MessageBox.Show("One or more required fields are missing or invalid.  Update the highlighted fields and try again.", "Claims Generator", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                // The result is true only when every required field is present and To date is not
                // before From date.
                return validForm && allDates;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, mName); throw netEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, sqlEx);
            }
            catch (Exception exc)
            {
                throw new TortaraException(System.String.Empty, CLASS_NAME, mName, exc);
            }
        }
    }
}

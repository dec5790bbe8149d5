/*
 * Gathers the criteria for billing charges on a Windows Forms child document. Once the form is
 * shown, it loads billable-service filter entries from a web service and narrows them by the
 * chosen date range into a payer or payer-category combo and a checked list of services. Display
 * runs setup in a fixed order: InitForm, InitGrid, SetButtonState, then SetSecurity. The Filter
 * and Charges lists are created on first use, so readers never see null. Helper methods wrap
 * failures in TortaraException tagged with the class and method name and rethrow them, while
 * Control_ValueChanged shows errors itself.
 */
using System;
using System.Data;
using Janus.Windows.GridEX;
using Solsalio.Integration;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Remote = Tortara.Framework.Remote.Shared;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Billing.Shared;
using System.Windows.Forms;
using Tortara.Framework.WebAPI.Shared;
using Xceed.Editors;
using Xceed.Grid;
using System.Drawing;
using Janus.Windows.Schedule;

namespace Solsalio.Client
{
    public partial class BillingChargeMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region local variables and constants

        /// <summary>
        /// Paired with each method's own name, this tags the TortaraException call stack so a
        /// reported error points to the method that failed.
        /// </summary>
        private const string CLASS_NAME = "BillingChargeMgmt";

        private const string COL_JOURNALID = "JournalId";
        private const string COL_NATURALID = "NaturalId";
        private const string COL_PATIENTID = "PatientId";
        private const string COL_DISPLAYID = "DisplayId";
        private const string COL_PATIENT_NAME = "PatientName";
        private const string COL_BILLABLESERVICEID = "BillableServiceId";
        private const string COL_SERVICENAME = "ServiceName";
        private const string COL_ALLOWEDIT = "AllowEdit";
        private const string COL_PATIENT_RESPONSIBILITY = "PatientResponsibility";
        private const string COL_THIRDPARTY_RESPONSIBILITY = "ThirdPartyResponsibility";
        private const string COL_PATIENT_RESPONSIBILITY_ORIG = "OrigPatientResponsibility";
        private const string COL_THIRDPARTY_RESPONSIBILITY_ORIG = "OrigThirdPartyResponsibility";
        private const string COL_TOTAL = "Total";
        private const string COL_UNITS = "Units";
        private const string COL_CHARGE_DATE = "ChargeDate";
        private NGroupBox gbBillingDetail;
        private NButton btnClose;
        private NGroupBox gbBillableItems;
        private NButton btnSave;
        private NButton btnEdit;
        private NLabel lblPayerTotal;
        private NLabel lblPatientTotal;
        private NGrid grdMain;
        private NGroupBox gbBillingCriteria;
        private NLabel lblServices;
        private NJanusCalendar dteToDate;
        private NLabel lblToDate;
        private NJanusCalendar dteFromDate;
        private NLabel lblFromDate;
        private NCheckedListBox clbServices;
        private NStandardCombo cboPayer;
        private NSimpleTextBox txtPatientID;
        private NButton btnPatientSearch;
        private NButton btnSelectAll;
        private NLabel lblTopPatientId;
        private NLabel lblTotal;
        private NButton btnGenerateNew;
        private NLabel lblTotDiscount;
        private NButton btnClear;
        private NLabel lblTotalVal;
        private NLabel lblPayerTotalVal;
        private NLabel lblPatientTotalVal;
        protected NNicePanel pnlDetails;
        private NLabel lblChargeTotalVal;
        private NLabel lblDiscountVal;
        private NLabel lblOriginalPayerResponsibilityVal;
        private NLabel lblOriginalPatientResponsibilityVal;
        private NLabel lblOriginalPatientResponsibility;
        private NLabel lblOriginalPayerResponsibility;
        private NLabel lblDiscount;
        private NLabel lblChargeTotal;
        private NNumericTextBox ntxtPayerResponsibility;
        private NLabel lblPatientResponsibility;
        private NLabel lblPayerResponsibility;
        private NNumericTextBox ntxtPatientResponsibility;
        private NLabel lblTotDiscountVal;
        private NButton btnViewExisting;
        private NButton btnDeleteSelected;
        private NLabel lblPayerCalc;
        private NLabel lblPatientCalc;
        private NButton btnDeleteAll;
        private NButton btnRegenAll;
        private NButton btnRegenSelected;
        private NButton btnUnSelectAll;
        private NGroupBox grpPayCat;
        private NRadioButton rbtnPayer;
        private NRadioButton rbtnCategory;
        private NButton btnChargeStatus;
        /// <summary>
        /// The form starts in View mode. SetSecurity enables Save only in Edit mode and keeps the
        /// generate and regenerate buttons off while in Edit.
        /// </summary>
        private FormModes currentMode = FormModes.View;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.GroupByRow groupByRow1;
        protected DataRowView currentRowView;
        private BindingSource _bs;
        private BindingSource CurrentBinding
        {
            get{ return _bs; }
            set{ _bs = value; }
        }
        private List<BillingCharge> _charges = null;
        private BillingCharge CurrentCharge { get; set; }
        private int _lastPayerOrCatId = 0;
        private List<BillingFilter> _billingFilter = null;

        /// <summary>
        /// Created on first read, so callers never need a null check. InitForm appends the service
        /// filter rows here, and both list loaders query it, grouping by key and keeping the first
        /// row of each group, so repeated rows collapse to one entry.
        /// </summary>
        private List<BillingFilter> Filter
        {
            get
            {
                if (_billingFilter == null)
                {
                    _billingFilter = new List<BillingFilter>();
                }
                return _billingFilter;
            }
        }
        /// <summary>
        /// Created on first read like Filter. Because this never returns null, the null test in
        /// SetSecurity always passes and only Any() decides whether Edit is enabled.
        /// </summary>
        private List<BillingCharge> Charges
        {
            get 
            {
                if (_charges == null)
                {
                    _charges = new List<BillingCharge>();
                }
                return _charges;
            }
        }
        private bool IsLoading { get; set; }
        private int _auditPreGenAuditRowCount = 0;
        private int _auditPostGenAuditRowCount = 0;
        #endregion

        private bool _lastIsPayerNotCat = true;

        /// <summary>
        /// Only builds the designer controls; data is loaded later, when Display runs InitForm.
        /// </summary>
        public BillingChargeMgmt()
        {
            InitializeComponent();
        }

        #region Event Handlers and Delegates

        /// <summary>
        /// Any change to a control wired to this handler turns off Generate New and Regenerate All.
        /// Unlike the helper methods, errors are shown here through Error.Show instead of being
        /// rethrown.
        /// </summary>
        private void Control_ValueChanged(object sender, EventArgs e)
        {
            string sMethodName = "Control_ValueChanged";
            try
            {
                btnGenerateNew.Enabled = false;
                btnRegenAll.Enabled = false;

            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, sMethodName); Error.Show(ex); }
            catch (Microsoft.Data.SqlClient.SqlException ex) { Error.Show(new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex)); }
            catch (Exception ex) { Error.Show(new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex)); }
        }

        /// <summary>
        /// Each generate button is ANDed with its current Enabled value, so this method can keep or
        /// clear that state but never set it. It must therefore run after whatever sets the buttons
        /// up. Edit needs edit permission plus at least one charge, and Save needs Edit mode plus
        /// save permission.
        /// </summary>
        private void SetSecurity()
        {
            string sMethodName = "SetSecurity()";
            try
            {
                btnEdit.Enabled = (MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)1, this.SecurityObjectID) && Charges != null && Charges.Any());

                btnGenerateNew.Enabled = btnGenerateNew.Enabled && currentMode != FormModes.Edit && MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)1, this.SecurityObjectID);

                btnRegenAll.Enabled = btnRegenAll.Enabled && currentMode != FormModes.Edit && MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)1, this.SecurityObjectID);

                btnRegenSelected.Enabled = btnRegenSelected.Enabled && currentMode != FormModes.Edit && MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)1, this.SecurityObjectID);

                btnSave.Enabled = currentMode == FormModes.Edit && MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((short)1, this.SecurityObjectID);
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, sMethodName); throw ex; }
            catch (Microsoft.Data.SqlClient.SqlException ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
            catch (Exception ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
        }

        /// <summary>
        /// Shows the form first, then loads data and sets button states. The finally block keeps
        /// pnlMain visible even when setup throws, so a failed load still leaves the panel on
        /// screen.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string sMethodName = "Display()";

            try
            {
                this.Show();
                // Unlocks the main panel before setup. InitForm then locks pnlDetails again, so
                // the detail editors start read-only while the criteria stay usable.
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlMain, false);
                pnlMain.Visible = true;

                // Order matters. SetSecurity comes after SetButtonState because it only narrows
                // the enabled states already on the buttons; run first, its result would be
                // overwritten.
                InitForm();
                InitGrid();
                SetButtonState();
                SetSecurity();

            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, sMethodName); throw ex; }
            catch (Microsoft.Data.SqlClient.SqlException ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
            catch (Exception ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
            finally { pnlMain.Visible = true; }
        }

        private void InitForm()
        {
            string sMethodName = "InitForm";

            try
            {
                // Shows the wait cursor for the blocking service call below; the finally block
                // restores the default cursor even if the call fails.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // The web call runs on a thread-pool thread, but .Result blocks the UI thread
                // until it returns. A failure surfaces here as an exception and is wrapped by the
                // general catch. AddRange appends to whatever Filter already holds.
                Filter.AddRange(Task.Run(() => BillingFilterWrapper.GetBillableServiceFilter(server: MainSDIForm.Server)).Result.ToList());

                // Payer mode is the default, so the combo lists payers rather than categories
                // unless the user switches.
                rbtnPayer.Checked = true;
                ntxtPatientResponsibility.Text = "$0.00";
                ntxtPayerResponsibility.Text = "$0.00";

                ClearCriteria();

                // Locks only the detail panel. The criteria controls in pnlMain stay editable.
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);

            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, sMethodName); throw ex; }
            catch (Microsoft.Data.SqlClient.SqlException ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
            catch (Exception ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
            finally { this.Cursor = System.Windows.Forms.Cursors.Default; }
        }

        /// <summary>
        /// Fills cboPayer from Filter with either distinct payer categories or distinct payers,
        /// depending on the radio button. Only entries whose validity period overlaps the chosen
        /// From/To range are kept.
        /// </summary>
        private void LoadPayerCategoryCombo()
        {
            string sMethodName = "LoadPayerCategoryCombo";

            try
            {
                if (rbtnCategory.Checked)
                {
                    // An entry overlaps when it starts on or before the To date and either has no
                    // end or ends on or after the From date. For example, an entry valid from day
                    // 10 to day 20 is kept for a range of day 15 to day 30 but dropped for day 21
                    // to day 30. Entries without a category are skipped here. The ID type is int?
                    // because PayerCatId is nullable.
                    List<IdDescriptionItem<int?, string>> sourceList = Filter
                        .Where(item => item.PayerCatId.HasValue &&
                            item.FromDate.Date <= dteToDate.Value.Date &&
                            (!item.ToDate.HasValue || item.ToDate.Value.Date >= dteFromDate.Value.Date))
                        .GroupBy(item => item.PayerCatId)
                        .Select(grp => grp.First())
                        .Select(cat => new IdDescriptionItem<int?, string>(cat.PayerCatId, cat.PayerCatAbbrev + " - " + cat.PayerCatDescription))
                        .OrderBy(cat => cat.Desc).ToList();

                    // The selection handler is detached while the data source and members are set,
                    // so rebinding does not raise cboPayer_SelectedIndexChanged. It is then
                    // reattached for user changes.
                    cboPayer.SelectedIndexChanged -= new EventHandler(this.cboPayer_SelectedIndexChanged);
                    cboPayer.DataSource = sourceList;
                    cboPayer.ValueMember = "ID";
                    cboPayer.DisplayMember = "Desc";
                    cboPayer.SelectedIndexChanged += new EventHandler(this.cboPayer_SelectedIndexChanged);
                }
                else
                {
                    // In payer mode every entry has a PayerId, so no HasValue filter is needed.
                    // Entries are grouped by PayerId, and the first row's abbreviation and name
                    // label each payer.
                    List<IdDescriptionItem<int, string>> sourceList = Filter
                        .Where(item => item.FromDate.Date <= dteToDate.Value.Date &&
                            (!item.ToDate.HasValue || item.ToDate.Value.Date >= dteFromDate.Value.Date))
                        .GroupBy(item => item.PayerId)
                        .Select(grp => grp.First())
                        .Select(item => new IdDescriptionItem<int, string>(item.PayerId, item.PayerAbbrev + " - " + item.PayerName))
                        .OrderBy(item => item.Desc).ToList();

                    cboPayer.SelectedIndexChanged -= new EventHandler(this.cboPayer_SelectedIndexChanged);
                    cboPayer.DataSource = sourceList;
                    cboPayer.ValueMember = "ID";
                    cboPayer.DisplayMember = "Desc";
                    cboPayer.SelectedIndexChanged += new EventHandler(this.cboPayer_SelectedIndexChanged);
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, sMethodName); throw ex; }
            catch (Microsoft.Data.SqlClient.SqlException ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
            catch (Exception ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
        }

        /// <summary>
        /// Lists the distinct billable services for the payer or category selected in cboPayer. The
        /// same date-overlap rule as the combo applies, so the services shown match the range used
        /// to build the combo.
        /// </summary>
        private void LoadBillableServicesCLB()
        {
            string sMethodName = "LoadBillableServicesCLB";

            try
            {
                // SelectedIndex is -1 when the combo has no selection, for example after an empty
                // rebind. In that case the service list is emptied instead of queried.
                if (cboPayer.SelectedIndex != -1)
                {
                    if (rbtnCategory.Checked)
                    {
                        // In category mode the combo's IDs are int?. A boxed int? that has a value
                        // unboxes as int, so the cast works, and PayerCatId is compared with a
                        // lifted equality. Each service is labelled with the payer abbreviation of
                        // the first matching row, so a service shared by several payers in one
                        // category shows only one of them.
                        List<IdDescriptionItem<int, string>> sourceList = Filter
                            .Where(item => item.PayerCatId == (int)cboPayer.SelectedValue &&
                                item.FromDate.Date <= dteToDate.Value.Date &&
                                (!item.ToDate.HasValue || item.ToDate.Value.Date >= dteFromDate.Value.Date))
                            .GroupBy(item => item.BillableServiceId)
                            .Select(grp => grp.First())
                            .Select(item => new IdDescriptionItem<int, string>(item.BillableServiceId, item.PayerAbbrev + " - " + item.BillableServiceName))
                            .OrderBy(item => item.Desc).ToList();

                        clbServices.DataSource = sourceList;
                        clbServices.ValueMember = "ID";
                        clbServices.DisplayMember = "Desc";
                    }
                    else
                    {
                        List<IdDescriptionItem<int, string>> sourceList = Filter
                            .Where(item => item.PayerId == (int)cboPayer.SelectedValue &&
                                item.FromDate.Date <= dteToDate.Value.Date &&
                                (!item.ToDate.HasValue || item.ToDate.Value.Date >= dteFromDate.Value.Date))
                            .GroupBy(item => item.BillableServiceId)
                            .Select(grp => grp.First())
                            .Select(item => new IdDescriptionItem<int, string>(item.BillableServiceId, item.PayerAbbrev + " - " + item.BillableServiceName))
                            .OrderBy(item => item.Desc).ToList();

                        clbServices.DataSource = sourceList;
                        clbServices.ValueMember = "ID";
                        clbServices.DisplayMember = "Desc";
                    }
                    // Runs after either branch rebinds the list.
                    UnselectAllServices();
                }
                else
                {
                    // The data source is detached and the items are cleared, so no services stay
                    // listed when nothing is selected in cboPayer.
                    clbServices.DataSource = null;
                    clbServices.Items.Clear();
                }
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, sMethodName); throw ex; }
            catch (Microsoft.Data.SqlClient.SqlException ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
            catch (Exception ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
        }

        /// <summary>
        /// Checks the criteria, marks each failing field's label in Firebrick, and returns true
        /// only when all checks pass. If services are missing and the dates are reversed, both
        /// warning boxes appear in turn.
        /// </summary>
        private bool ValidateCriteria()
        {
            string sMethodName = "ValidateCriteria";

            try
            {
                bool valid = true;
                bool validDates = true;

                // Fails when clbServices.SelectedIndicesList has no entries.
                if (clbServices.SelectedIndicesList.Length == 0)
                {
                    valid = false;
                    clbServices.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else
                {
                    // Color.Empty resets the label to its default colour, clearing a mark left by
                    // an earlier failed check.
                    clbServices.AssociatedLabel.ForeColor = Color.Empty;
                }

                if (dteFromDate.BindableValue == DBNull.Value)
                {
                    valid = false;
                    dteFromDate.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else
                {
                    dteFromDate.AssociatedLabel.ForeColor = Color.Empty;
                }

                if (dteToDate.BindableValue == DBNull.Value)
                {
                    valid = false;
                    dteToDate.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else
                {
                    dteToDate.AssociatedLabel.ForeColor = Color.Empty;
                }

                // Compared only when both dates are present, so a missing date is reported once,
                // by the required-field message, not twice. This check runs after the To date's
                // label has been reset, so its Firebrick mark wins. It sets only validDates, which
                // keeps the generic missing-fields message from showing for a date-order problem
                // alone.
                if (dteFromDate.BindableValue != DBNull.Value && dteToDate.BindableValue != DBNull.Value && (DateTime)dteToDate.BindableValue < (DateTime)dteFromDate.BindableValue)
                {
                    validDates = false;
                    dteToDate.AssociatedLabel.ForeColor = Color.Firebrick;
                    MessageBox.Show("To Date cannot be set before the From Date!", "Charges Generator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                if (!valid)
                {
                    MessageBox.Show("One or more required fields are missing or invalid.  Update the highlighted fields and try again.", "Charges Generator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Both flags must hold. A To date earlier than the From date fails validation even
                // when every required field is filled.
                return valid && validDates;
            }
            catch (TortaraException ex) { ex.CallStack.Push(CLASS_NAME, sMethodName); throw ex; }
            catch (Microsoft.Data.SqlClient.SqlException ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
            catch (Exception ex) { throw new TortaraException(String.Empty, CLASS_NAME, sMethodName, ex); }
        }

        #endregion

    }
}

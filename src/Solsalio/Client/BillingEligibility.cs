/*
 * Runs a Windows Forms search screen for insurance eligibility checks. The checks come from
 * BillingEligibilityWrapper calls and are shown in an Xceed grid through one BindingSource.
 * Display fills the combos, builds the grid columns and binding, then loads rows either for a
 * given user or for the last 90 days. Every load assigns the BindingSource's DataSource, whose
 * DataSourceChanged handler colours the status cells, so colouring depends on loading through that
 * one object. The batch, batch-file and 271-load buttons each call the service and then search
 * again using the filter controls. Service calls run inside Task.Run and are waited on with
 * .Result, so the UI thread blocks until each finishes. Helpers such as BindGrid and
 * RefreshGridFromSearch add a call-stack frame and rethrow as TortaraException, and event handlers
 * show errors with Error.Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
    /// <summary>
    /// Search screen for insurance eligibility checks. It lists checks, colours the status cells,
    /// sends batch checks, saves batch request files and loads response files.
    /// </summary>
    public class BillingEligibility : MethCenteredSDIChildDoc
    {
        #region Declarations

        /// <summary>
        /// Created in BindGrid rather than by the designer. Each search assigns a new result list
        /// to its DataSource, and the Details action reads its Current item, so it must exist
        /// before any load or Details click.
        /// </summary>
        private System.Windows.Forms.BindingSource _bindingSource;
        private NGroupBox gbBillingCriteria;
        private NButton btnSearch;
        private NButton btnClear;
        private NJanusCalendar dteToDate;
        private NLabel lblToDate;
        /// <summary>
        /// Nullable picker. When IsNullDate is true, RefreshGridFromSearch sends no lower bound.
        /// Its ValueChanged event refills the payer combo.
        /// </summary>
        private NJanusCalendar dteFromDate;
        private NLabel lblFromDate;
        private NLabel lblStatus;
        private NLabel lblPayer;
        /// <summary>
        /// Filled from billing_payers_combo_p, with the two date values passed as parameters in
        /// from-then-to order. It is refilled whenever either date picker changes.
        /// </summary>
        private NStandardCombo cboPayer;
        /// <summary>
        /// Bound to the status table with id as value and description as text.
        /// RefreshGridFromSearch treats index 0 as no status filter.
        /// </summary>
        private NStandardCombo cboStatus;
        /// <summary>
        /// An empty text means no patient filter, and any non-empty text is sent as the patient
        /// display id.
        /// </summary>
        private NSimpleTextBox txtPatientId;
        /// <summary>
        /// Bound to the user profile table with id as value and display_id as text. Display selects
        /// an entry by id when it gets a user argument.
        /// </summary>
        private NStandardCombo cboRequestedBy;
        private NLabel lblRequestedBy;
        private NLabel lblPatientId;
        protected NPanel pnlGrid;
        protected NPanel pnlSearch;
        protected Xceed.Grid.DataRow dataRow2;
        /// <summary>
        /// Columns are added at runtime by BindGrid. The designer sets dataRow as its
        /// DataRowTemplate, and the double-click handler is attached to that template's cells.
        /// </summary>
        protected NGrid grdMain;
        protected Xceed.Grid.DataRow dataRow;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow;
        protected NPanel pnlClose;
        private NButton btnDetails;
        private NButton btnClose;
        /// <summary>
        /// Enabled or disabled in Display from a clinic preference. The other bottom buttons are
        /// not affected by that preference.
        /// </summary>
        private NButton btnBatch;
        private System.ComponentModel.IContainer components;
        private NButton btnBatchFile;
        private NButton btnLoad;
        /// <summary>
        /// Read through reflection so error call stacks carry the declaring type's name.
        /// </summary>
        private string ClassName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name;
        #region SaveFile variables
        /// <summary>
        /// Used as the class name in error call stacks by the save, load and payer-combo methods.
        /// </summary>
        private string CLASS_NAME = "BillingEligibility";
        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Only builds the controls. Combos, grid columns, the BindingSource and data are set up by
        /// Display, so none of the search or load actions work before Display has run.
        /// </summary>
        public BillingEligibility()
        {
            InitializeComponent();
        }

        #endregion

        #region Standard Window Functions

        /// <summary>
        /// Entry point for the screen. With two arguments, arguments[0] is a requesting user id and
        /// arguments[1] picks the view. "Sent" filters by that user and status 3. Any other value
        /// shows that user's checks with Notified = false. Any other argument count searches the
        /// last 90 days.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // The method name is read by reflection at run time so that each error frame pushed
            // below names this method.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Combos are filled before the grid so the filters below can select combo items.
                BindCombos();
                // BindGrid creates _bindingSource, and every later data load assigns to it. It
                // must run before any refresh.
                BindGrid();
                // Batch sending is enabled only when the clinic preference allows integrated
                // checks. The file-based batch and the 271 load stay enabled either way.
                btnBatch.Enabled = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("CanClinicPerformIntegratedEligibilityCheck");

                // Only the two-argument form goes by user. One, three or zero arguments all fall
                // through to the 90-day default search.
                if (arguments.Length == 2)
                {
                    // The comparison is exact and case-sensitive, so "sent" takes the
                    // notified-check branch.
                    if (arguments[1] == "Sent")
                    {
                        // Convert.ToInt32 throws on a non-numeric argument. The generic catch
                        // below reports it.
                        var requestedByUserId = Convert.ToInt32(arguments[0]);
                        // Selects the combo row whose id equals the argument. For example,
                        // argument "42" gives the row filter "id = 42" and then finds that row's
                        // display_id text in the combo. An id missing from the table throws, and
                        // the catch below shows it.
                        cboRequestedBy.SelectedIndex = GetIndexFromValue(cboRequestedBy, "id", "display_id", requestedByUserId.ToString());
                        // "3" is matched against the status table's id column, so this selects the
                        // status whose id is 3.
                        cboStatus.SelectedIndex = GetIndexFromValue(cboStatus, "id", "description", "3");
                        // The search reads every filter control, so the date pickers, payer and
                        // patient id also apply alongside the user and status chosen just above.
                        RefreshGridFromSearch();
                    }
                    else
                    {
                        // This branch sets the combo for display only. The fetch below uses its
                        // own filter object and not the search controls.
                        var requestedByUserId = Convert.ToInt32(arguments[0]);
                        cboRequestedBy.SelectedIndex = GetIndexFromValue(cboRequestedBy, "id", "display_id", requestedByUserId.ToString());
                        // Only checks not yet marked as notified are fetched for this user.
                        var eligibilityCheckFilter = new EligibilityCheckFilter
                        {
                            RequestedByUserId = requestedByUserId,
                            Notified = false
                        };
                        // Task.Run moves the call onto a thread pool thread. Blocking on .Result
                        // there does not wait on the UI synchronization context.
                        _bindingSource.DataSource = Task.Run(() => BillingEligibilityWrapper.GetEligibilityChecks(MainSDIForm.Server, eligibilityCheckFilter)).Result;
                        // Marking runs after the fetch. Reversed, the Notified = false filter
                        // would return nothing. This marks checks for the logged-in user, not the
                        // user from arguments[0].
                        _ = Task.Run(() => BillingEligibilityWrapper.SetEligibilityChecksAsNotified(MainSDIForm.Server, ((App)MainSDIForm.appObject).UserID)).Result;
                    }
                }
                else
                {
                    // Default window: from 90 days before today with no upper bound, e.g. today 10
                    // Jun gives 12 Mar. Setting Value raises ValueChanged, which refills the payer
                    // combo for the new range.
                    dteFromDate.Value = DateTime.Now.Date.AddDays(-90);
                    // Runs after the from-date is set, so the search gets the 90-day lower bound
                    // and a payer list already refilled for that range.
                    RefreshGridFromSearch();
                }
            }
            catch (TortaraException ex)
            {
                // TortaraExceptions from helpers already carry their own frames, so only this
                // method's frame is added before showing.
                ex.CallStack.Push(ClassName, methodName);
                Error.Show(ex);
            }
            catch (SqlException SQLKick)
            {
                // SQL errors are wrapped with an empty message and this frame, and the wrapped
                // exception keeps the SqlException as its inner detail.
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
        }

        #endregion

        #region Event Functions

        #region Standard Events

        // Fill the search combos
        private void BindCombos()
        {
            // Used as the method name in the TortaraException frames built by the catches below.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                List<object> parameters = new List<object>();
                // Both date values go to the payer procedure in the same order RefreshPayerCombo
                // uses, so the first fill and later refills match.
                parameters.Add(dteFromDate.Value);
                parameters.Add(dteToDate.Value);
                // The payer combo shows payer_name and uses natural_id as its value. Its first
                // flag here is false, while RefreshPayerCombo passes true.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboPayer, MainSDIForm.Server, "billing_payers_combo_p", "payer_name", "natural_id", false, false, true, parameters.ToArray());
                // GetIndexFromValue relies on these same column names, id and display_id, when
                // Display preselects a user.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "display_id", "common_user_profile_t", cboRequestedBy, null, true, false);
                // The status combo uses id and description. Display's "Sent" branch filters this
                // table by id and then finds the description text.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billing_eligibility_check_statuses_t", cboStatus, null, true, false);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                // Exceptions are rethrown with this frame added. The calling event handler shows
                // them.
                throw ex;
            }
            catch (SqlException SQLKick)
            {
                throw new TortaraException("", ClassName, methodName, SQLKick);
            }
            catch (Exception EH)
            {
                throw new TortaraException("", ClassName, methodName, EH);
            }
        }

        #region Grid

        // Bind the grid and create columns
        private void BindGrid()
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Wire up the columns
                var statusColumn = new Xceed.Grid.DataBoundColumn("EligibilityStatus");
                // VisibleIndex runs 1 to 8 for the shown columns and 9 to 17 for the hidden ones,
                // so the hidden columns never sit between visible ones.
                statusColumn.Visible = true;
                statusColumn.VisibleIndex = 1;
                statusColumn.Width = 70;
                statusColumn.Title = "Status";
                grdMain.Columns.Add(statusColumn);

                // The string given to each DataBoundColumn is the bound field name and must match
                // a property of the bound objects. Title is only header text.
                var patientColumn = new Xceed.Grid.DataBoundColumn("PatientDisplayId");
                patientColumn.Visible = true;
                patientColumn.VisibleIndex = 2;
                patientColumn.Width = 80;
                patientColumn.Title = "Patient ID";
                grdMain.Columns.Add(patientColumn);

                var patientNameColumn = new Xceed.Grid.DataBoundColumn("PatientFullName");
                patientNameColumn.Visible = true;
                patientNameColumn.VisibleIndex = 3;
                patientNameColumn.Width = 109;
                patientNameColumn.Title = "Patient Name";
                grdMain.Columns.Add(patientNameColumn);

                var payerColumn = new Xceed.Grid.DataBoundColumn("PayerName");
                payerColumn.Visible = true;
                payerColumn.VisibleIndex = 4;
                payerColumn.Width = 160;
                payerColumn.Title = "Payer";
                grdMain.Columns.Add(payerColumn);

                var fromColumn = new Xceed.Grid.DataBoundColumn("FromDate");
                fromColumn.Visible = true;
                fromColumn.VisibleIndex = 5;
                fromColumn.Width = 60;
                fromColumn.Title = "From Date";
                // Format "d" shows a short date without the time. The Sent On column uses "G" so
                // its time is shown as well.
                fromColumn.FormatSpecifier = "d";
                grdMain.Columns.Add(fromColumn);

                var toColumn = new Xceed.Grid.DataBoundColumn("ToDate");
                toColumn.Visible = true;
                toColumn.VisibleIndex = 6;
                toColumn.Width = 60;
                toColumn.Title = "To Date";
                toColumn.FormatSpecifier = "d";
                grdMain.Columns.Add(toColumn);

                var sentColumn = new Xceed.Grid.DataBoundColumn("SentDate");
                sentColumn.Visible = true;
                sentColumn.VisibleIndex = 7;
                sentColumn.Width = 130;
                sentColumn.Title = "Sent On";
                sentColumn.FormatSpecifier = "G";
                grdMain.Columns.Add(sentColumn);

                var refColumn = new Xceed.Grid.DataBoundColumn("TraceReferenceId");
                refColumn.Visible = true;
                refColumn.VisibleIndex = 8;
                refColumn.Width = 80;
                refColumn.Title = "Trace Ref. ID";
                grdMain.Columns.Add(refColumn);

                // Columns not visible, but used for processing
                var idColumn = new Xceed.Grid.DataBoundColumn("Id");
                idColumn.Visible = false;
                idColumn.VisibleIndex = 9;
                idColumn.Width = 110;
                idColumn.Title = "ID";
                grdMain.Columns.Add(idColumn);

                var patientIdColumn = new Xceed.Grid.DataBoundColumn("PatientId");
                patientIdColumn.Visible = false;
                patientIdColumn.VisibleIndex = 10;
                patientIdColumn.Width = 80;
                patientIdColumn.Title = "Patient ID";
                grdMain.Columns.Add(patientIdColumn);

                var epIdColumn = new Xceed.Grid.DataBoundColumn("BillingEpisodeJournalId");
                epIdColumn.Visible = false;
                epIdColumn.VisibleIndex = 11;
                epIdColumn.Width = 80;
                epIdColumn.Title = "Billing Episode Journal ID";
                grdMain.Columns.Add(epIdColumn);

                var payerIdColumn = new Xceed.Grid.DataBoundColumn("PayerJournalId");
                payerIdColumn.Visible = false;
                payerIdColumn.VisibleIndex = 12;
                payerIdColumn.Width = 80;
                payerIdColumn.Title = "Payer Journal ID";
                grdMain.Columns.Add(payerIdColumn);

                var statusIdColumn = new Xceed.Grid.DataBoundColumn("EligibilityStatusId");
                statusIdColumn.Visible = false;
                statusIdColumn.VisibleIndex = 13;
                statusIdColumn.Width = 80;
                statusIdColumn.Title = "Eligibility Status Id";
                grdMain.Columns.Add(statusIdColumn);

                var statusMessageColumn = new Xceed.Grid.DataBoundColumn("StatusMessage");
                statusMessageColumn.Visible = false;
                statusMessageColumn.VisibleIndex = 14;
                statusMessageColumn.Width = 100;
                statusMessageColumn.Title = "Status Message";
                grdMain.Columns.Add(statusMessageColumn);

                var requestedByUserIdColumn = new Xceed.Grid.DataBoundColumn("RequestedByUserId");
                requestedByUserIdColumn.Visible = false;
                requestedByUserIdColumn.VisibleIndex = 15;
                requestedByUserIdColumn.Width = 80;
                requestedByUserIdColumn.Title = "Requested By ID";
                grdMain.Columns.Add(requestedByUserIdColumn);

                var requestedByUserColumn = new Xceed.Grid.DataBoundColumn("RequestedByUserDisplayId");
                requestedByUserColumn.Visible = false;
                requestedByUserColumn.VisibleIndex = 16;
                requestedByUserColumn.Width = 80;
                requestedByUserColumn.Title = "Requested By";
                grdMain.Columns.Add(requestedByUserColumn);

                var requestNotified = new Xceed.Grid.DataBoundColumn("Notified");
                requestNotified.Visible = false;
                requestNotified.VisibleIndex = 17;
                requestNotified.Width = 80;
                requestNotified.Title = "Notified";
                grdMain.Columns.Add(requestNotified);



                // DataSourceChanged fires whenever a new result list is assigned. That event is
                // what colours the status cells after each load.
                _bindingSource = new System.Windows.Forms.BindingSource();
                // This handler is attached once, here. Calling BindGrid a second time would add
                // duplicate columns and a second BindingSource.
                _bindingSource.DataSourceChanged += bindingSource_DataSourceChanged;
                // Clearing existing bindings first leaves the BindingSource as the only data link.
                grdMain.DataBindings.Clear();
                // From here on, grid rows are built from whatever list is assigned to
                // _bindingSource.DataSource.
                grdMain.DataSource = _bindingSource;

                // Handlers go on the row template, so every row built from it inherits them.
                CaptureGridEvents();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                throw ex;
            }
            catch (SqlException SQLKick)
            {
                throw new TortaraException("", ClassName, methodName, SQLKick);
            }
            catch (Exception EH)
            {
                throw new TortaraException("", ClassName, methodName, EH);
            }
        }

        // Attach event handlers to grid for when control needs to respond (Ex. double click)
        private void CaptureGridEvents()
        {
            // Used in the error frames below, like every other method's methodName.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Iterates the template's cells, which exist only after BindGrid has added the
                // columns. Calling this earlier would attach to no cells.
                foreach (DataCell cell in grdMain.DataRowTemplate.Cells)
                {
                    // Removing before adding keeps exactly one subscription per cell even if this
                    // method runs more than once.
                    cell.DoubleClick -= gridRowDouble_Click;
                    cell.DoubleClick += gridRowDouble_Click;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                throw ex;
            }
            catch (SqlException SQLKick)
            {
                throw new TortaraException("", ClassName, methodName, SQLKick);
            }
            catch (Exception EH)
            {
                throw new TortaraException("", ClassName, methodName, EH);
            }
        }

        // Load eligibility history based on input search parameters
        private void RefreshGridFromSearch()
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // A new filter object is built on each search, so no value carries over from an
                // earlier search except what the controls still hold.
                var eligibilityCheckFilter = new EligibilityCheckFilter();
                // IsNullDate maps to null, which leaves that end of the date range open. Both
                // dates null means no date limit.
                eligibilityCheckFilter.FromDate = dteFromDate.IsNullDate ? (DateTime?)null : dteFromDate.Value;
                eligibilityCheckFilter.ToDate = dteToDate.IsNullDate ? (DateTime?)null : dteToDate.Value;
                // GetSelectedValue returns object. The cast to int? only works when the first
                // column of the combo's row holds a boxed int.
                eligibilityCheckFilter.PayerJournalId = cboPayer.SelectedIndex == 0 ? (int?)null : (int?)GetSelectedValue(cboPayer);
                eligibilityCheckFilter.EligibilityStatusId = cboStatus.SelectedIndex == 0 ? (int?)null : (int?)GetSelectedValue(cboStatus);
                // The patient display id is passed as text. Whether it is matched exactly is
                // decided by the service.
                eligibilityCheckFilter.PatientDisplayId = txtPatientId.Text.Length > 0 ? txtPatientId.Text : null;
                eligibilityCheckFilter.RequestedByUserId = cboRequestedBy.SelectedIndex == 0 ? (int?)null : (int?)GetSelectedValue(cboRequestedBy);
                // Replacing the data source raises DataSourceChanged, which recolours the rows.
                _bindingSource.DataSource = Task.Run(() => BillingEligibilityWrapper.GetEligibilityChecks(MainSDIForm.Server, eligibilityCheckFilter)).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                throw ex;
            }
            catch (SqlException SQLKick)
            {
                throw new TortaraException("", ClassName, methodName, SQLKick);
            }
            catch (Exception EH)
            {
                throw new TortaraException("", ClassName, methodName, EH);
            }
        }

        // Set the status cell colors based on the eligibility status
        private void SetGridRowColors()
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Visits every data row each time a list is bound, so the cost grows with the
                // number of rows returned.
                foreach (Xceed.Grid.DataRow gridDataRow in grdMain.DataRows)
                {
                    // The cell is looked up by field name, so renaming the EligibilityStatus
                    // column in BindGrid would break this lookup.
                    var statusCell = gridDataRow.Cells["EligibilityStatus"];
                    // Each grid row's source object must be an EligibilityCheck. Any other bound
                    // type throws an InvalidCastException here.
                    var eligibilityStatusId = ((EligibilityCheck)gridDataRow.SourceObject).EligibilityStatusId;
                    // Ids 1, 2 and 4, and 3, 5 and 6 map to three colour pairs. Ids 2 and 4 share
                    // one pair, and 3, 5 and 6 share another.
                    switch (eligibilityStatusId)
                    {
                        case 1:
                            statusCell.BackColor = Color.ForestGreen;
                            statusCell.ForeColor = Color.White;
                            break;
                        case 2:
                            statusCell.BackColor = Color.Firebrick;
                            statusCell.ForeColor = Color.White;
                            break;
                        case 3:
                            statusCell.BackColor = Color.Gold;
                            statusCell.ForeColor = Color.Black;
                            break;
                        case 4:
                            statusCell.BackColor = Color.Firebrick;
                            statusCell.ForeColor = Color.White;
                            break;
                        case 5:
                            statusCell.BackColor = Color.Gold;
                            statusCell.ForeColor = Color.Black;
                            break;
                        case 6:
                            statusCell.BackColor = Color.Gold;
                            statusCell.ForeColor = Color.Black;
                            break;
                        // Any other status id leaves the cell's colours as they already are.
                        default:
                            break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                throw ex;
            }
            catch (SqlException SQLKick)
            {
                throw new TortaraException("", ClassName, methodName, SQLKick);
            }
            catch (Exception EH)
            {
                throw new TortaraException("", ClassName, methodName, EH);
            }
            finally
            {
                // The cursor is reset even when colouring fails, because callers may have set a
                // wait cursor before loading.
                this.Cursor = Cursors.Default;
            }
        }

        // Get the selected value of the provided control 
        private object GetSelectedValue(NStandardCombo nStandardCombo)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Reads column 0 of the selected row, whatever the combo's value member is.
                // SelectedItem must be a DataRowView, or the cast throws and is wrapped below.
                return (((DataRowView)nStandardCombo.SelectedItem).Row.ItemArray[0]);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                throw ex;
            }
            catch (SqlException SQLKick)
            {
                throw new TortaraException("", ClassName, methodName, SQLKick);
            }
            catch (Exception EH)
            {
                throw new TortaraException("", ClassName, methodName, EH);
            }
        }

        // Select the grid row of the given eligibility check
        private void SetSelectedGridRow(int eligibilityCheckId)
        {
            // Clears the current selection first, then adds every row whose check Id matches. The
            // loop does not stop at the first match.
            grdMain.SelectedRows.Clear();
            foreach (Xceed.Grid.DataRow gridRow in grdMain.DataRows)
            {
                // The bound object is cast to EligibilityCheck, the same type SetGridRowColors
                // expects.
                if (((EligibilityCheck)gridRow.SourceObject).Id == eligibilityCheckId)
                {
                    grdMain.SelectedRows.Add(gridRow);
                }
            }
        }

        #endregion

        // Get combo nSelectedIndex based on value of combo 
        private int GetIndexFromValue(NStandardCombo nStandardCombo, string valueColumn, string displayColumn, string value)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // The combo's DataSource must be a DataTable for this cast. A new DataView is
                // made, so the filter does not change what the combo shows.
                var dataView = new DataView((DataTable)(nStandardCombo.DataSource));
                // The value is inserted unquoted, so it must be numeric for this filter
                // expression.
                dataView.RowFilter = $"{valueColumn} = {value}";
                // If no row matches, dataView[0] throws, and the wrapped exception reaches the
                // caller.
                return nStandardCombo.FindStringExact(dataView[0][displayColumn].ToString());
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                throw ex;
            }
            catch (SqlException SQLKick)
            {
                throw new TortaraException("", ClassName, methodName, SQLKick);
            }
            catch (Exception EH)
            {
                throw new TortaraException("", ClassName, methodName, EH);
            }
        }

        // Load eligibility history based on input search parameters
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Errors from the search reach this handler already wrapped, and only this frame
                // is added before they are shown.
                RefreshGridFromSearch();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                Error.Show(ex);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
        }

        // Reset search parameter fields
        private void btnClear_Click(object sender, EventArgs e)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Nulling BindableValue empties both date pickers, so the next search has no date
                // limit unless dates are entered again.
                dteFromDate.BindableValue = null;
                dteToDate.BindableValue = null;
                // Index 0 is the no-filter entry for each combo, as RefreshGridFromSearch reads
                // it.
                cboPayer.SelectedIndex = 0;
                cboStatus.SelectedIndex = 0;
                txtPatientId.Text = string.Empty;
                cboRequestedBy.SelectedIndex = 0;
                // Only the displayed rows are cleared. The BindingSource keeps its last list until
                // the next search.
                grdMain.DataRows.Clear();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                Error.Show(ex);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
        }

        // Close the form
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Used in the error frames below.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Close takes the form's Tag as text. A null Tag throws here, and the catch below
                // reports it.
                Close(Tag.ToString());
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                Error.Show(ex);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
        }

        #region Grid Events

        // User double clicked grid row, so show the details of the eligibility check
        private void gridRowDouble_Click(object sender, EventArgs e)
        {
            // Wired to each template cell's DoubleClick by CaptureGridEvents, so the sender is the
            // clicked cell and not the grid.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Double-click reuses the Details action, which reads the BindingSource's current
                // item.
                btnGridDetails_Click(sender, e);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                Error.Show(ex);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
        }

        // Grid details button was clicked, show the details of the eligibility check
        private void btnGridDetails_Click(object sender, EventArgs e)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Current is null on an empty list, so the guard avoids a null cast.
                if (_bindingSource.Count > 0)
                {
                    // The message shown belongs to the BindingSource's current position, which
                    // follows the selected grid row.
                    string message = ((EligibilityCheck)_bindingSource.Current).StatusMessage;
                    // Shows the message in a TextZoom window with the given title and the two size
                    // arguments.
                    new Tortara.Framework.Forms.TextZoom().Display(message, "Eligibility Status Message", 400, 600);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                Error.Show(ex);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
        }

        // Grid data has been loaded, set the row colors based on the status code
        private void bindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            try
            {
                // Errors are shown here instead of propagating, so a colouring failure does not
                // undo the DataSource assignment that raised this event.
                SetGridRowColors();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                Error.Show(ex);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
        }

        #endregion

        /// <summary>
        /// Lets the user pick patients and payers, then sends a batch eligibility request to the
        /// service as the logged-in user.
        /// </summary>
        private void btnBatch_Click(object sender, EventArgs e)
        {
            string methodName = "btnBatch_Click";
            try
            {
                // The selection dialog is created fresh on each click and gets the empty list
                // below as its starting selection.
                var patientSelection = new PatientSelectionEligibilityWithPayer();
                List<PatientPayerItem> selectedCol = new List<PatientPayerItem>();
                // The dialog's result is checked as well as the count, so a cancelled dialog sends
                // nothing.
                selectedCol = patientSelection.Display("Select Patients", MainSDIForm, selectedCol);
                if (patientSelection.DialogResult == DialogResult.OK && selectedCol.Count > 0)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // Blocks the UI until the service accepts the batch.
                    _ = Task.Run(() => BillingEligibilityWrapper.SendBulkEligibiltyInquiry(MainSDIForm.Server, selectedCol, ((App)MainSDIForm.appObject).UserID)).Result;
                    // Arrow is restored before the message box, and the finally block sets it
                    // again when an error skips this line.
                    this.Cursor = Cursors.Arrow;
                    MessageBox.Show("Batch eligibility check has been submitted for processing.", "Batch Check Submitted");
                    // The processing and submission to EDI is asynchronous and takes longer, so wait a bit before trying to refresh the grid.
                    System.Threading.Thread.Sleep(700);
                    // Results may still be incomplete after the wait. Later refreshes pick up
                    // checks that finish afterwards.
                    RefreshGridFromSearch();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, methodName);
                Error.Show(ex);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
            finally
            {
                // Restores the cursor if the send throws after the wait cursor was set.
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Builds an EDI 270 batch for the selected patients and lets the user save it to a file.
        /// </summary>
        private void btnBatchFile_Click(object sender, EventArgs e)
        {
            string methodName = "btnBatchFile_Click";
            try
            {
                // Stays empty unless the service returns text, and the length check below depends
                // on that.
                string fileEDI = "";
                // The wait cursor is on while the selection dialog is open as well. The finally
                // block resets it on every path.
                this.Cursor = Cursors.WaitCursor;
                var patientSelectForm = new PatientSelectionEligibility();
                var patientList = new List<int>();
                Tortara.Framework.WebAPI.Core.Shared.SelectionFormCollection patientSelection = new Tortara.Framework.WebAPI.Core.Shared.SelectionFormCollection();
                // The dialog fills and returns a SelectionFormCollection whose item keys carry the
                // patient ids.
                patientSelection = patientSelectForm.Display("Select Patients", MainSDIForm, patientSelection);

                // A cancelled dialog and an empty selection both give zero items and lead to the
                // same message below.
                if (patientSelection.Count() > 0)
                {
                    foreach (Tortara.Framework.WebAPI.Core.Shared.SelectionFormItem item in patientSelection)
                    {
                        // Selection keys must be numeric patient ids, or Convert.ToInt32 throws.
                        patientList.Add(Convert.ToInt32(item.Key));
                    }

                    // The id list and the logged-in user id go to the service, which returns the
                    // batch as one string. The call blocks until that string is ready.
                    fileEDI = Task.Run(() => BillingEligibilityWrapper.CreateBatchEligibilityInquiry(MainSDIForm.Server, patientList.ToList(), ((App)MainSDIForm.appObject).UserID)).Result;

                    // An empty result means none of the selected patients had enough billing data
                    // to build a request.
                    if (fileEDI.Length > 0)
                    {
                        // The grid refreshes before the save dialog opens, so the new checks show
                        // even if the user cancels the save.
                        RefreshGridFromSearch();
                        // The save dialog opens with the batch text. Cancelling it discards the
                        // text, and no copy is kept on the form.
                        SaveFile(fileEDI);
                    }
                    else
                    {
                        // Shown when the service returned an empty string for a non-empty
                        // selection.
                        MessageBox.Show("There were no patients selected with sufficient billing information for an Eligibility Check.");
                    }
                }
                else
                {
                    // Shown for both a cancelled dialog and an empty selection, because both give
                    // a count of zero.
                    MessageBox.Show("Operation was Canceled or No Patients were selected.");
                }
            }
            catch (TortaraException KEH)
            {
                KEH.CallStack.Push(ClassName, methodName);
                Error.Show(KEH);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region SaveFile Functions

        /// <summary>
        /// Writes the batch text to the chosen file as UTF-8. Encoding.GetBytes emits no byte-order
        /// mark, so the file starts with the first EDI character.
        /// </summary>
        private void SaveFile(String transmissionString)
        {
            string methodName = "btnSaveFile_Click";
            try
            {
                // The dialog is disposed only after a successful save. On cancel it is left for
                // the garbage collector.
                var saveEDI835 = new SaveFileDialog();
                saveEDI835.DefaultExt = "txt"; //default extension
                // Text is the first filter and matches DefaultExt. A name typed without an
                // extension gets ".txt".
                saveEDI835.Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
                // With AddExtension set, a name typed without an extension gets the extension of
                // the chosen filter.
                saveEDI835.AddExtension = true;
                saveEDI835.RestoreDirectory = true;
                saveEDI835.Title = "Where do you want to save the file?";
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, so later relative paths are not affected by the folder picked here.
                saveEDI835.InitialDirectory = @"C:/"; //default dir

                // Writing happens only on OK. Cancel falls through without a message.
                if (saveEDI835.ShowDialog() == DialogResult.OK) //if there is a file chosen by the user
                {
                    // OpenFile creates or truncates the chosen file.
                    FileStream fs = (FileStream)saveEDI835.OpenFile();
                    // The whole batch is encoded at once, so the file size equals the UTF-8 byte
                    // length of the string. Plain ASCII EDI text gives one byte per character.
                    Byte[] buffer = System.Text.UTF8Encoding.UTF8.GetBytes(transmissionString);
                    fs.Write(buffer, 0, buffer.Length);
                    // Close flushes and releases the file. The Dispose call after it has no
                    // further effect.
                    fs.Close();
                    fs.Dispose();
                    saveEDI835.Dispose();

                    // The message is shown only after the bytes have been written and the stream
                    // closed.
                    MessageBox.Show("The Eligibility Check (EDI 270) file has been created successfully.", "File Created Successfully");
                }

            }
            catch (TortaraException KEH)
            {
                KEH.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(KEH);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, EH));
            }
        }

        #endregion

        #region LoadFile Functions

        // Load a 271 file and refresh the grid
        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Used in the error frames below.
            string methodName = "btnLoad_Click";
            // Load271FromFile also returns normally when the file dialog is cancelled or the file
            // is empty, so the grid is searched again in those cases too.
            try
            {
                // Call LoadFile 
                Load271FromFile();

                // Refresh the grid after the 271 file has been processed
                RefreshGridFromSearch();
            }
            catch (TortaraException KEH)
            {
                KEH.CallStack.Push(ClassName, methodName);
                Error.Show(KEH);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", ClassName, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        // Reads an EDI 271 eligibility response file and submits it for processing
        private void Load271FromFile()
        {
            string methodName = "Load270FromFile";
            // Filled only when a non-empty file is read. The service is called only on that path.
            string transmissionString = "";

            try
            {
                // Opens file and returns contents into a string
                string fileName = BrowseFiles();
                // An empty name means the dialog was cancelled or failed, and nothing is sent.
                if (fileName.Length == 0) return;

                // Controls the while loop below, which ends after its first pass.
                bool fileFound = true;
                // This loop runs at most once. A non-empty file ends it, and an empty file
                // returns.
                while (fileFound)
                {
                    // Check that the file has content
                    string[] lines = System.IO.File.ReadAllLines(fileName);
                    // A file with zero lines, such as an empty file, takes the else branch.
                    if (lines.Length >= 1)
                    {
                        // Lines are joined with no separator, so line breaks are dropped. For
                        // example, "ISA*..~" and "GS*..~" on two lines become "ISA*..~GS*..~".
                        transmissionString = string.Join("", lines);
                        // Setting this to false ends the loop, and processing continues after it.
                        fileFound = false;
                    }
                    else
                    {
                        // Shown for a file that exists but has no lines. A missing file throws
                        // from ReadAllLines instead and is wrapped below.
                        MessageBox.Show("The File Path/Name entered is invalid, please browse for or enter another one.", "Load 271 File", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The user may pick another file, but the method returns without reading
                        // it.
                        fileName = BrowseFiles();
                        // Returns before any service call, so an empty file sends nothing to the
                        // service.
                        return;
                    }
                }

                // Submit the 271 string to processing
                this.Cursor = Cursors.WaitCursor;
                // Blocks until the service has processed the whole response.
                _ = Task.Run(() => BillingEligibilityWrapper.ProcessEligibilityResponse(MainSDIForm.Server, transmissionString)).Result;

                // Shown only after the service call has returned without throwing.
                MessageBox.Show("The Load of the 271 File is Complete.", "Load 271 File", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


            }
            catch (TortaraException KEH)
            {
                KEH.CallStack.Push(CLASS_NAME, methodName);
                throw KEH;
            }
            catch (SqlException SQLKick)
            {
                throw new TortaraException("", CLASS_NAME, methodName, SQLKick);
            }
            catch (Exception EH)
            {
                throw new TortaraException("", CLASS_NAME, methodName, EH);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        // Opens the browse file feature and returns the file name
        private string BrowseFiles()
        {
            string methodName = "browseFiles";
            // Declared outside the try so that the finally block can reach it.
            System.Windows.Forms.OpenFileDialog openFD = null;
            string fileName = "";
            try
            {
                openFD = new System.Windows.Forms.OpenFileDialog();
                // Only OK yields a path. Any other result leaves the name empty, which callers
                // read as cancel.
                if (openFD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    fileName = openFD.FileName.ToString();
                }
                else
                {
                    fileName = "";
                }
                // The normal path returns here after the finally block has disposed the dialog.
                return fileName;
            }
            catch (TortaraException KEH)
            {
                KEH.CallStack.Push(ClassName, methodName);
                Error.Show(KEH);
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", ClassName, methodName, EH));
            }
            finally
            {
                // The dialog is always disposed, including after an error.
                openFD.Dispose();
            }
            // Reached only when an exception was caught and shown. It returns whatever name was
            // set before the failure, which is usually empty.
            return fileName;
        }


        #endregion

        #region Payer Combo Functions

        // Sent From date changed, reload the payers
        private void dteFromDate_ValueChanged(object sender, EventArgs e)
        {
            // Used in the error frames below.
            string methodName = "dteFromDate_ValueChanged";
            try
            {
                // Also fires when Display sets the 90-day start date, so the payer list is
                // refilled before the first search.
                RefreshPayerCombo();
            }
            catch (TortaraException KEH)
            {
                KEH.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(KEH);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, EH));
            }
        }

        // Sent To date changed, reload the payers
        private void dteToDate_ValueChanged(object sender, EventArgs e)
        {
            string methodName = "dteToDate_ValueChanged";
            try
            {
                // Either date changing refills the payers for the new range.
                RefreshPayerCombo();
            }
            catch (TortaraException KEH)
            {
                KEH.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(KEH);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, EH));
            }
        }

        // Reload the payers for the selected date range
        private void RefreshPayerCombo()
        {
            string methodName = "RefreshPayerCombo";
            try
            {
                // Built fresh for each refill, in the same from-then-to order as BindCombos.
                List<object> parameters = new List<object>();
                // The selection is captured before the refill, because refilling rebinds the
                // combo.
                string selectedPayer = Convert.ToString(cboPayer.SelectedValue);
                // Value is passed even when the picker shows no date, exactly as BindCombos does.
                parameters.Add(dteFromDate.Value);
                parameters.Add(dteToDate.Value);
                // Same procedure and columns as BindCombos, but with the first flag set to true.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboPayer, MainSDIForm.Server, "billing_payers_combo_p", "payer_name", "natural_id", true, false, true, parameters.ToArray());
                if (Convert.ToString(cboPayer.SelectedValue) != selectedPayer)
                {
                    // Setting SelectedValue to a payer missing from the new list leaves it
                    // unselected.
                    cboPayer.SelectedValue = selectedPayer;
                }
                else
                {
                    cboPayer.SelectedIndex = 0;
                }
            }
            catch (TortaraException KEH)
            {
                KEH.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(KEH);
            }
            catch (SqlException SQLKick)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, SQLKick));
            }
            catch (Exception EH)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, EH));
            }
        }

        #endregion

        #endregion

        #endregion

        #region Visual Designer Code

        /// <summary>
        /// Disposes the designer components container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here. The controls are disposed
            // by the base class through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The search group box is docked top inside pnlSearch, the read-only
        /// single-select grid fills pnlGrid, and the button strip is docked bottom in pnlClose.
        /// Grid columns, combo data and the BindingSource are added at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingEligibility));
            this.gbBillingCriteria = new Tortara.Framework.Controls.NGroupBox();
            this.cboRequestedBy = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPayer = new Tortara.Framework.Controls.NLabel();
            this.lblRequestedBy = new Tortara.Framework.Controls.NLabel();
            this.lblPatientId = new Tortara.Framework.Controls.NLabel();
            this.txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
            this.cboStatus = new Tortara.Framework.Controls.NStandardCombo();
            this.btnSearch = new Tortara.Framework.Controls.NButton();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.dteToDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblToDate = new Tortara.Framework.Controls.NLabel();
            this.dteFromDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblFromDate = new Tortara.Framework.Controls.NLabel();
            this.lblStatus = new Tortara.Framework.Controls.NLabel();
            this.cboPayer = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdMain = new Tortara.Framework.Controls.NGrid();
            this.dataRow = new Xceed.Grid.DataRow();
            this.columnManagerRow = new Xceed.Grid.ColumnManagerRow();
            this.pnlSearch = new Tortara.Framework.Controls.NPanel();
            this.dataRow2 = new Xceed.Grid.DataRow();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlClose = new Tortara.Framework.Controls.NPanel();
            this.btnLoad = new Tortara.Framework.Controls.NButton();
            this.btnBatchFile = new Tortara.Framework.Controls.NButton();
            this.btnBatch = new Tortara.Framework.Controls.NButton();
            this.btnDetails = new Tortara.Framework.Controls.NButton();
            this.pnlMain.SuspendLayout();
            this.gbBillingCriteria.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow)).BeginInit();
            this.pnlSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).BeginInit();
            this.pnlClose.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlSearch);
            this.pnlMain.Controls.Add(this.pnlClose);
            this.pnlMain.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            // 
            // gbBillingCriteria
            // 
            this.gbBillingCriteria.AssociatedLabel = null;
            this.gbBillingCriteria.CanGrowHorizontally = false;
            this.gbBillingCriteria.CanGrowVertically = false;
            this.gbBillingCriteria.Controls.Add(this.cboRequestedBy);
            this.gbBillingCriteria.Controls.Add(this.lblRequestedBy);
            this.gbBillingCriteria.Controls.Add(this.lblPatientId);
            this.gbBillingCriteria.Controls.Add(this.txtPatientId);
            this.gbBillingCriteria.Controls.Add(this.cboStatus);
            this.gbBillingCriteria.Controls.Add(this.btnSearch);
            this.gbBillingCriteria.Controls.Add(this.btnClear);
            this.gbBillingCriteria.Controls.Add(this.dteToDate);
            this.gbBillingCriteria.Controls.Add(this.lblToDate);
            this.gbBillingCriteria.Controls.Add(this.dteFromDate);
            this.gbBillingCriteria.Controls.Add(this.lblFromDate);
            this.gbBillingCriteria.Controls.Add(this.lblStatus);
            this.gbBillingCriteria.Controls.Add(this.lblPayer);
            this.gbBillingCriteria.Controls.Add(this.cboPayer);
            this.gbBillingCriteria.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbBillingCriteria.FixedHeight = 0D;
            this.gbBillingCriteria.FixedWidth = 0D;
            this.gbBillingCriteria.HeightFactor = 1D;
            this.gbBillingCriteria.Location = new System.Drawing.Point(0, 0);
            this.gbBillingCriteria.Name = "gbBillingCriteria";
            this.gbBillingCriteria.Required = false;
            this.gbBillingCriteria.Size = new System.Drawing.Size(768, 86);
            this.gbBillingCriteria.TabIndex = 1;
            this.gbBillingCriteria.TabStop = false;
            this.gbBillingCriteria.Text = "Search";
            this.gbBillingCriteria.WidthFactor = 1D;
            // 
            // cboRequestedBy
            // 
            this.cboRequestedBy.AssociatedLabel = this.lblPayer;
            this.cboRequestedBy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboRequestedBy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRequestedBy.FormattingEnabled = true;
            this.cboRequestedBy.IsDirty = false;
            this.cboRequestedBy.Location = new System.Drawing.Point(505, 54);
            this.cboRequestedBy.Name = "cboRequestedBy";
            this.cboRequestedBy.Required = false;
            this.cboRequestedBy.Size = new System.Drawing.Size(137, 21);
            this.cboRequestedBy.TabIndex = 19;
            // 
            // lblPayer
            // 
            this.lblPayer.AssociatedLabel = null;
            this.lblPayer.AutoSize = true;
            this.lblPayer.IsDataLabel = false;
            this.lblPayer.Location = new System.Drawing.Point(175, 27);
            this.lblPayer.Name = "lblPayer";
            this.lblPayer.Required = false;
            this.lblPayer.Size = new System.Drawing.Size(37, 13);
            this.lblPayer.TabIndex = 7;
            this.lblPayer.Text = "Payer:";
            // 
            // lblRequestedBy
            // 
            this.lblRequestedBy.AssociatedLabel = null;
            this.lblRequestedBy.AutoSize = true;
            this.lblRequestedBy.IsDataLabel = false;
            this.lblRequestedBy.Location = new System.Drawing.Point(422, 58);
            this.lblRequestedBy.Name = "lblRequestedBy";
            this.lblRequestedBy.Required = false;
            this.lblRequestedBy.Size = new System.Drawing.Size(77, 13);
            this.lblRequestedBy.TabIndex = 18;
            this.lblRequestedBy.Text = "Requested By:";
            // 
            // lblPatientId
            // 
            this.lblPatientId.AssociatedLabel = null;
            this.lblPatientId.AutoSize = true;
            this.lblPatientId.IsDataLabel = false;
            this.lblPatientId.Location = new System.Drawing.Point(422, 27);
            this.lblPatientId.Name = "lblPatientId";
            this.lblPatientId.Required = false;
            this.lblPatientId.Size = new System.Drawing.Size(57, 13);
            this.lblPatientId.TabIndex = 17;
            this.lblPatientId.Text = "Patient ID:";
            // 
            // txtPatientId
            // 
            this.txtPatientId.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPatientId.AssociatedLabel = null;
            this.txtPatientId.HiddenText = "";
            this.txtPatientId.IsDirty = false;
            this.txtPatientId.Location = new System.Drawing.Point(505, 21);
            this.txtPatientId.Name = "txtPatientId";
            this.txtPatientId.Required = true;
            this.txtPatientId.ShowCutCopyPasteContextMenu = false;
            this.txtPatientId.Size = new System.Drawing.Size(137, 22);
            this.txtPatientId.TabIndex = 16;
            this.txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
            this.txtPatientId.UnderlineYOffset = 0;
            // 
            // cboStatus
            // 
            this.cboStatus.AssociatedLabel = this.lblPayer;
            this.cboStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.IsDirty = false;
            this.cboStatus.Location = new System.Drawing.Point(221, 54);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Required = false;
            this.cboStatus.Size = new System.Drawing.Size(186, 21);
            this.cboStatus.TabIndex = 15;
            // 
            // btnSearch
            // 
            this.btnSearch.AssociatedLabel = null;
            this.btnSearch.AssociatedMenuName = null;
            this.btnSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.AsIs;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSearch.Location = new System.Drawing.Point(668, 21);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Required = false;
            this.btnSearch.Size = new System.Drawing.Size(90, 23);
            this.btnSearch.TabIndex = 12;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClear
            // 
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.AsIs;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(668, 54);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(90, 23);
            this.btnClear.TabIndex = 14;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // dteToDate
            // 
            this.dteToDate.AssociatedLabel = this.lblToDate;
            this.dteToDate.BindableValue = ((object)(resources.GetObject("dteToDate.BindableValue")));
            this.dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteToDate.DropDownCalendar.Name = "";
            this.dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteToDate.DropDownCalendar.TabIndex = 0;
            this.dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteToDate.IsDirty = false;
            this.dteToDate.IsNullDate = true;
            this.dteToDate.Location = new System.Drawing.Point(71, 54);
            this.dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteToDate.Name = "dteToDate";
            this.dteToDate.Nullable = true;
            this.dteToDate.Required = false;
            this.dteToDate.Size = new System.Drawing.Size(84, 20);
            this.dteToDate.TabIndex = 3;
            this.dteToDate.ValueChanged += new System.EventHandler(this.dteToDate_ValueChanged);
            // 
            // lblToDate
            // 
            this.lblToDate.AssociatedLabel = null;
            this.lblToDate.AutoSize = true;
            this.lblToDate.IsDataLabel = false;
            this.lblToDate.Location = new System.Drawing.Point(6, 58);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Required = false;
            this.lblToDate.Size = new System.Drawing.Size(48, 13);
            this.lblToDate.TabIndex = 2;
            this.lblToDate.Text = "Sent To:";
            // 
            // dteFromDate
            // 
            this.dteFromDate.AssociatedLabel = this.lblFromDate;
            this.dteFromDate.BindableValue = ((object)(resources.GetObject("dteFromDate.BindableValue")));
            this.dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteFromDate.DropDownCalendar.Name = "";
            this.dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteFromDate.DropDownCalendar.TabIndex = 0;
            this.dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dteFromDate.IsDirty = false;
            this.dteFromDate.IsNullDate = true;
            this.dteFromDate.Location = new System.Drawing.Point(71, 23);
            this.dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteFromDate.Name = "dteFromDate";
            this.dteFromDate.Nullable = true;
            this.dteFromDate.Required = false;
            this.dteFromDate.Size = new System.Drawing.Size(84, 20);
            this.dteFromDate.TabIndex = 1;
            this.dteFromDate.ValueChanged += new System.EventHandler(this.dteFromDate_ValueChanged);
            // 
            // lblFromDate
            // 
            this.lblFromDate.AssociatedLabel = null;
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.IsDataLabel = false;
            this.lblFromDate.Location = new System.Drawing.Point(6, 27);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Required = false;
            this.lblFromDate.Size = new System.Drawing.Size(58, 13);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "Sent From:";
            // 
            // lblStatus
            // 
            this.lblStatus.AssociatedLabel = null;
            this.lblStatus.AutoSize = true;
            this.lblStatus.IsDataLabel = false;
            this.lblStatus.Location = new System.Drawing.Point(175, 58);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Required = false;
            this.lblStatus.Size = new System.Drawing.Size(40, 13);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.Text = "Status:";
            // 
            // cboPayer
            // 
            this.cboPayer.AssociatedLabel = this.lblPayer;
            this.cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayer.FormattingEnabled = true;
            this.cboPayer.IsDirty = false;
            this.cboPayer.Location = new System.Drawing.Point(221, 22);
            this.cboPayer.Name = "cboPayer";
            this.cboPayer.Required = false;
            this.cboPayer.Size = new System.Drawing.Size(186, 21);
            this.cboPayer.TabIndex = 8;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = true;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdMain);
            this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Location = new System.Drawing.Point(8, 104);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.Size = new System.Drawing.Size(768, 356);
            this.pnlGrid.TabIndex = 7;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdMain
            // 
            this.grdMain.AllowCellNavigation = false;
            this.grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdMain.DataRowTemplate = this.dataRow;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.FixedColumnSplitter.Visible = false;
            this.grdMain.FixedHeaderRows.Add(this.columnManagerRow);
            this.grdMain.GridLineBackColor = System.Drawing.Color.White;
            this.grdMain.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdMain.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowSelectorPane.Visible = false;
            this.grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdMain.Size = new System.Drawing.Size(768, 356);
            this.grdMain.TabIndex = 1;
            this.grdMain.Title = "";
            this.grdMain.TreeLineColor = System.Drawing.Color.Gray;
            this.grdMain.UIStyle = Xceed.UI.UIStyle.Office2007Scenic;
            // 
            // columnManagerRow
            // 
            this.columnManagerRow.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // pnlSearch
            // 
            this.pnlSearch.AssociatedLabel = null;
            this.pnlSearch.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearch.CanGrowHorizontally = true;
            this.pnlSearch.CanGrowVertically = false;
            this.pnlSearch.Controls.Add(this.gbBillingCriteria);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.FixedHeight = 0D;
            this.pnlSearch.FixedWidth = 0D;
            this.pnlSearch.HeightFactor = 1D;
            this.pnlSearch.Location = new System.Drawing.Point(8, 8);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Required = false;
            this.pnlSearch.Size = new System.Drawing.Size(768, 96);
            this.pnlSearch.TabIndex = 7;
            this.pnlSearch.WidthFactor = 1D;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(666, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(100, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlClose
            // 
            this.pnlClose.AssociatedLabel = null;
            this.pnlClose.BackColor = System.Drawing.Color.Transparent;
            this.pnlClose.CanGrowHorizontally = true;
            this.pnlClose.CanGrowVertically = false;
            this.pnlClose.Controls.Add(this.btnLoad);
            this.pnlClose.Controls.Add(this.btnBatchFile);
            this.pnlClose.Controls.Add(this.btnBatch);
            this.pnlClose.Controls.Add(this.btnDetails);
            this.pnlClose.Controls.Add(this.btnClose);
            this.pnlClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlClose.FixedHeight = 0D;
            this.pnlClose.FixedWidth = 0D;
            this.pnlClose.HeightFactor = 1D;
            this.pnlClose.Location = new System.Drawing.Point(8, 460);
            this.pnlClose.Margin = new System.Windows.Forms.Padding(0);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Required = false;
            this.pnlClose.Size = new System.Drawing.Size(768, 30);
            this.pnlClose.TabIndex = 6;
            this.pnlClose.WidthFactor = 1D;
            // 
            // btnLoad
            // 
            this.btnLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLoad.AssociatedLabel = null;
            this.btnLoad.AssociatedMenuName = null;
            this.btnLoad.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnLoad.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLoad.Location = new System.Drawing.Point(321, 3);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Required = false;
            this.btnLoad.Size = new System.Drawing.Size(100, 23);
            this.btnLoad.TabIndex = 9;
            this.btnLoad.Text = "Load 271 File";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnBatchFile
            // 
            this.btnBatchFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatchFile.AssociatedLabel = null;
            this.btnBatchFile.AssociatedMenuName = null;
            this.btnBatchFile.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnBatchFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBatchFile.Location = new System.Drawing.Point(217, 3);
            this.btnBatchFile.Name = "btnBatchFile";
            this.btnBatchFile.Required = false;
            this.btnBatchFile.Size = new System.Drawing.Size(100, 23);
            this.btnBatchFile.TabIndex = 8;
            this.btnBatchFile.Text = "Create Batch File";
            this.btnBatchFile.UseVisualStyleBackColor = true;
            this.btnBatchFile.Click += new System.EventHandler(this.btnBatchFile_Click);
            // 
            // btnBatch
            // 
            this.btnBatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBatch.AssociatedLabel = null;
            this.btnBatch.AssociatedMenuName = null;
            this.btnBatch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnBatch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBatch.Location = new System.Drawing.Point(106, 3);
            this.btnBatch.Name = "btnBatch";
            this.btnBatch.Required = false;
            this.btnBatch.Size = new System.Drawing.Size(107, 23);
            this.btnBatch.TabIndex = 7;
            this.btnBatch.Text = "Create/Send Batch";
            this.btnBatch.UseVisualStyleBackColor = true;
            this.btnBatch.Click += new System.EventHandler(this.btnBatch_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDetails.AssociatedLabel = null;
            this.btnDetails.AssociatedMenuName = null;
            this.btnDetails.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnDetails.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDetails.Location = new System.Drawing.Point(2, 3);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Required = false;
            this.btnDetails.Size = new System.Drawing.Size(100, 23);
            this.btnDetails.TabIndex = 6;
            this.btnDetails.Text = "&Details";
            this.btnDetails.UseVisualStyleBackColor = true;
            this.btnDetails.Click += new System.EventHandler(this.btnGridDetails_Click);
            // 
            // BillingEligibility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BillingEligibility";
            this.pnlMain.ResumeLayout(false);
            this.gbBillingCriteria.ResumeLayout(false);
            this.gbBillingCriteria.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataRow2)).EndInit();
            this.pnlClose.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}

/*
 * A search screen for prior authorization reviews. Display fills four lookup combos, builds the
 * grid columns bound to a BindingSource, and then loads either a preset view chosen by its
 * arguments or the last 90 days. Each load assigns _bindingSource.DataSource from a web API
 * wrapper call started with Task.Run and blocked on with .Result. Each assignment raises
 * DataSourceChanged, which colors the status cell of every grid row. Buttons search, clear, show
 * the raw 278 data of the current row, load a 278 file from disk or open a request dialog, and
 * Load and Create File reload the grid afterwards. Helpers wrap errors as TortaraException and
 * rethrow them, while Display and the event handlers show them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;
using System.Threading.Tasks;
using Solsalio.Client.Pump;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Report;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using System.Linq;

namespace Solsalio.Client
{
    public partial class BillingPriorAuthorizationReviews : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Variables
        /// <summary>
        /// Created in BindGrid and bound to grdMain; it holds the list returned by the wrapper, and
        /// its Current item is what Details opens. It stays null until BindGrid has run, so any
        /// refresh before that fails with a NullReferenceException that ends up wrapped and shown.
        /// </summary>
        private BindingSource _bindingSource;

        /// <summary>
        /// Resolved by reflection to the declaring type's name and passed to most TortaraException
        /// wrappers and call-stack pushes in this class.
        /// </summary>
        private string ClassName = MethodBase.GetCurrentMethod().DeclaringType.Name;
        /// <summary>
        /// Literal class name; in this class only Load278FromFile passes it to its error wrappers.
        /// </summary>
        string CLASS_NAME = "BillingPriorAuthorizationReviews";
        #endregion

        //----------------------------------
        #region Constructor, Initializers and Destructors
        public BillingPriorAuthorizationReviews()
        {
            // Builds the designer layout only; combo lists, grid columns and data are added later
            // by Display.
            this.InitializeComponent();
        }
        #endregion

        //----------------------------------
        #region SolsalioForm Interface Implementation
        public override void Display(params string[] arguments)
        {
            // Captured so each catch below can record which method failed.
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            // Every failure in this block is shown through Error.Show and Display returns
            // normally, so the screen still opens with whatever had been bound before the error.
            try
            {
                // Bind the combos for the page....
                this.BindCombos();

                // Bind up the grid...
                this.BindGrid();

                // Each of the two batch buttons is enabled from its own boolean preference, read
                // once each time Display runs.
                btnBatch.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicCanPerformIntegratedPriorAuthReviews");

                btnBatchFile.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicCanBatchPriorAuthReviewFiles");

                // Exactly two arguments select a preset view: arguments[0] is parsed as an integer
                // id and arguments[1] picks the branch. Any other count, zero included, falls to
                // the 90-day default. A non-numeric arguments[0] makes Convert.ToInt32 throw,
                // which the catches below show.
                if (arguments.Length == 2)
                {
                    // String == is an ordinal, case-sensitive comparison, so only the exact text
                    // "Sent" takes this branch; "sent" or any other value takes the else branch.
                    if (arguments[1] == "Sent")
                    {
                        // Show the Prior Auth entries that the provider selected....
                        int patientJournalId = Convert.ToInt32(arguments[0]);

                        // Matches the parsed id against the id column of the requested-by combo
                        // and selects the item whose display_id text belongs to that row. If no
                        // row has that id, GetIndexFromValue throws, the error is shown, and the
                        // status selection and refresh below do not run.
                        this.cboRequestedBy.SelectedIndex = GetIndexFromValue(cboRequestedBy, "id", "display_id", patientJournalId.ToString());

                        // Only show "SENT" items...
                        this.cboStatus.SelectedIndex = GetIndexFromValue(cboStatus, "id", "description", "3" /* SENT */);

                        // Runs the normal search, so every criterion on screen applies, including
                        // the requested-by and status just set. Unlike the default branch, this
                        // path does not set a from date.
                        this.RefreshGridFromSearch();
                    }
                    else
                    {
                        // Show the Prior Auth entries that were returned....
                        int requestedByJournalId = Convert.ToInt32(arguments[0]);

                        // Selects the same requested-by item so the criteria area matches the rows
                        // loaded below.
                        this.cboRequestedBy.SelectedIndex = GetIndexFromValue(cboRequestedBy, "id", "display_id", requestedByJournalId.ToString());

                        // Only two fields are set here, so the dates, payer, status and patient
                        // shown on screen play no part in this load.
                        PriorAuthorizationReviewFilter priorAuthReviewFilter = new PriorAuthorizationReviewFilter()
                        {
                            RequestedByUserId = requestedByJournalId,
                            Notified = false
                        };

                        // Loads directly instead of calling RefreshGridFromSearch, and
                        // DataSourceChanged still colors the rows. The fetch completes before the
                        // next line marks reviews as notified, so the rows just fetched are the
                        // ones that were still unnotified. That call passes the logged-in user's
                        // UserID, not requestedByJournalId, and its result is discarded.
                        this._bindingSource.DataSource = Task.Run(() => BillingPriorAuthorizationReviewWrapper.GetPriorAuthorizationReviews(MainSDIForm.Server, priorAuthReviewFilter)).Result;

                        // Set Prior Auth Reviews that were returned as "Notified" inside Clinic for future processing...
                        _ = Task.Run(() => BillingPriorAuthorizationReviewWrapper.SetPriorAuthorizationReviewsAsNotified(MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID)).Result;
                    }
                }
                else
                {
                    // Defaults to 90 day's worth of data....
                    dteFromDate.Value = DateTime.Now.Date.AddDays(-90);

                    // The from date was just set to today's midnight minus 90 days. Every other
                    // criterion keeps its initial state, so only reviews sent in that window are
                    // loaded.
                    RefreshGridFromSearch();
                }

                // Focus starts on the first date field after either load path.
                dteFromDate.Focus();
            }
            catch (TortaraException ex)
            {
                // An error already wrapped lower down gets this frame pushed on its call stack
                // before it is shown, so the shown stack runs from the helper up to Display.
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                // Database errors are wrapped with an empty message and this class and method
                // name.
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                // Any other exception, including the AggregateException thrown by .Result above,
                // is wrapped the same way.
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
        }

        /// <summary>Bind the combobox selections with the appropriate values....</summary>
        private void BindCombos()
        {
            // Each of the four fills passes the value column, display column, source table or
            // view, target combo, null and true, in that order.
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // The column pairs given here are the ones GetIndexFromValue filters on and
                // GetSelectedValue reads back as ItemArray[0]. Changing a column name here means
                // changing the callers that pass "id", "display_id" or "description".
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "journal_id", "payer_name", "billing_payers_v", this.cboPayer, null, true);
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "display_id", "common_user_profile_t", this.cboRequestedBy, null, true);
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billing_prior_authorization_review_statuses_t", this.cboStatus, null, true);
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "journal_id", "description", "billable_services_for_prior_authorization_reviews_combo_v", this.cboServices, null, true);
            }
            catch (TortaraException ex)
            {
                // Pushes this frame and rethrows, so Display's handler shows one call stack that
                // covers both methods.
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                throw ex;
            }
            catch (DbException ex)
            {
                // Non-Tortara errors are wrapped before rethrowing, so callers only need to catch
                // TortaraException to get a call stack.
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
        }

        /// <summary>Bind the grid columns to appropriate display values....</summary>
        private void BindGrid()
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Each DataBoundColumn is bound by the name of a property on the review objects
                // the wrapper returns, and VisibleIndex sets the left-to-right order. This first
                // column is sorted descending, so the largest TRN ID value is listed first.
                var requesterTraceReferenceId = new Xceed.Grid.DataBoundColumn("RequesterTraceReferenceId")
                {
                    Visible = true,
                    VisibleIndex = 1,
                    Width = 80,
                    Title = "TRN ID",
                    SortDirection = Xceed.Grid.SortDirection.Descending
                };
                grdMain.Columns.Add(requesterTraceReferenceId);

                // SetGridRowColors reads this column's cell by the same field name, so renaming it
                // here changes which cell gets colored.
                var priorAuthorizationReviewStatus = new Xceed.Grid.DataBoundColumn("PriorAuthorizationReviewStatus")
                {
                    Visible = true,
                    VisibleIndex = 2,
                    Width = 85,
                    Title = "Status"
                };
                grdMain.Columns.Add(priorAuthorizationReviewStatus);

                var patientDisplayId = new Xceed.Grid.DataBoundColumn("PatientDisplayId")
                {
                    Visible = true,
                    VisibleIndex = 3,
                    Width = 80,
                    Title = "Patient ID"
                };
                grdMain.Columns.Add(patientDisplayId);

                var patientFullName = new Xceed.Grid.DataBoundColumn("PatientFullName")
                {
                    Visible = true,
                    VisibleIndex = 4,
                    Width = 109,
                    Title = "Patient Name"
                };
                grdMain.Columns.Add(patientFullName);

                var priorAuthorizationNumber = new Xceed.Grid.DataBoundColumn("PriorAuthorizationNumber")
                {
                    Visible = true,
                    VisibleIndex = 5,
                    Width = 60,
                    Title = "Auth. No."
                };
                grdMain.Columns.Add(priorAuthorizationNumber);

                // FormatSpecifier "d" is the .NET short date pattern, so only the date part is
                // shown.
                var startDate = new Xceed.Grid.DataBoundColumn("PriorAuthoriationStartDate")
                {
                    Visible = true,
                    VisibleIndex = 6,
                    Width = 60,
                    Title = "Start Date",
                    FormatSpecifier = "d"
                };
                grdMain.Columns.Add(startDate);

                var endDate = new Xceed.Grid.DataBoundColumn("PriorAuthorizationEndDate")
                {
                    Visible = true,
                    VisibleIndex = 7,
                    Width = 60,
                    Title = "To Date",
                    FormatSpecifier = "d"
                };
                grdMain.Columns.Add(endDate);

                // "G" is the .NET general pattern, which shows the date together with the time
                // down to seconds.
                var sentDate = new Xceed.Grid.DataBoundColumn("SentDate")
                {
                    Visible = true,
                    VisibleIndex = 8,
                    Width = 130,
                    Title = "Created On",
                    FormatSpecifier = "G"
                };
                grdMain.Columns.Add(sentDate);

                var requestedByUserDisplayId = new Xceed.Grid.DataBoundColumn("RequestedByUserDisplayId")
                {
                    Visible = true,
                    VisibleIndex = 9,
                    Width = 80,
                    Title = "Created By"
                };
                grdMain.Columns.Add(requestedByUserDisplayId);

                /* --------------- Hidden Columns --------------- */

                var primaryPayerName = new Xceed.Grid.DataBoundColumn("PrimaryPayerName")
                {
                    Visible = false,
                    VisibleIndex = 10,
                    Width = 180,
                    Title = "Primary Payer"
                };
                // From here on the columns are bound but mostly hidden. The row data stays in the
                // grid and any column can be shown by setting Visible.
                grdMain.Columns.Add(primaryPayerName);

                var id = new Xceed.Grid.DataBoundColumn("Id")
                {
                    Visible = false,
                    VisibleIndex = 11,
                    Width = 110,
                    Title = "ID"
                };
                grdMain.Columns.Add(id);

                var requesterTraceReferenceIdOriginId = new Xceed.Grid.DataBoundColumn("RequesterTraceReferenceIdOriginID")
                {
                    Visible = false,
                    VisibleIndex = 12,
                    Width = 110,
                    Title = "Requestor Trace ReferenceId Origin ID"
                };
                grdMain.Columns.Add(requesterTraceReferenceIdOriginId);

                var receiverTraceReferenceId = new Xceed.Grid.DataBoundColumn("ReceiverTraceReferenceId")
                {
                    Visible = false,
                    VisibleIndex = 13,
                    Width = 110,
                    Title = "Receiver Trace Reference Id"
                };
                grdMain.Columns.Add(receiverTraceReferenceId);

                var requesterTraceReferenceIdAdditionalId = new Xceed.Grid.DataBoundColumn("RequesterTraceReferenceIdAdditionalID")
                {
                    Visible = false,
                    VisibleIndex = 14,
                    Width = 110,
                    Title = "Requestor Trace ReferenceId Additional ID"
                };
                grdMain.Columns.Add(requesterTraceReferenceIdAdditionalId);

                var receiverTraceReferenceIdOriginId = new Xceed.Grid.DataBoundColumn("ReceiverTraceReferenceIdOriginID")
                {
                    Visible = false,
                    VisibleIndex = 15,
                    Width = 110,
                    Title = "Receiver Trace Reference Id Origin ID"
                };
                grdMain.Columns.Add(receiverTraceReferenceIdOriginId);

                var receiverTraceReferenceIdAdditionalId = new Xceed.Grid.DataBoundColumn("ReceiverTraceReferenceIdAdditionalID")
                {
                    Visible = false,
                    VisibleIndex = 16,
                    Width = 110,
                    Title = "Receiver Trace Reference Id Additional ID"
                };
                grdMain.Columns.Add(receiverTraceReferenceIdAdditionalId);

                var patientId = new Xceed.Grid.DataBoundColumn("PatientId")
                {
                    Visible = false,
                    VisibleIndex = 17,
                    Width = 110,
                    Title = "Patient Id"
                };
                grdMain.Columns.Add(patientId);

                var responseDate = new Xceed.Grid.DataBoundColumn("ResponseDate")
                {
                    Visible = true,
                    VisibleIndex = 18,
                    Width = 130,
                    Title = "Response Date"
                };
                // This column is set Visible, so it follows Created By among the displayed
                // columns, after the hidden ones that come between them in VisibleIndex order.
                grdMain.Columns.Add(responseDate);

                var billingEpisodeJournalId = new Xceed.Grid.DataBoundColumn("BillingEpisodeJournalId")
                {
                    Visible = false,
                    VisibleIndex = 19,
                    Width = 80,
                    Title = "Billing Episode Journal ID"
                };
                grdMain.Columns.Add(billingEpisodeJournalId);

                var primaryPayerJournalId = new Xceed.Grid.DataBoundColumn("PrimaryPayerJournalId")
                {
                    Visible = false,
                    VisibleIndex = 20,
                    Width = 80,
                    Title = "Primary Payer Journal ID"
                };
                grdMain.Columns.Add(primaryPayerJournalId);

                var primaryPayerNaturalId = new Xceed.Grid.DataBoundColumn("PrimaryPayerNaturalId")
                {
                    Visible = false,
                    VisibleIndex = 21,
                    Width = 80,
                    Title = "Primary Payer Natural ID"
                };
                grdMain.Columns.Add(primaryPayerNaturalId);

                var billableServiceHdrId = new Xceed.Grid.DataBoundColumn("BillableServiceHdrId")
                {
                    Visible = false,
                    VisibleIndex = 22,
                    Width = 80,
                    Title = "Billable Service Hdr Id"
                };
                grdMain.Columns.Add(billableServiceHdrId);

                var billableServiceDtlId = new Xceed.Grid.DataBoundColumn("BillableServiceDtlId")
                {
                    Visible = false,
                    VisibleIndex = 23,
                    Width = 80,
                    Title = "Billable Service Dtl Id"
                };
                grdMain.Columns.Add(billableServiceDtlId);

                var billableServiceJournalId = new Xceed.Grid.DataBoundColumn("BillableServiceJournalId")
                {
                    Visible = false,
                    VisibleIndex = 24,
                    Width = 80,
                    Title = "Billable Service Journal Id"
                };
                grdMain.Columns.Add(billableServiceJournalId);

                var billableServiceHdrTypeDesc = new Xceed.Grid.DataBoundColumn("BillableServiceHdrTypeDesc")
                {
                    Visible = false,
                    VisibleIndex = 25,
                    Width = 80,
                    Title = "Billable Service Hdr Type Desc"
                };
                grdMain.Columns.Add(billableServiceHdrTypeDesc);

                var billableServiceDtlTypeDesc = new Xceed.Grid.DataBoundColumn("BillableServiceDtlTypeDesc")
                {
                    Visible = false,
                    VisibleIndex = 26,
                    Width = 80,
                    Title = "Billable Service Hdr Type Desc"
                };
                grdMain.Columns.Add(billableServiceDtlTypeDesc);

                var receiverFormatJournalId = new Xceed.Grid.DataBoundColumn("ReceiverFormatJournalId")
                {
                    Visible = false,
                    VisibleIndex = 27,
                    Width = 80,
                    Title = "Receiver Format Journal Id"
                };
                grdMain.Columns.Add(receiverFormatJournalId);

                var receiverFormatNaturalId = new Xceed.Grid.DataBoundColumn("ReceiverFormatNaturalId")
                {
                    Visible = false,
                    VisibleIndex = 28,
                    Width = 80,
                    Title = "Receiver Format Natural Id"
                };
                grdMain.Columns.Add(receiverFormatNaturalId);

                var priorAuthorizationJournalId = new Xceed.Grid.DataBoundColumn("PriorAuthorizationJournalId")
                {
                    Visible = false,
                    VisibleIndex = 29,
                    Width = 80,
                    Title = "prior Authorization Journal Id"
                };
                grdMain.Columns.Add(priorAuthorizationJournalId);

                var priorAuthorizationUnits = new Xceed.Grid.DataBoundColumn("PriorAuthorizationUnits")
                {
                    Visible = false,
                    VisibleIndex = 30,
                    Width = 80,
                    Title = "Prior Authorization Units"
                };
                grdMain.Columns.Add(priorAuthorizationUnits);

                var priorAuthorizationAmount = new Xceed.Grid.DataBoundColumn("PriorAuthorizationAmount")
                {
                    Visible = false,
                    VisibleIndex = 31,
                    Width = 80,
                    Title = "Prior Authorization Amount"
                };
                grdMain.Columns.Add(priorAuthorizationAmount);

                var priorAuthorizationComment = new Xceed.Grid.DataBoundColumn("PriorAuthorizationComment")
                {
                    Visible = false,
                    VisibleIndex = 32,
                    Width = 80,
                    Title = "Prior Authorization Comment"
                };
                grdMain.Columns.Add(priorAuthorizationComment);

                var priorAuthorizationStatusId = new Xceed.Grid.DataBoundColumn("PriorAuthorizationReviewStatusId")
                {
                    Visible = false,
                    VisibleIndex = 33,
                    Width = 80,
                    Title = "Prior Authorization Status Id"
                };
                grdMain.Columns.Add(priorAuthorizationStatusId);

                var priorAuthorization278ResponseMessage = new Xceed.Grid.DataBoundColumn("PriorAuthorization278ResponseMessage")
                {
                    Visible = false,
                    VisibleIndex = 34,
                    Width = 80,
                    Title = "Prior Authorization 278 Response Message"
                };
                grdMain.Columns.Add(priorAuthorization278ResponseMessage);

                var priorAuthorizationDetails = new Xceed.Grid.DataBoundColumn("PriorAuthorizationDetails")
                {
                    Visible = false,
                    VisibleIndex = 35,
                    Width = 80,
                    Title = "Prior Authorization Details"
                };
                grdMain.Columns.Add(priorAuthorizationDetails);

                var previousPriorAuthorizationJournalId = new Xceed.Grid.DataBoundColumn("PreviousPriorAuthorizationJournalId")
                {
                    Visible = false,
                    VisibleIndex = 36,
                    Width = 80,
                    Title = "Previous Prior Authorization Journal Id"
                };
                grdMain.Columns.Add(previousPriorAuthorizationJournalId);

                var previousPriorAuthorizationNumber= new Xceed.Grid.DataBoundColumn("PreviousPriorAuthorizationNumber")
                {
                    Visible = false,
                    VisibleIndex = 37,
                    Width = 80,
                    Title = "Previous Prior Authorization Number"
                };
                grdMain.Columns.Add(previousPriorAuthorizationNumber);

                var previousPriorAuthorizationNumberAdminRefNumber = new Xceed.Grid.DataBoundColumn("PreviousPriorAuthorizationNumberAdminRefNumber")
                {
                    Visible = false,
                    VisibleIndex = 38,
                    Width = 80,
                    Title = "Previous Prior Authorization Number Admin Ref Number"
                };
                grdMain.Columns.Add(previousPriorAuthorizationNumberAdminRefNumber);

                var requestedByUserId = new Xceed.Grid.DataBoundColumn("RequestedByUserId")
                {
                    Visible = false,
                    VisibleIndex = 39,
                    Width = 80,
                    Title = "Requested By ID"
                };
                grdMain.Columns.Add(requestedByUserId);

                var notified = new Xceed.Grid.DataBoundColumn("Notified")
                {
                    Visible = false,
                    VisibleIndex = 40,
                    Width = 80,
                    Title = "Notified"
                };
                grdMain.Columns.Add(notified);

                // The handler is attached before the grid is bound, so every later DataSource
                // assignment, from search, Display or Load, triggers the row coloring.
                this._bindingSource = new BindingSource();
                this._bindingSource.DataSourceChanged += new EventHandler(this.bindingSource_DataSourceChanged);
                // Any simple bindings on the grid are removed before it is bound to the new
                // BindingSource.
                this.grdMain.DataBindings.Clear();
                this.grdMain.DataSource = this._bindingSource;

                // Runs after the columns exist, so the template row already has the cells that get
                // the double-click handler.
                this.CaptureGridEvents();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                throw ex;
            }
            catch (DbException ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Attaches double-click on every cell of the data row template. Removing the handler first
        /// is a no-op when it is absent and keeps a single subscription per cell if this runs
        /// again.
        /// </summary>
        private void CaptureGridEvents()
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Capture double-click....
                foreach (Xceed.Grid.DataCell elem in ((Xceed.Grid.CellRow)this.grdMain.DataRowTemplate).Cells)
                {
                    elem.DoubleClick -= gridRowDouble_Click;
                    elem.DoubleClick += gridRowDouble_Click;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                throw ex;
            }
            catch (DbException ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
        }

        /// <summary>Refresh the billing grid based on user selected criteria....</summary>
        public void RefreshGridFromSearch()
        {
            // Builds the filter from the criteria controls, fetches the matching reviews and
            // assigns them to _bindingSource. Errors are wrapped and rethrown to the caller, which
            // shows them.
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;
            PriorAuthorizationReviewFilter priorAuthReviewFilter;

            try
            {
                // The wait cursor stays up while the blocking wrapper call below runs on the UI
                // thread.
                this.Cursor = Cursors.WaitCursor;

                // An unset date, combo index 0 or empty patient text maps to null, which leaves
                // that criterion out. For example, picking the item at index 2 of the status combo
                // passes ItemArray[0] of that item's row, and the (int?) cast requires that id to
                // be a boxed Int32, or it throws InvalidCastException.
                priorAuthReviewFilter = new PriorAuthorizationReviewFilter()
                {
                    SentFromDate = this.dteFromDate.IsNullDate ? null : (DateTime?)this.dteFromDate.Value,
                    SentToDate = this.dteToDate.IsNullDate ? null : (DateTime?)this.dteToDate.Value,
                    PrimaryPayerJournalId = this.cboPayer.SelectedIndex != 0 ? (int?)GetSelectedValue(this.cboPayer) : null,
                    PriorAuthorizationReviewStatusId = this.cboStatus.SelectedIndex != 0 ? (int?)GetSelectedValue(this.cboStatus) : null,
                    PatientDisplayId = this.txtPatientId.Text.Length > 0 ? this.txtPatientId.Text : null,
                    RequestedByUserId = this.cboRequestedBy.SelectedIndex != 0 ? (int?)GetSelectedValue(this.cboRequestedBy) : null
                };

                // .Result blocks until the wrapper returns, and a failure arrives as an
                // AggregateException, which the last catch wraps. The assignment raises
                // DataSourceChanged, so the rows are colored before the cursor is reset.
                this._bindingSource.DataSource = Task.Run(() => BillingPriorAuthorizationReviewWrapper.GetPriorAuthorizationReviews(MainSDIForm.Server, priorAuthReviewFilter)).Result;

                // Reached only when the load succeeds.
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                throw ex;
            }
            catch (DbException ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
        }

        /// <summary>Set grid row colors based on review status....</summary>
        private void SetGridRowColors()
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Set row colors based on status....
                foreach (Xceed.Grid.DataRow elem in this.grdMain.DataRows)
                {
                    // Only the status cell of each row is colored, looked up by the field name
                    // used in BindGrid.
                    Xceed.Grid.Cell cellData = elem.Cells["PriorAuthorizationReviewStatus"];

                    // Every bound row is expected to come from a PriorAuthorizationReview, so
                    // another source type makes the cast throw. Ids 1 and 8 get green, 2, 4 and 5
                    // get gold, and 3, 6, 7 and 11 get red. Any other id leaves the cell's colors
                    // unchanged.
                    switch (((PriorAuthorizationReview)elem.SourceObject).PriorAuthorizationReviewStatusId)
                    {
                        case 1 /*Uploaded_via_Clinic*/:
                            cellData.BackColor = System.Drawing.Color.ForestGreen;
                            cellData.ForeColor = System.Drawing.Color.White;

                            break;
                        case 2 /*BATCHED_VIA_CLINIC*/:
                            cellData.BackColor = System.Drawing.Color.Gold;
                            cellData.ForeColor = System.Drawing.Color.Black;

                            break;
                        case 3 /*SENT_VIA_CLINIC*/:
                            cellData.BackColor = System.Drawing.Color.Firebrick;
                            cellData.ForeColor = System.Drawing.Color.White;

                            break;
                        case 4 /*MANUALLY_SENT*/:
                            cellData.BackColor = System.Drawing.Color.Gold;
                            cellData.ForeColor = System.Drawing.Color.Black;

                            break;
                        case 5 /*MANUALLY_BATCHED*/:
                            cellData.BackColor = System.Drawing.Color.Gold;
                            cellData.ForeColor = System.Drawing.Color.Black;

                            break;
                        case 6 /*PENDING*/:
                            cellData.BackColor = System.Drawing.Color.Firebrick;
                            cellData.ForeColor = System.Drawing.Color.White;

                            break;
                        case 7 /* REJECTED */:
                            cellData.BackColor = System.Drawing.Color.Firebrick;
                            cellData.ForeColor = System.Drawing.Color.White;

                            break;
                        case 8 /* APPROVED */:
                            cellData.BackColor = System.Drawing.Color.ForestGreen;
                            cellData.ForeColor = System.Drawing.Color.White;

                            break;
                        case 11 /* Cancelled */:
                            cellData.BackColor = System.Drawing.Color.Firebrick;
                            cellData.ForeColor = System.Drawing.Color.White;

                            break;
                        default:
                            break;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                throw ex;
            }
            catch (DbException ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            finally
            {
                // Runs whether coloring succeeds or throws.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>Get the ID value based on the cbo indexer....</summary>
        private object GetSelectedValue(NStandardCombo nStandardCombo)
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            // The value is returned as a plain object, and callers cast it to the type they
            // expect; RefreshGridFromSearch uses int?.
            try
            {
                // This cast fails if nothing is selected or the item is not a DataRowView. The
                // error is rethrown as a TortaraException.
                return ((DataRowView)nStandardCombo.SelectedItem).Row.ItemArray[0];
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                throw ex;
            }
            catch (DbException ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Clears the selection and then selects every row whose review Id equals the argument.
        /// When no row matches, the grid is left with nothing selected.
        /// </summary>
        private void SetSelectedGridRow(int priorAuthorizationReviewId)
        {
            // Select the grid row that matches the given review.....
            this.grdMain.SelectedRows.Clear();

            foreach (Xceed.Grid.DataRow elem in this.grdMain.DataRows)
            {
                // Reads the Id from the bound object, not from the hidden Id column, so the check
                // works while that column stays hidden.
                if (((PriorAuthorizationReview)elem.SourceObject).Id == priorAuthorizationReviewId)
                    this.grdMain.SelectedRows.Add(elem);
            }
        }

        /// <summary>
        /// Returns the combo index of the item whose value column equals value. A DataView over the
        /// combo's DataTable is filtered with the expression "valueColumn = value", and the first
        /// matching row's display text is then looked up with FindStringExact. For example, ("id",
        /// "description", "3") builds the filter "id = 3", takes that row's description and returns
        /// the index of the first item with that text.
        /// </summary>
        private int GetIndexFromValue(NStandardCombo nStandardCombo, string valueColumn, string displayColumn, string value)
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Build the filter object....
                DataView dataView = new DataView((DataTable)nStandardCombo.DataSource);
                // The value goes into the filter expression without quotes, so it suits numeric
                // columns; text values would need quoting in this expression.
                dataView.RowFilter = string.Format("{0} = {1}", valueColumn, value);

                // With no matching row, dataView[0] throws and the error is wrapped below.
                // FindStringExact ignores case and returns the first item with that text, or -1
                // when none matches. If two items share a display text, the index of the first is
                // returned even if its id differs.
                return nStandardCombo.FindStringExact(dataView[0][displayColumn].ToString());
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                throw ex;
            }
            catch (DbException ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
        }
        #endregion

        //----------------------------------
        #region Control Event Handlers
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Shows any error from the search instead of letting it leave the click handler.
                this.RefreshGridFromSearch();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Resets every criterion to the state RefreshGridFromSearch treats as no filter and
        /// empties the grid without running a search.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Both dates become null rather than the 90-day default, so a search right after
                // Clear has no date bound.
                this.dteFromDate.BindableValue = null;
                this.dteToDate.BindableValue = null;
                this.cboPayer.SelectedIndex = 0;
                this.cboStatus.SelectedIndex = 0;
                this.txtPatientId.Text = string.Empty;
                this.cboRequestedBy.SelectedIndex = 0;

                // Only the grid's rows are cleared and _bindingSource keeps its list, so Details
                // after Clear still reads its Current item.
                this.grdMain.DataRows.Clear();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Closes through the base class using the form's Tag as text. A null Tag throws
                // here, and the error is shown.
                this.Close(base.Tag.ToString());
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
        }

        private void gridRowDouble_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Forwards to the Details handler. Details reads _bindingSource.Current and
                // ignores which cell was double-clicked.
                this.btnGridDetails_Click(sender, e);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Opens the raw 278 request data of the current review in a searchable text window.
        /// Nothing happens when the list is empty.
        /// </summary>
        private void btnGridDetails_Click(object sender, EventArgs e)
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Open the review document in a new window....
                if(this._bindingSource.Count > 0)
                {
                    // Current is cast to PriorAuthorizationReview, so this depends on the list
                    // type assigned by the wrapper calls.
                    string priorAuthData = ((PriorAuthorizationReview)this._bindingSource.Current).PriorAuthorizationDetails;

                    // Display the 278 file raw data in a searchable text....
                    SearchableText search = new SearchableText();
                    search.StartPosition = FormStartPosition.CenterScreen;
                    // Passes the details text, the window title and two size values to the text
                    // viewer.
                    search.Display(priorAuthData, "Prior Authorization Review 278 Request File Data", 440, 660);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Raised on each assignment to _bindingSource.DataSource; any coloring error is shown
        /// here, because this handler is the top of the call chain.
        /// </summary>
        private void bindingSource_DataSourceChanged(object sender, EventArgs e)
        {
            string CURRENT_METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                // Colors the rows present in the grid when the event fires.
                this.SetGridRowColors();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
        }

        private void btnBatch_Click(object sender, EventArgs e)
        {
        }

        //------------------------------------------------------------
        //  Creates the 278 request through the web API with the given
        //  parameters and refreshes the grid when data was returned.
        public void CreateFileFromDialog(PriorAuthorizationParamsDTO priorAuthorizationPararmsDTO)
        {
            // A literal method name is used here instead of reflection, so renaming the method
            // means updating this string.
            string CURRENT_METHOD_NAME = "CreateFileFromDialog";
            try
            {
                // Filled from the wrapper's response. A null response would make the Length check
                // below throw, and that error is wrapped and rethrown.
                string transmissionString = "";

                // Cursor is reset to Default inside RefreshGridFromSearch...
                this.Cursor = Cursors.WaitCursor;

                // uses the wrapper to call the webapi in order to generate the 278 request
                transmissionString = Task.Run(() => BillingPriorAuthorizationReviewWrapper.CreatePriorAuthorizationReviewRequest(MainSDIForm.Server, priorAuthorizationPararmsDTO, ((App)MainSDIForm.appObject).UserID)).Result;

                // A non-empty response refreshes the grid before the text is passed to SaveFile.
                // An empty one shows a message and changes nothing.
                if (transmissionString.Length > 0)
                {
                    // Refresh the claim grid....
                    this.RefreshGridFromSearch();

                    SaveFile(transmissionString);
                }
                else
                {
                    // Shown without a title or icon, and the grid keeps its current rows.
                    MessageBox.Show("There were no patients selected with sufficient billing information for a Prior Authorization Review Check.");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                // Errors are rethrown, so the caller of this public method has to show them.
                throw ex;
            }
            catch (DbException ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex);
            }
            finally
            {
                // Reset cursor back to default....
                this.Cursor = Cursors.Default;
            }
        }

        private void SaveFile(string transmissionString)
        {
        }

        //------------------------------------------------------------
        //  This event code handles the user pressing the Load 278 File button.
        //  It opens the file dialog box, lets the user select a single file
        //  and loads it.
        private void btnLoad_Click(object sender, EventArgs e)
        {
            // Loads a file chosen by the user and then reloads the grid. The reload also runs when
            // the user cancels the file choice.
            string CURRENT_METHOD_NAME = "btnLoad_Click";
            try
            {
                // connects to the api and loads the selected files through the wrapper
                Load278FromFile();

                // Refresh the claim grid....
                this.RefreshGridFromSearch();
            }
            catch (TortaraException ex)
            {
                // Errors from loading or from the refresh are shown here. The finally block then
                // resets the cursor, which RefreshGridFromSearch does not do when it fails.
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            finally
            {
                // Reset cursors....
                this.Cursor = Cursors.Default;
            }
        }

        //------------------------------------------------------------
        // Loads the specified 278 file into the Clinic
        private void Load278FromFile()
        {
            // Asks for a file until one with at least one line is chosen or the user cancels,
            // sends its text to the wrapper, and reports completion.
            string CURRENT_PROCEDURE_NAME = "Load278FromFile";

            // Stays empty if the user cancels, and in that case the method returns before anything
            // is sent.
            string transmissionString = "";

            try
            {

                // Browse for a specified file path and file name
                //  First verify the user has entered the desired file path url and file name into the text
                string filePath = BrowseFiles();
                // The loop runs while finished is true and is ended by setting it to false once a
                // file with content is read.
                bool finished = true;

                while (finished)
                {
                    // Cancelling the dialog at any point returns without a message and without
                    // loading anything.
                    if (filePath == "")
                        return;

                    // Next verify that the file has content
                    string[] fileContent = System.IO.File.ReadAllLines(filePath);
                    // A file with zero lines brings back the message and a new browse. A file with
                    // one blank line has Length 1 and passes, which makes transmissionString
                    // empty.
                    if (fileContent.Length >= 1)
                    {
                        // Lines are joined with no separator, so line breaks are dropped; for
                        // example, "ST*278~" and "BHT~" on two lines become "ST*278~BHT~". A
                        // missing or unreadable path makes ReadAllLines throw, and the error ends
                        // up shown by btnLoad_Click.
                        transmissionString = string.Join("", fileContent);

                        // end the loop we have acquired a valid file path and selected the desired file
                        finished = false;
                    }
                    else
                    {
                        MessageBox.Show("The File Path/Name entered is invalid, please browse for or enter another one.",
                                            "Load 278 File", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // let the user browse again to locate their file
                        filePath = BrowseFiles();
                    }
                }

                // The wrapper's result is discarded, and only an exception from .Result stops the
                // success message below.
                _ = Task.Run(() => BillingPriorAuthorizationReviewWrapper.ProcessPriorAuthorizationReviewResponse(MainSDIForm.Server, transmissionString)).Result;

                // Reached only when the wrapper returns without an exception.
                MessageBox.Show("The 278 File has finished Loading.", "278 File Loaded Successfully", 
                                  MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (TortaraException ex)
            {
                // Uses the CLASS_NAME literal rather than the reflected ClassName for the call
                // stack entry.
                ex.CallStack.Push(CLASS_NAME, CURRENT_PROCEDURE_NAME);
                throw ex;
            }
            catch (DbException ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_PROCEDURE_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CURRENT_PROCEDURE_NAME, ex);
            }
        }
        //------------------------------------------------------------
        // This method lets the user select a single file and
        // returns its path, or an empty string when cancelled.
        private string BrowseFiles()
        {
            // Shows a file-open dialog and returns the chosen path, or an empty string on cancel
            // or error. Errors are shown here and not rethrown, so callers only see the empty
            // string.
            string CURRENT_METHOD_NAME = "browseFiles";

            System.Windows.Forms.OpenFileDialog openFileDialog1 = null;
            string fileLocation = "";

            try
            {
                openFileDialog1 = new OpenFileDialog();

                //Ask the user to choose a file from the file explorer window, return the selection when done. 
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // Any result other than OK, Cancel included, leaves fileLocation empty.
                    fileLocation = openFileDialog1.FileName.ToString();
                }
                else fileLocation = "";

                // The finally block disposes the dialog before this value is returned.
                return fileLocation;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            finally
            {
                openFileDialog1.Dispose();
            }
            // Reached only after a caught error, returning whatever fileLocation held at that
            // point.
            return fileLocation;
        }

        //------------------------------------------------------------
        // This method opens the prior authorization request file dialog
        // and refreshes the grid once it is closed.
        private void btnCreateFile_Click(object sender, EventArgs e)
        {
            // Opens the request dialog modally with MainSDIForm as its argument and disposes it on
            // return. The grid is reloaded however the dialog was closed, even if nothing was
            // created.
            string CURRENT_METHOD_NAME = "btnCreateFile_Click";

            try
            {
                // ShowDialog blocks until the dialog closes, so the refresh below sees any reviews
                // created while it was open.
                using (PriorAuthRequestFileDialog priorAuthRequestFileDialog = new PriorAuthRequestFileDialog(MainSDIForm))
                {
                    priorAuthRequestFileDialog.ShowDialog();
                }

                 // Refresh the claim grid....
                this.RefreshGridFromSearch();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(ClassName, CURRENT_METHOD_NAME);
                Error.Show(ex);
            }
            catch (DbException ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", ClassName, CURRENT_METHOD_NAME, ex));
            }
            finally
            {
                // Reset cursor back to default....
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

    }
}

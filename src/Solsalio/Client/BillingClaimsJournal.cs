/*
 * Builds a claims journal screen that fetches claims and their service lines from the billing
 * server, shows them in a grid grouped by status with one detail grid per claim, and keeps an
 * owned activity window in step with the chosen service line. Display loads the payer and service
 * filter rows once into billingFilter, and the payer, category and service controls are then
 * rebuilt from that list in memory whenever the dates or the payer choice change. ViewClaims packs
 * the criteria into a BillingParamsDTO, fetches the claims, filters them further on the client,
 * replaces the shared Claims list and rebinds the grid. Detail rows, selection changes,
 * double-clicks and the activities button all find their service line in that same Claims list by
 * claim id and journal id. The isLoading flag, set while BindGrid runs, keeps the selection and
 * filter handlers from acting on a half-built grid.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Xceed.Grid;

namespace Solsalio.Client
{
    /// <summary>
    /// Claims journal screen. Staff filter either by patient alone or by the full filter (payer or
    /// payer category, date range, services, adjustment group and reason). Matching claims appear
    /// in a grid grouped by status, with each claim's service lines in a collapsible detail grid.
    /// The form can open an owned activity window for the selected service line and keeps that
    /// window in step with the selection.
    /// </summary>
    public class BillingClaimsJournal : PriroNixChildDoc, ISolsalioForm
    {
        #region Fields

        // data members
        private DataRow currentRow;
        /// <summary>
        /// Filter rows fetched in Display. Every payer, category and service list on the screen is
        /// derived from this list in memory, and ViewClaims expands a chosen category into payer
        /// ids from it, so the date and payer handlers must not run before Display has filled it.
        /// </summary>
        private List<BillingFilter> billingFilter;
        /// <summary>
        /// Id last chosen in cboPayer, either a payer id or a category id. A date change rebuilds
        /// the combo and uses this value to select the same entry again. It is 0 until something is
        /// chosen, and also whenever the combo has no selection.
        /// </summary>
        private int _lastPayerOrCatId = 0;
        /// <summary>
        /// True when _lastPayerOrCatId came from the payer list and false when it came from the
        /// category list. It starts as true, which matches the payer radio button that Display
        /// checks by default.
        /// </summary>
        private bool _lastIsPayerNotCat = true;
        /// <summary>
        /// Mode last applied by SetFilterMode.
        /// </summary>
        private filterMode currentFilterMode;

        /// <summary>
        /// Template detail grid built in InitGrid and added to grdMain's detail templates. The
        /// Expand All and Collapse All buttons change its Collapsed flag and then call
        /// UpdateDetailGrids so that each claim's detail grid follows the template.
        /// </summary>
        protected DetailGrid serviceLineGrid;

        /// <summary>
        /// Passed with the method name into every catch block, either pushed onto an existing
        /// TortaraException's call stack or used when wrapping another exception.
        /// </summary>
        private string CLASS_NAME = "BillingClaimsJournal";

        /// <summary>
        /// Designer container. Dispose releases it when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox grpSearchCriteria;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.GroupBox grpGrid;
        private System.Windows.Forms.Panel pnlSearchCriteria;
        private NButton btnShowSLActivities;
        private NButton butClose;
        /// <summary>
        /// Main claims grid. It is bound to the Claims list in BindGrid, grouped by Status, and
        /// holds a service line detail grid under each claim row.
        /// </summary>
        private NGrid grdMain;
        private DataRow dataRowTemplate1;
        /// <summary>
        /// Group-by row placed in the fixed header by the designer. InitGrid gives it a group
        /// template whose header is a GroupManagerRow.
        /// </summary>
        private GroupByRow groupByRow1;
        /// <summary>
        /// After InitGrid clears the fixed header rows, this column manager row is the only row
        /// added back.
        /// </summary>
        private ColumnManagerRow columnManagerRow1;
        private NGroupBox grpPayCat;
        /// <summary>
        /// Lists payers or payer categories, depending on which of rbtnPayer and rbtnCategory is
        /// checked. Its SelectedValue is therefore a payer id in one mode and a category id in the
        /// other, and every reader branches on the radio buttons to know which.
        /// </summary>
        private NStandardCombo cboPayer;
        private NRadioButton rbtnPayer;
        private NRadioButton rbtnCategory;
        private NButton btnPatientSearch;
        private NLabel lblPatientIdTop;
        private NJanusCalendar dteToDate;
        private NLabel lblToDate;
        private NLabel lblFromDate;
        private NButton btnViewClaims;
        private NJanusCalendar dteFromDate;
        /// <summary>
        /// Sent to the server as OutStandingOnly and also applied again on the client after the
        /// claims arrive.
        /// </summary>
        private NCheckBox chkOutstandingOnly;
        /// <summary>
        /// The designer sets it to upper case. Its text is sent as PatientDisplayId, and
        /// RefreshScreen compares it with the app's current display id to decide whether to reload.
        /// </summary>
        private System.Windows.Forms.TextBox txtPatientId;
        private NButton btnUnselectAll;
        private NButton btnSelectAll;
        /// <summary>
        /// Its SelectedIndicesList string is sent as BillableServiceIds, and ViewClaims reads an
        /// empty string as no service checked. The designer sets a comma as its delimiter.
        /// </summary>
        private NCheckedListBox clbServices;
        private NLabel lblServices;
        private NButton btnExpandAll;
        private NButton btnCollapse;
        private NButton btnClear;
        private NGroupBox grpPatient;
        private NRadioButton rbtnPatientPlus;
        private NRadioButton rbtnPatientOnly;
        /// <summary>
        /// Reason code combo. Its selected id is sent as CboReason and also drives the client-side
        /// reason scan in ViewClaims.
        /// </summary>
        private NStandardCombo cboReason;
        /// <summary>
        /// Group code combo. Its selected id is sent as CboGroup.
        /// </summary>
        private NStandardCombo cboGroup;
        private NLabel lblReason;
        private NLabel lblGroup;

        /// <summary>
        /// The constructor only creates and lays out the controls. The filter data, grid columns
        /// and any first query wait until Display runs.
        /// </summary>
        public BillingClaimsJournal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by BindGrid while it rebinds. The grid selection handler and the date, payer,
        /// category and service handlers all skip their work while it is true.
        /// </summary>
        private bool isLoading = false;
        /// <summary>
        /// Result of the last query. BindGrid uses it as the data source, and init_details,
        /// SelectedRowChanged, ShowServiceLineActivities and UpdateFromSLActivities look claims and
        /// lines up in it. It stays null until the first ViewClaims call.
        /// </summary>
        private List<Claim> Claims;
        #endregion

        #region Methods
        /// <summary>
        /// Loads the payer and service filter from the server, sets the default criteria and builds
        /// the grid. When a patient is current, that patient's claims are shown straight away.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                IsPatientAware = true;
                // The form is shown before the filter fetch, so it is already on screen while the
                // blocking call below waits for the server.
                this.Show();
                // This is general info not related to patient so it could have been done when app was
                // loaded and put into memory!
                billingFilter = System.Threading.Tasks.Task.Run(() =>
                {
                    // Blocks the UI thread until the filter arrives. All payer, category and
                    // service lists are built from this list.
                    return BillingFilterWrapper.GetBillableServiceFilter(MainSDIForm.Server);

                }).Result;
                // Setting these radio buttons raises their CheckedChanged handlers. The
                // patient-only handler disables and empties the other criteria, and the
                // payer/category handler rebuilds nothing unless both dates already hold values.
                rbtnPayer.Checked = true;
                chkOutstandingOnly.Checked = true;
                rbtnPatientOnly.Checked = true;
                btnShowSLActivities.Enabled = false;
                // The grid columns, grouping and detail template must exist before ViewClaims
                // binds data, so InitGrid runs ahead of any query.
                InitGrid();
                // A non-empty current patient name means a patient is open in the app. That
                // patient's display id is copied into the box and queried straight away.
                if (MainSDIForm.CurrentPatientDisplayName.Length > 0)
                {
                    txtPatientId.Text = MainSDIForm.CurrentDisplayID;
                    ViewClaims();
                }
            }
            catch (TortaraException ex)
            {
                // Adds this frame to the exception's call stack and rethrows it, so the caller
                // receives the same TortaraException with one more entry in its stack.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // Any SQL error, or any other error in the next block, is wrapped in a new
                // TortaraException that carries the class name, the method name and the original
                // exception, with an empty message.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Same start-up steps as the object overload.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                IsPatientAware = true;
                this.Show();
                // This is general info not related to patient so it could have been done when app was
                // loaded and put into memory!
                billingFilter = System.Threading.Tasks.Task.Run(() =>
                {
                    // Neither Display overload reads its arguments. Both take the patient from
                    // MainSDIForm instead.
                    return BillingFilterWrapper.GetBillableServiceFilter(MainSDIForm.Server);

                }).Result;
                rbtnPayer.Checked = true;
                rbtnPatientOnly.Checked = true;
                chkOutstandingOnly.Checked = true;
                btnShowSLActivities.Enabled = false;
                InitGrid();
                if (MainSDIForm.CurrentPatientDisplayName.Length > 0)
                {
                    txtPatientId.Text = MainSDIForm.CurrentDisplayID;
                    ViewClaims();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// The handler is removed before it is added, so repeated calls (after binding or
        /// expanding) never attach it twice. Only the first detail grid of each claim is wired.
        /// </summary>
        private void CaptureGridEvents()
        {
            // Name recorded in the call stack of any exception raised while wiring the handlers.
            string METHOD_NAME = "CaptureGridEvents()";

            try
            {


                // Walks every claim row and the rows of its first detail grid. Only detail rows
                // that exist when this runs receive the handler, which is why BindGrid and Expand
                // All call it again.
                foreach (DataRow row1 in grdMain.DataRows)
                {
                    foreach (DataRow detail1 in row1.DetailGrids[0].DataRows)
                    {
                        // Every cell of a service line row gets the handler, so a double-click
                        // anywhere on the line opens its activities.
                        foreach (DataCell cell in detail1.Cells)
                        {
                            cell.DoubleClick -= new EventHandler(gridRowDouble_Click);
                            cell.DoubleClick += new EventHandler(gridRowDouble_Click);
                        }

                    }

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The screen reloads only when it is unlocked, in patient-only mode, and the app's current
        /// patient differs from the one shown. The criteria are then reset to their defaults before
        /// querying.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";

            try
            {
                // All three conditions must hold: the base form is not locked, the patient text
                // differs from MainSDIForm.CurrentDisplayID, and patient-only mode is on. In full
                // filter mode this method never reloads, so criteria the user has set stay in
                // place.
                if (base.IsLocked == false && txtPatientId.Text != MainSDIForm.CurrentDisplayID && rbtnPatientOnly.Checked)
                {
                    // ClearCriteria empties txtPatientId and the grid. The current patient id
                    // therefore has to be written after it, or the query below would run with no
                    // patient.
                    ClearCriteria();
                    txtPatientId.Text = MainSDIForm.CurrentDisplayID;
                    // These are the same defaults that Display applies on first load.
                    rbtnPayer.Checked = true;
                    rbtnPatientOnly.Checked = true;
                    chkOutstandingOnly.Checked = true;
                    btnShowSLActivities.Enabled = false;
                    // A query runs only if there is a patient id or a from date.
                    if (txtPatientId.Text != "" || dteFromDate.BindableValue != DBNull.Value)
                    { ViewClaims(); }
                    // With results, the open activity window follows the selected row; with none,
                    // it is cleared.
                    if (OwnedForm != null)
                    {
                        if (grdMain.DataRows.Count > 0)
                        {
                            // SelectedRowChanged enables the window for a service line row. For a
                            // claim row or a group row it clears the window and disables the
                            // activities button.
                            SelectedRowChanged();
                        }
                        else
                        {
                            ClearOwnedForm();
                        }
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// create column headers for displayed grid data
        /// </summary>
        private void InitGrid()
        {
            // Name recorded in the call stack of any exception raised while the grid is built.
            string METHOD_NAME = "InitGrid";

            try
            {

                // Bindings, rows, columns and fixed header rows are all dropped first, so the grid
                // is built from an empty state. The column manager row is then put back as the
                // only fixed header.
                grdMain.DataBindings.Clear();

                grdMain.DataRows.Clear();
                grdMain.Columns.Clear();

                grdMain.FixedHeaderRows.Clear();
                grdMain.FixedHeaderRows.Add(columnManagerRow1);

                // These column names are the keys BindGrid later uses to set each column's order,
                // title, width and format, and init_details reads ClaimId from the parent row by
                // name.
                grdMain.Columns.Add(new DataBoundColumn("ClaimId"));
                grdMain.Columns.Add(new DataBoundColumn("PatientId"));
                grdMain.Columns.Add(new DataBoundColumn("DisplayId"));
                grdMain.Columns.Add(new DataBoundColumn("PatientName"));
                grdMain.Columns.Add(new DataBoundColumn("ServiceFrom"));
                grdMain.Columns.Add(new DataBoundColumn("ServiceTo"));
                grdMain.Columns.Add(new DataBoundColumn("PayerName"));
                grdMain.Columns.Add(new DataBoundColumn("Status"));
                grdMain.Columns.Add(new DataBoundColumn("LastSubmitDate"));
                grdMain.Columns.Add(new DataBoundColumn("PayerClaimControlNumber"));
                grdMain.Columns.Add(new DataBoundColumn("Submitted"));
                grdMain.Columns.Add(new DataBoundColumn("ClaimedUnits"));
                grdMain.Columns.Add(new DataBoundColumn("ClaimedAmount"));
                grdMain.Columns.Add(new DataBoundColumn("Units"));
                grdMain.Columns.Add(new DataBoundColumn("Amount"));

                // Claims are grouped by Status.
                grdMain.BeginInit();
                // Create a Group, and add it to the ColumnManagerRow's GroupTemplates
                Group group = new Group("Status");
                // The Status group template is applied by UpdateGrouping. The BeginInit and
                // EndInit pair batches these changes into one update of the grid.
                grdMain.GroupTemplates.Add(group);
                grdMain.UpdateGrouping();
                grdMain.EndInit();

                // This group manager row will be the one that will
                // be used for the new group added in the
                // GroupBy by code below.
                group = new Group();
                // GroupManagerRow is the header type SelectedRowChanged checks for, so such rows
                // are never treated as service lines.
                group.HeaderRows.Add(new GroupManagerRow());
                groupByRow1.GroupTemplate = group;



                // A second batch covers the detail template setup, so the grid does not redraw
                // column by column.
                grdMain.BeginInit();

                // Create a detailgrid.
               serviceLineGrid = new DetailGrid();
                // Add a column manager row to serviceLineGrid
                serviceLineGrid.HeaderRows.Add(new ColumnManagerRow());


                // Add columns to serviceLineGrid
                serviceLineGrid.Columns.Add(new Column("ServiceLineId", typeof(int)));
                // ServiceLineId is the first detail column, so Cells[0] of a detail row is its
                // cell. SelectedRowChanged and ShowServiceLineActivities recognise a service line
                // row by that cell's AccessibleName, so this column must stay first.
                serviceLineGrid.Columns["ServiceLineId"].Title = "Service Line ID";
                serviceLineGrid.Columns["ServiceLineId"].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left;

                serviceLineGrid.Columns.Add(new Column("ServiceName", typeof(string)));
                serviceLineGrid.Columns["ServiceName"].Title = "Service Name";
                serviceLineGrid.Columns["ServiceName"].Width = 200;

                serviceLineGrid.Columns.Add(new Column("ServiceFrom", typeof(DateTime)));
                serviceLineGrid.Columns["ServiceFrom"].Title = "Service From";
                serviceLineGrid.Columns["ServiceFrom"].Width = 70;

                serviceLineGrid.Columns.Add(new Column("ServiceTo", typeof(DateTime)));
                serviceLineGrid.Columns["ServiceTo"].Title = "Service To";
                serviceLineGrid.Columns["ServiceTo"].Width = 70;

                serviceLineGrid.Columns.Add(new Column("ProcedureCode", typeof(string)));
                serviceLineGrid.Columns["ProcedureCode"].Title = "Procedure Code";
                serviceLineGrid.Columns["ProcedureCode"].Width = 70;

                serviceLineGrid.Columns.Add(new Column("Modifier", typeof(string)));
                serviceLineGrid.Columns["Modifier"].Title = "Modifier";
                serviceLineGrid.Columns["Modifier"].Width = 50;

                // The "c" format shows amounts as currency in the current culture. Units use
                // "0.###", so 2.5 shows as 2.5 and 3 shows as 3.
                serviceLineGrid.Columns.Add(new Column("Amount", typeof(decimal)));
                serviceLineGrid.Columns["Amount"].Title = "Charged Amount";
                serviceLineGrid.Columns["Amount"].FormatSpecifier = "c";

                serviceLineGrid.Columns.Add(new Column("Units", typeof(decimal)));
                serviceLineGrid.Columns["Units"].Title = "Charged Units";
                serviceLineGrid.Columns["Units"].FormatSpecifier = "0.###";

                serviceLineGrid.Columns.Add(new Column("ClaimedAmount", typeof(decimal)));
                serviceLineGrid.Columns["ClaimedAmount"].Title = "Claimed Amount";
                serviceLineGrid.Columns["ClaimedAmount"].FormatSpecifier = "c";

                serviceLineGrid.Columns.Add(new Column("ClaimedUnits", typeof(decimal)));
                serviceLineGrid.Columns["ClaimedUnits"].Title = "Claimed Units";
                serviceLineGrid.Columns["ClaimedUnits"].FormatSpecifier = "0.###";

                // Filled from the line's OutstandingThirdPartyAmount, which UpdateFromSLActivities
                // changes after an activity update.
                serviceLineGrid.Columns.Add(new Column("OutstandingThirdPartyAmount", typeof(decimal)));
                serviceLineGrid.Columns["OutstandingThirdPartyAmount"].Title = "Outstanding Third Party Amount";
                serviceLineGrid.Columns["OutstandingThirdPartyAmount"].FormatSpecifier = "c";

                serviceLineGrid.Columns.Add(new Column("ServiceDesc", typeof(string)));
                serviceLineGrid.Columns["ServiceDesc"].Title = "Service";

                serviceLineGrid.Columns.Add(new Column("ServiceTypeDesc", typeof(string)));
                serviceLineGrid.Columns["ServiceTypeDesc"].Title = "Service Type";

                serviceLineGrid.Columns.Add(new Column("RenderingProvDesc", typeof(string)));
                serviceLineGrid.Columns["RenderingProvDesc"].Title = "Rendering Provider";
                serviceLineGrid.Columns["RenderingProvDesc"].Width = 200;

                serviceLineGrid.Columns.Add(new Column("HasPaymentAdjustmentTransActivity", typeof(bool)));
                serviceLineGrid.Columns["HasPaymentAdjustmentTransActivity"].Title = "Has Pymt/Adj Activity";
                serviceLineGrid.Columns["HasPaymentAdjustmentTransActivity"].Width = 120;


                // The lookups read ClaimId from a detail row by name, so the column only has to
                // exist; hiding it does not affect them.
                serviceLineGrid.Columns.Add(new Column("ClaimId", typeof(int)));
                // Kept hidden but required by row lookups.
                serviceLineGrid.Columns["ClaimId"].Visible = false;
                

                // Add the detailgrid to the grid's DetailGridTemplates
                grdMain.DetailGridTemplates.Add(serviceLineGrid);

                // Initially have the detail switched off/collapsed
                serviceLineGrid.Collapsed = true;

                // Add the InitializingDetailGrid event to the grid.
                // The event will be fired when the Grid is setting up
                // its detail grids at runtime.
                grdMain.InitializingDetailGrid += new InitializingDetailGridEventHandler(init_details);
                // From here on, init_details fills each claim row's detail grid when the grid sets
                // it up.
                grdMain.EndInit();

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Binds the current Claims list and sets which columns show, with their order, titles and
        /// formats. The isLoading flag keeps selection events quiet while this runs.
        /// </summary>
        private void BindGrid()
        {
            // Name recorded in the call stack of any exception raised while binding.
            string METHOD_NAME = "BindGrid";

            try
            {
                // Set first, so the SelectedRowsChanged events raised by rebinding and by the
                // selection below do not reach SelectedRowChanged.
                isLoading = true;
                grdMain.BeginInit();

                grdMain.DataBindings.Clear();
                // The grid binds directly to the Claims list. UpdateFromSLActivities relies on
                // this when it casts DataSource back to List<Claim> and edits the claims in place.
                grdMain.DataSource = Claims;

                // Make columns invisible first
                foreach (Column col in grdMain.Columns)
                {
                    // Hiding every column first means any column created by the binding stays
                    // hidden unless it is named below.
                    col.Visible = false;

                }


                // VisibleIndex sets the display order, and PatientId and Submitted stay hidden.
                grdMain.Columns["ClaimId"].VisibleIndex = 1;
                grdMain.Columns["ClaimId"].Visible = true;
                grdMain.Columns["ClaimId"].Title = "Claim ID";
                grdMain.Columns["ClaimId"].Width = 55;

                grdMain.Columns["DisplayId"].VisibleIndex = 2;
                grdMain.Columns["DisplayId"].Visible = true;
                grdMain.Columns["DisplayId"].Title = "Patient ID";
                grdMain.Columns["DisplayId"].Width = 80;

                // PatientId and Submitted get index 0 but stay hidden, so they take no place in
                // the visible order.
                grdMain.Columns["PatientId"].VisibleIndex = 0;
                grdMain.Columns["PatientId"].Visible = false;

                grdMain.Columns["PatientName"].VisibleIndex = 3;
                grdMain.Columns["PatientName"].Visible = true;
                grdMain.Columns["PatientName"].Title = "Patient Name";
                grdMain.Columns["PatientName"].Width = 120;

                grdMain.Columns["ServiceFrom"].VisibleIndex = 4;
                grdMain.Columns["ServiceFrom"].Visible = true;
                grdMain.Columns["ServiceFrom"].Title = "Srv. Start";
                grdMain.Columns["ServiceFrom"].Width = 70;

                grdMain.Columns["ServiceTo"].VisibleIndex = 5;
                grdMain.Columns["ServiceTo"].Visible = true;
                grdMain.Columns["ServiceTo"].Title = "Srv. End";
                grdMain.Columns["ServiceTo"].Width = 70;

                grdMain.Columns["Submitted"].VisibleIndex = 0;
                grdMain.Columns["Submitted"].Visible = false;
                grdMain.Columns["Submitted"].Title = "Submitted";

                grdMain.Columns["Units"].VisibleIndex = 6;
                grdMain.Columns["Units"].Visible = true;
                grdMain.Columns["Units"].Title = "Chrg. Units";
                grdMain.Columns["Units"].Width = 65;
                grdMain.Columns["Units"].FormatSpecifier = "0.###";

                grdMain.Columns["Amount"].VisibleIndex = 7;
                grdMain.Columns["Amount"].Visible = true;
                grdMain.Columns["Amount"].Title = "Chrg. Amt.";
                grdMain.Columns["Amount"].Width = 75;
                grdMain.Columns["Amount"].FormatSpecifier = "c";

                grdMain.Columns["ClaimedUnits"].VisibleIndex = 8;
                grdMain.Columns["ClaimedUnits"].Visible = true;
                grdMain.Columns["ClaimedUnits"].Title = "Clm. Units";
                grdMain.Columns["ClaimedUnits"].Width = 65;
                grdMain.Columns["ClaimedUnits"].FormatSpecifier = "0.###";

                grdMain.Columns["ClaimedAmount"].VisibleIndex = 9;
                grdMain.Columns["ClaimedAmount"].Visible = true;
                grdMain.Columns["ClaimedAmount"].Title = "Clm. Amt.";
                grdMain.Columns["ClaimedAmount"].Width = 75;
                grdMain.Columns["ClaimedAmount"].FormatSpecifier = "c";

                // This is the claim balance that the outstanding filter in ViewClaims tests and
                // that UpdateFromSLActivities recomputes from the claim's lines.
                grdMain.Columns["OutstandingThirdPartyAmount"].VisibleIndex = 10;
                grdMain.Columns["OutstandingThirdPartyAmount"].Visible = true;
                grdMain.Columns["OutstandingThirdPartyAmount"].Title = "Outstanding";
                grdMain.Columns["OutstandingThirdPartyAmount"].Width = 75;
                grdMain.Columns["OutstandingThirdPartyAmount"].FormatSpecifier = "c";

                grdMain.Columns["PayerName"].VisibleIndex = 11;
                grdMain.Columns["PayerName"].Visible = true;
                grdMain.Columns["PayerName"].Title = "Payer";
                grdMain.Columns["PayerName"].Width = 85;

                // Status is also the column that InitGrid groups on.
                grdMain.Columns["Status"].VisibleIndex = 12;
                grdMain.Columns["Status"].Visible = true;
                grdMain.Columns["Status"].Title = "Status";
                grdMain.Columns["Status"].Width = 75;

                grdMain.Columns["LastSubmitDate"].VisibleIndex = 13;
                grdMain.Columns["LastSubmitDate"].Visible = true;
                grdMain.Columns["LastSubmitDate"].Title = "Last Submit Date";
                grdMain.Columns["LastSubmitDate"].Width = 90;


                grdMain.Columns["PayerClaimControlNumber"].VisibleIndex = 14;
                grdMain.Columns["PayerClaimControlNumber"].Visible = true;
                grdMain.Columns["PayerClaimControlNumber"].Title = "Payer Claim Control Number";
                grdMain.Columns["PayerClaimControlNumber"].Width = 90;

                // The first claim is selected so the grid opens with a current row.
                if (grdMain.DataRows.Count > 0)
                {
                    // Clearing first leaves exactly one selected row, which fits the grid's single
                    // selection mode.
                    grdMain.SelectedRows.Clear();
                    grdMain.SelectedRows.Add(grdMain.DataRows[0]);
                    // Keeps the grid's current row after the first claim is selected.
                    currentRow = (DataRow)grdMain.CurrentRow;

                }

                // EndInit ends the batch begun at the top. Refresh then redraws the grid with the
                // new rows and column settings.
                grdMain.EndInit();
                grdMain.Refresh();

                // Detail rows are rebuilt on binding, so double-click handlers must be attached
                // again.
                CaptureGridEvents();

                // The handlers resume only after binding and rewiring are both complete.
                isLoading = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The two search scopes, chosen by the Patient Only and Entire Filter radio buttons.
        /// </summary>
        private enum filterMode
        {
            patientOnly = 0,
            entireFilter = 1
        };

        /// <summary>
        /// Patient-only mode disables and empties every other criterion. Full filter mode enables
        /// them and reloads the group and reason lists.
        /// </summary>
        private void SetFilterMode(filterMode newFilterMode)
        {
            // The field is updated before the controls change, so it always names the mode that
            // was applied last.
            currentFilterMode = newFilterMode;
            if (newFilterMode == filterMode.patientOnly)
            {
                // In patient-only mode the dates, payer, services, group and reason are both
                // disabled and emptied, so nothing left over from full filter mode reaches the
                // query.
                dteFromDate.Enabled = false;
                dteToDate.Enabled = false;
                cboPayer.Enabled = false;
                clbServices.Enabled = false;
                cboGroup.Enabled = false;
                cboReason.Enabled = false;
                dteFromDate.BindableValue = null;
                dteToDate.BindableValue = null;
                cboPayer.SelectedIndex = -1;
                // Removing the service data source empties the list, so SelectedIndicesList has
                // nothing checked in this mode.
                clbServices.DataSource = null;
                cboGroup.SelectedIndex = -1;
                cboReason.SelectedIndex = -1;
            }
            else
            if (newFilterMode == filterMode.entireFilter)
            {
                // Full filter mode only enables the controls. The payer and service lists are
                // rebuilt later, once both dates are set.
                dteFromDate.Enabled = true;
                dteToDate.Enabled = true;
                cboPayer.Enabled = true;
                clbServices.Enabled = true;
                cboGroup.Enabled = true;
                cboReason.Enabled = true;

                // The group and reason lists are reloaded from the server each time full filter
                // mode is entered.
                LoadGroupCombo();
                LoadReasonCombo();
            }

        }


        /// <summary>
        /// Fills a claim's detail grid when the grid builds it. Rows come from the in-memory Claims
        /// list, matched on the parent row's ClaimId.
        /// </summary>
        private void init_details(object sender, InitializingDetailGridEventArgs e)
        {
            // Name recorded in the call stack of any exception raised while a detail grid is
            // filled.
            string METHOD_NAME = "init_details";

            try
            {
                // The parent claim row's ClaimId cell holds an int and is the key into Claims. The
                // first claim with that id supplies the lines.
                int claimId = (int)e.Grid.ParentDataRow.Cells["ClaimId"].Value;

                foreach (ServiceLine serviceLine in Claims.Where(clm => clm.ClaimId == claimId).FirstOrDefault<Claim>().ServiceLines)
                {
                    // AddNew creates one row per service line and EndEdit commits it, so rows
                    // appear in the order of the claim's ServiceLines list.
                    Xceed.Grid.DataRow lRow = e.Grid.DataRows.AddNew();
                    // The ServiceLineId column holds the line's JournalId, and later lookups match
                    // on that.
                    lRow.Cells["ServiceLineId"].Value = serviceLine.JournalId;
                    lRow.Cells["ServiceName"].Value = serviceLine.ServiceName;
                    lRow.Cells["ServiceFrom"].Value = serviceLine.ServiceFrom;
                    lRow.Cells["ServiceTo"].Value = serviceLine.ServiceTo;
                    lRow.Cells["ProcedureCode"].Value = serviceLine.ProcedureCode;
                    lRow.Cells["Modifier"].Value = serviceLine.Modifier;
                    // Money values are converted to decimal to match the decimal column type,
                    // while units are assigned as they are.
                    lRow.Cells["Amount"].Value = Convert.ToDecimal(serviceLine.Amount);
                    lRow.Cells["Units"].Value = serviceLine.Units;
                    lRow.Cells["ClaimedAmount"].Value = Convert.ToDecimal(serviceLine.ClaimedAmount);
                    lRow.Cells["ClaimedUnits"].Value = serviceLine.ClaimedUnits;
                    lRow.Cells["OutstandingThirdPartyAmount"].Value = Convert.ToDecimal(serviceLine.OutstandingThirdPartyAmount);
                    lRow.Cells["ServiceDesc"].Value = serviceLine.ServiceHdrDesc;
                    lRow.Cells["ServiceTypeDesc"].Value = serviceLine.ServiceDtlDesc;
                    lRow.Cells["RenderingProvDesc"].Value = serviceLine.RenderingProvDesc;
                    lRow.Cells["HasPaymentAdjustmentTransActivity"].Value = serviceLine.HasPaymentAdjustmentTransActivity;
                    // The hidden ClaimId lets a detail row find its claim again.
                    lRow.Cells["ClaimId"].Value = serviceLine.ClaimId;
                    lRow.EndEdit();

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }


        }



        /// <summary>
        /// Gathers the criteria, fetches the matching claims, filters them further on the client
        /// and rebinds the grid. Display, RefreshScreen and the View Claims button call it. It
        /// wraps and rethrows any error, and the finally block restores the cursor whatever
        /// happens.
        /// </summary>
        public void ViewClaims()
        {
            string METHOD_NAME = "ViewClaims";

            
            // Holds the claims kept by the reason scan. A ConcurrentBag lets the parallel workers
            // below add to it at the same time.
            ConcurrentBag<Claim> filteredClaims = new ConcurrentBag<Claim>();
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Stays empty when no payer or category is selected. The warning logic below reads
                // an empty list as no payer filter at all.
                List<int> payerIds = new List<int>();

                
                // In category mode rows of category 3 for payers 10, 10 and 11 give payer ids 10
                // and 11, since GroupBy and First keep one row per payer.
                if (cboPayer.SelectedValue != null)
                {
                    if (rbtnCategory.Checked)
                    {
                        // A category stands for every distinct payer id found in the filter rows
                        // of that category. Unlike the combo and service list, this set is not
                        // narrowed by the date range.
                        payerIds = billingFilter.Where(filterItem => filterItem.PayerCatId == (int)cboPayer.SelectedValue)
                                                           .GroupBy(item => item.PayerId)
                                                           .Select(grp => grp.First())
                                                           .ToList()
                                                           .Select(item => item.PayerId)
                                                           .ToList();
                    }
                    else
                    {
                        // In payer mode the selected value is already a single payer id.
                        payerIds.Add((int)cboPayer.SelectedValue);
                    }
                }


                // An empty date becomes a bound 100 years before or after now, so a missing From
                // or To date does not narrow the range. The Sender text names this screen and
                // button.
                BillingParamsDTO billingParamsDTO = new BillingParamsDTO
                {
                    PatientDisplayId = txtPatientId.Text,
                    PayerIds = payerIds,
                    BillableServiceIds = clbServices.SelectedIndicesList,
                    FromDate = dteFromDate.BindableValue == DBNull.Value ? DateTime.Now.AddYears(-100) : (DateTime)dteFromDate.BindableValue,
                    ToDate = dteToDate.BindableValue == DBNull.Value ? DateTime.Now.AddYears(100) : (DateTime)dteToDate.BindableValue,
                    UserId = MainSDIForm.appObject.UserID,
                    WorkstationId = MainSDIForm.appObject.MachineName,
                    Sender = "BillingClaimsJournal.btnViewClaims",
                    UnSubmittedOnly = false,
                    OutStandingOnly = chkOutstandingOnly.Checked,
                    PatientFilterOnly = rbtnPatientOnly.Checked

                };

                // This only warns the user. The query still runs afterwards with the empty service
                // list.
                if (!billingParamsDTO.PatientFilterOnly && billingParamsDTO.PayerIds.Count > 0 && billingParamsDTO.BillableServiceIds == "")
                {
                    MessageBox.Show("No Services have been selected, no Claims will be returned", "Claims Journal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!billingParamsDTO.PatientFilterOnly && billingParamsDTO.PayerIds.Count == 0)
                    // No Payers are available, so no services either.  force "0" for the list of services
                {
                    // Without payers the full filter has no services to offer. The list is
                    // therefore set to "0" and is never sent empty.
                    billingParamsDTO.BillableServiceIds = "0";
                }

                // A DBNull selection means no group was chosen, and it is sent as 0.
                if (cboGroup.SelectedValue != DBNull.Value)
                {
                    // Convert.ToInt16 needs the id to fit in a short. A value outside -32768 to
                    // 32767 throws OverflowException, and the catch below wraps it.
                    billingParamsDTO.CboGroup = Convert.ToInt16(cboGroup.SelectedValue);
                }
                else
                {
                    billingParamsDTO.CboGroup = 0;
                }

                // A DBNull selection means no reason was chosen. The value 0 sent here also skips
                // the per-line reason scan further down.
                if (cboReason.SelectedValue != DBNull.Value)
                {
                    billingParamsDTO.CboReason = Convert.ToInt16(cboReason.SelectedValue);
                }
                else
                {
                    billingParamsDTO.CboReason = 0;
                }

                // The call runs on a worker thread, but Result blocks the UI thread until the
                // claims arrive. The Claims list is then replaced as a whole.
                Claims = System.Threading.Tasks.Task.Run(() =>
                {
                    // Every criterion travels in billingParamsDTO. The reason id is checked again
                    // on the client below.
                    return BillingClaimsWrapper.GetClaimsAndServiceLines(MainSDIForm.Server, billingParamsDTO);
                }
                ).Result;


                if (chkOutstandingOnly.Checked)
                {
                    // The outstanding filter is applied here on the client, after the fetch. Only
                    // claims whose balance is exactly zero are dropped, so negative balances stay
                    // in the list.
                    Claims = Claims.Where(clm => clm.OutstandingThirdPartyAmount != 0).ToList();
                }

                // all service lines
                if (Claims.Any() && billingParamsDTO.CboReason > 0)
                {

                    // Each claim is checked on its own worker. Every service line costs one server
                    // call for its events, so matches go into a ConcurrentBag. The result order is
                    // therefore not the order returned by the server. A claim is kept when any of
                    // its lines has an event whose BillingEDICodeId equals the chosen reason id.
                    Parallel.ForEach(Claims, claim =>
                    {
                        BatchPaymentRow batchPaymentRow = null;
                        bool doCheckSl = false;
                        // A claim without service lines never reaches the bag, so it drops out
                        // whenever a reason is chosen.
                        if (claim.ServiceLines != null && claim.ServiceLines.Any())
                        {
                          
                            foreach (ServiceLine serviceLine in claim.ServiceLines)
                            {
                                if (doCheckSl) return;
                                // Each line costs one blocking event fetch on this worker thread
                                // through CreateBatchPaymentRowFromServiceLine.
                                batchPaymentRow = CreateBatchPaymentRowFromServiceLine(serviceLine);
                                if (batchPaymentRow != null)
                                {
                                    // For example, with reason id 45, a claim whose second line
                                    // has an event with BillingEDICodeId 45 is added once, and its
                                    // third line is never fetched.
                                    if (batchPaymentRow.ServiceLineEvents.Where(sl => sl.BillingEDICodeId == billingParamsDTO.CboReason).Any())
                                    {
                                        filteredClaims.Add(claim);
                                        // The flag and the break stop the scan at the first
                                        // matching line. A claim is added to the bag at most once,
                                        // and its remaining lines cost no further server calls.
                                        doCheckSl = true;
                                        break;
                                    }
                                }
                     
                            }
                        }
                    });
                    //  convert back to claims
                    Claims = new List<Claim>(filteredClaims);
                }
              
                

                // The activities button stays off until a service line row is selected.
                btnShowSLActivities.Enabled = false;
                // BindGrid binds the new list, selects the first claim and attaches the
                // double-click handlers again.
                BindGrid();
                // A row change is forced after binding because BindGrid suppresses the selection
                // handler while it loads.
                if (Claims.Count > 0)
                {
                    SelectedRowChanged();
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // The wait cursor is reset here, whether the query succeeded or threw.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                
                
            }
        }

        /// <summary>
        /// Rebuilds cboPayer from billingFilter for the current date range, as distinct categories
        /// or distinct payers depending on the radio choice. It reads dteFromDate.Value and
        /// dteToDate.Value, so its callers run it only when both dates are set. GroupBy followed by
        /// First keeps the first filter row for each key, and that row supplies the text. The list
        /// is sorted by that text.
        /// </summary>
        private void LoadPayerCategoryCombo()
        {
            string METHOD_NAME = "LoadPayerCategoryCombo";

            try
            {

                // Category rows without a PayerCatId are left out, so only rows that belong to a
                // category produce entries.
                if (rbtnCategory.Checked == true)
                {
                    // An entry belongs to the date range when it overlaps it: it starts on or
                    // before To and either has no end or ends on or after From. For example, an
                    // entry from 2020-01-01 to 2020-06-30 is listed for the range 2020-06-01 to
                    // 2020-12-31.
                    var list1 = billingFilter.Where(item => item.PayerCatId != null &&
                                                                (item.FromDate.Date <= dteToDate.Value.Date &&
                                                                  (item.ToDate == null || item.ToDate.Value.Date >= dteFromDate.Value.Date)))
                                                     .GroupBy(item => item.PayerCatId)
                                                     .Select(grp => grp.First())
                                                     .Select(cat => new IdDescriptionItem<int?, string>(cat.PayerCatId, cat.PayerCatAbbrev + " - " + cat.PayerCatDescription))
                                                     .OrderBy(cat => cat.Desc)
                                                     .ToList();
                    // The handler is detached while the data source is rebound, so binding does
                    // not record interim selections as the last payer. It is attached again once
                    // ValueMember and DisplayMember are set.
                    cboPayer.SelectedIndexChanged -= new System.EventHandler(cboPayer_SelectedIndexChanged);
                    // The data source is set before ValueMember and DisplayMember, while the
                    // selection handler is detached. Desc is the text the list was sorted on.
                    cboPayer.DataSource = list1;
                    cboPayer.ValueMember = "ID";
                    cboPayer.DisplayMember = "Desc";
                    cboPayer.SelectedIndexChanged += new System.EventHandler(cboPayer_SelectedIndexChanged);
                    return;
                }
                else
                {
                    // In payer mode the list is unique by PayerId and uses the same date overlap
                    // rule as category mode.
                    var list2 = billingFilter.Where(item => item.FromDate.Date <= dteToDate.Value.Date &&
                                                                (item.ToDate == null || item.ToDate.Value.Date >= dteFromDate.Value.Date))
                                                     .GroupBy(item => item.PayerId)
                                                     .Select(grp => grp.First())
                                                     .Select(item => new IdDescriptionItem<int, string>(item.PayerId, item.PayerAbbrev + " - " + item.PayerName))
                                                     .OrderBy(item => item.Desc)
                                                     .ToList();
                    cboPayer.SelectedIndexChanged -= new System.EventHandler(cboPayer_SelectedIndexChanged);
                    cboPayer.DataSource = list2;
                    cboPayer.ValueMember = "ID";
                    cboPayer.DisplayMember = "Desc";
                    cboPayer.SelectedIndexChanged += new System.EventHandler(cboPayer_SelectedIndexChanged);
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Fills clbServices with the services offered by the selected payer or category within the
        /// date range, then checks them all. The filter reads both date values, and cboPayer must
        /// hold the kind of id that the radio buttons indicate.
        /// </summary>
        private void LoadBillableServicesCLB()
        {
            string METHOD_NAME = "LoadBillableServicesCLB";

            try
            {
                // validate all required info is in place
                if (cboPayer.SelectedIndex != -1)
                {
                    // In category mode the selected value is compared with PayerCatId, and in
                    // payer mode with PayerId.
                    if (rbtnCategory.Checked == true)
                    {
                        // Services are unique by BillableServiceId within the chosen category or
                        // payer and within the date range. The text is prefixed with the payer
                        // abbreviation.
                        var filteredlist1 = billingFilter.Where(item => item.PayerCatId == (int)cboPayer.SelectedValue &&
                                                                        (item.FromDate.Date <= dteToDate.Value.Date &&
                                                                          (item.ToDate == null || item.ToDate.Value.Date >= dteFromDate.Value.Date)))
                                                        .GroupBy(item => item.BillableServiceId)
                                                        .Select(grp => grp.First())
                                                        .Select(item => new IdDescriptionItem<int, string>(item.BillableServiceId, item.PayerAbbrev + " - " + item.BillableServiceName))
                                                        .OrderBy(item => item.Desc)
                                                        .ToList();
                        clbServices.DataSource = filteredlist1;
                        clbServices.ValueMember = "ID";
                        clbServices.DisplayMember = "Desc";
                    }
                    else
                    {

                        // Payer mode joins the abbreviation and the name with a bare hyphen, while
                        // category mode uses a spaced hyphen, so the same service reads slightly
                        // differently in the two lists.
                        var filteredlist2 = billingFilter.Where(item => item.PayerId == (int)cboPayer.SelectedValue &&
                                                                        (item.FromDate.Date <= dteToDate.Value.Date &&
                                                                          (item.ToDate == null || item.ToDate.Value.Date >= dteFromDate.Value.Date)))
                                                        .GroupBy(item => item.BillableServiceId)
                                                        .Select(grp => grp.First())
                                                        .Select(item => new IdDescriptionItem<int, string>(item.BillableServiceId, item.PayerAbbrev + "-" + item.BillableServiceName))
                                                        .OrderBy(item => item.Desc)
                                                        .ToList();
                        clbServices.DataSource = filteredlist2;
                        clbServices.ValueMember = "ID";
                        clbServices.DisplayMember = "Desc";
                    }
                    // Clearing first and then checking every item means each newly listed service
                    // starts checked.
                    unselectAllServices();
                    selectAllServices();
                }
                else
                {
                    // With no payer selected the service list is emptied.
                    clbServices.DataSource = null;
                    // Items.Clear runs after the data source is removed, because the items of a
                    // bound list box cannot be cleared directly.
                    clbServices.Items.Clear();
                }


            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Both dates are required and To may not be before From. Labels of bad fields turn red,
        /// and a message explains the problem.
        /// </summary>
        private bool ValidateCriteria()
        {
            // Name recorded in the call stack of any exception raised during validation.
            string METHOD_NAME = "ValidateCriteria";

            try
            {
                bool allDataValid = true;
                bool allDatesValid = true;

                // Each empty date colours its own label. The two checks are independent, so both
                // labels can be flagged at once.
                if (dteFromDate.BindableValue == DBNull.Value)
                {
                    allDataValid = false;
                    dteFromDate.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                }
                else
                {
                    // Color.Empty puts the label back to its default colour once its date is
                    // filled.
                    dteFromDate.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
                }

                if (dteToDate.BindableValue == DBNull.Value)
                {
                    allDataValid = false;
                    dteToDate.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                }
                else
                {
                    dteToDate.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
                }

                // Check if these are both not null first, otherwise may cause true 
                // if one is DBNull
                if (dteFromDate.BindableValue != DBNull.Value && dteToDate.BindableValue != DBNull.Value)
                {
                    // For example, From on day 10 and To on day 9 fail here. Two equal dates pass.
                    if ((DateTime)(dteToDate.BindableValue) < (DateTime)(dteFromDate.BindableValue))
                    {
                        allDatesValid = false;
                        dteToDate.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                        MessageBox.Show("To Date cannot be set before the From Date!", "Claims Generator",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                if (allDataValid == false)
                {
                    MessageBox.Show("One or more required fields are missing or invalid.  " +
                        "Update the highlighted fields and try again.", "Claims Generator",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // Missing dates and reversed dates exclude each other, so at most one message is
                // shown per call.
                return (allDataValid && allDatesValid);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Resets every criterion and, if claims were loaded, empties the grid.
        /// </summary>
        private void ClearCriteria()
        {
            string METHOD_NAME = "ClearCriteria";

            try
            {
                // The payer combo and the service list are unbound and emptied, and SelectedIndex
                // -1 leaves the combo with no selection.
                cboPayer.DataSource = null;
                cboPayer.Items.Clear();
                cboPayer.SelectedIndex = -1;

                clbServices.DataSource = null;
                clbServices.Items.Clear();
                clbServices.SelectedIndicesList = "";

                // DBNull dates keep the date handlers from rebuilding the payer and service lists,
                // because those handlers need both dates to be set.
                dteFromDate.BindableValue = DBNull.Value;
                dteToDate.BindableValue = DBNull.Value;
                txtPatientId.Text = "";

                // The group and reason combos are reloaded from the server rather than simply
                // cleared.
                LoadGroupCombo();
                LoadReasonCombo();

                // Claims is null before the first query. After that it is emptied in place and
                // rebound, which leaves an empty grid.
                if (Claims != null)
                {
                    Claims.Clear();
                    BindGrid();
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void unselectAllServices()
        {
            string METHOD_NAME = "unselectAllServices";

            try
            {
                // Unchecks each item reported as checked and leaves unchecked items alone.
                foreach (int i in clbServices.CheckedIndices)
                {
                    clbServices.SetItemChecked(i, false);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void selectAllServices()
        {
            string METHOD_NAME = "selectAllServices";

            try
            {
                // Checks every listed service.
                for (int i = 0; i < clbServices.Items.Count; i++)
                {
                    clbServices.SetItemChecked(i, true);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Event handlers show errors through Error.Show instead of rethrowing them. The helper
        /// methods they call rethrow, so their errors surface here.
        /// </summary>
        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnUnselectAll_Click";

            try
            {
                unselectAllServices();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSelectAll_Click";

            try
            {
                // Only unchecked items are changed.
                for (int i = 0; i <= clbServices.Items.Count - 1; i++)
                {
                    // Indeterminate items are set to Checked as well, since only items that are
                    // already Checked are skipped.
                    if (clbServices.GetItemCheckState(i) != CheckState.Checked)
                    {
                        clbServices.SetItemCheckState(i, CheckState.Checked);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Takes an activity result for one service line. It writes the new outstanding amount into
        /// the in-memory line, recomputes its claim's balance, refreshes the grid, selects the line
        /// again and sends the row back to the owned window. The claim and the line are found by
        /// ClaimId and by JournalId.
        /// </summary>
        public void UpdateFromSLActivities(BatchPaymentRow batchPaymentRow)
        {
            string METHOD_NAME = "UpdateFromSLActivities";


            try
            {
                DataRow parentCurrnetRow =  (DataRow)grdMain.CurrentRow;

                // DataSource is the Claims list set in BindGrid, so this edits the same objects
                // that init_details and SelectedRowChanged read.
                Claim selClm = ((List<Claim>)grdMain.DataSource).Where(clm => clm.ClaimId == batchPaymentRow.ClaimId).FirstOrDefault();
                ServiceLine selServLine = selClm.ServiceLines.Where(sl => sl.JournalId == batchPaymentRow.ServiceLineJournalId).FirstOrDefault();
                // The line takes the outstanding amount sent back by the activity window. The
                // claim balance is then rebuilt as the sum of its lines; for example, lines of
                // 40.00 and 15.50 give 55.50.
                selServLine.OutstandingThirdPartyAmount = Convert.ToDouble(batchPaymentRow.Outstanding);
                // The sum runs in decimal and is stored back as double, the type the line and
                // claim amounts are assigned here.
                decimal clmObalance = 0;
                foreach (ServiceLine serviceLine in selClm.ServiceLines)
                {
                    clmObalance += Convert.ToDecimal(serviceLine.OutstandingThirdPartyAmount);
                }
                // BeginInit and EndInit surround the claim edit. Update and UpdateDetailGrids then
                // make the grid show the new balance and refresh the detail grids.
                grdMain.BeginInit();
                selClm.OutstandingThirdPartyAmount = Convert.ToDouble(clmObalance);
                grdMain.EndInit();
                grdMain.Update();
                grdMain.UpdateDetailGrids();

                  
                // After the refresh the claim's detail grid is expanded again, and the updated
                // line becomes the current, focused, visible row.
                foreach (DataRow dataRow in grdMain.DataRows)
                {

                    // Claim rows are compared on their ClaimId cell. Convert.ToInt32 reads the
                    // boxed cell value.
                    if (Convert.ToInt32(dataRow.Cells["ClaimId"].Value) == selClm.ClaimId)
                    {
                        dataRow.DetailGrids[0].Expand();
                        foreach (DataRow detailRow in dataRow.DetailGrids[0].DataRows)
                        {
                            if (Convert.ToInt32(detailRow.Cells["ServiceLineId"].Value) == selServLine.JournalId)
                            {
                                // The row is selected and made current through the grid control
                                // that owns it, then focused and scrolled into view.
                                int rowIndex = detailRow.Index;
                                dataRow.RowSelector.GridControl.SelectedRows.Add(detailRow);
                                dataRow.RowSelector.GridControl.CurrentRow = dataRow.DetailGrids[0].DataRows[rowIndex];
                                dataRow.RowSelector.GridControl.Focus();
                                dataRow.RowSelector.GridControl.CurrentRow.BringIntoView();

                            }
                        }
                    }

                }
                // The owned window is shown again with the row passed in, which now matches the
                // updated line.
                UpdateOwnedForm(batchPaymentRow);
                // A service line is current again, so the activities button is enabled.
                btnShowSLActivities.Enabled = true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Grid selection handler. It hands off to SelectedRowChanged, except while BindGrid has
        /// isLoading set.
        /// </summary>
        private void grdMain_SelectedRowsChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "grdMain_SelectedRowsChanged";

            try
            {
                if (!isLoading)
                {
                    SelectedRowChanged();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Keeps the activities button and the owned window in step with grdMain.CurrentRow. A
        /// service line row enables the button and, when a window is open, rebuilds that line's
        /// BatchPaymentRow from Claims and sends it there. Any other row clears the window and
        /// disables the button.
        /// </summary>
        private void SelectedRowChanged()
        {
            string METHOD_NAME = "SelectedRowChanged";

            try
            {
                // Process only rows, not any group
                Row currRow = grdMain.CurrentRow;
                // Only a service line detail row counts, and it is recognised by its first cell
                // being ServiceLineId. Group rows and claim rows clear the owned window and
                // disable the activities button.
                if (currRow != null && currRow.GetType().Name != "GroupManagerRow" && (currRow as CellRow).Cells != null && (currRow as CellRow).Cells.Count > 0 && (currRow as CellRow).Cells[0].AccessibleName == "ServiceLineId")
                    {
                        
                        // The button is enabled even when no activity window is open, so the user
                        // can open one for this line.
                        btnShowSLActivities.Enabled = true;
                        if (OwnedForm != null)
                        {

                            int serviceLineId = (int)(currRow as CellRow).Cells["ServiceLineId"].Value;
                            int claimId = (int)(currRow as CellRow).Cells["ClaimId"].Value;
                            // Service line rows hold the JournalId in their ServiceLineId cell, so
                            // the line is looked up by JournalId within its claim.
                            ServiceLine selectedServiceLine = Claims.Where(clm => clm.ClaimId == claimId).FirstOrDefault().ServiceLines.Where(sl => sl.JournalId == serviceLineId).FirstOrDefault();
                            // Building the row makes a blocking server call for the line's events,
                            // so each selection change while the window is open costs one round
                            // trip.
                            BatchPaymentRow batchPaymentRow = CreateBatchPaymentRowFromServiceLine(selectedServiceLine);
                            UpdateOwnedForm(batchPaymentRow);
                        }
                    }
                else
                {
                    if (OwnedForm != null)
                    {
                        ClearOwnedForm();
                    }
                    btnShowSLActivities.Enabled = false;
                }



            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Rebuilds the payer or category list and the service list when the To date changes, but
        /// only when both dates are set and no binding is in progress.
        /// </summary>
        private void dteToDate_BindableValueChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "dteToDate_BindableValueChanged";

            try
            {
                if (isLoading == false && dteFromDate.BindableValue != DBNull.Value
                    && dteToDate.BindableValue != DBNull.Value)
                {

                    // The rebuild detaches cboPayer_SelectedIndexChanged, so _lastPayerOrCatId
                    // still holds the earlier choice when it is compared below.
                    LoadPayerCategoryCombo();
                    // The earlier payer or category is restored only when the list kind (payer or
                    // category) is the same as when it was remembered. Otherwise the first entry
                    // is selected.
                    if (Convert.ToInt32(cboPayer.SelectedValue) != _lastPayerOrCatId && _lastIsPayerNotCat == rbtnPayer.Checked)
                    {
                        // For example, if payer 12 was chosen and the rebuilt list starts with
                        // payer 7, then 7 differs from 12 and 12 is selected again. If the first
                        // entry is already 12, the else branch selects index 0, which is that same
                        // entry.
                        cboPayer.SelectedValue = _lastPayerOrCatId;
                    }
                    else
                    {
                        cboPayer.SelectedIndex = 0;
                    }
                    // Services are loaded here even if the selection change above already loaded
                    // them through cboPayer_SelectedIndexChanged.
                    LoadBillableServicesCLB();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Handles the From date the same way the To date handler handles its date.
        /// </summary>
        private void dteFromDate_BindableValueChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "dteFromDate_BindableValueChanged";

            try
            {
                if (isLoading == false && dteFromDate.BindableValue != DBNull.Value
                    && dteToDate.BindableValue != DBNull.Value)
                {
                    
                    LoadPayerCategoryCombo();
                    // This follows the same restore rule as the To date handler.
                    if (Convert.ToInt32(cboPayer.SelectedValue) != _lastPayerOrCatId && _lastIsPayerNotCat == rbtnPayer.Checked)
                    {   
                        cboPayer.SelectedValue = _lastPayerOrCatId;
                    }
                    else
                    {
                        cboPayer.SelectedIndex = 0;
                    }
                    LoadBillableServicesCLB();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Runs on a user's choice and on a selection made in code, except while
        /// LoadPayerCategoryCombo has the handler detached.
        /// </summary>
        private void cboPayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "cboPayer_SelectedIndexChanged";

            try
            {
                // The last chosen id is remembered so that a date change can restore it after the
                // combo is rebuilt.
                _lastPayerOrCatId = Convert.ToInt32(cboPayer.SelectedValue);
                // With no selection, SelectedValue is null and Convert.ToInt32 gives 0, so 0 means
                // nothing was chosen. In that case the reload below empties the service list.
                updateBillableServices();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Handles CheckedChanged for both rbtnPayer and rbtnCategory, and that event fires both
        /// when a button is checked and when it is unchecked. Each run reads the radio state at
        /// that moment.
        /// </summary>
        private void payerCatChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "payerCatChanged";

            try
            {
                // Payer lists are date-bounded, so nothing is rebuilt until both dates are set.
                if (isLoading == false && dteFromDate.BindableValue != DBNull.Value
                    && dteToDate.BindableValue != DBNull.Value)
                {
                    // The order matters. The combo must first be rebuilt for the new list kind,
                    // because LoadBillableServicesCLB compares its selected value with the id
                    // field that matches the radio choice.
                    LoadPayerCategoryCombo();
                    LoadBillableServicesCLB();
                    // The list kind and id are recorded together so that a later date change
                    // restores an id only into the same kind of list.
                    _lastIsPayerNotCat = rbtnPayer.Checked;
                    _lastPayerOrCatId = Convert.ToInt32(cboPayer.SelectedValue);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Rebuilds the payer or category list and the service list when both dates are set and no
        /// binding is in progress. Unlike the date handlers, it does not restore the earlier
        /// choice.
        /// </summary>
        private void updateFilter(object sender, EventArgs e)
        {
            string METHOD_NAME = "updateFilter";

            try
            {
                if (isLoading == false && dteFromDate.BindableValue != DBNull.Value
                    && dteToDate.BindableValue != DBNull.Value)
                {
                    
                    LoadPayerCategoryCombo();
                    LoadBillableServicesCLB();
                    
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }

        }

        /// <summary>
        /// Reloads the services for the current payer selection unless binding is in progress.
        /// </summary>
        private void updateBillableServices()
        {
            string METHOD_NAME = "updateBillableServices";

            try
            {
                if (isLoading == false)
                {
                    LoadBillableServicesCLB();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Runs the query without calling ValidateCriteria, so empty dates reach ViewClaims and
        /// become its 100-year defaults there.
        /// </summary>
        private void btnViewClaims_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnViewClaims_Click";

            try
            {
                ViewClaims();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Copies one ServiceLine into a BatchPaymentRow and attaches the line's events, fetched
        /// from the server. The reason scan calls it from worker threads, and SelectedRowChanged
        /// and ShowServiceLineActivities call it on the UI thread.
        /// </summary>
        private BatchPaymentRow CreateBatchPaymentRowFromServiceLine(ServiceLine serviceLine)
        {
            string METHOD_NAME = "CreateBatchPaymentRowFromServiceLine";

            try
            {
                // This copies the service line's values into the row shape that the activity
                // window and the event lookup expect.
                BatchPaymentRow serviceLineBreakout = new BatchPaymentRow()
                {
                    PatientId = serviceLine.PatientId,
                    ClaimId = serviceLine.ClaimId,
                    ServiceLineId = serviceLine.NaturalId,
                    ServiceLineJournalId = serviceLine.JournalId,
                    DisplayId = serviceLine.DisplayId,
                    PayerName = serviceLine.PayerName,
                    ServiceFrom = serviceLine.ServiceFrom,
                    ServiceTo = serviceLine.ServiceTo,
                    ServiceHdrName = serviceLine.ServiceHdrDesc,
                    ServiceDtlName = serviceLine.ServiceDtlDesc,
                    RenderingProviderName = serviceLine.RenderingProvDesc,
                    Amount = Convert.ToDecimal(serviceLine.Amount),
                    Units = serviceLine.Units,
                    ClaimedAmt = Convert.ToDecimal(serviceLine.ClaimedAmount),
                    ClaimedUnits = Convert.ToDecimal(serviceLine.ClaimedUnits),
                    ProcedureCodes = serviceLine.ProcedureCode,
                    PayerId = serviceLine.PayerId,
                    Outstanding = Convert.ToDecimal(serviceLine.OutstandingThirdPartyAmount)
                };



                // The event lookup takes one claim and one line as XML fragments keyed by natural
                // ids. The grid, by contrast, shows journal ids.
                StringBuilder xmlClaimNaturalIds = new StringBuilder();
                // For example, claim id 501 and natural id 9 give
                // "<claim><claimnaturalid>501</claimnaturalid></claim>" and
                // "<serviceline><servicelinenaturalid>9</servicelinenaturalid></serviceline>".
                StringBuilder xmlServiceLineNaturalIds = new StringBuilder();
                xmlClaimNaturalIds.Append("<claim>");
                xmlClaimNaturalIds.AppendFormat("<claimnaturalid>{0}</claimnaturalid>", serviceLineBreakout.ClaimId.ToString());
                xmlClaimNaturalIds.Append("</claim>");
                xmlServiceLineNaturalIds.Append("<serviceline>");
                xmlServiceLineNaturalIds.AppendFormat("<servicelinenaturalid>{0}</servicelinenaturalid>", serviceLineBreakout.ServiceLineId.ToString());
                xmlServiceLineNaturalIds.Append("</serviceline>");

                // call to load eventing activity for output
                serviceLineBreakout.ServiceLineEvents = System.Threading.Tasks.Task.Run(() =>
                {
                    // Result blocks the calling thread until the events arrive. On the UI thread,
                    // the screen waits for the whole round trip.
                    return ServiceLineEventWrapper.GetServiceLineEvents(MainSDIForm.Server, xmlClaimNaturalIds.ToString(), xmlServiceLineNaturalIds.ToString());
                }).Result;

                // ServiceLineEvents may be null. UpdateOwnedForm and ShowServiceLineActivities
                // both treat null as no supported activity.
                return serviceLineBreakout;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }
  

        /// <summary>
        /// Sends one service line row to the activity control inside the owned window. It walks
        /// OwnedForm.Controls, so OwnedForm has to be set before it is called.
        /// </summary>
        private void UpdateOwnedForm(BatchPaymentRow batchPaymentRow)
        {
            string METHOD_NAME = "UpdateOwnedForm";

            try
            {
                
                // Null events mean the line has no supported activity, and the user gets a message
                // instead of an update.
                if (batchPaymentRow.ServiceLineEvents != null)
                {
                    // The activity control is found by name two levels down in the owned window.
                    // Only the first match is updated.
                    foreach (Control control in OwnedForm.Controls)
                    {
                        foreach (Control controlChild in control.Controls)
                        {
                            // Name.Contains matches any child whose name includes this text. The
                            // cast to BillingServiceLineActivity relies on that match.
                            if (controlChild.Name.Contains("BillingServiceLineActivity"))
                            {
                                (controlChild as BillingServiceLineActivity).Display(this, batchPaymentRow.ClaimId, batchPaymentRow);
                                // The break leaves only the inner loop. The outer loop goes on
                                // through the other top-level controls.
                                break;
                            }
                        }
                    }
                }
                else {
                    MessageBox.Show("No Service Line Activity for this Service Line is currently supported.", "No Supported Service Line Activity",
                         MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
             
                       
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Blanks the activity control by passing claim id 0 and no row, and leaves the owned
        /// window open.
        /// </summary>
        private void ClearOwnedForm()
        {
            string METHOD_NAME = "UpdateOwnedForm";

            try
            {

                foreach (Control control in OwnedForm.Controls)
                {
                    foreach (Control controlChild in control.Controls)
                    {
                        if (controlChild.Name.Contains("BillingServiceLineActivity"))
                        {
                            (controlChild as BillingServiceLineActivity).Display(this, 0, null);
                            break;
                        }
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Opens the activity window for the current service line. The activities button and a
        /// double-click on a detail cell both use it.
        /// </summary>
        private void ShowServiceLineActivities()
        {
            string METHOD_NAME = "ShowServiceLineActivities";
            try
            {
                // Only the grid's current row is used here; the cell that raised the event plays
                // no part.
                Row curRow = grdMain.CurrentRow;
              
                // The same detail row test applies here; on claim or group rows nothing happens.
                if ((curRow as CellRow).Cells[0].AccessibleName == "ServiceLineId")
                {
                    int serviceLineId = (int)(curRow as CellRow).Cells["ServiceLineId"].Value;
                    int claimId = (int)(curRow as CellRow).Cells["ClaimId"].Value;
                    // The ServiceLineId cell holds the JournalId, so the line is matched on
                    // JournalId within the claim found by ClaimId.
                    ServiceLine selectedServiceLine = Claims.Where(clm => clm.ClaimId == claimId).FirstOrDefault().ServiceLines.Where(sl => sl.JournalId == serviceLineId).FirstOrDefault();
                    BatchPaymentRow batchPaymentRow = CreateBatchPaymentRowFromServiceLine(selectedServiceLine);
                    // The owned window is created only when none is open yet. Once it exists,
                    // selection changes feed it through UpdateOwnedForm.
                    if (batchPaymentRow.ServiceLineEvents != null && batchPaymentRow.ServiceLineEvents.Count > 0)
                    {
                        if (OwnedForm == null)
                        {
                            // The window is created through MainSDIForm, with this form, the claim
                            // id and the row as its arguments. The returned form is kept in
                            // OwnedForm, so later selection changes and closing can reach it.
                            OwnedForm = MainSDIForm.ShowOwnedFormDoc("Solsalio.Client.BillingServiceLineActivity",
                                                     "Billing Service Line Activity - (Parent Tab: Claims Journal)", 182, false, 800, 900, new object[]{this,
                                                                     batchPaymentRow.ClaimId,
                                                                     batchPaymentRow});
                        }
                    }
                    else {
                        // Here an empty event list also counts as no activity, whereas
                        // UpdateOwnedForm only tests for null.
                        MessageBox.Show("No Service Line Activity for this Service Line is currently supported.", "No Supported Service Line Activity",
                         MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }



        /// <summary>
        /// Wired to the Service Line Activities button, which is enabled only while a service line
        /// row is current.
        /// </summary>
        private void btnShowAct_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnShowAct_Click";

            try
            {
                ShowServiceLineActivities();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// CaptureGridEvents attaches this handler to each detail cell. It does not read the
        /// clicked cell; the grid's current row decides which line is used.
        /// </summary>
        private void gridRowDouble_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "gridRowDouble_Click";

            try
            {
                ShowServiceLineActivities();

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        private void btnPatientSearch_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnPatientSearch_Click";

            try
            {
                // The search dialog returns a patient id, and GetPatient turns it into the
                // PatientInfo that carries the display id.
                PatientSearch newCriteria = new PatientSearch(MainSDIForm);
                // The patient chosen in the search dialog is fetched so that its display id can go
                // into the box.
                int patient_id = newCriteria.Display();

                PatientInfo patientInfo =
                    System.Threading.Tasks.Task.Run(() =>
                    { 
                        return PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, patient_id);
                    }

                    ).Result;
                

                // Only the text box changes. The query waits for the View Claims button.
                txtPatientId.Text = patientInfo.DisplayID;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnExpandAll_Click";
            try
            {
                // Expanding creates new detail rows, so their double-click handlers are wired
                // again.
                serviceLineGrid.Collapsed = false;
                // UpdateDetailGrids applies the template change to the claim detail grids that
                // already exist.
                grdMain.UpdateDetailGrids();
                CaptureGridEvents();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCollapse_Click";
            try
            {
                // Collapsing needs no rewiring; the handlers stay attached to the hidden cells.
                serviceLineGrid.Collapsed = true;
                grdMain.UpdateDetailGrids();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "butClose_Click";
            try
            {
                // The owned activity window closes with this screen.
                if (OwnedForm != null)
                {
                    OwnedForm.Close();
                }
                // The form's Tag is passed as text to the base class Close.
                Close(Tag.ToString());
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        public override bool CancelClosePrompt()
        {
            string METHOD_NAME = "CancelClosePrompt";

            try
            {
                // The activity window is closed first, so it does not stay open after this form.
                if (OwnedForm != null)
                {
                    OwnedForm.Close();
                }

                // Closing is done here, and true is returned.
                Close(Tag.ToString());
                // Return true so statement does not effect disposal of instance
                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClear_Click";
            try
            {
                ClearCriteria();
                if (Claims != null)
                {
                    Claims.Clear();
                    BindGrid();
                }
                // Unlike ClearCriteria on its own, this also blanks the open activity window.
                if (OwnedForm != null)
                {
                    ClearOwnedForm();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Switches the criteria to patient-only mode through SetFilterMode.
        /// </summary>
        private void rbtnPatientOnly_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "rbtnPatientOnly_CheckedChanged";
            try
            {
                SetFilterMode(filterMode.patientOnly);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Switches the criteria to full filter mode, which enables the other controls and reloads
        /// the group and reason lists.
        /// </summary>
        private void rbtnPatientPlus_CheckedChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "rbtnPatientPlus_CheckedChanged";
            try
            {
                SetFilterMode(filterMode.entireFilter);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(
                    new TortaraException("", CLASS_NAME,
                    METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Fills cboGroup from the group_reason_remark_code_v view on the server. ViewClaims sends
        /// its selected value as CboGroup and treats DBNull as no group chosen.
        /// </summary>
        private void LoadGroupCombo()
        {
            string METHOD_NAME = "LoadGroupCombo()";

            try
            {

                // Group codes are code_type_id 1 in the shared code view.
                CommonMethods.FillBoundCombo(
                    MainSDIForm.Server,
                    "id",
                    "group_reason_remark_code",
                    "group_reason_remark_code_v",
                    cboGroup,
                    "code_type_id = 1",
                    true,
                    false);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The reason id chosen here is sent as CboReason and is also the value the reason scan in
        /// ViewClaims compares with BillingEDICodeId.
        /// </summary>
        private void LoadReasonCombo()
        {
            string METHOD_NAME = "LoadReasonCombo()";

            try
            {

                // Reason codes are code_type_id 2 in the same view as the group codes.
                CommonMethods.FillBoundCombo(
                    MainSDIForm.Server,
                    "id",
                    "group_reason_remark_code",
                    "group_reason_remark_code_v",
                    cboReason,
                    "code_type_id = 2",
                    true,
                    false);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// the rest.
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
        /// Creates and lays out the controls and wires their event handlers: both date changes, the
        /// payer combo, both payer/category radio buttons, both patient radio buttons, grid
        /// selection and each button. The two date pickers allow null dates and take their first
        /// values from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BillingClaimsJournal));
            pnlMain = new System.Windows.Forms.Panel();
            pnlButtons = new System.Windows.Forms.Panel();
            btnCollapse = new NButton();
            btnExpandAll = new NButton();
            btnShowSLActivities = new NButton();
            butClose = new NButton();
            pnlGrid = new System.Windows.Forms.Panel();
            grpGrid = new System.Windows.Forms.GroupBox();
            grdMain = new NGrid();
            dataRowTemplate1 = new DataRow();
            groupByRow1 = new GroupByRow();
            columnManagerRow1 = new ColumnManagerRow();
            pnlSearchCriteria = new System.Windows.Forms.Panel();
            grpSearchCriteria = new System.Windows.Forms.GroupBox();
            cboReason = new NStandardCombo();
            cboGroup = new NStandardCombo();
            lblReason = new NLabel();
            lblGroup = new NLabel();
            grpPatient = new NGroupBox();
            rbtnPatientPlus = new NRadioButton();
            rbtnPatientOnly = new NRadioButton();
            txtPatientId = new System.Windows.Forms.TextBox();
            lblPatientIdTop = new NLabel();
            btnPatientSearch = new NButton();
            chkOutstandingOnly = new NCheckBox();
            btnClear = new NButton();
            btnUnselectAll = new NButton();
            btnSelectAll = new NButton();
            clbServices = new NCheckedListBox();
            lblServices = new NLabel();
            grpPayCat = new NGroupBox();
            cboPayer = new NStandardCombo();
            rbtnPayer = new NRadioButton();
            rbtnCategory = new NRadioButton();
            dteToDate = new NJanusCalendar();
            lblToDate = new NLabel();
            lblFromDate = new NLabel();
            btnViewClaims = new NButton();
            dteFromDate = new NJanusCalendar();
            pnlMain.SuspendLayout();
            pnlButtons.SuspendLayout();
            pnlGrid.SuspendLayout();
            grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
            pnlSearchCriteria.SuspendLayout();
            grpSearchCriteria.SuspendLayout();
            grpPatient.SuspendLayout();
            grpPayCat.SuspendLayout();
            SuspendLayout();
            // 
            // pnlMain
            // 
            pnlMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pnlMain.Controls.Add(pnlButtons);
            pnlMain.Controls.Add(pnlGrid);
            pnlMain.Controls.Add(pnlSearchCriteria);
            pnlMain.Location = new System.Drawing.Point(0, 0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(788, 494);
            pnlMain.TabIndex = 0;
            // 
            // pnlButtons
            // 
            pnlButtons.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlButtons.Controls.Add(btnCollapse);
            pnlButtons.Controls.Add(btnExpandAll);
            pnlButtons.Controls.Add(btnShowSLActivities);
            pnlButtons.Controls.Add(butClose);
            pnlButtons.Location = new System.Drawing.Point(0, 457);
            pnlButtons.Name = "pnlButtons";
            pnlButtons.Size = new System.Drawing.Size(780, 34);
            pnlButtons.TabIndex = 3;
            // 
            // btnCollapse
            // 
            btnCollapse.AssociatedLabel = null;
            btnCollapse.AssociatedMenuName = null;
            btnCollapse.ButtonFunction = NButton.ButtonType.None;
            btnCollapse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnCollapse.Location = new System.Drawing.Point(95, 6);
            btnCollapse.Name = "btnCollapse";
            btnCollapse.Required = false;
            btnCollapse.Size = new System.Drawing.Size(75, 23);
            btnCollapse.TabIndex = 22;
            btnCollapse.Text = "Collapse All";
            btnCollapse.UseVisualStyleBackColor = true;
            btnCollapse.Click += new System.EventHandler(btnCollapse_Click);
            // 
            // btnExpandAll
            // 
            btnExpandAll.AssociatedLabel = null;
            btnExpandAll.AssociatedMenuName = null;
            btnExpandAll.ButtonFunction = NButton.ButtonType.None;
            btnExpandAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnExpandAll.Location = new System.Drawing.Point(15, 6);
            btnExpandAll.Name = "btnExpandAll";
            btnExpandAll.Required = false;
            btnExpandAll.Size = new System.Drawing.Size(75, 23);
            btnExpandAll.TabIndex = 21;
            btnExpandAll.Text = "Expand All";
            btnExpandAll.UseVisualStyleBackColor = true;
            btnExpandAll.Click += new System.EventHandler(btnExpandAll_Click);
            // 
            // btnShowSLActivities
            // 
            btnShowSLActivities.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btnShowSLActivities.AssociatedLabel = null;
            btnShowSLActivities.AssociatedMenuName = null;
            btnShowSLActivities.ButtonFunction = NButton.ButtonType.None;
            btnShowSLActivities.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnShowSLActivities.Location = new System.Drawing.Point(574, 6);
            btnShowSLActivities.Name = "btnShowSLActivities";
            btnShowSLActivities.Required = false;
            btnShowSLActivities.Size = new System.Drawing.Size(120, 23);
            btnShowSLActivities.TabIndex = 23;
            btnShowSLActivities.Text = "Service Line Activities";
            btnShowSLActivities.UseVisualStyleBackColor = true;
            btnShowSLActivities.Click += new System.EventHandler(btnShowAct_Click);
            // 
            // butClose
            // 
            butClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            butClose.AssociatedLabel = null;
            butClose.AssociatedMenuName = null;
            butClose.ButtonFunction = NButton.ButtonType.None;
            butClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            butClose.Location = new System.Drawing.Point(698, 6);
            butClose.Name = "butClose";
            butClose.Required = false;
            butClose.Size = new System.Drawing.Size(75, 23);
            butClose.TabIndex = 24;
            butClose.Text = "Close";
            butClose.UseVisualStyleBackColor = true;
            butClose.Click += new System.EventHandler(butClose_Click);
            // 
            // pnlGrid
            // 
            pnlGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlGrid.Controls.Add(grpGrid);
            pnlGrid.Location = new System.Drawing.Point(4, 226);
            pnlGrid.Name = "pnlGrid";
            pnlGrid.Size = new System.Drawing.Size(780, 269);
            pnlGrid.TabIndex = 2;
            // 
            // grpGrid
            // 
            grpGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grpGrid.Controls.Add(grdMain);
            grpGrid.Location = new System.Drawing.Point(3, 3);
            grpGrid.Name = "grpGrid";
            grpGrid.Size = new System.Drawing.Size(772, 263);
            grpGrid.TabIndex = 0;
            grpGrid.TabStop = false;
            grpGrid.Text = "Claims";
            // 
            // grdMain
            // 
            grdMain.AllowCellNavigation = false;
            grdMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            grdMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grdMain.DataRowTemplate = dataRowTemplate1;
            grdMain.FixedColumnSplitter.Visible = false;
            grdMain.FixedHeaderRows.Add(groupByRow1);
            grdMain.FixedHeaderRows.Add(columnManagerRow1);
            grdMain.Location = new System.Drawing.Point(7, 19);
            grdMain.Name = "grdMain";
            grdMain.ReadOnly = true;
            grdMain.RowSelectorPane.Visible = false;
            grdMain.SelectionBackColor = System.Drawing.Color.SteelBlue;
            grdMain.SelectionMode = System.Windows.Forms.SelectionMode.One;
            grdMain.Size = new System.Drawing.Size(759, 239);
            grdMain.TabIndex = 0;
            grdMain.UIStyle = Xceed.UI.UIStyle.System;
            grdMain.SelectedRowsChanged += new System.EventHandler(grdMain_SelectedRowsChanged);
            // 
            // pnlSearchCriteria
            // 
            pnlSearchCriteria.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pnlSearchCriteria.Controls.Add(grpSearchCriteria);
            pnlSearchCriteria.Location = new System.Drawing.Point(4, 3);
            pnlSearchCriteria.Name = "pnlSearchCriteria";
            pnlSearchCriteria.Size = new System.Drawing.Size(780, 220);
            pnlSearchCriteria.TabIndex = 1;
            // 
            // grpSearchCriteria
            // 
            grpSearchCriteria.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            grpSearchCriteria.Controls.Add(cboReason);
            grpSearchCriteria.Controls.Add(cboGroup);
            grpSearchCriteria.Controls.Add(lblReason);
            grpSearchCriteria.Controls.Add(lblGroup);
            grpSearchCriteria.Controls.Add(grpPatient);
            grpSearchCriteria.Controls.Add(btnClear);
            grpSearchCriteria.Controls.Add(btnUnselectAll);
            grpSearchCriteria.Controls.Add(btnSelectAll);
            grpSearchCriteria.Controls.Add(clbServices);
            grpSearchCriteria.Controls.Add(lblServices);
            grpSearchCriteria.Controls.Add(grpPayCat);
            grpSearchCriteria.Controls.Add(dteToDate);
            grpSearchCriteria.Controls.Add(lblToDate);
            grpSearchCriteria.Controls.Add(lblFromDate);
            grpSearchCriteria.Controls.Add(btnViewClaims);
            grpSearchCriteria.Controls.Add(dteFromDate);
            grpSearchCriteria.Location = new System.Drawing.Point(3, 3);
            grpSearchCriteria.Name = "grpSearchCriteria";
            grpSearchCriteria.Size = new System.Drawing.Size(772, 210);
            grpSearchCriteria.TabIndex = 1;
            grpSearchCriteria.TabStop = false;
            grpSearchCriteria.Text = "SearchCriteria";
            // 
            // cboReason
            // 
            cboReason.AssociatedLabel = null;
            cboReason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboReason.FormattingEnabled = true;
            cboReason.IsDirty = false;
            cboReason.Location = new System.Drawing.Point(68, 183);
            cboReason.Name = "cboReason";
            cboReason.Required = false;
            cboReason.Size = new System.Drawing.Size(125, 21);
            cboReason.TabIndex = 11;
            // 
            // cboGroup
            // 
            cboGroup.AssociatedLabel = null;
            cboGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboGroup.FormattingEnabled = true;
            cboGroup.IsDirty = false;
            cboGroup.Location = new System.Drawing.Point(68, 157);
            cboGroup.Name = "cboGroup";
            cboGroup.Required = false;
            cboGroup.Size = new System.Drawing.Size(125, 21);
            cboGroup.TabIndex = 10;
            // 
            // lblReason
            // 
            lblReason.AssociatedLabel = null;
            lblReason.AutoSize = true;
            lblReason.IsDataLabel = false;
            lblReason.Location = new System.Drawing.Point(5, 184);
            lblReason.Name = "lblReason";
            lblReason.Required = false;
            lblReason.Size = new System.Drawing.Size(47, 13);
            lblReason.TabIndex = 28;
            lblReason.Text = "Reason:";
            // 
            // lblGroup
            // 
            lblGroup.AssociatedLabel = null;
            lblGroup.AutoSize = true;
            lblGroup.IsDataLabel = false;
            lblGroup.Location = new System.Drawing.Point(5, 158);
            lblGroup.Name = "lblGroup";
            lblGroup.Required = false;
            lblGroup.Size = new System.Drawing.Size(42, 13);
            lblGroup.TabIndex = 26;
            lblGroup.Text = "Group: ";
            // 
            // grpPatient
            // 
            grpPatient.AssociatedLabel = null;
            grpPatient.CanGrowHorizontally = false;
            grpPatient.CanGrowVertically = false;
            grpPatient.Controls.Add(rbtnPatientPlus);
            grpPatient.Controls.Add(rbtnPatientOnly);
            grpPatient.Controls.Add(txtPatientId);
            grpPatient.Controls.Add(lblPatientIdTop);
            grpPatient.Controls.Add(btnPatientSearch);
            grpPatient.Controls.Add(chkOutstandingOnly);
            grpPatient.FixedHeight = 0D;
            grpPatient.FixedWidth = 0D;
            grpPatient.HeightFactor = 1D;
            grpPatient.Location = new System.Drawing.Point(10, 14);
            grpPatient.Name = "grpPatient";
            grpPatient.Required = false;
            grpPatient.Size = new System.Drawing.Size(198, 90);
            grpPatient.TabIndex = 2;
            grpPatient.TabStop = false;
            grpPatient.Text = "Patient - Filter By";
            grpPatient.WidthFactor = 1D;
            // 
            // rbtnPatientPlus
            // 
            rbtnPatientPlus.AssociatedLabel = null;
            rbtnPatientPlus.AutoSize = true;
            rbtnPatientPlus.IsDirty = false;
            rbtnPatientPlus.Location = new System.Drawing.Point(101, 17);
            rbtnPatientPlus.Name = "rbtnPatientPlus";
            rbtnPatientPlus.Required = false;
            rbtnPatientPlus.Size = new System.Drawing.Size(77, 17);
            rbtnPatientPlus.TabIndex = 4;
            rbtnPatientPlus.TabStop = true;
            rbtnPatientPlus.Text = "Entire Filter";
            rbtnPatientPlus.UseVisualStyleBackColor = true;
            rbtnPatientPlus.CheckedChanged += new System.EventHandler(rbtnPatientPlus_CheckedChanged);
            // 
            // rbtnPatientOnly
            // 
            rbtnPatientOnly.AssociatedLabel = null;
            rbtnPatientOnly.AutoSize = true;
            rbtnPatientOnly.IsDirty = false;
            rbtnPatientOnly.Location = new System.Drawing.Point(10, 17);
            rbtnPatientOnly.Name = "rbtnPatientOnly";
            rbtnPatientOnly.Required = false;
            rbtnPatientOnly.Size = new System.Drawing.Size(82, 17);
            rbtnPatientOnly.TabIndex = 3;
            rbtnPatientOnly.TabStop = true;
            rbtnPatientOnly.Text = "Patient Only";
            rbtnPatientOnly.UseVisualStyleBackColor = true;
            rbtnPatientOnly.CheckedChanged += new System.EventHandler(rbtnPatientOnly_CheckedChanged);
            // 
            // txtPatientId
            // 
            txtPatientId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtPatientId.Location = new System.Drawing.Point(65, 39);
            txtPatientId.Name = "txtPatientId";
            txtPatientId.Size = new System.Drawing.Size(91, 20);
            txtPatientId.TabIndex = 5;
            // 
            // lblPatientIdTop
            // 
            lblPatientIdTop.AssociatedLabel = null;
            lblPatientIdTop.AutoSize = true;
            lblPatientIdTop.IsDataLabel = false;
            lblPatientIdTop.Location = new System.Drawing.Point(7, 42);
            lblPatientIdTop.Name = "lblPatientIdTop";
            lblPatientIdTop.Required = false;
            lblPatientIdTop.Size = new System.Drawing.Size(57, 13);
            lblPatientIdTop.TabIndex = 23;
            lblPatientIdTop.Text = "Patient ID:";
            // 
            // btnPatientSearch
            // 
            btnPatientSearch.AssociatedLabel = null;
            btnPatientSearch.AssociatedMenuName = null;
            btnPatientSearch.ButtonFunction = NButton.ButtonType.None;
            btnPatientSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnPatientSearch.Location = new System.Drawing.Point(159, 39);
            btnPatientSearch.Name = "btnPatientSearch";
            btnPatientSearch.Required = false;
            btnPatientSearch.Size = new System.Drawing.Size(22, 20);
            btnPatientSearch.TabIndex = 6;
            btnPatientSearch.Text = "...";
            btnPatientSearch.UseVisualStyleBackColor = true;
            btnPatientSearch.Click += new System.EventHandler(btnPatientSearch_Click);
            // 
            // chkOutstandingOnly
            // 
            chkOutstandingOnly.AssociatedLabel = null;
            chkOutstandingOnly.AutoSize = true;
            chkOutstandingOnly.IsDirty = false;
            chkOutstandingOnly.Location = new System.Drawing.Point(10, 65);
            chkOutstandingOnly.Name = "chkOutstandingOnly";
            chkOutstandingOnly.Required = false;
            chkOutstandingOnly.Size = new System.Drawing.Size(170, 17);
            chkOutstandingOnly.TabIndex = 7;
            chkOutstandingOnly.Text = "Show Only Outstanding Claims";
            chkOutstandingOnly.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            btnClear.AssociatedLabel = null;
            btnClear.AssociatedMenuName = null;
            btnClear.ButtonFunction = NButton.ButtonType.None;
            btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnClear.Location = new System.Drawing.Point(684, 102);
            btnClear.Name = "btnClear";
            btnClear.Required = false;
            btnClear.Size = new System.Drawing.Size(82, 23);
            btnClear.TabIndex = 18;
            btnClear.Text = "Clear Criteria";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += new System.EventHandler(btnClear_Click);
            // 
            // btnUnselectAll
            // 
            btnUnselectAll.AssociatedLabel = null;
            btnUnselectAll.AssociatedMenuName = null;
            btnUnselectAll.ButtonFunction = NButton.ButtonType.None;
            btnUnselectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnUnselectAll.Location = new System.Drawing.Point(685, 179);
            btnUnselectAll.Name = "btnUnselectAll";
            btnUnselectAll.Required = false;
            btnUnselectAll.Size = new System.Drawing.Size(82, 23);
            btnUnselectAll.TabIndex = 20;
            btnUnselectAll.Text = "UnSelect All";
            btnUnselectAll.UseVisualStyleBackColor = true;
            btnUnselectAll.Click += new System.EventHandler(btnUnselectAll_Click);
            // 
            // btnSelectAll
            // 
            btnSelectAll.AssociatedLabel = null;
            btnSelectAll.AssociatedMenuName = null;
            btnSelectAll.ButtonFunction = NButton.ButtonType.None;
            btnSelectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnSelectAll.Location = new System.Drawing.Point(685, 155);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Required = false;
            btnSelectAll.Size = new System.Drawing.Size(82, 23);
            btnSelectAll.TabIndex = 19;
            btnSelectAll.Text = "Select All";
            btnSelectAll.UseVisualStyleBackColor = true;
            btnSelectAll.Click += new System.EventHandler(btnSelectAll_Click);
            // 
            // clbServices
            // 
            clbServices.AssociatedLabel = lblServices;
            clbServices.CheckOnClick = true;
            clbServices.Delimiter = ",";
            clbServices.FormattingEnabled = true;
            clbServices.IsDirty = false;
            clbServices.Location = new System.Drawing.Point(222, 80);
            clbServices.Name = "clbServices";
            clbServices.Required = false;
            clbServices.SelectedIndicesList = "";
            clbServices.Size = new System.Drawing.Size(456, 124);
            clbServices.TabIndex = 16;
            // 
            // lblServices
            // 
            lblServices.AssociatedLabel = null;
            lblServices.AutoSize = true;
            lblServices.IsDataLabel = false;
            lblServices.Location = new System.Drawing.Point(219, 63);
            lblServices.Name = "lblServices";
            lblServices.Required = false;
            lblServices.Size = new System.Drawing.Size(51, 13);
            lblServices.TabIndex = 27;
            lblServices.Text = "Services:";
            // 
            // grpPayCat
            // 
            grpPayCat.AssociatedLabel = null;
            grpPayCat.CanGrowHorizontally = false;
            grpPayCat.CanGrowVertically = false;
            grpPayCat.Controls.Add(cboPayer);
            grpPayCat.Controls.Add(rbtnPayer);
            grpPayCat.Controls.Add(rbtnCategory);
            grpPayCat.FixedHeight = 0D;
            grpPayCat.FixedWidth = 0D;
            grpPayCat.HeightFactor = 1D;
            grpPayCat.Location = new System.Drawing.Point(214, 14);
            grpPayCat.Name = "grpPayCat";
            grpPayCat.Required = false;
            grpPayCat.Size = new System.Drawing.Size(552, 40);
            grpPayCat.TabIndex = 15;
            grpPayCat.TabStop = false;
            grpPayCat.Text = "Payer/Payer Category";
            grpPayCat.WidthFactor = 1D;
            // 
            // cboPayer
            // 
            cboPayer.AssociatedLabel = null;
            cboPayer.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboPayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboPayer.FormattingEnabled = true;
            cboPayer.IsDirty = false;
            cboPayer.Location = new System.Drawing.Point(8, 14);
            cboPayer.Name = "cboPayer";
            cboPayer.Required = false;
            cboPayer.Size = new System.Drawing.Size(382, 21);
            cboPayer.TabIndex = 14;
            cboPayer.SelectedIndexChanged += new System.EventHandler(cboPayer_SelectedIndexChanged);
            // 
            // rbtnPayer
            // 
            rbtnPayer.AssociatedLabel = null;
            rbtnPayer.AutoSize = true;
            rbtnPayer.IsDirty = false;
            rbtnPayer.Location = new System.Drawing.Point(396, 15);
            rbtnPayer.Name = "rbtnPayer";
            rbtnPayer.Required = false;
            rbtnPayer.Size = new System.Drawing.Size(52, 17);
            rbtnPayer.TabIndex = 12;
            rbtnPayer.TabStop = true;
            rbtnPayer.Text = "Payer";
            rbtnPayer.UseVisualStyleBackColor = true;
            rbtnPayer.CheckedChanged += new System.EventHandler(payerCatChanged);
            // 
            // rbtnCategory
            // 
            rbtnCategory.AssociatedLabel = null;
            rbtnCategory.AutoSize = true;
            rbtnCategory.IsDirty = false;
            rbtnCategory.Location = new System.Drawing.Point(471, 15);
            rbtnCategory.Name = "rbtnCategory";
            rbtnCategory.Required = false;
            rbtnCategory.Size = new System.Drawing.Size(67, 17);
            rbtnCategory.TabIndex = 13;
            rbtnCategory.TabStop = true;
            rbtnCategory.Text = "Category";
            rbtnCategory.UseVisualStyleBackColor = true;
            rbtnCategory.CheckedChanged += new System.EventHandler(payerCatChanged);
            // 
            // dteToDate
            // 
            dteToDate.AssociatedLabel = lblToDate;
            dteToDate.BindableValue = resources.GetObject("dteToDate.BindableValue");
            dteToDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteToDate.DropDownCalendar.Name = "";
            dteToDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteToDate.DropDownCalendar.TabIndex = 0;
            dteToDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
            dteToDate.IsDirty = false;
            dteToDate.IsNullDate = true;
            dteToDate.Location = new System.Drawing.Point(68, 133);
            dteToDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteToDate.Name = "dteToDate";
            dteToDate.Nullable = true;
            dteToDate.Required = false;
            dteToDate.Size = new System.Drawing.Size(125, 20);
            dteToDate.TabIndex = 9;
            dteToDate.BindableValueChanged += new System.EventHandler(dteToDate_BindableValueChanged);
            // 
            // lblToDate
            // 
            lblToDate.AssociatedLabel = null;
            lblToDate.AutoSize = true;
            lblToDate.IsDataLabel = false;
            lblToDate.Location = new System.Drawing.Point(5, 135);
            lblToDate.Name = "lblToDate";
            lblToDate.Required = false;
            lblToDate.Size = new System.Drawing.Size(49, 13);
            lblToDate.TabIndex = 25;
            lblToDate.Text = "To Date:";
            // 
            // lblFromDate
            // 
            lblFromDate.AssociatedLabel = null;
            lblFromDate.AutoSize = true;
            lblFromDate.IsDataLabel = false;
            lblFromDate.Location = new System.Drawing.Point(5, 112);
            lblFromDate.Name = "lblFromDate";
            lblFromDate.Required = false;
            lblFromDate.Size = new System.Drawing.Size(59, 13);
            lblFromDate.TabIndex = 24;
            lblFromDate.Text = "From Date:";
            // 
            // btnViewClaims
            // 
            btnViewClaims.AssociatedLabel = null;
            btnViewClaims.AssociatedMenuName = null;
            btnViewClaims.ButtonFunction = NButton.ButtonType.None;
            btnViewClaims.FlatStyle = System.Windows.Forms.FlatStyle.System;
            btnViewClaims.Location = new System.Drawing.Point(684, 78);
            btnViewClaims.Name = "btnViewClaims";
            btnViewClaims.Required = false;
            btnViewClaims.Size = new System.Drawing.Size(82, 23);
            btnViewClaims.TabIndex = 17;
            btnViewClaims.Text = "V&iew Claims";
            btnViewClaims.UseVisualStyleBackColor = true;
            btnViewClaims.Click += new System.EventHandler(btnViewClaims_Click);
            // 
            // dteFromDate
            // 
            dteFromDate.AssociatedLabel = lblFromDate;
            dteFromDate.BindableValue = resources.GetObject("dteFromDate.BindableValue");
            dteFromDate.DropDownCalendar.Location = new System.Drawing.Point(15, 35);
            dteFromDate.DropDownCalendar.Name = "";
            dteFromDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteFromDate.DropDownCalendar.TabIndex = 0;
            dteFromDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Free;
            dteFromDate.IsDirty = false;
            dteFromDate.IsNullDate = true;
            dteFromDate.Location = new System.Drawing.Point(68, 108);
            dteFromDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteFromDate.Name = "dteFromDate";
            dteFromDate.Nullable = true;
            dteFromDate.Required = false;
            dteFromDate.Size = new System.Drawing.Size(125, 20);
            dteFromDate.TabIndex = 8;
            dteFromDate.BindableValueChanged += new System.EventHandler(dteFromDate_BindableValueChanged);
            // 
            // BillingClaimsJournal
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(pnlMain);
            Name = "BillingClaimsJournal";
            pnlMain.ResumeLayout(false);
            pnlButtons.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grdMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
            pnlSearchCriteria.ResumeLayout(false);
            grpSearchCriteria.ResumeLayout(false);
            grpSearchCriteria.PerformLayout();
            grpPatient.ResumeLayout(false);
            grpPatient.PerformLayout();
            grpPayCat.ResumeLayout(false);
            grpPayCat.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}

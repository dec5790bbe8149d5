/*
 * Shows unit inventory for a site as a master grid of totals, grouped by unit type, drug type,
 * dose type and unit amount, and a detail grid listing the unit bottles behind the selected total.
 * Display fills the filter combos while bLoading is set, builds both column layouts, then calls
 * RetrieveBottles, which queries the server and binds the master grid. Binding hooks the master
 * table's CurrencyManager, so each change of master position re-queries the detail bottles for
 * that row's current_amount. Changing the drug, dose or site combo re-runs the master query, and
 * RefreshScreen re-runs it when NeedsInventoryRefresh is set. Footer labels are recomputed from
 * the grid rows whenever either grid's rows change, and a button prints a label for the selected
 * detail bottle.
 */
namespace Solsalio.Client
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Resources;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Solsalio.Common;
    using Solsalio.Common.Forms;
    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.Controls;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using static Tortara.Framework.WebAPI.Core.Shared.Structures;
    using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
    using Xceed.Grid;
    using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
    using App = Tortara.Framework.Common.Forms.App;

    /// <summary>
    /// Displays unit inventory totals and the unit bottles behind each total.
    /// </summary>
    public class InventoryTotals : MasterDetailForm, ISolsalioForm
    {
        /// <summary>
        /// Each value is an index into masterColumnInfo and into grdMaster.Columns. BindMasterGrid
        /// applies entry i to grid column i, so reordering these members changes which grid column
        /// each setting lands on. There are nine members, matching the count of 9 used in
        /// InitMasterGrid.
        /// </summary>
        protected enum gridColumns
        {
            colUnitTypeId,
            colUnitTypeDesc,
            colDrugTypeId,
            colDrugTypeDesc,
            colDoseTypeId,
            colDoseTypeDesc,
            colCurrentAmount,
            colNoOfUnits,
            colTotalMgs
        };

        /// <summary>
        /// Indexes detailColumnInfo and grdDetail.Columns in the same way, and btnDoseLabel_Click
        /// reads cells by these values. For example, colCurrentAmount is 11 and colRxNumber is 10.
        /// The fourteen members match the count of 14 used in InitDetailGrid.
        /// </summary>
        protected enum gridDetailColumns
        {
            colSiteId,
            colUnitBottleId,         
            colInvUnitTypeId,
            colInvUnitTypeDesc,
            colDrugTypeId,
            colDrugTypeDesc,
            colDoseTypeId,
            colDoseTypeDesc,
            colPatientId,
            colDisplayId,
            colRxNumber,
            colCurrentAmount,
            colSplitInventory,
            colDispenseDate
        };

        protected NButton btnDoseLabel;
        protected NStandardCombo cboDoseType;
        protected NLabel lblTopDoseType;
        protected NStandardCombo cboDrugType;
        protected NLabel lblTopDrugType;
        protected NStandardCombo cboUnitInventoryType;
        protected NLabel lblUnitType;

        /// <summary>
        /// Replaced as a whole by each master query. BindMasterGrid and the currency manager both
        /// work on its first table.
        /// </summary>
        protected System.Data.DataSet dsInventoryBottle = new DataSet();
        /// <summary>
        /// Replaced as a whole by each detail query. BindDetailGrid binds its first table.
        /// </summary>
        protected System.Data.DataSet InventoryBottleDetails = new DataSet();
       
        /// <summary>
        /// Built by InitMasterGrid with one entry per gridColumns value. BindMasterGrid and
        /// Grid.ResizeGridColumns both read it, so it must exist before the first bind.
        /// </summary>
        protected ColumnInfo[] masterColumnInfo;
        /// <summary>
        /// The detail counterpart of masterColumnInfo, built by InitDetailGrid and read by
        /// BindDetailGrid.
        /// </summary>
        private ColumnInfo[] detailColumnInfo;
        /// <summary>
        /// Taken from the application object in Display. It must be set before LoadListsAndCombos,
        /// which binds the three code-table combos through it.
        /// </summary>
        protected CodeTable ctCodeTables;
        /// <summary>
        /// Manages position over the current master table. It is reassigned on every non-empty
        /// bind, and its PositionChanged event drives the detail query.
        /// </summary>
        protected CurrencyManager cm;
        private IDisposable bby; // disposed on close; nothing here sets it

        /// <summary>
        /// Both Init methods use this field to size their arrays. It holds 9 after InitMasterGrid
        /// and 14 after InitDetailGrid.
        /// </summary>
        private int gridColumnsForOrdersCount;
        /// <summary>
        /// While true, both retrieval methods return without querying. LoadListsAndCombos sets it
        /// so that SelectedValueChanged events raised while the combos fill do not query with
        /// half-filled filters.
        /// </summary>
        protected bool bLoading;

        protected System.Data.DataRow currentRow;
        /// <summary>
        /// Pushed, together with each method's METHOD_NAME, onto exception call stacks and into
        /// wrapped TortaraExceptions.
        /// </summary>
        private string CLASS_NAME = "InventoryTotals";
        protected NStandardCombo cboSiteFilter;
        protected NLabel lblSite;
        /// <summary>
        /// The row view of the selected master row, taken from cm.Current. Its current_amount
        /// column selects which bottles the detail grid shows.
        /// </summary>
        protected DataRowView currentRowView;

        /// <summary>
        /// Constructor:  Initializes the form buttons and events
        /// </summary>
        public InventoryTotals()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Runs only on explicit disposal. Handlers are detached before the grids and DataSets
            // are disposed, so a late combo, grid or currency event cannot call back into a form
            // that is partly torn down.
            if (disposing)
            {
                UnRegisterInventoryListener();

                // cm stays null until a bind returns at least one row, because an empty result
                // exits BindMasterGrid before cm is assigned.
                if (cm != null)
                {
                    cm.PositionChanged -= new EventHandler(cm_PositionChanged);
                }

                btnDoseLabel.Click -= new System.EventHandler(this.btnDoseLabel_Click);
                btnClose.Click -= new System.EventHandler(this.btnClose_Click);

                // These are the three combos that InitializeComponent wired to the RetrieveBottles
                // event handler.
                cboDoseType.SelectedValueChanged -= new EventHandler(this.RetrieveBottles);
                cboDrugType.SelectedValueChanged -= new EventHandler(this.RetrieveBottles);
                cboSiteFilter.SelectedValueChanged -= new EventHandler(this.RetrieveBottles);
              
                this.grdMaster.DataRowsChanged -= new EventHandler(this.grdMaster_DataRowsChanged);
                this.grdDetail.DataRowsChanged -= new EventHandler(this.grdDetail_DataRowsChanged);

                // Clearing DataSource detaches each grid from the tables disposed a few steps
                // below.
                grdMaster.DataSource = null;
                grdDetail.DataSource = null;
                this.grdDetail.Dispose();
                this.grdMaster.Dispose();
                grdDetail = null;
                grdMaster = null;
                dsInventoryBottle.Dispose();
                InventoryBottleDetails.Dispose();
                currentRow = null;
                currentRowView = null;
                ctCodeTables = null;
                cm = null;
                if (bby != null)
                {
                    bby.Dispose();
                }
            }
            // The base class is disposed last, after this form's own handlers and data.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Function to load lists and combos based on their search criteria
        /// </summary>
        protected void LoadListsAndCombos()
        {
            // A single all-or-nothing fill of the site and code-table combos, called from Display
            // before any query runs.
            string METHOD_NAME = "LoadListsAndCombos";

            try
            {        
                // Filling and binding the combos raises SelectedValueChanged, and this flag turns
                // those events into no-ops.
                bLoading = true;
                
                // Fills the site filter from the application's site list. It passes the user's
                // current location ID and the application's SiteID.
                CommonMethods.FillSiteCombo(cboSiteFilter, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((App)MainSDIForm.appObject).SiteList, ((App)MainSDIForm.appObject).SiteID);

                // Each combo is bound to one code-table type through a new, empty
                // CodeTableItemCollection. Unit inventory types, drug types and dose types are
                // bound in that order.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboUnitInventoryType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctUnitInventoryUnitTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDrugType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDoseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes);
                // Cleared only after all three combos are bound. The first real query is the
                // RetrieveBottles call that Display makes afterwards.
                bLoading = false;
            }
            catch (TortaraException TortaraExceptionObj)
            {
                // A TortaraException gets this class and method pushed onto its call stack and is
                // rethrown. SQL errors and all other errors are wrapped in a new TortaraException
                // instead. Every non-event method in this class follows the same pattern.
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// Builds the master column layout: labels, visibility and display order for the columns
        /// the user sees. Entries that are not assigned here are left as created.
        /// </summary>
        protected override void InitMasterGrid()
        {
            string METHOD_NAME = "InitMasterGrid";

            try
            {
                // Nine, one slot per gridColumns member.
                this.gridColumnsForOrdersCount = 9;

                // Only the three description columns and the three amount columns are configured
                // below. The unit, drug and dose ID slots (indices 0, 2 and 4) get no label or
                // visibility setting here.
                this.masterColumnInfo = new ColumnInfo[this.gridColumnsForOrdersCount];
                # region Master Grid
                this.masterColumnInfo[(int)gridColumns.colUnitTypeDesc].columnLabel = "Unit Type";
                this.masterColumnInfo[(int)gridColumns.colUnitTypeDesc].columnVisible = true;
                this.masterColumnInfo[(int)gridColumns.colUnitTypeDesc].columnDisplayIndex = 1;
                // The drug and dose description columns each carry 50 and the other columns carry
                // 0. Grid.ResizeGridColumns reads these values after each bind.
                this.masterColumnInfo[(int)gridColumns.colUnitTypeDesc].columnDisplayWidthPercent = 0;

                this.masterColumnInfo[(int)gridColumns.colDrugTypeDesc].columnLabel = "Drug Type";
                this.masterColumnInfo[(int)gridColumns.colDrugTypeDesc].columnVisible = true;
                this.masterColumnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayIndex = 2;
                this.masterColumnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayWidthPercent = 50;

                this.masterColumnInfo[(int)gridColumns.colDoseTypeDesc].columnLabel = "Dose Type";
                this.masterColumnInfo[(int)gridColumns.colDoseTypeDesc].columnVisible = true;
                this.masterColumnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayIndex = 3;
                this.masterColumnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayWidthPercent = 50;

                this.masterColumnInfo[(int)gridColumns.colCurrentAmount].columnLabel = "Unit Amount";
                this.masterColumnInfo[(int)gridColumns.colCurrentAmount].columnVisible = true;
                this.masterColumnInfo[(int)gridColumns.colCurrentAmount].columnDisplayIndex = 4;
                this.masterColumnInfo[(int)gridColumns.colCurrentAmount].columnDisplayWidthPercent = 0;

                this.masterColumnInfo[(int)gridColumns.colNoOfUnits].columnLabel = "# of Units";
                this.masterColumnInfo[(int)gridColumns.colNoOfUnits].columnVisible = true;
                this.masterColumnInfo[(int)gridColumns.colNoOfUnits].columnDisplayIndex = 5;
                this.masterColumnInfo[(int)gridColumns.colNoOfUnits].columnDisplayWidthPercent = 0;

                this.masterColumnInfo[(int)gridColumns.colTotalMgs].columnLabel = "Total Mgs.";
                this.masterColumnInfo[(int)gridColumns.colTotalMgs].columnVisible = true;
                this.masterColumnInfo[(int)gridColumns.colTotalMgs].columnDisplayIndex = 6;
                this.masterColumnInfo[(int)gridColumns.colTotalMgs].columnDisplayWidthPercent = 0;
                #endregion
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
               
        /// <summary>
        /// Builds the detail column layout in the same way as the master. It must run before
        /// BindDetailGrid, which loops over every entry.
        /// </summary>
        protected override void InitDetailGrid()
        {
            string METHOD_NAME = "InitDetailGrid";
            try
            {
                // Fourteen, one slot per gridDetailColumns member. This overwrites the 9 that
                // InitMasterGrid left in the shared field.
                this.gridColumnsForOrdersCount = 14;

                this.detailColumnInfo = new ColumnInfo[this.gridColumnsForOrdersCount];
               
                # region Detail Grid

                // The unit bottle ID is shown as the barcode. btnDoseLabel_Click also passes this
                // value to PrintLabels as the dose ID list.
                this.detailColumnInfo[(int)gridDetailColumns.colUnitBottleId].columnLabel = "Unit Barcode";
                this.detailColumnInfo[(int)gridDetailColumns.colUnitBottleId].columnVisible = true;
                this.detailColumnInfo[(int)gridDetailColumns.colUnitBottleId].columnDisplayIndex = 1;
                this.detailColumnInfo[(int)gridDetailColumns.colUnitBottleId].columnDisplayWidthPercent = 0;

                this.detailColumnInfo[(int)gridDetailColumns.colDrugTypeDesc].columnLabel = "Drug Type";
                this.detailColumnInfo[(int)gridDetailColumns.colDrugTypeDesc].columnVisible = true;
                this.detailColumnInfo[(int)gridDetailColumns.colDrugTypeDesc].columnDisplayIndex = 2;
                this.detailColumnInfo[(int)gridDetailColumns.colDrugTypeDesc].columnDisplayWidthPercent = 50;

                this.detailColumnInfo[(int)gridDetailColumns.colDoseTypeDesc].columnLabel = "Dose Type";
                this.detailColumnInfo[(int)gridDetailColumns.colDoseTypeDesc].columnVisible = true;
                this.detailColumnInfo[(int)gridDetailColumns.colDoseTypeDesc].columnDisplayIndex = 3;
                this.detailColumnInfo[(int)gridDetailColumns.colDoseTypeDesc].columnDisplayWidthPercent = 50;

                this.detailColumnInfo[(int)gridDetailColumns.colPatientId].columnLabel = "Assigned To";
                // The patient ID column is hidden but still read by btnDoseLabel_Click for the
                // label's patient. The visible "Assigned To" column is colDisplayId, just below.
                this.detailColumnInfo[(int)gridDetailColumns.colPatientId].columnVisible = false;
                this.detailColumnInfo[(int)gridDetailColumns.colPatientId].columnDisplayIndex = 4;
                this.detailColumnInfo[(int)gridDetailColumns.colPatientId].columnDisplayWidthPercent = 0;

                this.detailColumnInfo[(int)gridDetailColumns.colDisplayId].columnLabel = "Assigned To";
                this.detailColumnInfo[(int)gridDetailColumns.colDisplayId].columnVisible = true;
                this.detailColumnInfo[(int)gridDetailColumns.colDisplayId].columnDisplayIndex = 5;
                this.detailColumnInfo[(int)gridDetailColumns.colDisplayId].columnDisplayWidthPercent = 0;

                this.detailColumnInfo[(int)gridDetailColumns.colRxNumber].columnLabel = "Rx Number";
                this.detailColumnInfo[(int)gridDetailColumns.colRxNumber].columnVisible = true;
                this.detailColumnInfo[(int)gridDetailColumns.colRxNumber].columnDisplayIndex = 6;
                this.detailColumnInfo[(int)gridDetailColumns.colRxNumber].columnDisplayWidthPercent = 0;

                this.detailColumnInfo[(int)gridDetailColumns.colCurrentAmount].columnLabel = "Unit Amount";
                this.detailColumnInfo[(int)gridDetailColumns.colCurrentAmount].columnVisible = true;
                this.detailColumnInfo[(int)gridDetailColumns.colCurrentAmount].columnDisplayIndex = 7;
                this.detailColumnInfo[(int)gridDetailColumns.colCurrentAmount].columnDisplayWidthPercent = 0;

                // Shows the split_inventory value from the detail result.
                this.detailColumnInfo[(int)gridDetailColumns.colSplitInventory].columnLabel = "Split";
                this.detailColumnInfo[(int)gridDetailColumns.colSplitInventory].columnVisible = true;
                this.detailColumnInfo[(int)gridDetailColumns.colSplitInventory].columnDisplayIndex = 8;
                this.detailColumnInfo[(int)gridDetailColumns.colSplitInventory].columnDisplayWidthPercent = 0;

                this.detailColumnInfo[(int)gridDetailColumns.colDispenseDate].columnLabel = "Dispense Date";
                this.detailColumnInfo[(int)gridDetailColumns.colDispenseDate].columnVisible = true;
                this.detailColumnInfo[(int)gridDetailColumns.colDispenseDate].columnDisplayIndex = 9;
                this.detailColumnInfo[(int)gridDetailColumns.colDispenseDate].columnDisplayWidthPercent = 0;
                

                #endregion
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Overridde for ISolsalioForm Display method.
        /// </summary>
        /// <param name="arguments">string passers to the form.</param>
        public override void Display(params string[] arguments)
        {
            // The entry point that opens the form. It runs the full setup in the order the other
            // methods need, then shows the form.
            string METHOD_NAME = "Display()";

            try
            {
                // The main panel stays hidden while the form loads. The finally block shows it
                // again even if a step throws.
                this.pnlMain.Visible = false;
                // Must come before LoadListsAndCombos, which binds combos through ctCodeTables.
                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
                this.IsInventoryAware = true;

                // Order matters here. The combos are filled first, with queries suppressed, and
                // both column layouts exist before RetrieveBottles binds a grid. Reversing these
                // steps would leave BindMasterGrid without masterColumnInfo.
                LoadListsAndCombos();
                this.InitMasterGrid();
                this.InitDetailGrid();

                // The print button is shown only when the UseBarcodeScanner preference is true.
                btnDoseLabel.Visible = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseBarcodeScanner");
                // The first master query, which uses whatever values the combos selected while
                // filling.
                RetrieveBottles();
                this.IsInventoryAware = true;
                Show();
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
            finally
            {
                // Runs on success and on failure, so the panel is never left hidden.
                this.pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Overridde for ISolsalioForm RefreshScreen method.
        /// </summary>
        /// <returns></returns>
        public override void RefreshScreen()
        {
            // Refreshes only when the base form's NeedsInventoryRefresh flag is set. It refills
            // the site list first and then re-queries.
            string METHOD_NAME = "RefreshScreen";

            try
            {
                if (NeedsInventoryRefresh)
                {
                    // bLoading is not set here. If the refill changes the site selection, the
                    // combo's handler can also run a query before the explicit call below.
                    CommonMethods.FillSiteCombo(cboSiteFilter, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((App)MainSDIForm.appObject).SiteList, ((App)MainSDIForm.appObject).SiteID);
                    RetrieveBottles();
                    // Cleared only after a successful refresh. If the refresh throws, the flag
                    // stays set and the next call tries again.
                    NeedsInventoryRefresh = false;
                }
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        
        /// <summary>
        /// Local function to retrieve bottles if all conditions are true
        /// </summary>
        protected virtual void RetrieveBottles()
        {
            // The master query. It reads all four filter combos, fetches the totals with a stored
            // procedure, and binds them. Being virtual, subclasses can replace it, and the combo
            // event handler calls this overload.
            string METHOD_NAME = "RetrieveBottles";

            try
            {
                // Does nothing while combos are being filled by LoadListsAndCombos.
                if (!bLoading)
                {        
                    // Old rows are cleared before the query. An empty result makes BindMasterGrid
                    // return without rebinding, so without this step stale totals would stay on
                    // screen.
                    this.grdMaster.DataRows.Clear();
                    ArrayList arrayParameters = new ArrayList();

                    // Each filter's SelectedValue is passed as it is, as a 4-byte int input
                    // parameter.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDrugType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDoseType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboUnitInventoryType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", SqlDbType.Int, 4, ParameterDirection.Input, cboSiteFilter.SelectedValue));

                    // GetData runs on a thread-pool thread while the UI thread blocks on Result.
                    // This keeps the call from resuming on the blocked UI context. Any failure
                    // arrives wrapped in an AggregateException, so it lands in the general
                    // Exception branch below, not in the TortaraException or SqlException
                    // branches.
                    dsInventoryBottle = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_unit_inventory_retrieve_p", false, arrayParameters)).Result;

                    // Binding also cascades into the detail query for the current row.
                    BindMasterGrid();
                }
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Local function to retrieve bottles detail if all conditions are true
        /// </summary>
        /// <param name="pdCurrentAmount"></param>
        /// <return></return>
        protected void RetrieveDetailBottles(double pdCurrentAmount)
        {
            // The detail query for one master total. pdCurrentAmount is the selected master row's
            // current_amount; for example, 10 narrows the detail rows to bottles whose unit amount
            // is 10. The site, drug, unit type and dose filters come from the same combos as the
            // master query.
            string METHOD_NAME = "RetrieveDetailBottles";

            try
            {
                // Skipped during combo filling, like the master query.
                if (!bLoading)
                {
                    ArrayList arrayParameters = new ArrayList();

                    // Convert.ToInt32 turns a null SelectedValue into 0. The other parameters pass
                    // SelectedValue unchanged.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", SqlDbType.Int, 4, ParameterDirection.Input, Convert.ToInt32(cboSiteFilter.SelectedValue)));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDrugType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@inv_unit_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboUnitInventoryType.SelectedValue));              
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@primary_dose_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDoseType.SelectedValue));
                    // The amount is sent as a float parameter so it can carry fractional unit
                    // amounts.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@current_amount", SqlDbType.Float, 4, ParameterDirection.Input, pdCurrentAmount));

                    // Uses the same blocking thread-pool call as the master query. The result
                    // replaces the previous detail DataSet before it is bound.
                    InventoryBottleDetails = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_retrieve_inventory_unit_details_p", false, arrayParameters)).Result;

                    BindDetailGrid();
                }
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }
        
        /// <summary>
        /// Function to retrieve bootles based on the conditions set
        /// </summary>
        private void RetrieveBottles(Object sender, System.EventArgs e)
        {
            // The SelectedValueChanged handler for the drug, dose and site combos. It is an event
            // boundary, so errors are shown to the user instead of rethrown.
            string METHOD_NAME = "RetrieveBottles";
         
            try
            {
                // An index of -1 means no selection, for example while a combo is being cleared or
                // refilled, and no query is made. The cast relies on this handler being attached
                // only to NStandardCombo controls.
                if (((NStandardCombo)sender).SelectedIndex > -1)
                {
                    // Calls the virtual overload, so a subclass override of the query also runs
                    // from combo changes.
                    RetrieveBottles();
                }
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Nothing above an event handler would catch a rethrow, so the error is displayed
                // here.
                Error.Show(TortaraExceptionObj);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }

        /// <summary>
        /// Function to bind master grid with the query resulrs passed
        /// </summary>
        /// <param></param>
        /// <return></return>
        protected override void BindMasterGrid()
        {
            // Binds the master table, applies the column layout, attaches the currency manager and
            // loads the detail for the current row. RetrieveBottles calls it after each master
            // query.
            string METHOD_NAME = "BindMasterGrid";

            try
            {
                // For an empty result, the detail grid is cleared and the method returns early.
                // The master grid is not rebound, which is why RetrieveBottles clears its rows
                // first, and cm keeps its previous value.
                if (dsInventoryBottle.Tables[0].Rows.Count == 0)
                {
                    if (this.grdDetail.DataRows.Count > 0)
                    {
                        this.grdDetail.DataRows.Clear();
                    }
                    return;
                }
                // BeginInit and EndInit group the rebinding and the column changes so they are
                // applied together.
                this.grdMaster.BeginInit();
                this.grdMaster.DataBindings.Clear();

                this.grdMaster.AllowCellNavigation = false;


                // Binding the table creates the grid's columns, which the loop below configures by
                // position.
                this.grdMaster.DataSource = dsInventoryBottle.Tables[0];

                // Entry i configures grid column i. This assumes the query returns its columns in
                // gridColumns order, so a changed column order in the result would put labels on
                // the wrong data.
                for (int i = 0; i < this.masterColumnInfo.Length; i++)
                {
                    this.grdMaster.Columns[i].Visible = this.masterColumnInfo[i].columnVisible;
                    this.grdMaster.Columns[i].Title = masterColumnInfo[i].columnLabel;
                    this.grdMaster.Columns[i].VisibleIndex = this.masterColumnInfo[i].columnDisplayIndex;
                }

                this.grdMaster.EndInit();
                Grid.ResizeGridColumns(this.masterColumnInfo, this.grdMaster);

                // The form's BindingContext supplies one CurrencyManager per data source. Each new
                // table gets a new manager.
                cm = (CurrencyManager)this.BindingContext[dsInventoryBottle.Tables[0]];
                // Removing the handler before adding it keeps a single subscription when the same
                // manager is bound again. Removing a handler that was never attached does nothing.
                cm.PositionChanged -= new EventHandler(cm_PositionChanged);
                cm.PositionChanged += new EventHandler(cm_PositionChanged);

                // Reselect the previously selected row, if any
                if (this.grdMaster.DataRows.Count > 0)
                {
                    // The grid selection is synced to the currency position. After a fresh bind
                    // the position is normally 0, so the first total is selected.
                    this.grdMaster.SelectedRows.Clear();
                    this.grdMaster.SelectedRows.Add(this.grdMaster.DataRows[cm.Position]);

                    // This addition runs only when the position is inside the grid's row range.
                    if (cm.Position >= 0 && this.grdMaster.DataRows.Count > 0 && cm.Position < this.grdMaster.DataRows.Count)
                    {
                        this.grdMaster.SelectedRows.Add(this.grdMaster.DataRows[cm.Position]);
                    }                 

                    // Loads the detail for the current master row. For example, a first row with
                    // current_amount 5 leads to RetrieveDetailBottles(5.0).
                    if ((cm != null) && cm.Position >= 0)
                    {
                        currentRowView = (DataRowView)cm.Current;
                        RetrieveDetailBottles(Convert.ToDouble(currentRowView["current_amount"]));
                    }

                    // Returns once the detail has been loaded. The else branch covers a bound
                    // table that produced no grid rows.
                    return;
                }
                else
                {
                    // No master rows means no selection, so the detail rows are cleared instead of
                    // left from an earlier total.
                    if (this.grdDetail.DataRows.Count > 0)
                    {
                        this.grdDetail.DataRows.Clear();
                    }
                }
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

              
        /// <summary>
        /// Function to refresh the grid on changes to current row:
        /// </summary>
        /// <param name=""></param>
        /// <return></return>
        protected virtual void cm_PositionChanged(object sender, EventArgs e)
        {
            // Runs whenever the master currency position moves. It moves the grid selection to
            // that row and reloads the bottles for its unit amount.
            string METHOD_NAME = "cm_PositionChanged()";

            try
            {
                // The position is -1 when there is no current row, and it can also run past the
                // grid's rows. In either case nothing happens.
                if (cm.Position >= 0 && this.grdMaster.DataRows.Count > 0 && cm.Position < this.grdMaster.DataRows.Count)
                {
                    this.grdMaster.SelectedRows.Clear();
                    this.grdMaster.SelectedRows.Add(this.grdMaster.DataRows[cm.Position]);
                    currentRowView = (DataRowView)cm.Current;
                    // The detail query is filtered by the selected row's current_amount.
                    RetrieveDetailBottles(Convert.ToDouble(currentRowView["current_amount"]));
                }
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // An event boundary, so errors are shown rather than rethrown.
                Error.Show(TortaraExceptionObj);

            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }

        /// <summary>
        /// Function to bind detail grid with query results
        /// </summary>
        /// <param></param>
        /// <return></return>
        protected override void BindDetailGrid()
        {
            // Binds the latest detail table and applies detailColumnInfo. Unlike the master, an
            // empty result is still bound, so the grid shows zero rows.
            string METHOD_NAME = "BindDetailGrid";
            
            try
            {
                // Initialize grid binding
                this.grdDetail.BeginInit();
                this.grdDetail.DataBindings.Clear();

                this.grdDetail.AllowCellNavigation = false;

                // Bind grid to data
                this.grdDetail.DataSource = InventoryBottleDetails.Tables[0];

                // Like the master loop, entry i applies to grid column i, so the detail query's
                // column order must follow gridDetailColumns.
                for (int i = 0; i < this.detailColumnInfo.Length; i++)
                {                    
                    this.grdDetail.Columns[i].Visible = this.detailColumnInfo[i].columnVisible;
                    this.grdDetail.Columns[i].Title = detailColumnInfo[i].columnLabel;
                    this.grdDetail.Columns[i].VisibleIndex = this.detailColumnInfo[i].columnDisplayIndex;
                }

                this.grdDetail.EndInit();

                // Sizes the columns from the column info after binding.
                Grid.ResizeGridColumns(this.detailColumnInfo, this.grdDetail);
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Designer layout. It adds the filters to the top panel and the print button to the bottom
        /// panel, and wires SelectedValueChanged on the dose, drug and site combos to the
        /// RetrieveBottles handler and the print button's Click to btnDoseLabel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryTotals));
            this.btnDoseLabel = new Tortara.Framework.Controls.NButton();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDoseType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboUnitInventoryType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblUnitType = new Tortara.Framework.Controls.NLabel();
            this.cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSite = new Tortara.Framework.Controls.NLabel();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlGrids.SuspendLayout();
            this.pnlDetailGrid.SuspendLayout();
            this.pnlMasterGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.grpMaster.SuspendLayout();
            this.pnlMasterFooter.SuspendLayout();
            this.pnlDetailFooter.SuspendLayout();
            this.grpDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cboSiteFilter);
            this.pnlTop.Controls.Add(this.lblSite);
            this.pnlTop.Controls.Add(this.cboDoseType);
            this.pnlTop.Controls.Add(this.lblTopDoseType);
            this.pnlTop.Controls.Add(this.cboDrugType);
            this.pnlTop.Controls.Add(this.lblTopDrugType);
            this.pnlTop.Controls.Add(this.cboUnitInventoryType);
            this.pnlTop.Controls.Add(this.lblUnitType);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnDoseLabel);
            this.pnlBottom.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnDoseLabel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnSave, 0);
            // 
            // pnlDetails
            //
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            // 
            // pnlGrids
            // 
            resources.ApplyResources(this.pnlGrids, "pnlGrids");
            // 
            // pnlDetailGrid
            // 
            resources.ApplyResources(this.pnlDetailGrid, "pnlDetailGrid");
            // 
            // grdMaster
            //  
            this.grdMaster.FixedColumnSplitter.Visible = false;
            this.grdMaster.RowSelectorPane.Visible = false;
            resources.ApplyResources(this.grdMaster, "grdMaster");
            // 
            // grdDetail
            //
            this.grdDetail.FixedColumnSplitter.Visible = false;
            this.grdDetail.RowSelectorPane.Visible = false;
            resources.ApplyResources(this.grdDetail, "grdDetail");
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            // 
            // grpMaster
            // 
            resources.ApplyResources(this.grpMaster, "grpMaster");
            // 
            // pnlMasterFooter
            // 
            resources.ApplyResources(this.pnlMasterFooter, "pnlMasterFooter");
            // 
            // lblMasterFooter
            // 
            resources.ApplyResources(this.lblMasterFooter, "lblMasterFooter");
            // 
            // pnlDetailFooter
            // 
            resources.ApplyResources(this.pnlDetailFooter, "pnlDetailFooter");
            // 
            // lblDetailFooter
            // 
            resources.ApplyResources(this.lblDetailFooter, "lblDetailFooter");
            // 
            // grpDetails
            // 
            resources.ApplyResources(this.grpDetails, "grpDetails");
            // 
            // btnDoseLabel
            // 
            this.btnDoseLabel.AssociatedLabel = null;
            this.btnDoseLabel.AssociatedMenuName = null;
            this.btnDoseLabel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Default;
            resources.ApplyResources(this.btnDoseLabel, "btnDoseLabel");
            this.btnDoseLabel.Name = "btnDoseLabel";
            this.btnDoseLabel.Required = false;
            this.btnDoseLabel.Click += new System.EventHandler(this.btnDoseLabel_Click);
            // 
            // cboDoseType
            // 
            this.cboDoseType.AssociatedLabel = null;
            this.cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            resources.ApplyResources(this.cboDoseType, "cboDoseType");
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = false;
            this.cboDoseType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // lblTopDoseType
            // 
            this.lblTopDoseType.AssociatedLabel = null;
            this.lblTopDoseType.IsDataLabel = false;
            resources.ApplyResources(this.lblTopDoseType, "lblTopDoseType");
            this.lblTopDoseType.Name = "lblTopDoseType";
            this.lblTopDoseType.Required = false;
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = null;
            this.cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            resources.ApplyResources(this.cboDrugType, "cboDrugType");
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = false;
            this.cboDrugType.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // lblTopDrugType
            // 
            this.lblTopDrugType.AssociatedLabel = null;
            this.lblTopDrugType.IsDataLabel = false;
            resources.ApplyResources(this.lblTopDrugType, "lblTopDrugType");
            this.lblTopDrugType.Name = "lblTopDrugType";
            this.lblTopDrugType.Required = false;
            // 
            // cboUnitInventoryType
            // 
            this.cboUnitInventoryType.AssociatedLabel = null;
            this.cboUnitInventoryType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboUnitInventoryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboUnitInventoryType, "cboUnitInventoryType");
            this.cboUnitInventoryType.FormattingEnabled = true;
            this.cboUnitInventoryType.IsDirty = false;
            this.cboUnitInventoryType.Name = "cboUnitInventoryType";
            this.cboUnitInventoryType.Required = false;
            // 
            // lblUnitType
            // 
            this.lblUnitType.AssociatedLabel = null;
            this.lblUnitType.IsDataLabel = false;
            resources.ApplyResources(this.lblUnitType, "lblUnitType");
            this.lblUnitType.Name = "lblUnitType";
            this.lblUnitType.Required = false;
            // 
            // cboSiteFilter
            // 
            this.cboSiteFilter.AssociatedLabel = null;
            this.cboSiteFilter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSiteFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSiteFilter.FormattingEnabled = true;
            this.cboSiteFilter.IsDirty = false;
            resources.ApplyResources(this.cboSiteFilter, "cboSiteFilter");
            this.cboSiteFilter.Name = "cboSiteFilter";
            this.cboSiteFilter.Required = false;
            this.cboSiteFilter.SelectedValueChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // lblSite
            // 
            this.lblSite.AssociatedLabel = null;
            resources.ApplyResources(this.lblSite, "lblSite");
            this.lblSite.IsDataLabel = false;
            this.lblSite.Name = "lblSite";
            this.lblSite.Required = false;
            // 
            // InventoryTotals
            // 
            this.Name = "InventoryTotals";
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlGrids.ResumeLayout(false);
            this.pnlDetailGrid.ResumeLayout(false);
            this.pnlMasterGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.grpMaster.ResumeLayout(false);
            this.pnlMasterFooter.ResumeLayout(false);
            this.pnlDetailFooter.ResumeLayout(false);
            this.grpDetails.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Prints or prepares labels for one inventory item. If the configured printer has one row
        /// and one column, it prints directly. Otherwise it opens the Label Preparation dialog, but
        /// only for the NewDose option.
        /// </summary>
        private void PrintLabels(int piNumberofUnits,
                                     double pdblUnitAmount,
                                     int piDoseNumber,
                                     int piPatientId,
                                     string psPatientDisplayId,
                                     int piDrugTypeId,
                                     int piDoseTypeId,
                                     string psDispenseDate,
                                     string psTakeOnDate,
                                     MethEnumerators.LabelOptions peLabelOptions,
                                     int piSiteId, int piUserId,
                                     string psWorkStationdId,
                                     string psProgramArea,
                                     bool pbDeleteAllLabels,
                                     string psRxNumber,
                                     string psDoseIdList,
                                     bool pbIncludeInhouseDose)
        {
            string METHOD_NAME = "PrintLabels";
            // Built with SdiParent and used only on the direct-print path.
            LabelPreparation objLabelPreparation = new LabelPreparation(SdiParent);
            // Seeded with the server name and then replaced by the printer settings retrieved for
            // NewDose.
            LabelPrinter objPrinter = new LabelPrinter(MainSDIForm.Server);

            DoseInfo objDoseInfo = new DoseInfo();

            // Stays false unless the option is Multidose or Repackage. NewDose, which the print
            // button uses, leaves it false.
            bool bMultiDoseBottle = false;


            try
            {
                // Fetched on a thread-pool thread with a blocking Result, like the data queries.
                // Only the Multidose branch uses it.
                objDoseInfo = Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(piPatientId)).Result;

                if (peLabelOptions == MethEnumerators.LabelOptions.Multidose)
                {
                    // For Multidose, the patient's dose info decides whether the bottle is
                    // multi-dose.
                    bMultiDoseBottle = objDoseInfo.bMultiDoseBottle;
                }
                else if (peLabelOptions == MethEnumerators.LabelOptions.Repackage)
                {
                    bMultiDoseBottle = true;
                }

                // The printer settings are always looked up for NewDose, whatever peLabelOptions
                // is.
                objPrinter = objPrinter.Retrieve(MethEnumerators.LabelOptions.NewDose, objPrinter);
                objPrinter.ServerName = MainSDIForm.Server;

                // Rows and Columns both 1 means one label per sheet, which is printed directly
                // without the dialog.
                if (objPrinter.Rows == 1 && objPrinter.Columns == 1)
                {
                    // Direct printing needs a positive amount and the NewDose option, so a zero
                    // amount prints nothing.
                    if (pdblUnitAmount > 0 && peLabelOptions == MethEnumerators.LabelOptions.NewDose)
                    {
                        objPrinter = objPrinter.Retrieve(MethEnumerators.LabelOptions.NewDose, objPrinter);
                        // The user's site comes from the application, not from piSiteId. The
                        // patient display ID is not passed on this path.
                        objLabelPreparation.PrintLabels(objPrinter, 1, peLabelOptions,
                                                        MethEnumerators.LabelSelection.Standard,
                                                        piUserId,
                                                        CommonMethods.GetUserSiteID((App)MainSDIForm.appObject),
                                                        psWorkStationdId,
                                                        psProgramArea,
                                                        psDispenseDate,
                                                        psTakeOnDate,
                                                        false,
                                                        piNumberofUnits,
                                                        pdblUnitAmount,
                                                        piDoseNumber,
                                                        piPatientId,
                                                        piDoseTypeId,
                                                        piDrugTypeId,
                                                        "",
                                                        "",
                                                        bMultiDoseBottle,
                                                        null,
                                                        pbDeleteAllLabels,
                                                        psRxNumber,
                                                        psDoseIdList,
                                                        pbIncludeInhouseDose,
                                                        ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel"),
                                                        true,
                                                        "");
                    }
                }
                else
                {
                    // Other options print nothing on a multi-label printer.
                    if (peLabelOptions == MethEnumerators.LabelOptions.NewDose)
                    {
                        // Passes the same label data to the Label Preparation dialog, including
                        // piSiteId and the patient display ID.
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.LabelPreparation",
                                                  "Label Preparation",
                                                  121,
                                                  false,
                                                  0,
                                                  0,
                                                  piPatientId,
                                                  psPatientDisplayId,
                                                  pdblUnitAmount,
                                                  piNumberofUnits,
                                                  piDrugTypeId,
                                                  piDoseTypeId,
                                                  piUserId,
                                                  piSiteId,
                                                  psProgramArea,
                                                  psWorkStationdId,
                                                  0, false,
                                                  piDoseNumber,
                                                  psRxNumber,
                                                  MainSDIForm);
                    }
                }
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Wrapped and rethrown so the button handler that called this method can show the
                // error.
                throw TortaraExceptionObj;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Prints one NewDose label for the selected detail bottle. The values come from its grid
        /// cells, and a fixed program area is used.
        /// </summary>
        private void btnDoseLabel_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnDoseLabel_Click";
            int iCurrentRow = 0;
            try
            {
                    // The first selected detail row is used. With no row selected, SelectedRows[0]
                    // throws and the catch blocks below show the error.
                    iCurrentRow = this.grdDetail.DataRows.IndexOf((Xceed.Grid.DataRow)this.grdDetail.SelectedRows[0]);

                    // The amount, patient, display ID, drug, dose, site, Rx number and unit bottle
                    // ID are read by gridDetailColumns index. The call fixes one unit and dose
                    // number 1, uses the current date for both the dispense and take-on dates, and
                    // passes true for delete-all. For example, a row whose current amount is "7.5"
                    // prints a 7.5 label when the printer is single-label.
                    PrintLabels(1,
                    Convert.ToDouble(((CellRow)this.grdDetail.DataRows[iCurrentRow]).Cells[(int)gridDetailColumns.colCurrentAmount].Value.ToString()),
                    1,
                    Convert.ToInt32(((CellRow)this.grdDetail.DataRows[iCurrentRow]).Cells[(int)gridDetailColumns.colPatientId].Value.ToString()),
                    ((CellRow)this.grdDetail.DataRows[iCurrentRow]).Cells[(int)gridDetailColumns.colDisplayId].Value.ToString(),
                    Convert.ToInt32(((CellRow)this.grdDetail.DataRows[iCurrentRow]).Cells[(int)gridDetailColumns.colDrugTypeId].Value.ToString()),
                    Convert.ToInt32(((CellRow)this.grdDetail.DataRows[iCurrentRow]).Cells[(int)gridDetailColumns.colDoseTypeId].Value.ToString()),
                    MainSDIForm.CurrentDate.ToString(),
                    MainSDIForm.CurrentDate.ToString(),
                    MethEnumerators.LabelOptions.NewDose,
                    Convert.ToInt32(((CellRow)this.grdDetail.DataRows[iCurrentRow]).Cells[(int)gridDetailColumns.colSiteId].Value.ToString()),
                    ((App)MainSDIForm.appObject).UserID,
                    ((App)MainSDIForm.appObject).MachineName,
                    "INVENTORY_TOTALS_LABEL",
                    true,
                    ((CellRow)this.grdDetail.DataRows[iCurrentRow]).Cells[(int)gridDetailColumns.colRxNumber].Value.ToString(),
                    ((CellRow)this.grdDetail.DataRows[iCurrentRow]).Cells[(int)gridDetailColumns.colUnitBottleId].Value.ToString(),
                    false);
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(TortaraExceptionObj);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }


        #region Overridden Methods
        /// <summary>
        /// This is an override from the base class.
        /// The objective is to display the totals
        /// </summary>
        protected override void grdMaster_DataRowsChanged(object sender, EventArgs e)
        {
            // Rebuilds the master footer from every master row each time the rows change. Cells
            // are read by result column name, not by enum index.
            string METHOD_NAME = "grdDetail_DataRowsChanged";
            try
            {
                string sLabel = "";
                double dAmount = 0.0d;
                int iNumberOfUnits = 0;
                // Sums total_mgs and number_of_units across all master rows. For example, rows of
                // 100 mgs with 10 units and 50 mgs with 5 units give 150 and 15.
                foreach (Xceed.Grid.DataRow drRow in this.grdMaster.DataRows)
                {
                    dAmount += Convert.ToDouble(((CellRow)drRow).Cells["total_mgs"].Value.ToString());
                    iNumberOfUnits += Convert.ToInt32(((CellRow)drRow).Cells["number_of_units"].Value.ToString()); ;
                }

                // With no rows, the footer reads 0 mgs and 0 bottles.
                sLabel = "Total Unit Inventory : " + dAmount.ToString() + " mgs.";
                sLabel += "          Total Number of Unit Bottles: " + iNumberOfUnits.ToString();

                lblMasterFooter.Text = sLabel;
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(TortaraExceptionObj);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }

        /// <summary>
        /// This is an override from the base class.
        /// The objective is to display the totals
        /// </summary>
        protected override void grdDetail_DataRowsChanged(object sender, EventArgs e)
        {
            // Rebuilds the detail footer from the bottles of the selected total each time the
            // detail rows change.
            string METHOD_NAME = "grdDetail_DataRowsChanged";
            try
            {
                string sLabel = "";
                double dTotal = 0.0d;
                double dAmount = 0.0d;

                // dTotal sums current_amount over all rows, while dAmount keeps the last row's
                // value as the bottle size. Since the detail query filters on a single amount,
                // three rows of 10 give a total of 30, a size of 10 and a count of 3.
                foreach (Xceed.Grid.DataRow drRow in this.grdDetail.DataRows)
                {
                    dTotal += Convert.ToDouble(((CellRow)drRow).Cells["current_amount"].Value.ToString());
                    dAmount = Convert.ToDouble(((CellRow)drRow).Cells["current_amount"].Value.ToString());
                }

                sLabel = "Total Unit Inventory Detail of " + dAmount.ToString() + " mgs. Bottles: " + dTotal.ToString() + " mgs.";
                // The bottle count is the detail grid's row count. An empty grid shows sizes of 0
                // and a count of 0.
                sLabel += "          Number of " + dAmount.ToString() + " mgs. Unit Bottles : " + this.grdDetail.DataRows.Count.ToString();

                lblDetailFooter.Text = sLabel;
            }
            catch (TortaraException TortaraExceptionObj)
            {
                TortaraExceptionObj.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(TortaraExceptionObj);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlException)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException));
            }
            catch (Exception exception)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exception));
            }
        }


        #endregion
    }
}

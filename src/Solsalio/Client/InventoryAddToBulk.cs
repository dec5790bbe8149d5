/*
 * Shows the bulk bottle inventory for one site, drug, dose and unit type in a read-only grid. The
 * user can receive new bottles, change a bottle's lot, bottle number, supplier and drug code,
 * delete a bottle or a whole lot, and print barcode labels. Display fills the filter combos with
 * retrieval suppressed and builds columnInfo; RetrieveBottles then loads a dataset from a remote
 * procedure, FilterData applies the row filter, and BindControls binds the grid and detail
 * controls to the table's CurrencyManager. The fields dsInventoryBottle, cm, currentRowView and
 * currentMode are shared by these steps: New or Edit switches currentMode and locks the filters,
 * Save runs ValidateDetails and then AddBulkBottle or UpdateBulkBottle through SaveData, and a
 * successful save or Cancel returns to browsing. When the BulkBottleTracking preference is off,
 * mbSingleBulk folds each receipt into one generated lot and bottle, and writes report results and
 * ids through stored procedure output slots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Xceed.Grid;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Report;

using App = Tortara.Framework.Common.Forms.App;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Add Bottle(s) to Bulk Inventory
    /// It can add bottles to existing bulk bottle (based on drug, dose, unit), or to a new bulk bottle.
    /// </summary>
    public class InventoryAddToBulk : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Holds the detail fields that New and Edit work with. LockControls locks or unlocks the
        /// panel as a whole, and Edit then disables single fields inside it again after unlocking
        /// it.
        /// </summary>
        private NNicePanel pnlDetails;
        private NLabel lblLine;
        private NLabel lblAdditionalBottleInfo;
        /// <summary>
        /// Free text sent with a new receipt to the receive procedure. It is not bound to the
        /// loaded table, so SaveRow and Cancel clear it by hand, and Edit disables it.
        /// </summary>
        private NSimpleTextBox txtAdditionalBottleInformation;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// Amount per bottle. Together with the bottle count it drives CalculateTotalMgs, and
        /// ValidateDetails checks it against the dose type's increment. It is not bound to the
        /// table, so it keeps its text until a save or Cancel clears it.
        /// </summary>
        private NNumericTextBox txtMgsInEachBottle;
        /// <summary>
        /// Bottle count, limited by its designer settings to whole numbers from 1 to 1000.
        /// ValidateDetails requires it only in new mode.
        /// </summary>
        private NNumericTextBox txtNumberOfBottles;
        private NLabel lblTotalMgsAdded;
        private NLabel lblMgsInEachBottle;
        private NLabel lblBottles;
        private NLabel lblTotalmgs;
        private NLabel lblBottleNumber;
        private NLabel lblLotNumber;
        private NStandardCombo cboBulkType;
        private NLabel lblBulkType;
        /// <summary>
        /// Drug filter. Its SelectedValue feeds the retrieve, the dispensing rule lookup, the drug
        /// code list and the default drug code. Its Text is used in single-bulk lot names and in
        /// the messages shown to the user.
        /// </summary>
        private NStandardCombo cboDrugType;
        private NLabel lblTopDrugType;
        private NPanel pnlBottom;
        private NButton btnClose;
        private NButton btnSave;
        private NLabel lblRequired;
        private NPanel pnlTop;
        private NLabel lblStartingNumber;
        /// <summary>
        /// Starting number for generated bottle numbers. It is enabled together with txtPrefix only
        /// while chkAutoGenerate is checked, and its trimmed text goes to the receive procedure.
        /// </summary>
        private NNumericTextBox ntbStartingNumber;
        private NLabel lblPrefix;
        private NSimpleTextBox txtPrefix;
        /// <summary>
        /// Lot number, bound to lot_number of the loaded table. It is the one detail field marked
        /// Required in the designer settings, and its trimmed text is the lot sent when bottles are
        /// added.
        /// </summary>
        private NSimpleTextBox txtLotNumber;
        private NSimpleTextBox txtBottleNumber;
        /// <summary>
        /// When checked, the typed bottle number is ignored and the receive procedure gets an empty
        /// bottle number with the prefix and starting number. When clear, the typed number is sent
        /// and first looked up to find an existing bottle with it.
        /// </summary>
        private NCheckBox chkAutoGenerate;
        private NStandardCombo cboDoseType;
        private NLabel lblTopDoseType;
        private NPanel pnlGrid;
        /// <summary>
        /// Read-only, single-selection grid over the loaded table. Its DataRows are indexed by
        /// cm.Position in several places, and cells are read by gridColumns index, so both the row
        /// order and the column order matter.
        /// </summary>
        private NGrid grdDetails;
        private NButton btnNew;
        private NButton btnEdit;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow2;
        private NLabel lblTotalInventory;
        private NLabel lblTotalBulkInventoryValue;
        private NLabel lblNoofBottlesValue;
        private NLabel lblTotalBottles;
        /// <summary>
        /// Switches FilterData between all rows and rows whose current_amt is above zero.
        /// SetButtonState disables it outside browse mode.
        /// </summary>
        private NCheckBox chkShowAllBottles;
        private NPanel pnlGridBottom;
        private NButton btnDeleteBottle;
        private NButton btnDeleteLot;
        private NButton btnBarcodeLabel;
        private NLabel lblSupplier;
        private NStandardCombo cboSupplier;
        private NButton btnLaunchSuppliers;
        /// <summary>
        /// Drug code combo. It is refilled by LoadDrugCodeCombo on every retrieve and, in new or
        /// edit mode, bound to the current row's drug code id and name.
        /// </summary>
        private NStandardCombo cboDrugCode;
        private NLabel lblDrugCode;
        /// <summary>
        /// Site filter. Its value selects the site for the retrieve, the dispensing rule, the add,
        /// the update, the lot and bottle lookups and both deletes.
        /// </summary>
        private NStandardCombo cboSiteFilter;
        private NLabel lblSite;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Number of gridColumns values; it sizes columnInfo so there is one entry per result
        /// column.
        /// </summary>
        private int gridColumnsCount;
        /// <summary>
        /// Label, visibility and display order per grid column. InitGrid fills it once and
        /// BindControls applies it on every rebind.
        /// </summary>
        private ColumnInfo[] columnInfo;
        protected System.Data.DataRow currentRow;
        /// <summary>
        /// The row under the currency position, refreshed in BindControls and cm_PositionChanged.
        /// SaveData, UpdateBulkBottle and the delete code read the id, change counter, status,
        /// amounts and lot from it.
        /// </summary>
        protected DataRowView currentRowView;
        /// <summary>
        /// CurrencyManager for the current table, taken again from BindingContext in each
        /// BindControls call because every retrieve replaces the table. Its Position, AddNew,
        /// EndCurrentEdit and CancelCurrentEdit drive adds, edits and the grid selection.
        /// </summary>
        protected CurrencyManager cm;
        /// <summary>
        /// Guard read by RetrieveBottles; while true, the filter combos' SelectedIndexChanged
        /// events skip the remote retrieve.
        /// </summary>
        private bool bLoading;
        /// <summary>
        /// Position saved by btnNew_Click before AddNew and restored by Cancel and by a failed add.
        /// UpdateBulkBottle keeps its own local of the same name for its restore.
        /// </summary>
        private int iCurrentPosition;
        /// <summary>
        /// noneMode while browsing, newMode after New, editMode after Edit. It picks the save path
        /// in SaveData, the button set in SetButtonState, the required fields in ValidateDetails
        /// and the list mode in LoadDrugCodeCombo.
        /// </summary>
        private modes currentMode = modes.noneMode;
        /// <summary>
        /// Result of the last ValidateDetails run. True means any of its checks failed, not only an
        /// empty required field: a missing rule, a multi-bottle count or a bad amount also set it.
        /// </summary>
        protected bool requiredFieldIsNull;
        /// <summary>
        /// Class name added to TortaraException call stacks or to new TortaraExceptions in each
        /// catch block of this form.
        /// </summary>
        private string CLASS_NAME = "InventoryAddToBulk"; 
        /// <summary>
        /// Set by Display when the BulkBottleTracking preference is off. It folds multi-bottle adds
        /// into one entry, skips the duplicate lot and bottle checks, and keeps Edit and the
        /// generated lot and bottle fields disabled.
        /// </summary>
        private bool mbSingleBulk;
        /// <summary>
        /// Report definition dataset filled by getReportDefinition.
        /// </summary>
        private DataSet _reportDefinition;
        /// <summary>
        /// Code tables from the application object, used to fill the unit, dose and drug combos.
        /// </summary>
        private CodeTable ctCodeTables;
        /// <summary>
        /// Label option passed to LabelPrinter.Retrieve; Display sets it to bulk barcode labels.
        /// </summary>
        private Solsalio.Common.MethEnumerators.LabelOptions meLabelOptions;
        /// <summary>
        /// Label printer created for the server in Display and replaced by the result of Retrieve
        /// on each PrintLabel call.
        /// </summary>
        private LabelPrinter moLabelPrinter;
        /// <summary>
        /// Dispensing rule last found by ValidateDetails for the selected drug, dose and site; null
        /// when that combination has no rule.
        /// </summary>
        private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense inventoryDispense = new Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense();
        /// <summary>
        /// Loaded bottles; Tables[0] is the binding source for the grid and detail controls. It
        /// starts with no tables, so FilterData skips binding until the first retrieve, and each
        /// retrieve replaces the whole object.
        /// </summary>
        private DataSet dsInventoryBottle = new DataSet();
        /// <summary>
        /// Backing value for ButtonNewEnabled. SetButtonState enables New only when this flag and
        /// the add permission are both true.
        /// </summary>
        private bool _btnNewEnabled = true;
        private bool _btnEditEnabled = true;

        /// <summary>
        /// Only builds the controls. Nothing is loaded until Display runs, since the loaders read
        /// MainSDIForm, which Display sets.
        /// </summary>
        public InventoryAddToBulk()
        {
            InitializeComponent();
        }
    
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components before the base form does its own
            // cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Displays a the current form
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // Loads the screen for the parent form in a fixed order; the arguments are not read.
            // Errors go to the caller wrapped in TortaraException with this class and method on
            // the call stack, so the caller decides how to show them.
            string METHOD_NAME = "Display";

            try
            {

                // The main panel is hidden while combos and the grid load, and the finally block
                // shows it again even if loading fails.
                pnlMain.Visible = false;

                // MainSDIForm has to be set first, because the label printer, code tables,
                // preferences, permissions and remote calls that follow all read it.
                MainSDIForm = (MainForm)SdiParent;
				moLabelPrinter = new LabelPrinter(MainSDIForm.Server);
                meLabelOptions = Solsalio.Common.MethEnumerators.LabelOptions.enuBulkBarcodeLabels;

                // The code tables must be in place before LoadListsAndCombos binds the unit, dose
                // and drug combos from them.
                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
                IsInventoryAware = true;
                // Order matters: combos are filled with retrieval suppressed, InitGrid builds
                // columnInfo, and only then does RetrieveBottles load data, whose FilterData and
                // BindControls apply columnInfo to the grid.
                LoadListsAndCombos();
                InitGrid();
                RetrieveBottles();
                // The details start locked; only New and Edit unlock them.
                CommonMethods.LockControls(pnlDetails, true);

                // Without bulk bottle tracking, the screen works in single-bulk mode with
                // generated lot and bottle names and editing disabled.
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("BulkBottleTracking"))
                {
                    mbSingleBulk = true;
                    // mbSingleBulk is set before this call so the checkbox handler that
                    // SetLotNumber triggers leaves the bottle number disabled. The names use the
                    // drug and dose selected after the combos were filled.
                    SetLotNumber();
                }

                // The barcode label button follows the UseBulkBarcoding preference. AddBulkBottle
                // checks the button's visibility before offering to print labels after a receipt.
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseBulkBarcoding"))
                {
                    btnBarcodeLabel.Visible = false;
                }
                else
                {
                    btnBarcodeLabel.Visible = true;
                }

                // Button access comes from the user's permissions. SetButtonState later also
                // needs ButtonNewEnabled for New and a selected row for Edit and Delete.
                btnNew.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, 87);
                btnEdit.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, 87);
                btnDeleteBottle.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 87);
                btnDeleteLot.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 87);

                // Show is reached only when loading succeeds; an exception skips it, but the
                // finally block still makes the main panel visible.
                base.Show();
            }

            catch (TortaraException netEx)
            {
                // A TortaraException already carries a call stack, so this method is pushed onto
                // it and it is rethrown. SqlException and any other exception are wrapped in a new
                // TortaraException with this class and method.
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Displays the current form
        /// </summary>
        public override void Display(params object[] arguments)
        {
            // Used when the form is opened with object arguments, which are ignored. The main
            // panel is hidden during loading and shown again in finally, as in the string
            // overload.
            string METHOD_NAME = "Display()";

            try
            {
                pnlMain.Visible = false;

                MainSDIForm = (MainForm)SdiParent;                
                moLabelPrinter = new LabelPrinter(MainSDIForm.Server);
                meLabelOptions = Solsalio.Common.MethEnumerators.LabelOptions.enuBulkBarcodeLabels;

                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;
                IsInventoryAware = true;
                LoadListsAndCombos();
                InitGrid();
                RetrieveBottles();
                CommonMethods.LockControls(pnlDetails, true);

                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("BulkBottleTracking"))
                {
                    mbSingleBulk = true;
                    SetLotNumber();
                }

                // This overload shows the barcode button based on the UseBarcodeScanner
                // preference, while the string overload uses UseBulkBarcoding. Button
                // permissions are applied as in the string overload.
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseBarcodeScanner"))
                {
                    btnBarcodeLabel.Visible = false;
                }
                else
                {
                    btnBarcodeLabel.Visible = true;
                }

                btnNew.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, 87);
                btnEdit.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, 87);
                btnDeleteBottle.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 87);
                btnDeleteLot.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 87);

                base.Show();
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }

        private void SetLotNumber()
        {
            // Called from Display and from btnNew_Click in single-bulk mode. Errors are wrapped
            // and rethrown like the other helpers.
            string METHOD_NAME = "SetLotNumber";

            try
            {
                // Lot and bottle names are derived from the selected drug and dose text. For
                // example, drug "X" and dose "Y" give "Lot-X" and "Bottle-Y".
                txtLotNumber.Text = "Lot-" + cboDrugType.Text.ToString();
                txtLotNumber.Enabled = false;                
                txtBottleNumber.Text = "Bottle-" + cboDoseType.Text.ToString();
                txtBottleNumber.Enabled = false;
                // Clearing the checkbox fires chkAutoGenerate_CheckedChanged, which disables the
                // prefix and starting number. With the box clear, AddBulkBottle sends the
                // generated bottle name and looks up any existing bottle with that lot and bottle.
                chkAutoGenerate.Checked = false;
                chkAutoGenerate.Enabled = false;
                // SetButtonState also turns Edit off in single-bulk mode each time it runs.
                btnEdit.Enabled = false;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void LoadListsAndCombos()
        {
            // Fills the site, supplier, unit, dose and drug combos. Display calls it once, before
            // InitGrid and the first retrieve.
            string METHOD_NAME = "LoadListsAndCombos";

            try
            {
                // bLoading stops RetrieveBottles from running while each combo is filled, because
                // filling fires SelectedIndexChanged. Bottles are loaded once afterwards by
                // Display.
                bLoading = true;

                // Load Site List
                CommonMethods.FillSiteCombo(cboSiteFilter, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((App)MainSDIForm.appObject).SiteList, ((App)MainSDIForm.appObject).SiteID);
                // Load Supplier Combo
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "supplier_name", "inv_suppliers_t", cboSupplier, null, false, true);
                // Load the code tables
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboBulkType, 80);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDoseType, 60);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDrugType, 7);
                bLoading = false;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void LoadDrugCodeCombo() {

            // Refills the drug code list for the selected drug and dose. RetrieveBottles, Edit and
            // btnNew_Click call it; in new or edit mode currentMode must be set before the call so
            // the right list mode and binding are used.
            string METHOD_NAME = "LoadDrugCodeCombo";

            try {
                // Rebinding the drug code combo can fire events that reach RetrieveBottles, and
                // the flag stops them from reloading the data mid-bind.
                bLoading = true;

                // Mode 1 is passed while adding or editing, and 0 while browsing, so the procedure
                // can return a different code list for each case.
                int mode = -1;

                if (currentMode == modes.newMode || currentMode == modes.editMode) {
                    mode = 1;
                }
                else {
                    mode = 0;
                }

                // The selected drug and dose values and the mode are passed to
                // third_party_drug_codes_retrieve_for_combo_p, so the list changes whenever either
                // filter changes.
                CommonMethods.FillBoundCombo(cboDrugCode, MainSDIForm.Server, "third_party_drug_codes_retrieve_for_combo_p",
                    "third_party_drug_code", "third_party_drug_code_id", false, true, true,
                    cboDrugType.SelectedValue, cboDoseType.SelectedValue, mode);

                // Binding is repeated only in new or edit mode, so the combo writes its selection
                // into the current row that will be saved.
                if (currentMode == modes.newMode || currentMode == modes.editMode) {
                    cboDrugCode.DataBindings.Clear();
                    cboDrugCode.DataBindings.Add("SelectedValue", dsInventoryBottle.Tables[0], "third_party_drug_code_id");
                    cboDrugCode.DataBindings.Add("Text", dsInventoryBottle.Tables[0], "third_party_drug_code");
                }

                // Reset without restoring an earlier value; RetrieveBottles only calls this method
                // when the flag is already false.
                bLoading = false;
            }
            catch (TortaraException netEx) {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void InitGrid()
        {
            // Runs once in Display before the first retrieve, because BindControls reads
            // columnInfo on every rebind.
            string METHOD_NAME = "InitGrid";

            try
            {
                // columnInfo is indexed by gridColumns. BindControls applies entry i to grid
                // column i, so the enum order must match the column order returned by the retrieve
                // procedure.
                gridColumnsCount = Enum.GetValues(typeof(gridColumns)).Length;

                columnInfo = new ColumnInfo[gridColumnsCount];

                // Site stays hidden; the rows are already limited to the filtered site.
                columnInfo[(int)gridColumns.colSiteId].columnLabel = "Site";
                columnInfo[(int)gridColumns.colSiteId].columnVisible = false;
                columnInfo[(int)gridColumns.colSiteId].columnDisplayIndex = 1;

                columnInfo[(int)gridColumns.colLotNumber].columnLabel = "Lot Number";
                columnInfo[(int)gridColumns.colLotNumber].columnVisible = true;
                columnInfo[(int)gridColumns.colLotNumber].columnDisplayIndex = 2;

                columnInfo[(int)gridColumns.colBottleNumber].columnLabel = "Bottle Number";
                columnInfo[(int)gridColumns.colBottleNumber].columnVisible = true;
                columnInfo[(int)gridColumns.colBottleNumber].columnDisplayIndex = 3;

                columnInfo[(int)gridColumns.colStartingAmount].columnLabel = "Starting Amount";
                columnInfo[(int)gridColumns.colStartingAmount].columnVisible = true;
                columnInfo[(int)gridColumns.colStartingAmount].columnDisplayIndex = 4;

                columnInfo[(int)gridColumns.colCurrentAmount].columnLabel = "Current";
                columnInfo[(int)gridColumns.colCurrentAmount].columnVisible = true;
                columnInfo[(int)gridColumns.colCurrentAmount].columnDisplayIndex = 5;

                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnLabel = "Opened By";
                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnVisible = true;
                columnInfo[(int)gridColumns.colOpenedByDisplayId].columnDisplayIndex = 6;

                columnInfo[(int)gridColumns.colStatusDescription].columnLabel = "Current Status";
                columnInfo[(int)gridColumns.colStatusDescription].columnVisible = true;
                columnInfo[(int)gridColumns.colStatusDescription].columnDisplayIndex = 7;
                // The status column gets a width percent of 100, which is passed with the rest of
                // columnInfo to Grid.ResizeGridColumns.
                columnInfo[(int)gridColumns.colStatusDescription].columnDisplayWidthPercent = 100;

                // The bulk bottle id is shown as the barcode column; btnBarcodeLabel_Click and the
                // lot delete prompt read this cell.
                columnInfo[(int)gridColumns.colBulkBottleId].columnLabel = "Bulk Barcode";
                columnInfo[(int)gridColumns.colBulkBottleId].columnVisible = true;
                columnInfo[(int)gridColumns.colBulkBottleId].columnDisplayIndex = 8;

                columnInfo[(int)gridColumns.colThirdPartyDrugCode].columnLabel = "Drug Code";
                columnInfo[(int)gridColumns.colThirdPartyDrugCode].columnVisible = true;
                columnInfo[(int)gridColumns.colThirdPartyDrugCode].columnDisplayIndex = 9;
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Positions of the result set columns; each value indexes both columnInfo and grid cells.
        /// For example colCurrentAmount is 5, the cell CalculateTotalInventory adds up. Inserting a
        /// value shifts every later index and the column each one reads.
        /// </summary>
        private enum gridColumns
        {
            colSiteId, colBulkBottleId, colLotNumber, colBottleNumber, colStartingAmount, colCurrentAmount,
            colBottleStatusId, colStatusDescription, colInvUnitTypeId, colInvUnitTypeDescription,
            colDrugTypeId, colDrugTypeDesc, colDoseTypeId, colDoseTypeDesc, colEnteredBy, colEnteredByDisplayId,
            colEntryDate, colOpenedBy, colOpenedByDisplayId, colOpenedDate,
            colWorkstationId, colCloseBy, colClosedByDisplayId, colClosedDate, colChangeCounter,
            colSupplierID, colSupplierName, colThirdPartyDrugCodeId, colThirdPartyDrugCode                    
        }

        /// <summary>
        /// noneMode is the browse state and the field's starting value; SaveRow and Cancel return
        /// to it.
        /// </summary>
        private enum modes
        {
            noneMode, newMode, editMode 
        }

        private void BindControls()
        {
            // Called by FilterData after every retrieve and every Show All change, so the grid,
            // detail bindings and currency manager point at the current table.
            string METHOD_NAME = "BindControls";

            try
            {
                // BeginInit and EndInit group the data source and column changes so the grid
                // applies them together.
                grdDetails.BeginInit();

                grdDetails.DataBindings.Clear();
                grdDetails.AllowCellNavigation = false;

                // Set datasource during grid initialization only
                grdDetails.DataSource = dsInventoryBottle.Tables[0];

                // Grid column i gets entry i of columnInfo, which assumes the grid has at least as
                // many columns as gridColumns has values.
                for (int i = 0; i < columnInfo.Length; i++)
                {
                    grdDetails.Columns[i].Visible = columnInfo[i].columnVisible;
                    grdDetails.Columns[i].Title = columnInfo[i].columnLabel;
                    grdDetails.Columns[i].VisibleIndex = columnInfo[i].columnDisplayIndex;
                }

                grdDetails.EndInit();

                // Widths are resized after EndInit, once the grid has its columns.
                Grid.ResizeGridColumns(columnInfo, grdDetails, 7);

                // The currency manager comes from the table. Its Position is used as an index into
                // grdDetails.DataRows, which relies on the grid showing rows in the same order as
                // the view.
                cm = (CurrencyManager)BindingContext[dsInventoryBottle.Tables[0]];
                // BindControls runs after every retrieve and filter change, and the handler is
                // added again each time. Each call can therefore add another handler to the same
                // manager.
                cm.PositionChanged += new EventHandler(cm_PositionChanged);

                // With no rows, nothing is selected and currentRowView keeps the row it held
                // before this call.
                if (grdDetails.DataRows.Count > 0)
                {
                    grdDetails.SelectedRows.Clear();
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);

                    if ((cm.Position >= 0) && (grdDetails.DataRows.Count > 0) && (cm.Position < grdDetails.DataRows.Count))
                    {
                        grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    }
                    if (cm != null && cm.Position >= 0)
                    {
                        currentRowView = (DataRowView)cm.Current;
                    }
                }

                // Lot and bottle boxes are bound to the same table, so they follow the currency
                // position and write into the row that AddNew or Edit is working on.
                txtLotNumber.DataBindings.Clear();
                txtLotNumber.DataBindings.Add("Text", dsInventoryBottle.Tables[0], "lot_number");

                txtBottleNumber.DataBindings.Clear();
                txtBottleNumber.DataBindings.Add("Text", dsInventoryBottle.Tables[0], "bottle_number");

                // Supplier binds both the id and the name, so the row takes both columns from the
                // chosen item.
                cboSupplier.DataBindings.Clear();
                cboSupplier.DataBindings.Add("SelectedValue", dsInventoryBottle.Tables[0], "supplier_id");
                cboSupplier.DataBindings.Add("Text", dsInventoryBottle.Tables[0], "supplier_name");

                // Set here for browsing; LoadDrugCodeCombo clears and rebuilds this binding after
                // each refill in new or edit mode.
                cboDrugCode.DataBindings.Clear();
                cboDrugCode.DataBindings.Add("SelectedValue", dsInventoryBottle.Tables[0], "third_party_drug_code_id");
                cboDrugCode.DataBindings.Add("Text", dsInventoryBottle.Tables[0], "third_party_drug_code");
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void cm_PositionChanged(object sender, EventArgs e)
        {
            // Keeps the grid selection and currentRowView in step with the currency position.
            // Errors are shown to the user here instead of rethrown, since this runs from a
            // binding event.
            string METHOD_NAME = "cm_PositionChanged()";

            try
            {
                // The position can be -1 or beyond the visible rows after a filter or reload. The
                // range check keeps the selection and current row from indexing past the grid.
                if ((cm.Position >= 0) && (grdDetails.DataRows.Count > 0) && (cm.Position < grdDetails.DataRows.Count))
                {
                    grdDetails.SelectedRows.Clear();
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                    currentRowView = (DataRowView)cm.Current;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void RetrieveBottles(Object sender, EventArgs e)
        {
            // Shared SelectedIndexChanged handler of the site, dose, drug and unit combos. It
            // shows errors instead of rethrowing them, so a failed reload leaves the form open.
            string METHOD_NAME = "RetrieveBottles";

            try
            {
                RetrieveBottles();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private bool UpdateBulkBottle(int piSiteId, long plBottleId, string psLotNumber, string psBottleNumber, int plChangeCtr)
        {
            // Edit path of SaveData: checks the new lot and bottle against other bottles, sends
            // the update with the row's change counter, then commits or rolls back the row.
            // Returns false when the user must change something or the server refuses, true on
            // success.
            string METHOD_NAME = "UpdateBulkBottle";
            // Position at entry, restored after a successful update so the grid stays on the
            // edited row.
            int iCurrentPosition = cm.Position;

            try
            {
                // The duplicate lookup uses the edited lot and bottle together with the current
                // drug, dose and unit filters.
                long existingLotBottleId = GetLotBottleId(piSiteId, psLotNumber, psBottleNumber,
                    Convert.ToInt32(cboDrugType.SelectedValue),
                    Convert.ToInt32(cboDoseType.SelectedValue),
                    Convert.ToInt32(cboBulkType.SelectedValue));

                // bulk_bottle_id is read as an int and compared with the long lookup result.
                int currentBottleId = Convert.ToInt32(currentRowView["bulk_bottle_id"]);

                // The lookup finds the bottle that already holds this site, lot, bottle, drug,
                // dose and unit combination. Matching the bottle being edited is allowed, so an
                // edit that keeps its own numbers still saves. Single-bulk mode skips this check
                // because every bottle there shares generated lot and bottle names.
                if (existingLotBottleId > 0 && !mbSingleBulk && currentBottleId != existingLotBottleId)
                {
                    MessageBox.Show("The Lot Number / Bottle Number combination you selected already exists." +
                        " You cannot set this Bottle's Lot Number / Bottle Number to these values." +
                        " \nEither set the bottle number to a new value, or use the 'Transfer' screen to transfer this inventory to an existing bottle.",
                        "Inventory Update Failed", MessageBoxButtons.OK);
                    return false;
                }
                                
                // EndCurrentEdit commits the bound controls into the row before the call, so the
                // grid shows the new values if the update succeeds.
                cm.EndCurrentEdit();
                
                // Supplier and drug code ids come from the combos; either is null when the combo
                // has no selection.
                object new_supplier = cboSupplier.SelectedValue;
                object new_drug_code = cboDrugCode.SelectedValue;

                // Arguments in order: site, lot, bottle, bottle id, change counter, a 0
                // placeholder for the result, supplier and drug code. The call runs on a worker
                // task and the form waits on Result.
                NetSqlParameterCollection outputParameters = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_update_bulk_journal_hdr_p", piSiteId, psLotNumber, psBottleNumber,
                    plBottleId, plChangeCtr, 0, new_supplier, new_drug_code)).Result;

                // The procedure reports its outcome in output slot 5 (the sixth argument); zero or
                // less means the update was refused, for example because the change counter no
                // longer matched. The edit is then rolled back so the grid shows the stored values
                // again.
                if (Convert.ToInt32(outputParameters[5].Value) <= 0)
                {
                    MessageBox.Show("Update of this Bulk Bottle failed. Please try again.", "Update Failed");
                    cm.CancelCurrentEdit();
                    dsInventoryBottle.RejectChanges();
                    return false;
                }
                else {
                    // We've successfully updated the row. Update the change counter in the current dataview row to avoid concurrency errors.
                    currentRowView["change_ctr"] = Convert.ToInt32(outputParameters[4].Value);
                }

                // AcceptChanges makes the edited values the dataset's baseline, so a later
                // RejectChanges cannot undo them.
                dsInventoryBottle.AcceptChanges();
                cm.Position = iCurrentPosition;

                return true;
            }

            catch (TortaraException netEx)
            {
                // Any exception undoes the pending edit and all unaccepted dataset changes before
                // the error goes up, so the grid shows the stored values.
                cm.CancelCurrentEdit();
                dsInventoryBottle.RejectChanges();
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                cm.CancelCurrentEdit();
                dsInventoryBottle.RejectChanges();
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                cm.CancelCurrentEdit();
                dsInventoryBottle.RejectChanges();
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Retrieves the bulk bottles for the selected drug type, dose type, unit type and site
        /// </summary>
        private void RetrieveBottles()
        {
            // Called from Display, the filter combo handler, RefreshScreen, a successful add and
            // both deletes.
            string METHOD_NAME = "RetrieveBottles";

            try
            {
                if (!bLoading)
                {
                    // Each parameter is an int input built from a combo's SelectedValue: drug,
                    // dose, unit and site.
                    ArrayList arrayParameters = new ArrayList();
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDrugType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDoseType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@unit_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboBulkType.SelectedValue));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@site_id", SqlDbType.Int, 4, ParameterDirection.Input, cboSiteFilter.SelectedValue));

                    // The whole dataset is replaced, so every binding to the old table must be
                    // rebuilt. FilterData does this by calling BindControls.
                    dsInventoryBottle = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_bulk_bottle_inventory_retrieve_p", false, arrayParameters)).Result;

                    // The drug code list is reloaded first, so in new or edit mode its binding
                    // moves to the new table before FilterData rebinds everything else. After a
                    // successful add this runs while currentMode is still newMode.
                    LoadDrugCodeCombo();
                    FilterData();
                }

                // When the filter leaves no rows visible, the detail fields are cleared so values
                // from the previous selection are not left on screen.
                if (grdDetails.DataRows.Count <= 0)
                {
                    ClearBulkDetail();
                }
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public override void RefreshScreen()
        {
            // Nothing happens unless NeedsInventoryRefresh is true. The flag is cleared only when
            // the reload finishes without an exception, so the next call tries again after a
            // failure.
            string METHOD_NAME = "RefreshScreen";

            try
            {
                // NeedsInventoryRefresh is set from outside this form. The site list is refilled
                // first because RetrieveBottles reads the site filter.
                if (NeedsInventoryRefresh)
                {
                    CommonMethods.FillSiteCombo(cboSiteFilter, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID, ((App)MainSDIForm.appObject).SiteList, ((App)MainSDIForm.appObject).SiteID);
                    RetrieveBottles();
                    NeedsInventoryRefresh = false;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Builds the layout: creates the controls, applies positions and text from resources, and
        /// wires events. The four filter combos call RetrieveBottles on SelectedIndexChanged, the
        /// count and amount boxes call CalculateTotalMgs on TextChanged, and the buttons and
        /// checkboxes call their handlers. The grid is read-only with single selection; the amount
        /// accepts real numbers from 0 with two decimals.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryAddToBulk));
            this.pnlDetails = new Tortara.Framework.Controls.NNicePanel();
            this.cboDrugCode = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugCode = new Tortara.Framework.Controls.NLabel();
            this.btnLaunchSuppliers = new Tortara.Framework.Controls.NButton();
            this.cboSupplier = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSupplier = new Tortara.Framework.Controls.NLabel();
            this.ntbStartingNumber = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblStartingNumber = new Tortara.Framework.Controls.NLabel();
            this.txtPrefix = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblPrefix = new Tortara.Framework.Controls.NLabel();
            this.txtAdditionalBottleInformation = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAdditionalBottleInfo = new Tortara.Framework.Controls.NLabel();
            this.chkAutoGenerate = new Tortara.Framework.Controls.NCheckBox();
            this.txtBottleNumber = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblBottleNumber = new Tortara.Framework.Controls.NLabel();
            this.txtLotNumber = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblLotNumber = new Tortara.Framework.Controls.NLabel();
            this.lblTotalmgs = new Tortara.Framework.Controls.NLabel();
            this.txtMgsInEachBottle = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblMgsInEachBottle = new Tortara.Framework.Controls.NLabel();
            this.txtNumberOfBottles = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblBottles = new Tortara.Framework.Controls.NLabel();
            this.lblTotalMgsAdded = new Tortara.Framework.Controls.NLabel();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.cboSiteFilter = new Tortara.Framework.Controls.NStandardCombo();
            this.lblSite = new Tortara.Framework.Controls.NLabel();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDoseType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTopDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboBulkType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBulkType = new Tortara.Framework.Controls.NLabel();
            this.pnlGrid = new Tortara.Framework.Controls.NPanel();
            this.grdDetails = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate2 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.pnlGridBottom = new Tortara.Framework.Controls.NPanel();
            this.btnBarcodeLabel = new Tortara.Framework.Controls.NButton();
            this.btnDeleteLot = new Tortara.Framework.Controls.NButton();
            this.btnDeleteBottle = new Tortara.Framework.Controls.NButton();
            this.chkShowAllBottles = new Tortara.Framework.Controls.NCheckBox();
            this.lblNoofBottlesValue = new Tortara.Framework.Controls.NLabel();
            this.lblTotalBottles = new Tortara.Framework.Controls.NLabel();
            this.lblTotalBulkInventoryValue = new Tortara.Framework.Controls.NLabel();
            this.lblTotalInventory = new Tortara.Framework.Controls.NLabel();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.btnNew = new Tortara.Framework.Controls.NButton();
            this.lblLine = new Tortara.Framework.Controls.NLabel();
            this.pnlMain.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.pnlGridBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrid);
            this.pnlMain.Controls.Add(this.pnlDetails);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.pnlTop);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Original;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.cboDrugCode);
            this.pnlDetails.Controls.Add(this.lblDrugCode);
            this.pnlDetails.Controls.Add(this.btnLaunchSuppliers);
            this.pnlDetails.Controls.Add(this.cboSupplier);
            this.pnlDetails.Controls.Add(this.lblSupplier);
            this.pnlDetails.Controls.Add(this.ntbStartingNumber);
            this.pnlDetails.Controls.Add(this.lblStartingNumber);
            this.pnlDetails.Controls.Add(this.txtPrefix);
            this.pnlDetails.Controls.Add(this.lblPrefix);
            this.pnlDetails.Controls.Add(this.txtAdditionalBottleInformation);
            this.pnlDetails.Controls.Add(this.lblAdditionalBottleInfo);
            this.pnlDetails.Controls.Add(this.chkAutoGenerate);
            this.pnlDetails.Controls.Add(this.txtBottleNumber);
            this.pnlDetails.Controls.Add(this.txtLotNumber);
            this.pnlDetails.Controls.Add(this.lblBottleNumber);
            this.pnlDetails.Controls.Add(this.lblLotNumber);
            this.pnlDetails.Controls.Add(this.lblTotalmgs);
            this.pnlDetails.Controls.Add(this.txtMgsInEachBottle);
            this.pnlDetails.Controls.Add(this.txtNumberOfBottles);
            this.pnlDetails.Controls.Add(this.lblTotalMgsAdded);
            this.pnlDetails.Controls.Add(this.lblMgsInEachBottle);
            this.pnlDetails.Controls.Add(this.lblBottles);
            resources.ApplyResources(this.pnlDetails, "pnlDetails");
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = PureComponents.NicePanel.ImageClipArt.Windows;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.ThreeDBumpIn;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.Diagonal;
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.Vertical;
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Large;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.WidthFactor = 1D;
            // 
            // cboDrugCode
            // 
            this.cboDrugCode.AssociatedLabel = this.lblDrugCode;
            this.cboDrugCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugCode.FormattingEnabled = true;
            this.cboDrugCode.IsDirty = false;
            resources.ApplyResources(this.cboDrugCode, "cboDrugCode");
            this.cboDrugCode.Name = "cboDrugCode";
            this.cboDrugCode.Required = false;
            // 
            // lblDrugCode
            // 
            this.lblDrugCode.AssociatedLabel = null;
            resources.ApplyResources(this.lblDrugCode, "lblDrugCode");
            this.lblDrugCode.IsDataLabel = false;
            this.lblDrugCode.Name = "lblDrugCode";
            this.lblDrugCode.Required = false;
            // 
            // btnLaunchSuppliers
            // 
            this.btnLaunchSuppliers.AssociatedLabel = null;
            this.btnLaunchSuppliers.AssociatedMenuName = null;
            this.btnLaunchSuppliers.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NoFunction;
            resources.ApplyResources(this.btnLaunchSuppliers, "btnLaunchSuppliers");
            this.btnLaunchSuppliers.Name = "btnLaunchSuppliers";
            this.btnLaunchSuppliers.Required = false;
            this.btnLaunchSuppliers.UseVisualStyleBackColor = true;
            this.btnLaunchSuppliers.Click += new System.EventHandler(this.btnLaunchSuppliers_Click);
            // 
            // cboSupplier
            // 
            this.cboSupplier.AssociatedLabel = this.lblSupplier;
            this.cboSupplier.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSupplier.FormattingEnabled = true;
            this.cboSupplier.IsDirty = false;
            resources.ApplyResources(this.cboSupplier, "cboSupplier");
            this.cboSupplier.Name = "cboSupplier";
            this.cboSupplier.Required = false;
            // 
            // lblSupplier
            // 
            this.lblSupplier.AssociatedLabel = null;
            resources.ApplyResources(this.lblSupplier, "lblSupplier");
            this.lblSupplier.IsDataLabel = false;
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Required = false;
            // 
            // ntbStartingNumber
            // 
            this.ntbStartingNumber.AllowNegative = false;
            resources.ApplyResources(this.ntbStartingNumber, "ntbStartingNumber");
            this.ntbStartingNumber.AssociatedLabel = null;
            this.ntbStartingNumber.ForceDecimals = false;
            this.ntbStartingNumber.HiddenText = "";
            this.ntbStartingNumber.IsDirty = false;
            this.ntbStartingNumber.MaxValue = 2147483647D;
            this.ntbStartingNumber.MinValue = 0D;
            this.ntbStartingNumber.Name = "ntbStartingNumber";
            this.ntbStartingNumber.NumberOfDecimalDigits = 2;
            this.ntbStartingNumber.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.WholeNumber;
            this.ntbStartingNumber.Required = false;
            this.ntbStartingNumber.ShowCutCopyPasteContextMenu = false;
            this.ntbStartingNumber.UnderlineYOffset = 0;
            // 
            // lblStartingNumber
            // 
            this.lblStartingNumber.AssociatedLabel = null;
            resources.ApplyResources(this.lblStartingNumber, "lblStartingNumber");
            this.lblStartingNumber.IsDataLabel = false;
            this.lblStartingNumber.Name = "lblStartingNumber";
            this.lblStartingNumber.Required = false;
            // 
            // txtPrefix
            // 
            resources.ApplyResources(this.txtPrefix, "txtPrefix");
            this.txtPrefix.AssociatedLabel = this.lblPrefix;
            this.txtPrefix.HiddenText = "";
            this.txtPrefix.IsDirty = false;
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Required = false;
            this.txtPrefix.ShowCutCopyPasteContextMenu = false;
            this.txtPrefix.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Name;
            this.txtPrefix.UnderlineYOffset = 0;
            // 
            // lblPrefix
            // 
            this.lblPrefix.AssociatedLabel = null;
            resources.ApplyResources(this.lblPrefix, "lblPrefix");
            this.lblPrefix.IsDataLabel = false;
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Required = false;
            // 
            // txtAdditionalBottleInformation
            // 
            resources.ApplyResources(this.txtAdditionalBottleInformation, "txtAdditionalBottleInformation");
            this.txtAdditionalBottleInformation.AssociatedLabel = null;
            this.txtAdditionalBottleInformation.HiddenText = "";
            this.txtAdditionalBottleInformation.IsDirty = false;
            this.txtAdditionalBottleInformation.Name = "txtAdditionalBottleInformation";
            this.txtAdditionalBottleInformation.Required = false;
            this.txtAdditionalBottleInformation.ShowCutCopyPasteContextMenu = false;
            this.txtAdditionalBottleInformation.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Name;
            this.txtAdditionalBottleInformation.UnderlineYOffset = 0;
            // 
            // lblAdditionalBottleInfo
            // 
            resources.ApplyResources(this.lblAdditionalBottleInfo, "lblAdditionalBottleInfo");
            this.lblAdditionalBottleInfo.AssociatedLabel = null;
            this.lblAdditionalBottleInfo.IsDataLabel = false;
            this.lblAdditionalBottleInfo.Name = "lblAdditionalBottleInfo";
            this.lblAdditionalBottleInfo.Required = false;
            // 
            // chkAutoGenerate
            // 
            resources.ApplyResources(this.chkAutoGenerate, "chkAutoGenerate");
            this.chkAutoGenerate.AssociatedLabel = null;
            this.chkAutoGenerate.IsDirty = false;
            this.chkAutoGenerate.Name = "chkAutoGenerate";
            this.chkAutoGenerate.Required = false;
            this.chkAutoGenerate.CheckedChanged += new System.EventHandler(this.chkAutoGenerate_CheckedChanged);
            // 
            // txtBottleNumber
            // 
            resources.ApplyResources(this.txtBottleNumber, "txtBottleNumber");
            this.txtBottleNumber.AssociatedLabel = this.lblBottleNumber;
            this.txtBottleNumber.HiddenText = "";
            this.txtBottleNumber.IsDirty = false;
            this.txtBottleNumber.Name = "txtBottleNumber";
            this.txtBottleNumber.Required = false;
            this.txtBottleNumber.ShowCutCopyPasteContextMenu = false;
            this.txtBottleNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Name;
            this.txtBottleNumber.UnderlineYOffset = 0;
            // 
            // lblBottleNumber
            // 
            resources.ApplyResources(this.lblBottleNumber, "lblBottleNumber");
            this.lblBottleNumber.AssociatedLabel = null;
            this.lblBottleNumber.IsDataLabel = false;
            this.lblBottleNumber.Name = "lblBottleNumber";
            this.lblBottleNumber.Required = false;
            // 
            // txtLotNumber
            // 
            resources.ApplyResources(this.txtLotNumber, "txtLotNumber");
            this.txtLotNumber.AssociatedLabel = this.lblLotNumber;
            this.txtLotNumber.HiddenText = "";
            this.txtLotNumber.IsDirty = false;
            this.txtLotNumber.Name = "txtLotNumber";
            this.txtLotNumber.Required = true;
            this.txtLotNumber.ShowCutCopyPasteContextMenu = false;
            this.txtLotNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Name;
            this.txtLotNumber.UnderlineYOffset = 0;
            // 
            // lblLotNumber
            // 
            resources.ApplyResources(this.lblLotNumber, "lblLotNumber");
            this.lblLotNumber.AssociatedLabel = null;
            this.lblLotNumber.IsDataLabel = false;
            this.lblLotNumber.Name = "lblLotNumber";
            this.lblLotNumber.Required = false;
            // 
            // lblTotalmgs
            // 
            resources.ApplyResources(this.lblTotalmgs, "lblTotalmgs");
            this.lblTotalmgs.AssociatedLabel = null;
            this.lblTotalmgs.IsDataLabel = false;
            this.lblTotalmgs.Name = "lblTotalmgs";
            this.lblTotalmgs.Required = false;
            // 
            // txtMgsInEachBottle
            // 
            this.txtMgsInEachBottle.AllowNegative = false;
            resources.ApplyResources(this.txtMgsInEachBottle, "txtMgsInEachBottle");
            this.txtMgsInEachBottle.AssociatedLabel = this.lblMgsInEachBottle;
            this.txtMgsInEachBottle.ForceDecimals = false;
            this.txtMgsInEachBottle.HiddenText = "";
            this.txtMgsInEachBottle.IsDirty = false;
            this.txtMgsInEachBottle.MaxValue = 2147483647D;
            this.txtMgsInEachBottle.MinValue = 0D;
            this.txtMgsInEachBottle.Name = "txtMgsInEachBottle";
            this.txtMgsInEachBottle.NumberOfDecimalDigits = 2;
            this.txtMgsInEachBottle.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.RealNumber;
            this.txtMgsInEachBottle.Required = false;
            this.txtMgsInEachBottle.ShowCutCopyPasteContextMenu = false;
            this.txtMgsInEachBottle.UnderlineYOffset = 0;
            this.txtMgsInEachBottle.TextChanged += new System.EventHandler(this.CalculateTotalMgs);
            // 
            // lblMgsInEachBottle
            // 
            resources.ApplyResources(this.lblMgsInEachBottle, "lblMgsInEachBottle");
            this.lblMgsInEachBottle.AssociatedLabel = null;
            this.lblMgsInEachBottle.IsDataLabel = false;
            this.lblMgsInEachBottle.Name = "lblMgsInEachBottle";
            this.lblMgsInEachBottle.Required = false;
            // 
            // txtNumberOfBottles
            // 
            this.txtNumberOfBottles.AllowNegative = false;
            resources.ApplyResources(this.txtNumberOfBottles, "txtNumberOfBottles");
            this.txtNumberOfBottles.AssociatedLabel = this.lblBottles;
            this.txtNumberOfBottles.ForceDecimals = false;
            this.txtNumberOfBottles.HiddenText = "";
            this.txtNumberOfBottles.IsDirty = false;
            this.txtNumberOfBottles.MaxValue = 1000D;
            this.txtNumberOfBottles.MinValue = 1D;
            this.txtNumberOfBottles.Name = "txtNumberOfBottles";
            this.txtNumberOfBottles.NumberOfDecimalDigits = 2;
            this.txtNumberOfBottles.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.WholeNumber;
            this.txtNumberOfBottles.Required = false;
            this.txtNumberOfBottles.ShowCutCopyPasteContextMenu = false;
            this.txtNumberOfBottles.UnderlineYOffset = 0;
            this.txtNumberOfBottles.TextChanged += new System.EventHandler(this.CalculateTotalMgs);
            // 
            // lblBottles
            // 
            resources.ApplyResources(this.lblBottles, "lblBottles");
            this.lblBottles.AssociatedLabel = null;
            this.lblBottles.IsDataLabel = false;
            this.lblBottles.Name = "lblBottles";
            this.lblBottles.Required = false;
            // 
            // lblTotalMgsAdded
            // 
            resources.ApplyResources(this.lblTotalMgsAdded, "lblTotalMgsAdded");
            this.lblTotalMgsAdded.AssociatedLabel = null;
            this.lblTotalMgsAdded.IsDataLabel = false;
            this.lblTotalMgsAdded.Name = "lblTotalMgsAdded";
            this.lblTotalMgsAdded.Required = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            resources.ApplyResources(this.lblRequired, "lblRequired");
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.cboSiteFilter);
            this.pnlTop.Controls.Add(this.lblSite);
            this.pnlTop.Controls.Add(this.cboDoseType);
            this.pnlTop.Controls.Add(this.lblTopDoseType);
            this.pnlTop.Controls.Add(this.cboDrugType);
            this.pnlTop.Controls.Add(this.lblTopDrugType);
            this.pnlTop.Controls.Add(this.cboBulkType);
            this.pnlTop.Controls.Add(this.lblBulkType);
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.WidthFactor = 1D;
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
            this.cboSiteFilter.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // lblSite
            // 
            this.lblSite.AssociatedLabel = null;
            resources.ApplyResources(this.lblSite, "lblSite");
            this.lblSite.IsDataLabel = false;
            this.lblSite.Name = "lblSite";
            this.lblSite.Required = false;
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
            this.cboDoseType.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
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
            this.cboDrugType.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // lblTopDrugType
            // 
            this.lblTopDrugType.AssociatedLabel = null;
            this.lblTopDrugType.IsDataLabel = false;
            resources.ApplyResources(this.lblTopDrugType, "lblTopDrugType");
            this.lblTopDrugType.Name = "lblTopDrugType";
            this.lblTopDrugType.Required = false;
            // 
            // cboBulkType
            // 
            this.cboBulkType.AssociatedLabel = null;
            this.cboBulkType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBulkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboBulkType, "cboBulkType");
            this.cboBulkType.FormattingEnabled = true;
            this.cboBulkType.IsDirty = false;
            this.cboBulkType.Name = "cboBulkType";
            this.cboBulkType.Required = false;
            this.cboBulkType.SelectedIndexChanged += new System.EventHandler(this.RetrieveBottles);
            // 
            // lblBulkType
            // 
            this.lblBulkType.AssociatedLabel = null;
            this.lblBulkType.IsDataLabel = false;
            resources.ApplyResources(this.lblBulkType, "lblBulkType");
            this.lblBulkType.Name = "lblBulkType";
            this.lblBulkType.Required = false;
            // 
            // pnlGrid
            // 
            this.pnlGrid.AssociatedLabel = null;
            this.pnlGrid.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrid.CanGrowHorizontally = false;
            this.pnlGrid.CanGrowVertically = false;
            this.pnlGrid.Controls.Add(this.grdDetails);
            this.pnlGrid.Controls.Add(this.pnlGridBottom);
            resources.ApplyResources(this.pnlGrid, "pnlGrid");
            this.pnlGrid.FixedHeight = 0D;
            this.pnlGrid.FixedWidth = 0D;
            this.pnlGrid.HeightFactor = 1D;
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Required = false;
            this.pnlGrid.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate2;
            resources.ApplyResources(this.grdDetails, "grdDetails");
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.FixedHeaderRows.Add(this.groupByRow1);
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow2);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.UIStyle = Xceed.UI.UIStyle.Standard;
            // 
            // pnlGridBottom
            // 
            this.pnlGridBottom.AssociatedLabel = null;
            this.pnlGridBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlGridBottom.CanGrowHorizontally = false;
            this.pnlGridBottom.CanGrowVertically = false;
            this.pnlGridBottom.Controls.Add(this.btnBarcodeLabel);
            this.pnlGridBottom.Controls.Add(this.btnDeleteLot);
            this.pnlGridBottom.Controls.Add(this.btnDeleteBottle);
            this.pnlGridBottom.Controls.Add(this.chkShowAllBottles);
            this.pnlGridBottom.Controls.Add(this.lblNoofBottlesValue);
            this.pnlGridBottom.Controls.Add(this.lblTotalBottles);
            this.pnlGridBottom.Controls.Add(this.lblTotalBulkInventoryValue);
            this.pnlGridBottom.Controls.Add(this.lblTotalInventory);
            this.pnlGridBottom.Controls.Add(this.btnEdit);
            this.pnlGridBottom.Controls.Add(this.btnNew);
            this.pnlGridBottom.Controls.Add(this.lblLine);
            resources.ApplyResources(this.pnlGridBottom, "pnlGridBottom");
            this.pnlGridBottom.FixedHeight = 0D;
            this.pnlGridBottom.FixedWidth = 0D;
            this.pnlGridBottom.HeightFactor = 1D;
            this.pnlGridBottom.Name = "pnlGridBottom";
            this.pnlGridBottom.Required = false;
            this.pnlGridBottom.WidthFactor = 1D;
            // 
            // btnBarcodeLabel
            // 
            resources.ApplyResources(this.btnBarcodeLabel, "btnBarcodeLabel");
            this.btnBarcodeLabel.AssociatedLabel = null;
            this.btnBarcodeLabel.AssociatedMenuName = null;
            this.btnBarcodeLabel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NoFunction;
            this.btnBarcodeLabel.Name = "btnBarcodeLabel";
            this.btnBarcodeLabel.Required = false;
            this.btnBarcodeLabel.Click += new System.EventHandler(this.btnBarcodeLabel_Click);
            // 
            // btnDeleteLot
            // 
            resources.ApplyResources(this.btnDeleteLot, "btnDeleteLot");
            this.btnDeleteLot.AssociatedLabel = null;
            this.btnDeleteLot.AssociatedMenuName = null;
            this.btnDeleteLot.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDeleteLot.Name = "btnDeleteLot";
            this.btnDeleteLot.Required = false;
            this.btnDeleteLot.Click += new System.EventHandler(this.btnDeleteLot_Click);
            // 
            // btnDeleteBottle
            // 
            resources.ApplyResources(this.btnDeleteBottle, "btnDeleteBottle");
            this.btnDeleteBottle.AssociatedLabel = null;
            this.btnDeleteBottle.AssociatedMenuName = null;
            this.btnDeleteBottle.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Delete;
            this.btnDeleteBottle.Name = "btnDeleteBottle";
            this.btnDeleteBottle.Required = false;
            this.btnDeleteBottle.Click += new System.EventHandler(this.btnDeleteBottle_Click);
            // 
            // chkShowAllBottles
            // 
            this.chkShowAllBottles.AssociatedLabel = null;
            resources.ApplyResources(this.chkShowAllBottles, "chkShowAllBottles");
            this.chkShowAllBottles.IsDirty = false;
            this.chkShowAllBottles.Name = "chkShowAllBottles";
            this.chkShowAllBottles.Required = false;
            this.chkShowAllBottles.CheckedChanged += new System.EventHandler(this.chkShowAllBottles_CheckedChanged);
            // 
            // lblNoofBottlesValue
            // 
            this.lblNoofBottlesValue.AssociatedLabel = null;
            resources.ApplyResources(this.lblNoofBottlesValue, "lblNoofBottlesValue");
            this.lblNoofBottlesValue.IsDataLabel = false;
            this.lblNoofBottlesValue.Name = "lblNoofBottlesValue";
            this.lblNoofBottlesValue.Required = false;
            // 
            // lblTotalBottles
            // 
            this.lblTotalBottles.AssociatedLabel = null;
            resources.ApplyResources(this.lblTotalBottles, "lblTotalBottles");
            this.lblTotalBottles.IsDataLabel = false;
            this.lblTotalBottles.Name = "lblTotalBottles";
            this.lblTotalBottles.Required = false;
            // 
            // lblTotalBulkInventoryValue
            // 
            this.lblTotalBulkInventoryValue.AssociatedLabel = null;
            resources.ApplyResources(this.lblTotalBulkInventoryValue, "lblTotalBulkInventoryValue");
            this.lblTotalBulkInventoryValue.IsDataLabel = false;
            this.lblTotalBulkInventoryValue.Name = "lblTotalBulkInventoryValue";
            this.lblTotalBulkInventoryValue.Required = false;
            // 
            // lblTotalInventory
            // 
            this.lblTotalInventory.AssociatedLabel = null;
            resources.ApplyResources(this.lblTotalInventory, "lblTotalInventory");
            this.lblTotalInventory.IsDataLabel = false;
            this.lblTotalInventory.Name = "lblTotalInventory";
            this.lblTotalInventory.Required = false;
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Edit;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            resources.ApplyResources(this.btnNew, "btnNew");
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.New;
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lblLine
            // 
            this.lblLine.AssociatedLabel = null;
            this.lblLine.BackColor = System.Drawing.Color.DimGray;
            this.lblLine.IsDataLabel = false;
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.Name = "lblLine";
            this.lblLine.Required = false;
            // 
            // InventoryAddToBulk
            // 
            this.Name = "InventoryAddToBulk";
            this.pnlMain.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.pnlGridBottom.ResumeLayout(false);
            this.pnlGridBottom.PerformLayout();
            this.ResumeLayout(false);

        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Acts as Close while browsing and as Cancel in new or edit mode; SetButtonState sets
            // the caption to match.
            string METHOD_NAME = "btnClose_Click";

            try
            {                
                if (currentMode == modes.noneMode)
                {
                    // Closing passes the form's Tag text to Close.
                    Close(this.Tag.ToString());
                }
                else
                {
                    // Cancelling discards the pending new or edited row, restores the earlier
                    // position and unlocks the filters. The unit type combo stays disabled.
                    cm.CancelCurrentEdit();
                    // CancelCurrentEdit removes a row added by AddNew, and the saved position then
                    // reselects the row that was current before New.
                    cm.Position = iCurrentPosition;
                    // The unbound amount and count boxes are cleared here, because cancelling the
                    // row does not touch them.
                    txtMgsInEachBottle.Text = txtNumberOfBottles.Text = "";
                    CommonMethods.LockControls(pnlDetails, true);
                    CommonMethods.LockControls(pnlTop, false);
                    cboBulkType.Enabled = false;
                    grdDetails.Enabled = true;
                    currentMode = modes.noneMode;
                    // The mode is reset before SetButtonState so the browse rules apply to the
                    // buttons.
                    SetButtonState();
                    // Labels marked red by a failed validation go back to their normal colour.
                    CommonMethods.RestoreLabels(pnlDetails, System.Drawing.Color.Empty);
                    txtPrefix.Text = "";
                    ntbStartingNumber.Text = "";
                    txtAdditionalBottleInformation.Text = "";
                    lblRequired.Visible = false;
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        private void chkAutoGenerate_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on user clicks and also when code sets the checkbox, from ClearBulkDetail and
            // SetLotNumber. Prefix and starting number are usable only while generation is on.
            string METHOD_NAME = "chkAutoGenerate_CheckedChanged";
            
            try
            {
                
                    ntbStartingNumber.Enabled = chkAutoGenerate.Checked;
                    txtPrefix.Enabled = chkAutoGenerate.Checked;

                                               
                    // In single-bulk mode the bottle number stays disabled whatever the checkbox
                    // says, because SetLotNumber fills it in.
                    if (!mbSingleBulk)
                     {   
                     txtBottleNumber.Enabled = !chkAutoGenerate.Checked;
                     }
                                   
                                
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            
        }

        private void CalculateTotalInventory()
        {
            // Recomputes the bottle count and total amount labels from the rows the grid shows.
            // FilterData calls it after each rebind.
            string METHOD_NAME = "CalculateTotalInventory";

            try
            {
                double dCurTotal = 0;

                foreach (Xceed.Grid.DataRow dr in grdDetails.DataRows)
                {
                    // The total covers only visible rows, so with the default filter it adds up
                    // the bottles that still hold inventory.
                    dCurTotal += Convert.ToDouble(dr.Cells[(int)gridColumns.colCurrentAmount].Value);
                }

                // For example, rows holding 1000 and 234.5678 mgs show 2 bottles and "1,234.568
                // mgs.", as the format groups thousands and keeps at most three decimals.
                lblNoofBottlesValue.Text = grdDetails.DataRows.Count.ToString();
                lblTotalBulkInventoryValue.Text = string.Format("{0:#,0.###} mgs.", dCurTotal);
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void CalculateTotalMgs(Object sender, EventArgs e)
        {
            // TextChanged handler of the count and amount boxes; it only updates lblTotalmgs as
            // the user types and touches no data.
            string METHOD_NAME = "CalculateTotalMgs";

            try
            {
                double dTotalMg = 0;
                int iNumberOfBottles = 0;
                double dMgInEachBottle = 0;

                if (txtNumberOfBottles.Text.Length > 0)
                {
                    iNumberOfBottles = Convert.ToInt32(txtNumberOfBottles.Text);
                }

                if (txtMgsInEachBottle.Text.Length > 0)
                {
                    dMgInEachBottle = Convert.ToDouble(txtMgsInEachBottle.Text);
                }

                // Empty boxes count as zero. For example, 4 bottles of 250.5 mgs show "1,002
                // mgs.".
                dTotalMg = iNumberOfBottles * dMgInEachBottle;

                lblTotalmgs.Text = string.Format("{0:#,0.###} mgs.", dTotalMg);
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);

                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Edit button handler. It switches to edit mode and moves focus to the count box.
            string METHOD_NAME = "btnEdit_Click";

            try
            {
                // Edit needs at least one visible row to act on.
                if (grdDetails.DataRows.Count == 0)
                {
                    return;
                }

                // Errors from Edit are shown here instead of rethrown.
                Edit();
                txtNumberOfBottles.Focus();
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void Edit()
        {
            // Switches the form to edit mode for the current row. Unlike New it does not call
            // AddNew or save iCurrentPosition.
            string METHOD_NAME = "Edit";

            try
            {
                // Set the mode
                currentMode = modes.editMode;

                // currentMode is set first so LoadDrugCodeCombo asks for the edit list and binds
                // the combo to the current row.
                LoadDrugCodeCombo();

                // The panel is unlocked as a whole first; the lines below then switch off the
                // fields that cannot change.
                CommonMethods.LockControls(pnlDetails, false);
                // With the grid disabled, the user cannot move to another row while the bound
                // fields hold unsaved changes.
                grdDetails.Enabled = false;
                
                txtAdditionalBottleInformation.Enabled = false;

                // When editing, amounts, counts and numbering are locked. Only the lot number,
                // bottle number, supplier and drug code can change.
                txtPrefix.Enabled = ntbStartingNumber.Enabled = 
                txtMgsInEachBottle.Enabled = txtNumberOfBottles.Enabled = chkAutoGenerate.Enabled = false;
                
                // Locking the filters keeps the user from changing them, which would reload the
                // dataset under the pending edit.
                CommonMethods.LockControls(pnlTop, true);
                // SetButtonState then turns off the row buttons, shows Save and turns Close into
                // Cancel.
                SetButtonState();
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private bool AddBulkBottle()
        {
            // New path of SaveData. It checks for a dispensing rule, confirms unusual amounts and
            // reuse of an existing bottle, asks for validation, calls inv_receive_bulk_p, logs the
            // result, reloads and offers label printing. It returns false on any refusal or
            // failure and true when bottles were received.
            string METHOD_NAME = "AddBulkBottle";

            try
            {
                double dMixAmt = 0;
                int iDrugTypeId = Convert.ToInt32(cboDrugType.SelectedValue);
                int iDoseTypeId = Convert.ToInt32(cboDoseType.SelectedValue);
                // The rule is looked up for the selected drug, dose and site with 0 in the third
                // position.
                Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense invDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(iDrugTypeId, iDoseTypeId, 0, Convert.ToInt32(cboSiteFilter.SelectedValue));

                if (invDispense != null)
                {
                    // dblBottleMgs is the rule's usual amount per new bottle; for example, a typed
                    // amount of 250 against a rule of 500 triggers the confirmation below.
                    dMixAmt = Convert.ToDouble(invDispense.dblBottleMgs);

                    // This compares the amount with the dispensing rule's normal bottle amount. A
                    // mismatch only asks for confirmation and does not block the add.
                    if (dMixAmt != Convert.ToDouble(txtMgsInEachBottle.Text))
                    {
                        if (MessageBox.Show("The bottle amount you have specified is different than the normal New Bottle amount.\n\nNew bottles of " + cboDrugType.Text + " " + cboDoseType.Text + " are usually " + dMixAmt.ToString() + " mgs.\n\nYou are trying to add bottles that are " + txtMgsInEachBottle.Text.ToString() + " mgs. Adding bottles with the incorrect starting mgs can cause inventory discrepencies.\n\nAre you sure this is what you want to do?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return false;
                        }
                    }

                    // lBulkBottleId stays 0 unless the typed lot and bottle match an existing
                    // bottle.
                    long lBulkBottleId = 0;
                    double dBulkAmount = 0;                    
                    int iUnitTypeId = Convert.ToInt32(cboBulkType.SelectedValue);
                    string sLotNumber = txtLotNumber.Text.Trim();
                    // An empty bottle number is sent when auto-generate is on, leaving the
                    // numbering to the prefix and starting number.
                    string sBottleNumber = "";

                    if (!chkAutoGenerate.Checked)
                    {
                        sBottleNumber = txtBottleNumber.Text.Trim();
                    }

                    double dAmountPerBottle = Convert.ToDouble(txtMgsInEachBottle.Text);
                    // The count is read as an int and widened to long.
                    long numberOfBottles = Convert.ToInt32(txtNumberOfBottles.Text);
                    // Without bulk bottle tracking, all bottles merge into one bulk entry. For
                    // example, 3 bottles of 500 mgs are sent as 1 bottle of 1,500 mgs. With
                    // tracking on, each bottle keeps its own amount and the count is passed
                    // through.
                    if (mbSingleBulk)
                    {                     
                        dBulkAmount = numberOfBottles * dAmountPerBottle;
                        numberOfBottles = 1;
                    }
                    else
                    {                        
                        dBulkAmount = dAmountPerBottle;
                    }

                    // With auto-generate on, no lookup is made and no bottle id is passed.
                    if (!chkAutoGenerate.Checked)
                    {
                        lBulkBottleId = GetLotBottleId(Convert.ToInt32(cboSiteFilter.SelectedValue), sLotNumber, sBottleNumber,
                            iDrugTypeId, iDoseTypeId, iUnitTypeId);
                        // An existing lot and bottle match means the amount is added to that
                        // bottle instead of creating a new one, so the user must confirm.
                        // Single-bulk mode always adds to its single entry without asking.
                        if (lBulkBottleId > 0 && !mbSingleBulk)
                        {
                            if (MessageBox.Show("The Lot Number / Bottle Number combination you selected already exists.  Do you want to add " + txtMgsInEachBottle.Text.ToString() + " mgs. to this existing bottle?", "Continue with Inventory Add?", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                    }

                    string sAddedIdList = "";
                    bool bValidated = false;

                    // Validation is only requested for new rows. In any other mode bValidated
                    // stays false and nothing is saved.
                    if ((currentMode == modes.newMode))
                    {
                        bValidated = ValidateByUser(Solsalio.Common.MethEnumerators.ValidationProgramAreas.BULK_INVENTORY_ADD);
                    }

                    if (bValidated)
                    {                        
                        // Supplier and drug code ids are null when the combos have no selection.
                        object new_supplier = cboSupplier.SelectedValue;
                        object new_drug_code = cboDrugCode.SelectedValue;
                        int site = Convert.ToInt32(cboSiteFilter.SelectedValue);
                        string additionalBottleInformation = txtAdditionalBottleInformation.Text;
                        string prefix = txtPrefix.Text.Trim();
                        string startingNumber = ntbStartingNumber.Text.Trim();

                        // Arguments map to output slots in order: 4 is the bottle count, 5 the
                        // amount, 11 an existing bottle id (0 means none was found), 14 the result
                        // and 16 the list of added bottle ids. The two zeros and the empty list
                        // are placeholders for those outputs.
                        NetSqlParameterCollection outputParameters = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_receive_bulk_p", site, iUnitTypeId,
                            iDrugTypeId, iDoseTypeId, numberOfBottles, dBulkAmount, sLotNumber, sBottleNumber,
                            ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).MachineName, additionalBottleInformation, lBulkBottleId,
                            prefix, startingNumber, 0, 0, sAddedIdList, new_supplier, new_drug_code)).Result;

                        // The validation log is updated with the result id before the result is
                        // checked, so a failed add is still recorded against the validation.
                        using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false, (int)Solsalio.Common.MethEnumerators.ValidationProgramAreas.BULK_INVENTORY_ADD,
                            Convert.ToInt32(outputParameters[14].Value), ((App)MainSDIForm.appObject).UserID)).Result) { }

                        // A result of zero or less means nothing was received. The pending new row
                        // is discarded and the grid returns to the row that was selected before
                        // New.
                        if (Convert.ToInt32(outputParameters[14].Value) <= 0)
                        {
                            MessageBox.Show("Bottles were not succesfully added. Please try saving again.");
                            cm.CancelCurrentEdit();
                            dsInventoryBottle.RejectChanges();
                            cm.Position = iCurrentPosition;
                            return false;
                        }
                        else
                        {
                            // On success the pending AddNew row is committed and accepted, and
                            // RetrieveBottles then replaces the whole dataset with the server's
                            // rows.
                            cm.EndCurrentEdit();
                            dsInventoryBottle.AcceptChanges();

                            // This reload runs while currentMode is still newMode; SaveRow
                            // switches back to browsing after this method returns.
                            RetrieveBottles();

                            // Labels are offered only when the barcode button is visible, which
                            // follows the barcode preference read in Display.
                            if (btnBarcodeLabel.Visible == true)
                            {
                                if (MessageBox.Show("Do you want to print the Barcode Labels Now?", "Barcode Label Printing", MessageBoxButtons.YesNo)
                                    == DialogResult.Yes)
                                {

                                    // Fetch return parameter for bottle id
                                    string sBottleIdList = outputParameters[16].Value.ToString();

                                    // The added ids come back as one string separated by ';', and
                                    // one label is printed per id. For example, "101;102" prints
                                    // two labels. Convert.ToInt32 throws on an empty segment.
                                    string[] bottleIds = sBottleIdList.Split(new char[] {';'});

                                    for (int j = 0; j < bottleIds.Length; j++)
                                    {
                                        PrintLabel(Convert.ToInt32(bottleIds[j]));
                                    }
                                }

                            }

                            // Prefix and starting number are cleared here; SaveRow clears the
                            // count, amount and additional information.
                            txtPrefix.Text = "";
                            ntbStartingNumber.Text = "";

                            return true;
                        }
                    }
                    else
                    {
                        // Validation was declined; the form stays in new mode with the pending
                        // row, so the user can save again or cancel.
                        return false;
                    }
                }
                else
                {
                    // Without a rule nothing is sent; ValidateDetails stops this case earlier with
                    // its own message.
                    MessageBox.Show("The current drug, dose combination does not have an inventory dispensing rule.");
                    return false;
                }
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private long GetLotBottleId(int piSiteId, string psLotNumber, string psBottleNumber, int piDrugTypeId, int piDoseTypeId, int piUnitTypeId)
        {
            // Looks up the id of the bottle with this site, lot, bottle number, drug, dose and
            // unit. AddBulkBottle and UpdateBulkBottle use the result to find duplicates.
            string METHOD_NAME = "";

            try
            {
                // The trailing 0 is the placeholder for the output id. The value is converted
                // through int before being returned as long.
                NetSqlParameterCollection outputParameters = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_get_inv_bulk_hdr_id_p", piSiteId, psLotNumber,
                psBottleNumber, piDrugTypeId, piDoseTypeId, piUnitTypeId, 0)).Result;

                // The lookup's output is the seventh argument (slot 6). Zero or less means no
                // bottle has this combination.
                return Convert.ToInt32(outputParameters[6].Value.ToString());
                
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private bool SaveData(modes peMode)
        {
            // Picks the save path for the mode passed in; SaveRow passes currentMode.
            string METHOD_NAME = "SaveData";

            try
            {
                switch (peMode)
                {
                    case modes.newMode:
                        return AddBulkBottle();

                    case modes.editMode:
                        // The id and change counter come from the current row, so the server can
                        // detect a change made elsewhere since this row was loaded.
                        long lBulkBottleId = Convert.ToInt32(currentRowView["bulk_bottle_id"].ToString());
                        int iChangeCtr = Convert.ToInt32(currentRowView["change_ctr"].ToString());
                        // Lot and bottle come from the text boxes, which hold the user's changes;
                        // the site comes from the filter.
                        return UpdateBulkBottle(Convert.ToInt32(cboSiteFilter.SelectedValue), lBulkBottleId, txtLotNumber.Text, txtBottleNumber.Text, iChangeCtr);

                default:
                        // In browse mode there is nothing to save, so false is returned.
                        return false;
                }
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private bool SaveRow()
        {
            // Save entry point used by btnSave_Click. On success it returns the form to browsing
            // and raises the global inventory change through the main form.
            string METHOD_NAME = "SaveRow";

            try
            {
                // Highlights from an earlier failed attempt are cleared before validating again.
                CommonMethods.RestoreLabels(pnlDetails, System.Drawing.Color.Empty);
                lblRequired.Visible = false;

                // Validation failures return false and leave the form in its current mode so the
                // user can correct the fields and save again.
                if (ValidateDetails())
                {
                    // The wait cursor is reset in finally, also when SaveData throws.
                    this.Cursor = Cursors.WaitCursor;

                    // A refused or failed save returns here before any control is relocked.
                    if (SaveData(currentMode) == false)
                    {
                        return false;
                    }

                    // Same browse-state reset as Cancel: filters unlocked except the unit type,
                    // details locked, grid enabled, mode none, then the buttons.
                    CommonMethods.LockControls(pnlTop, false);
                    cboBulkType.Enabled = false;
                    CommonMethods.LockControls(pnlDetails, true);
                    grdDetails.Enabled = true;
                    currentMode = modes.noneMode;
                    SetButtonState();

                    // The unbound count, amount and additional information boxes are cleared; the
                    // bound fields show the reloaded or updated row.
                    txtMgsInEachBottle.Text = txtNumberOfBottles.Text = "";                    
                    txtAdditionalBottleInformation.Text = "";

                    // Refresh Inventory Cache and Request that the main form fire of a global "Inventory Changed" event.
                    MainSDIForm.OnInventoryChanged();

                    return true;
                }
                else
                {
                    return false;
                }

            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private bool ValidateByUser(Solsalio.Common.MethEnumerators.ValidationProgramAreas vpa)
        {
            // Asks for validation when the preference for the given action is on.
            // BULK_INVENTORY_ADD and BULK_INVENTORY_DELETE each have their own preference and
            // dialog heading.
            string METHOD_NAME = "ValidateByUser";

            try
            {
                string sPreferenceId = "";
                string sValidateHeading = "";

                switch (vpa)
                {
                    case Solsalio.Common.MethEnumerators.ValidationProgramAreas.BULK_INVENTORY_ADD:
                        sPreferenceId = "RequireValidationOnInventoryAddition";
                        sValidateHeading = "Please Validate Bulk Inventory Addition";
                        break;

                    case Solsalio.Common.MethEnumerators.ValidationProgramAreas.BULK_INVENTORY_DELETE:
                        sPreferenceId = "RequireValidationOnInventoryDelete";
                        sValidateHeading = "Please Validate Bulk Inventory Deletion";
                        break;
                }

                // When the preference is off, no second user is asked and the action goes ahead.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference(sPreferenceId))
                {
                    // The dialog gets the heading, the current user's id and display id, the
                    // server, the application object and the program area, and is disposed after
                    // it closes.
                    using (Solsalio.Common.Forms.BaseValidationForm frmValidation = new Solsalio.Common.Forms.BaseValidationForm(sValidateHeading,
                        false, ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).UserDisplayID, 4, "", MainSDIForm.Server,
                        (App)MainSDIForm.appObject, (int)vpa))
                    {
                        DialogResult dr = frmValidation.ShowDialog();

                        Tortara.Framework.Remote.Shared.Enumerators.ValidationResults fdaResult = frmValidation.validationResult;
                        // Both an OK result and a successful validation are required. Closing the
                        // dialog any other way counts as not validated.
                        if (dr == DialogResult.OK && fdaResult == Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.ValidationSuccessful)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return true;  // Validation not required
                }
            }
            catch (TortaraException netEx) {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void SetButtonState()
        {
            // Sets the buttons for currentMode; New, Edit, Save and Cancel call it after changing
            // the mode.
            string METHOD_NAME = "SetButtonState()";

            try
            {
                if (currentMode == modes.noneMode)
                {
                    btnNew.Enabled = ButtonNewEnabled && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, 87);
                    // These buttons need a selected row. In new and edit modes all of them are off
                    // until Save or Cancel.
                    btnEdit.Enabled = grdDetails.SelectedRows.Count > 0 && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, 87);
                    btnDeleteBottle.Enabled = grdDetails.SelectedRows.Count > 0 && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 87);
                    btnDeleteLot.Enabled = grdDetails.SelectedRows.Count > 0 && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, 87);
                    // The barcode button needs a selected row but no permission.
                    btnBarcodeLabel.Enabled = grdDetails.SelectedRows.Count > 0;

                    chkShowAllBottles.Enabled = true;
                    // The Close caption and the hidden Save match the close branch of
                    // btnClose_Click.
                    btnClose.Text = "&Close";
                    btnSave.Visible = false;
                }
                else
                {
                    chkShowAllBottles.Enabled = false;
                    btnNew.Enabled = false;
                    btnEdit.Enabled = false;
                    btnDeleteBottle.Enabled = false;
                    btnDeleteLot.Enabled = false;
                    btnBarcodeLabel.Enabled = false;

                    // In new or edit mode the same button cancels, and Save is shown.
                    btnClose.Text = "&Cancel";                    
                    btnSave.Visible = true;
                }

                // In single-bulk mode, Edit is never enabled, whatever the mode or permission.
                if (mbSingleBulk)
                {
                    btnEdit.Enabled = false;
                }
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private bool ValidateDetails()
        {
            // Checks the details before a save and returns true when the save may go ahead. It
            // stops first on a missing dispensing rule, then marks empty required fields, then
            // checks the bottle count rule and the amount increment.
            string METHOD_NAME = "ValidateDetails()";

            try
            {
                // The dispensing rule is looked up with 0 in the third position, the same call
                // AddBulkBottle makes. Without a rule, saving stops before the required-field
                // checks.
                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(Convert.ToInt32(cboDrugType.SelectedValue), Convert.ToInt32(cboDoseType.SelectedValue), 0, Convert.ToInt32(cboSiteFilter.SelectedValue));

                if (inventoryDispense == null)
                {
                    MessageBox.Show("No inventory dispense collection currently exists for this Drug type/Dose type (" +
                        cboDrugType.Text + " / " + cboDoseType.Text + "). Please check the Inventory Dispensing Rules or " +
                        "change the Drug Type/Dose Type Combination to add Bulk Inventory.",
                        "Missing Inventory Dispensing Rules", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    requiredFieldIsNull = true;
                    return !(requiredFieldIsNull);
                }

                // Count and amount are required only for new rows; in edit mode they are disabled
                // and not sent.
                if (currentMode == modes.newMode)
                {
                    txtNumberOfBottles.Required = txtMgsInEachBottle.Required = true;
                }
                else
                {
                    txtNumberOfBottles.Required = txtMgsInEachBottle.Required = false;
                }

                // Manually fake out whether or not a value is required (doesn't get required from the textbox because the textbox
                // knows it is disabled.
                if (!chkAutoGenerate.Checked && txtBottleNumber.Text.Length == 0)
                {
                    txtBottleNumber.Required = true;
                }
                else
                {
                    txtBottleNumber.Required = false;
                }

                // ResetLabel is given pnlDetails and Firebrick as the highlight colour; its result
                // becomes requiredFieldIsNull and sets whether lblRequired shows.
                requiredFieldIsNull = CommonMethods.ResetLabel(pnlDetails, System.Drawing.Color.Firebrick);
                lblRequired.Visible = requiredFieldIsNull;

                if (requiredFieldIsNull)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                }
                else if (!requiredFieldIsNull)
                {
                    // Validate
                    int iNumberOfBottlesEntered = 0;
                    // TryParse leaves 0 when the text is empty or not a number, so the
                    // multi-bottle check below is then skipped.
                    Int32.TryParse(txtNumberOfBottles.Text, out iNumberOfBottlesEntered);

                    // A user-typed bottle number can name only one bottle. Adding more than one
                    // bottle requires generated numbers, except in single-bulk mode, where the
                    // count is folded into one entry.
                    if ((iNumberOfBottlesEntered) > 1 && !chkAutoGenerate.Checked && !mbSingleBulk && currentMode == modes.newMode)
                    {
                        MessageBox.Show("You are attempting\tto add more than one bulk bottle. In order to do this, the system must Generate the Bottle Number. You cannot specify a specific bottle number when adding multiple bottles at the same time. Either add each bottle individually, with their own bottle number, or let the system generate a bottle number for you.", "Cannot Generate Bottle Numbers");
                        requiredFieldIsNull = true;
                    }
                }

                // Amount Validation
                if ((txtMgsInEachBottle.Text != "") &&
                !(MainSDIForm.doseTypeCollection.ValidateAmount(Convert.ToDouble(txtMgsInEachBottle.Text), Convert.ToInt32(cboDoseType.SelectedValue))))
                {
                    // This assumes exactly one dose type matches the selected id. SingleOrDefault
                    // throws if there are several matches, and the property access fails if there
                    // are none.
                    double smallestAmount = MainSDIForm.doseTypeCollection.Where(d => d.Id == (int)cboDoseType.SelectedValue).SingleOrDefault().SmallestAmount;
                    MessageBox.Show("Amount value is not correct. The Dose type ( " + cboDoseType.Text + " ) doesn't allow change by this increment. The amount must be increments of " + smallestAmount.ToString() + "  mgs. Please re-adjust your Amount and try again", "Total amount invalid");
                    requiredFieldIsNull = true;
                }               

                // True only when every check above passed.
                return !(requiredFieldIsNull);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save button handler; SaveRow shows its own messages, so its result is not used here.
            string METHOD_NAME = "btnSave_Click";

            try
            {
                SaveRow();
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Read only by SetButtonState, which also needs the add permission before enabling New.
        /// </summary>
        private bool ButtonNewEnabled
        {
            get { return _btnNewEnabled; }
            set { _btnNewEnabled = value; }
        }

        private bool ButtonEditEnabled
        {
            get { return _btnEditEnabled; }
            set { _btnEditEnabled = value; }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Starts a new receipt: switches to new mode, clears and unlocks the details, adds a
            // pending row, and fills defaults for supplier and drug code.
            string METHOD_NAME = "btnNew_Click";

            try
            {
                // New needs both a dose and a drug selected, because the new bottle and its
                // dispensing rule depend on them.
                if (cboDoseType.SelectedIndex == -1)
                {
                    return;
                }

                if (cboDrugType.SelectedIndex == -1)
                {
                    return;
                }

                // currentMode is set before LoadDrugCodeCombo below so the combo gets the new-mode
                // list and binding.
                currentMode = modes.newMode;
                CommonMethods.LockControls(pnlDetails, false);
                grdDetails.Enabled = false;
                
                // Clearing turns auto-generate on by default and happens before AddNew creates the
                // pending row.
                ClearBulkDetail();
                CommonMethods.LockControls(pnlTop, true);
                SetButtonState();
                // The position is saved before AddNew so Cancel or a failed save can return to the
                // row that was selected.
                iCurrentPosition = cm.Position;
                // AddNew adds a row to the table's view and moves the currency position to it, so
                // the bound lot, bottle, supplier and drug code controls now edit that row.
                cm.AddNew();
                // In single-bulk mode, lot and bottle numbers are built from the drug and dose
                // names and cannot be typed.
                if (mbSingleBulk)
                {
                    SetLotNumber();                    
                }
                // The supplier default is read from inv_suppliers_get_default_p each time New is
                // pressed.
                GetDefaultSupplier();
                LoadDrugCodeCombo();
                // The default drug code is set after the list is refilled, so its id can be found
                // among the combo's items.
                SetDefaultDrugCode();
                txtNumberOfBottles.Focus();
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void ClearBulkDetail()
        {
            // Blanks the details for a new row or when no bottles are shown; btnNew_Click and
            // RetrieveBottles call it.
            string METHOD_NAME = "ClearBulkDetail";

            try
            {
                txtBottleNumber.Text = "";
                txtLotNumber.Text = "";
                txtMgsInEachBottle.Text = "";
                txtNumberOfBottles.Text = "";
                // New bottles default to generated bottle numbers, so the typed bottle number
                // starts disabled.
                chkAutoGenerate.CheckState = CheckState.Checked;
                // Setting the check state fires the checkbox handler only when the state changes;
                // this line disables the bottle number in every case, including single-bulk mode.
                txtBottleNumber.Enabled = false;
                // SelectedIndex -1 clears the drug code choice.
                cboDrugCode.SelectedIndex = -1;

            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void chkShowAllBottles_CheckedChanged(object sender, EventArgs e)
        {
            // Reapplies the filter to the loaded data without a new retrieve.
            string METHOD_NAME = "chkShowAllBottles_CheckedChanged";

            try
            {
                FilterData();
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void FilterData()
        {
            // Applies the Show All choice to the table's default view, then rebinds and recounts.
            string METHOD_NAME = "FilterData";

            try
            {
                // Before the first retrieve the dataset has no tables, so nothing is bound.
                if (dsInventoryBottle.Tables.Count > 0)
                {
                    if (chkShowAllBottles.Checked)
                    {
                        // A null filter shows every row, including empty bottles.
                        dsInventoryBottle.Tables[0].DefaultView.RowFilter = null;
                    }
                    else
                    {
                        // By default, only bottles with inventory left are listed. Show All
                        // removes the filter.
                        dsInventoryBottle.Tables[0].DefaultView.RowFilter = "current_amt > 0";
                    }

                    // Binding follows the filter so position and selection refer to the visible
                    // rows, and the totals follow binding so they count the grid's rows.
                    BindControls();
                    CalculateTotalInventory();
                }
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnDeleteBottle_Click(object sender, EventArgs e)
        {
            // Deletes the selected bottle after three checks in order: a selected row,
            // ValidateDelete's activity rule and confirmation, and the validation dialog. The main
            // form's inventory change is raised whatever DeleteBottle reports.
            string METHOD_NAME = "btnDeleteBottle_Click";

            try
            {
                if (grdDetails.SelectedRows.Count <= 0)
                {
                    return;
                }

                if (ValidateDelete())
                {
                    if (ValidateByUser(Solsalio.Common.MethEnumerators.ValidationProgramAreas.BULK_INVENTORY_DELETE))
                    {
                        DeleteBottle();

                        // Refresh Inventory Cache and Request that the main form fire of a global "Inventory Changed" event.
                        MainSDIForm.OnInventoryChanged();
                    }
                }
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void DeleteBottle()
        {
            // Sends inv_delete_bottle_p for the current row with the site, user and machine name,
            // logs the validation, and reloads on success. The cursor is reset in finally.
            string METHOD_NAME = "DeleteBottle";

            try
            {
                int iReturn = 0;
                Cursor = Cursors.WaitCursor;

                int site = Convert.ToInt32(cboSiteFilter.SelectedValue);
                // Arguments: site, bottle id, user id, machine name, then an empty string and two
                // zeros in the remaining parameter slots.
                NetSqlParameterCollection outputParameters = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(
                    "inv_delete_bottle_p", site, int.Parse(currentRowView["bulk_bottle_id"].ToString()), ((App)MainSDIForm.appObject).UserID,
                    ((App)MainSDIForm.appObject).MachineName, "", 0, 0)).Result;

                // Slot 5 is the validation log id, slot 6 the delete result and slot 2 the user id
                // passed in. The log update happens before the result is checked, so failed deletes
                // are logged too.
                using (Task.Run(() => RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false, (int)Solsalio.Common.MethEnumerators.ValidationProgramAreas.BULK_INVENTORY_DELETE,
                    Convert.ToInt32(outputParameters[5].Value), Convert.ToInt32(outputParameters[2].Value))).Result) { }

                // For example, a result of -1 shows the failure message and 0 reloads the grid.
                iReturn = Convert.ToInt32(outputParameters[6].Value.ToString());

                // A negative result means failure and zero means success. Any positive value
                // neither reports anything nor refreshes the grid.
                if (iReturn < 0)
                {
                    MessageBox.Show("Could not delete the bottle successfully.", "Delete Failed");
                }

                else if (iReturn == 0)
                {
                    RetrieveBottles();
                }

            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private bool ValidateDelete()
        {
            // Decides whether the current row may be deleted and asks for confirmation. For
            // example, status 1 with starting and current amounts both 500 passes; a current
            // amount of 480 does not.
            string METHOD_NAME = "ValidateDelete";

            try
            {
                // No current row means there is nothing to delete.
                if (currentRowView == null)
                {
                    return false;
                }

                int iStatus = int.Parse(currentRowView["bottle_status_id"].ToString());
                double dCurrentAmt = double.Parse(currentRowView["current_amt"].ToString());
                double dStartingAmt = double.Parse(currentRowView["starting_amt"].ToString());

                // Only bottles with status 1 whose current amount still equals the starting amount
                // can be deleted. Any dispensing or status change blocks the delete.
                if ((iStatus != 1) || (dCurrentAmt != dStartingAmt))
                {
                    MessageBox.Show("This bottle already has some activity against it. You cannot delete this bottle from inventory.", "Cannot Delete Bulk Bottle!");
                    return false;
                }

                // The confirmation comes after the activity check, so the user is not asked about
                // bottles that cannot be deleted.
                if (MessageBox.Show("Are you sure you want to delete this bottle from Bulk Inventory?", "Confirm Delete", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }

                return true;

            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnDeleteLot_Click(object sender, EventArgs e)
        {
            // Deletes the bottles of the current row's lot after a confirmation listing them and
            // the validation dialog. No activity check like ValidateDelete is made here; the
            // outcome comes from the procedure's result.
            string METHOD_NAME = "btnDeleteLot_Click";

            try
            {
                int iList = 0;
                string sList = "";
                string sLotNumber = "";
                string sIdList = "";

                // Both guards return quietly when there is nothing to act on.
                if (grdDetails.DataRows.Count <= 0)
                {
                    return;
                }

                if (currentRowView == null || grdDetails.SelectedRows.Count <= 0)                
                {
                    return;
                }

                sLotNumber = currentRowView["lot_number"].ToString();

                // Bottles are counted only among the rows the grid shows. When empty bottles are
                // hidden by the filter, the count and id list in the prompt leave them out, while
                // the delete procedure receives just the lot number.
                for (int i = 0; i < grdDetails.DataRows.Count; i++)
                {
                    if (grdDetails.DataRows[i].Cells[(int)gridColumns.colLotNumber].Value.ToString() == sLotNumber)
                    {
                        iList += 1;
                        // For example, visible bottles 101 and 102 in lot "A" give the prompt "2
                        // Bottle(s) with Bottle Ids 101;102; from Lot 'A' ?".
                        sIdList += grdDetails.DataRows[i].Cells[(int)gridColumns.colBulkBottleId].Value.ToString() + ";";
                    }
                }

                if (MessageBox.Show("Are you sure you want to delete " + iList + " Bottle(s) with Bottle Ids " + sIdList + " from Lot '" + sLotNumber + "' ?", "Confirm Delete Lot", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                if (ValidateByUser(Solsalio.Common.MethEnumerators.ValidationProgramAreas.BULK_INVENTORY_DELETE))
                {
                    DeleteLot();

                    // Refresh Inventory Cache and Request that the main form fire of a global "Inventory Changed" event.
                    MainSDIForm.OnInventoryChanged();
                }
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void DeleteLot()
        {
            // Sends inv_delete_lot_p for the current row's lot at the filtered site and reports
            // the result. The cursor is reset in finally.
            string METHOD_NAME = "DeleteLot";

            try
            {
                Cursor = Cursors.WaitCursor;

                int site = Convert.ToInt32(cboSiteFilter.SelectedValue);
                NetSqlParameterCollection outputParameters = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_delete_lot_p", site, currentRowView["lot_number"].ToString(),
                    ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).MachineName, "", 0, 0)).Result;

                // Slot 6 holds the result, where negative means failure. Slot 5 holds the number
                // of bottles removed from the lot.
                if (Convert.ToInt32(outputParameters[6].Value.ToString()) < 0)
                {
                    MessageBox.Show("Could not delete the Lot Number successfully.", "Delete Lot Failed");
                }
                else
                {
                    // The lot name is read from currentRowView before RetrieveBottles replaces the
                    // data.
                    MessageBox.Show("Deleted " + int.Parse(outputParameters[5].Value.ToString()) + " bottle(s) from Lot '" + currentRowView["lot_number"].ToString() + "'", "Deleted Lot");
                    RetrieveBottles();
                }

                return;
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void getReportDefinition(int reportID)
        {
            // Loads the definition rows for the given report id into _reportDefinition.
            string METHOD_NAME = "getReportDefinition";

            try
            {
                _reportDefinition = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, null, reportID)).Result;
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public void PrintLabel(int BottleID)
        {
            
                // Prints one bulk barcode label for a bottle id; AddBulkBottle calls it for each
                // added id and btnBarcodeLabel_Click for the current row.
                string METHOD_NAME = "PrintLabel()";

            try
            {
                // The printer object is refreshed for the bulk barcode option before its ReportId
                // is read.
                moLabelPrinter = moLabelPrinter.Retrieve(meLabelOptions, moLabelPrinter);

                // Global parameters are built for the user's site and the label report.
                List<Tortara.Framework.WebAPI.Shared.ReportParameterInfo> arrParam = Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(this.MainSDIForm.Server,
                 ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).SiteID,
                     this.moLabelPrinter.ReportId, "", null);
                // The bottle id is appended after the global report parameters as dynamicParam1,
                // at position Count + 1.
                arrParam.Add(new Tortara.Framework.WebAPI.Shared.ReportParameterInfo(String.Format("dynamicParam{0}", 1), BottleID, arrParam.Count + 1));

                // The UsePDFPrintForReports preference is passed through to the selector, which is
                // disposed after Print.
                using (PrintReportSelector prs = new PrintReportSelector(this.MainSDIForm, ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), this.moLabelPrinter.ReportId, 3 /* the printer type the report selector's callers pass */, arrParam))
                {
                    prs.Print();
                }
            }

        catch (TortaraException netEx)
        {
            netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
            throw netEx;
        }
        catch (SqlException sqlEx)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
        }
        catch (Exception ex)
        {
            throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
        }
        finally
        {
            // The cursor is reset even though this method does not set it, so a wait cursor set by
            // a caller ends here.
            this.Cursor = Cursors.Default;
        }
    }


        private void btnBarcodeLabel_Click(object sender, EventArgs e)
        {
            // Prints the label for the current row's bottle id when a row is selected.
            string METHOD_NAME = "btnBarcodeLabel_Click";

            try
            {
                if (grdDetails.SelectedRows.Count == 0)
                {
                    return;
                }

                // The row comes from the currency position, not from the grid's selected row. The
                // two are kept in step by cm_PositionChanged.
                int _BottleID = int.Parse(grdDetails.DataRows[cm.Position].Cells[(int)gridColumns.colBulkBottleId].Value.ToString());

                // Errors are shown here instead of rethrown.
                PrintLabel(_BottleID);
            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void GetDefaultSupplier()
        {
            // Selects the default supplier for a new row from inv_suppliers_get_default_p.
            string METHOD_NAME = "GetDefaultSupplier";

            try
            {
                DataSet rtnDataSet = new DataSet();
                rtnDataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inv_suppliers_get_default_p", false)).Result;

                if (rtnDataSet != null)
                {
                    // The first row's id is selected; any further rows are ignored.
                    if (rtnDataSet.Tables[0].Rows.Count > 0)
                    {
                        // When no default supplier exists, the selection is cleared instead of
                        // keeping the previous row's supplier.
                        cboSupplier.SelectedValue = Convert.ToInt32(rtnDataSet.Tables[0].Rows[0]["id"]);
                    }
                    else
                    {
                        cboSupplier.SelectedIndex = -1;
                    }
                }
                else
                {
                    cboSupplier.SelectedIndex = -1;
                }

            }

            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void SetDefaultDrugCode()
        {

            // Selects the default drug code for the selected drug and dose from
            // third_party_drug_code_set_default_p.
            string METHOD_NAME = "SetDefaultDrugCode";

            try {
                DataSet rtnDataSet = new DataSet();
                ArrayList arrayParameters = new ArrayList();
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@drug_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDrugType.SelectedValue));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@dose_type_id", SqlDbType.Int, 4, ParameterDirection.Input, cboDoseType.SelectedValue));

                rtnDataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("third_party_drug_code_set_default_p", false, arrayParameters)).Result;

                if (rtnDataSet != null) {
                    if (rtnDataSet.Tables[0].Rows.Count > 0) {
                        // The first row's third_party_drug_code_id is selected; any further rows
                        // are ignored.
                        cboDrugCode.SelectedValue = Convert.ToInt32(rtnDataSet.Tables[0].Rows[0]["third_party_drug_code_id"]);
                    }
                    else {
                        cboDrugCode.SelectedIndex = -1;
                    }
                }
                else {
                    cboDrugCode.SelectedIndex = -1;
                }
            }

            catch (TortaraException netEx) {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (SqlException sqlEx) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnLaunchSuppliers_Click(object sender, EventArgs e) {
            // Opens the supplier maintenance screen and then reloads the supplier list.
            string METHOD_NAME = "btnLaunchSuppliers_Click";

            try {
                // ShowDialogDoc opens the InventorySuppliers form titled "Inventory Suppliers";
                // the reload below runs once it returns.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.InventorySuppliers", "Inventory Suppliers",
                                                                                  187, false, 0, 0);
                // The supplier list is reloaded after the dialog closes, so suppliers added there
                // can be chosen right away.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "supplier_name", "inv_suppliers_t", cboSupplier, null, false, true);
            }

            catch (TortaraException netEx) {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netEx);
            }
            catch (SqlException sqlEx) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex) {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}

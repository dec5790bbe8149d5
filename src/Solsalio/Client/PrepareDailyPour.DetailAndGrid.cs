/*
 * Drives the detail side of the daily pour screen: it loads the filter combos and grid column
 * layout, copies the selected grid row into the detail fields, and asks the split inventory
 * control how the dose amount splits across bulk bottles. GetDailyPourDetail reads the row found
 * by getGridRowIndex and then calls CalculateSplitInventoryAmounts, which fetches the machine's
 * bulk bottles and hands the result to ctrlSplitInventoryBreakdown. That control reports back
 * through TotalAmountChanged and SplitInventoryChanged. PrepareByHand prepares the units, may
 * print labels, adjusts the row's counts through UpdateGrid and reloads the detail. The bLoading
 * flag is raised around programmatic control changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Solsalio.Common;
using Solsalio.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Solsalio.Integration;
using Tortara.Framework.Scanning;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.Common;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.Controls.DataGridView;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;
using Xceed.Grid;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region SDIChildForm Overrides

        public override void RefreshScreen()
        {
            // METHOD_NAME and CLASS_NAME are pushed onto the TortaraException call stack, so each
            // layer that rethrows adds its own frame.
            string METHOD_NAME = "RefreshScreen";

            try
            {
                // The site combo is refilled under bLoading, so code that checks the flag can tell
                // this selection change came from code and not the user.
                this.bLoading = true;

                // The site list is rebuilt only when NeedsInventoryRefresh is set; the flag is
                // cleared at the end of this method, so only the first refresh after it is set
                // pays for the rebuild.
                if (NeedsInventoryRefresh)
                {
                    CommonMethods.FillSiteCombo(cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);
                }

                this.bLoading = false;

                if (this.txtTotalamount.Text != "" && this.cboUnitDoseType.SelectedIndex != -1)
                {
                    CalculateSplitInventoryAmounts(Convert.ToInt32(this.cboUnitDoseType.SelectedValue), Convert.ToDouble(this.txtTotalamount.Text));
                }

                NeedsInventoryRefresh = false;
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException moEx)
            {
                moEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // A TortaraException is rethrown with this method's frame added; SQL and other
                // exceptions are wrapped in a new TortaraException so callers only ever see that
                // type.
                throw moEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException moCCSqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moCCSqlEx);
            }
            catch (Exception moEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moEx);
            }
            finally
            {
                // The cursor is reset in finally as well, so a failed refresh does not leave a
                // wait cursor showing.
                this.Cursor = Cursors.Default;
            }
        }

        // Load the combos on the Prepare Daily Pour screen
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos";

            try
            {
                // bLoading stays true while every combo is bound, so selection events raised by
                // data binding can be told apart from user changes.
                this.bLoading = true;

                CommonMethods.FillSiteCombo(cboSiteFilter, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID, MainSDIForm.appObject.SiteList, MainSDIForm.appObject.SiteID);

                // The bulk type and phase type combos pass extra flags to BindComboBox that the
                // other three omit.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboBulkType, (int)MethEnumerators.CodeTableTypes.ctBulkInventoryUnitTypes, false, false);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDoseType, (int)MethEnumerators.CodeTableTypes.ctDoseTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDrugType, (int)MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboUnitDoseType, (int)MethEnumerators.CodeTableTypes.ctDoseTypes);
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboPhaseType, (int)MethEnumerators.CodeTableTypes.ctPhaseTypes, false, true);

                // No unit dose type is selected after loading. RefreshScreen therefore skips the
                // split calculation until GetDailyPourDetail sets the dose type from a grid row.
                this.cboUnitDoseType.SelectedIndex = -1;

                this.bLoading = false;
            }
            catch (TortaraException moEx)
            {
                moEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw moEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException moCCSqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moCCSqlEx);
            }
            catch (Exception moEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moEx);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClose_Click";
            try
            {
                // The form's Tag is converted to a string and passed to Close; a null Tag throws
                // here and is reported by the catch below.
                Close(Tag.ToString());
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // As a button handler this is the top of the call chain, so errors are shown to
                // the user through Error.Show instead of being rethrown.
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException e2)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e2));
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e1));
            }
        }

        #endregion

        /// <summary>
        /// Copies the selected grid row into the detail fields. pbClearNumberOfUnits chooses
        /// between 0 units and the row's remaining units. The added value is units times unit
        /// amount: 3 remaining units at 2.5 gives 7.5, and with the flag set it gives 0.
        /// </summary>
        private void GetDailyPourDetail(bool pbClearNumberOfUnits)
        {
            string METHOD_NAME = "GetDailyPourDetail";

            try
            {
                long nNoOfUnits;
                double dbTotalAmount;
                double dbAddedValue;
                int gridRowIndex;
                string sPatientId;
                // Rows are taken in on-screen sorted order, which is the same order
                // getGridRowIndex counts in, so the index it returns points at the selected row.
                var GridRows = grdDailyPour.GetSortedDataRows(true);

                // The method returns early without touching the detail fields when the grid is
                // empty or nothing is selected.
                if (grdDailyPour.DataRows.Count == 0)
                {
                    return;
                }
                else if (grdDailyPour.SelectedRows.Count == 0)
                {
                    return;
                }
                else
                {
                    gridRowIndex = getGridRowIndex();
                }
                if (pbClearNumberOfUnits)
                {
                    nNoOfUnits = 0;
                }
                else
                {
                    // The cell's Value is turned into a string and parsed. A null value throws
                    // here, and text that is not a whole number makes long.Parse throw.
                    nNoOfUnits = long.Parse(GridRows[gridRowIndex].Cells[(int)GridColumns.colRemainingUnits].Value.ToString());
                }
                dbTotalAmount = double.Parse(GridRows[gridRowIndex].Cells[(int)GridColumns.colUnitAmount].Value.ToString());

                dbAddedValue = nNoOfUnits * dbTotalAmount;
                sPatientId = GridRows[gridRowIndex].Cells[(int)GridColumns.colDisplayId].Value.ToString();
                // The unit dose type combo follows the row's dose type id, and the split
                // calculation below reads its SelectedValue back.
                cboUnitDoseType.SelectedValue = GridRows[gridRowIndex].Cells[(int)GridColumns.colDoseTypeId].Value;
                txtPatientId.Text = sPatientId;
                txtNoOfUnits.Text = nNoOfUnits.ToString();
                txtTotalamount.Text = dbTotalAmount.ToString();
                lblTotalAddedValue.Text = dbAddedValue.ToString();

                // The split is recalculated only for a positive unit amount. SetInventoryLevels
                // still runs either way.
                if (dbTotalAmount > 0)
                {
                    int iDoseTypeId = Convert.ToInt32(cboUnitDoseType.SelectedValue);
                    CalculateSplitInventoryAmounts(iDoseTypeId, dbTotalAmount);
                }
                // Call the Dynamic Display labels for the inventory
                SetInventoryLevels();

            }
            catch (TortaraException moEx)
            {
                moEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw moEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException moCCSqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moCCSqlEx);
            }
            catch (Exception moEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moEx);
            }
        }

        // Calculate splits
        private void CalculateSplitInventoryAmounts(int piDoseTypeId, double pdblDoseAmount)
        {
            string METHOD_NAME = "CalculateSplitInventoryAmounts";
            try
            {
                // The collection is the bottles in inventory.
                ctrlSplitInventoryBreakdown.Clear();

                if (piDoseTypeId <= 0 || pdblDoseAmount <= 0)
                {
                    return;
                }

                // The bulk bottle lookup runs on the thread pool but .Result blocks the UI thread
                // until it finishes. A failure arrives as an AggregateException, and the general
                // catch below wraps it.
                bcCollection = Task.Run(() => BulkBottleInfoServiceWrapper.GetBulkBottleCollection(MainSDIForm.appObject.MachineName)).Result;
                // The dose amount, dose type id, the constant 1, the drug type (cast to short),
                // the bulk bottle collection and the site id are passed to
                // CalculateSplitInventory. The resulting object is kept in oSplitInventory, and
                // PrepareByHand later reads it.
                oSplitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(pdblDoseAmount, piDoseTypeId, 1,
                                     Convert.ToInt16(cboDrugType.SelectedValue), bcCollection, Convert.ToInt32(this.cboSiteFilter.SelectedValue));

                ctrlSplitInventoryBreakdown.SplitInventoryObject = oSplitInventory;

                // These subscriptions connect the control's total-amount and breakdown events to
                // TotalAmountChanged and SplitInventoryChanged.
                ctrlSplitInventoryBreakdown.OnTotalDoseAmountChange += new SplitInventoryBreakdownCtrl.TotalDoseAmountChange(TotalAmountChanged);
                ctrlSplitInventoryBreakdown.SplitInventoryBreakdown += new SplitInventoryBreakdownCtrl.SplitInventoryBreakdown_Changed(SplitInventoryChanged);

                // The control is also given the bottle collection, site, main form and dose type
                // collection, so it can recalculate on its own when the user edits the breakdown.
                ctrlSplitInventoryBreakdown.BulkBottleCollection = bcCollection;
                ctrlSplitInventoryBreakdown.SiteID = Convert.ToInt32(this.cboSiteFilter.SelectedValue);
                ctrlSplitInventoryBreakdown.MainSDIForm = MainSDIForm;
                ctrlSplitInventoryBreakdown.DoseTypeCollection = MainSDIForm.doseTypeCollection;
            }
            catch (TortaraException moEx)
            {
                moEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw moEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException moCCSqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moCCSqlEx);
            }
            catch (Exception moEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moEx);
            }
        }

        /// <summary>
        /// Called by the split control when its breakdown changes. The form's copy is replaced, and
        /// inventory levels refreshed, only when the control now holds a different object by
        /// reference.
        /// </summary>
        private void SplitInventoryChanged()
        {
            string METHOD_NAME = "SplitInventoryDescriptionChanged";

            try
            {
                // This is a reference comparison, so changes made inside the same object do not
                // trigger SetInventoryLevels.
                if (oSplitInventory != ctrlSplitInventoryBreakdown.oSplitInventory)
                {
                    oSplitInventory = ctrlSplitInventoryBreakdown.oSplitInventory;
                    SetInventoryLevels();
                }
            }
            catch (TortaraException moEx)
            {
                moEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw moEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException moCCSqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moCCSqlEx);
            }
            catch (Exception moEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moEx);
            }
        }

        /// <summary>
        /// Called by the split control with its new total dose amount, which is written into
        /// txtTotalamount.
        /// </summary>
        private void TotalAmountChanged(double pdblTotalAmount)
        {
            string METHOD_NAME = "TotalAmountChanged";

            try
            {
                // bLoading is raised while the text is written, so code that checks the flag
                // treats this as a programmatic change and not user input.
                this.bLoading = true;
                this.txtTotalamount.Text = pdblTotalAmount.ToString();
                this.bLoading = false;
            }
            catch (TortaraException moEx)
            {
                moEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw moEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException moCCSqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moCCSqlEx);
            }
            catch (Exception moEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moEx);
            }
        }

        /// <summary>
        /// Resets the detail side: the three split-bottle flags become false, the three bottle ids
        /// become 0, the split object is removed from both the form and the control, and the text
        /// fields and added-value label are blanked.
        /// </summary>
        private void Clear()
        {
            string METHOD_NAME = "Clear";

            try
            {
                this.mbNeedPrimarySplitBulkBottle = this.mbNeedSecondarySplitBulkBottle = this.mbNeedThirdSplitBulkBottle = false;
                this.mlPrimarySplitBottleId = this.mlSecondarySplitBottleId = this.mlThirdSplitBottleId = 0;

                // This chained assignment sets oSplitInventory to null first and then gives the
                // control that same null.
                ctrlSplitInventoryBreakdown.SplitInventoryObject = this.oSplitInventory = null;
                this.txtNoOfUnits.Text = this.txtPatientId.Text = this.txtTotalamount.Text = this.lblTotalAddedValue.Text = "";
            }
            catch (TortaraException moEx)
            {
                moEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw moEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException moCCSqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moCCSqlEx);
            }
            catch (Exception moEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moEx);
            }
        }

        /// <summary>
        /// Describes the 18 grid columns in columnInfo: database column name, header label,
        /// visibility, display index and width. The array index is the cell position in each grid
        /// row.
        /// </summary>
        private void InitGrid()
        {
            string METHOD_NAME = "InitGrid";
            try
            {
                gridColumnCount = 18;
                // Array elements are assigned field by field with no construction, which works
                // because ColumnInfo elements exist as soon as the array does; this relies on
                // ColumnInfo being a value type.
                this.columnInfo = new ColumnInfo[gridColumnCount];
                // Column 0 holds the hidden patient_id, while column 1 is the visible Patient ID
                // and has no database name set here.
                this.columnInfo[0].columnDBName = "patient_id";
                this.columnInfo[0].columnLabel = "Actual Patient ID";
                this.columnInfo[0].columnVisible = false;
                this.columnInfo[0].columnDisplayIndex = 1;
                this.columnInfo[1].columnVisible = true;
                this.columnInfo[1].columnLabel = "Patient ID";
                this.columnInfo[1].columnDisplayIndex = 2;
                this.columnInfo[1].columnDisplayWidth = 89;
                // Column 2 alone sets a width percent of 100; columns 1, 4 and 5 set fixed widths
                // of 89, 40 and 20.
                this.columnInfo[2].columnDisplayWidthPercent = 100;
                this.columnInfo[2].columnDBName = "patient_name";
                this.columnInfo[2].columnLabel = "Patient Name";
                this.columnInfo[2].columnVisible = true;
                this.columnInfo[2].columnDisplayIndex = 3;
                this.columnInfo[3].columnVisible = false;
                this.columnInfo[3].columnDBName = "site_id";
                this.columnInfo[3].columnLabel = "Site Id";
                this.columnInfo[3].columnDisplayIndex = 4;
                this.columnInfo[4].columnDBName = "rx_number";
                this.columnInfo[4].columnLabel = "Rx #";
                this.columnInfo[4].columnVisible = true;
                this.columnInfo[4].columnDisplayIndex = 5;
                this.columnInfo[4].columnDisplayWidth = 40;
                this.columnInfo[5].columnVisible = true;
                this.columnInfo[5].columnLabel = "#";
                this.columnInfo[5].columnDisplayIndex = 6;
                this.columnInfo[5].columnDBName = "dose_number";
                this.columnInfo[5].columnDisplayWidth = 20;
                // Positions 6 to 9 are filled in reverse: 6 drug type id, 7 drug type description,
                // 8 dose type id, 9 dose type description. All four are hidden.
                this.columnInfo[9].columnVisible = false;
                this.columnInfo[9].columnLabel = "Dose Type";
                this.columnInfo[9].columnDBName = "dose_type_desc";
                this.columnInfo[9].columnDisplayIndex = 7;
                this.columnInfo[8].columnVisible = false;
                this.columnInfo[8].columnLabel = "Dose Type Id";
                this.columnInfo[8].columnDBName = "dose_type_id";
                this.columnInfo[8].columnDisplayIndex = 8;
                this.columnInfo[7].columnVisible = false;
                this.columnInfo[7].columnLabel = "Drug Type";
                this.columnInfo[7].columnDBName = "drug_type_desc";
                this.columnInfo[7].columnDisplayIndex = 9;
                // Column 6 gets no display index here.
                this.columnInfo[6].columnVisible = false;
                this.columnInfo[6].columnLabel = "Drug Type id";
                this.columnInfo[6].columnDBName = "drug_type_id";
                // Columns 10 to 16 are the visible unit amount and unit count figures. UpdateGrid
                // rewrites some of them in place after units are prepared.
                this.columnInfo[10].columnDisplayIndex = 10;
                this.columnInfo[10].columnVisible = true;
                this.columnInfo[10].columnLabel = "Unit Amount";
                this.columnInfo[10].columnDBName = "dose_amount";
                this.columnInfo[11].columnLabel = "# of Units";
                this.columnInfo[11].columnVisible = true;
                this.columnInfo[11].columnDisplayIndex = 11;
                this.columnInfo[11].columnDBName = "total_units_needed";
                this.columnInfo[12].columnDisplayIndex = 12;
                this.columnInfo[12].columnLabel = "On Hand For Range";
                this.columnInfo[12].columnVisible = true;
                this.columnInfo[12].columnDBName = "units_in_inv";
                this.columnInfo[13].columnVisible = true;
                this.columnInfo[13].columnLabel = "Needed";
                this.columnInfo[13].columnDisplayIndex = 13;
                this.columnInfo[13].columnDBName = "units_needed";
                this.columnInfo[14].columnDisplayIndex = 14;
                this.columnInfo[14].columnLabel = "Old";
                this.columnInfo[14].columnVisible = true;
                this.columnInfo[14].columnDBName = "old_units";
                this.columnInfo[15].columnVisible = true;
                this.columnInfo[15].columnDisplayIndex = 15;
                this.columnInfo[15].columnLabel = "Multi";
                this.columnInfo[15].columnDBName = "multi_dose_bottle";
                this.columnInfo[16].columnVisible = true;
                this.columnInfo[16].columnDisplayIndex = 16;
                this.columnInfo[16].columnLabel = "Total On Hand";
                this.columnInfo[16].columnDBName = "total_units_on_hand";
                // Column 17, Zing Status, is hidden and has no database name assigned.
                this.columnInfo[17].columnVisible = false;
                this.columnInfo[17].columnDisplayIndex = 17;
                this.columnInfo[17].columnLabel = "Zing Status";
            }
            catch (TortaraException moEx)
            {
                moEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw moEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException moCCSqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moCCSqlEx);
            }
            catch (Exception moEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, moEx);
            }
        }
        /// <summary>
        /// Prints Rx labels for the selected row. It works the same way as the bag label handler
        /// except for the LabelOptions value passed to PrintLabels.
        /// </summary>
        private void btnRxLabels_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnRxLabels_Click";
            int currentRow, patientId, doseNo, dosetypeid, nPatientIdActual;
            string rxNo, sPatientID = "";
            nPatientIdActual = 0;

            try
            {
                // A message appears only when no row is selected. If cm is null or the grid has no
                // data rows, nothing happens.
                if (grdDailyPour.SelectedRows.Count > 0)
                {
                    if (this.cm != null)
                    {
                        if (grdDailyPour.DataRows.Count > 0)
                        {
                            var GridRows = grdDailyPour.GetSortedDataRows(true);
                            currentRow = getGridRowIndex();
                            // Cells are read here by raw positions 4, 5, 6 and 8 and not through
                            // GridColumns, so reordering columnInfo changes what these lines pick
                            // up.
                            patientId = Convert.ToInt32(GridRows[currentRow].Cells[5].Value.ToString());
                            doseNo = Convert.ToInt32(GridRows[currentRow].Cells[6].Value.ToString());
                            dosetypeid = Convert.ToInt32(GridRows[currentRow].Cells[8].Value.ToString());
                            rxNo = GridRows[currentRow].Cells[4].Value.ToString();
                            // The actual client id is looked up on the server only when the detail
                            // has a patient id; otherwise 0 and an empty string are passed.
                            if (txtPatientId.Text != "")
                            {
                                nPatientIdActual = (int)Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientId.Text);
                                sPatientID = txtPatientId.Text;
                            }
                            // The unit count and amount come from the detail text boxes, not the
                            // grid, so user edits are used. Empty or non-numeric text makes
                            // Convert throw, and the catch below shows the error.
                            PrintLabels(Convert.ToInt32(this.txtNoOfUnits.Text), Convert.ToDouble(this.txtTotalamount.Text), patientId, nPatientIdActual, sPatientID, doseNo, dosetypeid,
                                this.dteStartDate.Value.ToString(), this.dteEndDate.Value.ToString(),
                            MethEnumerators.LabelOptions.enuRXLabels, Convert.ToInt32(this.cboSiteFilter.SelectedValue), MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, "DAILY_POUR_RX", true, rxNo, "");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select a row from the grid and try again!", "No Row Selected", MessageBoxButtons.OK);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException e2)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e2));
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e1));
            }
        }


        /// <summary>
        /// Prints bag labels for the selected row. It applies the same selection checks and reads
        /// the same cells as the Rx label handler, but passes enuBagLabels.
        /// </summary>
        private void btnBagLabels_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnBagLabels_Click";
            int currentRow, patientId, doseNo, dosetypeid, nPatientIdActual;
            string rxNo, sPatientID = "";
            nPatientIdActual = 0;

            try
            {
                if (grdDailyPour.SelectedRows.Count > 0)
                {
                    if (this.cm != null)
                    {
                        if (grdDailyPour.DataRows.Count > 0)
                        {
                            var GridRows = grdDailyPour.GetSortedDataRows(true);
                            currentRow = getGridRowIndex();
                            // Cells 5, 6 and 8 and cell 4 are read by fixed position, as in the Rx
                            // label handler.
                            patientId = Convert.ToInt32(GridRows[currentRow].Cells[5].Value.ToString());
                            doseNo = Convert.ToInt32(GridRows[currentRow].Cells[6].Value.ToString());
                            dosetypeid = Convert.ToInt32(GridRows[currentRow].Cells[8].Value.ToString());
                            rxNo = GridRows[currentRow].Cells[4].Value.ToString();
                            if (txtPatientId.Text != "")
                            {
                                nPatientIdActual = (int)Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientId.Text);
                                sPatientID = txtPatientId.Text;
                            }
                            // Arguments match the Rx label call except for the label option; the
                            // "DAILY_POUR_RX" string and the true flag are passed unchanged.
                            PrintLabels(Convert.ToInt32(this.txtNoOfUnits.Text), Convert.ToDouble(this.txtTotalamount.Text), patientId, nPatientIdActual, sPatientID, doseNo, dosetypeid,
                                this.dteStartDate.Value.ToString(), this.dteEndDate.Value.ToString(),
                            MethEnumerators.LabelOptions.enuBagLabels, Convert.ToInt32(this.cboSiteFilter.SelectedValue), MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, "DAILY_POUR_RX", true, rxNo, "");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please select a row from the grid and try again!", "No Row Selected", MessageBoxButtons.OK);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException e2)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e2));
            }
            catch (Exception e1)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e1));
            }
        }
        /// <summary>
        /// Prepares the detail's units for the selected row by hand. It builds the single-dose
        /// collection, passes it and the source bottle string to PrepareUnits, may print labels,
        /// adds the units to the row's counts, and reloads the detail. The call order matters
        /// because sAddedIDList is read only after PrepareUnits.
        /// </summary>
        private void PrepareByHand()
        {
            string METHOD_NAME = "PrepareByHand";
            int ngridRow;
            string patient_id;
            bool bPrintLabels;
            string sPatientList = "";
            string sDosesParentBottleInfo = "";

            try
            {
                bPrintLabels = false;
                // The row index is taken before the grid is updated. Both UpdateGrid and the move
                // to the next row depend on this same index.
                ngridRow = getGridRowIndex();
                var GridRows = grdDailyPour.GetSortedDataRows(true);
                int iUnitDoseTypeId = Convert.ToInt32(this.cboUnitDoseType.SelectedValue);
                patient_id = GridRows[ngridRow].Cells[(int)GridColumns.colPatientId].Value.ToString();
                // The total amount, unit count and expiration date come from the detail controls,
                // and the patient id from the row's colPatientId cell. Text that does not parse
                // makes int.Parse or double.Parse throw.
                BuildSingleDoseCollection((double.Parse(this.txtTotalamount.Text)), (int.Parse(this.txtNoOfUnits.Text)),
                                                       iUnitDoseTypeId, Convert.ToInt32(patient_id), dteExpirationDate.BindableValue.ToString());

                // The source string combines the current split object with the three split bottle
                // ids, which Clear resets to 0.
                sDosesParentBottleInfo = BuildSourceInfoString(oSplitInventory, mlPrimarySplitBottleId, mlSecondarySplitBottleId, mlThirdSplitBottleId);

                this.PrepareUnits(this.moSingleDoseCollection, sDosesParentBottleInfo);

                // Are labels printed automatically after a daily pour
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("PrintLabelsOnDailyPour"))
                {
                    sPatientList = sAddedIDList;
                    bPrintLabels = true;
                }
                else
                {
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("UseBarcodeScanner"))
                    {
                        sPatientList = sAddedIDList;
                        if (sPatientList.Length > 0)
                        {
                            if (MessageBox.Show("Doses have been added for this patient.  Would you like to print the patient's dosing labels?",
                                                               "Application Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                bPrintLabels = true;
                            }
                        }
                    }
                }

                if (bPrintLabels)
                {
                    PrintDoseLabelsDailyPour(sPatientList);
                }

                // The row's needed, on-hand and total on-hand counts are adjusted by the units
                // just prepared, before the detail is reloaded from that row.
                this.UpdateGrid(int.Parse(this.txtNoOfUnits.Text), ngridRow);

                // With auto-move on and the row not last, the next row in sorted order is selected
                // and loaded with its remaining units. On the last row the same row is reloaded
                // with units cleared to 0.
                if (this.mbAutoMoveToNextRow)
                {
                    if (ngridRow != grdDailyPour.DataRows.Count - 1)
                    {
                        grdDailyPour.SelectedRows.Clear();
                        // The loop scans the sorted rows captured before UpdateGrid. That list
                        // still holds the same row objects, so position ngridRow + 1 is the row
                        // shown below the one just prepared.
                        for (int i = 0; i < GridRows.Count; i++)
                        {
                            if (i == ngridRow + 1)
                            {
                                grdDailyPour.SelectedRows.Add(GridRows[i]);
                                grdDailyPour.CurrentRow = GridRows[i];
                            }
                        }
                        GetDailyPourDetail(false);
                    }
                    else
                    {
                        GetDailyPourDetail(true);
                    }
                }
                else
                {
                    // Without auto-move, a sorted grid reloads the row's remaining units, while an
                    // unsorted grid reloads the row with the unit count cleared.
                    if (grdDailyPour.SortedColumns.Count > 0)
                    {
                        GetDailyPourDetail(false);
                    }
                    else
                    {
                        GetDailyPourDetail(true);
                    }


                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }

            catch (Microsoft.Data.SqlClient.SqlException e2)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e2);
            }

            catch (Exception e1)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e1);
            }
        }

        /// <summary>
        /// Returns the current row's position in sorted display order by a linear scan. With sorted
        /// rows A, B, C and B current, it returns 1. If CurrentRow is not found, the loop runs to
        /// the end and the row count is returned.
        /// </summary>
        private int getGridRowIndex()
        {
            string METHOD_NAME = "getGridRowIndex";
            int iReturnVal;
            try
            {
                var GridRows = grdDailyPour.GetSortedDataRows(true);
                iReturnVal = 0;
                foreach (Row oRow in GridRows)
                {
                    if (oRow == grdDailyPour.CurrentRow)
                    {
                        break;
                    }
                    iReturnVal++;
                }
                return iReturnVal;
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }

            catch (Microsoft.Data.SqlClient.SqlException e2)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e2);
            }

            catch (Exception e1)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e1);
            }

        }

        /// <summary>
        /// Adds piNoofUnits prepared units to a row's counts. Needed drops but never below zero: 5
        /// needed and 3 prepared leaves 2, and 6 prepared leaves 0. On hand and total on hand each
        /// rise by the full piNoofUnits, so 4 on hand becomes 7.
        /// </summary>
        private void UpdateGrid(int piNoofUnits, int piCurrentRow)
        {
            string METHOD_NAME = "UpdateGrid";
            try
            {
                int iNoOfUnits;
                int iNeededUnits;
                int iOnHand;
                int iTotalOnHand;
                var GridRows = grdDailyPour.GetSortedDataRows(true);
                // iNoOfUnits is read from the total units needed cell but is not used in the
                // arithmetic below.
                iNoOfUnits = Convert.ToInt32(GridRows[piCurrentRow].Cells[(int)GridColumns.colTotalUnitsNeeded].Value.ToString());
                iNeededUnits = Convert.ToInt32(GridRows[piCurrentRow].Cells[(int)GridColumns.colRemainingUnits].Value.ToString());
                iOnHand = Convert.ToInt32(GridRows[piCurrentRow].Cells[(int)GridColumns.colUnitsInInventory].Value.ToString());
                iTotalOnHand = Convert.ToInt32(GridRows[piCurrentRow].Cells[(int)GridColumns.colTotalOnHandUnits].Value.ToString());

                if (iNeededUnits <= piNoofUnits)
                {
                    iNeededUnits = 0;
                }
                else
                {
                    iNeededUnits = iNeededUnits - piNoofUnits;
                }

                iOnHand = iOnHand + piNoofUnits;
                iTotalOnHand = iTotalOnHand + piNoofUnits;

                // piCurrentRow is a position in sorted order, so the row's position in DataRows is
                // looked up before writing. Indexing DataRows directly would change the wrong row
                // when the grid is sorted.
                int row = grdDailyPour.DataRows.IndexOf(GridRows[piCurrentRow]); // needed if grid is sorted
                // The new counts are written back as strings, matching the ToString and parse
                // round trip used when the cells are read.
                grdDailyPour.DataRows[row].Cells[(int)GridColumns.colUnitsInInventory].Value = iOnHand.ToString();
                grdDailyPour.DataRows[row].Cells[(int)GridColumns.colRemainingUnits].Value = iNeededUnits.ToString();
                grdDailyPour.DataRows[row].Cells[(int)GridColumns.colTotalOnHandUnits].Value = iTotalOnHand.ToString();

            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }

            catch (Microsoft.Data.SqlClient.SqlException e2)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e2);
            }

            catch (Exception e1)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, e1);
            }
        }
    }
}

/*
 * Handles the daily pour screen's grid and button events. Selecting a row shows the patient's
 * flags and loads the row's detail. The prepare buttons record doses from a pump or by hand, and
 * the print paths produce dose labels. Event handlers call helpers such as
 * PrintDoseLabelsDailyPour and PrintLabels, which wrap and rethrow errors so the handlers can
 * report them through Error.Show. All of them share form state: the grid's sorted row list indexed
 * by getGridRowIndex, the flag collections, the amount and unit text boxes, and the MainSDIForm
 * open-bottle cache, which is cleared and reloaded after preparing.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;

using Janus.Windows.GridEX;

using System.Net.Http;
using System.Threading.Tasks;
using Solsalio.Common;
using Solsalio.Common.Forms;
using System.Data.Common;

using Xceed.Grid;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client
{
    internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
    {

        #region "Events"

        /// <summary>
        /// Runs when the grid is clicked. It reads the patient ID of the row at getGridRowIndex in
        /// the sorted row list and opens the Flag Messages dialog when either flag collection holds
        /// anything. It then reloads the detail panel with GetDailyPourDetail(false). Nothing
        /// happens unless the grid has rows and at least one is selected.
        /// </summary>
        private void grdDailyPour_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            string gsProcName = "grdDailyPour_MouseClick";

            int gpatientid = 0;
            int index = 0;


            try
            {
                index = getGridRowIndex();
                // The index and the rows both describe the sorted view; the keyboard and print
                // handlers read the same pair in the same way.
                var rows = grdDailyPour.GetSortedDataRows(true);
                if (grdDailyPour.DataRows.Count > 0 && grdDailyPour.SelectedRows.Count > 0)
                {
                    // Convert.ToInt32 throws FormatException for non-numeric cell text, which
                    // falls into the general catch and is shown through Error.Show.
                    gpatientid = Convert.ToInt32(rows[index].Cells[(int)GridColumns.colPatientId].Value.ToString());
                    // The dialog receives both collections as they stand, flags and scheduled
                    // event items; when both are empty no dialog appears and only the detail
                    // reload runs.
                    if (FlagsCollection.Count > 0 || SchedEventItemInfoCollections.Count > 0)
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.FlagMessages", "Flag Messages", 0, false, 0, 0, gpatientid, FlagsCollection, SchedEventItemInfoCollections);
                    GetDailyPourDetail(false);
                }
            }
            catch (TortaraException ex)
            {
                // Framework exceptions keep their original object and get this handler's name
                // pushed onto their call stack; other exceptions are wrapped with the class and
                // procedure names. As an event handler it reports errors itself instead of
                // rethrowing.
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }

            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        /// <summary>
        /// Opens the Flag Messages dialog on demand with the collections currently loaded. The
        /// patient argument is the local gpatientid, which stays 0 here, so no grid row is read.
        /// </summary>
        private void btnShowFlags_Click(object sender, EventArgs e)
        {
            string gsProcName = "btnShowFlags_Click";

            int gpatientid = 0;
            try
            {
                if (FlagsCollection.Count > 0 || SchedEventItemInfoCollections.Count > 0)
                    MainSDIForm.ShowDialogDoc("Solsalio.Client.FlagMessages", "Flag Messages", 0, false, 0, 0, gpatientid, FlagsCollection, SchedEventItemInfoCollections);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }

            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        /// <summary>
        /// Prepares doses for the current grid row through PumpDoses, then may print labels,
        /// updates the grid row, moves the selection and refreshes the shared open-bottle cache. It
        /// requires prepare permission, at least one grid row and a passing ValidateDailyPour on
        /// the detail panel.
        /// </summary>
        private void btnPreparefromPump_Click(object sender, EventArgs e)
        {
            string gsProcName = "btnPreparefromPump_Click";
            // sLotNumber holds the expiration date picker's value as a short date string and is
            // passed to PumpDoses as its final argument.
            string sLotNumber = dteExpirationDate.Value.ToShortDateString();
            int igridrowbind = 0;
            int iDswmId = 0;
            string sAddedIDList = "";
            bool bPrint = false;
            Int32 iNamesCurrentIdx = -1; //find the index of the current names row to be updated 
            try
            {
                if (!mbHasPreparePermission)
                {
                    MessageBox.Show("You dont have security to Prepare Units", "Application Message");
                    return;
                }

                if (grdDailyPour.DataRows.Count > 0)
                {
                    // Starts at 0, so if the current row is not found in the sorted list, the
                    // first sorted row supplies the bind value and the grid update position.
                    iNamesCurrentIdx = 0;
                    var sortedRows = grdDailyPour.GetSortedDataRows(true);
                    var rowCounter = 0;
                    // Finds the current row's position within the sorted view by comparing row
                    // references; for example, with sorted rows A, B, C and current row B, the
                    // index becomes 1.
                    foreach (var i in sortedRows)
                    {
                        if (i == grdDailyPour.CurrentRow)
                        {
                            iNamesCurrentIdx = rowCounter;
                            break;
                        }
                        rowCounter++;
                    }

                    if (ValidateDailyPour(pnlDetails))
                    {
                        iDswmId = Convert.ToInt32(cboUnitDoseType.SelectedValue);

                        // When the selected unit dose type converts to 0, the split inventory
                        // calculation is skipped. double.Parse throws on a non-numeric total
                        // amount, which ends the whole handler in the general catch before
                        // anything is pumped.
                        if (iDswmId != 0)
                        {

                            CalculateSplitInventoryAmounts(iDswmId, double.Parse(txtTotalamount.Text));
                        }

                        // Column 0 of the current sorted row supplies the integer passed to
                        // PumpDoses; the label path reads the same column as the dose number.
                        igridrowbind = Convert.ToInt32(sortedRows[iNamesCurrentIdx].Cells[0].Value.ToString());

                        // Everything after this point, including printing, the grid update and the
                        // cache refresh, runs only when PumpDoses returns true.
                        if (PumpDoses(double.Parse(txtTotalamount.Text), int.Parse(txtNoOfUnits.Text), Convert.ToInt32(cboUnitDoseType.SelectedValue), igridrowbind, sLotNumber))
                        {
                            MainSDIForm.OnInventoryChanged();
                            // With the PrintLabelsOnDailyPour preference set, labels always print
                            // for the IDs in this.sAddedIDList, read after PumpDoses returns.
                            // Otherwise, with UseBarcodeScanner set, the user is asked, but only
                            // when that list is non-empty. With neither preference set, nothing
                            // prints.
                            if (MainSDIForm.appObject.Preferences.GetBoolPreference("PrintLabelsOnDailyPour"))
                            {
                                sAddedIDList = this.sAddedIDList;
                                bPrint = true;
                            }
                            else if (MainSDIForm.appObject.Preferences.GetBoolPreference("UseBarcodeScanner"))
                            {
                                sAddedIDList = this.sAddedIDList;
                                if (sAddedIDList.Length > 0 && MessageBox.Show("Doses have been added for this patient.  Would you like to print the patient's dosing labels?", "Application Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    bPrint = true;
                                }
                            }

                            if (bPrint)
                            {
                                // Printing runs before UpdateGrid and before this handler moves
                                // the selection, so the print path still reads the row that was
                                // just prepared.
                                PrintDoseLabelsDailyPour(sAddedIDList);
                            }

                            // UpdateGrid receives the unit count and the sorted position found
                            // above, not the value read from column 0.
                            UpdateGrid(int.Parse(this.txtNoOfUnits.Text), iNamesCurrentIdx);

                            // automove to next row 
                            if (mbAutoMoveToNextRow)
                            {
                                // On the last row no move happens and no detail reload runs in
                                // this branch; otherwise the next row in sorted order becomes both
                                // selected and current. Example: with 5 rows and index 2, row 3 is
                                // selected; with index 4 nothing changes.
                                if (iNamesCurrentIdx != grdDailyPour.DataRows.Count - 1)
                                {
                                    grdDailyPour.SelectedRows.Clear();
                                    //go to next row
                                    for (int i = 0; i < sortedRows.Count; i++)
                                    {
                                        if (i == iNamesCurrentIdx + 1)
                                        {
                                            grdDailyPour.SelectedRows.Add(sortedRows[i]);
                                            grdDailyPour.CurrentRow = sortedRows[i];
                                        }

                                    }
                                    // Reloads the detail for the row just moved to. When auto-move
                                    // is off, the branches below reload with false if a sort is
                                    // active and with true if none is.
                                    GetDailyPourDetail(false);

                                }

                            }
                            else if (grdDailyPour.SortedColumns.Count > 0) //preserve the sorting
                                GetDailyPourDetail(false);
                            else
                                GetDailyPourDetail(true);

                            //clear bulkinventory cache 
                            MainSDIForm.openBottleCollection.Clear();
                            // The open-bottle cache is emptied and refilled through
                            // LoadOpenBottleCollection after preparing. OnInventoryChanged then
                            // fires a second time, so listeners are notified both before and after
                            // the refresh.
                            MainSDIForm.LoadOpenBottleCollection("");
                            MainSDIForm.OnInventoryChanged();
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        /// <summary>
        /// Prepares the current row by hand through PrepareByHand, after the same permission,
        /// row-count and validation checks as the pump path. The cache refresh below sits outside
        /// the validation check, so it runs even when validation fails.
        /// </summary>
        private void btnPreparebyHand_Click(object sender, EventArgs e)
        {
            string gsProcName = "btnPreparebyHand_Click";

            try
            {
                if (!mbHasPreparePermission)
                {
                    MessageBox.Show("You dont have security to Prepare Units", "Application Message");
                    return;
                }
                if (grdDailyPour.DataRows.Count > 0)
                {
                    if (ValidateDailyPour(pnlDetails))
                    {
                        PrepareByHand();
                    }

                    MainSDIForm.openBottleCollection.Clear();
                    MainSDIForm.LoadOpenBottleCollection("");
                    MainSDIForm.OnInventoryChanged();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }

        }

        /// <summary>
        /// Prints labels for the selected row and passes an empty list instead of newly added dose
        /// IDs; with an empty grid it returns without doing anything.
        /// </summary>
        private void btnPrintDoseLabels_Click(object sender, System.EventArgs e)
        {
            string gsProcName = "btnPrintDoseLabels_Click";

            try
            {
                if (grdDailyPour.DataRows.Count == 0)
                    return;
                PrintDoseLabelsDailyPour("");
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        /// <summary>
        /// Gathers patient, dose type, method, lot and dose number values from fixed cell positions
        /// of the selected sorted row. It forwards them, along with the amount, unit count, start
        /// date and site, to PrintLabels. Errors are wrapped and rethrown so the calling button
        /// handler shows them.
        /// </summary>
        private void PrintDoseLabelsDailyPour(string psAddedIDList)
        {
            string gsProcName = "PrintDoseLabelsDailyPour";
            int ipatientid, iAdminMethodId, iDswmId;
            string sLotNumber;
            int index = 0;
            int idoseno = 0;
            string sPatientDisplayId = "";


            try
            {
                index = getGridRowIndex();
                var rows = grdDailyPour.GetSortedDataRows(true);
                // Unlike the click handler, this checks only for a selection and a non-negative
                // index; with no selection, the user gets a message instead of labels.
                if (grdDailyPour.SelectedRows.Count > 0 && index >= 0)
                {
                    // Cells are read by position (5, 8, 6, 4 and 0), so reordering the grid's
                    // columns would change which values reach PrintLabels.
                    ipatientid = Convert.ToInt32(rows[index].Cells[5].Value.ToString());
                    iDswmId = Convert.ToInt32(rows[index].Cells[8].Value.ToString());
                    iAdminMethodId = Convert.ToInt32(rows[index].Cells[6].Value.ToString());
                    sLotNumber = rows[index].Cells[4].Value.ToString();
                    idoseno = Convert.ToInt32(rows[index].Cells[0].Value.ToString());
                    // The display ID stays empty unless the patient ID box has text.
                    if (txtPatientId.Text != "")
                        sPatientDisplayId = txtPatientId.Text;

                    // IsOverride chooses between two label runs that differ only in the program
                    // area string and the delete-all-labels flag: false for normal dosing, true
                    // for override.
                    if (!IsOverride())
                    {
                        // Both the dispense date and the take-on date come from dteStartDate's
                        // value as a default-format string.
                        PrintLabels(Convert.ToInt32(txtNoOfUnits.Text), Convert.ToDouble(txtTotalamount.Text), ipatientid, idoseno, sPatientDisplayId, iAdminMethodId, iDswmId, this.dteStartDate.Value.ToString(), dteStartDate.Value.ToString(), MethEnumerators.LabelOptions.ALL, Convert.ToInt32(cboSiteFilter.SelectedValue), MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, "DAILY_POUR_DOSING", false, sLotNumber, psAddedIDList);
                    }
                    else
                    {
                        PrintLabels(Convert.ToInt32(txtNoOfUnits.Text), Convert.ToDouble(txtTotalamount.Text), ipatientid, idoseno, sPatientDisplayId, iAdminMethodId, iDswmId, this.dteStartDate.Value.ToString(), dteStartDate.Value.ToString(), MethEnumerators.LabelOptions.ALL, Convert.ToInt32(cboSiteFilter.SelectedValue), MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName, "DAILY_POUR_OVERRIDE", true, sLotNumber, psAddedIDList);
                    }
                }
                else
                {
                    MessageBox.Show("Please select a row from the grid to Prepare Units.", "No Grid Row Selected");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                // The framework exception is rethrown after this procedure's name is pushed onto
                // its call stack.
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, gsProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, gsProcName, ex);
            }
        }

        /// <summary>
        /// Loads the patient's dose information, decides the bulk-lot flag and retrieves the label
        /// printer settings for the requested option. It then either prints directly on a
        /// single-label layout or falls back to the Label Preparation dialog. Errors are wrapped
        /// and rethrown to the caller.
        /// </summary>
        private void PrintLabels(int piNumberofUnits, double pdblUnitAmount, int piDoseNumber, int piPatientId, string psPatientDisplayId, int piDrugTypeId, int piDoseTypeId, string psDispenseDate, string psTakeOnDate, MethEnumerators.LabelOptions peLabelOptions, int piSiteId, int piUserId, string psWorkStationdId, string psProgramArea, bool pbDeleteAllLabels, string psRxNumber, string psDoseIdList)
        {
            string gsProcName = "PrintLabels";

            LabelPreparation oLabelPrep = new LabelPreparation(SdiParent);

            var oLabelPrinter = new LabelPrinter(MainSDIForm.Server);

            var oDoseInfo = new DoseInfo();
            bool bBulkLot = false;

            try
            {
                // Task.Run(...).Result blocks the UI thread until the service call returns; a
                // failure inside the task arrives as an AggregateException, which the general
                // catch wraps.
                oDoseInfo = Task.Run(() =>
                {
                    return DoseInfoServiceWrapper.GetDoseInfo(piPatientId);
                }).Result;

                // PP and ALL take the bulk-lot flag from the patient's multi-dose bottle setting,
                // SV and TO force it true, and any other option leaves it false.
                if (peLabelOptions == MethEnumerators.LabelOptions.PP)
                {
                    bBulkLot = (bool)oDoseInfo.bMultiDoseBottle;
                }
                else if (peLabelOptions == MethEnumerators.LabelOptions.ALL)
                {
                    bBulkLot = (bool)oDoseInfo.bMultiDoseBottle;
                }
                else if (peLabelOptions == MethEnumerators.LabelOptions.SV)
                {
                    bBulkLot = true;
                }
                else if (peLabelOptions == MethEnumerators.LabelOptions.TO)
                {
                    bBulkLot = true;
                }


                // Retrieve returns the printer configuration for this label option; the server
                // name is then set on the returned object.
                oLabelPrinter = oLabelPrinter.Retrieve(peLabelOptions, oLabelPrinter);
                oLabelPrinter.ServerName = MainSDIForm.Server;
                // A layout of one row by one column selects the direct-print path; any other
                // layout goes to the dialog branch below. On the direct path, an amount of 0 or
                // less prints nothing.
                if (oLabelPrinter.Rows == 1 && oLabelPrinter.Columns == 1)
                {
                    if (pdblUnitAmount > 0)
                    {
                        // PP enters this block but matches none of the three branches, so nothing
                        // is printed for it here.
                        if (peLabelOptions == MethEnumerators.LabelOptions.ALL)
                        {
                            // Prints one individual-selection run. The site comes from
                            // cboSiteFilter, while the dialog branch uses piSiteId.
                            oLabelPrep.PrintLabels(oLabelPrinter, 1, MethEnumerators.LabelOptions.ALL, MethEnumerators.LabelSelection.enuIndividual, piUserId, Convert.ToInt32(cboSiteFilter.SelectedValue), psWorkStationdId, psProgramArea, psDispenseDate, psTakeOnDate, false, piNumberofUnits, pdblUnitAmount, piDoseNumber, piPatientId, piDoseTypeId, piDrugTypeId, "", "", bBulkLot, null, pbDeleteAllLabels, psRxNumber, psDoseIdList, oDoseInfo.bBlindDose, chkIncludeInhouseDose.Checked, true, "");
                        }
                        else if (peLabelOptions == MethEnumerators.LabelOptions.SV)
                        {
                            oLabelPrinter = oLabelPrinter.Retrieve(MethEnumerators.LabelOptions.SV, oLabelPrinter);
                            oLabelPrep.PrintLabels(oLabelPrinter, 1, MethEnumerators.LabelOptions.SV, MethEnumerators.LabelSelection.enuIndividual, piUserId, Convert.ToInt32(cboSiteFilter.SelectedValue), psWorkStationdId, psProgramArea, psDispenseDate, psTakeOnDate, false, piNumberofUnits, pdblUnitAmount, piDoseNumber, piPatientId, piDoseTypeId, piDrugTypeId, "", "", bBulkLot, null, pbDeleteAllLabels, psRxNumber, psDoseIdList, oDoseInfo.bBlindDose, chkIncludeInhouseDose.Checked, true, "");
                        }
                        else if (peLabelOptions == MethEnumerators.LabelOptions.TO)
                        {
                            // TO prints with the printer configuration retrieved for SV but passes
                            // TO as the label option.
                            oLabelPrinter = oLabelPrinter.Retrieve(MethEnumerators.LabelOptions.SV, oLabelPrinter);
                            oLabelPrep.PrintLabels(oLabelPrinter, 1, MethEnumerators.LabelOptions.TO, MethEnumerators.LabelSelection.enuIndividual, piUserId, Convert.ToInt32(cboSiteFilter.SelectedValue), psWorkStationdId, psProgramArea, psDispenseDate, psTakeOnDate, false, piNumberofUnits, pdblUnitAmount, piDoseNumber, piPatientId, piDoseTypeId, piDrugTypeId, "", "", bBulkLot, null, pbDeleteAllLabels, psRxNumber, psDoseIdList, oDoseInfo.bBlindDose, chkIncludeInhouseDose.Checked, true, "");
                        }
                    }
                }
                else
                {
                    // Without a single-label layout, only ALL is handled: it opens the Label
                    // Preparation dialog with the dose details, and every other option shows a
                    // message instead.
                    if (peLabelOptions == MethEnumerators.LabelOptions.ALL)
                    {
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.LabelPreparation", "Label Preparation", 121, false, 0, 0, piPatientId, psPatientDisplayId, pdblUnitAmount, piNumberofUnits, piDrugTypeId, piDoseTypeId, piUserId, piSiteId, psProgramArea, psWorkStationdId, 0, false, piDoseNumber, psRxNumber, MainSDIForm);
                    }
                    else
                    {
                        MessageBox.Show(" This feature not implemented for regular printers.  You must use a Label Printer for this feature.");
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, gsProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, gsProcName, ex);
            }
        }

        /// <summary>
        /// Recomputes the total-added label and the split inventory amounts whenever the per-unit
        /// amount changes, except while the form is loading.
        /// </summary>
        private void txtTotalamount_TextChanged(object sender, System.EventArgs e)
        {
            string gsProcName = "txtTotalamount_TextChanged";
            try
            {
                if (!bLoading)
                {
                    double dTotalAmt = 0;
                    int iNoOfUnits = 0;
                    // Convert.ToInt16 returns 0 for a null selected value and throws
                    // OverflowException above 32767, which the general catch reports. This handler
                    // reads cboDoseType, while the pump handler reads cboUnitDoseType.
                    int iDswmId = Convert.ToInt16(cboDoseType.SelectedValue);
                    // Example: an amount of 2.5 and 4 units gives 10 in lblTotalAddedValue. If
                    // either parse fails, the label keeps its previous text.
                    if (double.TryParse(txtTotalamount.Text, out dTotalAmt) && int.TryParse(txtNoOfUnits.Text, out iNoOfUnits))
                    {
                        double num = dTotalAmt * iNoOfUnits;
                        lblTotalAddedValue.Text = num.ToString();
                    }
                    // Runs even when parsing failed. TryParse leaves dTotalAmt at 0 for a
                    // non-numeric amount, so the split is calculated for 0; when only the unit
                    // count is bad, the parsed amount is still used.
                    CalculateSplitInventoryAmounts(iDswmId, dTotalAmt);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        /// <summary>
        /// Updates only the total-added label, as amount times units; unlike the amount handler, it
        /// does not recalculate split inventory amounts.
        /// </summary>
        private void txtNoOfUnits_TextChanged(object sender, EventArgs e)
        {
            string gsProcName = "txtNoOfUnits_TextChanged";

            double unitAmt = 0;
            int iNoOfUnits = 0;
            try
            {
                if (!bLoading)
                {
                    // decimals are accepted so convert to double
                    if (double.TryParse(txtTotalamount.Text, out unitAmt) && int.TryParse(txtNoOfUnits.Text, out iNoOfUnits))
                    {
                        double num = unitAmt * iNoOfUnits;
                        lblTotalAddedValue.Text = num.ToString();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        /// <summary>
        /// Keyboard counterpart of the click handler. Suppose a current row exists, cm reports a
        /// non-negative position and nothing is selected. The row at getGridRowIndex is then
        /// selected first, so arrow-key moves still reach the flag dialog and the detail reload.
        /// </summary>
        private void grdDailyPour_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string gsProcName = "grdDailyPour_KeyUp";

            try
            {
                int index = getGridRowIndex();
                var rows = grdDailyPour.GetSortedDataRows(true);
                // The sorted list is fetched before this empty-grid check; for an empty grid the
                // early return stops all further work.
                if (grdDailyPour.DataRows.Count <= 0)
                    return;

                if (grdDailyPour.CurrentRow != null && cm != null && cm.Position >= 0 && grdDailyPour.SelectedRows.Count == 0)
                    grdDailyPour.SelectedRows.Add(rows[index]);

                if (grdDailyPour.DataRows.Count > 0 && grdDailyPour.SelectedRows.Count > 0)
                {
                    int gpatientid = Convert.ToInt32(rows[index].Cells[(int)GridColumns.colPatientId].Value.ToString());
                    if (FlagsCollection.Count > 0 || SchedEventItemInfoCollections.Count > 0)
                        MainSDIForm.ShowDialogDoc("Solsalio.Client.FlagMessages", "Flag Messages", 0, false, 0, 0, gpatientid, FlagsCollection, SchedEventItemInfoCollections);
                    GetDailyPourDetail(false);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        /// <summary>
        /// After the grid's rows change, moves the selection and the current row to the first
        /// sorted row when the primary sort column is units_in_inv or units_needed. It then
        /// recalculates totals whether or not a sort is active.
        /// </summary>
        private void grdDailyPour_DataRowsChanged(object sender, EventArgs e)
        {
            string gsProcName = "grdDailyPour_DataRowsChanged";

            try
            {
                var rows = grdDailyPour.GetSortedDataRows(true);
                if (grdDailyPour.DataRows.Count > 0 && grdDailyPour.SortedColumns.Count > 0)
                {
                    // select the first row when sorted by inventory or needed units
                    if (grdDailyPour.SortedColumns[0] == grdDailyPour.Columns["units_in_inv"] || grdDailyPour.SortedColumns[0] == grdDailyPour.Columns["units_needed"])
                    {
                        grdDailyPour.SelectedRows.Clear();
                        grdDailyPour.CurrentRow = null;
                        grdDailyPour.SelectedRows.Add(rows[0]);
                        grdDailyPour.CurrentRow = rows[0];
                    }
                }
                UpdateTotals();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        /// <summary>
        /// Applies the same first-row selection as the rows-changed handler, run after a sort, but
        /// without UpdateTotals.
        /// </summary>
        private void grdDailyPour_Sorted(object sender, EventArgs e)
        {
            string gsProcName = "grdDailyPour_Sorted";

            try
            {
                var rows = grdDailyPour.GetSortedDataRows(true);
                if (grdDailyPour.DataRows.Count > 0 && grdDailyPour.SortedColumns.Count > 0)
                {
                    if (grdDailyPour.SortedColumns[0] == grdDailyPour.Columns["units_in_inv"] || grdDailyPour.SortedColumns[0] == grdDailyPour.Columns["units_needed"])
                    {
                        grdDailyPour.SelectedRows.Clear();
                        grdDailyPour.CurrentRow = null;
                        grdDailyPour.SelectedRows.Add(rows[0]);
                        grdDailyPour.CurrentRow = rows[0];
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, gsProcName, ex));
            }
        }

        #endregion

        /// <summary>
        /// Builds a system flag for MainSDIForm.CurrentPatientID with the given message and
        /// severity, using the current date for all four dates, and adds it to FlagsCollection
        /// through AddTemporaryFlag. A non-zero count in that collection is what makes the row
        /// handlers open the Flag Messages dialog.
        /// </summary>
        private void AddTempFlag(string sMsg, int iFlagSeverity)
        {
            string gsProcName = "AddTempFlag()";
            try
            {
                Flag oFlag = new Flag(0, MainSDIForm.CurrentPatientID, iFlagSeverity,
                                      sMsg,
                                      0, MainSDIForm.CurrentDate, MainSDIForm.CurrentDate, MainSDIForm.CurrentDate,
                                      MainSDIForm.CurrentDate, 0, 3, "ALL", sMsg, false
                                      , true, "SYSTEM FLAG", "SYSTEM FLAG", 0);

                FlagsCollection.AddTemporaryFlag(oFlag);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, gsProcName);
                // Errors are rethrown rather than shown, leaving their display to the caller.
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, gsProcName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, gsProcName, ex);
            }
        }
    }
}

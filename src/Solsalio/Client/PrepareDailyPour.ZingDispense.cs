/*
 * Handles the Zing pump-dispense buttons of the daily pour screen, for one selected patient row or
 * for every row in the grid. Each button click first checks permission, grid contents, Zing
 * availability and whether an open bottle matches the chosen drug and dose type. It then reads
 * values from the top filters, the detail panel and the grid rows, and validates inventory for
 * each patient. For each patient that passes, it builds a set of single doses and queues them in a
 * dictionary keyed by grid row index. The batch pump dispense form is shown with that dictionary,
 * and its status events write results back into the same grid rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using static Solsalio.Common.MethEnumerators;
using Solsalio.Controls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Patient;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense;
using Tortara.Framework.WebAPI.Inventory.Shared;
using static Solsalio.Common.Forms.AppSettings;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for PrepareDailyPour.
    /// </summary>
    internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Methods
        /// <summary>
        /// Creates a single dose collection used for pumping. 
        /// Runs logic to determine how many doses and dispense date
        /// should be created for each row.
        /// </summary>
        /// <param name="startDate">Start date is the actual date typed in the top section of the screen.</param>
        /// <param name="endDate">End date is the actual date typed in the top section of the screen.</param>
        /// <param name="includeInHouseDose">A boolean value indicating whether or not to include the inhouse dose in the patient's visit in the dosing</param>  
        private SingleDoseCollection CreateSingleDoseCollection(DateTime startDate, DateTime endDate, bool includeInHouseDose, double pdblTotalAmt, int piNoofUnits, int piDoseTypeId, int piPatientId, int piInvUnitTypeId,
                                                                int piDrugTypeId, DateTime dteDate, double pdblDoseAmount, int siteID, int piDoseNumber, string psRxNumber, bool pbMultiDoseBottle, string machineName, bool isOverride)
        {
            // Pushed onto the call stack of any TortaraException that passes through this method,
            // and used as the method name when other exceptions are wrapped.
            var CLASS_METHOD = "AddSingleDosesToSingleDoseCollection";
            try
            {
                // The collection can come back empty. An example is a multi-day range where the
                // take-on date is displayed but the dispense date is not, because neither inner
                // branch then adds a dose. Callers check Any() before queuing it.
                var singleDoseCollection = new SingleDoseCollection();
                DateTime dispenseDate = dteDate;

                // TimeSpan.Days counts only whole days, so a start and end less than 24 hours
                // apart give 0. An end before the start gives a negative count, and that case
                // falls into the multi-day branch below.
                TimeSpan timeSpan = endDate - startDate;
                int days = timeSpan.Days;

                //Pump all possible doses, regardless of day count. This handles Inhouse logic.
                if (days == 0 & includeInHouseDose)
                {
                    // With in-house dosing included, dose k gets dteDate plus k-1 days as its
                    // second date, so the first dose falls on the start day. For example, three
                    // units give offsets 0, 1 and 2.
                    for (int prescriptionDate = 1; prescriptionDate <= piNoofUnits; prescriptionDate++)
                    {
                        // Create single dose  
                        SingleDose singleDose = CreateSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, prescriptionDate, dteDate, dispenseDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                        // The date is advanced after the dose is created, so each dose uses the
                        // date set by the previous pass. This is what puts the in-house dose on
                        // dteDate itself.
                        dispenseDate = dteDate.AddDays(prescriptionDate);
                        singleDoseCollection.Add(singleDose);
                    }
                }
                else if (days == 0 && includeInHouseDose == false)
                {
                    // Without in-house dosing, the date is advanced before the dose is created, so
                    // the doses start one day later. For example, three units give offsets 1, 2
                    // and 3 from dteDate.
                    for (int prescriptionDate = 1; prescriptionDate <= piNoofUnits; prescriptionDate++)
                    {
                        // Create single dose          
                        dispenseDate = dteDate.AddDays(prescriptionDate);
                        SingleDose singleDose = CreateSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, prescriptionDate, dteDate, dispenseDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                        singleDoseCollection.Add(singleDose);
                    }
                }
                else
                {
                    // Multi-day range with both dates displayed. The dose numbers and both dates
                    // come from rows returned by a stored procedure, not from the unit count.
                    if (mbDisplayDispenseDate && mbDisplayTakeOnDate)
                    {
                        DataSet dsDosingLabels = new DataSet();
                        if (isOverride == true)
                        {
                            // The override procedure takes the start and end dates, unit count,
                            // drug and dose types and site. None of these are passed to the label
                            // retrieval procedure below. The call blocks on .Result until the data
                            // arrives.
                            dsDosingLabels = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("prepare_daily_pour_override_records_p", false, new object[] { MainSDIForm.appObject.UserID, machineName, "DAILY_POUR_OVERRIDE", piPatientId, startDate, endDate, pdblDoseAmount, piDoseNumber, piDrugTypeId, piDoseTypeId, pbMultiDoseBottle, piNoofUnits, includeInHouseDose, psRxNumber, siteID })).Result;
                        }
                        else
                        {
                            // The arguments are passed as a params list ending in null, not as an
                            // explicit object array. The call blocks on .Result like the override
                            // call.
                            dsDosingLabels = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_dosing_labels_retrieve_p", false, machineName, "DAILY_POUR_DOSING", MainSDIForm.appObject.UserID, piPatientId, includeInHouseDose, pdblDoseAmount, piDoseNumber, psRxNumber, pbMultiDoseBottle, null)).Result;
                        }
                        // One dose is made per returned row, using pdblDoseAmount rather than
                        // pdblTotalAmt. Each row must have dose_number, dispense_date and
                        // take_on_date values that convert, and the DataSet must contain at least
                        // one table.
                        for (int x = 0; x < dsDosingLabels.Tables[0].Rows.Count; x++)
                        {
                            SingleDose singleDose = CreateSingleDose(pdblDoseAmount, piDrugTypeId, piDoseTypeId, 1, piPatientId, Convert.ToInt32(dsDosingLabels.Tables[0].Rows[x]["dose_number"]), Convert.ToDateTime(dsDosingLabels.Tables[0].Rows[x]["dispense_date"]), Convert.ToDateTime(dsDosingLabels.Tables[0].Rows[x]["take_on_date"]), false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                            singleDoseCollection.Add(singleDose);
                        }

                    }
                    // This check is separate from the one above. When both flags are true it is
                    // skipped, so doses are never added twice. When the take-on date is shown but
                    // the dispense date is not, neither block runs.
                    if (!mbDisplayTakeOnDate)
                    {
                        if (!mbDisplayDispenseDate)
                        {
                            // With neither date displayed, the multi-day case falls back to the
                            // same day-offset loop used for the no-in-house, same-day case,
                            // starting at dteDate plus one day.
                            for (int prescriptionDate = 1; prescriptionDate <= piNoofUnits; prescriptionDate++)
                            {
                                // Create single dose          
                                dispenseDate = dteDate.AddDays(prescriptionDate);
                                SingleDose singleDose = CreateSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, prescriptionDate, dteDate, dispenseDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                                singleDoseCollection.Add(singleDose);
                            }
                        }
                        else
                        {
                            DataSet dsDosingLabels = new DataSet();
                            if (isOverride == true)
                            {
                                dsDosingLabels = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("prepare_daily_pour_override_records_p", false, new object[] { MainSDIForm.appObject.UserID, machineName, "DAILY_POUR_OVERRIDE", piPatientId, startDate, endDate, pdblDoseAmount, piDoseNumber, piDrugTypeId, piDoseTypeId, pbMultiDoseBottle, piNoofUnits, includeInHouseDose, psRxNumber, siteID })).Result;
                            }
                            else
                            {
                                dsDosingLabels = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_dosing_labels_retrieve_p", false, machineName, "DAILY_POUR_DOSING", MainSDIForm.appObject.UserID, piPatientId, includeInHouseDose, pdblDoseAmount, piDoseNumber, psRxNumber, pbMultiDoseBottle, null)).Result;
                            }
                            // The row count comes from the procedure. Only dose_number and
                            // dispense_date are read from each row.
                            for (int x = 0; x < dsDosingLabels.Tables[0].Rows.Count; x++)
                            {
                                // The second date is computed from the row position rather than
                                // read from the row. For example, rows 0, 1 and 2 get dteDate plus
                                // 1, 2 and 3 days.
                                dispenseDate = dteDate.AddDays(x + 1);
                                SingleDose singleDose = CreateSingleDose(pdblDoseAmount, piDrugTypeId, piDoseTypeId, 1, piPatientId, Convert.ToInt32(dsDosingLabels.Tables[0].Rows[x]["dose_number"]), Convert.ToDateTime(dsDosingLabels.Tables[0].Rows[x]["dispense_date"]), dispenseDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                                singleDoseCollection.Add(singleDose);
                            }
                        }
                    }
                }

                return singleDoseCollection;
            }
            catch (TortaraException exception)
            {
                // Known exceptions are passed on with this method added to their call stack. Any
                // other failure, including an AggregateException from the blocking .Result calls,
                // is wrapped as a TortaraException.
                exception.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw exception;
            }
            catch (SqlException exp)
            {
                // SQL errors are wrapped with an empty message, keeping the original as the inner
                // exception.
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, exp);
            }
            finally
            {
                // Runs on every exit, including early returns and thrown exceptions.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sends only the selected patient row to the pump, using the amount and unit count typed
        /// in the detail panel rather than the row's own values. Every failure is shown to the user
        /// here instead of being rethrown.
        /// </summary>
        private void btnZingSelected_Click(object sender, EventArgs e)
        {
            var CLASS_METHOD = nameof(btnZingSelected_Click);

            try
            {
                int doseTypeId;
                int drugTypeId;

                // The guards run in order: permission, a non-empty grid, then Zing availability.
                // Each one ends the click with a message.
                if (!mbHasPreparePermission)
                {
                    MessageBox.Show("You dont have security to Prepare Units.", "Application Message");
                    return;
                }

                if (grdDailyPour.DataRows.Count <= 0)
                {
                    MessageBox.Show("Patients need to be in the grid before attempting to pump.", "Empty Grid");
                    return;
                }

                if (ZingDosing == false)
                {
                    MessageBox.Show("Zing is not available for this configuration.");
                    return;
                }

                // Gather information for the selected row
                GetRowsAndCurrentRowInfo(out bool multipleSelected, out int selectedIndex, out ReadOnlyDataRowList rows);
                // A selected index of 0 with no multiple selection is treated as no patient
                // selected.
                if (selectedIndex == 0 && multipleSelected == false)
                {
                    MessageBox.Show("A patient in the grid must be selected.", "Patient Selection Requirement");
                    return;
                }

                // The panel text is parsed directly, so blank or non-numeric text throws a
                // FormatException. That exception is shown through the general handler below.
                GetValuesFromDetailPanel(out double totalAmountFromPanel, out int unitDoseType, out int totalUnitsNeededFromPanel);

                bool isOverRide = true;  // Always override in the Daily Pour screen

                // The dose type and drug type from the top filters are used for the bottle check
                // and the split inventory. The grid row's own dose and drug type ids are used for
                // the doses.
                GetValuesFromAboveGrid(out DateTime startDate, out DateTime endDate, out bool includeInHouseDose, out int bulkBottleCountTypeId, out doseTypeId, out drugTypeId, out  int siteId);

                string zingWorkstationName = AppSettings.ZingWorkstationName;

                // Get information about the inventory that is available
                OpenBottleCollection openBottleCollection = MainSDIForm.LoadOpenBottleCollection(zingWorkstationName);
                // Blocks on .Result until the bulk bottle list for the Zing workstation returns.
                // The list is reused for the split inventory, the validation and the dispense
                // form.
                BulkBottleInfoCollection bulkBottleCollection = Task.Run(() => BulkBottleInfoServiceWrapper.GetBulkBottleCollection(zingWorkstationName, null)).Result;

                // The click stops unless at least one open bottle on the Zing workstation matches
                // both the filter dose type and the filter drug type.
                if (!openBottleCollection.Any(a => a.DoseTypeId == doseTypeId && a.DrugTypeId == drugTypeId))
                {
                    MessageBox.Show(
                        "Zing does not have an open bottle in Solsalio.",
                        "Zing Bottle Requirement");

                    return;
                }

                // Keyed by grid row index. The dispense form reports that index back in its status
                // event, which is how a result finds its row.
                Dictionary<int, BatchPumpDispenseCollection> batchPumpDispenseCollections = new Dictionary<int, BatchPumpDispenseCollection>();

                batchPumpDispenseCollections.Clear();

                // Reads every column of the selected row. Only some of the values are used further
                // down.
                GetValuesFromGrid(rows, selectedIndex, out int patientId, out string displayId, out string patientName, out int rxSiteId, out string rxNumber,
                                  out int doseNumber, out int drugTypeIdGrid, out string drugTypeDesc, out int fieldDoseTypeId, out string doseTypeDesc,
                                  out double totalAmountPerUnit, out int totalUnitsNeeded, out int totalUnitsInInventory, out int noOfUnits, out int oldUnits, out bool multiDoseBottle, out int totalOnHandUnits, out string zingStatus);

                // For labels
                LabelPrinter printer = new LabelPrinter(MainSDIForm.Server);

                // Fills individual labels under the override mode. The start date is passed as
                // both the from and to date string.
                printer.FillPrepIndividualLabels(siteId, MainSDIForm.appObject.UserID, AppSettings.ZingWorkstationName, "DAILY_POUR_OVERRIDE", startDate.ToString(), startDate.ToString(), patientId, totalAmountFromPanel, doseNumber, totalUnitsNeededFromPanel,
                    1, drugTypeIdGrid, fieldDoseTypeId, "", "", false, "", true, false, false, LabelOptions.Batch, false, false, false, "");

                // The split is calculated for the panel's total amount and a single unit, against
                // the current bulk bottle list and the filter site.
                SplitInventory splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(totalAmountFromPanel, doseTypeId, 1, drugTypeId, bulkBottleCollection, siteId);

                // A row is queued only when validation passes and the panel asks for at least one
                // unit.
                if (ValidateDailyPourForPatient(splitInventory, totalAmountFromPanel, totalUnitsNeededFromPanel, openBottleCollection, bulkBottleCollection, rxSiteId, drugTypeDesc, fieldDoseTypeId, out string inventoryDescription) == true

                    && totalUnitsNeededFromPanel > 0)
                {

                    // Both amount parameters receive the panel total. The start date serves as
                    // both the range start and the base date for dose dates.
                    SingleDoseCollection singleDoseCollection = CreateSingleDoseCollection(startDate, endDate, includeInHouseDose, totalAmountFromPanel,
                        totalUnitsNeededFromPanel, fieldDoseTypeId, patientId, bulkBottleCountTypeId, drugTypeIdGrid, startDate, totalAmountFromPanel, rxSiteId,
                        doseNumber, rxNumber, multiDoseBottle, zingWorkstationName, isOverRide);

                    if (singleDoseCollection != null && singleDoseCollection.Any()) // Needed to prevent issues with illogical takeon dates
                    {
                        // Update grid row and display to the user
                        rows[selectedIndex].Cells["Zing Status"].Value = "Pending";
                        // The batch is created in the same Pending state just written to the grid
                        // row, so the grid and the dispense form begin in agreement.
                        BatchPumpDispenseCollection singleBatch = new BatchPumpDispenseCollection(displayId, patientId, singleDoseCollection, splitInventory, "Pending", doseNumber);
                        batchPumpDispenseCollections.Add(selectedIndex, singleBatch);
                    }
                }
                else
                {
                    // If the daily pour has been in an unknown or not sent status clear it and make one attempt
                    if (zingStatus == "Not Sent")
                    {
                        // A row still marked Not Sent that fails validation is moved to Error.
                        // Rows in any other status are left unchanged.
                        rows[selectedIndex].Cells["Zing Status"].Value = "Error";
                    }
                }

                // Send all and display to the BatchPumpDispense Screen
                // BatchPumpDispense screen has its own logic for handling issues that happen with the pumping such as refresh, remove selected, etc.
                if (batchPumpDispenseCollections.Any())
                {
                    // The handlers are attached before Display and removed after it returns. Grid
                    // updates from status events can therefore arrive only while the dispense form
                    // is showing.
                    BatchPumpDispenseForm = null;
                    BatchPumpDispenseForm = new BatchPumpDispense(batchPumpDispenseCollections, doseTypeId, drugTypeId, "DAILY_POUR_OVERRIDE", includeInHouseDose);
                    BatchPumpDispenseForm.RemoveInventory += RemoveInventoryForBatchPumpDispense;
                    BatchPumpDispenseForm.UpdatePrepareDailyPourDosingStatus += UpdateGridRowFromBatchPumpDispense;
                    // Display returns a response DTO. The two calls below use it to update the
                    // rows of patients that were canceled or left undosed.
                    BatchPumpDispenseScreenDTO responseDTO = BatchPumpDispenseForm.Display(MainSDIForm, bulkBottleCollection, 1, AppSettings.ZingWorkstationName);
                    BatchPumpDispenseForm.UpdatePrepareDailyPourDosingStatus -= UpdateGridRowFromBatchPumpDispense;
                    BatchPumpDispenseForm.RemoveInventory -= RemoveInventoryForBatchPumpDispense;
                    BatchPumpDispenseForm.Dispose();

                    // Update the grid to handle the canceled patients in the response
                    UpdateGridForCanceledPatients(rows, batchPumpDispenseCollections, responseDTO, out List<string> canceledPatients);
                    UpdateGridForUndosedPatients(rows, batchPumpDispenseCollections, responseDTO);

                    // Other screens are told that inventory changed, but only when a batch was
                    // actually sent.
                    MainSDIForm.OnInventoryChanged();
                }
                else
                {
                    // Also shown when validation passed but no doses were created, because that
                    // path queues nothing and leaves the row status unchanged.
                    MessageBox.Show("The patient is unable to be prepared. Either prepare by hand or prepare by pump.", "Invalid Patient");
                }
            }
            catch (TortaraException exception)
            {
                // Errors are displayed rather than rethrown, because this runs as a button click
                // handler with no caller to catch them.
                exception.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (Exception generalException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, generalException));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the detail panel. Text fields are parsed as invariant numbers, and non-numeric
        /// text throws before any work is done.
        /// </summary>
        private void GetValuesFromDetailPanel(out double totalAmountFromPanel, out int unitDoseType, out int totalUnitsNeededFromPanel)
        {
            totalAmountFromPanel = double.Parse(txtTotalamount.Text);
            unitDoseType = Convert.ToInt32(cboUnitDoseType.SelectedValue);
            totalUnitsNeededFromPanel = Convert.ToInt32(txtNoOfUnits.Text);
        }

        /// <summary>
        /// Reads the filters above the grid. Any combo box with no selected value throws a
        /// NullReferenceException at ToString, and that exception is shown by the calling click
        /// handler.
        /// </summary>
        private void GetValuesFromAboveGrid(out DateTime startDate, out DateTime endDate, out bool includeInHouseDose, out int bulkTypeId,
                                            out int doseTypeId, out int drugTypeId, out int siteId)
        {
            startDate = Convert.ToDateTime(dteStartDate.BindableValue);
            endDate = Convert.ToDateTime(dteEndDate.BindableValue);
            includeInHouseDose = chkIncludeInhouseDose.Checked;
            bulkTypeId = Convert.ToInt32(cboBulkType.SelectedValue.ToString());
            doseTypeId = Convert.ToInt32(cboDoseType.SelectedValue.ToString());
            drugTypeId = Convert.ToInt32(cboDrugType.SelectedValue.ToString());
            siteId = Convert.ToInt32(cboSiteFilter.SelectedValue.ToString());
        }

        /// <summary>
        /// Reads one grid row by column caption. A null cell throws at ToString, and the Multi-dose
        /// bottle cell must convert to the text True or False.
        /// </summary>
        private void GetValuesFromGrid(ReadOnlyDataRowList rows, int rowIndex, out int patientId, out string displayId, out string patientName,
                                       out int siteId, out string rxNumber, out int doseNumber, out int drugTypeId, out string drugTypeDesc, out int doseTypeId, out string doseTypeDesc, out double totalAmountPerUnit,
                                       out int totalUnitsNeeded, out int totalUnitsInInventory, out int noOfUnits, out int oldUnits,
                                       out bool multiDoseBottle, out int totalOnHandUnits, out string zingStatus)
        {
            patientId = Convert.ToInt32(rows[rowIndex].Cells["Value"].Value.ToString());
            displayId = rows[rowIndex].Cells["Patient Code"].Value.ToString();
            patientName = rows[rowIndex].Cells["Patient Name"].Value.ToString();
            siteId = Convert.ToInt32(rows[rowIndex].Cells["Site Value"].Value.ToString());
            rxNumber = rows[rowIndex].Cells["Rx Number"].Value.ToString();
            doseNumber = Convert.ToInt32(rows[rowIndex].Cells["Dose Number"].Value.ToString());
            drugTypeId = Convert.ToInt32(rows[rowIndex].Cells["Drug Type Value"].Value.ToString());
            drugTypeDesc = rows[rowIndex].Cells["Drug Type"].Value.ToString();
            doseTypeId = Convert.ToInt32(rows[rowIndex].Cells["Dose Type Value"].Value.ToString());
            doseTypeDesc = rows[rowIndex].Cells["Dose Type"].Value.ToString();
            totalAmountPerUnit = Convert.ToDouble(rows[rowIndex].Cells["Total amount"].Value.ToString());
            totalUnitsNeeded = Convert.ToInt32(rows[rowIndex].Cells["Total units needed"].Value.ToString());
            totalUnitsInInventory = Convert.ToInt32(rows[rowIndex].Cells["Total units in inventory"].Value.ToString());
            noOfUnits = int.Parse(rows[rowIndex].Cells["No Of Units"].Value.ToString());
            oldUnits = Convert.ToInt32(rows[rowIndex].Cells["Old Units"].Value.ToString());
            multiDoseBottle = Convert.ToBoolean(rows[rowIndex].Cells["Multi-dose bottle"].Value.ToString());
            totalOnHandUnits = Convert.ToInt32(rows[rowIndex].Cells["Total On-hand Unit"].Value.ToString());
            zingStatus = rows[rowIndex].Cells["Zing Status"].Value.ToString();
        }

        /// <summary>
        /// Sends every eligible grid row to the pump at once, using each row's own amount and unit
        /// count. The override flag is still set, so doses come from the override procedure, while
        /// the dispense form is opened in DAILY_POUR_DOSING mode.
        /// </summary>
        private void btnZingBatch_Click(object sender, EventArgs e)
        {
            var CLASS_METHOD = nameof(btnZingBatch_Click);

            try
            {
                int doseTypeId;
                int drugTypeId;

                if (!mbHasPreparePermission)
                {
                    MessageBox.Show("You dont have security to Prepare Units.", "Application Message");
                    return;
                }

                if (grdDailyPour.DataRows.Count <= 0)
                {
                    MessageBox.Show("Patients need to be in the grid before attempting to pump.", "Empty Grid");
                    return;
                }

                if (ZingDosing == false)
                {
                    MessageBox.Show("Zing is not available for this configuration.");
                    return;
                }

                GetValuesFromAboveGrid(out DateTime startDate, out DateTime endDate, out bool includeInHouseDose, out int bulkBottleCountTypeId,
                                       out doseTypeId, out drugTypeId, out int siteId);

                string zingWorkstationName = AppSettings.ZingWorkstationName;
                OpenBottleCollection openBottleCollection = MainSDIForm.LoadOpenBottleCollection(zingWorkstationName);
                BulkBottleInfoCollection bulkBottleCollection = Task.Run(() => BulkBottleInfoServiceWrapper.GetBulkBottleCollection(zingWorkstationName, null)).Result;

                // Unlike the single-row click, the bottle check runs before any grid rows are
                // read.
                if (!openBottleCollection.Any(a => a.DoseTypeId == doseTypeId && a.DrugTypeId == drugTypeId))
                {
                    MessageBox.Show(
                        "Zing does not have an open bottle in Solsalio.",
                        "Zing Bottle Requirement");

                    return;
                }

                // Gather information for the selected row
                GetRowsAndCurrentRowInfo(out bool multipleSelected, out int selectedIndex, out ReadOnlyDataRowList rows);

                Dictionary<int, BatchPumpDispenseCollection> batchPumpDispenseCollections = new Dictionary<int, BatchPumpDispenseCollection>();

                bool isOverride = true;  // Always override in the daily pour screen

                // Every row in the list is visited, whatever is selected. The loop index becomes
                // the dictionary key that status events later map back to the row.
                for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
                {
                    GetValuesFromGrid(rows, rowIndex, out int patientId, out string displayId, out string patientName, out int rxSiteId, out string rxNumber, out int doseNumber, out int drugTypeIdGrid, out string drugTypeDesc, out int doseTypeIdGrid, out string doseTypeDesc,
                                      out double totalAmountPerUnit, out int totalUnitsNeeded, out int totalUnitsInInventory, out int noOfUnits, out int oldUnits,
                                      out bool multiDoseBottle, out int totalOnHandUnits, out string zingStatus);

                    // The row's own total amount is combined with the filter dose type, filter
                    // drug type and filter site to calculate the split.
                    SplitInventory splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(totalAmountPerUnit, doseTypeId, 1, drugTypeId, bulkBottleCollection, siteId);

                    // Only rows still marked Not Sent with at least one unit needed are queued.
                    // Rows already Pending, Error or Finished are skipped, so a second click does
                    // not resend them.
                    if (ValidateDailyPourForPatient(splitInventory, totalAmountPerUnit, noOfUnits, openBottleCollection, bulkBottleCollection, rxSiteId, drugTypeDesc, doseTypeIdGrid, out string inventoryDescription) == true && zingStatus == "Not Sent" &&

                         totalUnitsNeeded > 0)
                    {

                        // The row's No Of Units sets how many doses the same-day and
                        // undisplayed-date paths create.
                        SingleDoseCollection singleDoseCollection = CreateSingleDoseCollection(startDate, endDate, includeInHouseDose, totalAmountPerUnit,
                            noOfUnits, doseTypeIdGrid, patientId, bulkBottleCountTypeId, drugTypeIdGrid, startDate, totalAmountPerUnit, rxSiteId,
                            doseNumber, rxNumber, multiDoseBottle, zingWorkstationName, isOverride);

                        if (singleDoseCollection != null && singleDoseCollection.Any()) // Needed to prevent issues with illogical takeon dates
                        {
                            // Update grid row and display to the user
                            rows[rowIndex].Cells["Zing Status"].Value = "Pending";
                            BatchPumpDispenseCollection singleBatch = new BatchPumpDispenseCollection(displayId, patientId, singleDoseCollection, splitInventory, "Pending", doseNumber);
                            batchPumpDispenseCollections.Add(rowIndex, singleBatch);
                        }
                    }
                    else
                    {
                        // If the daily pour is in an unknown state, and the user tries to prepare it, it will place it into the error state and give them one try
                        if (zingStatus == "Not Sent")
                        {
                            // Not Sent rows that fail validation or need no units move to Error.
                            // Other rows keep their status.
                            rows[rowIndex].Cells["Zing Status"].Value = "Error";
                        }
                    }
                }

                // Send all and display to the BatchPumpDispense Screen
                // BatchPumpDispense screen has it's own logic for handling issues that happen with the pumping such as refresh, remove selected, etc.
                if (batchPumpDispenseCollections.Any())
                {
                    BatchPumpDispenseForm = null;
                    // Every queued row goes to a single dispense form, together with the filter
                    // dose and drug type.
                    BatchPumpDispenseForm = new BatchPumpDispense(batchPumpDispenseCollections, doseTypeId, drugTypeId, "DAILY_POUR_DOSING", includeInHouseDose);
                    BatchPumpDispenseForm.RemoveInventory += RemoveInventoryForBatchPumpDispense;
                    BatchPumpDispenseForm.UpdatePrepareDailyPourDosingStatus += UpdateGridRowFromBatchPumpDispense;
                    BatchPumpDispenseScreenDTO responseDTO = BatchPumpDispenseForm.Display(MainSDIForm, bulkBottleCollection, 1, AppSettings.ZingWorkstationName);
                    BatchPumpDispenseForm.RemoveInventory -= RemoveInventoryForBatchPumpDispense;
                    BatchPumpDispenseForm.UpdatePrepareDailyPourDosingStatus -= UpdateGridRowFromBatchPumpDispense;
                    BatchPumpDispenseForm.Dispose();

                    // Update the grid to handle the canceled patients in the response
                    UpdateGridForCanceledPatients(rows, batchPumpDispenseCollections, responseDTO, out List<string> canceledPatients);
                    UpdateGridForUndosedPatients(rows, batchPumpDispenseCollections, responseDTO);

                    MainSDIForm.OnInventoryChanged();
                }
                else
                {
                    MessageBox.Show("The remaining patients are unable to be prepared as a batch. Either prepare by hand or prepare by pump for the remaining patients.", "Invalid Patient List");
                }
            }
            catch (TortaraException exception)
            {
                exception.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Tortara.Framework.Common.Error.Show(exception);
            }
            catch (Exception generalException)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, generalException));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Called by the dispense form for each status change. The row list is fetched again so the
        /// event's grid index can be applied to the current grid rows.
        /// </summary>
        private void UpdateGridRowFromBatchPumpDispense(object sender, DosingStatusChangedEventArgs e)
        {
            // Identify the current row
            GetRowsAndCurrentRowInfo(out bool multipleSelected, out int selectedIndex, out ReadOnlyDataRowList rows);

            // Update the row associated to the dosing status changed event
            UpdateGridForZing(e.PrepareDailyPourGridIndex, e.Status, rows, e.DosesDispensed);
        }

        /// <summary>
        /// Writes the reported status to the row. Only a Finished status also changes the counts.
        /// </summary>
        private static void UpdateGridForZing(int index, string status, ReadOnlyDataRowList rows, int dosesDispensed)
        {
            rows[index].Cells["Zing Status"].Value = status;

            // Example: on-hand 4, in inventory 4 and 3 doses dispensed give on-hand 7, in
            // inventory 7 and No Of Units 0.
            if (status == "Finished")
            {
                // The casts unbox directly, so each cell must hold a boxed int. Any other stored
                // type throws an InvalidCastException.
                int totalUnits = (int)rows[index].Cells["Total units needed"].Value;
                int oldUnits = (int)rows[index].Cells["Old Units"].Value;
                int noOfUnits = (int)rows[index].Cells["No Of Units"].Value;
                int totalUnitsInInventory = (int)rows[index].Cells["Total units in inventory"].Value;
                int totalOnHandUnits = (int)rows[index].Cells["Total On-hand Unit"].Value;
                rows[index].Cells["Total On-hand Unit"].Value = totalOnHandUnits + dosesDispensed;
                rows[index].Cells["No Of Units"].Value = 0;
                rows[index].Cells["Total units in inventory"].Value = totalUnitsInInventory + dosesDispensed;
            }
        }
        #endregion
    }
}

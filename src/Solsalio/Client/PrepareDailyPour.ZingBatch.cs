#region Using directives
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Report.Rendering;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Janus.Windows.CalendarCombo;
using Solsalio.Integration.Forms;
using Solsalio.Integration;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.BatchPumpDispense;
using Microsoft.Win32;
using SplitInventory = Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory;
using SingleDose = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose;
using SingleDoseCollection = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection;
#endregion

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for PrepareDailyPour.
	/// </summary>
	internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Class level properties
        /// <summary>
        /// Each value is a cell index into a grid row, so the order must match the column order of
        /// the grid; adding or moving a column means renumbering from here.
        /// </summary>
        enum GridColumns : int
		{
			colPatientId = 0,
			colDisplayId,
			colPatientName,
            colSiteId,
			colRxNumber,
			colDoseNumber,
			colDrugTypeId,
			colDrugTypeDesc,
			colDoseTypeId,
			colDoseTypeDesc,
			colUnitAmount,
			colTotalUnitsNeeded,
			colUnitsInInventory,
			colRemainingUnits,
            colOldUnits,
            colMultiDoseBottle,
			colTotalOnHandUnits,
            colZingStatus
        };
        #endregion Class level properties

        #region Zing Extensions version 4.4

        /// <summary>
        /// The indices in status.IndicesNotDosed are positions in rows, and only those rows get
        /// their status cell changed.
        /// </summary>
        private static void UpdateGridForUndosedPatients(ReadOnlyDataRowList rows, Dictionary<int, BatchPumpDispenseCollection> gridRowIndicesBeingProcessed, BatchPumpDispenseScreenDTO status)
        {
            foreach (int index in status.IndicesNotDosed)
            {
                rows[index].Cells[(int)GridColumns.colZingStatus].Value = "Not Sent";
            }
        }

        /// <summary>
        /// Returns true only when at least one row was canceled. The out list is always created, is
        /// empty when nothing was canceled, and holds display IDs in the order of IndicesCanceled.
        /// </summary>
        private static bool UpdateGridForCanceledPatients(ReadOnlyDataRowList rows, Dictionary<int, BatchPumpDispenseCollection> gridRowIndicesBeingProcessed, BatchPumpDispenseScreenDTO status, out List<string> patientDisplayIds)
        {
            patientDisplayIds = new List<string>(); ;

            if (status.IndicesCanceled.Count > 0)
            {
                foreach (int index in status.IndicesCanceled)
                {
                    // This throws if the display ID cell holds null, and the catch-all in the
                    // caller reports it.
                    string patientId = rows[index].Cells[(int)GridColumns.colDisplayId].Value.ToString();

                    patientDisplayIds.Add(patientId);

                    // The display ID is read before the status is overwritten, so the list and the
                    // grid stay in step row by row.
                    rows[index].Cells[(int)GridColumns.colZingStatus].Value = "Canceled";
                }
                return true;
            }
            return false;
        }

        #endregion Zing Extensions

        #region Event Handling

        //The source info lists every bottle of the batch, since we can't tell which one a dose came from
        //e.g. "100110115;100110116" doesn't tell us if the med came from 100110115 or 100110116, so we just record it all
        private string BuildSourceInfoStringForBatch(SplitInventory poSplitInventory, long plPrimarySplitBottleId, long plSecondarySplitBottleId, long plThirdSplitBottleId)
        {
			// The current method name is recorded in the call stack of any exception raised below.
			string psCurrentMethod = "BuildSourceInfoString";

            try
            {
                //We take all bottles in the batch because we wont know which one they actually came from
                string sourceInfo = "";
                // A part is written only when both its amount and its bulk bottle ID are positive,
                // so unused slots add nothing. When no part qualifies, the result is an empty
                // string.
                if (poSplitInventory.PrimaryAmount > 0 && poSplitInventory.PrimarySourceBulkBottleId > 0)
                {
                    if (plPrimarySplitBottleId > 0)
                    {
                        // Entries look like bulk,split-amount, or bulk-amount when there is no
                        // split bottle. For example, bulk 100110115 with split 7 and amount 30
                        // gives "100110115,7-30".
                        sourceInfo = poSplitInventory.PrimarySourceBulkBottleId.ToString() + "," + plPrimarySplitBottleId.ToString() + "-" + poSplitInventory.PrimaryAmount.ToString();
                    }
                    else
                    {
                        sourceInfo = poSplitInventory.PrimarySourceBulkBottleId.ToString() + "-" + poSplitInventory.PrimaryAmount.ToString();
                    }
                }

                if (poSplitInventory.SecondaryAmount > 0 && poSplitInventory.SecondarySourceBulkBottleId > 0)
                {
                    // The ";" goes only between entries, so the string never starts or ends with a
                    // separator, even when the primary part is skipped.
                    if (sourceInfo.Length > 0)
                    {
                        sourceInfo += ";";
                    }
                    if (plSecondarySplitBottleId > 0)
                    {
                        sourceInfo = sourceInfo + poSplitInventory.SecondarySourceBulkBottleId.ToString() + "," + plSecondarySplitBottleId.ToString() + "-" + poSplitInventory.SecondaryAmount.ToString();
                    }
                    else
                    {
                        sourceInfo = sourceInfo + poSplitInventory.SecondarySourceBulkBottleId.ToString() + "-" + poSplitInventory.SecondaryAmount.ToString();
                    }
                }

                if (poSplitInventory.ThirdAmount > 0 && poSplitInventory.ThirdSourceBulkBottleId > 0)
                {
                    if (sourceInfo.Length > 0)
                    {
                        sourceInfo += ";";
                    }
                    if (plThirdSplitBottleId > 0)
                    {
                        sourceInfo = sourceInfo + poSplitInventory.ThirdSourceBulkBottleId.ToString() + "," + plThirdSplitBottleId.ToString() + "-" + poSplitInventory.ThirdAmount.ToString();
                    }
                    else
                    {
                        sourceInfo = sourceInfo + poSplitInventory.ThirdSourceBulkBottleId.ToString() + "-" + poSplitInventory.ThirdAmount.ToString();
                    }
                }

                return sourceInfo;

            }
            catch (TortaraException nex)
            {
                // Known exceptions get this frame pushed onto their call stack and are rethrown.
                // All others are wrapped with this class and method name.
                nex.CallStack.Push(CLASS_NAME, psCurrentMethod);
                throw nex;
            }
            catch (SqlException sqlexc)
            {
                throw new TortaraException("", CLASS_NAME, psCurrentMethod, sqlexc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, psCurrentMethod, exc);
            }
        }

        private void RemoveInventoryForBatchPumpDispense(object sender, InventoryRemovalEventArgs e)
        {
            SplitInventory splitInventory = e.SplitInventory;
            // The source bulk IDs are passed in the split-bottle slots, so each qualifying part is
            // written as bulk,bulk-amount.
            String sourceInfo = BuildSourceInfoStringForBatch(splitInventory, splitInventory.PrimarySourceBulkBottleId, splitInventory.SecondarySourceBulkBottleId, splitInventory.ThirdSourceBulkBottleId);
            PrepareUnitsForBatch(e.SingleDoseCollection, sourceInfo, Solsalio.Common.Forms.AppSettings.ZingWorkstationName);
        }

        /// <summary>
        /// Creates units from split inventory transferring them to the patient using the barcoded patient ID of the patient dose and tracks the user transfering from bulk.
        /// </summary>
        public bool PrepareUnitsForBatch(SingleDoseCollection poSingleDoseCollection, String psSourceInfo, String machineName)
        {
			string psCurrentMethod = "PrepareUnits(SingleDoseCollection poSingleDoseCollection)";

            try
            {
                bool bSuccess = true;

                this.Cursor = Cursors.WaitCursor;

                // The ID list is cleared on every call, so it holds only the units created by this
                // batch.
                sAddedIDList = "";

                foreach (SingleDose singleDose in poSingleDoseCollection)
                {
                    // The expiration date and site are read from the screen controls for each
                    // dose, so every unit in the batch gets the current values of those controls.
                    object objExpirationDate = dteExpirationDate.BindableValue;
                    int siteId = System.Convert.ToInt32(cboSiteFilter.SelectedValue);

                    // Task.Run with .Result blocks the UI thread until the remote call finishes,
                    // and it keeps that call off the form's synchronization context. Output slots
                    // 14 and 15 of the argument array are read back below.
                    NetSqlParameterCollection outputParameterCollection = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetOutputParameterValues("inv_transfer_bulk_to_new_unit_p",
                        new object[] { siteId, 2, singleDose.DrugTypeId, singleDose.PrimaryDoseTypeId, psSourceInfo,
                        1,singleDose.DoseAmount,singleDose.PatientID,objExpirationDate,
                        singleDose.DoseDate, MainSDIForm.appObject.UserID, machineName,"", 0, 0, ""/*pkgCode*/})).Result;

                    // A negative value in output 14 marks a failed transfer. That dose adds
                    // nothing to the ID list, and the loop goes on with the next dose.
                    if (int.Parse(outputParameterCollection[14].Value.ToString()) < 0)
                    {
                        bSuccess = false;
                    }
                    else
                    {
                        // New unit IDs are joined with ";" and have no leading separator. For
                        // example, units 12 then 13 give "12;13".
                        if (sAddedIDList.CompareTo("") == 0)
                        {
                            sAddedIDList = outputParameterCollection[15].Value.ToString();
                        }
                        else
                        {
                            sAddedIDList = sAddedIDList + ";" + outputParameterCollection[15].Value.ToString();
                        }
                    }
                }

                // The result is false when any dose failed, and it is true when the collection is
                // empty.
                return bSuccess;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, psCurrentMethod);
                throw nex;
            }
            catch (SqlException sqlexc)
            {
                throw new TortaraException("", CLASS_NAME, psCurrentMethod, sqlexc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, psCurrentMethod, exc);
            }
        }

        private void btnZingCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// To prevent clicking on the Zing button without reset all the values we incremented,
        /// we disable the Zing button as soon as an edit is made to one of those
        /// </summary>
        private void txtNoOfUnits_Leave(object sender, EventArgs e)
        {
            btnZingBatch.Enabled = false;
        }

        /// <summary>
        /// To prevent clicking on the Zing button without reset all the values we incremented,
        /// we disable the Zing button as soon as an edit is made to one of those
        /// </summary>
        private void txtTotalamount_Leave(object sender, EventArgs e)
        {
            btnZingBatch.Enabled = false;
        }

        /// <summary>
        /// To prevent clicking on the Zing button without reset all the values we incremented,
        /// we disable the Zing button as soon as an edit is made to one of those
        /// </summary>
        private void txtPatientId_Leave(object sender, EventArgs e)
        {
            btnZingBatch.Enabled = false;
        }

        /// <summary>
        /// To prevent clicking on the Zing button without reset all the values we incremented,
        /// we disable the Zing button as soon as an edit is made to one of those
        /// </summary>
        private void dteExpirationDate_Leave(object sender, EventArgs e)
        {
            btnZingBatch.Enabled = false;
        }

        /// <summary>
        /// To prevent clicking on the Zing button without reset all the values we incremented,
        /// we disable the Zing button as soon as an edit is made to one of those
        /// </summary>
        private void cboUnitDoseType_Leave(object sender, EventArgs e)
        {
            btnZingBatch.Enabled = false;
        }

        /// <summary>
        /// To prevent clicking on the Zing button without reset all the values we incremented,
        /// we disable the Zing button as soon as an edit is made to one of those
        /// </summary>
        private void ctrlSplitInventoryBreakdown_Click(object sender, EventArgs e)
        {
            btnZingBatch.Enabled = false;
        }
        #endregion Event Handling
    }
}

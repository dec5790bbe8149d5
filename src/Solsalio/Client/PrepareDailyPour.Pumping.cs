/*
 * Turns the selected daily-pour grid row and the form's date range into a collection of single
 * doses. It then either keeps that collection as a preview or sends it through the pump dispense
 * dialog. BuildSingleDoseCollection and PumpDoses build doses the same way: each replaces the
 * shared moSingleDoseCollection and reads dose number, amount, Rx number and multi-dose flag from
 * the current sorted grid row. Each fills the collection through AddSingleDose, either from a
 * day-by-day loop or from rows returned by one of two remote procedures. PumpDoses then finds the
 * pump, checks calibration, gathers candidate bulk bottles, runs PumpDispense and on success
 * updates the split-bottle fields and calls PrepareUnits.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Solsalio.Client.Pump;
using Solsalio.Client.UtilClasses.Pump;
using Solsalio.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Solsalio.Remote.Shared.Inventory;
using Xceed.Grid.Collections;

namespace Solsalio.Client
{
    internal partial class PrepareDailyPour : MethCenteredSDIChildDoc, ISolsalioForm
    {
		#region Event Handlers
		/// <summary>
		/// Recalculates split inventory amounts for the newly chosen unit dose type, but only when
		/// mbraiseEvent is set, the grid has rows and the total amount is positive. An empty total
		/// box counts as 0, so nothing is recalculated. Non-numeric total text makes Double.Parse
		/// throw, which lands in the generic catch and is shown to the user rather than rethrown.
		/// </summary>
		private void cboUnitDoseType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "cboUnitDoseType_SelectedValueChanged";
			int rowIndex = this.cm.Position;
			try
			{
				if (mbraiseEvent) //ignore event on initial load.
				{
					if (this.grdDailyPour.DataRows.Count == 0)
						return;
					double dtotalAmount;
					if (txtTotalamount.Text != "")
						dtotalAmount = Double.Parse(txtTotalamount.Text);
					else
						dtotalAmount = 0;
					if (dtotalAmount > 0)
					{
						// Convert.ToInt32 on a null SelectedValue yields 0, so an empty selection
						// is passed on as unit type 0.
						int piUnitTypeId = Convert.ToInt32(cboUnitDoseType.SelectedValue);
						CalculateSplitInventoryAmounts(piUnitTypeId, dtotalAmount);
					}
				}
			}
			catch (TortaraException err)
			{
				// A framework exception keeps its identity with this frame pushed on its call
				// stack; SQL and other exceptions below are wrapped in a new TortaraException with
				// an empty message before display.
				err.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(err);
			}
			catch (SqlException err)
			{				
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, err));
			}
		}

        #endregion Event Handlers

        #region "Misc"

        /// <summary>
        /// Builds a SingleDoseCollection prior to sending it to the pump
        /// </summary>
        public void BuildSingleDoseCollection(double pdblTotalAmt, int piNoofUnits, int piDoseTypeId, int piPatientId, string psExpirationDate)
        {
            int piDoseNumber =0; int piDrugTypeId; bool pbMultiDoseBottle; string psRxNumber = null;
            double pdblDoseAmount = 0; string METHOD_NAME = "";

            try
            {
                int i; DateTime dteDoseDate; DateTime dteTakeOnDate;
                // The index is applied to the sorted row list, so it must be a position in the
                // grid's current sort order; an index outside that list throws and is wrapped by
                // the catch blocks below.
                int rowIndex = getGridRowIndex();
                ReadOnlyDataRowList row = grdDailyPour.GetSortedDataRows(true);
                // The shared collection is replaced on each call, so doses from a previous build
                // or pump run never carry over; AddSingleDose appends to whatever instance this
                // field holds when it runs.
                moSingleDoseCollection = new SingleDoseCollection();

                Convert.ToInt32(cboBulkType.SelectedValue);
                piDrugTypeId = Convert.ToInt32(cboDrugType.SelectedValue);

                // Cell values go through ToString and are then parsed, so a null cell throws and
                // non-numeric text raises FormatException; both end in the wrapping catch.
                piDoseNumber = int.Parse(row[rowIndex].Cells[(int)GridColumns.colDoseNumber].Value.ToString());
                pdblDoseAmount = double.Parse(row[rowIndex].Cells[(int)GridColumns.colUnitAmount].Value.ToString());
                psRxNumber =row[rowIndex].Cells[(int)GridColumns.colRxNumber].Value.ToString();
                pbMultiDoseBottle = Convert.ToBoolean(row[rowIndex].Cells[(int)GridColumns.colMultiDoseBottle].Value.ToString());


                // Both date tracks begin at the start date; BindableValue goes through
                // Convert.ToDateTime here, while the span below uses the pickers' Value
                // properties.
                dteDoseDate = Convert.ToDateTime(this.dteStartDate.BindableValue);
                dteTakeOnDate = dteDoseDate;

                // Days counts whole days only, so start and end less than 24 hours apart give 0.
                // An end before the start gives a negative value, which falls through to the
                // data-driven else branch.
                TimeSpan ts = dteEndDate.Value - dteStartDate.Value;
                int val = ts.Days;
                // Same-day range with in-house dose: the first dose is taken on the start date and
                // each later one a day further on. For 3 units, i=1 uses the start date, then the
                // take-on date becomes start+1 for i=2 and start+2 for i=3.
                if (val == 0 && chkIncludeInhouseDose.Checked == true)
                {
                    for (i = 1; i <= piNoofUnits; i++)
                    {
                        AddSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, i, dteDoseDate, dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                        dteTakeOnDate = dteDoseDate.AddDays(i);
                    }
                }
                else if ((val == 0) && (chkIncludeInhouseDose.Checked == false))
                {
                    // Same-day range without in-house dose: the take-on date is set before each
                    // add, so 3 units get start+1, start+2 and start+3, while the dose date stays
                    // the start date.
                    for (i = 1; i <= piNoofUnits; i++)
                    {
                        dteTakeOnDate = dteDoseDate.AddDays(i);
                        AddSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, i, dteDoseDate, dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                    }
                }
                else
                {
                    // Multi-day range with both dates shown: doses come from a remote procedure
                    // whose rows supply dose number, dispense date and take-on date. When take-on
                    // date is shown but dispense date is not, neither this block nor the one below
                    // runs and the collection stays empty.
                    if (mbDisplayDispenseDate == true && mbDisplayTakeOnDate == true)
                    {
                        DataSet dsTemp = new DataSet();
                        // Control values are copied into locals here, so the lambdas handed to
                        // Task.Run, which run on a pool thread, use these copies.
                        bool includeInHouse = chkIncludeInhouseDose.Checked;
                        double txtTotalAmountText = Convert.ToDouble(txtTotalamount.Text);
                        object dteStartDateVal = this.dteStartDate.BindableValue;
                        object dteEndDateVal = this.dteEndDate.BindableValue;

                        // IsOverride chooses between the override procedure and the dosing-label
                        // procedure. The override one takes the date range, total amount, unit
                        // count and site, and the label one takes the row's dose amount instead.
                        // Arguments are positional, so each array must follow its own procedure's
                        // order; user and machine appear in opposite order in the two.
                        if (IsOverride() == true)
                        {
                            var siteID = Convert.ToInt32(cboSiteFilter.SelectedValue);
                            // Result blocks the calling thread until the remote call finishes; a
                            // failure inside surfaces as an AggregateException, which the generic
                            // catch wraps.
                            dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                                "prepare_daily_pour_override_records_p"
                                , false
                                , new object[]
                                {
                                            MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName,
                                            "DAILY_POUR_OVERRIDE",
                                            piPatientId,
                                            dteStartDateVal, dteEndDateVal,
                                            txtTotalAmountText, piDoseNumber, piDrugTypeId, piDoseTypeId,
                                            pbMultiDoseBottle, piNoofUnits, includeInHouse,
                                            psRxNumber,
                                            siteID
                                })).Result;
                        }
                        else
                        {
                            dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                                "rpt_dosing_labels_retrieve_p"
                                , false
                           ,new object[]
                                   {MainSDIForm.appObject.MachineName,
                                    "DAILY_POUR_DOSING",
                                   MainSDIForm.appObject.UserID,
                                   piPatientId,
                                   includeInHouse ,
                                   pdblDoseAmount,
                                   piDoseNumber,
                                   psRxNumber,
                                   pbMultiDoseBottle,
                                   null
                                   })).Result;
                        }

                        // Only the first table of the result is read. Doses here take their amount
                        // from the total-amount box, parsed again on each add, not from
                        // pdblTotalAmt.
                        for (int j = 0; j < dsTemp.Tables[0].Rows.Count; j++)
                        {
                            // A multi-dose-bottle row expands into quantity identical doses:
                            // quantity 3 adds three doses with the same dose number and dates, and
                            // quantity 0 adds none. Any other row adds exactly one dose whatever
                            // its quantity.
                            if (Convert.ToBoolean(dsTemp.Tables[0].Rows[j]["multi_dose_bottle"]))
                            {
                                for (int k = 0; k < Convert.ToInt32(dsTemp.Tables[0].Rows[j]["quantity"]); k++)
                                {
                                    AddSingleDose(Convert.ToDouble(txtTotalamount.Text), piDrugTypeId, piDoseTypeId, 1, 
                                                  piPatientId, Convert.ToInt32(dsTemp.Tables[0].Rows[j]["dose_number"]), 
                                                  Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["dispense_date"]), 
                                                  Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["take_on_date"]), false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                                }
                                // Once a multi-dose-bottle row has been expanded into its quantity
                                // of doses, the loop moves on to the next row in the result set.
                                continue;
                            }
                            else
                            {
                                AddSingleDose(Convert.ToDouble(txtTotalamount.Text), piDrugTypeId, piDoseTypeId, 1, piPatientId, 
                                              Convert.ToInt32(dsTemp.Tables[0].Rows[j]["dose_number"]), 
                                              Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["dispense_date"]), 
                                              Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["take_on_date"]), false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                            }
                        }
                    }

                    // Runs only when take-on date is hidden. With both dates hidden no remote call
                    // is made, and doses follow the same start+i pattern as the same-day branch
                    // without in-house dose.
                    if (mbDisplayTakeOnDate == false)
                    {
                        if (mbDisplayDispenseDate == false)
                        {
                            for (i = 1; i <= piNoofUnits; i++)
                            {
                                dteTakeOnDate = dteDoseDate.AddDays(i);
                                AddSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, i, dteDoseDate, dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                            }
                        }
                        else
                        {
                            // Dispense date shown, take-on hidden: the same two procedures are
                            // called, but only dose number and dispense date are taken from each
                            // result row.
                            object dteStartDateVal = this.dteStartDate.BindableValue;
                            object dteEndDateVal = this.dteEndDate.BindableValue;
                            double txtTotalAmount = Convert.ToDouble(txtTotalamount.Text);
                            bool chkIncludeInhouseDoseChecked = chkIncludeInhouseDose.Checked;

                            DataSet dsTemp = new DataSet();
                            if (IsOverride() == true)
                            {
                                var siteID = Convert.ToInt32(cboSiteFilter.SelectedValue);
                                dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                                    "prepare_daily_pour_override_records_p"
                                    , false
                                    , new object[]
                                    {
                                                    MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName,
                                                    "DAILY_POUR_OVERRIDE",
                                                    piPatientId,
                                                    dteStartDateVal, dteEndDateVal,
                                        txtTotalAmount, piDoseNumber, piDrugTypeId, piDoseTypeId,
                                                    pbMultiDoseBottle, piNoofUnits, chkIncludeInhouseDoseChecked,
                                                    psRxNumber,
                                                    siteID
                                    })).Result;
                            }
                            else
                            {

                                dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                                    "rpt_dosing_labels_retrieve_p"
                                    ,false
                               ,new object[]
                                       {MainSDIForm.appObject.MachineName,
                                       "DAILY_POUR_DOSING",
                                       MainSDIForm.appObject.UserID,
                                       piPatientId,
                                       chkIncludeInhouseDoseChecked,
                                       pdblDoseAmount,
                                       piDoseNumber,
                                       psRxNumber,
                                       pbMultiDoseBottle,
                                       null
                                       })).Result;
                            }
                            for (int j = 0; j < dsTemp.Tables[0].Rows.Count; j++)
                            {
                                // The take-on date comes from the row's position, not from the
                                // row: rows 0, 1 and 2 get start+1, start+2 and start+3, and all
                                // doses from one multi-dose row share that date.
                                dteTakeOnDate = dteDoseDate.AddDays(j+1);
                                if (Convert.ToBoolean(dsTemp.Tables[0].Rows[j]["multi_dose_bottle"]))
                                {
                                    for (int k = 0; k < Convert.ToInt32(dsTemp.Tables[0].Rows[j]["quantity"]); k++)
                                    {
                                        AddSingleDose(Convert.ToDouble(txtTotalamount.Text), piDrugTypeId, piDoseTypeId, 1, 
                                                      piPatientId, Convert.ToInt32(dsTemp.Tables[0].Rows[j]["dose_number"]),
                                                      Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["dispense_date"]), 
                                                      dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                                    }
                                }
                                else
                                {
                                    AddSingleDose(Convert.ToDouble(txtTotalamount.Text), piDrugTypeId, piDoseTypeId, 1, piPatientId, 
                                                  Convert.ToInt32(dsTemp.Tables[0].Rows[j]["dose_number"]), 
                                                  Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["dispense_date"]), 
                                                  dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                                }
                            }
                        }
                    }
                }
            }
            catch (TortaraException err)
            {
                // Unlike the event handler, errors here propagate to the caller: a
                // TortaraException gets this frame pushed, and anything else is wrapped.
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }   
     
        /// <summary>
        /// Builds the dose collection by the same rules as BuildSingleDoseCollection and then
        /// dispenses it. Returns PrepareUnits' result after an OK dispense dialog, or
        /// ShowPumpCalibration's result when calibration is required. An empty collection or an
        /// empty pump name returns false without showing anything.
        /// </summary>
        private bool PumpDoses(double pdblTotalAmt, int piNoofUnits, int piDoseTypeId, int piPatientId, string psExpirationDate)
        {
            int piDoseNumber =0; int piDrugTypeId; int rowIndex; bool pbMultiDoseBottle; 
            string psRxNumber = null, METHOD_NAME = "PumpDoses";
            double pdblDoseAmount = 0;
            int i; DateTime dteDoseDate; DateTime dteTakeOnDate;
            // strCategory names the procedure category that supplied the doses and is passed to
            // PumpDispense; it stays empty when doses come from the date loops.
            string strCategory = "";
            try
            {
                PumpInfo oPumpInfo;
                bool fRetVal = false;
                rowIndex = getGridRowIndex();
                ReadOnlyDataRowList row = grdDailyPour.GetSortedDataRows(true);
                moSingleDoseCollection = new SingleDoseCollection();
                
                Convert.ToInt32(cboBulkType.SelectedValue);
                piDrugTypeId = Convert.ToInt32(cboDrugType.SelectedValue);
                
                piDoseNumber = int.Parse(row[rowIndex].Cells[(int)GridColumns.colDoseNumber].Value.ToString());
                pdblDoseAmount = double.Parse(row[rowIndex].Cells[(int)GridColumns.colUnitAmount].Value.ToString());
                psRxNumber =row[rowIndex].Cells[(int)GridColumns.colRxNumber].Value.ToString();
                pbMultiDoseBottle = Convert.ToBoolean(row[rowIndex].Cells[(int)GridColumns.colMultiDoseBottle].Value.ToString());

                dteDoseDate = Convert.ToDateTime(this.dteStartDate.BindableValue);
                dteTakeOnDate = dteDoseDate;

                TimeSpan ts = dteEndDate.Value - dteStartDate.Value;
                int val = ts.Days;
                // Same date rules as the preview builder: with in-house doses included, take-on
                // dates run start, start+1, and so on; without them, start+1 through start+N.
                if (val == 0 && chkIncludeInhouseDose.Checked == true)
                {
                    for (i = 1; i <= piNoofUnits; i++)
                    {
                        AddSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, i, dteDoseDate, dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                        dteTakeOnDate = dteDoseDate.AddDays(i);
                    }
                }
                else if ((val == 0) && (chkIncludeInhouseDose.Checked == false))
                {
                    for (i = 1; i <= piNoofUnits; i++)
                    {
                        dteTakeOnDate = dteDoseDate.AddDays(i);
                        AddSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, i, dteDoseDate, dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                    }
                }
                else
                {
                    // Both dates shown: doses come from the procedure rows, and strCategory is set
                    // to the category argument sent with the call.
                    if (mbDisplayDispenseDate == true && mbDisplayTakeOnDate == true)
                    {
                        DataSet dsTemp = new DataSet();
                        if (IsOverride() == true)
                        {
                            object dteStartDateVal = this.dteStartDate.BindableValue;
                            object dteEndDateVal = this.dteEndDate.BindableValue;
                            double txtTotalAmount = Convert.ToDouble(txtTotalamount.Text);
                            bool chkIncludeInhouseDoseChecked = chkIncludeInhouseDose.Checked;
                            var siteID = Convert.ToInt32(cboSiteFilter.SelectedValue);

                            dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                                "prepare_daily_pour_override_records_p"
                                , false
                                , new object[]
                                {
                                                MainSDIForm.appObject.UserID,MainSDIForm.appObject.MachineName,
                                                "DAILY_POUR_OVERRIDE",
                                                piPatientId,
                                                dteStartDateVal,dteEndDateVal,
                                                txtTotalAmount,piDoseNumber,piDrugTypeId,piDoseTypeId,
                                                pbMultiDoseBottle,piNoofUnits,chkIncludeInhouseDoseChecked,
                                                psRxNumber, siteID
                                })).Result;
                            // Set to the same category string just passed to the override
                            // procedure.
                            strCategory = "DAILY_POUR_OVERRIDE";
                        }
                        else
                        {
                            bool chkIncludeInhouseDoseChecked = chkIncludeInhouseDose.Checked;
                            dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                                "rpt_dosing_labels_retrieve_p"
                                , false
                           ,new object[]
                                   {MainSDIForm.appObject.MachineName,
                                   "DAILY_POUR_DOSING",
                                   MainSDIForm.appObject.UserID,
                                   piPatientId,
                                   chkIncludeInhouseDoseChecked ,
                                   pdblDoseAmount,
                                   piDoseNumber,
                                   psRxNumber,
                                   pbMultiDoseBottle,
                                   null
                                   })).Result;

                            strCategory = "DAILY_POUR_DOSING";
                        }

                        // As in the preview builder, a multi-dose-bottle row adds one dose for each
                        // unit of its quantity, and any other row one dose.
                        for (int j = 0; j < dsTemp.Tables[0].Rows.Count; j++)
                        {
                            // The bound is re-evaluated on each pass: a multi-dose row with
                            // quantity 2 runs k=0 and k=1, and any other row has bound 1 whatever
                            // its quantity holds.
                            for (int k = 0; k < (Convert.ToBoolean(dsTemp.Tables[0].Rows[j]["multi_dose_bottle"]) ? Convert.ToInt32(dsTemp.Tables[0].Rows[j]["quantity"]) : 1); k++)
                            {
                                AddSingleDose(Convert.ToDouble(txtTotalamount.Text), piDrugTypeId, piDoseTypeId, 1, piPatientId, 
                                              Convert.ToInt32(dsTemp.Tables[0].Rows[j]["dose_number"]), 
                                              Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["dispense_date"]), 
                                              Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["take_on_date"]), false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                            }
                        }
                    }

                    if (mbDisplayTakeOnDate == false)
                    {
                        if (mbDisplayDispenseDate == false)
                        {
                            for (i = 1; i <= piNoofUnits; i++)
                            {
                                dteTakeOnDate = dteDoseDate.AddDays(i);
                                AddSingleDose(pdblTotalAmt, piDrugTypeId, piDoseTypeId, 1, piPatientId, i, dteDoseDate, dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                            }
                        }
                        else
                        {
                            DataSet dsTemp = new DataSet();
                            if (IsOverride() == true)
                            {
                                var siteID = Convert.ToInt32(cboSiteFilter.SelectedValue);

                                // This call reads the controls inside the lambda, so their values
                                // are taken on the pool thread when the task runs rather than
                                // copied beforehand.
                                dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                                   "prepare_daily_pour_override_records_p"
                                   , false
                                   , new object[]
                                   {
                                                MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName,
                                                "DAILY_POUR_OVERRIDE",
                                                piPatientId,
                                                this.dteStartDate.BindableValue, dteEndDate.BindableValue,
                                                Convert.ToDouble(txtTotalamount.Text), piDoseNumber, piDrugTypeId, piDoseTypeId,
                                                pbMultiDoseBottle, piNoofUnits, chkIncludeInhouseDose.Checked,
                                                psRxNumber,
                                                siteID
                                   })).Result;
                                strCategory = "DAILY_POUR_OVERRIDE";
                            }
                            else
                            {
                                dsTemp = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
                                  "rpt_dosing_labels_retrieve_p"
                                  , false
                             , new object[]
                                     {MainSDIForm.appObject.MachineName,
                                     "DAILY_POUR_DOSING",
                                     MainSDIForm.appObject.UserID,
                                     piPatientId,
                                     chkIncludeInhouseDose.Checked,
                                     pdblDoseAmount,
                                     piDoseNumber,
                                     psRxNumber,
                                     pbMultiDoseBottle,
                                     null
                                     })).Result;

                                strCategory = "DAILY_POUR_DOSING";
                            }
                            for (int j = 0; j < dsTemp.Tables[0].Rows.Count; j++)
                            {
                                // As in the preview builder, row j gets a take-on date of start
                                // plus j+1 days, shared by every dose it expands into.
                                dteTakeOnDate = dteDoseDate.AddDays(j+1);
                                for (int k = 0; k < (Convert.ToBoolean(dsTemp.Tables[0].Rows[j]["multi_dose_bottle"]) ? Convert.ToInt32(dsTemp.Tables[0].Rows[j]["quantity"]) : 1); k++)
                                {
                                    AddSingleDose(Convert.ToDouble(txtTotalamount.Text), piDrugTypeId, piDoseTypeId, 1, piPatientId, 
                                                  Convert.ToInt32(dsTemp.Tables[0].Rows[j]["dose_number"]), 
                                                  Convert.ToDateTime(dsTemp.Tables[0].Rows[j]["dispense_date"]), 
                                                  dteTakeOnDate, false, null, MainSDIForm.appObject.UserID, false, 0, 0, false, false);
                                }

                            }
                        }
                    }
                }
                // Nothing is pumped when no dose was built, for example a zero unit count or an
                // empty procedure result; fRetVal then stays false.
                if (moSingleDoseCollection.Count > 0)
                {
                    oPumpInfo = new PumpInfo(MainSDIForm.Server);
                    // The pump is looked up by drug type and dose type with the user's
                    // preferences; an empty PumpName skips dispensing and leads to the false
                    // return at the end.
                    oPumpInfo.RetrieveById(piDrugTypeId, piDoseTypeId, MainSDIForm.appObject.Preferences);
                    string selectedpump = oPumpInfo.PumpName;
                    if (selectedpump != "")
                    {
                        // Checks calibration for this pump on this machine at the current time;
                        // when it is required, the calibration screen's result is returned instead
                        // of pumping.
                        if (!Solsalio.Client.UtilClasses.Pump.PumpCalibration.CheckPumpCalibrationRequired(
                                Solsalio.Client.Pump.PumpCalibrationCheckType.enuDailyPour, MainSDIForm.appObject.Preferences,
                                DateTime.Now, System.Environment.MachineName, selectedpump))
                        {
                            BulkBottleInfoCollection oBottleCollection = new BulkBottleInfoCollection();
                            // Candidate source bottles are those in bcCollection with dose type 2
                            // and the drug type currently selected in the combo.
                            foreach (BulkBottleInfo oBInfo in bcCollection)
                            {
                                if (oBInfo.DoseTypeId == 2 && Convert.ToInt32(cboDrugType.SelectedValue) == oBInfo.DrugTypeId)
                                {
                                    oBottleCollection.Add(oBInfo);
                                }
                            }

                            // A positive primary split bottle id adds that bottle, fetched from
                            // the bulk bottle service, to the candidates.
                            if (mlPrimarySplitBottleId > 0)
                            {
                                BulkBottleInfo oBottleInfo = Task.Run(() => BulkBottleInfoServiceWrapper.GetBottleInfo(mlPrimarySplitBottleId)).Result;
                                oBottleCollection.Add(oBottleInfo);
                            }

                            // The dispense form is disposed when the using block ends, after its
                            // SourceBottleCollection has been read.
                            using (PumpDispense ofrm = new PumpDispense(strCategory,chkIncludeInhouseDose.Checked))
                            {
                                // Any dialog result other than OK leaves inventory unchanged and
                                // warns the user that poured doses must go back into the bulk
                                // bottle.
                                if (ofrm.Display(oPumpInfo, moSingleDoseCollection, true, false, base.SdiParent, oBottleCollection, true, 1) !=
                                    DialogResult.OK)
                                {
                                    MessageBox.Show(
                                        "No doses were taken out of inventory. If you dispensed doses you will need to pour them back into the bulk bottle for accurate inventory counts.",
                                        "Application Message");
                                    fRetVal = false;
                                }
                                else
                                {
                                    // When one candidate bottle was offered but the dialog drew
                                    // from more than one, the second source bottle (index 1)
                                    // becomes the primary split bottle and
                                    // mbNeedPrimarySplitBulkBottle is set.
                                    if (oBottleCollection.Count == 1 && ofrm.SourceBottleCollection.Count > 1)
                                    {
                                        mlPrimarySplitBottleId = ofrm.SourceBottleCollection[1].Id;
                                        mbNeedPrimarySplitBulkBottle = true;
                                    }

                                    // The open-bottle list is reloaded before the source string is
                                    // built from the split inventory and the three split bottle
                                    // ids; PrepareUnits receives it with the dose collection.
                                    MainSDIForm.LoadOpenBottleCollection("");
                                    string strBottleConvert = BuildSourceInfoString(oSplitInventory, mlPrimarySplitBottleId,
                                        mlSecondarySplitBottleId, mlThirdSplitBottleId);

                                    fRetVal = PrepareUnits(moSingleDoseCollection, strBottleConvert);
                                }
                            }
                            return fRetVal;
                        }
                        else
                        {
                            return Solsalio.Client.UtilClasses.Pump.PumpCalibration.ShowPumpCalibration(MainSDIForm);
                        }
                    }
                }
                // Reached when the collection is empty or the pump name is empty; fRetVal is still
                // false here.
                return fRetVal;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {				
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            finally
            {
                // Resets the cursor on every exit, including the early returns and rethrown
                // errors.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Appends one SingleDose built from its arguments to moSingleDoseCollection, so that field
        /// must already hold a collection. Every call in this file passes inventory unit type 1,
        /// not void, no phase, the current user, no special takeout, zero returns, no splits and no
        /// skip.
        /// </summary>
        private void AddSingleDose(double pdDoseAmount, int piDrugTypeId, int piDoseTypeId, int piInvUnitTypeId, int piPatientId,
                                 int piDoseNumber,DateTime dteDoseDate,DateTime dteTakeOnDate,bool pbVoid,
                                 string psCurrentPhase,int psDosedBy, bool pbSpecialTakeout,int piDosesReturned, int piEmptiesReturned,
                                 bool pbHasSplits,bool pbSkipDose)
        {
            string METHOD_NAME = "AddSingleDose()";
            SingleDose oSingleDose = new SingleDose();
            SplitInventoryCollection oSplitCollection = new SplitInventoryCollection();
            SplitInventory oSplitInventory = new SplitInventory(Convert.ToInt32(cboSiteFilter.SelectedValue));
            try
            {
                // Each dose's one-element split collection holds the breakdown control's split
                // inventory as it stands when the dose is added.
                oSplitInventory = ctrlSplitInventoryBreakdown.oSplitInventory;

                oSingleDose.PatientID = piPatientId;
                oSingleDose.DoseNumber = piDoseNumber;
                // The round trip through ToShortDateString drops the time of day, so stored dose
                // and take-on dates fall at midnight; formatting and parsing both use the current
                // culture.
                oSingleDose.DoseDate = Convert.ToDateTime(dteDoseDate.ToShortDateString());
                oSingleDose.TakeOnDate = Convert.ToDateTime(dteTakeOnDate.ToShortDateString());
                oSingleDose.DosedBy = Convert.ToInt32(psDosedBy);
                oSingleDose.InventoryUnitTypeId = piInvUnitTypeId;
                oSingleDose.DrugTypeId = piDrugTypeId;
                oSingleDose.PrimaryDoseTypeId = piDoseTypeId;
                oSingleDose.Void = pbVoid;
                oSingleDose.CurrentPhase = psCurrentPhase;
                oSingleDose.SpecialTakeout = pbSpecialTakeout;
                oSingleDose.DosesReturned = piDosesReturned;
                oSingleDose.EmptiesReturned = piEmptiesReturned;
                oSingleDose.SkipDose = pbSkipDose;
                oSingleDose.SplitDose = pbHasSplits;
                oSingleDose.DoseAmount = pdDoseAmount;

                oSplitCollection.Add(oSplitInventory);
                oSingleDose.splitInventoryCollection = oSplitCollection;

                moSingleDoseCollection.AddNew(oSingleDose);
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, err);
            }
        }

        #endregion "Misc"
    }
}

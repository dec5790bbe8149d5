/*
 * These methods take the orders passed in, check them with a validation method, copy the form's
 * current control values onto the orders that passed, and save each one through
 * OrderServiceWrapper. Every path builds an OrderResult for each order it handles. When a save
 * fails, the code adds this method's name to an existing TortaraException's CallStack, or wraps
 * any other exception in a new TortaraException. The schedule-phase-change and custom-order paths
 * rethrow that exception when only one order was passed, and record it as a failed result when
 * several were passed. The titrate paths always record it and never rethrow. ParseDouble and
 * GetField let the titrate paths read the four numbered change-by, stop-at and dose controls by
 * field name.
 */
#region using..
using System;
using System.Collections;
using System.Data;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using System.Collections.Generic;
using Solsalio.Common.Forms;
using System.Linq;
using Tortara.Framework.ExceptionManagement;
using System.Windows.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
#endregion

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
	{
        #region Private Methods

        #region SchedulePhaseChange

        /// <summary>
        /// Walks the validation results in their own order, so failed and saved results are
        /// interleaved as validation returned them. The custom-order and titrate-add paths instead
        /// put every failure ahead of the saves.
        /// </summary>
        protected virtual IEnumerable<OrderResult> EditMode_SchedulePhaseChange(IEnumerable<Order> orders)
        {
            // An empty sequence is rejected the same way as null, with ArgumentNullException.
            if (orders == null || !orders.Any())
            {
                throw new ArgumentNullException("orders");
            }

            var validationResults = ValidateScheduledPhaseChange(orders, true);
            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());
            // With more than one order, a failed save becomes a failed OrderResult and the loop
            // carries on; with exactly one, the wrapped exception leaves the method.
            bool massadministration = orders.Count() > 1;

            var successResults = validationResults.Where(o => o.Success);
            // When nothing passed validation, the else branch returns the validation results
            // unchanged and nothing is saved.
            if (successResults.Any())
            {
                foreach (var oResult in validationResults)
                {
                    
                    if (oResult.Success)
                    {
                        ///Update selected values
                        oResult.Order.sNextProcessingDate = dtePhaseChangeProcessDate.Value.ToShortDateString();
                        // Picks the order type from two facts: whether any schedule type is
                        // selected (index > -1), and whether the chosen phase differs from
                        // PatientPhaseType. Example with patient phase 1: schedule index 2 and
                        // phase 3 gives Phase_Change_Both; index -1 and phase 3 gives
                        // Phase_Change_Phase_Change. Phase 1 gives Phase_Change_Drug whatever the
                        // schedule index.
                        if (Convert.ToInt32(cboScheduleType.SelectedIndex) > -1 && this.PatientPhaseType != Convert.ToInt32(cboPhaseType.SelectedValue))
                        {
                            oResult.Order.eOrderTypeID = Convert.ToInt32(OrderTypes.Phase_Change_Both);
                        }
                        else if (Convert.ToInt32(cboPhaseType.SelectedValue) != this.PatientPhaseType && Convert.ToInt32(cboScheduleType.SelectedIndex) == -1)
                        {
                            oResult.Order.eOrderTypeID = Convert.ToInt32(OrderTypes.Phase_Change_Phase_Change);
                        }
                        else
                        {
                            oResult.Order.eOrderTypeID = Convert.ToInt32(OrderTypes.Phase_Change_Drug);
                        }
                        // The seven day flags and the seven per-day drug type IDs are copied from
                        // matching checkbox and combo pairs. A combo with no selected value gives
                        // null, which Convert.ToInt32 turns into 0.
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDMonday = Convert.ToBoolean(chkMonday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDTuesday = Convert.ToBoolean(chkTuesday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDWednesday = Convert.ToBoolean(chkWednesday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDThursday = Convert.ToBoolean(chkThursday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDFriday = Convert.ToBoolean(chkFriday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDSaturday = Convert.ToBoolean(chkSaturday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDSunday = Convert.ToBoolean(chkSunday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iEntryPhaseTypeID = iPhaseType;
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iMondayDrugTypeID = Convert.ToInt32(cboMonday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iTuesdayDrugTypeID = Convert.ToInt32(cboTuesday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iWednesdayDrugTypeID = Convert.ToInt32(cboWednesday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iThursdayDrugTypeID = Convert.ToInt32(cboThursday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iFridayDrugTypeID = Convert.ToInt32(cboFriday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iSaturdayDrugTypeID = Convert.ToInt32(cboSaturday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iSundayDrugTypeID = Convert.ToInt32(cboSunday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iNewPhaseTypeID = Convert.ToInt32(cboPhaseType.SelectedValue);
                        // Blank or whitespace dose frequency is stored as 0. Text that is not an
                        // integer makes Convert.ToInt32 throw here, before the try block, so that
                        // exception leaves the method even when several orders were passed.
                        if (!string.IsNullOrWhiteSpace(txtDoseFrequency.Text))
                            oResult.Order.oOrderSchedulePhaseChangeDtl.iXXDays = Convert.ToInt32(txtDoseFrequency.Text);
                        else
                            oResult.Order.oOrderSchedulePhaseChangeDtl.iXXDays = 0;
                        try
                        {
                            // Task.Run moves the service call onto a pool thread and .Result
                            // blocks the UI thread until it returns, so the save happens off the
                            // UI synchronization context; a failure arrives wrapped in an
                            // AggregateException, which then gets wrapped as a TortaraException
                            // below.
                            oResult.Order.lOrderID = Task.Run(() => OrderServiceWrapper.SaveSchedPhaseChangeOrder(oResult.Order)).Result;
                            // The order carries the id returned by the save.
                            orderResults.Add(new OrderResult(oResult.Order, false));
                        }
                        catch (Exception ex)
                        {
                            // After this if/else, ex is always a TortaraException, which is why
                            // the casts on the following lines hold.
                            if (ex is TortaraException)
                                ((TortaraException)ex).CallStack.Push(nameof(Orders), nameof(EditMode_SchedulePhaseChange));
                            else
                                ex = new TortaraException(string.Empty, nameof(Orders), nameof(EditMode_SchedulePhaseChange), ex);
                            if (!massadministration)
                                throw (TortaraException)ex;
                            orderResults.Add(new OrderResult(oResult.Order, (TortaraException)ex, null));
                        }
                    }
                    else
                        orderResults.Add(oResult);
                }
            }
            else
                orderResults.AddRange(validationResults);

            // Holds one result per validation result, whether it failed validation, was saved, or
            // failed to save.
            return orderResults;
        }

        #endregion

        #region CustomOrder

        /// <summary>
        /// Validates the orders and saves each one that passed, read back from the server; the
        /// orders that failed validation are returned unsaved beside them.
        /// </summary>
        protected virtual IEnumerable<OrderResult> AddMode_CustomOrder(IEnumerable<Order> orders)
        {
            //Make sure orders is defined
            if (orders == null || !orders.Any())
            {
                throw new ArgumentNullException("orders");
            }

            // Only the results that ValidateCustomOrder marks Success are saved below.
            var validationResults = ValidateCustomOrder(orders);
            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());
            // Receives the server's copy of each saved order, so the result reflects what was
            // stored rather than the object that was sent.
            Order pOrder = null;

            bool massadministration = orders.Count() > 1;
            var successResults = validationResults.Where(or => or.Success);
            if (successResults.Any())
            {
                // Failed validations go into the list first, and each saved or save-failed order
                // follows them in validation order.
                orderResults.AddRange(validationResults.Where(or => !or.Success));
                foreach (var result in successResults)
                {

                    //Update selected values
                    result.Order.sNextProcessingDate = dteCustomProcessDate.Value.ToShortDateString();
                    result.Order.eOrderTypeID = (int)OrderTypes.Custom_Order;
                    // The expiry date travels as text in sMiscInfo.
                    result.Order.sMiscInfo = dteCustomExpiryDate.BindableValue.ToString();
                    result.Order.sNextProcessingDate = dteCustomProcessDate.BindableValue.ToString();
                    result.Order.sReason = txtSummary.Text;
                    result.Order.sRecommendations = txtRecommendations.Text;
                    result.Order.DisplayDaily = chkDisplayDaily.Checked;
                    try
                    {
                        // Saves and then reloads the order by its new id, cast to int. If the save
                        // succeeds but the reload fails, the catch records a failure even though
                        // the order already carries its saved id.
                        result.Order.lOrderID = Task.Run(() => OrderServiceWrapper.SaveCustomOrder(result.Order)).Result;
                        pOrder = Task.Run(() => OrderServiceWrapper.GetOrder((int)result.Order.lOrderID)).Result;
                        orderResults.Add(new OrderResult(pOrder, false));
                    }
                    catch (Exception ex)
                    {
                        if (ex is TortaraException)
                            ((TortaraException)ex).CallStack.Push(nameof(Orders), nameof(AddMode_CustomOrder));
                        else
                            ex = new TortaraException(string.Empty, nameof(Orders), nameof(AddMode_CustomOrder), ex);

                        // The same single-versus-several rule as the schedule-phase-change path:
                        // one order rethrows, several are recorded.
                        if (!massadministration)
                            throw (TortaraException)ex;
                        orderResults.Add(new OrderResult(result.Order, (TortaraException)ex, null));
                    }
                }

            }
            else
                orderResults.AddRange(validationResults);

            return orderResults;
        }
        /// <summary>
        /// Same steps as adding a custom order (only the orders that passed validation are saved),
        /// except the order is not read back after saving and the validation result itself is
        /// returned on success.
        /// </summary>
        protected virtual IEnumerable<OrderResult> EditMode_CustomOrder(IEnumerable<Order> orders)
        {
            //Make sure orders is defined
            if (orders == null || !orders.Any())
            {
                throw new ArgumentNullException("orders");
            }

            var validationResults = ValidateCustomOrder(orders);
            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());

            bool massadministration = orders.Count() > 1;
            var successResults = validationResults.Where(or => or.Success);
            if (successResults.Any())
            {
                orderResults.AddRange(validationResults.Where(or => !or.Success));
                foreach (var result in successResults)
                {

                    //Update selected values
                    result.Order.sNextProcessingDate = dteCustomProcessDate.Value.ToShortDateString();
                    result.Order.eOrderTypeID = (int)OrderTypes.Custom_Order;
                    result.Order.sMiscInfo = dteCustomExpiryDate.BindableValue.ToString();
                    result.Order.sNextProcessingDate = dteCustomProcessDate.BindableValue.ToString();
                    result.Order.sReason = txtSummary.Text;
                    result.Order.sRecommendations = txtRecommendations.Text;
                    result.Order.DisplayDaily = chkDisplayDaily.Checked;

                    try
                    {
                        result.Order.lOrderID = Task.Run(() => OrderServiceWrapper.SaveCustomOrder(result.Order)).Result;
                        // Adds the validation result itself, whose Order now holds the id returned
                        // by SaveCustomOrder.
                        orderResults.Add(result);
                    }
                    catch (Exception ex)
                    {
                        if (ex is TortaraException)
                            ((TortaraException)ex).CallStack.Push(nameof(Orders), nameof(EditMode_CustomOrder));
                        else
                            ex = new TortaraException(string.Empty, nameof(Orders), nameof(EditMode_CustomOrder), ex);

                        // One order rethrows the wrapped exception; with several, the failure is
                        // recorded and the loop continues.
                        if (!massadministration)
                            throw (TortaraException)ex;
                        orderResults.Add(new OrderResult(result.Order, (TortaraException)ex, null));
                    }
                }

            }
            else
                orderResults.AddRange(validationResults);

            return orderResults;
        }

        #endregion

        #region TitrateDetox

        /// <summary>
        /// Reads the titrate controls once, stamps the process date and type on every order before
        /// validating, and then saves each order that passed. Save failures are recorded for any
        /// number of orders and are never rethrown.
        /// </summary>
        protected virtual IEnumerable<OrderResult> AddMode_TitrateDetox(IEnumerable<Order> orders)
        {
            //Make sure orders is defined
            if (orders == null || !orders.Any())
            {
                throw new ArgumentNullException("orders");
            }

            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());

            IEnumerable<OrderResult> validationResults = null;
            // Index 0 to 3 of each array holds the control numbered 1 to 4.
            double[] dblChangeBy = new double[4];
            double[] dblStopBy = new double[4];
            double[] dblInitalDose = new double[4];
            StringBuilder builder = new StringBuilder();
            OrderDoseChangeDtlCollection orderDoseChangeDtlCollection = null;
            Order pOrder = null;

            for (int iIndex = 1; iIndex <= 4; iIndex++)
            {
                // The form must have fields named txtChangeBy1 to 4, txtStopDoseAt1 to 4 and txt1
                // to 4. Otherwise GetField returns null and reading Text throws. Text that is
                // blank or not a number reads as 0.
                dblChangeBy[iIndex - 1] = ParseDouble(GetField<NNumericTextBox>($"txtChangeBy{iIndex}").Text);
                dblStopBy[iIndex - 1] = ParseDouble(GetField<NNumericTextBox>($"txtStopDoseAt{iIndex}").Text);
                dblInitalDose[iIndex - 1] = ParseDouble(GetField<NLabel>($"txt{iIndex}").Text);
            }

            foreach (var order in orders)
            {
                //Update selected values
                order.sNextProcessingDate = dteTDProcessDate.Value.ToShortDateString();
                order.eOrderTypeID = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);
            }

            // Validation runs after the stamping, so ValidateDetoxSchedule sees the orders already
            // typed with the combo's titrate type, which is also passed as its second argument.
            validationResults = ValidateDetoxSchedule(orders, (OrderTypes)Convert.ToInt32(cboTitrateUpDownType.SelectedValue));

            if (validationResults.Any(result => result.Success))
            {
                orderResults.AddRange(validationResults.Where(r => !r.Success));
                foreach (var result in validationResults.Where(r => r.Success))
                {
                    // Each order that passed is saved with status Completed, and that status is
                    // also passed into its dose-change detail.
                    result.Order.eOrderStatusID = Convert.ToInt32(OrderStatuses.Completed);

                    // sMiscInfo becomes eight change/stop values, then a flag that is 1 when the
                    // fixed-amount option is unchecked and 0 when it is checked, then the interval
                    // text. Example: change 5,0,0,0, stop 20,0,0,0, fixed checked, interval 7
                    // gives "5;20;0;0;0;0;0;0;0;7". The numbers use the current culture's format.
                    if (chkGenerateSchedule.Checked)
                    {
                        for (int counter = 0; counter < 4; counter++)
                        {
                            builder.Append(dblChangeBy[counter].ToString() + ";" + dblStopBy[counter].ToString() + ";");
                        }
                        builder.Append((Convert.ToInt32(!optFixedAmount.Checked)).ToString() + ";");
                        builder.Append(txtFixedInterval.Text);
                        result.Order.sMiscInfo = builder.ToString();
                        // The builder is shared across the loop, so clearing it keeps the next
                        // order from inheriting this string.
                        builder.Clear();
                    }

                    // Every saved order gets a fresh collection holding one detail built from the
                    // status, the process date, the four initial doses and the four change-by
                    // amounts.
                    orderDoseChangeDtlCollection = new OrderDoseChangeDtlCollection();
                    orderDoseChangeDtlCollection.AddNew(new OrderDoseChangeDtl(0, 0, result.Order.eOrderStatusID, string.Empty, Convert.ToDateTime(dteTDProcessDate.BindableValue).ToShortDateString(), dblInitalDose[0], dblInitalDose[1], dblInitalDose[2], dblInitalDose[3], dblChangeBy[0], dblChangeBy[1], dblChangeBy[2], dblChangeBy[3], 0, 0, 0, 0));
                    result.Order.oOrderDoseChangeDtlCollection = orderDoseChangeDtlCollection;
                    result.Order.eOrderTypeID = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);

                    try
                    {
                        // SaveOrderHdr returns the new id, and the order is then reloaded so the
                        // result holds the server's copy.
                        result.Order.lOrderID = Task.Run(() => OrderServiceWrapper.SaveOrderHdr(result.Order)).Result;
                        pOrder = Task.Run(() => OrderServiceWrapper.GetOrder((int)result.Order.lOrderID)).Result;
                        orderResults.Add(new OrderResult(pOrder, false));
                    }
                    catch (Exception ex)
                    {
                        if (ex is TortaraException)
                            ((TortaraException)ex).CallStack.Push(nameof(Orders), nameof(AddMode_TitrateDetox));
                        else
                            ex = new TortaraException(string.Empty, nameof(Orders), nameof(AddMode_TitrateDetox), ex);
                        // A failed save is recorded here even for a single order, unlike the
                        // custom-order and phase-change paths.
                        orderResults.Add(new OrderResult(result.Order, (TortaraException)ex, null));
                    }
                }

                // Saves make up the only successful entries in orderResults, so the fixed-amount
                // option is reset only when at least one order reached the server.
                if (orderResults.Any(pr => pr.Success))
                    optFixedAmount.Checked = true;
            }
            else
                orderResults.AddRange(validationResults);

            return orderResults;
        }

        /// <summary>
        /// Follows the same reading, stamping and validation steps as the add path. Differences:
        /// the dose-change collection is built only when a schedule is generated, no order is
        /// reloaded after saving, and the fixed-amount option is not reset.
        /// </summary>
        protected virtual IEnumerable<OrderResult> EditMode_TitrateDetox(IEnumerable<Order> orders)
        {
            //Make sure orders is defined
            if (orders == null || !orders.Any())
            {
                throw new ArgumentNullException("orders");
            }

            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());

            IEnumerable<OrderResult> validationResults = null;
            double[] dblChangeBy = new double[4];
            double[] dblStopBy = new double[4];
            double[] dblInitalDose = new double[4];
            StringBuilder builder = new StringBuilder();
            OrderDoseChangeDtlCollection orderDoseChangeDtlCollection = null;

            for (int iIndex = 1; iIndex <= 4; iIndex++)
            {
                dblChangeBy[iIndex - 1] = ParseDouble(GetField<NNumericTextBox>($"txtChangeBy{iIndex}").Text);
                dblStopBy[iIndex - 1] = ParseDouble(GetField<NNumericTextBox>($"txtStopDoseAt{iIndex}").Text);
                dblInitalDose[iIndex - 1] = ParseDouble(GetField<NLabel>($"txt{iIndex}").Text);
            }

            foreach (var order in orders)
            {
                //Update selected values
                order.sNextProcessingDate = dteTDProcessDate.Value.ToShortDateString();
                order.eOrderTypeID = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);
            }
            validationResults = ValidateDetoxSchedule(orders, (OrderTypes)Convert.ToInt32(cboTitrateUpDownType.SelectedValue));

            if (validationResults.Any(result => result.Success))
            {
                foreach (var result in validationResults.Where(r => r.Success))
                {
                    result.Order.eOrderStatusID = Convert.ToInt32(OrderStatuses.Completed);

                    // With generation on, both sMiscInfo and a new one-entry dose-change
                    // collection are built from the same values the add path uses.
                    if (chkGenerateSchedule.Checked)
                    {
                        for (int counter = 0; counter < 4; counter++)
                        {
                            builder.Append(dblChangeBy[counter].ToString() + ";" + dblStopBy[counter].ToString() + ";");
                        }
                        builder.Append((Convert.ToInt32(!optFixedAmount.Checked)).ToString() + ";");
                        builder.Append(txtFixedInterval.Text);
                        result.Order.sMiscInfo = builder.ToString();
                        builder.Clear();

                        orderDoseChangeDtlCollection = new OrderDoseChangeDtlCollection();
                        orderDoseChangeDtlCollection.AddNew(new OrderDoseChangeDtl(0, 0, result.Order.eOrderStatusID, string.Empty, Convert.ToDateTime(dteTDProcessDate.BindableValue).ToShortDateString(), dblInitalDose[0], dblInitalDose[1], dblInitalDose[2], dblInitalDose[3], dblChangeBy[0], dblChangeBy[1], dblChangeBy[2], dblChangeBy[3], 0, 0, 0, 0));
                    }
                    result.Order.oOrderDoseChangeDtlCollection = orderDoseChangeDtlCollection;
                    result.Order.eOrderTypeID = Convert.ToInt32(cboTitrateUpDownType.SelectedValue);

                    try
                    {
                        result.Order.lOrderID = Task.Run(() => OrderServiceWrapper.SaveOrderHdr(result.Order)).Result;
                        // Adds the validation result itself, now holding the id returned by
                        // SaveOrderHdr.
                        orderResults.Add(result);
                    }
                    catch (Exception ex)
                    {
                        if (ex is TortaraException)
                            ((TortaraException)ex).CallStack.Push(nameof(Orders), nameof(EditMode_TitrateDetox));
                        else
                            ex = new TortaraException(string.Empty, nameof(Orders), nameof(EditMode_TitrateDetox), ex);

                        // Failures are recorded and never rethrown, whatever the number of orders.
                        orderResults.Add(new OrderResult(result.Order, (TortaraException)ex, null));
                    }
                }
            }
            else
                orderResults.AddRange(validationResults);

            return orderResults;
        }
        private double ParseDouble(string value)
        {
            double doubleValue = 0;
            try
            {
                doubleValue = Convert.ToDouble(value);
            }
            catch
            {
                doubleValue = 0;
            }
            return doubleValue;
        }
        /// <summary>
        /// Finds a public or non-public instance field by name, ignoring case, and returns its
        /// value. A blank name skips the lookup. A missing field makes GetValue run on null, and a
        /// value of another type fails the cast; both are caught and return default(T), which is
        /// null for the control types used here.
        /// </summary>
        private T GetField<T>(string fieldName)
        {
            T result = default(T);
            if (!string.IsNullOrWhiteSpace(fieldName))
            {
                try
                {
                    result = (T)GetType().GetField(fieldName, BindingFlags.IgnoreCase | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(this);
                }
                catch
                {
                    //Cleanly resignify not all fields map 1:1 with object name
                    result = default(T);
                }
            }
            return result;
        }

        #endregion

        #region Titrate Generation

        /// <summary>
        /// Generates a titrate schedule for each order from one shared set of inputs: change type 0
        /// when fixed amount is checked and 1 otherwise, the process date as text, the interval,
        /// four change/stop pairs, and the titrate type. The returned value is stored as the
        /// order's id.
        /// </summary>
        protected virtual IEnumerable<OrderResult> ProcessTitrateGeneration(IEnumerable<Order> orders)
        {
            //Make sure orders is defined
            if (orders == null || !orders.Any())
            {
                throw new ArgumentNullException("orders");
            }

            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());

            double[] dblChangeBy = new double[4];
            double[] dblStopBy = new double[4];
            // Only the change-by and stop-at fields are needed here; the initial-dose labels are
            // not read.
            for (int iIndex = 1; iIndex <= 4; iIndex++)
            {
                dblChangeBy[iIndex - 1] = ParseDouble(GetField<NNumericTextBox>($"txtChangeBy{iIndex}").Text);
                dblStopBy[iIndex - 1] = ParseDouble(GetField<NNumericTextBox>($"txtStopDoseAt{iIndex}").Text);
            }

            foreach (var order in orders)
            {
                try
                {
                    //Call to create and save schedule
                    order.lOrderID = GenerateTitrateSchedule((TitrateScheduleChangeTypes)(optFixedAmount.Checked ? 0 : 1), dteTDProcessDate.Value.ToString(), Convert.ToInt32(txtFixedInterval.Text), dblChangeBy[0], dblStopBy[0], dblChangeBy[1], dblStopBy[1], dblChangeBy[2], dblStopBy[2], dblChangeBy[3], dblStopBy[3], Convert.ToInt32(cboTitrateUpDownType.SelectedValue));
                    orderResults.Add(new OrderResult(order, false));
                }
                catch (Exception ex)
                {
                    if (ex is TortaraException)
                        ((TortaraException)ex).CallStack.Push(nameof(Orders), nameof(ProcessTitrateGeneration));
                    else
                        ex = new TortaraException(string.Empty, nameof(Orders), nameof(ProcessTitrateGeneration), ex);

                    // Failures are recorded for each order and never rethrown, so the returned
                    // list always has one result per input order.
                    orderResults.Add(new OrderResult(order, (TortaraException)ex, null));
                }
            }

            return orderResults;
        }

        #endregion

        #endregion
	}
}

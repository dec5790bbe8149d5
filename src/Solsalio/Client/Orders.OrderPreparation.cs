/*
 * Builds order objects from the values entered on the orders form and checks them before they are
 * saved, returning one OrderResult per order. Add mode creates a new order for each distinct
 * patient, while edit mode updates the order already loaded on the form and saves its details at
 * once. Both validators start with CheckDoctorRequired, show message boxes as checks fail, and
 * mark every order in the batch failed when a form-level check fails. Phase-change validation
 * tests clinic closed days and holidays, required fields, dates, schedule settings and existing
 * orders on the same date. Custom-order validation handles renewals and may end an existing
 * renewal through a stored procedure once every check has passed. Service calls run on Task.Run
 * and are waited on with .Result, and exceptions leave as TortaraException with this class and
 * method pushed onto their call stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;
using System.Windows.Forms;

using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy;
using Tortara.Framework.Report;
using System.Data;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Holidays;


namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Builds one new Staging order per distinct patient ID, copies the shared form fields into
        /// each, and returns them as a read-only list. An empty list is treated like null and
        /// raises ArgumentNullException. The capacity uses the raw count, so {5, 5, 9} reserves
        /// three slots but yields two orders, for patients 5 and 9.
        /// </summary>
        protected virtual IEnumerable<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order> PrepareOrders_AddMode(IEnumerable<int> patientIDs, bool preApproveOrders)
        {
            if (patientIDs == null || !patientIDs.Any())
            {
                throw new ArgumentNullException(nameof(patientIDs));
            }

            List<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order> prepOrders = new List<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order>(patientIDs.Count());
            Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order = null;
            foreach (int patientID in patientIDs.Distinct())
            {
                // A fresh Order is made on each pass so patients never share one instance; the
                // variable declared outside the loop only holds the latest.
                order = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order();
                order.sNextProcessingDate = txtOrderDate.Text;
                // New orders start in the Staging status, preApproveOrders decides bApproved, and
                // creator and modifier are both the logged-in user taken from the application
                // object.
                order.eOrderStatusID = Convert.ToInt32(OrderStatuses.Staging);
                order.bApproved = preApproveOrders;
                order.iPatientID = patientID;
                order.sReason = txtReason.Text;
                order.sRecommendations = txtRecommendations.Text;
                order.sMiscInfo = "";
                order.lCommentId = 0;
                order.iCreatedBy = Convert.ToInt32(((App)MainSDIForm.appObject).UserID);
                order.iModBy = Convert.ToInt32(((App)MainSDIForm.appObject).UserID);
                order.lChangeCtr = 0;
                order.Verbal = chkVerbal.Checked;
                order.DoctorID = Convert.ToInt32(cboDoctor.SelectedValue);

                // Custom fields are filled only when the order combo is set to Custom; for other
                // order types CustomOrderType, CustomCategory, AutoRenew and IntervalDays keep the
                // Order defaults.
                if (Convert.ToInt32(cboOrder.SelectedValue) == (int)Solsalio.Common.MethEnumerators.OrderType.Custom)
                {
                    order.CustomOrderType = (int)cboCustomOrderType.SelectedValue;
                    // Only renewals take the preselected category, the auto-renew flag and the
                    // interval. An empty interval box gives 0 days and "14" gives 14, while text
                    // that is not a whole number makes Convert.ToInt32 throw FormatException.
                    if ((int)cboCustomOrderType.SelectedValue == (int)CustomOrderType.Renewal)
                    {
                        order.CustomCategory = Convert.ToInt32(cboPreselectedOrders.SelectedValue);
                        order.AutoRenew = chkAutoRenew.Checked;
                        if (string.IsNullOrEmpty(txtInterval.Text))
                        {
                            order.IntervalDays = 0;
                        }
                        else
                        {
                            order.IntervalDays = Convert.ToInt32(txtInterval.Text);
                        }
                    }
                }
                prepOrders.Add(order);
            }

            // AsReadOnly wraps the list so callers cannot add or remove orders through the
            // returned sequence.
            return prepOrders.AsReadOnly();
        }

        /// <summary>
        /// Applies the form's edited fields to objOrder, the order already loaded on the form, and
        /// saves its details straight away. Empty or null input raises ArgumentNullException, and
        /// more than one ID raises NotSupportedException. Count includes duplicates, so {7, 7} is
        /// refused as well.
        /// </summary>
        protected virtual IEnumerable<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order> PrepareOrders_EditMode(IEnumerable<int> patientIDs, bool preApproveOrders, bool bVoidSignatures)
        {
            if (patientIDs == null || !patientIDs.Any())
            {
                throw new ArgumentNullException(nameof(patientIDs));
            }

            if (patientIDs.Count() > 1)
            {
                throw new NotSupportedException("PrepareOrders_EditMode can only support one patient at this time.");
            }

            List<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order> prepOrders = new List<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order>(patientIDs.Count());
            Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order = null;
            foreach (int patientID in patientIDs.Distinct())
            {
                // objOrder is changed in place rather than copied, so the returned list holds the
                // same instance the form keeps. Its patient, status and approval stay as loaded,
                // and only the fields below are overwritten.
                order = objOrder;
                order.sReason = txtReason.Text;
                order.sRecommendations = txtRecommendations.Text;
                order.sMiscInfo = "";
                order.lCommentId = 0;
                order.iModBy = Convert.ToInt32(((App)MainSDIForm.appObject).UserID);
                order.Verbal = chkVerbal.Checked;
                order.DoctorID = Convert.ToInt32(cboDoctor.SelectedValue);
                // Unlike add mode, the custom order type is written whatever the order combo
                // shows, and a renewal gets its category but not its auto-renew flag or interval.
                order.CustomOrderType = Convert.ToInt32(cboCustomOrderType.SelectedValue);
                if ((int)cboCustomOrderType.SelectedValue == (int)CustomOrderType.Renewal)
                {
                    order.CustomCategory = Convert.ToInt32(cboPreselectedOrders.SelectedValue);
                }

                prepOrders.Add(order);
                // The approval flag is passed to SaveOrderDtl here rather than written to
                // bApproved. The save runs for each order right after it is added to the result
                // list.
                SaveOrderDtl(order, preApproveOrders, bVoidSignatures);
            }

            return prepOrders.AsReadOnly();
        }

        /// <summary>
        /// Validates phase-change orders and returns one OrderResult per order, or the doctor-check
        /// results when no order passed that check. The form checks run as a chain, and the first
        /// failure shows its message and marks every order failed. In this file OrderResult(order,
        /// true) is built for a failed order and OrderResult(order, false) for a passed one. With
        /// isAddMode false the existing-order check is skipped and all orders pass.
        /// </summary>
        protected virtual IEnumerable<OrderResult> ValidateScheduledPhaseChange(IEnumerable<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order> orders, bool isAddMode = true)
        {
            if (orders == null || !orders.Any())
            {
                throw new ArgumentNullException(nameof(orders));
            }

            IEnumerable<OrderResult> results = CheckDoctorRequired(orders);

            // The seven day checkboxes in Sunday-to-Saturday order, used below to require at least
            // one ticked day.
            IEnumerable<NCheckBox> dayCheckBoxes = new NCheckBox[] { chkSunday, chkMonday, chkTuesday, chkWednesday, chkThursday, chkFriday, chkSaturday };
            List<OrderResult> orderResults = new List<OrderResult>();

            // More than one order means a batch, and existing-order clashes are then reported per
            // patient in the results instead of through a message box.
            bool isFromBatch = orders.Count() > 1;

            SelectionFormItem patientItem = null;

            CommonMethods.RestoreLabels(tabPhaseChange);
            try
            {
                // Validation continues when at least one order passed the doctor check; otherwise
                // the else branch returns those results unchanged.
                if (results.Where(cr => cr.Success).Any())
                {
                    //check to see if the next processing date is on a day the clinic is closed
                    // Answering Yes goes on to the remaining checks below. Only No turns the
                    // closed-clinic warning into a failure.
                    if (IsScheduleOrderScheduledForDayClinicIsClosed(Convert.ToDateTime(dtePhaseChangeProcessDate.BindableValue))
                        && MessageBox.Show("You are trying to save a schedule change order with a processing date" + Environment.NewLine
                            + "that the clinic is closed. This could cause preparation issues." + Environment.NewLine
                            + "Do you want to continue?", "Clinic closed on processing date.", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        /*Add a failed result for each order saying they failed because the clinic is closed*/
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                    }
                    else if (CommonMethods.ResetLabel(tabPhaseChange, RequiredFieldColor))
                    {
                        // ResetLabel returning true is taken as missing required fields on the
                        // phase-change tab.
                        ShowFieldsRequiredMessage();
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                    }
                    else if (Convert.ToDateTime(dtePhaseChangeProcessDate.BindableValue) < MainSDIForm.CurrentDate)
                    {
                        // A processing date earlier than MainSDIForm.CurrentDate fails, and a date
                        // equal to it passes this check.
                        ShowOrderProcessingDateErrorMessage();
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                    }
                    else if (this.PatientPhaseType == Convert.ToInt32(cboPhaseType.SelectedValue) && cboScheduleType.SelectedIndex < 0)
                    {
                        // Reached when the chosen phase type equals the patient's current one and
                        // no schedule type is selected, so an order that keeps the same phase must
                        // change the schedule.
                        ShowPatientPhaseNotChangedSelectScheduleTypeMessage();
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                    }
                    else if (cboScheduleType.SelectedIndex > -1)
                    {
                        // A disabled frequency box means the schedule is day-of-week based, so at
                        // least one day checkbox must be ticked when any day can be ticked.
                        // Otherwise a visit frequency is required.
                        if (!txtDoseFrequency.Enabled)
                        {
                            // None ticked is tested as every box being unchecked, and when all
                            // seven boxes are disabled no day is required. For example, Monday
                            // enabled with nothing ticked fails, and Monday ticked passes.
                            if (dayCheckBoxes.Any(control => control.Enabled) && dayCheckBoxes.Count(control => !control.Checked) == dayCheckBoxes.Count())
                            {
                                ShowSelectAtLeastOneDayMessage();
                                orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                            }
                        }
                        else if (string.IsNullOrEmpty(txtDoseFrequency.Text))
                        {
                            // With the frequency box enabled an empty frequency fails, and any
                            // entered text passes without its contents being checked here.
                            ShowMissingVisitFrequencyMessage();
                            orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                        }
                    }

                    // An empty orderResults means every form-level check above passed, so the
                    // outcome for each order is decided next.
                    if (!orderResults.Any())
                    {
                        if (isAddMode)
                        {
                            if (dtePhaseChangeProcessDate.BindableValue != DBNull.Value)
                            {
                                /*Try to determine if they've different orders scheduled on the same process date*/
                                foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order in orders)
                                {
                                    if (OrderTypeAlreadyAssignedOnDate(order, OrderTypes.ChangePhase, dtePhaseChangeProcessDate.BindableValue))
                                    {

                                        // For a single order, a clash shows the existing-order
                                        // message, fails the order, colours the date label and
                                        // leaves the loop. In a batch the loop goes on, and each
                                        // clashing order gets a result carrying a TortaraException
                                        // naming the patient, so one patient's clash does not stop
                                        // the others from being checked.
                                        if (!isFromBatch)
                                        {
                                            ShowPatientHasExistingOrderMessage(null, dtePhaseChangeProcessDate.BindableValue, OrderTypes.ChangePhase);
                                            orderResults.Add(new OrderResult(order, true));
                                            dtePhaseChangeProcessDate.AssociatedLabel.ForeColor = RequiredFieldColor;

                                            break;
                                        }
                                        else
                                        {
                                            // The patient's description is found by matching the
                                            // order's patient ID, as text, against the keys of
                                            // BatchOrderSelectedPatients while ignoring case.
                                            // Patient 42 matches key "42", and when no key matches
                                            // an empty name goes into the message.
                                            patientItem = BatchOrderSelectedPatients.Where(p => string.Equals(p.Key, order.iPatientID.ToString(), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                                            orderResults.Add(new OrderResult(order, null, new TortaraException(string.Format(ERR_EXISTING_ORDER, patientItem == null ? string.Empty : patientItem.Description, ToString(Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.ChangePhase), dtePhaseChangeProcessDate.BindableValue))));
                                        }

                                    }
                                    else
                                    {
                                        orderResults.Add(new OrderResult(order, false));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Edit mode skips the existing-order check, and each order gets
                            // OrderResult(order) with no flag.
                            orderResults.AddRange(orders.Select(@or => new OrderResult(@or)));
                        }
                    }
                }
                else
                {
                    // No order passed the doctor check, so its results are returned as they are.
                    orderResults = new List<OrderResult>(results);
                }
            }
            catch (Exception exc)
            {
                TortaraException neExc = exc as TortaraException;
                if (neExc != null)
                {
                    // A TortaraException is rethrown with this method added to its call stack.
                    // Any other exception is wrapped so callers only ever see TortaraException.
                    neExc.CallStack.Push(nameof(Orders), "ValidateScheduledPhaseChange");
                }
                else
                {
                    neExc = new TortaraException(String.Empty, nameof(Orders), "ValidateScheduledPhaseChange", exc);
                }

                throw neExc;
            }
            return orderResults;
        }

        /// <summary>
        /// Returns true when the date is a holiday or falls on a weekday that the clinic
        /// preferences mark as closed. The holiday test runs first, so a holiday counts as closed
        /// even on an open weekday. For example, a Sunday with ClinicOpenSunday false gives true,
        /// and a Tuesday with ClinicOpenTuesday true and no matching holiday gives false.
        /// </summary>
        private bool IsScheduleOrderScheduledForDayClinicIsClosed(DateTime nextProcessingDate)
        {
            string strMethodName = "IsScheduleOrderScheduledForDayClinicIsClosed";
            try
            {
                /*Determine if the clinic is open on the day the change schedule order is supposed to process on*/
                bool bIsClinicOpenMonday = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenMonday");
                bool bIsClinicOpenTuesday = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenTuesday");
                bool bIsClinicOpenWednesday = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenWednesday");
                bool bIsClinicOpenThursday = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenThursday");
                bool bIsClinicOpenFriday = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenFriday");
                bool bIsClinicOpenSaturday = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenSaturday");
                bool bIsClinicOpenSunday = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ClinicOpenSunday");

                //Get the list of holidays for this closed clinic
                if (Task
                    .Run(() =>
                    {
                        // The holiday service call runs on a thread-pool task and .Result blocks
                        // until it returns. Contains is given nextProcessingDate.ToString(), the
                        // current-culture text of the date including its time of day.
                        return HolidayCollectionServiceWrapper.GetHolidayCollection(1);
                    }).Result.Contains(nextProcessingDate.ToString()))
                {
                    return true;
                }

                // Each weekday maps to its own preference, and an open day breaks out of the
                // switch to reach the final false.
                switch (nextProcessingDate.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        if (!bIsClinicOpenSunday)
                        {
                            return true;
                        }
                        break;
                    case DayOfWeek.Monday:
                        if (!bIsClinicOpenMonday)
                        {
                            return true;
                        }
                        break;
                    case DayOfWeek.Tuesday:
                        if (!bIsClinicOpenTuesday)
                        {
                            return true;
                        }
                        break;
                    case DayOfWeek.Wednesday:
                        if (!bIsClinicOpenWednesday)
                        {
                            return true;
                        }
                        break;
                    case DayOfWeek.Thursday:
                        if (!bIsClinicOpenThursday)
                        {
                            return true;
                        }
                        break;
                    case DayOfWeek.Friday:
                        if (!bIsClinicOpenFriday)
                        {
                            return true;
                        }
                        break;
                    case DayOfWeek.Saturday:
                        if (!bIsClinicOpenSaturday)
                        {
                            return true;
                        }
                        break;
                    default:
                        return false;
                }

                return false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException netExc)
            {
                // A TortaraException gets this method pushed onto its call stack and is rethrown,
                // while SQL and other exceptions are wrapped with CLASS_NAME and the method name.
                netExc.CallStack.Push(CLASS_NAME, strMethodName);
                throw netExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, sqlExc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, strMethodName, exc);
            }
        }

        /// <summary>
        /// Validates custom orders and, for renewals, may end an existing renewal of the same type
        /// for the current patient. The doctor check comes first, and its results are returned
        /// unchanged when no order passed it. Unlike the phase-change chain, the renewal and expiry
        /// checks below each run in turn, and any failure they record skips the required-field
        /// check and the ending of the old order.
        /// </summary>
        protected virtual IEnumerable<OrderResult> ValidateCustomOrder(IEnumerable<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order> orders)
        {
            if (orders == null || !orders.Any())
            {
                throw new ArgumentNullException(nameof(orders));
            }

            IEnumerable<OrderResult> results = CheckDoctorRequired(orders);
            if (!results.Where(cr => cr.Success).Any())
            {
                return results;
            }
            List<OrderResult> orderResults = new List<OrderResult>();
            int orderCount = orders.Count();
            // When no preselected order is chosen this is 0; it is only used for renewals.
            int renewalType = Convert.ToInt32(cboPreselectedOrders.SelectedValue);
            int endOrderId = 0;
            DateTime endExpiryDate = DateTime.MinValue;

            CommonMethods.RestoreLabels(tabCustom);
            try
            {
                if ((int)cboCustomOrderType.SelectedValue == (int)CustomOrderType.Renewal)
                {
                    // A missing expiry date adds failures but does not return, so the
                    // existing-renewal lookup and its prompt still run.
                    if (dteCustomExpiryDate.BindableValue == DBNull.Value)
                    {
                        MessageBox.Show("Custom renewal orders require an expiry date.");
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                    }

                    /*Find any old orders with the same custom order type as this new order*/
                    int ordId = Task.Run(() =>
                    {
                        // The lookup uses renewalType and MainSDIForm.CurrentPatientID rather than
                        // the patients on the orders, and a result of 0 is read as no existing
                        // renewal.
                        return OrderServiceWrapper.CheckExistingCustomTemplate(renewalType, MainSDIForm.CurrentPatientID);
                    }).Result;

                    // affectedRows holds the IDs of any orders being validated that are the
                    // existing renewal itself, and ElementAtOrDefault(0) gives 0 when none is. So
                    // ordId 57 with a new order of ID 0 prompts, while re-validating order 57 does
                    // not.
                    IEnumerable<long> affectedRows = orders.Where(order => order.lOrderID == ordId).Select(order => order.lOrderID);
                    if (ordId != 0 && affectedRows.ElementAtOrDefault(0) == 0)
                    {
                        /*Find out if they want to end this order*/
                        if (MessageBox.Show("There's already a renewal order of this type saved to this patient. Would you like to end it?", "Order Present", MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            // Declining to end the old renewal fails every order.
                            orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                        }
                        else
                        {
                            Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order old_order = Task.Run(() =>
                            {
                                return OrderServiceWrapper.GetOrder(ordId);
                            }).Result;
                            DateTime expiryDate = DateTime.MinValue;

                            // NEW PROMPT.  Displays original Renewal Order expiration date as a default value, if applicable, so that it may be edited if needed.
                            do
                            {
                                // The dialog opens on the old order's sMiscInfo converted to a
                                // date. It repeats until the chosen date is later than the old
                                // order's processing date, and an earlier or equal date shows an
                                // error and asks again.
                                Tortara.Framework.Forms.BaseDateSelectionForm dateSelection = new Tortara.Framework.Forms.BaseDateSelectionForm("Expiration Date:", "Please confirm this orders expiry date", Convert.ToDateTime(old_order.sMiscInfo));
                                dateSelection.ShowDialog();

                                if (dateSelection.InputDateTime <= Convert.ToDateTime(old_order.sNextProcessingDate))
                                {
                                    MessageBox.Show("exipry date must come after this orders process date of: " + Convert.ToDateTime(old_order.sNextProcessingDate).Date, "Error");
                                }
                                else
                                {
                                    expiryDate = dateSelection.InputDateTime;
                                }
                            }
                            while (expiryDate == DateTime.MinValue);

                            // The old renewal is ended on the server with the confirmed expiry
                            // date only once the new order has passed the remaining checks.
                            endOrderId = ordId;
                            endExpiryDate = expiryDate;
                        }
                    }
                }

                // When an expiry date is given, IsDateInFuture compares it with the process date
                // as short-date strings, and a false result fails all orders with the
                // expiry-before-process message.
                if (dteCustomExpiryDate.BindableValue != DBNull.Value)
                {
                    if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(dteCustomExpiryDate.Value.ToShortDateString(), dteCustomProcessDate.Value.ToShortDateString(), true))
                    {
                        ShowExpirationDateBeforeProcessOnDateMessage();
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                    }
                }

                if (!orderResults.Any())
                {
                    // The assignment inside the condition both shows or hides lblRequired and
                    // picks the branch, so the label is visible exactly when ResetLabel reports
                    // missing custom fields.
                    if (lblRequired.Visible = CommonMethods.ResetLabel(tabCustom, RequiredFieldColor))
                    {
                        ShowFieldsRequiredMessage();
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, true)));
                    }
                    else
                    {
                        // Orders are marked passed before the old renewal is ended, so the stored
                        // procedure runs only when every check has succeeded and the user chose to
                        // end it.
                        orderResults.AddRange(orders.Select(order => new OrderResult(order, false)));
                        if (endOrderId != 0)
                        {
                            DataSet dRs = Task.Run(() =>
                            {
                                // ord_end_custom_renewal_order_p receives the saved renewal ID and
                                // the confirmed expiry date, and .Result waits for the call, so a
                                // server failure surfaces here as an exception.
                                return RemoteDataAccessServiceWrapper.GetData("ord_end_custom_renewal_order_p", false, endOrderId, endExpiryDate);
                            }).Result;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions from the blocking .Result calls arrive as AggregateException, which
                // is not a TortaraException, so they are wrapped like any other exception with
                // this method named.
                TortaraException neExc = exc as TortaraException;
                if (neExc != null)
                {
                    neExc.CallStack.Push("Orders", "ValidateCustomOrder");
                }
                else
                {
                    neExc = new TortaraException(String.Empty, "Orders", "ValidateCustomOrder", exc);
                }

                throw neExc;
            }
            return orderResults;
        }
    }
}

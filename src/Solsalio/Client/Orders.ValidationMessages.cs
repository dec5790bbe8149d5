/*
 * Validates the titrate/detox order form before its orders go on, showing a message box for each
 * broken rule. ValidateDetoxSchedule first runs CheckDoctorRequired. It then checks required
 * fields, the four change-by/stop-at dose rows, the process date, any active titrate/detox order
 * per patient, dose-type rules and total-dose limits, and turns the outcome into OrderResult
 * entries for the orders. The two stored-procedure lookups run the remote call on the thread pool
 * and block until it returns. The other helpers fetch numbered form controls by building their
 * field names, and wrap each message box in a virtual method that returns its DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xceed.Grid;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Solsalio.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solsalio.Common.Forms;
using MethEnumerators = Solsalio.Common.MethEnumerators;
using Tortara.Framework.WebAPI.Opio;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Solsalio.Client
{
	public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm

	{
        /// <summary>
        /// Checks run in this order: doctor, then the titrate type and process date, then the dose
        /// rows, fixed interval, past date, active orders and dose-type rules, then the total-dose
        /// limits. The middle stage runs only when chkGenerateSchedule is checked. When it is
        /// unchecked, processResult stays empty until the closing block.
        /// </summary>
        protected virtual IEnumerable<OrderResult> ValidateDetoxSchedule(IEnumerable<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order> orders, OrderTypes orderType)
        {
            IEnumerable<OrderResult> results = null;
            List<OrderResult> processResult = new List<OrderResult>();
            // Overall pass flag. Each failing check sets it false, and the closing block turns it
            // into per-order results.
            bool result                    = true;
            // Decides how an active titrate/detox order is reported: with one order, a message box
            // fails everything; in a batch, only that order fails, with an exception that names
            // the patient.
            bool multiSelect               = orders.Count() > 1;
            bool hasTitrateOrderByFixedDos = false;
            bool hasAllRequiredOrderRel    = false;
            // Filled from fields iDose1 to iDose4 and compared position by position with the
            // stop-at boxes.
            double[] dosesList = new double[4];
            double totalDose   = 0.0;
            SelectionFormItem detoxPatient     = null;
            // Pairs each change-by box with the stop-at box of the same row, so txtChangeBy1 maps
            // to txtStopDoseAt1, and so on up to row 4.
            IDictionary<NNumericTextBox, NNumericTextBox> values = new Dictionary<NNumericTextBox, NNumericTextBox>();
            // Single throws InvalidOperationException unless exactly one dose type has
            // iCurrentDoseType as its id. This runs before the try, so that exception reaches the
            // caller unwrapped.
            DoseType repeatDosetype  = doseTypeCollection.Where(d => d.Id == iCurrentDoseType).Single();
            DoseType currentDosetype = null;

            for (int i = 1; i <= 4; i++)
                values.Add(this.GetField<NNumericTextBox>(string.Format("txtChangeBy{0}", i)), this.GetField<NNumericTextBox>(string.Format("txtStopDoseAt{0}", i)));

            // Runs outside the try. An empty order list therefore raises CheckDoctorRequired's
            // ArgumentNullException directly to the caller.
            results = this.CheckDoctorRequired(orders);

            try
            {
                // Validation continues only if at least one doctor-check entry succeeded.
                // Otherwise result becomes false below, and the closing block fails every order.
                if (results.Any(o => o.Success)) 
                {
                    // Both labels are cleared first, so only a field that is missing on this run
                    // stays highlighted.
                    cboTitrateUpDownType.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
                    dteTDProcessDate.AssociatedLabel.ForeColor     = System.Drawing.Color.Empty;

                    // Only the first missing field is flagged: if the titrate type is unselected,
                    // a missing process date isn't reported until the next run.
                    if (cboTitrateUpDownType.SelectedIndex < 0) 
                    {
                        cboTitrateUpDownType.AssociatedLabel.ForeColor = RequiredFieldColor;
                        result = false;
                    } 
                    else if (dteTDProcessDate.BindableValue == DBNull.Value) 
                    {
                        dteTDProcessDate.AssociatedLabel.ForeColor = RequiredFieldColor;
                        result = false;
                    }

                    if (!result)
                    {
                        ShowFieldsRequiredMessage();
                        // Missing form fields concern the whole form, so every order gets a
                        // failure entry.
                        processResult.AddRange(orders.Select(o => new OrderResult(o, true)));
                    } 
                    else
                    {
                        if (chkGenerateSchedule.Checked)
                        {
                            // All four change-by boxes are blank, so there is no dose change to
                            // schedule.
                            if (values.Keys.Where(textBox => string.IsNullOrWhiteSpace(textBox.Text)).Count() == values.Count)
                            {
                                ShowDoseRequiredMessage();
                                result = false;
                            } 
                            else
                            {
                                // Stops at the first bad row, so at most one message shows. A row
                                // with a blank change-by box passes here whatever its stop-at box
                                // holds.
                                foreach (KeyValuePair<NNumericTextBox, NNumericTextBox> kvp in values) 
                                {
                                    if ( ! string.IsNullOrWhiteSpace(kvp.Key.Text) && string.IsNullOrWhiteSpace(kvp.Value.Text))
                                    {
                                        ShowStopDoseAmountMissingMessage();
                                        result = false;
                                        break;
                                    }

                                    if (!string.IsNullOrWhiteSpace(kvp.Key.Text) && Convert.ToDouble(kvp.Key.Text) == 0.0)
                                    {
                                        ShowDoseAmountZeroMessage();
                                        result = false;
                                        break;
                                    }
                                }
                            }

                            // The fixed interval is checked before the process date, and only one
                            // of their two messages can show.
                            if (result)
                            {
                                if (string.IsNullOrWhiteSpace(txtFixedInterval.Text))
                                {
                                    ShowApplyDoseChangeMessage();
                                    result = false;
                                } 
                                else if (Convert.ToDateTime(dteTDProcessDate.BindableValue) < MainSDIForm.CurrentDate)
                                {
                                    // A process date earlier than MainSDIForm.CurrentDate fails,
                                    // while today's date passes.
                                    ShowOrderProcessingDateErrorMessage();
                                    result = false;
                                }

                                if (!result)
                                {
                                    // Like the required-field failure, an interval or date failure
                                    // applies to every order.
                                    processResult.AddRange(orders.Select(order => new OrderResult(order, true)));
                                } 
                                else
                                {
                                    foreach (Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order in orders)
                                    {
                                        // In edit mode this check returns false, so editing an
                                        // order never fails here.
                                        if (this.PatientHasCurrentActiveDetoxOrTitrateOrder(order, (this.miOrderMode == MethEnumerators.OrderMode.Edit)))
                                        {
                                            if (!multiSelect)
                                            {
                                                ShowPatientHasActiveTitrateDetoxOrderMessage();
                                                // With a single order, orders holds just that order,
                                                // so this adds exactly one failure entry.
                                                processResult.AddRange(orders.Select(o => new OrderResult(o, true)));
                                            } 
                                            else
                                            {
                                                // Matches the batch selection entry whose key equals
                                                // the patient ID string, ignoring case. If none
                                                // matches, the patient name in the message is empty.
                                                // The other orders keep being checked.
                                                detoxPatient = BatchOrderSelectedPatients.Where(pi => string.Equals(pi.Key, order.iPatientID.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                                                                         .FirstOrDefault();
                                                processResult.Add(new OrderResult(order, null,
                                                                                   new TortaraException(string.Format(ERR_DETOX_TITRATE_ACTIVE, detoxPatient == null ? string.Empty : detoxPatient.Description))));
                                            }
                                        }
                                        else
                                        {
                                            // This order passes the active check and keeps a
                                            // passing entry for the checks that follow.
                                            processResult.Add(new OrderResult(order, false));
                                        }
                                    }

                                    // The remaining checks read form values shared by all orders,
                                    // so they run once, and only if some order still passes.
                                    if (processResult.Where(o => o.Success).Any())
                                    {
                                        if (orderType == OrderTypes.DrugX)
                                        {
                                            CommonMethods.RestoreLabels(tabTitrateDetox, System.Drawing.Color.Empty);
                                            // lblRequired is shown exactly when ResetLabel returns
                                            // true, and in that case the required-fields message
                                            // fails the validation.
                                            this.lblRequired.Visible = CommonMethods.ResetLabel(tabTitrateDetox, RequiredFieldColor);
                                            if (this.lblRequired.Visible)
                                            {
                                                ShowFieldsRequiredMessage();
                                                result = false;
                                            }
                                        }
                                        else
                                        {
                                            // Follows SecondaryDoseType links until one is zero or
                                            // less. For example, type 5 with secondary 7, where
                                            // type 7 has secondary 0, ends on type 7. A link to a
                                            // missing id ends with null, and the message below
                                            // then falls back to repeatDosetype.
                                            currentDosetype = doseTypeCollection.Where(d => d.Id == iCurrentDoseType).Single();
                                            
                                            while (currentDosetype.SecondaryDoseType > 0)
                                            {
                                                currentDosetype = doseTypeCollection.Where(d => d.Id == currentDosetype.SecondaryDoseType)
                                                                                    .SingleOrDefault();
                                                if (currentDosetype == null)
                                                    break;
                                            }
                                            
                                            // The flag is passed to CheckScheduleValues for every
                                            // stop-at row.
                                            hasTitrateOrderByFixedDos = Convert.ToInt32(this.cboTitrateUpDownType.SelectedValue) == 3;

                                            if (chkGenerateSchedule.Checked)
                                            {
                                                // The flag stays true only if all four change-by
                                                // boxes are blank, because the loop breaks at the
                                                // first filled box.
                                                for (int i = 1; i <= 4; i++)
                                                {
                                                    if (string.IsNullOrWhiteSpace(this.GetField<NNumericTextBox>(string.Format("txtChangeBy{0}", i)).Text))
                                                        hasAllRequiredOrderRel = true;
                                                    else
                                                    {
                                                        hasAllRequiredOrderRel = false;
                                                        break;
                                                    }
                                                }

                                                if (hasAllRequiredOrderRel)
                                                {
                                                    this.ShowScheduledDoseAmountRequired();
                                                    result = false;
                                                }
                                                else
                                                {
                                                    for(int n = 0; n < dosesList.Length; n++)
                                                    {
                                                        // Dropping the last character of "iDose1" gives
                                                        // "iDose", and appending n + 1 reads fields iDose1
                                                        // to iDose4 into positions 0 to 3.
                                                        dosesList[n] = this.GetField<double>("iDose1".Substring(0, "iDose1".Length - 1) + (n + 1).ToString());
                                                    }

                                                    // i and n advance together, so row i is compared
                                                    // with dosesList[i - 1]. Rows with a blank stop-at
                                                    // box are skipped.
                                                    for (int i = 1, n = 0; i <= 4 && n < dosesList.Length; i++,n++)
                                                    {
                                                        if (!string.IsNullOrWhiteSpace(this.GetField<NNumericTextBox>(string.Format("txtStopDoseAt{0}", i)).Text))
                                                        {
                                                            // The row's stop-at value and matching dose go to
                                                            // CheckScheduleValues with the fixed-dose flag. A
                                                            // false return ends the loop and fails validation.
                                                            if (!CheckScheduleValues(ParseDouble(this.GetField<NNumericTextBox>(string.Format("txtStopDoseAt{0}", i)).Text),
                                                                                    dosesList[n], hasTitrateOrderByFixedDos))
                                                            {
                                                                result = false;
                                                                break;
                                                            }
                                                            else if (!string.IsNullOrWhiteSpace(this.GetField<NNumericTextBox>(string.Format("txtChangeBy{0}", i)).Text) 
                                                                    && string.IsNullOrWhiteSpace(this.GetField<NNumericTextBox>(string.Format("txtStopDoseAt{0}", i)).Text))
                                                            {
                                                                this.ShowStopDoseAmountMissingMessage();
                                                                result = false;
                                                                break;
                                                            }
                                                            else if(!string.IsNullOrWhiteSpace(this.GetField<NNumericTextBox>(string.Format("txtChangeBy{0}", i)).Text) && this.optFixedAmount.Checked
                                                                   && doseTypeCollection.CalculateMaxPartialDose(repeatDosetype.Id, 
                                                                                                                ParseDouble(this.GetField<NNumericTextBox>(string.Format("txtChangeBy{0}", i)).Text)
                                                                                                                ) != ParseDouble(this.GetField<NNumericTextBox>(string.Format("txtChangeBy{0}", i)).Text))
                                                            {
                                                                // With optFixedAmount checked, a change-by amount
                                                                // passes only if CalculateMaxPartialDose for the
                                                                // repeat dose type returns that same amount. If it
                                                                // returned 2.5 for 3, the row fails, and the message
                                                                // shows the smallest amount of the resolved dose
                                                                // type, or of the repeat type when the chain ended
                                                                // on null.
                                                                this.ShowChangeDoseByXXValueIncorrect(repeatDosetype, 
                                                                                                      (currentDosetype ?? repeatDosetype).SmallestAmount);
                                                                result = false;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                } 
                else
                {
                    // No order passed the doctor check, so nothing else is validated.
                    result = false;
                }

                // Total-dose limits apply whenever result is still true. That includes when
                // chkGenerateSchedule is unchecked, and when some batch orders already failed the
                // active check.
                if (result)
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        // Sums the four change-by values through ParseDouble. With 5, 5 and two
                        // blanks against a current total of 80, the preference check below
                        // compares 80 with 90.
                        totalDose += ParseDouble(this.GetField<NNumericTextBox>(string.Format("txtChangeBy{0}", i)).Text);
                    }

                    result = Common.Forms.Common.CheckDoseIncreaseOrDecrease(MainSDIForm.appObject.Preferences.GetDoublePreference("MaxIncreasDecreaseAmount"),
                                                                            _currentTotalDose, (_currentTotalDose + totalDose));

                    // The clinic-level maximum is checked only after the increase/decrease limit
                    // passes.
                    if (result)
                        result = this.ValidateClinicLevelMaxDoseForTitrate();
                }
            }
            catch (Exception ex)
            { 
                // Non-Tortara exceptions are wrapped so callers see only TortaraException.
                // Tortara exceptions get a call-stack entry pushed instead.
                if (ex is TortaraException)
                    (ex as TortaraException).CallStack.Push("Orders", "CheckDoctorRequired");
                else
                    ex = new TortaraException(string.Empty, "Orders", "CheckDoctorRequired", ex);

                throw ex as TortaraException;
            }
            
            // Any failure drops the passing entries an earlier step added and marks with the true
            // marker each order that has no failure entry yet, so every order ends with one failed
            // result. On success, orders get the false marker only if no earlier step added
            // results, so per-order batch results are kept.
            if (!result)
            {
                processResult.RemoveAll(@or => @or.Success);
                // Example: in a batch A, B, C where B failed the active check and the dose limit
                // then fails, A and C lose their passing entries and get new failure entries,
                // while B keeps its exception entry.
                processResult.AddRange(orders.Where(o => !processResult.Any(@or => @or.Order == o)).Select(@or => new OrderResult(@or, true)).ToList());
            }
            else
            {
                if (!processResult.Any())
                {
                    // This is reached when processResult is still empty, for example when
                    // chkGenerateSchedule is unchecked and the checks before it pass.
                    processResult.AddRange(orders.Select(@or => new OrderResult(@or, false)));
                }
            }

            return processResult;
        }

        /// <summary>
        /// Returns one entry per order. With no doctor required, every order gets the false marker.
        /// With a doctor chosen, every order gets OrderStatuses.Processing. With none chosen, every
        /// order gets the true marker and the user sees a message box.
        /// </summary>
        protected virtual IEnumerable<OrderResult> CheckDoctorRequired(IEnumerable<Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order> orders)
        {
            // A null list and an empty list both raise ArgumentNullException, before the try, so
            // it isn't wrapped.
            if (orders == null || !orders.Any())
                throw new ArgumentNullException("orders");
            
            bool   multiSelect = orders.Count() > 1;
            List<OrderResult> processResult = new List<OrderResult>();
            
            if (_doctorIsRequired)
            {
                try
                {
                    // An index of 0 counts as no doctor selected, just like -1.
                    if (this.cboDoctor.SelectedIndex <= 0)
                    {
                        this.lblDoctor.ForeColor = RequiredFieldColor;
                        this.lblRequired.Visible = true;

                        // The wording follows the order count: two orders read "these orders", one
                        // reads "this order".
                        MessageBox.Show(String.Format("You must select a doctor for {0} order{1}.", multiSelect ? "these" : "this", multiSelect ? "s" : string.Empty), "Doctor not selected");

                        processResult.AddRange(orders.Select(order => new OrderResult(order, true)));
                    }
                    else
                    {
                        processResult.AddRange(orders.Select(order => new OrderResult(order, OrderStatuses.Processing)));
                    }
                }
                catch (Exception ex)
                {
                    // The same wrapping as in ValidateDetoxSchedule, so every exception from
                    // inside the try leaves as a TortaraException.
                    if (ex is TortaraException)
                        (ex as TortaraException).CallStack.Push("Orders", "CheckDoctorRequired");
                    else
                        ex = new TortaraException(string.Empty, "Orders", "CheckDoctorRequired", ex);

                    throw ex as TortaraException;
                }
            }
            else
            {
                processResult.AddRange(orders.Select(@or => new OrderResult(@or, false)));
            }

            // The read-only wrapper stops callers from adding to the list. ValidateDetoxSchedule
            // only reads it.
            return processResult.AsReadOnly();
        }

        /// <summary>
        /// True when the stored procedure reports an order of this type for the patient on
        /// processDate, other than the order being edited.
        /// </summary>
        protected virtual bool OrderTypeAlreadyAssignedOnDate(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order, 
                                                              Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes orderType, object processDate,
                                                              bool isEditMode = false)
        {
            if (order == null)
                throw new ArgumentNullException("order");

            // The wrapper call runs on a thread-pool thread while the caller blocks on .Result. A
            // failure therefore surfaces as an AggregateException. The arguments are the patient
            // ID, the order type as int, the date, and the order ID in edit mode or 0 otherwise.
            NetSqlParameterCollection result = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE,
                                                                                                                       new object[] { order.iPatientID, (int)orderType, processDate,
                                                                                                                                      (isEditMode? order.lOrderID : 0L)
                                                                                                                                    })).Result;
            // In edit mode the order's own ID doesn't count. Editing order 42: a returned 42 gives
            // false, and a returned 57 gives true.
            return isEditMode ? Convert.ToInt32(result[SQL_PARAM_ORDERID].Value) > 0 && (order.lOrderID != Convert.ToInt64(result[SQL_PARAM_ORDERID].Value))
                              : (Convert.ToInt32(result[SQL_PARAM_ORDERID].Value) > 0);
        }

        protected virtual bool PatientHasCurrentActiveDetoxOrTitrateOrder(Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order order, bool isEditMode = false)
        {
            if (order == null)
                throw new ArgumentNullException("order");

            // The same blocking pattern, passing the patient ID and the order ID in edit mode or 0
            // otherwise.
            NetSqlParameterCollection result = Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_ACTIVE_TITRATE_DETOX,
                                                                                                                       new object[] { order.iPatientID, (isEditMode? order.lOrderID : 0L) }))
                                                   .Result;

            // In edit mode this is always false, although the stored procedure still runs.
            return (Convert.ToBoolean(result[SQL_PARAM_HAS_ACTIVE].Value) && !isEditMode);
        }

        /// <summary>
        /// Returns the controls dteDC{i}ProcessDate for i from startIndex to endIndex, both
        /// included. Equal bounds give one control, and a reversed range throws.
        /// </summary>
        private IEnumerable<NJanusCalendar> GetProcessDateControls(int startIndex, int endIndex)
        {
            if (startIndex > endIndex)
                throw new TortaraException(string.Empty, "Orders", "GetProcessDateControls", new ArgumentException());

            List<NJanusCalendar> controls = new List<NJanusCalendar>();

            for (int i = startIndex; i <= endIndex; i++)
                controls.Add(this.GetField<NJanusCalendar>(string.Format("dteDC{0}ProcessDate", i)));

            return controls.AsReadOnly();
        }

        protected double ParseNNumericTextBoxControl(NNumericTextBox control)
        {
            if (control == null)
                throw new ArgumentNullException("control");

            return !string.IsNullOrWhiteSpace(control.Text) ? Convert.ToDouble(control.Text) : 0.0;
        }

        /// <summary>
        /// Same rule as ParseNNumericTextBoxControl, but for a label's text.
        /// </summary>
        protected double ParseNLabelControl(NLabel control)
        {
            if (control == null)
                throw new ArgumentNullException("control");

            return !string.IsNullOrWhiteSpace(control.Text) ? Convert.ToDouble(control.Text) : 0.0;
        }

        /// <summary>
        /// Both indexes run over the same range, giving a square grid. Range 1 to 3 returns 9
        /// controls in the order txtDC1NewDose1, txtDC1NewDose2, txtDC1NewDose3, txtDC2NewDose1,
        /// and so on.
        /// </summary>
        private IEnumerable<NNumericTextBox> GetDoseTextBoxControls(int startIndex, int endIndex)
        {
            if (startIndex > endIndex)
                throw new TortaraException(string.Empty, "Orders", "GetDoseTextBoxControls", new ArgumentException());

            List<NNumericTextBox> controls = new List<NNumericTextBox>();

            for (int i = startIndex; i <= endIndex; i++)
                for (int n = startIndex; n <= endIndex; n++)
                    controls.Add(this.GetField<NNumericTextBox>(string.Format(@"txtDC{0}NewDose", i) + n.ToString()));

            return controls.AsReadOnly();
        }

        /// <summary>
        /// Each Show method below is virtual, so a subclass can replace the message box, and each
        /// returns the DialogResult of the box it shows.
        /// </summary>
        protected virtual DialogResult ShowApplyDoseChangeMessage()
        {
            return MessageBox.Show(ERR_APPLY_DOSE_CHANGE);
        }

        protected virtual DialogResult ShowMissingVisitFrequencyMessage()
        {
            return MessageBox.Show(ERR_FREQUENCY_MISSING);
        }

        protected virtual DialogResult ShowSelectAtLeastOneDayMessage()
        {
            return MessageBox.Show(ERR_SELECT_ONE_DAY, "Validation Failed!");
        }

        protected virtual DialogResult ShowFieldsRequiredMessage()
        {
            return MessageBox.Show(ERR_REQUIRED_FIELDS, "Validation Failed!");
        }

        protected virtual DialogResult ShowStopDoseAmountMissingMessage()
        {
            return MessageBox.Show(ERR_STOP_DOSE_MISSING);
        }

        protected virtual DialogResult ShowScheduledDoseAmountRequired()
        {
            return MessageBox.Show(ERR_DOSE_AMOUNT_SCHEDULE_ZERO);
        }

        protected virtual DialogResult ShowDoseRequiredMessage()
        {
            return MessageBox.Show(ERR_DOSE_REQUIRED);
        }

        protected virtual DialogResult ShowDoseAmountZeroMessage()
        {
            return MessageBox.Show(ERR_DOSE_MGS_ZERO, "Validation Failed!");
        }

        /// <summary>
        /// Formats the message with the dose type's description and the smallest amount passed in.
        /// A null dose type throws before anything is shown.
        /// </summary>
        protected virtual DialogResult ShowChangeDoseByXXValueIncorrect(DoseType doseType, double smallestAmount)
        {
            if (doseType == null)
                throw new ArgumentNullException("doseType");
            
            return MessageBox.Show(string.Format(ERR_CHANGE_DOSE_BY_XX_NOT_CORRECT, doseType.DoseDescription, smallestAmount));
        }

        /// <summary>
        /// Passing true selects the second past-date message; the default selects the first.
        /// </summary>
        protected virtual DialogResult ShowOrderProcessingDateErrorMessage(bool allProcessingDates=false)
        {
            return MessageBox.Show(allProcessingDates? ERR_PROCESS_DATE_PAST_2 : ERR_PROCESS_DATE_PAST, "Date cannot be in the past");
        }

        /// <summary>
        /// A blank patient name becomes an empty string, and a null date throws. The order type is
        /// turned into text by this form's ToString overload.
        /// </summary>
        protected virtual DialogResult ShowPatientHasExistingOrderMessage(string patientName, Object dateValue, OrderTypes orderType)
        {
            if (dateValue == null)
                throw new ArgumentNullException("dateValue");

            return MessageBox.Show(string.Format(ERR_EXISTING_ORDER, string.IsNullOrWhiteSpace(patientName) ? string.Empty : patientName,
                                                                     ToString(orderType), dateValue),
                                   "Existing Order");
        }

        protected virtual DialogResult ShowPatientHasExistingDrugDoseChangeOrderMessage(string patientName, Object dateValue, bool drugOnly = false, bool doseOnly = false)
        {
            if (dateValue == null)
                throw new ArgumentNullException("dateValue");
            
            DialogResult result;

        
            // Both flags set, or neither set, gives the combined "Drug / Dose" label. Exactly one
            // set gives that flag's label.
            if ((!drugOnly && !doseOnly) || (drugOnly && doseOnly))
            {
                result = MessageBox.Show(string.Format(ERR_EXISTING_ORDER, string.IsNullOrWhiteSpace(patientName) ? string.Empty : patientName,
                                                                     "Drug / Dose", dateValue),
                                       "Existing Order");
            }
            else
            {
                result = drugOnly ? MessageBox.Show(string.Format(ERR_EXISTING_ORDER, string.IsNullOrWhiteSpace(patientName) ? string.Empty : patientName,
                                                                     "Drug", dateValue),
                                       "Existing Order")
                                  : MessageBox.Show(string.Format(ERR_EXISTING_ORDER, string.IsNullOrWhiteSpace(patientName) ? string.Empty : patientName,
                                                                     "Dose", dateValue),
                                       "Existing Order");
            }

            return result;
        }

        protected virtual DialogResult ShowPatientPhaseNotChangedSelectScheduleTypeMessage()
        {
            return MessageBox.Show(ERR_SELECT_SCHEDULE_TYPE, "No schedule type selected");
        }

        protected virtual DialogResult ShowTotalTakeoutsGreaterThanZeroMessage()
        {
            return MessageBox.Show(ERR_TAKEOUTS_ZERO, "Invalid Number of Takeouts");
        }

        protected virtual DialogResult ShowTotalSpecialTakeoutsGreaterThanZeroMessage()
        {
            return MessageBox.Show(ERR_SPEC_TAKEOUTS_ZERO, "Invalid Number of Special Takeouts");
        }

        protected virtual DialogResult ShowSpecialTakeoutsGreaterThanTotalTakeoutsMessage()
        {
            return MessageBox.Show(ERR_SPEC_TAKEOUTS_TOTAL_TAKEOUTS, "INvalid Numer of Takeouts");
        }

        protected virtual DialogResult ShowExpirationDateBeforeProcessOnDateMessage()
        {
            return MessageBox.Show(ERR_EXPIRATION_DATE);
        }

        /// <summary>
        /// Because doseOnly defaults to true, calling with no arguments reports "Dose", not the
        /// combined label.
        /// </summary>
        protected virtual DialogResult ShowOrderHasDuplicateProcessingDatesMessage(bool drugOnly = false, bool doseOnly = true)
        {
            DialogResult result;

            if ((!drugOnly && !doseOnly) || (drugOnly && doseOnly))
            {
                result = MessageBox.Show(string.Format(ERR_DUPE_PROCESS_DATES, "Drug / Dose"), "Validation Error!");
            }
            else
            {
                result = drugOnly ? MessageBox.Show(string.Format(ERR_DUPE_PROCESS_DATES, "Drug"), "Validation Error!")
                                  : MessageBox.Show(string.Format(ERR_DUPE_PROCESS_DATES, "Dose"), "Validation Error!");
            }

            return result;
        }

        protected virtual DialogResult ShowPatientHasActiveTitrateDetoxOrderMessage()
        {
            // Uses the same format string as the batch path in ValidateDetoxSchedule, but fills it
            // with a generic label instead of a patient name.
            return MessageBox.Show(string.Format(ERR_DETOX_TITRATE_ACTIVE, "Titrate / Detox"));
        }

        protected virtual DialogResult ShowProcessingDatesNotInChronologicalOrderMessage()
        {
            return MessageBox.Show(ERR_CHRONO_ORDER, "Validation Error!");
        }
	}
}

/*
 * Turns the values entered on the order form into drug and dose type change, dose change and
 * schedule or phase change orders, and saves them one order at a time. Each method rejects a null
 * or empty input, runs a matching validation routine, passes failed results through unchanged,
 * fills the detail object of each passing order from the form's controls, and saves it through
 * OrderServiceWrapper. The calls block on Task.Run(...).Result, so each order is saved before the
 * next is built. Controls and form fields such as iCurrentDrugType and PatientPhaseType are read
 * again for every order, so all orders in one batch get the same entered values. Save failures
 * come back as OrderResult entries tagged with "Orders" and the method name, except in the
 * single-order schedule/phase case, which throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Janus.Windows.CalendarCombo;
using System.Linq;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.ExceptionManagement;

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {

        /// <summary>
        /// Generates the drug and dose type change orders.
        /// </summary>
        /// <param name="orders">The orders.</param>
        protected IEnumerable<OrderResult> EditMode_DrugDoseTypeChange(IEnumerable<Order> orders) {
            // An empty sequence is rejected with the same ArgumentNullException as null, so
            // callers must not pass an empty selection.
            if (orders == null || !orders.Any()) {
                throw new ArgumentNullException("orders");
            }

            IEnumerable<OrderResult> validationResults = ValidateDrugType(orders);

            List<OrderResult> orderResults = new List<OrderResult>(validationResults.Count());

            OrderDrugTypeChangeDtl dtlInfo = null;
            // Every failed validation result is copied out before any save runs, so in the
            // returned list all failures come ahead of the saved orders.
            if (validationResults.Any(or => !or.Success)) {
                orderResults.AddRange(validationResults.Where(or => !or.Success));
            }
            
            if (validationResults.Any(or => or.Success)) {      
                foreach (OrderResult result in validationResults.Where(or => or.Success)) {
                    // A new detail object is created on each pass, so no two orders share one.
                    dtlInfo = new OrderDrugTypeChangeDtl();
                    // Every order in the batch gets the same next processing date, taken from the
                    // dose type date picker.
                    result.Order.sNextProcessingDate = dteDoseTypeProcessDate.Value.ToShortDateString();
                    result.Order.oOrderDrugTypeChangeDtl = dtlInfo;
                    // The order type id is set as the literal 6.
                    result.Order.eOrderTypeID = 6;
                    // The entry drug and dose types come from the form fields holding the
                    // patient's current values. The new ones come from the two combos, and the two
                    // Process ids start at 0.
                    result.Order.oOrderDrugTypeChangeDtl.iEntryDrugTypeID = iCurrentDrugType; 
                    result.Order.oOrderDrugTypeChangeDtl.iNewDrugTypeID = Convert.ToInt32(cboNewDrugType.SelectedValue);
                    result.Order.oOrderDrugTypeChangeDtl.iProcessDrugTypeID = 0;
                    result.Order.oOrderDrugTypeChangeDtl.iEntryDoseTypeID = iCurrentDoseType;
                    result.Order.oOrderDrugTypeChangeDtl.iNewDoseTypeID = Convert.ToInt32(cboNewDoseType.SelectedValue);
                    result.Order.oOrderDrugTypeChangeDtl.iProcessDoseTypeID = 0;

                    try {                       
                        // Result blocks until the service call finishes. The returned value is
                        // cast to long and stored as the order's id, and any failure surfaces
                        // through Result into the catch below.
                        result.Order.lOrderID = (long)Task.Run(() => OrderServiceWrapper.SaveDrugTypeChangeOrder(result.Order)).Result;
                        orderResults.Add(new OrderResult(result.Order, false));
                    }
                    catch (Exception exception) {
                        // An existing TortaraException gets this frame pushed onto its call stack.
                        // Any other exception is wrapped in a new one, so by the time the failed
                        // result is recorded, the exception is always a TortaraException.
                        if (exception is TortaraException) {
                            ((TortaraException)exception).CallStack.Push("Orders", "EditMode_DrugDoseTypeChange");
                        } else {
                            exception = new TortaraException("", "Orders", "EditMode_DrugDoseTypeChange", exception);
                        }

                        orderResults.Add(new OrderResult(result.Order, exception as TortaraException));
                    }
                }
            }
            // The list holds one entry per validation result: the failures first, then each order
            // that was saved or failed to save.
            return orderResults;
        }

        /// <summary>
        /// Validates the patients for the dosage change orders.
        /// </summary>
        /// <param name="orders">The orders.</param>
        protected virtual IEnumerable<OrderResult> AddMode_DosageChange(IEnumerable<Order> orders) {
            if (orders == null || !orders.Any()) {
                throw new ArgumentNullException("orders");
            }

            // The result of validation drives the loop below. If it is null or empty, the fallback
            // at the next check supplies one result per input order.
            IEnumerable<OrderResult> validationResults = ValidateDoseChange(orders);

            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());
            OrderDoseChangeDtlCollection dtlResults = null;
            Order newOrder = null;
            IEnumerable<NJanusCalendar> processDateControls = null;
            IEnumerable<NNumericTextBox> doseTextBoxControls = null;
            NJanusCalendar doseDateControl = null;

            if (validationResults == null || !validationResults.Any()) {
                // Wraps each input order in a new OrderResult so the loop still visits every order
                // when validation returns nothing.
                validationResults = new List<OrderResult>(orders.Select(order => new OrderResult(order, true)));
            }
            {
                // The four date pickers and their new-dose text boxes are fetched once and reused
                // for every order.
                processDateControls = GetProcessDateControls(1, 4);
                doseTextBoxControls = GetDoseTextBoxControls(1, 4);
                dtlResults = new OrderDoseChangeDtlCollection();

                // Results are handled in validation order. A failed one goes to the output as is,
                // keeping its place among the saved ones.
                foreach (OrderResult validationResult in validationResults) {
                    if (!validationResult.Success) {
                        orderResults.Add(validationResult);
                    }
                    else {
                        // Clear any details left over from processing previous order, because details are being checked to grab doses
                        dtlResults = new OrderDoseChangeDtlCollection();

                        // Will only grab new process dates because all 4 process date pickers will have the same date
                        validationResult.Order.sNextProcessingDate = processDateControls.Where(dateControl => string.Equals(dateControl.Name, string.Format("dteDC{0}ProcessDate", 1), StringComparison.InvariantCultureIgnoreCase)).Select(dateControl => dateControl.Value.ToShortDateString()).FirstOrDefault();

                        double[] entryDoses = null;
                        double[] doses = null;
                       
                        for (int dosecount = 1; dosecount <= 4; dosecount++) {                  
                            // Each slot starts from fresh zero-filled arrays.
                            entryDoses = new double[4];
                            doses = new double[4];
                            // Finds the picker for this slot by name, ignoring case. For example,
                            // slot 3 looks for "dteDC3ProcessDate".
                            doseDateControl = processDateControls.Where(dateControl => string.Equals(dateControl.Name, string.Format("dteDC{0}ProcessDate", dosecount), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                         
                            // A slot becomes a detail only when its picker's bindable value is not
                            // blank. If only slots 1 and 2 have dates, the order gets two details,
                            // and a blank slot in the middle is simply skipped.
                            if (!string.IsNullOrWhiteSpace(doseDateControl.BindableValue.ToString())) {
                                for (int i = 1; i <= 4; i++) {
                                    // Entry doses come from labels txt1 to txt4 and do not depend
                                    // on the slot, so every detail of an order records the same
                                    // four entry doses.
                                    entryDoses[i - 1] = ParseNLabelControl(this.GetField<NLabel>(string.Format("txt{0}", i)));
                                    // Text boxes are matched by exact name made from the slot and
                                    // dose position. For example, slot 2 and dose 3 give
                                    // "txtDC2NewDose3".
                                    doses[i - 1] = ParseNNumericTextBoxControl(doseTextBoxControls.Where(control => string.Equals(control.Name, string.Format("txtDC{0}NewDose", dosecount) + i.ToString())).FirstOrDefault());
                                }
                               
                                // The picker value is parsed with Convert.ToDateTime and written
                                // back as a short date string in the current culture.
                                dtlResults.AddNew(new OrderDoseChangeDtl(0, 0, 1, "Pending", Convert.ToDateTime(doseDateControl.BindableValue).ToShortDateString(), entryDoses[0], entryDoses[1], entryDoses[2], entryDoses[3], doses[0], doses[1], doses[2], doses[3], 0, 0, 0, 0));                               
                            }                          
                        }
                      
                        // The details must be attached before BuildSPParameter runs, because that
                        // parameter is built from the collection as it stands at that point.
                        validationResult.Order.oOrderDoseChangeDtlCollection = dtlResults;
                        // The order type id is set as the literal 2.
                        validationResult.Order.eOrderTypeID = 2;
                        validationResult.Order.sDoseParameter = dtlResults.BuildSPParameter();
                       
                        try {
                            // After the save, the order is fetched back by its new id, and that
                            // fetched copy goes into the result instead of the local one.
                            // Convert.ToInt32 throws OverflowException for an id above
                            // int.MaxValue, which the catch records as a failure for this order.
                            validationResult.Order.lOrderID = (long)Task.Run(() => OrderServiceWrapper.SaveDoseChangeOrder(validationResult.Order)).Result;
                            newOrder = Task.Run(() => OrderServiceWrapper.GetOrder(Convert.ToInt32(validationResult.Order.lOrderID))).Result;
                            orderResults.Add(new OrderResult(newOrder, false));
                        }
                        catch (Exception exception) {
                            if (exception is TortaraException) {
                                ((TortaraException)exception).CallStack.Push("Orders", "AddMode_DosageChange");
                            } else {
                                exception = new TortaraException("", "Orders", "AddMode_DosageChange", exception);
                            }

                            orderResults.Add(new OrderResult(validationResult.Order, exception as TortaraException));
                        }
                    }
                }
            }

            return orderResults;
        }

        /// <summary>
        /// Generates the dosage change orders.
        /// </summary>
        /// <param name="orders">The orders.</param>
        protected virtual IEnumerable<OrderResult> EditMode_DosageChange(IEnumerable<Order> orders) {

            if (orders == null || !orders.Any()) {
                throw new ArgumentNullException("orders");
            }

            // The same validation as in add mode is used. Unlike add mode, this path keeps the
            // order's existing type id.
            IEnumerable<OrderResult> validationResults = ValidateDoseChange(orders); ;

            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());
            OrderDoseChangeDtlCollection dtlResults = null;
            IEnumerable<NJanusCalendar> processDateControls = null;
            IEnumerable<NNumericTextBox> doseTextBoxControls = null;
            NJanusCalendar doseDateControl = null;

            if (validationResults == null || !validationResults.Any()) {
                validationResults = new List<OrderResult>(orders.Select(order => new OrderResult(order, true)));
            }
            {
                processDateControls = GetProcessDateControls(1, 4);
                doseTextBoxControls = GetDoseTextBoxControls(1, 4);
                dtlResults = new OrderDoseChangeDtlCollection();

                foreach (OrderResult validationResult in validationResults) {
                    if (!validationResult.Success) {
                        orderResults.Add(validationResult);
                    } else {
                        // Clear any details left over from processing previous order, because details are being checked to grab doses
                        dtlResults = new OrderDoseChangeDtlCollection();

                        // Will only grab new process dates because all 4 process date pickers will have the same date
                        validationResult.Order.sNextProcessingDate = processDateControls.Where(dateControl => string.Equals(dateControl.Name, string.Format("dteDC{0}ProcessDate", 1), StringComparison.InvariantCultureIgnoreCase)).Select(dateControl => dateControl.Value.ToShortDateString()).FirstOrDefault();

                        double[] entryDoses = null;
                        double[] doses = null;
                        
                        // Slots are walked 1 to 4 as in add mode, but the values are merged into
                        // the details the order already has instead of building a new collection.
                        for (int dosecount = 1; dosecount <= 4; dosecount++) {
                            entryDoses = new double[4];
                            doses = new double[4];
                            doseDateControl = processDateControls.Where(dateControl => string.Equals(dateControl.Name, string.Format("dteDC{0}ProcessDate", dosecount), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

                            if (!string.IsNullOrWhiteSpace(doseDateControl.BindableValue.ToString())) {
                                for (int i = 1; i <= 4; i++) {
                                    entryDoses[i - 1] = ParseNLabelControl(this.GetField<NLabel>(string.Format("txt{0}", i)));
                                    doses[i - 1] = ParseNNumericTextBoxControl(doseTextBoxControls.Where(control => string.Equals(control.Name, string.Format("txtDC{0}NewDose", dosecount) + i.ToString())).FirstOrDefault());
                                }

                                // Requires the order to already carry a detail collection. When
                                // the collection holds at least as many rows as the slot number,
                                // the row at slot minus one is overwritten. Otherwise a new row is
                                // appended. For example, with one existing row, a blank slot 2 and
                                // a set slot 3, slot 3 is appended as the second row. Existing
                                // rows whose slot is blank stay unchanged.
                                if (validationResult.Order.oOrderDoseChangeDtlCollection.Count >= dosecount) {
                                    // Overwritten rows get the picker value's ToString form as
                                    // their date, while appended rows get a short date string.
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].sProcessingDate = doseDateControl.BindableValue.ToString();
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].dblEntryDose1Amount = entryDoses[0];
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].dblEntryDose2Amount = entryDoses[1];
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].dblEntryDose3Amount = entryDoses[2];
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].dblEntryDose4Amount = entryDoses[3];
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].dblDose1Amount = doses[0];
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].dblDose2Amount = doses[1];
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].dblDose3Amount = doses[2];
                                    validationResult.Order.oOrderDoseChangeDtlCollection[dosecount - 1].dblDose4Amount = doses[3];
                                } else {
                                    validationResult.Order.oOrderDoseChangeDtlCollection.AddNew(new OrderDoseChangeDtl(0, 0, 1, "Pending", Convert.ToDateTime(doseDateControl.BindableValue).ToShortDateString(), entryDoses[0], entryDoses[1], entryDoses[2], entryDoses[3], doses[0], doses[1], doses[2], doses[3], 0, 0, 0, 0));                                
                                }
                            }
                        }

                        // The parameter is rebuilt from the merged collection, so it reflects both
                        // the overwritten and the appended rows.
                        validationResult.Order.sDoseParameter = validationResult.Order.oOrderDoseChangeDtlCollection.BuildSPParameter();

                        try {
                            validationResult.Order.lOrderID = (long)Task.Run(() => OrderServiceWrapper.SaveDoseChangeOrder(validationResult.Order)).Result;
                            // The validation result itself goes to the output, carrying the id
                            // returned by the save. No reload is done here.
                            orderResults.Add(validationResult);
                        } catch (Exception exception) {
                            if (exception is TortaraException) {
                                ((TortaraException)exception).CallStack.Push("Orders", "AddMode_DosageChange");
                            } else {
                                exception = new TortaraException("", "Orders", "AddMode_DosageChange", exception);
                            }

                            orderResults.Add(new OrderResult(validationResult.Order, exception as TortaraException));
                        }
                    }
                }
            }

            return orderResults;
        }     

        /// <summary>
        /// Generates the schedule and/or phase change orders.
        /// </summary>
        /// <param name="orders">The orders.</param>
        protected virtual IEnumerable<OrderResult> AddMode_SchedulePhaseChange(IEnumerable<Order> orders) {
            if (orders == null || !orders.Any()) {
                throw new ArgumentNullException("orders");
            }

            // The second argument is passed as true to the shared validation routine.
            IEnumerable<OrderResult> validationResults = ValidateScheduledPhaseChange(orders, true);

            List<OrderResult> orderResults = new List<OrderResult>(orders.Count());

            // With more than one order, a failed save is recorded and the loop goes on. With
            // exactly one order, the failure is thrown to the caller.
            bool bTransactional = orders.Count() > 1 ? true : false;
            Order newOrder = null;

            // When no order passed validation, nothing is saved and every validation result is
            // returned unchanged.
            if (validationResults.Where(o => o.Success).Any()) {
                foreach (OrderResult oResult in validationResults) {
                    if (oResult.Success) {
                        oResult.Order.sNextProcessingDate = dtePhaseChangeProcessDate.Value.ToShortDateString();
                        // The type is chosen as follows. A selected schedule together with a phase
                        // that differs from PatientPhaseType gives ScheduleAndPhaseChange. A
                        // different phase with no schedule selected gives PhaseChange. Every other
                        // case gives ScheduleChange, including an unchanged phase. For example,
                        // with PatientPhaseType 3, phase 3 and schedule index 0, the type is
                        // ScheduleChange. With phase 4 and schedule index -1, it is PhaseChange.
                        if (Convert.ToInt32(cboScheduleType.SelectedIndex) > -1 && PatientPhaseType != Convert.ToInt32(cboPhaseType.SelectedValue)) {
                            oResult.Order.eOrderTypeID = (int)OrderTypes.ScheduleAndPhaseChange;
                        }
                        else if (Convert.ToInt32(cboPhaseType.SelectedValue) != PatientPhaseType && Convert.ToInt32(cboScheduleType.SelectedIndex) == -1) {
                            oResult.Order.eOrderTypeID = (int)OrderTypes.PhaseChange;
                        }
                        else {
                            oResult.Order.eOrderTypeID = (int)OrderTypes.ScheduleChange;
                        }
                        oResult.Order.oOrderSchedulePhaseChangeDtl = new OrderSchedulePhaseChangeDtl();
                        // The seven day flags and per-day drug types are copied from the check
                        // boxes and combos. Convert.ToInt32 turns a null SelectedValue into 0, so
                        // an empty day combo stores 0.
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDMonday = Convert.ToBoolean(chkMonday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDTuesday = Convert.ToBoolean(chkTuesday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDWednesday = Convert.ToBoolean(chkWednesday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDThursday = Convert.ToBoolean(chkThursday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDFriday = Convert.ToBoolean(chkFriday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDSaturday = Convert.ToBoolean(chkSaturday.Checked);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.bDDSunday = Convert.ToBoolean(chkSunday.Checked);
                        // The entry phase is taken from the field iPhaseType, not from
                        // PatientPhaseType as used in the type choice above.
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iEntryPhaseTypeID = iPhaseType;
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iMondayDrugTypeID = Convert.ToInt32(cboMonday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iTuesdayDrugTypeID = Convert.ToInt32(cboTuesday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iWednesdayDrugTypeID = Convert.ToInt32(cboWednesday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iThursdayDrugTypeID = Convert.ToInt32(cboThursday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iFridayDrugTypeID = Convert.ToInt32(cboFriday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iSaturdayDrugTypeID = Convert.ToInt32(cboSaturday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iSundayDrugTypeID = Convert.ToInt32(cboSunday.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iNewPhaseTypeID = Convert.ToInt32(cboPhaseType.SelectedValue);
                        // The dose frequency is set only for non-blank text. Non-numeric text
                        // makes Convert.ToInt32 throw here, outside the try below, so that
                        // exception leaves the method.
                        if (!string.IsNullOrWhiteSpace(txtDoseFrequency.Text)) {
                            oResult.Order.oOrderSchedulePhaseChangeDtl.iXXDays = Convert.ToInt32(txtDoseFrequency.Text);
                        }
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iProcessPhaseTypeID = 0;
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iNewPhaseTypeID = Convert.ToInt32(cboPhaseType.SelectedValue);
                        oResult.Order.oOrderSchedulePhaseChangeDtl.iScheduleTypeID = Convert.ToInt32(cboScheduleType.SelectedValue);

                        try {
                            // Saves the order, then reloads it by the returned id, and that
                            // reloaded copy goes into the result.
                            oResult.Order.lOrderID = (long)Task.Run(() => OrderServiceWrapper.SaveSchedPhaseChangeOrder(oResult.Order)).Result;
                            newOrder = Task.Run(() => OrderServiceWrapper.GetOrder((int)oResult.Order.lOrderID)).Result;
                            orderResults.Add(new OrderResult(newOrder, false));
                        }
                        catch (Exception exception) {
                            if (exception is TortaraException) {
                                ((TortaraException)exception).CallStack.Push("Orders", "AddMode_SchedulePhaseChange");
                            } else {
                                exception = new TortaraException("", "Orders", "AddMode_SchedulePhaseChange", exception);
                            }
                            // Rethrowing here stops the loop. With a single order, nothing has
                            // been added to the output yet, so the caller gets only the exception.
                            if (!bTransactional) {
                                throw exception as TortaraException;
                            } else {
                                orderResults.Add(new OrderResult(oResult.Order, exception as TortaraException));
                            }
                        }
                    }
                    else {
                        // A failed validation result goes to the output in its original position.
                        orderResults.Add(oResult);
                    }
                }
            }
            else {
                orderResults.AddRange(validationResults);
            }

            // Returns one entry per validation result, unless the single-order path above has
            // thrown.
            return orderResults;
        }
    }
}

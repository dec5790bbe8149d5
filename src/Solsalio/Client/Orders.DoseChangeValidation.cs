/*
 * Validates the Dose Change and titration inputs on the Orders form before an order is saved, and
 * blocks the save or asks the user to confirm. ValidateDoseChange runs its checks in a fixed order
 * and returns at the first failure. The order is: doctor check, remote lookup of clashing Dose
 * Change orders, required fields, past dates, duplicate dates, date order, the patient's own max
 * dose, and then the helper validators. The clinic-wide "MaxAllowedDose" preference only gives a
 * Yes/No warning that the user can accept, while a breach of the patient max dose is a hard stop.
 * Every method turns any exception into a TortaraException tagged with the class and method name.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Diagnostics;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Biometrics;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Janus.Windows.SchedulerCommon;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    /// <summary>
    /// Used to Add, modify or inactivate new/exisitng orders, controls for new and dose changes to order on this form
    /// </summary>
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private methods

        /// <summary>
        /// Performs validation when saving a DoseChange, rulings based on the preferences for DC date checking and dose checking
        /// </summary>
        /// <returns>True if validate passes</returns>
        private bool ValidateDoseChange()
        {
            // Name passed to TortaraException and pushed onto its CallStack, so errors can be
            // traced to this method.
            const string METHOD_NAME = "ValidateDoseChange";

            try
            {
                // Set from the required-field result further down. When true, the method returns
                // false right after showing the "fields are required" message.
                bool bError = false;
                // Becomes true when the first Dose Change slot whose four doses add up to more
                // than dMaxDose is found. Later slots are then skipped, so dDoseTotal still holds
                // the offending total for the message.
                bool bMaxDoseError = false;
                bool bDateError = false;
                bool bSameDateError = false;
                // Only adjacent filled pairs (1-2, 2-3, 3-4) are compared. With DC2 blank, the DC1
                // and DC3 dates are never compared with each other.
                bool bChronologyError = false;

                // Reused for each slot in turn, so after the loop it holds the last total
                // computed, not a grand total.
                double dDoseTotal = 0;
                // Short-date strings for the four process dates. An empty string means that slot
                // has no date, and every later date comparison skips such slots by testing Length.
                string dd1Date = "";
                string dd2Date = "";
                string dd3Date = "";
                string dd4Date = "";

                ((Control)lblRequired).Visible = false;
                // Stops validation before any remote lookup or message about dates when the doctor
                // check fails.
                if (!CheckDoctorRequired())
                {
                    return false;
                }

                // Order id returned by the remote clash lookup. Zero or less means no other Dose
                // Change order exists for that patient on that date.
                int iExistingOrderID = 0;

                // Clears any Firebrick colour left on the four date labels by a previous failed
                // save, so only the slot that fails this time is highlighted.
                dteDC1ProcessDate.AssociatedLabel.ForeColor = Color.Empty;
                dteDC2ProcessDate.AssociatedLabel.ForeColor = Color.Empty;
                dteDC3ProcessDate.AssociatedLabel.ForeColor = Color.Empty;
                dteDC4ProcessDate.AssociatedLabel.ForeColor = Color.Empty;

                // In Added mode, 0 is sent as the order id because the new order has no id yet, so
                // any positive id returned is a clash.
                if (miOrderMode == MethEnumerators.OrderMode.Added)
                {

                    // Only slots with a date are looked up, and the first clashing slot ends
                    // validation.
                    if (dteDC1ProcessDate.BindableValue != DBNull.Value)
                    {
                        object dDate = dteDC1ProcessDate.BindableValue;
                        // Task.Run(...).Result blocks until the remote output parameters arrive. A
                        // failure there surfaces as an AggregateException, which reaches the
                        // general catch below and is wrapped.
                        iExistingOrderID = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE, mlPatientId, MethEnumerators.OrderType.DoseChg, dDate, 0)).Result[SQL_PARAM_ORDERID].Value);
                        if (iExistingOrderID > 0)
                        {
                            MessageBox.Show("Patient has an existing Dose Change order scheduled for " + dteDC1ProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
                            // Marks the clashing slot's date label so the user can see which of
                            // the four dates to change.
                            dteDC1ProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
                            return false;
                        }
                    }

                    if (dteDC2ProcessDate.BindableValue != DBNull.Value)
                    {
                        object dDate = dteDC2ProcessDate.BindableValue;
                        iExistingOrderID = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE, mlPatientId, MethEnumerators.OrderType.DoseChg, dDate, 0)).Result[SQL_PARAM_ORDERID].Value);
                        if (iExistingOrderID > 0)
                        {
                            MessageBox.Show("Patient has an existing Dose Change order scheduled for " + dteDC2ProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
                            dteDC2ProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
                            return false;
                        }
                    }

                    if (dteDC3ProcessDate.BindableValue != DBNull.Value)
                    {
                        object dDate = dteDC3ProcessDate.BindableValue;
                        iExistingOrderID = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE, mlPatientId, MethEnumerators.OrderType.DoseChg, dDate, 0)).Result[SQL_PARAM_ORDERID].Value);
                        if (iExistingOrderID > 0)
                        {
                            MessageBox.Show("Patient has an existing Dose Change order scheduled for " + dteDC3ProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
                            dteDC3ProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
                            return false;
                        }
                    }

                    if (dteDC4ProcessDate.BindableValue != DBNull.Value)
                    {
                        object dDate = dteDC4ProcessDate.BindableValue;
                        iExistingOrderID = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE, mlPatientId, MethEnumerators.OrderType.DoseChg, dDate, 0)).Result[SQL_PARAM_ORDERID].Value);
                        if (iExistingOrderID > 0)
                        {
                            MessageBox.Show("Patient has an existing Dose Change order scheduled for " + dteDC4ProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
                            dteDC4ProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
                            return false;
                        }
                    }
                }

                // Modified mode sends the order's own id and also ignores a returned id equal to
                // it, so the order being edited never clashes with itself.
                if (miOrderMode == MethEnumerators.OrderMode.Modified)
                {

                    if (dteDC1ProcessDate.BindableValue != DBNull.Value)
                    {
                        object dDate = dteDC1ProcessDate.BindableValue;
                        iExistingOrderID = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE, mlPatientId, MethEnumerators.OrderType.DoseChg, dDate, objOrder.lOrderID)).Result[SQL_PARAM_ORDERID].Value);
                        // Example: editing order 57 dated 3/10, the lookup returns 57, and
                        // validation continues; if it returns 61, the save is blocked.
                        if (iExistingOrderID > 0 && objOrder.lOrderID != iExistingOrderID)
                        {
                            MessageBox.Show("Patient has an existing Dose Change order scheduled for " + dteDC1ProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
                            dteDC1ProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
                            return false;
                        }
                    }

                    if (dteDC2ProcessDate.BindableValue != DBNull.Value)
                    {
                        object dDate = dteDC2ProcessDate.BindableValue;
                        iExistingOrderID = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE, mlPatientId, MethEnumerators.OrderType.DoseChg, dDate, objOrder.lOrderID)).Result[SQL_PARAM_ORDERID].Value);
                        if (iExistingOrderID > 0 && objOrder.lOrderID != iExistingOrderID)
                        {
                            MessageBox.Show("Patient has an existing Dose Change order scheduled for " + dteDC2ProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
                            dteDC2ProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
                            return false;
                        }
                    }

                    if (dteDC3ProcessDate.BindableValue != DBNull.Value)
                    {
                        object dDate = dteDC3ProcessDate.BindableValue;
                        iExistingOrderID = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE, mlPatientId, MethEnumerators.OrderType.DoseChg, dDate, objOrder.lOrderID)).Result[SQL_PARAM_ORDERID].Value);
                        if (iExistingOrderID > 0 && objOrder.lOrderID != iExistingOrderID)
                        {
                            MessageBox.Show("Patient has an existing Dose Change order scheduled for " + dteDC3ProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
                            dteDC3ProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
                            return false;
                        }
                    }

                    if (dteDC4ProcessDate.BindableValue != DBNull.Value)
                    {
                        object dDate = dteDC4ProcessDate.BindableValue;
                        iExistingOrderID = Convert.ToInt32(Task.Run(() => RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_CHECK_FOR_TYPE_DATE, mlPatientId, MethEnumerators.OrderType.DoseChg, dDate, objOrder.lOrderID)).Result[SQL_PARAM_ORDERID].Value);
                        if (iExistingOrderID > 0 && objOrder.lOrderID != iExistingOrderID)
                        {
                            MessageBox.Show("Patient has an existing Dose Change order scheduled for " + dteDC4ProcessDate.Text + ".  Please change the existing order, or pick a different Process On Date for this particular Order.", "Existing Order");
                            dteDC4ProcessDate.AssociatedLabel.ForeColor = Color.Firebrick;
                            return false;
                        }
                    }
                }

                // Restores label colours on the Dose Change tab before the Required flags are
                // recomputed and read back through ResetLabel below.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(tabDoseChange, Color.Empty);

                // DBNull.ToString() gives an empty string, so Length > 0 means a date is entered.
                // The time part is dropped by ToShortDateString, so later comparisons work per
                // calendar day.
                if (dteDC1ProcessDate.BindableValue.ToString().Length > 0)
                    dd1Date = Convert.ToDateTime(dteDC1ProcessDate.BindableValue).ToShortDateString();
                // A dated slot 2 needs at least its first dose. Without a date, the first dose is
                // not marked required by this rule.
                if (dteDC2ProcessDate.BindableValue.ToString().Length > 0)
                {
                    dd2Date = Convert.ToDateTime(dteDC2ProcessDate.BindableValue).ToShortDateString();
                    if (txtDC2NewDose1.Text.Length == 0)
                        txtDC2NewDose1.Required = true;
                }
                else
                    txtDC2NewDose1.Required = false;

                // Same date-to-first-dose rule as slot 2, for slot 3.
                if (dteDC3ProcessDate.BindableValue.ToString().Length > 0)
                {
                    dd3Date = Convert.ToDateTime(dteDC3ProcessDate.BindableValue).ToShortDateString();
                    if (txtDC3NewDose1.Text.Length == 0)
                        txtDC3NewDose1.Required = true;
                }
                else
                    txtDC3NewDose1.Required = false;

                // Same date-to-first-dose rule as slot 2, for slot 4.
                if (dteDC4ProcessDate.BindableValue.ToString().Length > 0)
                {
                    dd4Date = Convert.ToDateTime(dteDC4ProcessDate.BindableValue).ToShortDateString();
                    if (txtDC4NewDose1.Text.Length == 0)
                        txtDC4NewDose1.Required = true;
                }
                else
                    txtDC4NewDose1.Required = false;

                // The reverse rule: if any of slot 2's four dose boxes has text, its process date
                // becomes required. Slot 1 is not toggled here and keeps whatever Required
                // settings it already has.
                if (txtDC2NewDose1.Text.Length > 0 || txtDC2NewDose2.Text.Length > 0 || txtDC2NewDose3.Text.Length > 0 || txtDC2NewDose4.Text.Length > 0)
                    dteDC2ProcessDate.Required = true;
                else
                    dteDC2ProcessDate.Required = false;

                // Same dose-to-date rule for slot 3.
                if (txtDC3NewDose1.Text.Length > 0 || txtDC3NewDose2.Text.Length > 0 || txtDC3NewDose3.Text.Length > 0 || txtDC3NewDose4.Text.Length > 0)
                    dteDC3ProcessDate.Required = true;
                else
                    dteDC3ProcessDate.Required = false;
                
                // Same dose-to-date rule for slot 4.
                if (txtDC4NewDose1.Text.Length > 0 || txtDC4NewDose2.Text.Length > 0 || txtDC4NewDose3.Text.Length > 0 || txtDC4NewDose4.Text.Length > 0)
                    dteDC4ProcessDate.Required = true;
                else
                    dteDC4ProcessDate.Required = false;

                ((Control)lblRequired).Visible = bError = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(tabDoseChange, Color.Firebrick);

                // A true result from ResetLabel is taken to mean a required field is still empty;
                // lblRequired is shown and the save stops.
                if (bError)
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                    // bError is true here, so this returns false.
                    return !bError;
                }

                //Check whether or not to validate the Process Dates
                if (dd1Date.Length > 0)
                    if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(dd1Date, DateTime.Today.ToShortDateString(), false) & dd1Date != DateTime.Today.ToShortDateString())
                        bDateError = true;

                // The same rule is applied to each filled date. It fails when IsDateInFuture
                // against today's short date is false and the string also differs from today's, so
                // a date equal to today always passes.
                if (dd2Date.Length > 0)
                    if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(dd2Date, DateTime.Today.ToShortDateString(), false) & dd2Date != DateTime.Today.ToShortDateString())
                        bDateError = true;

                if (dd3Date.Length > 0)
                    if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(dd3Date, DateTime.Today.ToShortDateString(), false) & dd3Date != DateTime.Today.ToShortDateString())
                        bDateError = true;

                if (dd4Date.Length > 0)
                    if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(dd4Date, DateTime.Today.ToShortDateString(), false) & dd4Date != DateTime.Today.ToShortDateString())
                        bDateError = true;

                // All four dates are checked before reporting, so a single ERR_PROCESS_DATE_PAST_2
                // message covers any number of past dates.
                if (bDateError)
                {
                    MessageBox.Show(ERR_PROCESS_DATE_PAST_2);
                    return false;
                }

                // All six pairs are compared as short-date strings. Example: DC1 and DC4 both 3/10
                // sets the flag even when DC2 and DC3 differ.
                if (dd1Date.Length > 0 & dd2Date.Length > 0 & dd1Date == dd2Date)
                    bSameDateError = true;
                if (dd1Date.Length > 0 & dd3Date.Length > 0 & dd1Date == dd3Date)
                    bSameDateError = true;
                if (dd1Date.Length > 0 & dd4Date.Length > 0 & dd1Date == dd4Date)
                    bSameDateError = true;
                if (dd2Date.Length > 0 & dd3Date.Length > 0 & dd2Date == dd3Date)
                    bSameDateError = true;
                if (dd2Date.Length > 0 & dd4Date.Length > 0 & dd2Date == dd4Date)
                    bSameDateError = true;
                if (dd3Date.Length > 0 & dd4Date.Length > 0 & dd3Date == dd4Date)
                    bSameDateError = true;

                // Duplicate dates are reported before date order, so two equal dates give this
                // message rather than ERR_CHRONO_ORDER.
                if (bSameDateError)
                {
                    MessageBox.Show("You cannot have two processing dates set to the same date.  You must either clear out one of these dose changes, or set the processing date on one of the Dose Changes to a different Date.");
                    return false;
                }


                // Each later slot's date must pass IsDateInFuture against the slot before it.
                // Since equal dates were already rejected, each date must come after the previous
                // one, e.g. DC1 3/10 then DC2 3/5 fails.
                if (dd1Date.Length > 0 & dd2Date.Length > 0 )
                    if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(dd2Date, dd1Date, false))
                        bChronologyError = true;

                // The !bChronologyError guard stops checking once a failure is found; the result
                // is the same message.
                if (!bChronologyError & dd2Date.Length > 0 & dd3Date.Length > 0 )
                    if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(dd3Date, dd2Date, false))
                        bChronologyError = true;

                if (!bChronologyError & dd3Date.Length > 0 & dd4Date.Length > 0 )
                    if (!Tortara.Framework.Common.CommonMethods.IsDateInFuture(dd4Date, dd3Date, false))
                        bChronologyError = true;

                // Reached only with distinct dates, so this message reports order problems alone.
                if (bChronologyError)
                {
                    MessageBox.Show(ERR_CHRONO_ORDER);
                    return false;
                }

                // This is the section where we actually check the doses for Max Dose limits
                if (dMaxDose > 0)
                {                    
                    dDoseTotal = (txtDC1NewDose1.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC1NewDose1.Text)) +
                                 (txtDC1NewDose2.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC1NewDose2.Text)) +
                                 (txtDC1NewDose3.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC1NewDose3.Text)) +
                                 (txtDC1NewDose4.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC1NewDose4.Text));

                    if (dDoseTotal > dMaxDose)
                        bMaxDoseError = true;

                    // Each later slot is summed only while no earlier slot has failed, so the
                    // message reports the first slot over the limit.
                    if (!bMaxDoseError)
                    {
                        dDoseTotal = (txtDC2NewDose1.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC2NewDose1.Text)) +
                                     (txtDC2NewDose2.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC2NewDose2.Text)) +
                                     (txtDC2NewDose3.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC2NewDose3.Text)) +
                                     (txtDC2NewDose4.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC2NewDose4.Text));

                        if (dDoseTotal > dMaxDose)
                            bMaxDoseError = true;
                    }

                    if (!bMaxDoseError)
                    {
                        dDoseTotal = (txtDC3NewDose1.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC3NewDose1.Text)) +
                                     (txtDC3NewDose2.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC3NewDose2.Text)) +
                                     (txtDC3NewDose3.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC3NewDose3.Text)) +
                                     (txtDC3NewDose4.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC3NewDose4.Text));

                        if (dDoseTotal > dMaxDose)
                            bMaxDoseError = true;
                    }

                    if (!bMaxDoseError)
                    {
                        dDoseTotal = (txtDC4NewDose1.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC4NewDose1.Text)) +
                                     (txtDC4NewDose2.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC4NewDose2.Text)) +
                                     (txtDC4NewDose3.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC4NewDose3.Text)) +
                                     (txtDC4NewDose4.Text.Length == 0 ? 0 : Convert.ToDouble(txtDC4NewDose4.Text));

                        if (dDoseTotal > dMaxDose)
                            bMaxDoseError = true;
                    }

                    if (bMaxDoseError)
                    {
                        // The total shown is the first failing slot's sum, not the sum of all
                        // slots. The user must raise the patient max dose; no override is offered
                        // here.
                        MessageBox.Show("The total Daily Dose Amount (" + dDoseTotal + ")" + 
                                        " cannot be greater than " + dMaxDose + " mgs. because the patient's" +
                                        " Max Dose allowed is " + dMaxDose + ". You must change this patient's" +
                                        " Max Dose amount before saving this order.");
                        return false;
                    }
                }

                //Dose Amounts must equal Daily dose Total
                bool bValidate = true;
                // The dose amount check runs first and its failure returns false before any
                // preference prompt appears.
                bValidate = ValidateDoseAmounts();
                if (!bValidate)
                    return false;
                // The clinic max-dose prompt runs only if the dose preference warning check
                // passed. This way the user is asked Yes/No only once every earlier check has
                // succeeded.
                bValidate = ValidateDosePreferenceWarningValue();
                if (bValidate)
                    bValidate = ValidateClinicMaxDoseForDoseChange();
                if (!bValidate)
                    return false;
                // Reached only when every check above passed and the user accepted any preference
                // warning.
                return true;
            }
            catch (TortaraException ex)
            {
                // Existing TortaraExceptions are rethrown with this method added to their
                // CallStack, so nested validators build up a call trail.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SQL errors are wrapped with this class and method name; the empty message string
                // leaves the text to the inner exception.
                TortaraException nex = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nex;
            }
            catch (Exception ex)
            {
                // All other errors, including an AggregateException from a blocked remote call or
                // a FormatException from parsing dose text, are wrapped the same way.
                TortaraException nex = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nex;
            }
        }

        /// <summary>
        /// Verifies that the total Daily Dose amount (of all 4 dose fields) does not exceed the Clinic
        /// Level Max Dose setting, if one exists.
        /// </summary>
        /// <returns>True/False</returns>
        private bool ValidateClinicMaxDoseForDoseChange()
        {
            // Name used for the CallStack entry or wrapper when this check fails.
            const string METHOD_NAME = "ValidateClinicMaxDoseForDoseChange";
            try
            {
                // The clinic-level limit read from application preferences. A value of 0 or less
                // turns this check off.
                Double dPrefMaxDose = ((App)MainSDIForm.appObject).Preferences.GetDoublePreference("MaxAllowedDose");
                bool bReturnValue = true;
                // The doses are read only when a positive limit is set, so with the preference off
                // the dose text is never parsed.
                if (dPrefMaxDose > 0)
                {
                    // Slot 1's total starts from its first dose box without a length check; its
                    // other three boxes are added only when they hold text.
                    Double dPresentDose = Convert.ToDouble(txtDC1NewDose1.Text);
                    Double dDose2 = 0;
                    Double dDose3 = 0;
                    Double dDose4 = 0;
                    if (txtDC1NewDose2.Text.Length > 0)
                        dPresentDose = dPresentDose + Convert.ToDouble(txtDC1NewDose2.Text);
                    if (txtDC1NewDose3.Text.Length > 0)
                        dPresentDose = dPresentDose + Convert.ToDouble(txtDC1NewDose3.Text);
                    if (txtDC1NewDose4.Text.Length > 0)
                        dPresentDose = dPresentDose + Convert.ToDouble(txtDC1NewDose4.Text);
                    // Slots 2 to 4 start at 0 and add each non-empty box, so an empty slot totals
                    // 0 and never goes over a positive limit.
                    if (txtDC2NewDose1.Text.Length > 0)
                        dDose2 = Convert.ToDouble(txtDC2NewDose1.Text);
                    if (txtDC2NewDose2.Text.Length > 0)
                        dDose2 = dDose2 + Convert.ToDouble(txtDC2NewDose2.Text);
                    if (txtDC2NewDose3.Text.Length > 0)
                        dDose2 = dDose2 + Convert.ToDouble(txtDC2NewDose3.Text);
                    if (txtDC2NewDose4.Text.Length > 0)
                        dDose2 = dDose2 + Convert.ToDouble(txtDC2NewDose4.Text);
                    if (txtDC3NewDose1.Text.Length > 0)
                        dDose3 = Convert.ToDouble(txtDC3NewDose1.Text);
                    if (txtDC3NewDose2.Text.Length > 0)
                        dDose3 = dDose3 + Convert.ToDouble(txtDC3NewDose2.Text);
                    if (txtDC3NewDose3.Text.Length > 0)
                        dDose3 = dDose3 + Convert.ToDouble(txtDC3NewDose3.Text);
                    if (txtDC3NewDose4.Text.Length > 0)
                        dDose3 = dDose3 + Convert.ToDouble(txtDC3NewDose4.Text);
                    if (txtDC4NewDose1.Text.Length > 0)
                        dDose4 = Convert.ToDouble(txtDC4NewDose1.Text);
                    if (txtDC4NewDose2.Text.Length > 0)
                        dDose4 = dDose4 + Convert.ToDouble(txtDC4NewDose2.Text);
                    if (txtDC4NewDose3.Text.Length > 0)
                        dDose4 = dDose4 + Convert.ToDouble(txtDC4NewDose3.Text);
                    if (txtDC4NewDose4.Text.Length > 0)
                        dDose4 = dDose4 + Convert.ToDouble(txtDC4NewDose4.Text);
                    // Each slot is compared with the limit on its own; totals are never added
                    // across slots. Example: limit 120 with DC2 doses 60 and 70 gives 130, which
                    // prompts even if DC1 is 50.
                    if (dPresentDose > dPrefMaxDose || dDose2 > dPrefMaxDose || dDose3 > dPrefMaxDose || dDose4 > dPrefMaxDose)
                    {
                        // This is a warning, not a block: Yes lets the save go on and No returns
                        // false.
                        if (MessageBox.Show("This will put the total dose beyond the currently recomended value of" + dPrefMaxDose.ToString() + "mgs set in preferences. Do you wish to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            return true;
                        else
                            return false;
                    }
                }
                else
                {
                    // No clinic limit is set, so the dose-change totals pass.
                    return true;
                }
                return bReturnValue;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nex;
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nex;
            }
        }

        /// <summary>
        /// Verifies that the sum of the titrate stop doses does not exceed the Clinic
        /// Level Max Dose setting, if one exists.
        /// </summary>
        /// <returns>True/False</returns>
        private bool ValidateClinicLevelMaxDoseForTitrate()
        {
            // Name used for the CallStack entry or wrapper when this check fails.
            const string METHOD_NAME = "ValidateClinicLevelMaxDoseForTitrate";
            try
            {
                bool bReturnValue = true;

                // This reads the same "MaxAllowedDose" preference used for dose changes, so one
                // clinic limit covers both titration stops and dose changes.
                Double dPrefMaxDose = ((App)MainSDIForm.appObject).Preferences.GetDoublePreference("MaxAllowedDose");

                // Zero or a negative value skips the check and the method returns true.
                if (dPrefMaxDose > 0)
                {
                    // The combined total of all four stop-dose boxes, with blank boxes skipped.
                    Double sum = sumStops();

                    // Example: limit 100 with stops 30, 40 and 50 gives 120, so the user is asked;
                    // Yes returns true and No returns false.
                    if (sum > dPrefMaxDose)
                        if (MessageBox.Show("This will put the total dose beyond the currently recomended value of " + dPrefMaxDose.ToString() + "mgs set in preferences. Do you wish to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            return true;
                        else
                            return false;
                    else
                        return true;

                }
                return bReturnValue;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nex;
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nex;
            }
        }

        /// <summary>
        /// Returns the sum of the titrate stop doses.
        /// </summary>
        /// <returns>Total of the stop doses</returns>
        private double sumStops()
        {
            // Name used for the CallStack entry or wrapper if parsing a stop dose fails.
            const string METHOD_NAME = "sumStops";
            try
            {
                // Starts at 0, so with all four boxes empty the sum is 0 and passes any positive
                // limit.
                double tot = 0;
                if (txtStopDoseAt1.Text.Length > 0)
                    tot = tot + Convert.ToDouble(txtStopDoseAt1.Text);
                if (txtStopDoseAt2.Text.Length > 0)
                    tot = tot + Convert.ToDouble(txtStopDoseAt2.Text);
                if (txtStopDoseAt3.Text.Length > 0)
                    tot = tot + Convert.ToDouble(txtStopDoseAt3.Text);
                if (txtStopDoseAt4.Text.Length > 0)
                    tot = tot + Convert.ToDouble(txtStopDoseAt4.Text);

                // This is a plain total of the four boxes, not checked against anything; the
                // caller applies the limit.
                return tot;
            }
            catch (TortaraException ex)
            {
                // Rethrows with this method added to the CallStack, as in the other methods.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // Same wrapping as the other validators, so callers only ever see a
                // TortaraException.
                TortaraException nex = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nex;
            }
            catch (Exception ex)
            {
                TortaraException nex = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                throw nex;
            }
        }
        #endregion
    }
}

/*
 * Handles the dosing screen's user events: take-home day and return date edits, drug and dose type
 * changes, tab switches, payment fields, dosing, undo, exceptions, flags and the dosing queue.
 * Most handlers do their work only when bIsLoading is false. Code that changes a control's value
 * itself sets bIsLoading around the change, so the matching handler skips its recalculation. Event
 * handlers catch exceptions and show them through Error.Show, while the helper methods they call
 * either push their name onto the call stack or wrap the error in a TortaraException and rethrow
 * it to the handler. Calls to the web service wrappers run through Task.Run and block on Result,
 * so the form waits for each reply before going on.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;

using Solsalio.Common;
using Solsalio.Controls;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing.DTOs;
using Tortara.Framework.WebAPI.Shared.Queuing;

using Error = Tortara.Framework.Common.Error;
using MenuItem = Tortara.Framework.Common.Forms.MenuItem;
using CommonMethods = Tortara.Framework.Common.CommonMethods;


namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Recomputes the dosing plan when the number of take-home days changes. Example for guest
        /// dosing: the user raises the count to 5 but AdjustTakeoutsForGuestDoseSchedule returns 3,
        /// so the control is set back to 3 under bIsLoading and the user is told why. When guest
        /// dosing is on but no guest schedule is loaded, nothing after the split is recalculated.
        /// </summary>
        private void nudTODays_ValueChanged(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "nuTODays_ValueChanged()";

            try
            {

                // Skips all recalculation while the form is loading or while code is setting the
                // value itself.
                if (!bIsLoading)
                {
                    if (dose.doseInfo.bDoseInClinic)
                    {
                        // Runs before the guest-schedule check, so the split uses the count as
                        // entered, even when that count is clamped further down.
                        SplitDosewithTakeouts();
                    }

                    // Checked again after SplitDosewithTakeouts. If that call leaves bIsLoading
                    // set, the return date and dose fields are not recalculated.
                    if (!bIsLoading)
                    {
                        // V3.8.2, this has to be executed only for guest dosing
                        if (dose.bGuestDosingHere)
                        {
                            // WE HAVE TO RECALC THE NUMBER OF TAKE HOMES BASED OFF OF THE GUEST DOSE SCHEDULE

                            if (dsCurrentPtGuestDoseSchedule != null)
                            {
                                // The schedule-based count is compared with the control's value
                                // rather than assigned outright, so the message appears only when
                                // the entered count differs from it.
                                int iNumTakeHomeForSchedule = AdjustTakeoutsForGuestDoseSchedule();

                                // WE ARE ALERTING THE USER THAT THE GUEST DOSE RETURN DAY AND THE NUMBER OF TAKEHOMES DOES NOT COMPUTE 
                                // WE WILL CHANGE THE NUMBER OF TAKE HOMES ACCORDINGLY
                                if (iNumTakeHomeForSchedule != nudTODays.Value)
                                {
                                    // Without the flag, setting Value would raise ValueChanged and
                                    // run this handler again from inside itself.
                                    bIsLoading = true;
                                    nudTODays.Value = iNumTakeHomeForSchedule;
                                    bIsLoading = false;
                                    MessageBox.Show("The number of take homes for this patient cannot be extended" + System.Environment.NewLine + "beyond their current guest dose schedules end date.");
                                }


                                // Both branches run the same three steps in the same order.
                                // RecalcReturnDate comes after any clamp, so it works from the
                                // final take-home count before the tab fields and the dose
                                // collection are refreshed.
                                RecalcReturnDate();

                                SetDoseTabFields();

                                UpdateSingleDoseCollectionSkip0MgDoses();
                            }
                        }
                        else
                        {
                            RecalcReturnDate();

                            SetDoseTabFields();

                            UpdateSingleDoseCollectionSkip0MgDoses();
                        }
                    }
                }

            }
            catch (TortaraException iNetaEx)
            {
                // Handler-level catches: a TortaraException keeps its chain and gains this
                // handler's name, SQL and other errors are wrapped with this class and function
                // name, and each is shown here rather than rethrown.
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }

        }



        /// <summary>
        /// Counterpart of nudTODays_ValueChanged: a new return date drives the take-out count,
        /// while a new take-out count drives the return date. Code that sets the return date
        /// itself, such as TSbtnExceptions_Click, sets bIsLoading so that this handler does not
        /// recalculate take-outs.
        /// </summary>
        private void dteReturnDate_BindableValueChanged(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "dteReturnDate_BindableValueChanged()";

            try
            {
                if (!bIsLoading)
                {

                    RecalcTakeOuts();

                    SetDoseTabFields();

                }
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Both combo boxes share ChangeDrugDoseTypeCombo, which rethrows its errors, so they are
        /// shown here.
        /// </summary>
        private void cboDrugType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "cboDrugType_SelectedIndexChanged()";

            try
            {

                ChangeDrugDoseTypeCombo();

            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// When the breakdown tab is the selected tab, it is filled from the current single doses
        /// and open bottles. For any other tab, unsaved breakdown edits are cancelled and the total
        /// milligrams label is recalculated.
        /// </summary>
        private void TCDosePatient_Selecting(object sender, TabControlCancelEventArgs e)
        {
            const string FUNCTION_NAME = "TCDosePatient_Selecting()";

            try
            {
                if (TCDosePatient.SelectedTab == tabCDB)
                {

                    // Receives the form-level collections, so the breakdown works from whatever
                    // the last FillSingleDosesCollection or dosing exception left in
                    // singleDoseCollection.
                    this.ctrlCurrentDoseBreakdown.Display(
                        singleDoseCollection,
                        _openBottleCollection, bReturnedEarly, MainSDIForm, MainSDIForm.doseTypeCollection);
                }
                else
                {

                    // if you are going off the tab (needed when Dual Inventory tab was present)
                    if (!ctrlCurrentDoseBreakdown.Saved) ctrlCurrentDoseBreakdown.Cancel();


                    // recalc the total number of mgs dispensed
                    bIsLoading = true;
                    // Set under bIsLoading, like the other programmatic control updates in this
                    // file.
                    lblTotalMgs.Text = CalculateTotalMgs().ToString();
                    bIsLoading = false;


                    // only if there is more than one tab, the user can choose to view the summary tab
                    if (TCDosePatient.TabCount > 1)
                    {
                        // Convert.ToInt16 of a null SelectedValue gives 0, so an unselected combo
                        // passes 0 rather than throwing.
                        ctrlDosingSummary.Display(
                            MainSDIForm,
                            singleDoseCollection,
                            Convert.ToInt16(cboDrugType.SelectedValue),
                            Convert.ToInt16(cboDoseType.SelectedValue), dose.doseInfo.iPhaseType, MainSDIForm.inventoryDispenseCollection);
                    }
                }
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }


        /// <summary>
        /// Only the discount is recomputed here; the payment amount is left as it is.
        /// </summary>
        private void txtDosesCovered_TextChanged(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "txtDosesCovered_TextChanged()";

            try
            {

                CalculateDiscount();

            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        private void txtPaymentAmount_TextChanged(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "txtPaymentAmount_TextChanged()";

            try
            {

                // The doses covered are worked out from the payment text before the discount is
                // calculated. Both steps run on every text change.
                CalculateDosesCovered(txtPaymentAmount.Text);

                CalculateDiscount();

            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        private void cboDoseType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "cboDoseType_SelectedIndexChanged()";

            try
            {

                ChangeDrugDoseTypeCombo();

            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Recomputes everything that depends on the chosen drug and dose type, in this order: the
        /// return date and tab fields, then inventory for the new type pair, then the single-dose
        /// collection, unit availability, special messages and the pump checkbox. It does nothing
        /// while bIsLoading is set. Unlike the handlers, it rethrows errors so the calling event
        /// can show them.
        /// </summary>
        private void ChangeDrugDoseTypeCombo()
        {
            const string FUNCTION_NAME = "ChangeDrugDoseTypeCombo";

            try
            {
                if (!bIsLoading)
                {
                    // recalculate the return date for the patient based on doses day takehome, drugtype selected, and dose type selected
                    RecalcReturnDate();

                    // refresh the takehome count and dose in clinic fields
                    SetDoseTabFields();

                    // refresh the units on hand for this drug type
                    SetInventoryLevels(Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue));

                    // refresh the dispense collection of single doses
                    FillSingleDosesCollection();

                    // refresh the enabling an disabling of the units avail tab
                    CheckUnitInventoryLevels(false);

                    SetUpUnitsAvailTab();

                    SetSpecialDoseMessages();

                    // refresh the enablement of the dose from pump checkbox
                    SetDoseFromPumpVisibility();
                }
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw iNetaEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// Doses the patient, then reloads the open bottle list and clears the source bottles, so
        /// the next dose starts without the previous bottle selection. Any failure is shown and
        /// then forces a full screen reload.
        /// </summary>
        private void btnDose_Click(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "btnDose_Click()";

            try
            {
                // The second DosePatientClick argument is true only when dose.iMaxDoseNumber is
                // above 0 and the patient did not return early. The last argument is 0 here,
                // whereas TSbtnExceptions_Click passes the chosen exception type.
                if (dose.iMaxDoseNumber > 0 && !bReturnedEarly)
                {
                    DosePatientClick(false, true, true, 0);
                }
                else
                {
                    DosePatientClick(false, false, true, 0);
                }

                // Runs only when DosePatientClick returns normally. On failure, the same reload
                // happens inside ForceDosingRefreshOnException.
                _openBottleCollection = MainSDIForm.LoadOpenBottleCollection(string.Empty);
                SourceBottleCollection.Clear();
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
                ForceDosingRefreshOnException();
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
                ForceDosingRefreshOnException();
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
                ForceDosingRefreshOnException();
            }
        }

        /// <summary>
        /// Called after a dosing failure. It warns the user, reloads the open bottles, clears the
        /// source bottles and sets all three Needs...Refresh flags before calling RefreshScreen, so
        /// RefreshScreen runs with every flag already true. Errors here are rethrown out of the
        /// calling catch block.
        /// </summary>
        private void ForceDosingRefreshOnException()
        {
            const string FUNCTION_NAME = "ForceDosingRefreshOnException";

            try
            {
                System.Windows.Forms.MessageBox.Show("An exception has occurred during the dosing process." + System.Environment.NewLine +
                    "Because of this we MUST re-initialize the dosing screen." + System.Environment.NewLine +
                    "When Dosing Reloads please verify that all patient information " + System.Environment.NewLine +
                    "is correct BEFORE dosing the patient", "Critical Dosing Error");
                _openBottleCollection = MainSDIForm.LoadOpenBottleCollection(string.Empty);
                SourceBottleCollection.Clear();
                NeedsPatientRefresh = true;
                NeedsDoseInfoRefresh = true;
                NeedsInventoryRefresh = true;

                RefreshScreen();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// bIsDosing stays true while the undo dialog is open. It is reset in finally, so it
        /// returns to false on OK, on cancel and on error. The screen is refreshed with a patient
        /// reload only when the dialog returns OK.
        /// </summary>
        private void TSbtnUndoDose_Click(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "TSbtnUndoDose_Click()";

            try
            {
                bIsDosing = true;
                UndoDose undoDose = new UndoDose();
                // The default payment method ID is read from the preferences each time the dialog
                // opens.
                undoDose.Display(MainSDIForm, "Select Dose To Undo", dose.paymentInfo,
                    MainSDIForm.appObject.Preferences.GetIntPreference("DefaultPaymentMethodID"));
                undoDose.Dispose();

                if (undoDose.ButtonPressed == DialogResult.OK)
                {
                    // since an undo dose has taken place and the dose tab is refreshed, need to be bDosing = false before refresh screen
                    bIsDosing = false;

                    // Cleared so that text from before the undo is not shown after the refresh.
                    lblSpecialMessage.Text = "";

                    NeedsPatientRefresh = true;
                    RefreshScreen();
                }
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
            finally
            {
                bIsDosing = false;
            }
        }

        /// <summary>
        /// CloseForm receives true; any error it raises is shown here.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            const string FUNCTION_NAME = "btnClose_Click()";

            try
            {
                CloseForm(true);
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Runs a dose with exceptions. The fields must validate, an administering user is chosen,
        /// the entered doses are parsed, and the DosingExceptions dialog edits
        /// singleDoseCollection. Only when the dialog returns OK are the comment, the return date
        /// and the take-home fields updated and DosePatientClick called with the dialog's label,
        /// charge and exception type choices.
        /// </summary>
        private void TSbtnExceptions_Click(object sender, EventArgs e)
        {
            const string FUNCTION_NAME = "TSbtnExceptions_Click()";

            try
            {
                int iExcAdminBy = 0;

                if (ValidateFields())
                {

                    // IF U ARE DOING A DUAL STATION, CHECK THAT THE NURSE IS FILLED IN AT THIS POINT
                    if (MainSDIForm.appObject.Preferences.GetBoolPreference("DualDosingStation"))
                    {
                        // On a dual dosing station, the nurse must be picked in the combo. A
                        // negative selected value stops here with a message; otherwise that ID is
                        // used. On a single station, the logged-in user is the administrator.
                        if (Convert.ToInt16(cboAdministeredBy.SelectedValue) < 0)
                        {

                            System.Windows.Forms.MessageBox.Show("Please select an 'Administered By' Nurse before performing an exception'", "Administered By Needed", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                            return;
                        }
                        else
                        {
                            iExcAdminBy = Convert.ToInt16(cboAdministeredBy.SelectedValue);
                        }

                    }
                    else
                    {
                        iExcAdminBy = MainSDIForm.appObject.UserID;

                    }

                    // get the doses entered and convert them the the SI (mg)
                    double dDose1 = 0;
                    double dDose2 = 0;
                    double dDose3 = 0;
                    double dDose4 = 0;

                    if (txtDose1.Text.Length > 0)
                    {
                        dDose1 = Convert.ToDouble(txtDose1.Text);
                    }
                    if (txtDose2.Text.Length > 0)
                    {
                        dDose2 = Convert.ToDouble(txtDose2.Text);
                    }
                    if (txtDose3.Text.Length > 0)
                    {
                        dDose3 = Convert.ToDouble(txtDose3.Text);
                    }
                    if (txtDose4.Text.Length > 0)
                    {
                        dDose4 = Convert.ToDouble(txtDose4.Text);
                    }

                    // A new dialog is created each time. The field keeps it after this method
                    // ends, so RefreshFieldsForException can read ChargeForDoses.
                    dosingException = new DosingExceptions();

                    dosingException.Display(MainSDIForm, "Dosing Exceptions - " + MainSDIForm.CurrentPatientDisplayName, dose,
                        MainSDIForm.appObject.Preferences.GetIntPreference("DefaultPaymentMethodID"), ref singleDoseCollection, _openBottleCollection,
                        lblCurrentPhaseLevel.Text, bReturnedEarly, iExcAdminBy, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                        dDose1, dDose2, dDose3, dDose4, unitsOnHandHash);

                    // The dialog can edit the collection, so the form takes back the dialog's
                    // collection before it reads the result.
                    singleDoseCollection = dosingException.singleDoseCollection;

                    dosingException.Dispose();

                    if (dosingException.ButtonPressed == DialogResult.OK)
                    {
                        sDoseComment = dosingException.DosingComment;

                        // An empty NewReturnDate means no date change, so the return date and
                        // take-home fields are left as they are.
                        if (dosingException.NewReturnDate != "")
                        {
                            // The value that comes back from the exception is not validated for GuestDosing, so we need to do another comparison
                            if (CommonMethods.IsDateInFuture(Convert.ToDateTime(dosingException.NewReturnDate).ToShortDateString(), Convert.ToDateTime(dteReturnDate.BindableValue.ToString()).ToShortDateString(), true))
                            {
                                // bIsLoading keeps dteReturnDate_BindableValueChanged from
                                // recalculating take-outs over the counts the exception has just
                                // set.
                                bIsLoading = true;
                                dteReturnDate.BindableValue = dosingException.NewReturnDate;
                                bIsLoading = false;
                            }

                            // Runs whenever a new date came back, even when the date check above
                            // did not apply it.
                            RefreshFieldsForException(dosingException.DoseInClinicToday);
                        }

                        // The second argument is always true here, unlike btnDose_Click, where it
                        // depends on the max dose number and on an early return.
                        DosePatientClick(dosingException.PrintLabels, true, dosingException.ChargeForDoses, dosingException.ExceptionType);

                    }
                }
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Returns false with a warning when the DoseCollectorRequired preference is on, and true
        /// otherwise. Errors are rethrown to the caller.
        /// </summary>
        private bool WarnedUserOfRequiredCollectingParty()
        {
            const string FUNCTION_NAME = "WarnedUserOfRequiredCollectingParty";

            try
            {
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("DoseCollectorRequired"))
                {

                    MessageBox.Show("You should enter collecting party information before attempting to dose with exceptions.");

                    return false;
                }
                else
                    return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// Re-syncs the take-home spinner with the collection after a dosing exception. Example:
        /// three take-out doses, one of them marked SkipDose, give a count of 2, which becomes both
        /// the maximum and the value. Maximum is set before Value because NumericUpDown throws when
        /// Value is set above Maximum, while lowering Maximum first pulls Value down instead. The
        /// method reads the dosingException field, so it must run after TSbtnExceptions_Click has
        /// set that field.
        /// </summary>
        private void RefreshFieldsForException(bool dosingInClinicToday)
        {
            const string FUNCTION_NAME = "RefreshFieldsForException";

            try
            {
                int iTOCount = 0;
                // count up the number of time homes after the changes byt the exception button

                foreach (SingleDose tDose in singleDoseCollection)
                {
                    if (tDose.TakeOut && !tDose.SkipDose)
                    {
                        iTOCount++;
                    }
                }

                // refresh after the exceptions
                // V3.3.0.2, need to disable the changed event or it will kick off the same event
                // as the valuechange that is done in code when a date in the future is selected.
                bIsLoading = true;
                nudTODays.Maximum = iTOCount;
                nudTODays.Value = iTOCount;
                bIsLoading = false;

              
                // Both cases pass dosingInClinicToday straight through as the first
                // RefreshDayLabels argument, with true as the second.
                switch (dosingInClinicToday)
                {
                    case true:
                        RefreshDayLabels(true, true);
                        break;
                    case false:
                        RefreshDayLabels(false, true);
                        break;
                }

                // refresh the patient charge value
                if (!dosingException.ChargeForDoses) lblPatientCharge.Text = "$0.00";

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// Clears both flag collections, asks the service for the current flags and replaces the
        /// whole dose object with the reply, so the form works from the returned object afterwards.
        /// Billing episode flags are checked under bIsLoading; then the system flags are added and
        /// all flags are shown.
        /// </summary>
        private void TSbtnShowFlags_Click(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "TSbtnShowFlags_Click()";

            try
            {
                dose.flagCollection.Clear();     // Clear alert just in case there was something from before
                this.billingEpisodeFlagCollection.Clear();

                // Blocks the UI thread until the service replies. The request carries the dose
                // with its flag list already cleared and uses the form's current date as the
                // system date.
                dose = Task.Run(() => DoseServiceWrapper.GetDoseFlags(new GetDoseFlagsDTO
                {
                    dose = dose,
                    patientID = dose.patientInfo.PatientID,
                    SystemDate = MainSDIForm.CurrentDate
                })).Result;

                bIsLoading = true;

                CheckBillingEpisodeFlags();
                
                bIsLoading = false;

                InsertSystemFlags();     // Including negative ones

                ShowFlags();
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }

        }

        /// <summary>
        /// Refreshes the summary only when the summary tab is the selected tab.
        /// TCDosePatient_Selecting makes the same Display call when another tab is selected and the
        /// control has more than one tab.
        /// </summary>
        private void TCInfo_Selecting(object sender, TabControlCancelEventArgs e)
        {

            const string FUNCTION_NAME = "TCInfo_Selecting()";

            try
            {
                if (TCInfo.SelectedTab == tabDoseSummary)
                {
                    ctrlDosingSummary.Display(
                        MainSDIForm,
                        singleDoseCollection,
                        Convert.ToInt16(cboDrugType.SelectedValue),
                        Convert.ToInt16(cboDoseType.SelectedValue), dose.doseInfo.iPhaseType, MainSDIForm.inventoryDispenseCollection);
                }
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Takes the next patient from the queue for this machine, user and current location and
        /// switches to that patient. It then returns the previous patient to the queue and, in
        /// finally, shows the dose patient screen. iCurrentPatientID is read before SetPatient, so
        /// the patient put back is the one who was open, not the new one.
        /// </summary>
        private void TSbtnNextinQueue_Click(object sender, System.EventArgs e)
        {
            const string FUNCTION_NAME = "TSbtnNextinQueue_Click()";

            try
            {
                int iCurrentPatientID = MainSDIForm.CurrentPatientID;
                int iNextPatientID = 0;
                int iErrCode = 0;

                var result = Task.Run(() => DosingQueueServiceWrapper.GetNextFromQueue(MainSDIForm.Server, MainSDIForm.appObject.MachineName, MainSDIForm.appObject.UserID, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID)).Result;

                iErrCode = Convert.ToInt32(result.ErrorCode);
                iNextPatientID = Convert.ToInt32(result.PatientID);

                // A negative error code means no patient was taken. Only -36 shows a message; any
                // other negative code passes silently. A zero PatientID with no error also leaves
                // the current patient open.
                if (iErrCode < 0)
                {
                    if (iErrCode == -36)
                    {
                        System.Windows.Forms.MessageBox.Show("No patients are currently available in the queue to dose.  Any patients 'On Hold' in the queue must have the Hold released before dosing.", "Dose Patient", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    if (iNextPatientID != 0)
                    {
                        MainSDIForm.SetPatient(iNextPatientID);
                    }
                }

                // return the current patient to the queue
                ReturnToQueue(iCurrentPatientID, false, true);
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(iNetaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
            finally
            {
                // and show the dose patient screen
                MenuItem itemToShow = ((App)MainSDIForm.appObject).MenuItemCollection["mnuDosePatient", ((App)MainSDIForm.appObject).MenuItemCollection];
                // In finally, so the dose screen is shown even when the queue call fails. When
                // ReturnToQueue runs, it has already shown the dosing queue screen before this
                // point.
                MainSDIForm.ShowDoc(itemToShow.Assembly, itemToShow.MenuCaption, null, itemToShow.ID.ToString(), itemToShow.Lockable);
            }

        }

        /// <summary>
        /// Puts a patient back into the dosing queue, but only when bDoNotReturnToQueue is off and
        /// the patient is already in the queue. The current entry is reused, or a new one is built
        /// if none is found, and QueueStatusID is set to 1 before the insert. bClearPatient clears
        /// the main form's patient even when the queue step is skipped. The dosing queue screen is
        /// shown from finally whenever bLoadDosingQueue is true, also after an error.
        /// </summary>
        private void ReturnToQueue(int iPatientID, bool bClearPatient, bool bLoadDosingQueue)
        {
            const string FUNCTION_NAME = "ReturnToQueue()";

            DosingQueueEntry job = null;

            try
            {
                if (!bDoNotReturnToQueue)
                {
                    // Patients who are not in the queue are left out of it; nothing is inserted
                    // for them.
                    if (Task.Run(() => DosingQueueServiceWrapper.IsPatientInQueue(MainSDIForm.Server, iPatientID)).Result == true)
                    {
                        job = Task.Run(() => DosingQueueServiceWrapper.GetPatientCurrentDosingQueueEntry(MainSDIForm.Server, MainSDIForm.appObject.SiteID, iPatientID)).Result;

                        if (job == null)
                        {
                            // A new entry is filled from the current machine, user and site, with
                            // the display ID and name looked up for this patient.
                            job = new DosingQueueEntry
                            {
                                PatientID = iPatientID,
                                WorkstationID = MainSDIForm.appObject.MachineName,
                                ModifiedBy = MainSDIForm.appObject.UserID, // This is admin in dispensing
                                SiteID = MainSDIForm.appObject.SiteID,
                                DisplayID = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, iPatientID),
                                PatientName = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, iPatientID),
                                QueueStatusID = 1
                            };
                        }
                        else
                        {
                            job.QueueStatusID = 1;
                        }

                        // A negative result from the insert is reported to the user, and the
                        // method still goes on to clear the patient and show the queue.
                        if (Task.Run(() => DosingQueueServiceWrapper.InsertIntoDosingQueue(MainSDIForm.Server, job)).Result < 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Return Patient to Queue Failed");
                        }
                    }
                }
                if (bClearPatient) MainSDIForm.ClearPatient();
            }
            catch (TortaraException iNetaEx)
            {
                iNetaEx.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw iNetaEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
            finally
            {
                if (bLoadDosingQueue)
                {
                    MenuItem itemToShow = ((App)MainSDIForm.appObject).MenuItemCollection["mnuDosingQueue", ((App)MainSDIForm.appObject).MenuItemCollection];
                    MainSDIForm.ShowDoc(itemToShow.Assembly, itemToShow.MenuCaption, null, itemToShow.ID.ToString(), itemToShow.Lockable);
                }
            }
        }
    }
}

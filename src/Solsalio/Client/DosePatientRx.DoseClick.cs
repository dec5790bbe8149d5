/*
 * Runs the complete dose-a-patient flow behind the dosing form's dose action. For Zing device
 * dosing, it first checks the Zing workstation's open bottle and asks the user to confirm. It then
 * runs the pre-dose checks and prompts for empty returns, a signature and unit selection. Next it
 * prints labels, sends batched doses to the Zing device through the Opio pump service, and shows
 * the pump dispense screen. Only after all of that does it call DoseThisPatient to record the
 * dose. Any cancel or failed check returns before DoseThisPatient runs. Zing doses taken out of
 * singleDoseCollection are put back both after pumping and in the finally block, and every
 * exception leaves as a TortaraException.
 */
using Solsalio.Client.Pump;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration.Opio;
using Solsalio.Integration.SystmOne;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Bulk;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.SignalR.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// bPrintLabels forces label printing even when the AutoDoseLabels preference is off.
        /// bIgnoreReturnEarly goes to CheckBeforeDosing. bApplyCharges goes to both
        /// CheckBeforeDosing and DoseThisPatient. iexception_type_id goes to DoseThisPatient, and
        /// when it is above zero together with bPrintLabels, it makes labels print even with no
        /// takeout days.
        /// </summary>
        void DosePatientClick(bool bPrintLabels, bool bIgnoreReturnEarly, bool bApplyCharges, int iexception_type_id)
        {
            // Used with CLASS_NAME to push this method onto the TortaraException call stack in
            // the catch blocks.
            string PROCEDURE_NAME = "DosePatientClick()";
            // These three values feed the summary lines on the signature pad and the pump screen.
            // They stay zero on the blind-dose paths, which never fill them.
            long lngTakeoutDays = 0;
            double dblWindowDose = 0;
            double dTotalDoseAmount = 0;
            // Holds the takeout line shown to the patient, for example "Takeout Days: 2 (Splits
            // Given)" when the dose is split.
            string timeOut = "";
            bool isDoseReturnedEarly = false;
            // The prior payments for today plus any amount typed in the payment box. It is shown
            // on the signature pad only when bAcceptPayments is set.
            double totalPaymentAmount = 0;
            // Records whether the Zing confirmation preference was read as on. If so, the later
            // "pumping skipped" prompt is suppressed, because the user has already confirmed.
            bool dosingConfirmationZing = false;
            // Becomes true only once a matching Zing bottle is found with enough inventory and
            // every Zing prompt is accepted. The supported-mode guard below relies on it.
            bool zingBottlesVerified = false;
            try
            {
                // The wait cursor covers the inventory lookups and service calls that follow,
                // several of which block the UI thread.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // Runs before any Zing totals are summed, so the milligram and split counts below
                // read singleDoseCollection after this update.
                UpdateSingleDoseCollectionSkip0MgDoses();
                WriteDebug("In DosePatientClick", true);

                // The quick note is taken before any check or prompt that can cancel. A note
                // entered here therefore stays entered even if dosing is abandoned later.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("QuickNoteOnDosing"))
                {
                    EnterQuickNote();
                }

                Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo pi = dose.patientInfo;

                // The patient is opened in SystmOne only when all three conditions hold: the
                // workstation uses it, the patient is flagged DrFirstPatient, and the preference
                // to load after dosing is on.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne") && pi.DrFirstPatient && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("LoadSystmOnePatientAfterDose"))
                {
                    Solsalio.Integration.SystmOne.SolsalioSystmOneIntegrationCore.SelectPatientInSystmOne(((App)MainSDIForm.appObject).Preferences, ((App)MainSDIForm.appObject).MachineName, MainSDIForm.Server, ((App)MainSDIForm.appObject).UserID, dose.patientInfo);
                }

                // Remaining-milligram dosing overrides the caller's bIgnoreReturnEarly. When
                // usingSpecialRemainingMgsException is set, it also replaces the caller's
                // exception type with 6 before CheckBeforeDosing and DoseThisPatient see it.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseRemainingMgsDosing"))
                {
                    bIgnoreReturnEarly = true;
                    if (usingSpecialRemainingMgsException)
                    {
                        iexception_type_id = 6;
                    }
                }

                // The whole Zing branch runs before CheckBeforeDosing. An inventory or
                // confirmation failure here ends the method before any other dosing check or
                // prompt is shown.
                if (ZingDosing)
                {
                    // set to empty guid in case any other error happened before this batch event fired off - Zing2
                    transactionHeaderId = Guid.Empty;
                    // In "All Doses" mode the device configuration is always sent. In the other
                    // Zing modes IgnoreZingConfiguration keeps whatever value it already had; the
                    // else branch sets it to true only when this is not Zing dosing.
                    if (AppSettings.ZingMode == "All Doses")
                    {
                        // Always send device configurations for all doses. It's for TDD, so no matter if configured 
                        // on workstation or not from the inventory side, always send regardless
                        pumpInfo.IgnoreZingConfiguration = false;
                    }
                    // Sums every Zing dose. In "Batch Takeouts" mode the sum is redone over
                    // takeouts only, leaving out skipped ones. For example, takeouts of 30 and 30
                    // mg with one marked SkipDose give totalMgs = 30.
                    double totalMgs = singleDoseCollection.Where(isZingDose).Sum(a => a.DoseAmount);
                    if (AppSettings.ZingMode == "Batch Takeouts")
                    {
                        // exclude skip dose
                        totalMgs = singleDoseCollection.Where(sd => isZingTakeout(sd) && !sd.SkipDose).Sum(a => a.DoseAmount);
                    }
                    // A total of zero skips the bottle check entirely. zingBottlesVerified then
                    // stays false, so only the supported-mode guard below decides whether dosing
                    // continues.
                    if (totalMgs > 0)
                    {
                        // send batch all to zing
                        if (ZingBatchAllDosing || AppSettings.ZingMode == "All Doses" || ZingBatchTakeoutsDosing) // include batch takeouts, which without this, causes it to hit the else if
                        {
                            // check inventory
                            OpenBottleCollection zingWSOpenBottles = ((MainForm)MainSDIForm).LoadOpenBottleCollection(AppSettings.ZingWorkstationName);
                            // The message is built before the null test so the same text serves
                            // the branch where no bottle collection comes back for the Zing
                            // workstation name.
                            string zingInventoryErrorMessage = "Solsalio was unable to find a bottle collection assigned to the Zing workstation. " +
                                                            $"Verify Zing {AppSettings.ZingDeviceID} with workstation name {AppSettings.ZingWorkstationName} has a bottle open that matches the current patient's drug and dose type.";
                            // A null collection means nothing is assigned to the Zing workstation,
                            // and dosing stops in the outer else branch.
                            if (zingWSOpenBottles != null)
                            {
                                // check drug/dose type match and Mgs
                                BulkBottleInfo pertinentOpenBottle = zingWSOpenBottles
                                .Where(bbi => bbi.DoseTypeId == Convert.ToInt16(cboDoseType.SelectedValue) && bbi.DrugTypeId == Convert.ToInt16(cboDrugType.SelectedValue))
                                .FirstOrDefault();

                                // Without a matching bottle this is false, so the first branch
                                // below handles that case. For example, a bottle at 500 mg with
                                // totalMgs 120 suffices, while one at 100 mg does not.
                                bool zingInventorySuffice = pertinentOpenBottle != null ? (pertinentOpenBottle.CurrentAmount >= totalMgs) : false;
                                string zingInventoryBottleErrorMessage = "Solsalio was unable to find a bottle matching the current dose and drug type assigned to the Zing workstation. " +
                                                                        $"Verify Zing {AppSettings.ZingDeviceID} with workstation name {AppSettings.ZingWorkstationName} has a bottle open that matches the current patient's drug and dose type.";
                                // The null-conditional access lets this message be built even when
                                // no bottle matched; the current amount then renders empty.
                                string zingMgsErrorMessage = $"The bottle opened on Zing {AppSettings.ZingDeviceID} with workstation name {AppSettings.ZingWorkstationName} does not have enough inventory.\r\n" +
                                                          $"Current amount: {pertinentOpenBottle?.CurrentAmount}mg\r\n" +
                                                          $"Amount needed for current patient: {totalMgs}mg";
                                // The first open bottle whose dose type and drug type equal the
                                // selected combo values is the one judged. Any other open bottles
                                // on that workstation are ignored.
                                if (pertinentOpenBottle == null)
                                {
                                    MessageBox.Show(zingInventoryBottleErrorMessage, "Zing Workstation Bottle Error");
                                    return;
                                }
                                else if (!zingInventorySuffice)
                                {
                                    MessageBox.Show(zingMgsErrorMessage, "Zing Workstation Bottle Inventory Error");
                                    return;
                                }
                                else if (pertinentOpenBottle != null && zingInventorySuffice)
                                { //check low bottle saved doses
                                    // The threshold is read as an integer preference and compared
                                    // against the bottle's current amount. With a threshold of 200
                                    // and a bottle at 150 mg, the user is asked; a No ends dosing.
                                    // A bottle at 250 mg passes without a prompt.
                                    double lowInventoryPreference = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("ZingBottleLowInventoryWarningThreshold");
                                    string zingLowInventoryWarningMessage = $"Zing {AppSettings.ZingDeviceID} has low inventory.\r\n"
                                        + $"Current amount: {pertinentOpenBottle.CurrentAmount}mg\r\n"
                                        + $"Amount needed for current patient: {totalMgs}mg\r\n"
                                        + $"Zing low inventory threshold preference: {lowInventoryPreference}mg\r\n"
                                        + "Would you like to continue dosing?";
                                    // Because of short-circuiting, the dialog appears only when
                                    // the bottle is at or below the threshold. The else branch
                                    // runs when the bottle is above the threshold or the user
                                    // answers Yes.
                                    if (lowInventoryPreference >= pertinentOpenBottle.CurrentAmount && MessageBox.Show(zingLowInventoryWarningMessage, "Zing Low Inventory Warning", MessageBoxButtons.YesNo) != DialogResult.Yes)
                                    {
                                        return;
                                    }
                                    else
                                    {
                                        // Outside "Batch Takeouts" mode, the Zing bottle joins
                                        // _openBottleCollection. The first bottle there with the
                                        // same drug and dose type on this machine's workstation is
                                        // then removed. The Zing bottle keeps the same
                                        // WorksationID test only if its workstation is this
                                        // machine.
                                        if (AppSettings.ZingMode != "Batch Takeouts")
                                            _openBottleCollection.Add(pertinentOpenBottle);

                                        // Convert.ToInt16 on the combo values throws if nothing is
                                        // selected. That exception leaves through the general
                                        // catch block as a TortaraException.
                                        var batchBottleToRemove = _openBottleCollection
                                            .Where(bbi => bbi.DoseTypeId == Convert.ToInt16(cboDoseType.SelectedValue) && 
                                                    bbi.DrugTypeId == Convert.ToInt16(cboDrugType.SelectedValue) && 
                                                    bbi.WorksationID == ((App)MainSDIForm.appObject).MachineName).FirstOrDefault();
                                        if (batchBottleToRemove != null && AppSettings.ZingMode != "Batch Takeouts")
                                           _openBottleCollection.Remove(batchBottleToRemove);

                                        // show dosing confirmation split and mgs
                                        dosingConfirmationZing = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ZingDosingConfirmation");
                                        // The confirmation is shown only in batch dosing. In "All
                                        // Doses" mode, with neither batch flag set, no
                                        // confirmation appears even with the preference on.
                                        if (dosingConfirmationZing)
                                        {
                                            if (ZingBatchAllDosing || ZingBatchTakeoutsDosing)
                                            {
                                                // Counts the doses that will be split out. In
                                                // takeout batching it counts only takeouts that are
                                                // not skipped, matching how totalMgs was summed.
                                                double zingSplitCount = singleDoseCollection.Where(isZingDose).Count();
                                                if (ZingBatchTakeoutsDosing)
                                                {
                                                    // exclude skip doses
                                                    zingSplitCount = singleDoseCollection.Where(sdc => isZingTakeout(sdc) && !sdc.SkipDose).Count();
                                                }
                                                string zingMessage = "";
                                                // When pumping is skipped, the message says the
                                                // inventory will still be pulled. Otherwise the
                                                // wording is singular for a count of one and plural
                                                // above one, for example "3 doses are about to be
                                                // sent".
                                                if (chkSkipZingPumping.Checked)
                                                {
                                                    zingMessage = $"Confirm the dosage is correct before continuing. {zingSplitCount} doses are about to be pulled from inventory. Zing device {AppSettings.ZingDeviceID} will not dispense.\r\n" +
                                                    "Press OK to confirm or Cancel to cancel dosing.";
                                                }
                                                else if (zingSplitCount > 1)
                                                {
                                                    zingMessage = $"Confirm the dosage is correct before continuing. {zingSplitCount} doses are about to be sent to Zing {AppSettings.ZingDeviceID}.\r\n" +
                                                    "Press OK to confirm or Cancel to cancel dosing.";
                                                }
                                                else
                                                {
                                                    zingMessage = $"Confirm the dosage is correct before continuing. {zingSplitCount} dose is about to be sent to Zing {AppSettings.ZingDeviceID}.\r\n" +
                                                    "Press OK to confirm or Cancel to cancel dosing.";
                                                }
                                                // Anything other than OK, including closing the
                                                // dialog, cancels dosing before the pre-dose checks
                                                // run.
                                                if (MessageBox.Show(
                                                    zingMessage,
                                                    "Zing Dosing Confirmation",
                                                    MessageBoxButtons.OKCancel
                                                ) != DialogResult.OK)
                                                {
                                                    // if user presses cancel, cancel the dose
                                                    return;
                                                }
                                            }
                                        }            

                                        // Zing 2.0 - Set the Zing Max Dose Amount Flag to true (if fresh dose) or false (if not) here - (before the dose has been sent)
                                        SetZingMaxDoseAmountFlagState();
                                        // Set only after every Zing inventory and confirmation
                                        // step has passed. This lets the mode guard below let any
                                        // mode through once bottles are verified.
                                        zingBottlesVerified = true;
                                    }
                                }
                                else
                                {
                                    // if not found, show error message
                                    MessageBox.Show(zingInventoryBottleErrorMessage, "Zing Workstation Bottle Error");
                                    return;
                                } // 	End check drug/dose type match and Mgs
                            }
                            else
                            {
                                // if not found, show error message
                                MessageBox.Show(zingInventoryErrorMessage, "Zing Workstation Bottle Collection Error");
                                return;
                            }
                            // 	End check inventory
                        }
                    }
                    // Reached when no bottle was verified, for example when totalMgs is zero.
                    // Dosing continues only for the three known mode strings; any other ZingMode
                    // value stops it.
                    if (!zingBottlesVerified && AppSettings.ZingMode != "All Doses" && AppSettings.ZingMode != "Batch All" && AppSettings.ZingMode != "Batch Takeouts")
                    {
                        MessageBox.Show("Unsupported Zing mode. Verify this value is set properly in workstation settings.", "Unsupported Zing Mode");
                        return;
                    }
                }
                else
                    pumpInfo.IgnoreZingConfiguration = true;

                // When CheckBeforeDosing returns false, control skips to the leaving path, so no
                // dose is recorded. This method shows no message of its own in that case.
                if (CheckBeforeDosing(bIgnoreReturnEarly, bApplyCharges))
                {
                    if (lblLastDoseDate.Text.Length > 0 && lblAverageDailyDose.Text.Length > 0 && lblDailyDose.Text.Length > 0 && (Math.Abs(Convert.ToDouble(lblAverageDailyDose.Text) - Convert.ToDouble(lblDailyDose.Text)) > ((App)MainSDIForm.appObject).Preferences.GetDoublePreference("DoseChangeWarningLimit")))
                    {
                        string doseChangeMessage = "The current Daily Dose being given to this patient (" + lblDailyDose.Text + " mgs) is more than "
                            + ((App)MainSDIForm.appObject).Preferences.GetDoublePreference("DoseChangeWarningLimit").ToString()
                            + " mgs difference compared to the dose the patient received the last time they were in the clinic (" + lblAverageDailyDose.Text
                            + " mgs).  Are you sure you want to dose this patient at " + lblDailyDose.Text + " mgs?";
                        // Only an explicit No cancels; a Yes continues with the rest of the
                        // checks.
                        if (MessageBox.Show(doseChangeMessage, "Dose Patient?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // With empty-bottle tracking on, the empty-returns dialog opens when the box
                    // is blank or holds zero. The count it returns replaces the box text.
                    if (txtEmptyBottles.Text.Length >= 0 && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("EmptyBottleTracking"))
                    {
                        if (txtEmptyBottles.Text.Length > 0)
                        {
                            // Convert.ToInt16 throws on text that is not a whole number within the
                            // short range. That surfaces as a wrapped TortaraException.
                            if (Convert.ToInt16(txtEmptyBottles.Text) == 0)
                            {
                                //Prompt for Empties
                                EmptyReturns er = new EmptyReturns();
                                txtEmptyBottles.Text = er.Display(MainSDIForm, MainSDIForm.CurrentPatientID).ToString();
                            }
                        }
                        else
                        {
                            //Prompt for Empties
                            EmptyReturns er = new EmptyReturns();
                            txtEmptyBottles.Text = er.Display(MainSDIForm, MainSDIForm.CurrentPatientID).ToString();
                        }
                    }

                    // The signature pad is used only when both the preference and the workstation
                    // setting are on.
                    if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSignaturePad") && Convert.ToBoolean(AppSettings.UseSignaturePad))
                    {
                        // pumpInfo is loaded for the selected drug and dose type here so that its
                        // PumpName can be tested just below.
                        pumpInfo.RetrieveById((int)Convert.ToInt16(((ListControl)cboDrugType).SelectedValue), (int)Convert.ToInt16(((ListControl)cboDoseType).SelectedValue), ((App)MainSDIForm.appObject).Preferences);

                        // Clearing the previous signature keeps an earlier capture from being
                        // saved with this dose if the pad returns nothing new.
                        if (signatureCapture != null)
                        {
                            signatureCapture.Signature = "";
                            signatureCapture.SignatureImage = null;
                        }

                        // Short-circuit evaluation means PumpBulkDoses is called only when the
                        // other two tests pass. The signature is taken here whenever any one of
                        // the three tests fails. When all pass, it is not taken here and is left
                        // for later.
                        if (!checkforSigPadOnPumpDispense() || pumpInfo.PumpName.Length <= 0 || !PumpBulkDoses())
                        {
                            // For blind doses, the pad shows placeholder text instead of the
                            // window dose and total milligrams, so the amounts are not revealed.
                            if (dose.doseInfo.bBlindDose)
                            {
                                WriteDebug("Before signatureCapture.Display Blind Doser, line number: 4496", true);

                                if (bAcceptPayments)
                                {
                                    if (txtPaymentAmount.Text.Length > 0)
                                    {
                                        // TrimStart strips every leading copy of the first
                                        // character of the culture's currency symbol before
                                        // parsing. For example, with "$" as the symbol, "$12.50"
                                        // parses to 12.50, and with TodaysPayments of 10 the total
                                        // shown is 22.50.
                                        totalPaymentAmount = dose.paymentInfo.TodaysPayments + Convert.ToDouble(txtPaymentAmount.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                                    }
                                    else
                                    {
                                        totalPaymentAmount = dose.paymentInfo.TodaysPayments;
                                    }

                                    // Earlier signature images for the patient are loaded, handed
                                    // to the pad, and then disposed once the pad closes.
                                    var previousSignatures = Solsalio.Common.Common.LoadPreviousSignatureImages(MainSDIForm.Server, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, MainSDIForm.CurrentPatientID, true);
                                    signatureCapture.Display(MainSDIForm, "Dose: -Blind Dose-  Payment: " + Tortara.Framework.Common.CommonMethods.FormatCurrencyString(totalPaymentAmount), "Takeout Days: " + ((NumericUpDown)nudTODays).Value, "Total Mgs Given: -Blind Dose-", dose.patientInfo.DisplayID + " " + dose.patientInfo.FirstName + " " + dose.patientInfo.LastName + "-CID:" + dose.patientInfo.CID, AppSettings.SigPadType, previousSignatures);
                                    Solsalio.Common.Forms.Common.DisposePreviousSignatures(previousSignatures);
                                }
                                else
                                {
                                    var previousSignatures = Solsalio.Common.Common.LoadPreviousSignatureImages(MainSDIForm.Server, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, MainSDIForm.CurrentPatientID, true);
                                    signatureCapture.Display(MainSDIForm, "Dose: -Blind Dose-", "Takeout Days: " + ((NumericUpDown)nudTODays).Value, "Total Mgs Given: -Blind Dose-", dose.patientInfo.DisplayID + " " + dose.patientInfo.FirstName + " " + dose.patientInfo.LastName + "-CID:" + dose.patientInfo.CID, AppSettings.SigPadType, previousSignatures);
                                    Solsalio.Common.Forms.Common.DisposePreviousSignatures(previousSignatures);
                                }

                                WriteDebug("After signatureCapture.Display Blind Doser, line number: 4496", true);
                                // A No from the pad cancels the whole operation. Nothing has been
                                // recorded at this point, but any labels printed earlier are not
                                // undone because none have been printed yet.
                                if (signatureCapture.ButtonPressed == DialogResult.No)
                                {

                                    MessageBox.Show("The Dose Patient Operation was canceled", "Operation Canceled", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                    return;
                                }
                                else
                                {
                                    // The captured signature text and image are stored on dose,
                                    // which DoseThisPatient later records.
                                    dose.sSignature = signatureCapture.Signature;
                                    dose.SignatureImage = signatureCapture.SignatureImage;
                                }

                            }
                            else
                            {
                                // These values are computed here, just before display, so the pad
                                // reflects the dose, takeout and split state the user has set at
                                // this point.
                                lngTakeoutDays = GetTakeoutDays();
                                dblWindowDose = GetWindowDose();
                                dTotalDoseAmount = GetTotalDoseAmount();

                                // For example, two takeout days on a split dose read "Takeout
                                // Days: 2 (Splits Given)".
                                timeOut = "Takeout Days: " + lngTakeoutDays;
                                if (dose.doseInfo.bSplitDose)
                                {
                                    timeOut += " (Splits Given)";
                                }

                                WriteDebug("Before signatureCapture.Display , line number: 4541", true);

                                if (bAcceptPayments)
                                {
                                    if (txtPaymentAmount.Text.Length > 0)
                                    {
                                        totalPaymentAmount = dose.paymentInfo.TodaysPayments + Convert.ToDouble(txtPaymentAmount.Text.TrimStart(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0, 1)));
                                    }
                                    else
                                    {
                                        totalPaymentAmount = dose.paymentInfo.TodaysPayments;
                                    }

                                    var previousSignatures = Solsalio.Common.Common.LoadPreviousSignatureImages(MainSDIForm.Server, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, MainSDIForm.CurrentPatientID, true);
                                    signatureCapture.Display(MainSDIForm, "Dose: " + dblWindowDose + " mgs.  Payment: " + Tortara.Framework.Common.CommonMethods.FormatCurrencyString(totalPaymentAmount), timeOut, "Total Mgs Given: " + dTotalDoseAmount, dose.patientInfo.DisplayID + " " + dose.patientInfo.FirstName + " " + dose.patientInfo.LastName + "-CID:" + dose.patientInfo.CID, AppSettings.SigPadType, previousSignatures);
                                    Solsalio.Common.Forms.Common.DisposePreviousSignatures(previousSignatures);
                                }
                                else
                                {
                                    var previousSignatures = Solsalio.Common.Common.LoadPreviousSignatureImages(MainSDIForm.Server, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, MainSDIForm.CurrentPatientID, true);
                                    signatureCapture.Display(MainSDIForm, "Dose: " + dblWindowDose + " mgs.", timeOut, "Total Mgs Given: " + dTotalDoseAmount, dose.patientInfo.DisplayID + " " + dose.patientInfo.FirstName + " " + dose.patientInfo.LastName + "-CID:" + dose.patientInfo.CID, AppSettings.SigPadType, previousSignatures);
                                    Solsalio.Common.Forms.Common.DisposePreviousSignatures(previousSignatures);
                                }

                                WriteDebug("After signatureCapture.Display , line number: 4541", true);

                                if (signatureCapture.ButtonPressed == DialogResult.No)
                                {

                                    MessageBox.Show("The Dose Patient Operation was cancelled", "Operation Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                    return;
                                }
                                else
                                {
                                    dose.sSignature = signatureCapture.Signature;
                                    dose.SignatureImage = signatureCapture.SignatureImage;
                                }
                            }

                        }
                    }

                    //*** check unit level preference
                    //*** show unit specification window here
                    if (((App)MainSDIForm.appObject).Preferences.GetIntPreference("UnitTrackingLevel") != 1 && HasInventoryType("Unit"))
                    {
                        // Unit selection runs when unit tracking is not at level 1 and the dose
                        // uses the "Unit" inventory type. Display takes singleDoseCollection by
                        // ref, so the collection used from here on may be replaced by the dialog.
                        InventorySelectUnit inventorySelect = new InventorySelectUnit(((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
                        inventorySelect.Display(ref singleDoseCollection, Convert.ToInt16(((ListControl)cboDrugType).SelectedValue), Convert.ToInt16(((ListControl)cboDoseType).SelectedValue), MainSDIForm.CurrentPatientID, MainSDIForm, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

                        // Cancel stops dosing after the signature has been captured but before
                        // anything is printed, pumped or recorded.
                        if (inventorySelect.ButtonPressed == DialogResult.Cancel)
                        {
                            return;
                        }
                    }

                    // Zing doses are taken out of singleDoseCollection before labels and pumping.
                    // They are put back after the pump screen, and again in the finally block so
                    // early returns also restore them.
                    RemoveZingDosesFromSingleDoseCollection();

                    // Labels print here unless the pump is a Zing in batch-all mode. For example,
                    // a Zing pump without ZingBatchAllDosing still prints here.
                    bool isSingleSplitDosing = pumpInfo.PumpTypeId != (int)PumpTypeEnum.Zing || !ZingBatchAllDosing;
                    WriteDebug("In DosePatientClick() Before GetBoolPreference(AutoDoseLabels) || bPrintLabels == true", true);

                    // Printing needs either the AutoDoseLabels preference or the caller's
                    // bPrintLabels flag, and also single-split dosing.
                    if ((((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AutoDoseLabels") || bPrintLabels)
                        && isSingleSplitDosing)
                    {
                        WriteDebug("In DosePatientClick() Before if ((txtDose2.Text.Length > 0) || (MainSDIForm.appObject.Preferences.GetBoolPreference(PrintDispenseDateLabel)", true);

                        // Outer gate: a second dose entry, the dispense-date preference, takeout
                        // days, or a label-forcing exception type. The inner tests then decide,
                        // because a second dose entry of "0" passes this outer test.
                        if (txtDose2.Text.Length > 0 || ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel") || ((NumericUpDown)nudTODays).Value > 0 || (iexception_type_id > 0 && bPrintLabels))
                        {
                            if (txtDose2.Text.Length > 0)
                            {
                                WriteDebug("In DosePatientClick() Before if ((MainSDIForm.appObject.Preferences.GetBoolPreference(PrintDispenseDateLabel)) ||", true);

                                // With a second dose present, it must parse above zero unless
                                // another reason applies. For example, txtDose2 "0" with no
                                // takeout days, no preference and no exception prints nothing.
                                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel") || Convert.ToInt16(((NumericUpDown)nudTODays).Value) > 0 || Convert.ToDouble(txtDose2.Text) > 0 || (iexception_type_id > 0 && bPrintLabels))
                                {
                                    WriteDebug("In DosePatientClick() Before PrintLabels();", true);

                                    PrintLabels();
                                    WriteDebug("In DosePatientClick() Af PrintLabels();", true);
                                }
                            }
                            else
                            {
                                WriteDebug("In DosePatientClick() Before if ((MainSDIForm.appObject.Preferences.GetBoolPreference(PrintDispenseDateLabel)) || (Convert.ToInt16(nudTODays.Value) > 0) || ((iexception_type_id > 0) && (bPrintLabels)))", true);

                                // Without a second dose entry, the same reasons apply minus the
                                // dose test. Convert.ToInt16 on the takeout days value throws for
                                // counts beyond the short range.
                                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel") || Convert.ToInt16(((NumericUpDown)nudTODays).Value) > 0 || (iexception_type_id > 0 && bPrintLabels))
                                {
                                    WriteDebug("In DosePatientClick() Before PrintLabels();", true);

                                    PrintLabels();
                                    WriteDebug("In DosePatientClick() Af PrintLabels();", true);
                                }
                            }
                        }
                    }
                    // send batch collection to zing
                    if (ZingBatchAllDosing || ZingBatchTakeoutsDosing)
                    {
                        // Builds the set of doses to send to the Zing: those matching the
                        // configured Zing drug and dose type, with skipped doses filtered out.
                        Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection singleDoseCollectionToZing = null;
                        // In "Batch Takeouts" mode the source is the takeout batch collection;
                        // otherwise it is singleDoseCollection. Each source is cloned first and
                        // only the clone is filtered.
                        if(AppSettings.ZingMode == "Batch Takeouts")
                        {
                            // send only takeouts to zing 
                            singleDoseCollectionToZing = zingBatchTakeoutsSingleDoseCollection.Clone();
                            // remove non-zing doses
                            singleDoseCollectionToZing.RemoveAll(sd => sd.DrugTypeId != AppSettings.ZingDrugTypeID || sd.PrimaryDoseTypeId != AppSettings.ZingDoseTypeID);
                            singleDoseCollectionToZing.RemoveAll(sd => sd.SkipDose);
                        }
                        else
                        {
                            singleDoseCollectionToZing = singleDoseCollection.Clone();
                            // remove non-zing doses
                            singleDoseCollectionToZing.RemoveAll(sd => sd.DrugTypeId != AppSettings.ZingDrugTypeID || sd.PrimaryDoseTypeId != AppSettings.ZingDoseTypeID);
                            singleDoseCollectionToZing.RemoveAll(sd => sd.SkipDose);
                        }
                        // The maximum-dose check runs only when some dose remains to send. Any
                        // single dose above MaxZingDose stops dosing before the device is
                        // contacted.
                        if(singleDoseCollectionToZing != null && singleDoseCollectionToZing.Any())
                        {
                            int maxZingPreference = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("MaxZingDose");
                            // For example, with MaxZingDose at 150 and doses of 120 and 180, the
                            // 180 mg dose is reported and dosing stops.
                            var singleDoseLargerThanZingMax = singleDoseCollectionToZing.Where(sd => sd.DoseAmount > maxZingPreference);
                            if (singleDoseLargerThanZingMax != null && singleDoseLargerThanZingMax.Any())
                            {
                                var maxZingAmountExceeded = singleDoseLargerThanZingMax.First();
                                // Stop the dosing when the dose needed is too big
                                MessageBox.Show($"This patient is on a dose amount of {maxZingAmountExceeded.DoseAmount}mgs which is greater than what the Zing device can support ({maxZingPreference}mgs). You cannot dose this patient using the Zing device.", "Zing Maximum Dose Amount Error");
                                return;
                            }
                        }
                        // Send the doses to the zing
                        string machineName = AppSettings.ZingWorkstationName;
                        // These values are captured once so the send call below gets the Zing
                        // workstation name rather than this machine's name.
                        int userId = ((App)MainSDIForm.appObject).UserID;
                        int zingId = AppSettings.ZingDeviceID;
                        DeviceStatusRequest deviceStatusRequest = new DeviceStatusRequest { ZingId = AppSettings.ZingDeviceID };
                        string originProgramArea = "Dosing";
                        bool includeInHouseLabels = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel");
                        // A single status-bar key is used for every update in this send, so each
                        // new status replaces the previous one.
                        var dGuid = Guid.NewGuid();
                        bool skipZing = chkSkipZingPumping.Checked;
                        // The device is contacted only when doses remain and the skip checkbox is
                        // clear. Otherwise the else branch asks about skipping.
                        if (singleDoseCollectionToZing != null && singleDoseCollectionToZing.Count > 0 && !skipZing)
                        {
                            // check the device status before sending
                            Cursor = Cursors.WaitCursor;
                            MainSDIForm.UpdateAsyncStatusBarDisplayValue(dGuid, $"Checking Zing {AppSettings.ZingDeviceID} Status");
                            // The async service call is run on the thread pool and waited on with
                            // Result, which blocks the UI until it completes. Any failure arrives
                            // as an AggregateException and is wrapped by the general catch block.
                            DeviceStatusDTO zingDeviceStatus = Task.Run(async () => await OpioPumpServiceWrapper.GetDeviceStatus(deviceStatusRequest)).Result;
                            Cursor = Cursors.Default;

                            // A device status other than Error allows the send. An Error status or
                            // a null response each stop dosing in the branches below.
                            if (zingDeviceStatus != null && zingDeviceStatus.DeviceStatus != Tortara.Framework.WebAPI.Opio.Shared.Enumerators.DeviceStatus.Error)
                            {
                                Cursor = Cursors.WaitCursor;
                                MainSDIForm.UpdateAsyncStatusBarDisplayValue(dGuid, $"Sending doses to Zing {AppSettings.ZingDeviceID} for {MainSDIForm.CurrentDisplayID}"); // will show "status" in status bar until updated
                                SingleDoseCollection singleDoseCollectionResponse = new SingleDoseCollection();
                                // This uses the same blocking wait as the status check. The
                                // response's TransactionHeaderId is the only value tested for
                                // success.
                                singleDoseCollectionResponse = Task.Run(async () => await OpioPumpServiceWrapper.SendDoseCollection(singleDoseCollectionToZing, originProgramArea, userId, machineName, includeInHouseLabels, zingId)).Result;
                                Cursor = Cursors.Default;

                                // An empty transaction id is treated as a failed send. The message
                                // repeats the earlier device status, with the error code shown as
                                // 0 when none was given.
                                if(singleDoseCollectionResponse.TransactionHeaderId == Guid.Empty)
                                {
                                    string zingErrorMessage = $"Error sending doses to Zing {AppSettings.ZingDeviceID} for {MainSDIForm.CurrentDisplayID}. \r\n";
                                    zingErrorMessage += $"Zing returned a device status of {zingDeviceStatus.DeviceStatus}. \r\n";
                                    zingErrorMessage += $"Error code: {zingDeviceStatus.ErrorCode ?? 0} \r\n";
                                    zingErrorMessage += "Error message: ";
                                    zingErrorMessage += $"{zingDeviceStatus.ErrorMessage}";
                                    zingErrorMessage += " \r\nAn empty transaction value is present. A connection error may have occurred.";
                                    MainSDIForm.UpdateAsyncStatusBarDisplayValue(dGuid, $"Error sending doses to Zing {AppSettings.ZingDeviceID} for {MainSDIForm.CurrentDisplayID}.");
                                    MessageBox.Show(zingErrorMessage, "Zing Dosing Error");
                                    return;
                                }
                                // The id is stored on the form. It was reset to an empty Guid at
                                // the start of the Zing branch, so it holds a value only after a
                                // successful send.
                                transactionHeaderId = singleDoseCollectionResponse.TransactionHeaderId;

                                // The response is handed to the main form's async status tracking
                                // under the patient's display id, and the status bar shows that
                                // the doses were sent.
                                OpioAsyncStatus opioAsyncStatus = new OpioAsyncStatus(singleDoseCollectionResponse, MainSDIForm.CurrentDisplayID);
                                string statusLabelText = $"Doses sent to Zing {AppSettings.ZingDeviceID} for {MainSDIForm.CurrentDisplayID}";
                                MainSDIForm.AddAsyncStatusSingleDoseCollectionAndUpdateDisplayValue(opioAsyncStatus, statusLabelText);
                            }
                            else if (zingDeviceStatus != null && zingDeviceStatus.DeviceStatus == Tortara.Framework.WebAPI.Opio.Shared.Enumerators.DeviceStatus.Error)
                            {
                                string deviceErrorHeader = $"Zing {AppSettings.ZingDeviceID} returned a device status of Error. \r\n";
                                // Each detail line appears only when present: the code when it is
                                // non-null and non-zero, the message when it is non-empty, and the
                                // transaction when it is not empty.
                                string deviceErrorCode = zingDeviceStatus.ErrorCode.HasValue && zingDeviceStatus.ErrorCode != 0 ? $"Error code: {zingDeviceStatus.ErrorCode}\r\n" : "";
                                string deviceErrorMessage = !string.IsNullOrEmpty(zingDeviceStatus.ErrorMessage) ? "Error message: " + zingDeviceStatus.ErrorMessage + "\r\n" : "";
                                string deviceErrorTransaction = zingDeviceStatus.TransactionHdrId != Guid.Empty ? $"Transaction: {zingDeviceStatus.TransactionHdrId}" : "An empty transaction value is present. A connection error may have occurred.";
                                MainSDIForm.UpdateAsyncStatusBarDisplayValue(dGuid, $"Zing {AppSettings.ZingDeviceID} Status: Error");
                                MessageBox.Show(deviceErrorHeader + deviceErrorCode + deviceErrorMessage + deviceErrorTransaction, "Zing Device Error");
                                return;
                            }
                            else
                            {
                                // A null status means the device could not be reached, and dosing
                                // stops without sending.
                                string deviceStatusFailureMessage = $"Device status for Zing {AppSettings.ZingDeviceID} could not be retrieved.";
                                MainSDIForm.UpdateAsyncStatusBarDisplayValue(dGuid, $"Zing {AppSettings.ZingDeviceID} connection error.");
                                MessageBox.Show(deviceStatusFailureMessage, "Zing Device Status Failure");
                                return;
                            }
                        }
                        else
                        {
                            // This is reached when pumping is skipped or nothing remained to send.
                            // The user is asked to continue only if the earlier Zing confirmation
                            // was not shown, and any answer other than Yes cancels.
                            if (!dosingConfirmationZing && MessageBox.Show($"Device Pumping for Zing {AppSettings.ZingDeviceID} has been skipped but will still be removed from inventory. Would you like to continue?", "Zing Device Pumping Skipped", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            {
                                return;
                            }
                            MainSDIForm.UpdateAsyncStatusBarDisplayValue(dGuid, $"Doses Skipped. Nothing Sent to Zing {AppSettings.ZingDeviceID} for {MainSDIForm.CurrentDisplayID}");
                        }
                    }
                    // END - send batch collection to zing

                    if (DoseRequiresPumping() && !ZingBatchAllDosing)
                    {

                        // The pump screen runs only when the dose needs pumping and batch-all Zing
                        // dosing is off, since in that mode the Zing device has already received
                        // the doses.
                        WriteDebug("In DosePatientClick() After foreach (SingleDose singleDose in singleDoseCollection)", true);

                        //Display pumping screen
                        WriteDebug("In DosePatientClick() Before PumpDispense pumpDispense = new PumpDispense();", true);

                        // The "Dosing" argument is passed to the pump screen as its calling area.
                        PumpDispense pumpDispense = new PumpDispense("Dosing");

                        WriteDebug("In DosePatientClick() After PumpDispense pumpDispense = new PumpDispense();", true);

                        // The handler is attached before Display so a canceled batch takeout on
                        // the pump screen reaches this form.
                        pumpDispense.BatchTakeoutCanceled += new EventHandler<System.ComponentModel.CancelEventArgs>(PumpDispense_BatchTakeoutCanceled);

                        // The signature is taken on the pump screen only with the pad preference,
                        // the workstation setting and the pump-screen preference all on. The
                        // screen's captured signature then replaces any from the earlier pad
                        // prompt.
                        if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSignaturePad") && Convert.ToBoolean(AppSettings.UseSignaturePad) && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSignaturePadOnPumpScreen"))
                        {
                            if (dose.doseInfo.bBlindDose)
                            {
                                WriteDebug("Before pumpDispense.Display With Sig Capture on Pump Dispense , line number: 4650", true);

                                // The summary lines mirror the pad prompt, with placeholders for
                                // blind doses. The label option passed in is Yes_DoNotReprint.
                                pumpDispense.Display(pumpInfo, singleDoseCollection, true, true, MainSDIForm, SourceBottleCollection, true, (int)Solsalio.Client.Pump.PumpPrintLabels.Yes_DoNotReprint, new string[] { "Window Dose: --- Blind Dose ---", "Takeout Days: " + ((NumericUpDown)nudTODays).Value, "Total Mgs Given: --- Blind Dose ---", dose.patientInfo.DisplayID + " " + dose.patientInfo.FirstName + " " + dose.patientInfo.LastName + "-CID:" + dose.patientInfo.CID });

                                WriteDebug("After pumpDispense.Display With Sig Capture on Pump Dispense , line number: 4650", true);
                                dose.sSignature = pumpDispense.PatientSignature;
                                dose.SignatureImage = pumpDispense.SignatureImage;
                            }
                            else
                            {
                                // These values are recomputed here for the pump screen, after unit
                                // selection and label printing may have run.
                                lngTakeoutDays = GetTakeoutDays();
                                dblWindowDose = GetWindowDose();
                                dTotalDoseAmount = GetTotalDoseAmount();

                                timeOut = "Takeout Days: " + lngTakeoutDays;
                                if (dose.doseInfo.bSplitDose)
                                {
                                    timeOut += " (Splits Given)";
                                }
                                pumpDispense.Display(pumpInfo, singleDoseCollection, true, true, MainSDIForm, SourceBottleCollection, true, (int)Solsalio.Client.Pump.PumpPrintLabels.Yes_DoNotReprint, new string[] { "Window Dose: " + dblWindowDose + " mgs.", timeOut, "Total Mgs Given: " + dTotalDoseAmount, dose.patientInfo.DisplayID + " " + dose.patientInfo.FirstName + " " + dose.patientInfo.LastName + "-CID:" + dose.patientInfo.CID });
                                dose.sSignature = pumpDispense.PatientSignature;
                                dose.SignatureImage = pumpDispense.SignatureImage;
                            }
                        }
                        else
                        {
                            WriteDebug("In DosePatientClick() Before pumpDispense.Display(pumpInfo, singleDoseCollection, true, false, this.MainSDIForm);", true);
                            // Without the pump-screen signature, the display is called with its
                            // signature flag false and no summary lines.
                            pumpDispense.Display(pumpInfo, singleDoseCollection, true, false, MainSDIForm, SourceBottleCollection, true, (int)Solsalio.Client.Pump.PumpPrintLabels.Yes_DoNotReprint);
                            WriteDebug("In DosePatientClick() After pumpDispense.Display(pumpInfo, singleDoseCollection, true, false, this.MainSDIForm);", true);
                        }

                        // In Accuvert zero-transfer mode, SourceBottleCollection is rebuilt by
                        // fetching fresh bottle info for each bottle id that the pump screen
                        // reports. This refresh happens before the cancel check, so it also runs
                        // when the user cancels.
                        if (AppSettings.AccuvertZeroTransferMode && pumpInfo.PumpTypeId == (int)PumpTypeEnum.ACCUVERT)
                        {
                            BulkBottleInfoCollection tempCollection = pumpDispense.SourceBottleCollection;
                            SourceBottleCollection.Clear();

                            foreach (BulkBottleInfo bulkBottleInfo in tempCollection)
                            {
                                BulkBottleInfo bottel = new BulkBottleInfo();
                                // Each bottle is fetched with a blocking wait on the service call,
                                // one request per bottle.
                                bottel = Task.Run(async () => await BulkBottleInfoServiceWrapper.GetBottleInfo((long)bulkBottleInfo.Id)).Result;
                                SourceBottleCollection.Add(bottel);
                            }
                        }

                        // Cancel on the pump screen disposes it and ends the method before
                        // DoseThisPatient, so no dose is recorded. The finally block still
                        // restores the Zing doses.
                        if (pumpDispense.ButtonPressed == DialogResult.Cancel)
                        {
                            pumpDispense.Dispose();
                            return;
                        }

                        pumpDispense.Dispose();
                    }

                    // Zing 2.0 - restore values removed from singleDoseCollection after zing batch dosing
                    AddBackZingDosesToSingleDoseCollection();

                    // DoseThisPatient runs last, after labels, signatures and pumping, with the
                    // bApplyCharges and iexception_type_id values, which may have been adjusted
                    // above.
                    if (!isDoseReturnedEarly)
                    {
                        WriteDebug("In DosePatientClick() Before DoseThisPatient(bApplyCharges, iexception_type_id);", true);

                        DoseThisPatient(bApplyCharges, iexception_type_id);
                        WriteDebug("In DosePatientClick() After DoseThisPatient(bApplyCharges, iexception_type_id);", true);
                    }

                }
                // Also reached when CheckBeforeDosing returned false, in which case nothing was
                // dosed.
                WriteDebug("Leaving DosePatientClick", true);
                return;
            }
            catch (TortaraException nex)
            {
                // The call stack keeps this method's frame on the existing exception. Other
                // exceptions are wrapped so callers receive only TortaraException.
                nex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                // Rethrowing the same instance keeps the accumulated call stack entries that each
                // method frame pushes.
                throw nex;
            }
            catch (SqlException dex)
            {
                // Database errors are caught apart from other exceptions but wrapped the same way,
                // with an empty message.
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, dex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, ex);
            }
            finally
            {
                // The restore runs on every exit, including early returns and exceptions. Its own
                // errors are swallowed so they cannot replace an exception already leaving the
                // method.
                try 
                {
                    // Zing 2.0 - restore values removed from singleDoseCollection after zing batch dosing
                    AddBackZingDosesToSingleDoseCollection();
                }
                catch(Exception) { }
            }
        }
    }
}

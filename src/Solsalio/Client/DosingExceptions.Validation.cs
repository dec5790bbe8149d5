/*
 * Checks the entries on the dosing exceptions form and rebuilds the dose collection that the form
 * shows from them. ValidateFields runs the checks for whichever detail tab is current. It calls
 * CheckValidDoseAmount for each dose amount to confirm the amount can be split across the open
 * bottles, then records in _ChargeForDoses whether these doses are billed.
 * FillAddToTodayCollection and FillAddToExistingCollection each clear singleDoseCollection, refill
 * it through AddSingleDose and hand it to ctrlCurrentDoseBreakdown. FillExceptionSummaryCTRL
 * passes that same collection to ctrlDosingSummary. Every method pushes its name onto a
 * TortaraException it catches and rethrows it, and wraps any other exception in a new
 * TortaraException.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Xceed.Grid;
using DataRow = System.Data.DataRow;
using Solsalio.Controls;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Opio.Shared;
using SplitInventory = Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Janus.Windows.CalendarCombo;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Solsalio.Client
{
    public partial class DosingExceptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Validates the fields of the current detail tab (1 = add a dose today, 2 = add to
        /// takeouts, 3 = redose over several days, 4 = later return date), then settles whether to
        /// charge for the doses. Returns false after showing a message at the first failing rule.
        /// Text that is not numeric makes Convert throw, and that error is wrapped as a
        /// TortaraException.
        /// </summary>
        private bool ValidateFields()
        {
            // The method name goes into the exception's call stack when one of the catch blocks
            // below runs.
            string METHOD_NAME = "ValidateFields";
            try
            {
                // Puts the comment group's text colour back to the default before the checks run.
                // Color.Empty makes a WinForms control take the colour from its parent.
                grpComment.ForeColor = System.Drawing.Color.Empty;
                // Only tabs 1 to 4 have checks. Any other value of iCurrentDetailTab skips
                // straight to the charge question below.
                switch (iCurrentDetailTab)
                {
                    case 1:
                        if (this.txtAddDoseTodayAmount.Text.Length == 0)
                        {
                            MessageBox.Show("The Dose Amount that you are planning on giving this patient must be a valid Dose Amount. Please enter a valid Dose Amount to give to this patient or press cancel to exit the Exceptions screen. ", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // One of the three reason buttons must be chosen before the amount is
                        // tested against the bottles.
                        if (!(radIntakePatient.Checked || radVomit.Checked || radOther.Checked))
                        {
                            MessageBox.Show("Please select a reason for this additional dose.", "Missing Reason", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // CheckValidDoseAmount returns false when the amount cannot be made up
                        // from the open bottles. The descriptions fetched below are used only to
                        // build the message text.
                        if (!CheckValidDoseAmount(Convert.ToDouble(this.txtAddDoseTodayAmount.Text), iDrugType, iDoseType))
                        {
                            String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                            String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                            MessageBox.Show("The Dose Amount that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose Amount you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        break;
                    // The add-to-takeouts tab needs at least one of the four dose boxes filled in.
                    // Blank boxes are skipped here and also add nothing in
                    // FillAddToExistingCollection.
                    case 2:
                        if (this.txtDose1.Text.Length == 0 && this.txtDose2.Text.Length == 0 && this.txtDose3.Text.Length == 0 && this.txtDose4.Text.Length == 0)
                        {
                            MessageBox.Show("The Dose Amount that you are planning on adding to this patient's takeouts must be a valid Dose Amount.  Please enter a valid Dose Amount to give to this patient or press cancel to exit the Exceptions screen.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // Each filled box is tested against the bottles first and for a positive
                        // value second. An amount of zero or less therefore shows whichever
                        // message its first failing test produces.
                        if (this.txtDose1.Text.Length > 0)
                        {
                            if (!CheckValidDoseAmount(Convert.ToDouble(this.txtDose1.Text), iDrugType, iDoseType))
                            {
                                String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                                String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                                MessageBox.Show("The Dose #1 that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose #1 you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            // Zero and negative amounts are both rejected, so every dose that
                            // reaches FillAddToExistingCollection from this tab is above 0.
                            if (Convert.ToDouble(this.txtDose1.Text) <= 0)
                            {
                                MessageBox.Show("You must increase a patient's dose (Dose #1) by a value greater than 0 mgs. Please enter a new dose amount to increase to and press 'Next'", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        if (this.txtDose2.Text.Length > 0)
                        {
                            if (!CheckValidDoseAmount(Convert.ToDouble(this.txtDose2.Text), iDrugType, iDoseType))
                            {
                                String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                                String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                                MessageBox.Show("The Dose #2 that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose #2 you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            if (Convert.ToDouble(this.txtDose2.Text) <= 0)
                            {
                                MessageBox.Show("You must increase a patient's dose (Dose #2) by a value greater than 0 mgs. Please enter a new dose amount to increase to and press 'Next'", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        if (this.txtDose3.Text.Length > 0)
                        {
                            if (!CheckValidDoseAmount(Convert.ToDouble(this.txtDose3.Text), iDrugType, iDoseType))
                            {
                                String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                                String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                                MessageBox.Show("The Dose #3 that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose #3 you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            if (Convert.ToDouble(this.txtDose3.Text) <= 0)
                            {
                                MessageBox.Show("You must increase a patient's dose (Dose #3) by a value greater than 0 mgs. Please enter a new dose amount to increase to and press 'Next'", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        if (this.txtDose4.Text.Length > 0)
                        {
                            if (!CheckValidDoseAmount(Convert.ToDouble(this.txtDose4.Text), iDrugType, iDoseType))
                            {
                                String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                                String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                                MessageBox.Show("The Dose #4 that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose #4 you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            if (Convert.ToDouble(this.txtDose4.Text) <= 0)
                            {
                                MessageBox.Show("You must increase a patient's dose (Dose #4) by a value greater than 0 mgs. Please enter a new dose amount to increase to and press 'Next'", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        break;
                    // The redose tab has its own four boxes and needs at least one of them filled
                    // in.
                    case 3:
                        if (this.txtDose1A.Text.Length == 0 && this.txtDose2A.Text.Length == 0 && this.txtDose3A.Text.Length == 0 && this.txtDose4A.Text.Length == 0)
                        {
                            MessageBox.Show("The Dose Amount that you are planning on adding to this patient's takeouts must be a valid Dose Amount.  Please enter a valid Dose Amount to give to this patient or press cancel to exit the Exceptions screen.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // These zero checks take boxes 2, 3 and 4 before box 1. Only an amount of
                        // exactly 0 is rejected at this step, and a negative amount goes on to the
                        // bottle test further down.
                        if (this.txtDose2A.Text.Length > 0)
                        {
                            if (Convert.ToDouble(this.txtDose2A.Text) == 0)
                            {
                                MessageBox.Show("You must enter a dose amount greater than 0 to redose this patient with.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        if (this.txtDose3A.Text.Length > 0)
                        {
                            if (Convert.ToDouble(this.txtDose3A.Text) == 0)
                            {
                                MessageBox.Show("You must enter a dose amount greater than 0 to redose this patient with.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        if (this.txtDose4A.Text.Length > 0)
                        {
                            if (Convert.ToDouble(this.txtDose4A.Text) == 0)
                            {
                                MessageBox.Show("You must enter a dose amount greater than 0 to redose this patient with.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        if (this.txtDose1A.Text.Length > 0)
                        {
                            if (Convert.ToDouble(this.txtDose1A.Text) == 0)
                            {
                                MessageBox.Show("You must enter a dose amount greater than 0 to redose this patient with.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        // The null check has to come first, because the next test calls ToString
                        // on the same value.
                        if (this.dteStartOn.BindableValue == null)
                        {
                            MessageBox.Show("A Valid Start Date is needed. Please select a start date and try again.", "Invalid Start Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // IsDateInFuture gets the picked date as text and the main form's Server.
                        // A false result, meaning a day earlier than today, stops validation.
                        if (!CommonMethods.IsDateInFuture(this.dteStartOn.BindableValue.ToString(), "", true, this.MainSDIForm.Server))
                        {
                            MessageBox.Show("The Start Date must be today or a date in the future.  You cannot backdate doses to a date earlier than today. Please select another 'Starting On' Date and try again.", "Invalid Start Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // Only presence is checked here. Text that is not a whole number throws in
                        // Convert.ToInt32 further down and comes out as a TortaraException.
                        if (this.txtDays.Text.Length == 0)
                        {
                            MessageBox.Show("Please enter a number of days to redose for.", "Invalid Number of Days", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // The bottle test for the redose amounts runs only after the date and day
                        // checks pass. A user with a bad date and a bad amount therefore sees the
                        // date message first.
                        if (this.txtDose1A.Text.Length > 0)
                            if (!CheckValidDoseAmount(Convert.ToDouble(this.txtDose1A.Text), iDrugType, iDoseType))
                            {
                                String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                                String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                                MessageBox.Show("The Dose #1 that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose #1 you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        if (this.txtDose2A.Text.Length > 0)
                            if (!CheckValidDoseAmount(Convert.ToDouble(this.txtDose2A.Text), iDrugType, iDoseType))
                            {
                                String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                                String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                                MessageBox.Show("The Dose #2 that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose #2 you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        if (this.txtDose3A.Text.Length > 0)
                            if (!CheckValidDoseAmount(Convert.ToDouble(this.txtDose3A.Text), iDrugType, iDoseType))
                            {
                                String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                                String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                                MessageBox.Show("The Dose #3 that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose #3 you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        if (this.txtDose4A.Text.Length > 0)
                            if (!CheckValidDoseAmount(Convert.ToDouble(this.txtDose4A.Text), iDrugType, iDoseType))
                            {
                                String sDrugTypeDesc = this.MainSDIForm.appObject.CodeTables.GetCodeDescFromID(iDrugType, 7);
                                String sDoseTypeDesc = doseTypeCollection.GetDescriptionByID(iDoseType);
                                MessageBox.Show("The Dose #4 that you are planning on giving this patient must be a valid Dose Amount.  Based on this patient's Drug Type (" + sDrugTypeDesc + ") and Dose Type (" + sDoseTypeDesc + "), the Dose #4 you entered is not valid.  Please check the dose amount again.", "Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        if (this.txtDays.Text.Length > 0)
                            if (Convert.ToInt32(this.txtDays.Text) > 32767)  // Keep the number of days within the int16 limit...
                            {
                                MessageBox.Show("Please enter a number of days less than 32,768.", "Invalid Duration", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                        break;
                    // The later-return-date tab asks the user to confirm the expected dose count
                    // shown in lblDoseNumber, and then checks the new return date.
                    case 4:
                        if (!this.chkValidated.Checked)
                        {
                            MessageBox.Show("Before you can dose this patient, you need to validate that the number of doses that the patient should have (" + this.lblDoseNumber.Text + ") is what the patient actually has, and check the box affirming this.", "Validate Number of Doses", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // Unlike the start-date check on tab 3, this call passes no Server
                        // argument.
                        if (!CommonMethods.IsDateInFuture(this.dteReturnDate.BindableValue.ToString(), "", true))
                        {
                            MessageBox.Show("The Return Date must be today or a date in the future.  You cannot backdate doses to a date earlier than today. Please select another 'Return Date' and try again.", "Invalid Return Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                        // Only the first row of the guest schedule is read for guest_dose_end.
                        // Because the comparison below is strictly greater-than, a return date
                        // equal to the end date is allowed.
                        if (dose.bGuestDosingHere && (dsCurrentPtGuestDoseSchedule.Tables[0] != null) && (dsCurrentPtGuestDoseSchedule.Tables[0].Rows.Count > 0))  // Make sure return date does not go past the end of the guest dosing schedule...
                        {
                            DateTime EndDate = Convert.ToDateTime(dsCurrentPtGuestDoseSchedule.Tables[0].Rows[0]["guest_dose_end"]);

                            if (Convert.ToDateTime(this.dteReturnDate.BindableValue) > EndDate)
                            {
                                MessageBox.Show("The Return Date you have selected would extend this patients dose beyond the end of their current guest dosing schedule which ends on " + EndDate.ToShortDateString(), "Invalid Return Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }

                        // A return date on the same day as the current one is rejected, and the
                        // day after it is accepted. dose.doseInfo.sReturnDate is text, so it must
                        // convert with Convert.ToDateTime.
                        if (Convert.ToDateTime(this.dteReturnDate.BindableValue) <= Convert.ToDateTime(dose.doseInfo.sReturnDate))  // The new return date must be later than the current one...
                        {
                            MessageBox.Show("You must select a return date that will result in new Takeouts for this patient. Please select another 'Return Date' and try again.", "Invalid Return Date", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        break;
                }

                // The charge decision is reached only after the current tab passes all of its
                // checks. A ticked box sets the flag without asking.
                if (this.chkChargeforDoses.Checked)
                {
                    _ChargeForDoses = true;
                }
                else
                {
                    // With the box unticked, the user's Yes or No answer sets _ChargeForDoses
                    // directly. The checkbox itself stays unticked.
                    if (MessageBox.Show("This patient is not being charged for these doses. Would you like to charge for these doses?", "Charge For Doses?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        _ChargeForDoses = true;
                    else
                        _ChargeForDoses = false;
                }

                // Returns true only when every check for the tab has passed and _ChargeForDoses
                // has been set.
                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // Adds this class and method to the exception's call stack, so the caller sees the
                // path the exception took.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                // A database error is wrapped with an empty message and tagged with this method.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                // Conversion errors from the Convert calls above, such as FormatException, end up
                // here and are wrapped the same way.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Returns true when the amount can be made up from the open bottle collection for this
        /// drug type, dose type and in-house dispense unit type. Any failure is rethrown as a
        /// TortaraException instead of returning false.
        /// </summary>
        private bool CheckValidDoseAmount(double dblDoseAmount, int iDrugType, int iDoseType)
        {
            string METHOD_NAME = "CheckValidDoseAmount";

            try
            {
                SplitInventory pSplit = new SplitInventory(MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

                // Check to see if the amount we are planning on dosing with is a valid increment...
                pSplit = doseTypeCollection.CalculateSplitInventory(dblDoseAmount, iDoseType, inventoryDispense.iInhouseDispenseUnitType, iDrugType, (BulkBottleInfoCollection)openBottleCollection, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

                // The three bottle portions are summed and rounded to 2 places, then compared
                // exactly with TotalDoseAmount. For example, a split of 25 + 5 + 0 against a total
                // of 30 gives true, while a split that covers only 25 of 30 gives false.
                if (System.Math.Round((pSplit.PrimaryAmount + pSplit.SecondaryAmount + pSplit.ThirdAmount), 2) == pSplit.TotalDoseAmount)
                    return true;
                else
                    return false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Displays the summary from whatever singleDoseCollection holds at the time of the call,
        /// as last rebuilt by one of the Fill methods. It also passes the drug, dose and phase
        /// types and the main form's dispense collection.
        /// </summary>
        private void FillExceptionSummaryCTRL()
        {
            string METHOD_NAME = "FillExceptionSummaryCTRL";
            try
            {
                ctrlDosingSummary.Display(MainSDIForm, singleDoseCollection, iDrugType, iDoseType, dose.doseInfo.iPhaseType, MainSDIForm.inventoryDispenseCollection);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Builds the single extra dose for the add-a-dose-today tab.
        /// </summary>
        private void FillAddToTodayCollection()
        {
            string METHOD_NAME = "FillAddToTodayCollection";
            try
            {
                double iDoseAmount = 0;
                int iCurDoseNum = 0;
                // The new dose is numbered after the rows already in the dose grid. With 2 rows
                // shown, it becomes dose 3.
                iCurDoseNum = grdDoses.DataRows.Count + 1;

                // The collection is cleared so that it holds only this one dose.
                singleDoseCollection.Clear();

                // Text that is not numeric throws here and is wrapped below as a TortaraException.
                iDoseAmount = Convert.ToDouble(this.txtAddDoseTodayAmount.Text);

                // Both date arguments are the server's system date as a short date string, so the
                // dose is recorded and taken on the same day. It uses the in-house dispense unit
                // type, while FillAddToExistingCollection uses the takeout type.
                this.AddSingleDose(iDoseAmount, iDrugType, iDoseType, inventoryDispense.iInhouseDispenseUnitType, MainSDIForm.CurrentPatientID, iCurDoseNum, Convert.ToDateTime(CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), Convert.ToDateTime(CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), false, sCurrentPhaseLevel, MainSDIForm.appObject.UserID, false, 0, 0, false, false, 1, false);
                // This path always passes false, whereas FillAddToExistingCollection passes its
                // bRedose flag.
                AutoSwitchToBulkForAddToExistingAndVomit(false);

                // Shows the new dose split against the main form's open bottles, taking
                // bReturnedEarly into account.
                ctrlCurrentDoseBreakdown.Display(singleDoseCollection, MainSDIForm.openBottleCollection, bReturnedEarly, (Tortara.Framework.Forms.SdiForm)MainSDIForm, MainSDIForm.doseTypeCollection);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Re-create the previous takeout and add a new takeout to the collection...
        /// </summary>
        private void FillAddToExistingCollection()
        {
            string METHOD_NAME = "FillAddToExistingCollection";
            try
            {
                int iDispenseUnitType = 0;
                int iDoseNum = 0;
                int iPrevDoseNum = 0;
                string sStartDate = "";
                double iDoseAmount = 0;
                bool bRedose = false;

                int iDose1Blank = 1;
                int iDose2Blank = 1;
                int iDose3Blank = 1;
                int iDoseIndex = 0;

                // An aggregate filter keeps only the rows that have the highest dose_number. The
                // filter stays set on dv after this method returns. If no row matches, dv[0]
                // throws and the error is wrapped below.
                dv.RowFilter = "dose_number = max(dose_number)";
                iPrevDoseNum = Convert.ToInt16(dv[0]["dose_number"]);
                // With a single existing dose, bRedose is false. The flag goes to every
                // AddSingleDose call and to AutoSwitchToBulkForAddToExistingAndVomit.
                bRedose = iPrevDoseNum > 1;  // Flag as a redose when there is more than one existing dose...

                // New takeouts use the takeout dispense unit type, not the in-house type used by
                // FillAddToTodayCollection.
                iDispenseUnitType = inventoryDispense.iTakeoutDispenseUnitType;

                // The collection is rebuilt from scratch and holds only the new takeouts added
                // below.
                singleDoseCollection.Clear();
                // The flag arithmetic below relies on these rows arriving in ascending dose_number
                // order. A later slot reads the iDose1Blank, iDose2Blank and iDose3Blank flags, so they must already be
                // set by the earlier slots before it runs.
                foreach (DataRow drDoseRecord in dsDoseRecords.Tables[0].Rows)
                {
                    // Only dose numbers 1 to 4 match a case. A record with any other number keeps
                    // iDoseAmount at 0 and adds nothing. A filled box whose dose number has no
                    // record is never read.
                    iDoseNum = Convert.ToInt16(drDoseRecord["dose_number"]);
                    // Each new takeout takes its start date from the take_on_date of the existing
                    // record with the same dose number.
                    sStartDate = Convert.ToDateTime(drDoseRecord["take_on_date"]).ToShortDateString();
                    // The amount is reset on every row, so a blank box does not carry over the
                    // previous row's amount.
                    iDoseAmount = 0;

                    switch (iDoseNum)
                    {
                        case 1:
                            if (this.txtDose1.Text.Length > 0)
                                iDoseAmount = Convert.ToDouble(this.txtDose1.Text);

                            if (iDoseAmount > 0)
                                iDose1Blank = 0;

                            // Dose numbers for the new takeouts continue after the highest
                            // existing dose. Each iDose1Blank, iDose2Blank and iDose3Blank flag starts at 1 and drops to
                            // 0 once that slot holds a positive amount. Subtracting the flags of
                            // the earlier slots that are still 1 closes the gaps left by blank
                            // slots. For example, with iPrevDoseNum = 4 and only Dose #1 and Dose
                            // #3 entered, Dose #1 becomes 5 and Dose #3 becomes 3 + 4 - 0 - 1 = 6.
                            iDoseIndex = iDoseNum + iPrevDoseNum;
                            break;
                        case 2:
                            if (this.txtDose2.Text.Length > 0)
                                iDoseAmount = Convert.ToDouble(this.txtDose2.Text);

                            if (iDoseAmount > 0)
                                iDose2Blank = 0;

                            // If Dose #1 was blank and iPrevDoseNum is 4, Dose #2 gets 2 + 4 - 1 =
                            // 5, the first free number.
                            iDoseIndex = iDoseNum + iPrevDoseNum - iDose1Blank;
                            break;
                        case 3:
                            if (this.txtDose3.Text.Length > 0)
                                iDoseAmount = Convert.ToDouble(this.txtDose3.Text);

                            if (iDoseAmount > 0)
                                iDose3Blank = 0;

                            iDoseIndex = iDoseNum + iPrevDoseNum - iDose1Blank - iDose2Blank;
                            break;
                        case 4:
                            if (this.txtDose4.Text.Length > 0)
                                iDoseAmount = Convert.ToDouble(this.txtDose4.Text);

                            // Slot 4 sets no blank flag because no later slot reads one. With
                            // slots 1 to 3 blank and iPrevDoseNum 4, Dose #4 becomes 4 + 4 - 3 =
                            // 5.
                            iDoseIndex = iDoseNum + iPrevDoseNum - iDose1Blank - iDose2Blank - iDose3Blank;
                            break;
                    }

                    // Only positive amounts are added. Each one is recorded with the server's
                    // current date and takes its start date from the matching existing record.
                    if (iDoseAmount > 0)
                        this.AddSingleDose(iDoseAmount, iDrugType, iDoseType, iDispenseUnitType, MainSDIForm.CurrentPatientID, iDoseIndex, Convert.ToDateTime(CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sStartDate, false, sCurrentPhaseLevel, MainSDIForm.appObject.UserID, false, 0, 0, bRedose, false, 2, true);  // Add existing doses to single dose collection with new dose number.
                }

                // The redose flag is passed on so the bulk switch can treat several existing doses
                // differently from one.
                AutoSwitchToBulkForAddToExistingAndVomit(bRedose);

                // Shows the rebuilt takeouts split against the main form's open bottles, in the
                // same way as FillAddToTodayCollection.
                ctrlCurrentDoseBreakdown.Display(singleDoseCollection, MainSDIForm.openBottleCollection, bReturnedEarly, (Tortara.Framework.Forms.SdiForm)MainSDIForm, MainSDIForm.doseTypeCollection);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}

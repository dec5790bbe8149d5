/*
 * Collects the dosing screen's entries into the patient's dose record and saves it, together with
 * an optional prescription. SaveData copies the controls into the shared doseInfo object and runs
 * two dose checks: one against the increase/decrease limit from the original dose, one against the
 * clinic's maximum. Only when both pass does it call SaveRxData, which saves the prescription
 * first; the dose information follows. Both saves block on Task.Run(...).Result, share the
 * errorcode field and switch the wait cursor. ValidateRx, ValidateDetails and Exists are separate
 * checks that report through message boxes or currentMode, and every method reports failures as
 * TortaraException.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.ExceptionManagement;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared.Enumerators;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for Dispending Information.
    /// </summary>
    public partial class DosingInformation : MethCenteredSDIChildDoc, ISolsalioForm
    {

        #region Private Functions

        /// <summary>
        /// A Prescriber was selected so an RxNum, RxStartDt and RxEndDt are required.
        /// This checks that if those are not present we display a warning.
        /// </summary>
        /// <returns></returns>
        private bool ValidateRx()
        {
            // Prescriber, Rx number and both Rx dates must be filled in together, and the dates
            // must be in order. Returns false after showing an error, or true, sometimes after a
            // warning that the saved prescription will drop off this screen.
            string mthName = "ValidateRx()";
            try
            {
                // Presence is tested by string length, so a date control whose BindableValue
                // renders as an empty string counts as missing.
                if (cboRxDoctor.SelectedIndex != -1)
                    if (txtRxNum.Text.Length <= 0 || dteRxStartDt.BindableValue.ToString().Length <= 0 || dteRxEndDt.BindableValue.ToString().Length <= 0)
                    {
                        MessageBox.Show(@"A Prescriber was selected so Rx Number, Rx Start and Rx End Dates are required also.", 
                            "Invalid Prescription", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }

                //if a RxNum is entered then we need prescriber as well or else won't save the rx.
                if (txtRxNum.Text.Length > 0)
                    if (cboRxDoctor.SelectedIndex == -1 || dteRxStartDt.BindableValue.ToString().Length <= 0 || dteRxEndDt.BindableValue.ToString().Length <= 0)
                    {
                        // Mirrors the check above from the other side, so entering either a
                        // prescriber or an Rx number alone is rejected.
                        MessageBox.Show(@"An Rx Number was selected so Prescriber, Rx Start and Rx End Dates are required also.", 
                            "Invalid Prescription", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return false;
                    }

                // This ordering check runs whether or not a prescriber or Rx number was entered.
                if (Convert.ToDateTime(dteRxStartDt.BindableValue) > Convert.ToDateTime(dteRxEndDt.BindableValue)) {
                    MessageBox.Show(@"End date cannot be before start date.", "Invalid End Date",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                
                // With a null prescriptionInfo the prescription would be created by SaveRxData.
                // Its dates must then include today: a start of tomorrow or an end of yesterday is
                // rejected outright.
                if( prescriptionInfo == null ) {
                    if( Convert.ToDateTime(dteRxStartDt.BindableValue) > DateTime.Today ) {
                        MessageBox.Show(@"The Prescription Start Date cannot be later than the current date. If you would like to enter a prescription for the future, please use the Prescription Information Screen.", 
                                        "Invalid Start Date", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    if ( Convert.ToDateTime(dteRxEndDt.BindableValue) < DateTime.Today ) {
                        MessageBox.Show(@"The Prescription End Date cannot be earlier than the current date. If you would like to enter a prescription for the past, please use the Prescription Information Screen.", 
                                         "Invalid End Date", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                } else {
                    // An existing prescription may move out of the current window. With a start of
                    // tomorrow the user is warned, and the method returns true without reaching
                    // the end-date check below.
                    if( Convert.ToDateTime(dteRxStartDt.BindableValue) > DateTime.Today ) {
                        MessageBox.Show(@"The Prescription Start Date is later than the current date. The Prescription will be saved, but it will no longer show on this screen since it is not current. For details please see the Prescription Information Screen.",
                                        "Future Start Date", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return true;
                    }
                    if ( Convert.ToDateTime(dteRxEndDt.BindableValue) < DateTime.Today ) {
                        MessageBox.Show("The Prescription End Date is earlier than the current date. The Prescription will be saved, but it will no longer show on this screen since it is not current. For details please see the Prescription Information Screen.",
                                        "Prior End Date", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return true;
                    }
                }
                return true;
            }
            catch (TortaraException ex)
            {
                // A TortaraException keeps its original call stack with this method pushed onto
                // it. Every other exception is wrapped once with this class and method name, so
                // callers only ever see TortaraException.
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
        }
        
        /// <summary>
        /// When we select a prescriber we should set the id of the prescriber and the PIN
        /// of the prescriber in the appropriate fields.
        /// </summary>
        private void cboRxDoctor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the prescriber PIN box from the clinic doctor list whenever the prescriber
            // choice changes.
            string mthName = "cboRxDoctor_SelectedIndexChanged";
            try
            {
                // While clinicDrInfoCollection is null the handler does nothing, and the form is
                // not marked dirty.
                if (clinicDrInfoCollection != null)
                {
                    // Index -1 means no prescriber is selected, so the PIN is cleared.
                    if (Convert.ToInt32(cboRxDoctor.SelectedIndex) == -1)
                    {
                        txtRxDrPIN.Text = "";
                    }
                    else
                    {
                        // SelectedValue is taken as the doctor id. If the lookup returns null, the
                        // PIN box keeps its previous text.
                        ClinicDrInfo clinicDrInfo = clinicDrInfoCollection.getClinicDrInfoById(Convert.ToInt32(cboRxDoctor.SelectedValue));
                        if (clinicDrInfo != null) txtRxDrPIN.Text = clinicDrInfo.sPrescriberNo;
                    }

                    // Clearing and picking a prescriber both mark the form dirty.
                    setIsDirty();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
        }

        /// <summary>
        /// Saves the Dose Information as well as any Prescription data selected on the screen.
        /// </summary>
        private bool SaveData()
        {
            // Copies every dosing control into doseInfo and its schedule, runs the dose checks,
            // then saves the prescription and the dose information in that order. Returns true
            // only when the dose save reports errorcode 0.
            string mthName = "SaveData()";
            try
            {
                // The enabled state of the Save button serves as the permission check, so a
                // disabled button blocks programmatic saves as well.
                if (!btnSave.Enabled)
                {
                    MessageBox.Show(
                        "You do not have security to save dose information.");
                    return false;
                }

                // A patient id of 0 means the record has no patient yet. It is taken from the
                // current patient for both the dose record and its schedule.
                if (doseInfo.iPatientID == 0)
                {
                    doseInfo.iPatientID = MainSDIForm.CurrentPatientID;
                    doseInfo.oSchedule.iPatientID = MainSDIForm.CurrentPatientID;
                }

                doseInfo.iModBy = MainSDIForm.appObject.UserID;
                doseInfo.oSchedule.iModifiedBy = MainSDIForm.appObject.UserID;

                doseInfo.sIntakeDate = dteIntakeDate.BindableValue.ToString();
                doseInfo.dblIntakeDosage = Convert.ToDouble(txtIntakeDosage.Text);
                doseInfo.sTimeInTreatmentDate = dteTimeInTreatmentDate.BindableValue.ToString();

                // When the patient is not returning, the return count and latest return date are
                // reset, so values from an earlier record are not saved again.
                if (chkReturningPatient.Checked)
                {
                    doseInfo.bReturningPatient = true;
                    doseInfo.iNumberOfReturns = Convert.ToInt16(txtNumberOfReturns.Text);
                    doseInfo.sLatestReturnDate = dteLatestReturnDate.BindableValue.ToString();
                }
                else
                {
                    doseInfo.bReturningPatient = false;
                    doseInfo.iNumberOfReturns = 0;
                    doseInfo.sLatestReturnDate = "";
                }

                // The current dosage adds all four dose boxes whatever the state of the split-dose
                // checkbox. It is also the value compared against initialMaxDose further down.
                doseInfo.dblCurrentDosage = Convert.ToDouble(CurrentDosage());
                doseInfo.iPhaseType = Convert.ToInt16(cboPhaseType.SelectedValue.ToString());
                doseInfo.iDoseType = Convert.ToInt16(cboDosageType.SelectedValue.ToString());
                doseInfo.iDrugType = Convert.ToInt16(cboDrugType.SelectedValue.ToString());
                // The same picker feeds two fields. sReturnDate keeps only the short date, while
                // sNextReturnDate stores the control's full string form.
                doseInfo.sReturnDate = Convert.ToDateTime(dteSetReturnDate.BindableValue).ToShortDateString();
                doseInfo.sNextReturnDate = dteSetReturnDate.BindableValue.ToString();

                if (chkMultiDoseBottle.Checked)
                    doseInfo.bMultiDoseBottle = true;
                else
                    doseInfo.bMultiDoseBottle = false;

                if (chkBlindDose.Checked)
                    doseInfo.bBlindDose = true;
                else
                    doseInfo.bBlindDose = false;

                // Dose 1 is always required. Doses 2 to 4 store -1 when their box is empty, so -1
                // marks an unused slot.
                doseInfo.dblDose1 = Convert.ToDouble(txtDose1.Text);
                if (chkSplitDose.Checked)
                {
                    doseInfo.bSplitDose = true;
                    if (txtDose2.Text.Length == 0)
                        doseInfo.dblDose2 = -1;
                    else
                        doseInfo.dblDose2 = Convert.ToDouble(txtDose2.Text);
                    if (txtDose3.Text.Length == 0)
                        doseInfo.dblDose3 = -1;
                    else
                        doseInfo.dblDose3 = Convert.ToDouble(txtDose3.Text);
                    if (txtDose4.Text.Length == 0)
                        doseInfo.dblDose4 = -1;
                    else
                        doseInfo.dblDose4 = Convert.ToDouble(txtDose4.Text);

                    if (chkDoseInClinic.Checked)
                        doseInfo.bDoseInClinic = true;
                    else
                        doseInfo.bDoseInClinic = false;

                    if (chkSplitClinicOnly.Checked)
                        doseInfo.bSplitClinicOnly = true;
                    else
                        doseInfo.bSplitClinicOnly = false;
                }
                else
                {
                    // With splitting off, doses 2 to 4 become -1 and dose-in-clinic is cleared.
                    // bSplitClinicOnly is not assigned here, so it keeps the value doseInfo
                    // already held.
                    doseInfo.bSplitDose = false;
                    doseInfo.bDoseInClinic = false;
                    doseInfo.dblDose2 = -1;
                    doseInfo.dblDose3 = -1;
                    doseInfo.dblDose4 = -1;
                }
                // An empty max-dose box is stored as -1.
                if (txtMaxDose.Text != "")
                    doseInfo.dblMaxDose = Convert.ToDouble(txtMaxDose.Text);
                else
                    doseInfo.dblMaxDose = -1;

                doseInfo.sDosingMsg1 = txtDosingMessage1.Text;
                doseInfo.sDosingMsg2 = txtDosingMessage2.Text;
                // Only two message boxes exist on the screen, so the third message is always saved
                // empty.
                doseInfo.sDosingMsg3 = "";

                //Schedule Info
                if (chkDaysS.Checked)
                    doseInfo.oSchedule.bSunday = true;
                else
                {
                    // An unchecked day also has its per-day drug type reset to 0. A checked day
                    // keeps whatever drug type the schedule already had.
                    doseInfo.oSchedule.bSunday = false;
                    doseInfo.oSchedule.iSundayDrugType = 0;
                }
                if (chkDaysM.Checked)
                    doseInfo.oSchedule.bMonday = true;
                else
                {
                    doseInfo.oSchedule.bMonday = false;
                    doseInfo.oSchedule.iMondayDrugType = 0;
                }
                if (chkDaysT.Checked)
                    doseInfo.oSchedule.bTuesday = true;
                else
                {
                    doseInfo.oSchedule.bTuesday = false;
                    doseInfo.oSchedule.iTuesdayDrugType = 0;
                }

                if (chkDaysW.Checked)
                    doseInfo.oSchedule.bWednesday = true;
                else
                {
                    doseInfo.oSchedule.bWednesday = false;
                    doseInfo.oSchedule.iWednesdayDrugType = 0;
                }
                if (chkDaysR.Checked)
                    doseInfo.oSchedule.bThursday = true;
                else
                {
                    doseInfo.oSchedule.bThursday = false;
                    doseInfo.oSchedule.iThursdayDrugType = 0;
                }

                if (chkDaysF.Checked)
                    doseInfo.oSchedule.bFriday = true;
                else
                {
                    doseInfo.oSchedule.bFriday = false;
                    doseInfo.oSchedule.iFridayDrugType = 0;
                }

                if (chkDaysA.Checked)
                    doseInfo.oSchedule.bSaturday = true;
                else
                {
                    doseInfo.oSchedule.bSaturday = false;
                    doseInfo.oSchedule.iSaturdayDrugType = 0;
                }
                // The every-XX-days count is read only while its box is enabled; otherwise -1 is
                // stored.
                if (txtXXDays.Enabled)
                    doseInfo.oSchedule.iXXDays = Convert.ToInt16(txtXXDays.Text);
                else
                    doseInfo.oSchedule.iXXDays = -1;

                doseInfo.oSchedule.iScheduleType = Convert.ToInt16(cboScheduleType.SelectedValue.ToString());

                if (chkTrackOtherMeds.Checked)
                    doseInfo.bTrackOtherMeds = true;
                else
                    doseInfo.bTrackOtherMeds = false;

                // When the TrackHolidayTakeoutEligible preference is off, every patient is saved
                // as eligible whatever the checkbox says. When it is on, the checkbox decides.
                if (!MainSDIForm.appObject.Preferences.GetBoolPreference("TrackHolidayTakeoutEligible") || chkHolidayTakeoutEligible.Checked)
                    doseInfo.bHolidayTakeoutEligible = true;
                else
                    doseInfo.bHolidayTakeoutEligible = false;

                // Both null and DBNull mean no dosing window bound. A set value keeps only hours,
                // minutes and seconds, so 08:30:15.5 is stored as 08:30:15.
                if (nTimeStart.BindableValue != DBNull.Value && nTimeStart.BindableValue != null)
                {
                    var time = ((DateTime)nTimeStart.BindableValue).TimeOfDay;
                    TimeSpan newTimeSpan = new TimeSpan(time.Hours, time.Minutes, time.Seconds);
                    doseInfo.oSchedule.DosingTimeStart = newTimeSpan;
                }
                else
                {
                    doseInfo.oSchedule.DosingTimeStart = null;
                }

                // Same conversion for the end of the dosing window.
                if (nTimeEnd.BindableValue != DBNull.Value && nTimeEnd.BindableValue != null)
                {
                    var time = ((DateTime)nTimeEnd.BindableValue).TimeOfDay;
                    TimeSpan newTimeSpan = new TimeSpan(time.Hours, time.Minutes, time.Seconds);
                    doseInfo.oSchedule.DosingTimeEnd = newTimeSpan;
                }
                else
                {
                    doseInfo.oSchedule.DosingTimeEnd = null;
                }


                //check if the current max dose is higher than the max allowed increase from the original
                bool IsDoseValidForMaxIncrease = Common.Forms.Common.CheckDoseIncreaseOrDecrease(MainSDIForm.appObject.Preferences.GetDoublePreference("MaxIncreasDecreaseAmount"), initialMaxDose, doseInfo.dblCurrentDosage);

                // The clinic-level check, which may ask the user a question, runs only after the
                // increase/decrease check has passed.
                if (IsDoseValidForMaxIncrease)
                    IsDoseValidForMaxIncrease = ValidateClinicLevelMaxDose();

                if (IsDoseValidForMaxIncrease)
                {
                    // The prescription is saved only once both dose checks passed, and before the
                    // dose information.
                    if (!SaveRxData())
                        return false; //<- validation failure, do not save either dose info or rx..

                    // If the prescription save fails, nothing else is saved. A prescription that
                    // did save is not revisited when the dose save below returns an error.
                    Cursor = Cursors.WaitCursor;
                    //from the base class internal errorcode...
                    errorcode = Task.Run(() => DoseInfoServiceWrapper.SaveDoseInfo(this.doseInfo)).Result;
                    Cursor = Cursors.Default;

                    if (errorcode == 0)
                    {
                        // The change counters advance only after a successful save. A failed save
                        // leaves them unchanged.
                        doseInfo.iChangeCounter += 1;
                        doseInfo.oSchedule.iChangeCounter += 1;
                        
                        MessageBox.Show("Dose Information Saved Successfully", "Dose Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.isDirty = false;
                        // An intake order is generated only when the AutoIntakeOrder preference is
                        // set and the exists field is false.
                        if (MainSDIForm.appObject.Preferences.GetBoolPreference("AutoIntakeOrder") && !exists)
                        {
                          GenerateCustomIntakeOrder();
                        }

                        // Other screens are notified through MainSDIForm only when the form's Tag
                        // is set.
                        if (Tag != null)
                            MainSDIForm.OnDoseInfoChanged();

                        return true;
                    }
                    else
                    {
                        // Any non-zero errorcode from the dose save lands here, and the form stays
                        // dirty.
                        MessageBox.Show("There was an error updating the Dose Information. Please refresh the patient record and try again.", "Dose Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                    return false; //<- validation failure, do not save either dose info or rx..
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
            finally
            {
                // Restores the cursor even when a service call throws between the wait-cursor and
                // default-cursor lines.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This method is used by the SaveData() method to either create a new rx or update
        /// an existing one as necessary and save it in the database.
        /// </summary>
        private bool SaveRxData()
        {
            // Creates or updates the prescription from the form and saves it. Returns true when no
            // prescriber is selected, because then there is nothing to save.
            string mthName = "SaveRxData()";
            try
            {
                if (cboRxDoctor.SelectedIndex != -1)
                {
                    if (prescriptionInfo == null)
                    {
                        // A new prescription starts with id -1, and the object is kept in
                        // prescriptionInfo. After that, ValidateRx treats the prescription as
                        // existing.
                        prescriptionInfo = new PrescriptionInfo();
                        prescriptionInfo.iId = -1;
                    }

                    // Set the rx properties from the selected items from the dose info form
                    prescriptionInfo.iPatientID = doseInfo.iPatientID;
                    // The prescriber's SelectedValue is narrowed to a 16-bit integer through its
                    // string form.
                    prescriptionInfo.iDoctorId = Convert.ToInt16(cboRxDoctor.SelectedValue.ToString());
                    prescriptionInfo.sDoctor = cboRxDoctor.Text.ToString();
                    // The prescription strength is the text of the current-dosage box, not the
                    // summed value stored in doseInfo.
                    prescriptionInfo.sStrength = txtCurrentDosage.Text;
                    prescriptionInfo.sRxNumber = txtRxNum.Text;
                    prescriptionInfo.sComment = txtRxComments.Text;
                    prescriptionInfo.sStartDate = dteRxStartDt.BindableValue.ToString();
                    prescriptionInfo.sEndDate = dteRxEndDt.BindableValue.ToString();
                    // The expiry date is always the same as the end date.
                    prescriptionInfo.sExpDate = prescriptionInfo.sEndDate;
                    prescriptionInfo.iModBy = MainSDIForm.appObject.UserID;

                    //ERx Manual Prescribing
                    prescriptionInfo.iDrugTypeID = (int) doseInfo.iDrugType;
                    // The e-prescribing fields are blanked with fixed values, and refills are set
                    // to "0", so every prescription saved from this screen is a manual one.
                    prescriptionInfo.ERXPartnerID = null;
                    prescriptionInfo.sRxName = "";
                    prescriptionInfo.sTotalPills = "";
                    prescriptionInfo.sInstructions = "";
                    prescriptionInfo.sNumberOfRefills = "0";
                    prescriptionInfo.sFilledAt = "";
                    prescriptionInfo.sFilledAtPhoneNumber = "";
                    Cursor = Cursors.WaitCursor;
                    errorcode = Task.Run(() => PrescriptionInfoServiceWrapper.SavePrescriptionInfo(this.prescriptionInfo, null)).Result;
                    Cursor = Cursors.Default;

                    // For the prescription service, -2 means a duplicate for the same patient,
                    // date range and drug type. Other values of 0 or below are general failures,
                    // and only a positive code counts as success, unlike the dose save, where 0 is
                    // success.
                    if (errorcode == -2)
                    {
                        MessageBox.Show(
                            @"There is already another prescription for this patient, date range and drug type. Please see the Prescription Information screen for details.",
                            "Rx Exists",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (errorcode <= 0)
                    {
                        MessageBox.Show("There was a problem saving the prescription information. Dose Information was not saved.",
                                        "Rx Save Error", 
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This method checks the combined dose against the value in preferences for the max single dose
        /// and warns if the dose will be exceeding that value based on the current
        /// dosages that exist.
        /// </summary>
        private bool ValidateClinicLevelMaxDose()
        {
            // Asks for confirmation when the summed doses exceed the MaxAllowedDose preference,
            // and returns false if the user declines.
            string mthName = "ValidateClinicLevelMaxDose";
            try
            {
                bool dbChanged = true;
                double iMaxAllowedDose = MainSDIForm.appObject.Preferences.GetDoublePreference("MaxAllowedDose");

                // A preference of 0 or less turns the check off and the method returns true. With
                // a limit of 120, doses of 80 and 50 (130) prompt the user, while a total of
                // exactly 120 passes.
                if (iMaxAllowedDose > 0)
                {
                    if (sumSplits() > iMaxAllowedDose)
                    {
                        if (MessageBox.Show("This will put the total dose beyond the currently recommended value of " + iMaxAllowedDose.ToString() +
                            " mgs set in preferences. Do you wish to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            dbChanged = true;
                        else
                            dbChanged = false;
                    }
                    else
                        dbChanged = true;
                }
                return dbChanged;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
        }

        /// <summary>
        /// Sums all the fields in the dose szie section of the screen.
        /// </summary>
        private double sumSplits()
        {
            // Adds the four dose boxes, skipping empty ones. Doses of 60, empty, 20 and 10 give
            // 90.
            string mthName = "sumSplits";
            try
            {
                double TotDose = 0;

                if (txtDose1.Text.Length > 0)
                    TotDose = TotDose + Convert.ToDouble(txtDose1.Text);

                if (txtDose2.Text.Length > 0)
                    TotDose = TotDose + Convert.ToDouble(txtDose2.Text);

                if (txtDose3.Text.Length > 0)
                    TotDose = TotDose + Convert.ToDouble(txtDose3.Text);

                if (txtDose4.Text.Length > 0)
                    TotDose = TotDose + Convert.ToDouble(txtDose4.Text);

                return TotDose;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
        }

        /// <summary>
        /// Returns the total of the entered doses for the max IncreaseDecrease feature.
        /// </summary>
        /// <returns></returns>
        private double CurrentDosage()
        {
            // Same total as sumSplits, but a box holding only "." is also skipped, so a decimal
            // still being typed counts as zero rather than being converted.
            string mthName = "CurrentDosage()";
            try
            {
                //New stuff for Max Increase & Decrease
                double TotDose = 0;

                if (txtDose1.Text.Length > 0 && txtDose1.Text != ".")
                    TotDose = TotDose + Convert.ToDouble(txtDose1.Text);

                if (txtDose2.Text.Length > 0 && txtDose2.Text != ".")
                    TotDose = TotDose + Convert.ToDouble(txtDose2.Text);

                if (txtDose3.Text.Length > 0 && txtDose3.Text != ".")
                    TotDose = TotDose + Convert.ToDouble(txtDose3.Text);

                if (txtDose4.Text.Length > 0 && txtDose4.Text != ".")
                    TotDose = TotDose + Convert.ToDouble(txtDose4.Text);

                return TotDose;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
        }

        /// <summary>
        /// Checks for the existence of dose information for the current patient and sets the form mode
        /// based on whether there is a record for this patient or not.
        /// </summary>
        private bool Exists()
        {
            // Asks the service whether the current patient already has dose information. The
            // answer sets currentMode to DisplayMode or AddMode and is also returned.
            string mthName = "Exists()";
            try
            {
                Cursor = Cursors.WaitCursor;
      
                Cursor = Cursors.Default;
                // Result blocks the UI thread until the service replies.
                bool exists = Task.Run(() => DoseInfoServiceWrapper.ExistsDoseInformation(MainSDIForm.CurrentPatientID)).Result;

                if (exists)
                {
                    currentMode = FormModes.DisplayMode;
                }
                else
                {
                    currentMode = FormModes.AddMode;
                }

                return exists;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Marks required-field labels and reports whether they are all filled. Derived forms can
        /// override it.
        /// </summary>
        protected virtual bool ValidateDetails()
        {
            string mthName = "ValidateDetails()";

            try
            {
                // Method to mark all the labels asterisk if they are null or empty.
                requiredFieldIsNull = CommonMethods.ResetLabel(this, Color.Firebrick);
                // The shared "required" label is shown only while a required field is empty.
                lblRequired.Visible = requiredFieldIsNull;

                // This conditional displays the messagebox only when a validation fails.
                if (requiredFieldIsNull)
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");

                // <- As long as field is required.Is Empty = false then we're OK
                return !requiredFieldIsNull;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
        }

         /// <summary>
         /// Resets the screen for a patient with no dose record. It assumes doseInfo already
         /// exists.
         /// </summary>
         private void DoesNotExistOption()
        {
            string mthName = "DoesNotExistOption()";
            try
            {
                ClearControls();
                btnImport.Visible = false;
                // A fresh schedule replaces the old one, so day flags, drug types and dosing times
                // from a previous patient are not carried into the new record.
                doseInfo.oSchedule = new Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.DoseSchedule();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, mthName);
                throw ex;
            }
            catch (SqlException sqex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, sqex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, mthName, ex);
            }
        }

         #endregion
    }
}

/*
 * Fills the dosing form from the loaded dose record and prescription, binds its code-table combo
 * boxes, can make the form read-only, and keeps the split-dose and returning-patient fields in
 * step with their check boxes. loadInitialValues copies doseInfo into the intake, dosing-type,
 * dose, message and schedule controls. loadInitialRxValues fills the prescription section from
 * prescriptionInfo, or from defaults when it is null. The values chosen by SelectedValue in both
 * loaders can only match items once LoadListsAndCombos has bound the lists. Every method pushes
 * its name onto a caught TortaraException's CallStack and rethrows it, and wraps any other
 * exception in a new TortaraException, so callers only see that type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;

namespace Solsalio.Client
{
    public partial class DosingInformation : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Methods

        /// <summary>
        /// Copies the fields of doseInfo into their controls, turning stored strings and numbers
        /// into dates, text and check states. Date strings are parsed with Convert.ToDateTime, so
        /// an empty string gives a null date, while an unparseable one throws a FormatException
        /// that the catch below wraps in a TortaraException. Zero values for doses 2 to 4 and for
        /// the maximum dose are shown as empty boxes rather than "0".
        /// </summary>
        private void loadInitialValues()
        {
            // Name recorded in the exception's CallStack or in the wrapping TortaraException by
            // the catch blocks below.
            string sMethodName = "loadInitialValues()";

            try
            {
                // Marks the form as loading while its controls are written.
                this.bIsLoading = true;
                // Nothing in this method enables btnAddMeds again.
                btnAddMeds.Enabled = false;

                #region Intake Info

                // An empty string means no intake date is stored, so the picker is put in its null
                // state instead of being parsed. A null string would throw here and be wrapped by
                // the catch below.
                if (doseInfo.sIntakeDate.Length > 0)
                {
                    dteIntakeDate.BindableValue = Convert.ToDateTime(doseInfo.sIntakeDate.ToString());
                }
                else
                {
                    dteIntakeDate.IsNullDate = true;
                }

                // The intake dosage is shown as it is, so zero appears as "0", unlike the doses
                // further down.
                txtIntakeDosage.Text = doseInfo.dblIntakeDosage.ToString();

                if (doseInfo.sTimeInTreatmentDate.Length > 0)
                {
                    dteTimeInTreatmentDate.BindableValue = Convert.ToDateTime(doseInfo.sTimeInTreatmentDate.ToString());
                }
                else
                {
                    dteTimeInTreatmentDate.IsNullDate = true;
                }

                // For a returning patient, the return count is shown and the latest-return picker
                // is enabled, then filled or nulled the same way as the intake date.
                if (this.doseInfo.bReturningPatient)
                {
                    this.chkReturningPatient.Checked = true;

                    this.txtNumberOfReturns.Text = this.doseInfo.iNumberOfReturns.ToString();
                    this.dteLatestReturnDate.Enabled = true;

                    if (doseInfo.sLatestReturnDate.Length > 0)
                    {
                        dteLatestReturnDate.BindableValue = Convert.ToDateTime(doseInfo.sLatestReturnDate.ToString());
                    }
                    else
                    {
                        dteLatestReturnDate.IsNullDate = true;
                    }
                }
                else
                {
                    // For a patient who is not returning, the count and latest return date are
                    // cleared and the picker is disabled, matching part of what
                    // ReturningPatientChange does when its box is unchecked.
                    this.chkReturningPatient.Checked = false;

                    this.txtNumberOfReturns.Text = "";
                    this.dteLatestReturnDate.IsNullDate = true;
                    this.dteLatestReturnDate.Enabled = false;
                }

                #endregion

                // Dosing Type Information

                cboPhaseType.SelectedValue = doseInfo.iPhaseType;
                // These SelectedValue assignments, along with the phase type above, pick items
                // that LoadListsAndCombos bound and left unselected.
                cboDosageType.SelectedValue = doseInfo.iDoseType;
                cboDrugType.SelectedValue = doseInfo.iDrugType;


                if (doseInfo.sReturnDate.Length > 0)
                {
                    dteSetReturnDate.BindableValue = Convert.ToDateTime(doseInfo.sReturnDate.ToString());
                }
                else
                {
                    dteSetReturnDate.IsNullDate = true;
                }

                // Each stored flag is copied straight onto its check box, whether it is true or
                // false.
                if (doseInfo.bMultiDoseBottle)
                {
                    this.chkMultiDoseBottle.Checked = true;
                }
                else
                {
                    this.chkMultiDoseBottle.Checked = false;
                }
                if (doseInfo.bBlindDose)
                {
                    this.chkBlindDose.Checked = true;
                }
                else
                {
                    this.chkBlindDose.Checked = false;
                }
                this.txtDose1.Text = doseInfo.dblDose1.ToString();
                // When this changes the box's state, its CheckedChanged event runs
                // SplitDoseChange, which enables doses 2 to 4 and the two clinic boxes before they
                // are filled. A zero dose means that part is unused and is shown empty. For
                // example, dblDose2 = 40 and dblDose3 = 0 give "40" and "".
                if (doseInfo.bSplitDose)
                {
                    this.chkSplitDose.Checked = true;

                    if (doseInfo.dblDose2 != 0)
                    {
                        this.txtDose2.Text = doseInfo.dblDose2.ToString();
                    }
                    else
                    {
                        this.txtDose2.Text = "";
                    }
                    if (doseInfo.dblDose3 != 0)
                    {
                        this.txtDose3.Text = doseInfo.dblDose3.ToString();
                    }
                    else
                    {
                        this.txtDose3.Text = "";    
                    }
                    if (doseInfo.dblDose4 != 0)
                    {
                        this.txtDose4.Text = doseInfo.dblDose4.ToString();
                    }
                    else
                    {
                        this.txtDose4.Text = "";
                    }
                    if (doseInfo.bDoseInClinic)
                    {
                        this.chkDoseInClinic.Checked = true;
                    }
                    else
                    {
                        this.chkDoseInClinic.Checked = false;
                    }
                    if (doseInfo.bSplitClinicOnly)
                    {
                        this.chkSplitClinicOnly.Checked = true;
                    }
                    else
                    {
                        this.chkSplitClinicOnly.Checked = false;
                    }
                }
                else
                {
                    // Only the box is cleared here. Doses 2 to 4 and the clinic boxes are cleared
                    // by SplitDoseChange, through the CheckedChanged handler, when this changes
                    // the box's state.
                    this.chkSplitDose.Checked = false;
                }

                // A maximum dose of zero is shown as an empty box.
                if (doseInfo.dblMaxDose != 0)
                {
                    this.txtMaxDose.Text = doseInfo.dblMaxDose.ToString();   
                }
                else
                {
                    this.txtMaxDose.Text = "";
                }

                // The current dosage comes from CurrentDosage rather than from doseInfo, and it is
                // drawn in blue.
                this.txtCurrentDosage.Text = this.CurrentDosage().ToString();
                this.txtCurrentDosage.ForeColor = Color.Blue;
                
                this.txtDosingMessage1.Text = doseInfo.sDosingMsg1;
                this.txtDosingMessage2.Text = doseInfo.sDosingMsg2;
                
                #region Schedule

                // Convert.ToString returns an empty string for a null object, so this block runs
                // only when doseInfo carries a schedule whose text form is not empty. Otherwise
                // the schedule, time, medication-tracking and holiday controls keep what they had.
                if(Convert.ToString(doseInfo.oSchedule)!="")
                {
                    cboScheduleType.SelectedValue = doseInfo.oSchedule.iScheduleType;

                    // Each weekday flag maps to one box: Thursday is chkDaysR and Saturday is
                    // chkDaysA.
                    if (doseInfo.oSchedule.bSunday)
                    {
                        this.chkDaysS.Checked = true;
                    }
                    else
                    {
                        this.chkDaysS.Checked = false;
                    }
                    if (doseInfo.oSchedule.bMonday)
                    {
                        this.chkDaysM.Checked = true;
                    }
                    else
                    {
                        this.chkDaysM.Checked = false;
                    }
                    if (doseInfo.oSchedule.bTuesday)
                    {
                        this.chkDaysT.Checked = true;
                    }
                    else
                    {
                        this.chkDaysT.Checked = false;
                    }
                    if (doseInfo.oSchedule.bWednesday)
                    {
                        this.chkDaysW.Checked = true;
                    }
                    else
                    {
                        this.chkDaysW.Checked = false;
                    }
                    if (doseInfo.oSchedule.bThursday)
                    {
                        this.chkDaysR.Checked = true;
                    }
                    else
                    {
                        this.chkDaysR.Checked = false;
                    }
                    if (doseInfo.oSchedule.bFriday)
                    {
                        this.chkDaysF.Checked = true;
                    }
                    else
                    {
                        this.chkDaysF.Checked = false;
                    }
                    if (doseInfo.oSchedule.bSaturday)
                    {
                        this.chkDaysA.Checked = true;
                    }
                    else
                    {
                        this.chkDaysA.Checked = false;
                    }
                    // A zero day count leaves txtXXDays as it was rather than clearing it.
                    if (doseInfo.oSchedule.iXXDays != 0)
                    {
                        this.txtXXDays.Text = doseInfo.oSchedule.iXXDays.ToString();
                    }

                    // The other-medications flag is only loaded when a schedule is present.
                    if (doseInfo.bTrackOtherMeds)
                    {
                        this.chkTrackOtherMeds.Checked = true;
                    }
                    else
                    {
                        this.chkTrackOtherMeds.Checked = false;
                    }

                    // Called only after the schedule type, day boxes and day count have been
                    // filled in from doseInfo.
                    this.CalcNewReturnDate();

                    // When the TrackHolidayTakeoutEligible preference is off, the holiday check
                    // box is not touched.
                    if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("TrackHolidayTakeoutEligible"))
                    {
                        chkHolidayTakeoutEligible.Checked = doseInfo.bHolidayTakeoutEligible;
                    }

                    //The time control uses a DateTime object
                    //so we create a date using 1/1/1900 and the time from doseInfo

                    if (doseInfo.oSchedule.DosingTimeStart.HasValue)
                    {
                        // Only the time-of-day parts of the TimeSpan are used. A start of 07:30:00
                        // becomes 1900-01-01 07:30:00. Hours is the 0 to 23 component, so whole
                        // days are dropped: 1.02:00:00 shows as 02:00.
                        DateTime selectedTime = new DateTime(1900, 1, 1, doseInfo.oSchedule.DosingTimeStart.Value.Hours,
                                                              doseInfo.oSchedule.DosingTimeStart.Value.Minutes,
                                                              doseInfo.oSchedule.DosingTimeStart.Value.Seconds);
                        nTimeStart.BindableValue = selectedTime;
                    }
                    else
                        nTimeStart.BindableValue = null;

                    // The end time is built the same way, and a missing end time clears the
                    // control.
                    if (doseInfo.oSchedule.DosingTimeEnd.HasValue)
                    {
                        DateTime selectedTime = new DateTime(1900, 1, 1, doseInfo.oSchedule.DosingTimeEnd.Value.Hours,
                                                              doseInfo.oSchedule.DosingTimeEnd.Value.Minutes,
                                                              doseInfo.oSchedule.DosingTimeEnd.Value.Seconds);
                        nTimeEnd.BindableValue = selectedTime;
                    }
                    else
                    {
                        nTimeEnd.BindableValue = null;
                    }

                    this.bIsLoading = false;
                }

                #endregion
            }
            catch (TortaraException ce)
            {
                // The method name is pushed onto the existing exception's trace and the exception
                // is rethrown. Other exceptions are wrapped so that callers only ever see
                // TortaraException.
                ce.CallStack.Push(CLASS_NAME, sMethodName);
                throw ce;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                // A SqlException is wrapped the same way as the general case below: an empty
                // message, the class name, sMethodName and the original exception.
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
            catch (System.Exception e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
        }

        /// <summary>
        /// Fills the prescription section. With an Rx on file, its values are shown and missing
        /// dates get defaults. Without one, the fields start empty and the start date is today. In
        /// both cases every Rx entry control is enabled except the prescriber number box. The four
        /// key Rx fields are made optional when the clinic does not require a current Rx to dose.
        /// </summary>
        private void loadInitialRxValues()
        {
            string sMethodName = "loadInitialRxValues()";

            try
            {
                this.bIsLoading = true;

                // The value and display members are set before DataSource, so the list binds with
                // the doctor id as value and the name as text. LoadListsAndCombos does the same
                // binding.
                cboRxDoctor.ValueMember = "iDrId";
                cboRxDoctor.DisplayMember = "sDrName";
                cboRxDoctor.DataSource = clinicDrInfoCollection;

                if (prescriptionInfo != null) // If there is an RX on file
                {

                    // Selects the doctor whose iDrId equals the stored iDoctorId in the list bound
                    // just above.
                    cboRxDoctor.SelectedValue = prescriptionInfo.iDoctorId;
                    txtRxNum.Text = prescriptionInfo.sRxNumber;

                    // A null prescriber number is shown as an empty box.
                    if (prescriptionInfo.sRxPrescriberNo != null)
                    {
                        txtRxDrPIN.Text = prescriptionInfo.sRxPrescriberNo;
                    }
                    else
                    {
                        txtRxDrPIN.Text = "";
                    }
                    
                    // A stored start date is parsed. An empty one defaults to today.
                    if (prescriptionInfo.sStartDate.Length > 0)
                    {
                        dteRxStartDt.BindableValue = Convert.ToDateTime(prescriptionInfo.sStartDate.ToString());
                    }
                    else
                    {
                        dteRxStartDt.BindableValue = DateTime.Today;
                    }

                    if (prescriptionInfo.sEndDate.Length > 0)
                    {
                        dteRxEndDt.BindableValue = Convert.ToDateTime(prescriptionInfo.sEndDate.ToString());
                    }
                    else
                    {
                        // With no stored end date, the end is the start plus the RxDefaultNumDays
                        // preference. For example, a start of 1 March with 30 gives 31 March.
                        // dteRxStartDt.Value is read after it was set above, so a stored start
                        // date is used as the base.
                        double iNumDays = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("RxDefaultNumDays");
                        dteRxEndDt.BindableValue = dteRxStartDt.Value.AddDays(iNumDays);
                    }

                    // An empty stored comment leaves txtRxComments as it was.
                    if (prescriptionInfo.sComment.Length > 0)
                    {
                        this.txtRxComments.Text = prescriptionInfo.sComment;
                    }

                    cboRxDoctor.Enabled = true;
                    txtRxDrPIN.Enabled = false; // disable this control
                    btnRxClincDrLaunch.Enabled = true;
                    txtRxNum.Enabled = true;
                    btnRxNumGen.Enabled = true;
                    dteRxStartDt.Enabled = true;
                    dteRxEndDt.Enabled = true;
                    txtRxComments.Enabled = true;
                }

                else // No Rx on file
                {
                    // With no Rx, the dates get the same defaults as above: a start of today and
                    // an end RxDefaultNumDays later.
                    dteRxStartDt.BindableValue = DateTime.Today;

                    double iNumDays = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("RxDefaultNumDays");
                    dteRxEndDt.BindableValue = dteRxStartDt.Value.AddDays(iNumDays);

                    // Index -1 leaves no doctor selected.
                    cboRxDoctor.SelectedIndex = -1;
                    txtRxDrPIN.Text = "";
                    txtRxNum.Text = "";
                    txtRxComments.Text = "";

                    cboRxDoctor.Enabled = true;
                    btnRxClincDrLaunch.Enabled = true;
                    txtRxDrPIN.Enabled = false; // disable this control
                    txtRxNum.Enabled = true;
                    btnRxNumGen.Enabled = true;
                    dteRxStartDt.Enabled = true;
                    dteRxEndDt.Enabled = true;
                    txtRxComments.Enabled = true;
                }

                // When the RequirePatientsToHaveCurrentRXtoDose preference is off, the four Rx
                // fields become optional. When it is on, their Required state is left as it was,
                // because nothing here sets it to true.
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequirePatientsToHaveCurrentRXtoDose"))
                {
                    cboRxDoctor.Required = false;
                    txtRxNum.Required = false;
                    dteRxStartDt.Required = false;
                    dteRxEndDt.Required = false;
                }

                this.bIsLoading = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
            catch (System.Exception e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
        }

        /// <summary>
        /// Disables the intake, dosing-type, dose, schedule-day, medication and prescription
        /// controls and the save button. None of the methods here undo that as a whole. However,
        /// loadInitialRxValues sets the Rx controls' Enabled to true, and loadInitialValues does
        /// the same for dteLatestReturnDate for a returning patient. Calling either one after this
        /// method turns those controls back on.
        /// </summary>
        private void LockControls()
        {
            string sMethodName = "LockControls()";

            try
            {
                dteIntakeDate.Enabled = false;
                txtIntakeDosage.Enabled = false;
                dteTimeInTreatmentDate.Enabled = false;
                cboPhaseType.Enabled = false;
                cboDrugType.Enabled = false;
                cboDosageType.Enabled = false;
                dteSetReturnDate.Enabled = false;
                txtCurrentDosage.Enabled = false;
                chkMultiDoseBottle.Enabled = false;
                chkBlindDose.Enabled = false;
                txtDosingMessage1.Enabled = false;
                txtDosingMessage2.Enabled = false;

                chkReturningPatient.Enabled = false;
                txtNumberOfReturns.Enabled = false;
                dteLatestReturnDate.Enabled = false;
                txtDose1.Enabled = false;
                chkSplitDose.Enabled = false;
                txtMaxDose.Enabled = false;
                cboScheduleType.Enabled = false;
                chkDaysS.Enabled = false;
                chkDaysM.Enabled = false;
                chkDaysT.Enabled = false;
                chkDaysW.Enabled = false;
                chkDaysR.Enabled = false;
                chkDaysF.Enabled = false;
                chkDaysA.Enabled = false;
                btnSave.Enabled = false;
                chkTrackOtherMeds.Enabled = false;
                btnAddMeds.Enabled = false;
                chkHolidayTakeoutEligible.Enabled = false;


                cboRxDoctor.Enabled = false;
                btnRxClincDrLaunch.Enabled = false;
                txtRxDrPIN.Enabled = false;
                txtRxNum.Enabled = false;
                btnRxNumGen.Enabled = false;
                dteRxStartDt.Enabled = false;
                dteRxEndDt.Enabled = false;
                txtRxComments.Enabled = false;

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
            catch (System.Exception e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
        }

        /// <summary>
        /// Binds the schedule, drug, dosage and phase combo boxes from ctCodeTables, and binds the
        /// doctor combo to clinicDrInfoCollection. Each list is left with no selection, so the
        /// loaders decide what is shown. When ctCodeTables is null, nothing is bound, including the
        /// doctor list.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string sMethodName = "LoadListsAndCombos()";

            try
            {
                if (ctCodeTables != null)
                {
                    // Each call is given a fresh CodeTableItemCollection and the code-table type
                    // that names which table's items belong in that combo.
                    CodeTableExtensions.BindComboBox(ctCodeTables, new CodeTableItemCollection(), cboScheduleType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDosingScheduleTypes);
                    // Clearing the selection right after binding keeps the first item from showing
                    // as if it had been chosen.
                    cboScheduleType.SelectedIndex = -1;

                    CodeTableExtensions.BindComboBox(ctCodeTables, new CodeTableItemCollection(), cboDrugType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                    cboDrugType.SelectedIndex = -1;

                    CodeTableExtensions.BindComboBox(ctCodeTables, new CodeTableItemCollection(), cboDosageType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes);
                    cboDosageType.SelectedIndex = -1;

                    CodeTableExtensions.BindComboBox(ctCodeTables, new CodeTableItemCollection(), cboPhaseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPhaseTypes);
                    cboPhaseType.SelectedIndex = -1;

                    // Binds the same way as loadInitialRxValues, which binds the list again
                    // anyway.
                    cboRxDoctor.ValueMember = "iDrId";
                    cboRxDoctor.DisplayMember = "sDrName";
                    cboRxDoctor.DataSource = clinicDrInfoCollection;
                    cboRxDoctor.SelectedIndex = -1;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
            catch (System.Exception e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }

        }
        #endregion

        /// <summary>
        /// Runs SplitDoseChange first, so the dependent fields are enabled or cleared, then marks
        /// the form dirty. A CheckBox raises CheckedChanged for changes made in code too, so
        /// setting chkSplitDose.Checked in loadInitialValues also reaches this handler whenever the
        /// box's state changes.
        /// </summary>
        private void chkSplitDose_CheckedChanged(object sender, EventArgs e)
        {
            string sMethodName = "chkSplitDose_CheckedChanged()";

            try
            {
                this.SplitDoseChange();
                this.setIsDirty();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, ex);
            }
            catch (System.Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Keeps doses 2 to 4 and the two clinic boxes in step with chkSplitDose. Checking the box
        /// only enables them. Unchecking it empties and unchecks them before disabling them, so
        /// disabled boxes keep no split values. For example, doses 40, 20 and 10 become three
        /// empty, disabled boxes.
        /// </summary>
        private void SplitDoseChange()
        {
            string sMethodName = "SplitDoseChange()";

            try
            {
                if (this.chkSplitDose.Checked)
                {
                    this.txtDose2.Enabled = true;
                    this.txtDose3.Enabled = true;
                    this.txtDose4.Enabled = true;
                    this.chkDoseInClinic.Enabled = true;
                    this.chkSplitClinicOnly.Enabled = true;
                }
                else
                {
                    // Each box is cleared before it is disabled.
                    this.txtDose2.Text = "";
                    this.txtDose2.Enabled = false;
                    this.txtDose3.Text = "";
                    this.txtDose3.Enabled = false;
                    this.txtDose4.Text = "";
                    this.txtDose4.Enabled = false;
                    this.chkDoseInClinic.Checked = false;
                    this.chkDoseInClinic.Enabled = false;
                    this.chkSplitClinicOnly.Checked = false;
                    this.chkSplitClinicOnly.Enabled = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
            catch (System.Exception e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
        }

        /// <summary>
        /// Keeps the return count and latest return date in step with chkReturningPatient. Unlike
        /// the returning-patient branch in loadInitialValues, which sets only Enabled, this also
        /// toggles Required, so both fields are mandatory only while the box is checked.
        /// </summary>
        private void ReturningPatientChange()
        {
            string sMethodName = "ReturningPatientChange()";

            try
            {
                if (this.chkReturningPatient.Checked)
                {
                    this.txtNumberOfReturns.Enabled = true;
                    this.dteLatestReturnDate.Enabled = true;
                    this.txtNumberOfReturns.Required = true;
                    this.dteLatestReturnDate.Required = true;
                }
                else
                {
                    // The values are cleared before the fields are disabled and made optional, so
                    // an unchecked box leaves no hidden count or date.
                    this.txtNumberOfReturns.Text = "";
                    this.dteLatestReturnDate.IsNullDate = true;

                    this.txtNumberOfReturns.Enabled = false;
                    this.dteLatestReturnDate.Enabled = false;

                    this.txtNumberOfReturns.Required = false;
                    this.dteLatestReturnDate.Required = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
            catch (System.Exception e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
        }

    }
}

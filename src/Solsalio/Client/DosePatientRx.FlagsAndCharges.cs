/*
 * Builds the temporary system flags shown on the dosing screen and computes dose, take-home and
 * charge figures from singleDoseCollection. InsertSystemFlags runs each check in turn and adds
 * every warning through AddTempFlag into dose.flagCollection; billing-episode warnings go through
 * AddBillingEpisodeFlag into their own collection instead. The SkipDose markers set by
 * UpdateSkipDoses are shared state: GetTakeoutDays, GetWindowDose and GetTotalDoseAmount leave
 * skipped doses out of their results. Every method wraps its failures the same way, so callers
 * only ever see TortaraException.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Data.SqlClient;
using Janus.Windows.Schedule;
using Janus.Windows.GridEX;
using Xceed.SmartUI.Controls.ProgressBar;

using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Shared;
using Microsoft.AspNetCore.SignalR.Client;
using Solsalio.Integration.SystmOne;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client {
	/// <summary>
	/// Summary description for DosePatientRx.
	/// </summary>
	public partial class DosePatientRx:MethCenteredSDIChildDoc, ISolsalioForm 
	{
		#region Private Methods...

		/// <summary>
		/// Set the Skipped Check Boxes and Udate the Total Dose Field.
		/// This method is called when the User Deletes Some Doses.
		/// i.e Taking 2x day, has 20 remaining, and Edits the Take Home Amt to only take home 15
		/// </summary>
		/// <param name="iNumberToRemove"></param>
		private void UpdateSkipDoses(int iNumberToRemove)
		{
			// Operation name recorded in the exception call stack or wrapper below, so a failure
			// can be traced to this method.
			string CURRENT_OPERATION = "UpdateSkipDoses()";

			try
			{
				// Clamps the request so the index arithmetic below stays inside the collection;
				// with 20 doses, a request to remove 25 removes all 20.
				if(iNumberToRemove > singleDoseCollection.Count)
				{
					iNumberToRemove = singleDoseCollection.Count;
				}

				// Every dose is un-skipped first, so repeated calls do not add up: removing 5 and
				// then removing 3 leaves exactly 3 doses skipped, not 8.
				for (int i = singleDoseCollection.Count; i >= 1; i--)
				{
					singleDoseCollection[i - 1].SkipDose = false;
				}

				// The doses removed are the last ones (the take-homes furthest out).
				for (int i = iNumberToRemove; i >= 1 ; i--)
				{
					// Count minus i walks the tail of the collection; with 20 doses and 5 to
					// remove, i runs 5 down to 1 and marks indices 15 through 19.
					singleDoseCollection[singleDoseCollection.Count - i].SkipDose = true;
				}

				// The total label is refreshed only after every skip flag has been set, so it is
				// computed once from the final selection.
				lblTotalMgs.Text = CalculateTotalMgs().ToString();

			}
			catch(TortaraException ex)
			{
				// A TortaraException raised further down gets this method added to its call stack
				// and is passed on. Any other exception is wrapped in a new TortaraException
				// carrying the class and operation names.
				ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
				throw ex;
			}
			catch(SqlException sex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
			}
		}

        /// <summary>
        /// The actual logic to decide whether this is a bulk dose transaction or not
        /// </summary>
        /// <returns></returns>
        private bool PumpBulkDoses()
        {
            string CURRENT_OPERATION = "PumpBulkDoses()";

            try
            {
                // The answer is whatever HasBulkDose reports when the collection is passed itself
                // as the argument; the if/else adds no further condition.
                if(singleDoseCollection.HasBulkDose(singleDoseCollection))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
                throw ex;
            }
            catch(SqlException sex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
            }
        }

		/// <summary>
		/// Adds the screen's warnings in a fixed order, each through AddTempFlag unless noted, and
		/// ends with the Zing, billing-episode, dose-timer, prescription and dosing-window checks.
		/// </summary>
		private void InsertSystemFlags()
		{
			string CURRENT_OPERATION = "InsertSystemFlags()";

            try
            {

				// Notification flags from _systmOneSyncMgmt are added as they come, not rebuilt
				// through AddTempFlag, so they keep their own severity and fields; nothing is
				// added when the field is null.
				if (_systmOneSyncMgmt != null)
				{
					foreach (Flag flag in _systmOneSyncMgmt.NotificationFlags)
					{
						dose.flagCollection.AddTemporaryFlag(flag);
					}
				}

                //check the patient for payment info
                if(dose.paymentInfo.payment_type_id == 0)
                {
                    // A payment type id of zero is taken to mean no payment information is on
                    // file.
                    AddTempFlag("Payment information must be entered before you can dose this patient.", 1);
                }


                //check for birthday
                if(System.Convert.ToDateTime(dose.patientInfo.BirthDate).Month == CommonMethods.GetSystemDate(MainSDIForm.Server).Month)
                {
                    // Month and day are compared separately against the server date, so the birth
                    // year is ignored: a birth date of 14 March in any year matches a server date
                    // of 14 March.
                    if(System.Convert.ToDateTime(dose.patientInfo.BirthDate).Day == CommonMethods.GetSystemDate(MainSDIForm.Server).Day)
                    {
                        if(MainSDIForm.appObject.Preferences.GetBoolPreference("PatientBirthdayFlag"))
                        {
                            AddTempFlag("Happy Birthday!" +
                                " Today is the patient's birthday."
                                , 3);
                        }
                    }
                }

                //Check the patient's balance
                if(dose.paymentInfo.OverrideBalanceLocking)
                {
                    // With OverrideBalanceLocking set, the threshold is dblMaxBalanceOverride and
                    // the patient's own LockBalancesOverMax decides between the locked and the
                    // plain message; the clinic preferences below are not consulted. The test is
                    // strictly greater, so with a threshold of 100 a balance of 100 gives no flag
                    // and 100.01 does.
                    if(dose.paymentInfo.current_balance > dblMaxBalanceOverride)
                    {
                        if(dose.paymentInfo.LockBalancesOverMax)
                        {
                            AddTempFlag("DOSING LOCKED!" +
                                "  Patient's Balance is Overdue."
                                , 1);
                        }
                        else
                        {
                            AddTempFlag("Patient's Balance is Overdue."
                                , 2);
                        }
                    }
                }
                else if(dose.paymentInfo.current_balance > dblMaxBalance)
                {
                    // Without the override, the threshold is dblMaxBalance and LockOverduePatients
                    // takes precedence over DisplayBalanceOverdueFlag; if neither preference is
                    // set, an overdue balance adds no flag.
                    if(MainSDIForm.appObject.Preferences.GetBoolPreference("LockOverduePatients"))
                    {
                        AddTempFlag("DOSING LOCKED!" +
                            "  Patient's Balance is Overdue."
                            , 1);
                    }
                    else if(MainSDIForm.appObject.Preferences.GetBoolPreference("DisplayBalanceOverdueFlag"))
                    {
                        AddTempFlag("Patient's Balance is Overdue."
                            , 2);
                    }
                }


                //check if the patient is dosing at a remote facility
                if(dose.bGuestDosingAway)
                {
                    // Set when the patient has a guest dosing schedule elsewhere; the message asks
                    // staff to correct that schedule if its dates moved.
                    AddTempFlag("This patient is scheduled to guest dose at another facility."
                        + " Please edit/delete guest dosing schedule if dates have changed.", 1);
                }


                //Check if the patient has a dose receipt (if the clinic is using dose receipts).
                if(MainSDIForm.appObject.Preferences.GetBoolPreference("UseDoseReceipts") && !dose.bHasDoseReceipt)
                {
                    // The receipt check only applies when the clinic preference is on; otherwise a
                    // missing receipt is ignored.
                    AddTempFlag("Patient has not received a Dose Receipt for today.", 1);
                }

                if(dose.iConsecutiveDaysAbsent > 0)
                {
                    // The absence count must reach the ConsecutiveAbsentsForFlag preference: with
                    // a preference of 3, two days absent gives no flag and four days gives the
                    // "for 4 consecutive days" message.
                    if(dose.iConsecutiveDaysAbsent >= MainSDIForm.appObject.Preferences.GetIntPreference("ConsecutiveAbsentsForFlag"))
                    {
                        if(MainSDIForm.appObject.Preferences.GetBoolPreference("PatientAbsentFlagDosing"))
                        {
                            switch(dose.iConsecutiveDaysAbsent)
                            {
                                // The one-day wording is only reachable when the preference
                                // threshold is 1 or lower.
                                case 1:
                                    AddTempFlag("Patient was absent from the clinic yesterday.", 2);
                                    break;

                                default:
                                    AddTempFlag("Patient has been absent from the clinic for " + dose.iConsecutiveDaysAbsent.ToString() +
                                        " consecutive days.  You may want to review the dosage amount before dosing this patient.", 2);
                                    break;
                            }
                        }
                    }
                }

                if(bFinancialDetoxFlag)
                {
                    // An order with a positive id gets the lock flag; otherwise the lock is added
                    // when there is no order or its type is not financial detox. An order with an
                    // id of zero or less whose type is financial detox adds nothing.
                    if(dose.titrateOrder != null && dose.titrateOrder.lOrderID > 0)
                        AddTempFlag("DOSING LOCKED!  Patient needs to be on a Financial Detox.", 1);
                    else if(dose.titrateOrder == null || dose.titrateOrder.eOrderTypeID != (int)OrderTypes.enuFinancialDetox)
                        AddTempFlag("DOSING LOCKED! Patient needs to be on a Financial Detox.", 1);
                }


                //Get the liquid bottle warnings

                if(MainSDIForm.appObject.Preferences.GetBoolPreference("UseBulkMgsWarningFlag"))
                {
                    // Only the primary dose type check is gated on iDoseType; the secondary and
                    // third checks below run regardless of it.
                    if(dose.doseInfo.iDoseType > 0)
                    {

                        //check first dose type bottles
                        if(_openBottleCollection[1.ToString() + "-" + dose.doseInfo.iDrugType.ToString() + "-" + dose.doseInfo.iDoseType.ToString() + "-" + MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID.ToString()] != null)
                        {
                            // Open bottles are keyed as "1-drug-dosetype-location"; drug type 2,
                            // dose type 5 and location 7 give "1-2-5-7". The level read from the
                            // progress bar is inclusive, so a bar at the warning level itself
                            // triggers the check.
                            if(pbDoseType1.Value <= MainSDIForm.appObject.Preferences.GetIntPreference("LiquidBottleWarningLevel"))
                            {
                                // The lookup is stored in the primaryInventoryDispense field, so
                                // other code of the form sees the value found here.
                                primaryInventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(dose.doseInfo.iDrugType, dose.doseInfo.iDoseType, dose.doseInfo.iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);


                                // The warning is only raised when one unit of the dispense setting
                                // equals exactly 1 mg; other unit sizes produce no bottle flag.
                                if(primaryInventoryDispense.dblOneUnitMgs == 1)
                                {
                                    // Single() throws unless exactly one dose type has this id;
                                    // that error reaches the general catch and is wrapped in a
                                    // TortaraException.
                                    AddTempFlag("The current bottle for the primary dose type (" + MainSDIForm.doseTypeCollection.Where(d => d.Id == dose.doseInfo.iDoseType).Single().DoseDescription + ") has " +
                                        pbDoseType1.Value.ToString() + " mgs and this value is lower or equal to the warning level (" +
                                        MainSDIForm.appObject.Preferences.GetIntPreference("LiquidBottleWarningLevel").ToString() + " mgs) for this dose type.", 2);
                                }

                            }
                        }
                    }
            

                    //check secondary dose type bottles
                    if(iSecDoseTypeID > 0)
                    {
                        // Same check as the primary dose type, using iSecDoseTypeID and the second
                        // progress bar.
                        if(_openBottleCollection[1.ToString() + "-" + dose.doseInfo.iDrugType.ToString() + "-" + iSecDoseTypeID.ToString() + "-" + MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID.ToString()] != null)
                        {
                            if(pbDoseType2.Value <= MainSDIForm.appObject.Preferences.GetIntPreference("LiquidBottleWarningLevel"))
                            {
                                // Stored in secondaryInventoryDispense for use elsewhere in the
                                // form.
                                secondaryInventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(dose.doseInfo.iDrugType, iSecDoseTypeID, dose.doseInfo.iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);

                                if(secondaryInventoryDispense.dblOneUnitMgs == 1)
                                {
                                    AddTempFlag("The current bottle for the secondary dose type (" + MainSDIForm.doseTypeCollection.Where(d => d.Id == iSecDoseTypeID).Single().DoseDescription + ") has " +
                                    pbDoseType2.Value.ToString() + " mgs and this value is lower or equal to the warning level (" +
                                    MainSDIForm.appObject.Preferences.GetIntPreference("LiquidBottleWarningLevel").ToString() + " mgs) for this dose type.", 2);
                                }
                            }
                        }
                    }

                    //check third dose type bottles
                    if(iThirdDoseTypeID > 0)
                    {
                        // Same check again for the third dose type, using iThirdDoseTypeID and the
                        // third progress bar.
                        if(_openBottleCollection[1.ToString() + "-" + dose.doseInfo.iDrugType.ToString() + "-" + iThirdDoseTypeID.ToString() + "-" + MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID.ToString()] != null)
                        {
                            if(pbDoseType3.Value <= MainSDIForm.appObject.Preferences.GetIntPreference("LiquidBottleWarningLevel"))
                            {
                                // Stored in tertiaryInventoryDispense for use elsewhere in the
                                // form.
                                tertiaryInventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(dose.doseInfo.iDrugType, iThirdDoseTypeID, dose.doseInfo.iPhaseType, MainSDIForm.appObject.SiteList.UserActiveSites.CurrentLocation.ID);
                        
                                if(tertiaryInventoryDispense.dblOneUnitMgs == 1)
                                {
                                    AddTempFlag("The current bottle for the third dose type (" + MainSDIForm.doseTypeCollection.Where(d => d.Id == iThirdDoseTypeID).Single().DoseDescription + ") has " +
                                    pbDoseType3.Value.ToString() + " mgs and this value is lower or equal to the warning level (" +
                                    MainSDIForm.appObject.Preferences.GetIntPreference("LiquidBottleWarningLevel").ToString() + " mgs) for this dose type.", 2);
                                }
                            }
                        }
                    }

                }//end using bulk mgs

                if(MainSDIForm.appObject.Preferences.GetBoolPreference("DosingScreenSigFlag"))
                {
                    // The async call runs on the thread pool and Result blocks until it finishes,
                    // keeping this method synchronous; a failure surfaces as an AggregateException
                    // and is wrapped by the general catch.
                    DataSet dsPatientSigFlagData = Task.Run(async () => await RemoteDataAccessServiceWrapper.GetData("generate_patient_signatures_due_flags_p", false, MainSDIForm.appObject.currentClientID)).Result;
                    foreach(DataRow row in dsPatientSigFlagData.Tables[0].Rows)
                    {
                        // Each row of the first table becomes one flag; the direct casts throw if
                        // notes or severity_id are null or of another type.
                        AddTempFlag((string)row["notes"], (int)row["severity_id"]);
                    }
                }

                SetZingMaxDoseAmountFlagState();

                //Add the billing episode flags.
                if(billingEpisodeFlagCollection.Count == 0 && MainSDIForm.appObject.currentClientID != 0)
                {
                    // Billing-episode flags are generated only when none are held yet and a client
                    // is selected, so later calls do not regenerate them.
                    CheckBillingEpisodeFlags();
                }

                //Check the dose timer (if activated) to see if the patient has waited long enough to dose again.
                checkDoseTimer();

                // Adds its own flag through AddTempFlag when the prescription rules apply.
                checkForCurrentRX();

				// Runs last; it makes its own service call for the dose schedule.
				CheckOusideDosingTimesFlag();

			}
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
                throw ex;
            }
            catch(SqlException sex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
            }

		}

		/// <summary>
		/// Returns true with a message naming the first dose in collection order that exceeds
		/// MaxZingDose, so with a limit of 100 and doses of 80, 120 and 150 the message cites 120.
		/// Only doses whose primary dose type and drug type match the Zing settings count, and
		/// SkipDose is not checked.
		/// </summary>
		private bool ZingMaxDoseAmountFlagNeeded(out string flagNote)
		{
			if (ZingDosing)
			{
				int maxZingPreference = MainSDIForm.appObject.Preferences.GetIntPreference("MaxZingDose");
				List<SingleDose> singleDoseInfo = new List<SingleDose>();
				// In "Batch Takeouts" mode only doses accepted by isZingTakeout are considered;
				// every other mode checks the whole collection.
				if (Solsalio.Common.Forms.AppSettings.ZingMode == "Batch Takeouts")
				{
					singleDoseInfo = singleDoseCollection.Where(sd => isZingTakeout(sd)).Where(singleDose => singleDose.DoseAmount > maxZingPreference).Where(sd => sd.PrimaryDoseTypeId == Solsalio.Common.Forms.AppSettings.ZingDoseTypeID && sd.DrugTypeId == Solsalio.Common.Forms.AppSettings.ZingDrugTypeID).ToList();
				}
				else {
					singleDoseInfo = singleDoseCollection.Where(singleDose => singleDose.DoseAmount > maxZingPreference).Where(sd => sd.PrimaryDoseTypeId == Solsalio.Common.Forms.AppSettings.ZingDoseTypeID && sd.DrugTypeId == Solsalio.Common.Forms.AppSettings.ZingDrugTypeID).ToList();
				}

				// ToList never yields null, so the count alone decides whether a flag is needed.
				if (null != singleDoseInfo && singleDoseInfo.Count > 0) {
					SingleDose firstDoseInfo = singleDoseInfo.FirstOrDefault();
					flagNote = $"This patient is on a dose amount of {firstDoseInfo.DoseAmount}mgs which is greater than what the Zing device can support ({maxZingPreference}mgs). You cannot dose this patient using the Zing device.";
					return true;
				}
			}

			// The out parameter must be set on every path; callers get an empty note when no flag
			// is needed.
			flagNote = "";
			return false;
		}

        private void CheckOusideDosingTimesFlag()
        {
            string CURRENT_OPERATION = "CheckOusideDosingTimesFlag";
            try
            {
				// The weekend test below uses the local machine clock, not the server date used
				// elsewhere in this file.
				if (MainSDIForm.appObject.Preferences.GetBoolPreference("ShowOutsideTimeFlagDosing"))
				{
					bool shouldIgnoreTimeOnWeekends = MainSDIForm.appObject.Preferences.GetBoolPreference("IgnoteOutsideTimesDosingFlagOnWeekends");
					bool isWeekend = DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday;
					// Times are evaluated unless both conditions hold: the ignore-on-weekends
					// preference is set and today is Saturday or Sunday.
					bool evaluateOutsideTimes = !shouldIgnoreTimeOnWeekends || !isWeekend;
					if (evaluateOutsideTimes)
					{
						DoseSchedule doseSchedule = Task.Run(() => DoseScheduleServiceWrapper.GetDoseSchedule(MainSDIForm.Server, MainSDIForm.CurrentPatientID)).Result;
						// An end time of midnight is treated as no window set, so no flag is
						// raised.
						if (doseSchedule.DosingTimeEnd != TimeSpan.Parse("00:00:00"))
						{
							// With a window of 08:00 to 11:00, an arrival at 11:30 or at 07:45 is
							// flagged; the bounds themselves count as inside.
							if (DateTime.Now.TimeOfDay > doseSchedule.DosingTimeEnd || DateTime.Now.TimeOfDay < doseSchedule.DosingTimeStart)
							{
								// Times are shown in 12-hour form with AM/PM, for example 08:00
								// AM.
								AddTempFlag("Attention: This patient has arrived outside of their scheduled dosing window of " + DateTime.Today.Add(doseSchedule.DosingTimeStart.Value).ToString("hh:mm tt") + " to " + DateTime.Today.Add(doseSchedule.DosingTimeEnd.Value).ToString("hh:mm tt") + ".", 2);
							}
						}
					}
				}
            }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
                throw ex;
            }
            catch(SqlException sex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
            }
        }

        private void checkForCurrentRX()
        {
            string CURRENT_OPERATION = "checkForCurrentRX";

            try
            {
                // Either preference is enough to require a prescription; with both off, no check
                // is made.
                if (MainSDIForm.appObject.Preferences.GetBoolPreference("RequirePatientsToHaveCurrentRXtoDose") ||
                    MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing")) {

                    // A null or empty RX number counts as having no current prescription.
                    if (dose.CurrentRXNumber == null || dose.CurrentRXNumber == ""){
                        AddTempFlag("This patient has no current prescription, a patient must have a prescription to dose.", 1);
                    }

                }
            }
            catch (TortaraException ex) {
                ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
                throw ex;
            }
            catch (SqlException sex) {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_OPERATION, sex);
            }
            catch (Exception ex) {
                throw new TortaraException(string.Empty, CLASS_NAME, CURRENT_OPERATION, ex);
            }
        }

        private void checkDoseTimer(){

            string CURRENT_OPERATION = "checkDoseTimer";

            try {
                // A value of zero or less turns the dose timer off.
                int iDoseTimer = MainSDIForm.appObject.Preferences.GetIntPreference("MinutesBetweenDoses");

                if (iDoseTimer > 0)
                {

                    // Without a recorded last dose date, there is nothing to measure and no flag.
                    if (dose.lastDose.dteDoseDate != null && dose.lastDose.dteDoseDate != "")
                    {

                        DateTime lastDoseDate = Convert.ToDateTime(dose.lastDose.dteDoseDate);
                    
                        // Elapsed time uses the local clock, while the earliest next dose time
                        // below is based on the server date.
                        TimeSpan timeSpan = DateTime.Now - lastDoseDate;
                    
                        if (timeSpan.TotalMinutes < iDoseTimer)
                        {

                            double dCurrentMinutes = timeSpan.TotalMinutes;
                            // For a 240-minute timer with the last dose at 09:00 and now 11:30,
                            // elapsed is 150, remaining is 90, and the message gives the server
                            // time plus 90 minutes.
                            double dRemainingMinutes = iDoseTimer - dCurrentMinutes;
                            DateTime dteNewDoseTime = CommonMethods.GetSystemDate(MainSDIForm.Server).AddMinutes(dRemainingMinutes);

                            string sMsg = "This patient must wait ";

                            // Minutes are floored for display, so 149.7 elapsed minutes shows as
                            // 149.
                            sMsg = sMsg + System.Convert.ToString(Math.Floor((double)iDoseTimer)) + " minutes between doses. It has only been " + System.Convert.ToString(Math.Floor(dCurrentMinutes)) + " minutes. They will need to wait until " + dteNewDoseTime.ToShortTimeString() + " (" + System.Convert.ToString(Math.Floor(dRemainingMinutes)) + " more minutes) to dose again)";

                            AddTempFlag(sMsg, 1);
                        }
                    }
                }
            }
            catch(TortaraException ex) {
                ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
                throw ex;
            }
            catch(SqlException sex) {
                throw new TortaraException(String.Empty, CLASS_NAME, CURRENT_OPERATION, sex);
            }
            catch(Exception ex) {
                throw new TortaraException(String.Empty, CLASS_NAME, CURRENT_OPERATION, ex);
            }
        }

        private void AddTempFlag(string sMsg, int iFlagSeverity)
        {
            string CURRENT_OPERATION = "AddTempFlag()";

            try
            {
                // Builds a removable flag for the current patient dated CurrentDate, with the
                // message as both text and note and "SYSTEM FLAG" as author; the id and patient
                // flag id of 0 mark it as not stored.
                Flag tempFlag = new Flag(0, MainSDIForm.CurrentPatientID,
                    iFlagSeverity,
                    sMsg,
                    0,  //flag category => no category assigned
                    MainSDIForm.CurrentDate, MainSDIForm.CurrentDate,
                    MainSDIForm.CurrentDate,
                    MainSDIForm.CurrentDate,
                    0, //patient flag id
                    3,//display persistent class
                    "ALL", //display location list (for future)
                    sMsg, //note
                    false, //charge_billing
                    true, //allow_remove
                    "SYSTEM FLAG", //created_by
                    "SYSTEM FLAG", //changed_by
                    0); //days to change

                // Added as temporary, unlike the billing-episode flags, which go to their own
                // collection.
                dose.flagCollection.AddTemporaryFlag(tempFlag);
                }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
                throw ex;
            }
            catch(SqlException sex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
            }

        }

        private void AddBillingEpisodeFlag(string sMsg, int iFlagSeverity)
        {
            string CURRENT_OPERATION = "AddBillingEpisodeFlag()";

            try
            {
                // Built exactly like AddTempFlag's flag; only the destination collection differs.
                Flag tempFlag = new Flag(0, MainSDIForm.CurrentPatientID,
                    iFlagSeverity,
                    sMsg,
                    0,  //flag category => no category assigned
                    MainSDIForm.CurrentDate, MainSDIForm.CurrentDate,
                    MainSDIForm.CurrentDate,
                    MainSDIForm.CurrentDate,
                    0, //patient flag id
                    3,//display persistent class
                    "ALL", //display location list (for future)
                    sMsg, //note
                    false, //charge_billing
                    true, //allow_remove
                    "SYSTEM FLAG", //created_by
                    "SYSTEM FLAG", //changed_by
                    0); //days to change

                // Keeping these flags separate lets InsertSystemFlags tell from the count whether
                // billing-episode flags were already generated.
                billingEpisodeFlagCollection.AddTemporaryFlag(tempFlag);
            }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
                throw ex;
            }
            catch(SqlException sex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
            }

        }
        
        /// <summary>
        /// Returns the number of days that the patient is taking out
        /// </summary>
        /// <returns>Returns the total number of takeout days</returns>
        private Int64 GetTakeoutDays()
        {
            string CURRENT_OPERATION = "GetTakeoutDays()";

            try
            {
                Int64 iDays = 0;

                // Counts one take-home day per non-skipped dose numbered 1 dated after or before
                // today; dosing twice a day with three take-home days gives 3, as only the first
                // dose of each day is counted.
                foreach(SingleDose singleDose in singleDoseCollection)
                {
                    if(!singleDose.SkipDose)
                    {
                        // Dates are compared as short date strings, so the time of day on
                        // TakeOnDate is ignored.
                        if(Convert.ToDateTime(singleDose.TakeOnDate).ToShortDateString() != MainSDIForm.CurrentDate.ToShortDateString()  && singleDose.DoseNumber == 1)
                        {
                            iDays ++;
                        }
                    }
                }

                return iDays;
            }
            catch(TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
                throw ex;
            }
            catch(SqlException sex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
            }
            catch(Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
            }

        }

		private void AddCharges(ref string sPatientChargeAmounts, ref string sInsuranceChargeAmounts, bool bUndoCharge)
		{
			string CURRENT_OPERATION = "AddCharges()";

			try
			{
				int iDosingDaysCount = 0;

                // The number of days billed comes from the collection's own count of dosing days.
                iDosingDaysCount = singleDoseCollection.GetDosingDaysCount(singleDoseCollection);

				//Calculate the patient's portion of the charges
				double dPatientChargeAmount = 0;

				// Charge option 1 bills per day; any other option leaves the patient amount at 0.
				if(dose.paymentInfo.charge_option_id == 1) //charge per day
				{
					dPatientChargeAmount = dose.paymentInfo.charge_per_day * iDosingDaysCount;
				}

				//Calculate the insurance's portion of the charges
				double dInsuranceChargeAmount = 0;

				if(dose.paymentInfo.insurance_charge_option_id == 1) //charge per day
				{
					// Same rule for the insurer: 12.50 per day over 4 dosing days gives 50.
					dInsuranceChargeAmount = dose.paymentInfo.insurance_charge_per_day * iDosingDaysCount;
				}

				//Adjust for an "Undo Charge"
				if(bUndoCharge)
				{
					// An undo reverses the sign, so the 50 above is returned as -50.
					dPatientChargeAmount = dPatientChargeAmount * -1;
					dInsuranceChargeAmount = dInsuranceChargeAmount * -1;
				}
			
				//Change the out parameters to string
				sPatientChargeAmounts     = dPatientChargeAmount.ToString();
				// Both ref strings are overwritten on success and formatted with the current
				// culture.
				sInsuranceChargeAmounts = dInsuranceChargeAmount.ToString();
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
				throw ex;
			}
			catch(SqlException sex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
			}
		}
		/// <summary>
		/// Generates the billing charges of a saved dosing transaction; the charges hang on the
		/// transaction header, so this runs only after the dose is saved.
		/// </summary>
		private void CreateCharges(long lTransactionHrdId)
		{
			string CURRENT_OPERATION = "CreateCharges()";

			try
			{
				// Wait blocks until the service finishes; the header id is narrowed to int, and an
				// overflow or a failure inside the task (seen as an AggregateException) reaches
				// the general catch.
				Task.Run(() => BillingChargesWrapper.GenChargesForDosing(MainSDIForm.Server, MainSDIForm.CurrentPatientID, Convert.ToInt32(lTransactionHrdId), MainSDIForm.appObject.UserID)).Wait();
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
				throw ex;
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
			}
		}
		private double GetWindowDose()
		{
			string CURRENT_OPERATION = "GetWindowDose()";

			try
			{
				double dWindowDose = 0;

				foreach(SingleDose singleDose in singleDoseCollection)
				{
					if(!singleDose.SkipDose)
					{
						// Only non-skipped doses dated today with DoseNumber 1 count; for today's
						// doses of 60 (number 1) and 40 (number 2) the result is 60.
						if(Convert.ToDateTime(singleDose.TakeOnDate).ToShortDateString() == MainSDIForm.CurrentDate.ToShortDateString() && singleDose.DoseNumber == 1)
						{
							dWindowDose = dWindowDose + singleDose.DoseAmount;
						}
					}
				}

				// Returns 0 when no dose qualifies or the collection is empty.
				return dWindowDose;
					
			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
				throw ex;
			}
			catch(SqlException sex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
			}

		}
		private double GetTotalDoseAmount()
		{
			string CURRENT_OPERATION = "GetTotalDoseAmount()";

			try
			{
				double dTotalDoseAmount = 0;

				foreach(SingleDose singleDose in singleDoseCollection)
				{
					if(!singleDose.SkipDose)
					{
						// Sums every non-skipped dose on any date; 20 doses of 50 with 5 skipped
						// gives 750.
						dTotalDoseAmount = dTotalDoseAmount + singleDose.DoseAmount;
					}
				}
			
				return dTotalDoseAmount;

			}
			catch(TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, CURRENT_OPERATION);
				throw ex;
			}
			catch(SqlException sex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,sex);
			}
			catch(Exception ex)
			{
				throw new TortaraException(String.Empty, CLASS_NAME,CURRENT_OPERATION,ex);
			}
		}
        #endregion
	}
}

/*
 * Pulls a patient's current prescriptions from SystmOne and turns them into Solsalio pharmacy
 * prescriptions, and cancels local prescriptions that SystmOne no longer lists. SystmOneSync is
 * the entry point: DoSyncWork fetches the patient, checks the SystmOne record state and downloads
 * medication. MapSystmOneMedsToSolsalio then filters and validates that medication, makes sure
 * each drug code maps to a dispensing rule, builds prescriptions with daily dose-change rows,
 * checks for overlapping date ranges and saves. The shared working set is _AllPatientRxs: it is
 * loaded and completed in the constructor, then trimmed, extended and overwritten as the sync
 * runs. Problems go to message boxes or to Flag objects in NotificationFlags, depending on
 * UseFlagSystemForNotifications.
 */
namespace Solsalio.Integration.SystmOne
{
    using Classes.Core;
    using Enumerators;
    using Solsalio.Common;
    using Solsalio.Common.Classes.Core;
    using Solsalio.Common.Classes.EventArgs;
    using Tortara.Framework.Common.StringStuff;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Forms;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Integration.SystmOne;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Prescriptions.UK;
    using Tortara.Framework.WebAPI.Core.Shared.Preferences;
    using Tortara.Framework.WebAPI.Inventory.Shared;
    using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
    using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;
    using Tortara.Framework.WebAPI.Pharmacy.Shared.ThirdPartyDrugMapping;
    using Tortara.Framework.WebAPI.Shared;
    using Tortara.Framework.WebAPI.Shared.PatientProfile;
    using Tortara.Framework.WPF;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using FlagSeverity = Solsalio.Common.MethEnumerators.FlagSeverity;

    public class SystmOneSyncMgmt
    {
        #region Constants and Fields

        /// <summary>
        /// Class name written into TortaraException call stacks by the catch blocks throughout the
        /// class.
        /// </summary>
        private const string CLASS_NAME = "SystmOneSyncMgmt";

        /// <summary>
        /// Preferences taken from AppObject at construction; supplies the UseSystmOne switch and
        /// the default phase given to imported schedules.
        /// </summary>
        private readonly Preferences MainPreferences;

        /// <summary>
        /// Owning form; it is the parent of the mapping popup and supplies the server used when a
        /// new mapping is saved.
        /// </summary>
        private readonly SdiForm SDIParent;

        /// <summary>
        /// Application object that supplies the server, machine name, user ID and preferences
        /// passed to the SystmOne and prescription service calls.
        /// </summary>
        private readonly Solsalio.Common.App AppObject;

        /// <summary>
        /// Loaded once at construction and not reloaded. Prescriptions find their rule here by the
        /// mapping's InventoryDispensingRuleID using Single, which throws when no rule has that ID
        /// or when more than one does.
        /// </summary>
        private readonly List<InventoryDispenseListView> DispensingRules; //List of defined dispensing rules

        /// <summary>
        /// Working set of the patient's prescriptions that end today or later. During a sync,
        /// cancelled entries are removed, newly built ones are appended with temporary negative
        /// IDs, and SaveData copies saved values into matching entries, so its contents change as a
        /// run proceeds.
        /// </summary>
        private List<PharmacyPrescription> _AllPatientRxs;

        /// <summary>
        /// Patient the sync is for; it is stamped on new prescriptions and on notification flags.
        /// </summary>
        private int _CurrentPatientID;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Initialize object
        /// </summary>
        public SystmOneSyncMgmt(SdiForm sdiForm, Solsalio.Common.App appObj, List<PharmacyPrescription> allRxForPatient, int patient_id,bool useFlagSystemForNotifications)
        {
            UseFlagSystemForNotifications = useFlagSystemForNotifications;
            SDIParent = sdiForm;
            AppObject = appObj;
            MainPreferences = AppObject.Preferences;
            // Rules are read only here, so a rule that appears after this object is built is not
            // found by the lookups during mapping.
            DispensingRules = Solsalio.Common.Common.GetDispensingRulesForListView();
            
           
            // Comparing .Date drops the time of day, so a prescription ending at any time today is
            // kept. Example: an End_date of today at 00:00 is kept, while yesterday at 23:59 is
            // dropped.
            _AllPatientRxs = allRxForPatient.Where(rx => rx.End_date.Date >= DateTime.Now.Date).ToList();
            // Runs after the filter, so only kept prescriptions are completed from the service.
            // SaveData later reads their drug-type and dose-change details when they are cancelled
            // or updated, and would fail if those were still null.
            this.FillRxDetails();
            _CurrentPatientID = patient_id;
        }

        #endregion

        #region Notification And Error Reporting
        /// <summary>
        /// Completes any prescription in the working set whose schedule-phase, drug-type or
        /// dose-change details are null, or whose dose-change list is empty. It fetches the full
        /// prescription by Id and copies only those three details across. Any service failure is
        /// wrapped, so construction of the class fails with it.
        /// </summary>
        private void FillRxDetails()
        {
            string METHOD_NAME = "";
            try
            {
                foreach (PharmacyPrescription currentPrescription in _AllPatientRxs)
                {
                   
                    //this has to be done as earlier versions used active records to populate sub elements such as schedule phase, dose, etc.. we now return the complete object so we need to re-populate it if we detect it as null (this should not be the case)
                    if (currentPrescription.PrescriptionSchedulePhaseChangeDtl == null || currentPrescription.PrescriptionDrugTypeChangeDtl == null || currentPrescription.PrescriptionDoseChangeDtl == null || currentPrescription.PrescriptionDoseChangeDtl.Count == 0)
                    {
                        // Task.Run(...).Result runs the service call on the thread pool and blocks
                        // the caller until it finishes. A failure comes back as an
                        // AggregateException and is wrapped by the general catch below. The same
                        // blocking pattern is used for each service call in this class.
                        PharmacyPrescription populatedRX = Task.Run(() => {

                          return PharmacyPrescriptionServiceWrapper.GetPharmacyPrescription(currentPrescription.Id);

                        }).Result;

                        // Dates, amounts and other properties of the held object stay as they were
                        // loaded; only the detail objects are replaced.
                        currentPrescription.PrescriptionDoseChangeDtl = populatedRX.PrescriptionDoseChangeDtl; ;
                        currentPrescription.PrescriptionDrugTypeChangeDtl = populatedRX.PrescriptionDrugTypeChangeDtl;
                        currentPrescription.PrescriptionSchedulePhaseChangeDtl=populatedRX.PrescriptionSchedulePhaseChangeDtl;

                    }
                }
            }
            catch (TortaraException tortaraException)
            {
                // An existing TortaraException gets this class and method pushed onto its call
                // stack and is rethrown. SQL and other exceptions are wrapped in a new
                // TortaraException that names the class and method. Most methods below repeat this
                // pattern.
                tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
                
                throw tortaraException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Builds a new prescription for one SystmOne item under the given dispensing rule. It
        /// returns null when ValidateRxToUse rejects the item, which has already raised its own
        /// notification. There are three shapes: a bracketed split-dose string, a variable dose
        /// given as individual administrations, and a single standard daily dose. In each shape the
        /// start date is today or later, and the end date comes from SystmOne or is set to now.
        /// </summary>
        private PharmacyPrescription CheckAndBuildCurrentRX(ThirdPartyDrugMapping map, SystmOneMedicationItem systmOneMedicationItem, InventoryDispenseListView dispensingRule)
        {
            string METHOD_NAME = "CheckAndBuildCurrentRX";
            try
            {
                PharmacyPrescription resultRX = new PharmacyPrescription();


                if (this.ValidateRxToUse(systmOneMedicationItem))
                {
                    resultRX.Patient_id = _CurrentPatientID;
                    resultRX.Prescription_type_id = 1;

                    // Factor applied when SystmOne gives the dose in ml, because amounts are
                    // stored in mg. Example: 5 ml with an MgPerMl of 10 becomes 50.
                    int mgPerMl = AppSettings.MgPerMl;

                    decimal doseAmt = 0;
                    decimal doseAmt2 = 0;

                    //NAME FORMAT -> DoseAmt="[{MaxDailyDose} {MaxDailyDoseUnits}] [{AdministrationTime1}-{DoseAmt1} AdministrationTime2}-{DoseSplit1Amt2}] "
                    if (systmOneMedicationItem.DoseAmt.StartsWith("["))
                    {
                        //this is a split dose
                        List<double> doses = GetDoseAmountsFromSplitArray(SplitDoseString(systmOneMedicationItem.DoseAmt));

                        // Zero amounts are dropped when the string is parsed, so a missing
                        // second amount is taken as 0.
                        doseAmt = Convert.ToDecimal(doses[0]);
                        // Example: "[08:00-60][20:00-40]" parses to 60 and 40, so doseAmt is 60,
                        // doseAmt2 is 40 and Split_dose is set. "[08:00-60][20:00-0]" parses to
                        // just 60, so doseAmt2 is 0. When every amount is zero the list is empty,
                        // doses[0] throws, and the error is wrapped.
                        doseAmt2 = doses.Count > 1 ? Convert.ToDecimal(doses[1]) : 0;
                        if (doseAmt2 > 0)
                        {
                            // Split_dose is only ever set to true here; a single non-zero amount
                            // leaves it at whatever the new object started with.
                            resultRX.Split_dose = true;
                        }

                        //Set start date to today if the SystmOne start date is anterior to today, 
                        resultRX.Start_date =
                            systmOneMedicationItem.StartDate.Value.Date < DateTime.Now.Date
                                ? DateTime.Now.Date
                                : systmOneMedicationItem.StartDate.Value.Date;
                        // Entry and modified stamps carry the current time, whereas Start_date is
                        // a midnight date.
                        resultRX.Entry_date = DateTime.Now;
                        resultRX.Last_modified = DateTime.Now;

                        //Set the end date to today if the SystmOne end date is MaxDate (i.e. no end date has been provided).
                        resultRX.End_date = ((!systmOneMedicationItem.EndDate.HasValue || DateTime.MaxValue.ToShortDateString() ==
                                            systmOneMedicationItem.EndDate.Value.ToShortDateString()) ? DateTime.Now : systmOneMedicationItem.EndDate.Value); 


                        // The type IDs must be set before FillDrugChangeDtl runs, because that
                        // method copies them into the drug-type change detail, which SaveData
                        // reads back.
                        resultRX.Dose_type_desc = dispensingRule.DoseTypeDesc;
                        resultRX.Drug_type_desc = dispensingRule.DrugTypeDesc;
                        resultRX.DrugTypeID = dispensingRule.DrugType;
                        resultRX.DoseTypeID = dispensingRule.DoseType;

                        // GenerateDoseChanges copies these two amounts into every daily row, so
                        // they must be set before it runs.
                        resultRX.Current_primary_dose_amount = doseAmt;
                        resultRX.Current_secondary_dose_amount = doseAmt2;

                        // The SystmOne RXIdentifier becomes the prescription number. SaveData,
                        // TerminateNonLinkedRXs and the linking step in MapSystmOneMedsToSolsalio
                        // match the two systems on this number.
                        resultRX.Pharmacy_prescription_number = systmOneMedicationItem.RXIdentifier;
                        resultRX.Rx_doctor_id = systmOneMedicationItem.DoneBySolsalioID;

                        // Both helpers replace whatever schedule and drug-type details the new
                        // object had, and neither reads the dose rows.
                        FillSchedPhaseChangeDtl(dispensingRule, resultRX);
                        FillDrugChangeDtl(resultRX);

                        this.GenerateDoseChanges(resultRX);

                    }
                    else //This is a standard prescription not a split dose
                    {
                        //Set start date to today if the SystmOne start date is anterior to today.
                        resultRX.Start_date = systmOneMedicationItem.StartDate.Value.Date < DateTime.Now.Date ? DateTime.Now.Date : systmOneMedicationItem.StartDate.Value.Date; 
                        resultRX.Entry_date = DateTime.Now;
                        resultRX.Last_modified = DateTime.Now;

                        //Set the end date to today if the SystmOne end date is MaxDate (i.e. no end date has been provided).
                        resultRX.End_date = ((!systmOneMedicationItem.EndDate.HasValue || DateTime.MaxValue.ToShortDateString() == systmOneMedicationItem.EndDate.Value.ToShortDateString()) ? DateTime.Now : systmOneMedicationItem.EndDate.Value);
                        resultRX.Dose_type_desc = dispensingRule.DoseTypeDesc;
                        resultRX.Drug_type_desc = dispensingRule.DrugTypeDesc;
                        resultRX.DrugTypeID = dispensingRule.DrugType;
                        resultRX.DoseTypeID = dispensingRule.DoseType;


                        resultRX.Pharmacy_prescription_number = systmOneMedicationItem.RXIdentifier;
                        resultRX.Rx_doctor_id = systmOneMedicationItem.DoneBySolsalioID;
                        
                        //IF DOSE IS VARIABLE
                        if (systmOneMedicationItem.IndividualAdministrations != null &&
                            systmOneMedicationItem.IndividualAdministrations.Count > 0)
                        {
                            //VARIABLE DOSE
                            FillDoseChangeDTLForVariableDoseScript(systmOneMedicationItem, resultRX, mgPerMl);
                        }
                        else
                        {
                            // Standard dose: the text before the first space is the amount, so "60
                            // mg" gives 60. A string without a space is converted whole.
                            // Convert.ToDecimal parses with the current culture's number format.
                            decimal doseAmtDecimal = Convert.ToDecimal(this.GetDoseAmountSplitFirstSection(systmOneMedicationItem.DoseAmt));
                            // The unit test is exact, but ValidateRxToUse lets only "mg" or "ml"
                            // through, so no other spelling reaches this point.
                            if (systmOneMedicationItem.DoseUnits == "ml")
                            {
                                doseAmtDecimal = doseAmtDecimal * mgPerMl; //dosage in ml becomes dosage in mg
                            }
                            resultRX.Current_primary_dose_amount = doseAmtDecimal;
                            // A single amount is spread over each day from start to end.
                            // Number_of_dose_changes then records how many rows resulted. Example:
                            // a start on the 1st and an end on the 3rd, both at midnight, give 3.
                            this.GenerateDoseChanges(resultRX);
                            resultRX.Number_of_dose_changes = resultRX.PrescriptionDoseChangeDtl.Count;
                        }
                           
                        // In this branch the schedule and drug-type details are filled after the
                        // dose rows; the split branch fills them before. The order does not matter
                        // because neither helper touches the rows.
                        FillSchedPhaseChangeDtl(dispensingRule, resultRX);
                        FillDrugChangeDtl(resultRX);
                    }

                    return resultRX;
                }
                else
                    return null;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }
        
        /// <summary>
        /// Replaces the dose-change rows with one row per day of IndividualAdministrations dated
        /// today or later. Each row holds up to four amounts in administration-time order. Amounts
        /// in ml are converted to mg in place on the SystmOne items. For today's row, its first one
        /// or two amounts also become the prescription's current primary and secondary amounts. A
        /// day with more than four administrations raises an exception.
        /// </summary>
        private static void FillDoseChangeDTLForVariableDoseScript(
            SystmOneMedicationItem systmOneMedicationItem, PharmacyPrescription resultRX, int mgPerMl)
        {
            string METHOD_NAME = "FillDoseChangeDTLForVariableDoseScript";

            try
            {
                // Starting from a new collection drops any rows from an earlier build.
                resultRX.PrescriptionDoseChangeDtl = new OrderDoseChangeDtlCollection();

                //This is built as collection of collections as there may be more than one dose per day IE: Day 2 could be .5 in the morning and 1 in the evening
                List<List<IndividualAdministration>> sortedDayGroupsWithTimes =
                    SplitIndividualAdministrationListByDay(systmOneMedicationItem);

                //create one dose per-day
                foreach (List<IndividualAdministration> perDayGroup in sortedDayGroupsWithTimes)
                {
                    // c is the 1-based position of the administration within its day, and it
                    // selects which of the four dose slots receives the amount.
                    int c = 1;
                    var dayToAdd = new OrderDoseChangeDtl();

                    foreach (IndividualAdministration day in perDayGroup)
                    {
                        if (systmOneMedicationItem.DoseUnits == "ml")
                        {
                            // The converted value is written back to the item, so the check for
                            // today below reads mg. Example: "2.5" ml with an MgPerMl of 10
                            // becomes "25".
                            day.Amount = (Convert.ToDouble(day.Amount)*mgPerMl).ToString(); //dosage in ml becomes dosage in mg before we add to the collection
                        }
                        switch (c)
                        {
                            case 1:
                                //primary dose
                                dayToAdd.dblDose1Amount = Convert.ToDouble(day.Amount);
                                dayToAdd.dblEntryDose1Amount = Convert.ToDouble(day.Amount);
                                dayToAdd.dblProcessDose1Amount = Convert.ToDouble(day.Amount);
                                // Split_dose is assigned for each administration, so after the
                                // loops it reflects only the last day processed. A final day with
                                // one administration leaves it false even when earlier days had
                                // two.
                                resultRX.Split_dose = false;
                                break;
                            case 2:
                                //split dose - second amount in the list
                                dayToAdd.dblDose2Amount = Convert.ToDouble(day.Amount);
                                dayToAdd.dblEntryDose2Amount = Convert.ToDouble(day.Amount);
                                dayToAdd.dblProcessDose2Amount = Convert.ToDouble(day.Amount);
                                resultRX.Split_dose = true;
                                break;
                            case 3:
                                //split dose - third amount in the list
                                dayToAdd.dblDose3Amount = Convert.ToDouble(day.Amount);
                                dayToAdd.dblEntryDose3Amount = Convert.ToDouble(day.Amount);
                                dayToAdd.dblProcessDose3Amount = Convert.ToDouble(day.Amount);
                                resultRX.Split_dose = true;
                                break;
                            case 4:
                                //split dose - fourth amount in the list
                                dayToAdd.dblDose4Amount = Convert.ToDouble(day.Amount);
                                dayToAdd.dblEntryDose4Amount = Convert.ToDouble(day.Amount);
                                dayToAdd.dblProcessDose4Amount = Convert.ToDouble(day.Amount);
                                resultRX.Split_dose = true;
                                break;
                            default:
                                // ValidateRxToUse already rejects variable dose days with more
                                // than two entries, so this limit is reached only by items of
                                // another type that carry administrations.
                                throw new Exception("The prescription imported from SystmOne has more than 4 splits. Solsalio can only support up to 4");
                        }
                        c++;
                    }

                    // The dates are compared as short-date strings, so an administration at any
                    // time today matches.
                    if (perDayGroup[0].CalculatedDate.ToShortDateString() == DateTime.Now.ToShortDateString())
                    {
                        //set the defaults for the entered rx based on today
                        resultRX.Current_primary_dose_amount = Convert.ToDecimal(perDayGroup[0].Amount);
                        if (perDayGroup.Count > 1)
                        {
                            // A second amount is taken only when the day has more than one
                            // administration; otherwise the secondary amount keeps its earlier
                            // value.
                            resultRX.Current_secondary_dose_amount = Convert.ToDecimal(perDayGroup[1].Amount);
                        }
                    }

                    // These status and ID values are the same ones GenerateDoseChanges writes into
                    // its generated rows.
                    dayToAdd.eOrderStatusID = 9;
                    dayToAdd.lOrderDetailID = 0;
                    dayToAdd.lOrderHdrID = 0;
                    dayToAdd.sDetailStatusDesc = string.Empty;

                    // The processing date is the first administration's date as a current-culture
                    // short-date string.
                    dayToAdd.sProcessingDate = perDayGroup[0].CalculatedDate.ToShortDateString();
                   
                    resultRX.PrescriptionDoseChangeDtl.Add(dayToAdd);
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }
        /// <summary>
        /// Copies each writable public property of PharmacyPrescription from copyFrom onto copyTo
        /// by reflection. Reference-typed values are assigned by reference, so both objects then
        /// point at the same detail instances rather than separate copies.
        /// </summary>
        private void CopyRxProperties(PharmacyPrescription copyTo, PharmacyPrescription copyFrom)
        {
            string METHOD_NAME = "CopyRxProperties";
            try
            {
                foreach (PropertyInfo sourceProperty in typeof (PharmacyPrescription).GetProperties())
                {
                    if (sourceProperty.CanWrite)
                    {
                        sourceProperty.SetValue(
                            copyTo, sourceProperty.GetValue(copyFrom, null), null);
                    }
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }
        /// <summary>
        /// Runs one sync for a patient. It returns the 0 or 1 from MapSystmOneMedsToSolsalio when
        /// medication is found; otherwise it returns 0 after a stop notification. The order is:
        /// fetch the patient, reset the flags, read demographics and record state, then download
        /// medication.
        /// </summary>
        private int DoSyncWork(int patientID)
        {
            string METHOD_NAME = "DoSyncWork";

            try
            {
                PatientInfo thisPatient = Task.Run(() => {

                   return PatientInfoServiceWrapper.GetPatient(AppObject.Server, patientID);

                }).Result;

                // Flags are reset before any check, so NotificationFlags holds only this run's
                // notifications.
                InstantiateAndClearFlagsList();
                SystmOneDemographicResponse systmOneDemographicResponse =  SolsalioSystmOneIntegrationCore.GetPatientDemographicInformation(AppObject.Preferences, AppObject.MachineName, AppObject.Server
                    , AppObject.UserID, thisPatient);
                // A null demographic response is treated as the patient not being found in
                // SystmOne.
                if (systmOneDemographicResponse != null ) 
                {

                    //Is the record open?
                    if (systmOneDemographicResponse.Message.RecordState == SystmOneRecordState.Open || systmOneDemographicResponse.Message.RecordState == SystmOneRecordState.Unknown )
                    {
                        // An Unknown state is treated like Open, so an import goes ahead only when
                        // SystmOne reports some other state.
                        string logMessage = "The patient record is currently open in SystmOne." + System.Environment.NewLine + "You must first save and close the patient record" + System.Environment.NewLine +
                                            " in SystmOne before Solsaliocan import Prescriptions.";
                        string logMessageTitle = "SystmOne Patient Open";
                        GenerateNotificationMsgOrFlag(logMessage, logMessageTitle, FlagSeverity.StopDispensingFlag);
                        return 0;
                    }
                    else
                    {
                        Thread.Sleep(1010);
                        //back us off for a sec as the last service call was different (record state call)
                        List<SystmOneMedicationItem>
                            allMedicationForSystmOne =SolsalioSystmOneIntegrationCore.GetPatientMedicationInformation(AppObject.Preferences, AppObject.MachineName, AppObject.Server
                    , AppObject.UserID, thisPatient);

                        // A null list and an empty list are handled the same way.
                        if (allMedicationForSystmOne != null && allMedicationForSystmOne.Count > 0)
                        {
                            int syncRxCount = MapSystmOneMedsToSolsalio(allMedicationForSystmOne);
                            // A second pause follows the mapping work. The value returned is 0 or
                            // 1, not the number of prescriptions saved.
                            Thread.Sleep(1010);
                            return syncRxCount;
                        }
                        else
                        {
                            // When SystmOne returns no medication at all, every current Solsalio
                            // prescription is cancelled and saved before the stop notice is
                            // raised.
                            this.TerminateAllRx();
                            
                            // The notice follows TerminateAllRx, so the local prescriptions are
                            // already cancelled and saved even if the notice is never read.
                            GenerateNotificationMsgOrFlag("This patient has no Prescriptions defined in SystmOne.", "No Rx Defined",FlagSeverity.StopDispensingFlag);
                            return 0;
                        }
                    }
                }
                else
                {
                    // No medication is fetched and no local prescription is changed in this case.
                    GenerateNotificationMsgOrFlag("This patient was not found in SystmOne.",
                        "Patient Not Found",FlagSeverity.StopDispensingFlag);
                    return 0;
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }
        /// <summary>
        /// In flag mode the title is not stored; the flag records the text, the current patient,
        /// the current time and the severity's number and description.
        /// </summary>
        private void GenerateNotificationMsgOrFlag(string msgText, string msgTitle, FlagSeverity severity)
        {
            //Either show a message box or queue a flag, depending on UseFlagSystemForNotifications
            string METHOD_NAME = "GenerateNotificationMsgOrFlag";

            try
            {
                // In flag mode, NotificationFlags must already exist; DoSyncWork creates or clears
                // it before any check.
                if (!UseFlagSystemForNotifications)
                {
                    MessageBox.Show(msgText, msgTitle);
                }
                else
                {
                    NotificationFlags.Add(new Flag()
                    {
                        FlagTypeDescription = "SYSTEM FLAG",
                        ModifiedByDisplayId = "SYSTEM FLAG",
                        ModifiedByFullName = "SYSTEM FLAG",
                        CreatedDate = DateTime.Now,
                        Deleted = false,
                        DueDate = DateTime.Now,
                        FlagStartDate = DateTime.Now,
                        PatientId = _CurrentPatientID,
                        SeverityType = (int) severity,
                        SeverityDescription = GetSeverityDescFromID(severity),
                        Interval = 1,
                        System = true,
                        Notes = msgText
                    }
                        );
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }
        /// <summary>
        /// Maps a severity to the text shown on a flag. Values without a case give an empty string.
        /// </summary>
        private string GetSeverityDescFromID(FlagSeverity severity)
        {
            string METHOD_NAME = "GetSeverityDescFromID";

            try
            {
                switch (severity)
                {
                    case FlagSeverity.StopDispensingFlag:
                        return "Stop Dose";
                    case FlagSeverity.WarningFlag:
                        return "Warning";
                    case FlagSeverity.InformationFlag:
                        return "Information";
                    case FlagSeverity.FinancialFlag:
                        return "Financial";
                    case FlagSeverity.StopCheckInFlag:
                        return "Stop Check-in";
                    default:
                        return "";
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        #endregion
        
        /// <summary>
        /// Opens the drug-code mapping popup for the given items and, unless it is cancelled or
        /// returns nothing, saves a mapping for the chosen dispensing rule. The result is an array
        /// of the rule, the medication item and the saved mapping, or null. In enuSelectAndMap the
        /// mapping is saved for the item the popup returned; in enuMapOnly it is saved for the
        /// first item passed in. Any other mode gives null.
        /// </summary>
        public object[] DoSystmOneMapping(
            List<SystmOneMedicationItem> systmOneMedicationItems, SolsalioToSystmOneDrugMappingSelectionMode selectionMode)
        {
            string METHOD_NAME = "DoSystmOneMapping";
            try
            {
                WPFPopupHost _popup = new WPFPopupHost("Drug Code Mapping",
                    new SolsalioToSystmOneDrugSelection(370, 600, SDIParent, systmOneMedicationItems, selectionMode), 
                    SDIParent);
                _popup.UseBottomClosePanel = false;

                if (_popup.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    // ReturnObject is read as an object array with the dispensing rule at index 0
                    // and the medication item at index 1. A value of another type makes the cast
                    // throw, and the error is wrapped below.
                    object[] returnObject = _popup.ReturnObject != null
                        ? (object[]) _popup.ReturnObject
                        : null;
                    object[] retObj = null;
                    if (returnObject != null)
                    {
                        switch (selectionMode)
                        {
                            case SolsalioToSystmOneDrugMappingSelectionMode.enuSelectAndMap:
                                ThirdPartyDrugMapping returnObj1 = SaveMapping((InventoryDispenseListView)returnObject[0],
                                        (SystmOneMedicationItem)returnObject[1]);
                                retObj = new object[] { returnObject[0],//inventoryDispensingRule
                                                            returnObject[1],//systmOneMedicationItem
                                                            returnObj1};// map
                                break;
                            case SolsalioToSystmOneDrugMappingSelectionMode.enuMapOnly:
                                // In map-only mode the caller passes a single item, so
                                // systmOneMedicationItems[0] is the item being mapped, and an
                                // empty list throws here.
                                ThirdPartyDrugMapping returnObj2 = SaveMapping((InventoryDispenseListView)returnObject[0],
                                        systmOneMedicationItems[0]);
                                retObj = new object[] { returnObject[0],//inventoryDispensingRule
                                                            returnObject[1],//systmOneMedicationItem
                                                            returnObj2};// map
                                break;
                        }

                        return retObj;
                    }
                    else return null;
                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Builds the drug-type change detail from the prescription's current DrugTypeID and
        /// DoseTypeID, so both must be assigned first. SaveData copies them back from this detail
        /// onto the prescription before saving.
        /// </summary>
        private void FillDrugChangeDtl(PharmacyPrescription resultRx)
        {
            string METHOD_NAME = "FillDrugChangeDtl";
            try
            {
                resultRx.PrescriptionDrugTypeChangeDtl = new OrderDrugTypeChangeDtl()
                {
                    iNewDoseTypeID = resultRx.DoseTypeID,
                    iNewDrugTypeID = resultRx.DrugTypeID
                };
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }
        /// <summary>
        /// Rebuilds the dose-change collection as one row for each calendar day from Start_date to
        /// End_date. Each row holds the current primary and secondary amounts, with zero third and
        /// fourth amounts.
        /// </summary>
        private void GenerateDoseChanges(PharmacyPrescription currentPrescription)
        {
            string METHOD_NAME = MethodBase.GetCurrentMethod().Name;

            try
            {
                if (currentPrescription.PrescriptionDoseChangeDtl == null )
                {
                    currentPrescription.PrescriptionDoseChangeDtl = new OrderDoseChangeDtlCollection();
                }

                // The loop walks backwards so that removing an entry does not shift entries not
                // yet visited. Between them, the two date tests match any date that parses, so the
                // loop empties the collection; a processing date that fails to parse throws
                // instead.
                for (int idIndex = currentPrescription.PrescriptionDoseChangeDtl.Count - 1; idIndex >= 0; idIndex--)
                {
                    OrderDoseChangeDtl doseChangeToCheck = currentPrescription.PrescriptionDoseChangeDtl[idIndex];
                    if (Convert.ToDateTime(doseChangeToCheck.sProcessingDate) >= currentPrescription.Start_date)
                    {
                       currentPrescription.PrescriptionDoseChangeDtl.Remove(doseChangeToCheck);
                    }

                    if (Convert.ToDateTime(doseChangeToCheck.sProcessingDate) <
                        currentPrescription.Start_date)
                    {
                        currentPrescription.PrescriptionDoseChangeDtl.Remove(doseChangeToCheck);
                    }
                }

                //Iterate over the days to create the dose change records
                TimeSpan span = currentPrescription.End_date - currentPrescription.Start_date;

                // span.Days counts whole days only, so time left over on the end date adds
                // nothing. Example: a start on 1 March at 00:00 and an end on 3 March at 14:00
                // give 2 days and rows for 1, 2 and 3 March. An end set to now with a start of
                // today gives 0 days and a single row.
                int addCount = 0;
                // The loop runs span.Days + 1 times. An end earlier than the start makes span.Days
                // negative, so no rows are made.
                for (int idx = span.Days; idx >= 0; idx--)
                {
                    OrderDoseChangeDtl doseChangeDtl = new OrderDoseChangeDtl();

                    doseChangeDtl.dblDose1Amount = (double) currentPrescription.Current_primary_dose_amount;
                    doseChangeDtl.dblDose2Amount = (double) currentPrescription.Current_secondary_dose_amount;
                    doseChangeDtl.dblDose3Amount = 0;
                    doseChangeDtl.dblDose4Amount = 0;
                    doseChangeDtl.dblEntryDose1Amount = (double) currentPrescription.Current_primary_dose_amount;
                    doseChangeDtl.dblEntryDose2Amount = (double) currentPrescription.Current_secondary_dose_amount;
                    doseChangeDtl.dblEntryDose3Amount = 0;
                    doseChangeDtl.dblEntryDose4Amount = 0;

                    doseChangeDtl.dblProcessDose1Amount = (double) currentPrescription.Current_primary_dose_amount;
                    doseChangeDtl.dblProcessDose2Amount = (double) currentPrescription.Current_secondary_dose_amount; ;
                    doseChangeDtl.dblProcessDose3Amount = 0;
                    doseChangeDtl.dblProcessDose4Amount = 0;

                    doseChangeDtl.eOrderStatusID = 9;
                    doseChangeDtl.lOrderDetailID = 0;
                    doseChangeDtl.lOrderHdrID = 0;
                    doseChangeDtl.sDetailStatusDesc = String.Empty;
                    // addCount moves forward from Start_date while idx counts down, so rows are
                    // added in date order. The "d" format gives the culture's short date, which
                    // Convert.ToDateTime above parses back.
                    doseChangeDtl.sProcessingDate = currentPrescription.Start_date.AddDays(addCount).ToString("d");

                    currentPrescription.PrescriptionDoseChangeDtl.AddNew(doseChangeDtl);
                    addCount++;
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Builds a schedule that dispenses on all seven weekdays with the rule's drug type on each
        /// day, a fixed schedule type, and the phase taken from the DefaultPhaseForSystmOneImport
        /// preference.
        /// </summary>
        private void FillSchedPhaseChangeDtl(InventoryDispenseListView dispensingRule, PharmacyPrescription resultRX)
        {
            string METHOD_NAME = "FillSchedPhaseChangeDtl";
            try
            {
                resultRX.PrescriptionSchedulePhaseChangeDtl = new OrderSchedulePhaseChangeDtl()
                {
                    bDDFriday = true,
                    bDDMonday = true,
                    bDDSaturday = true,
                    bDDSunday = true,
                    bDDThursday = true,
                    bDDTuesday = true,
                    bDDWednesday = true,
                    iNewPhaseTypeID = MainPreferences.GetIntPreference("DefaultPhaseForSystmOneImport"),
                    iScheduleTypeID = 1,
                    iMondayDrugTypeID = dispensingRule.DrugType,
                    iTuesdayDrugTypeID = dispensingRule.DrugType,
                    iWednesdayDrugTypeID = dispensingRule.DrugType,
                    iThursdayDrugTypeID = dispensingRule.DrugType,
                    iFridayDrugTypeID = dispensingRule.DrugType,
                    iSaturdayDrugTypeID = dispensingRule.DrugType,
                    iSundayDrugTypeID = dispensingRule.DrugType
                };
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }
        #region ValidationAndCleanup
        /// <summary>
        /// Checks one SystmOne item before a prescription is built. The type must be regular, once
        /// only or variable dose, ignoring case, and the units must be exactly "mg" or "ml". It
        /// returns false after raising a stop notification; an unknown type throws instead, and a
        /// null MedicationType throws when lower-cased. Either exception is wrapped.
        /// </summary>
        public bool ValidateRxToUse(SystmOneMedicationItem systmOneMedicationItem)
        {
            string METHOD_NAME = "ValidateRxToUse";
            try
            {
                //Validate type. Must be Regular, Once Only or Variable Dose.
                switch (systmOneMedicationItem.MedicationType.ToLower())
                {
                    case "regular":
                    case "once only":
                        if ((systmOneMedicationItem.DoseUnits != "mg") && (systmOneMedicationItem.DoseUnits != "ml"))
                        {
                            GenerateNotificationMsgOrFlag("The Rx from SystmOne is set to " + systmOneMedicationItem.DoseUnits + ", Solsalio only supports mg/ml  dispensing."
                                , "Error",FlagSeverity.StopDispensingFlag);
                            return false;
                        }
                        break;
                    case "variable dose":
                        if ((systmOneMedicationItem.DoseUnits != "mg") && (systmOneMedicationItem.DoseUnits != "ml"))
                        {
                            GenerateNotificationMsgOrFlag("The Rx from SystmOne is set to " + systmOneMedicationItem.DoseUnits + ", Solsalio only supports mg/ml dispensing."
                                 , "Error", FlagSeverity.StopDispensingFlag);
                            return false;
                        }
                        // Only days from today onward are checked, because
                        // SplitIndividualAdministrationListByDay drops earlier ones. Example: a
                        // day with 08:00, 13:00 and 20:00 entries has a count of 3 and is
                        // rejected.
                        foreach (List<IndividualAdministration> day in SplitIndividualAdministrationListByDay(systmOneMedicationItem))
                        {
                            if (day.Count() > 2)
                            {
                                GenerateNotificationMsgOrFlag(
                                    $"One or more days in this variable dose script are configured for {day.Count()} split doses. Solsalio is currently configured to only allow 2 split doses."
                                    , "Script Error", FlagSeverity.StopDispensingFlag);
                                return false;
                            }
                        }
                        break;
                    default:
                        // This exception is wrapped by the general catch and stops the whole sync
                        // rather than a single item.
                        throw new Exception("Unknown Rx type received from SystmOne");
                }

                return true;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Groups administrations dated today or later by their Day value, ordered by Day and,
        /// within a day, by time of day parsed with TimeSpan.Parse. Example: Day 2 at 20:00, Day 1
        /// at 08:00 and Day 2 at 08:00 give [[Day 1 08:00], [Day 2 08:00, Day 2 20:00]].
        /// IndividualAdministrations must not be null, and a Time that TimeSpan.Parse cannot read
        /// throws.
        /// </summary>
        private static List<List<IndividualAdministration>> SplitIndividualAdministrationListByDay(SystmOneMedicationItem systmOneMedicationItem)
        {
            string METHOD_NAME = "SplitIndividualAdministrationListByDay";
            try
            {
                return systmOneMedicationItem.IndividualAdministrations.Where(
                    a => a.CalculatedDate >= DateTime.Now.Date).OrderBy(d => d.Day).ThenBy(d => TimeSpan.Parse(d.Time)).GroupBy(item => item.Day).Select(group => @group.ToList()).ToList();
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Counts the non-zero amounts in a split dose string. "[08:00-60][20:00-40]" gives 2, and
        /// "[08:00-60][20:00-0]" gives 1.
        /// </summary>
        public int GetSplitCount(string doseAmtString)
        {
            string METHOD_NAME = "GetSplitCount";
            try
            {
                string[] splitValueArray = SplitDoseString(doseAmtString);
                return GetDoseAmountsFromSplitArray(splitValueArray).Count();
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Turns a bracketed dose string into segments: each ] becomes a separator, trailing
        /// separators are trimmed and each [ is removed. Example: "[08:00-60][20:00-40]" becomes
        /// "[08:00-60;[20:00-40;", then "[08:00-60;[20:00-40", then "08:00-60;20:00-40", which
        /// splits into two segments. Characters outside the brackets, such as spaces, stay in the
        /// segments.
        /// </summary>
        public string[] SplitDoseString(string doseAmtString)
        {
            string METHOD_NAME = "SplitDoseString";
            try
            {
                string normalizedValueString = doseAmtString.Replace("]", ";").TrimEnd(';').Replace("[", "");
                return normalizedValueString.Split(';');
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Takes the text between the first '-' and the next '-' or the end of each segment, and
        /// keeps only amounts above zero, in their original order. Example: "08:00-60" gives 60,
        /// while "20:00-0" is dropped.
        /// </summary>
        public List<double> GetDoseAmountsFromSplitArray(string[] splitString)
        {
            string METHOD_NAME = "GetDoseAmountsFromSplitArray";

            try
            {
                List<double> ret = new List<double>();
                foreach (string valueString in splitString)
                {
                    var amounts = valueString.Split('-');
                    // A segment without a '-' has no element 1, so this line throws an index error
                    // that is wrapped below. The number is parsed with the current culture.
                    double dose = Convert.ToDouble(amounts[1]);
                    if (dose > 0)
                    {
                        ret.Add(dose);
                    }
                }

                return ret;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Returns the text from the first space onward, including the space, so "60 mg" gives "
        /// mg". When there is no space, or the space is at position 0, the whole string is
        /// returned.
        /// </summary>
        public string GetDoseAmountSplitSecondSection(string doseAmtString)
        {
            string METHOD_NAME = "GetDoseAmountSplitSecondSection";

            try
            {
                int indexFirstAdmin = doseAmtString.IndexOf(" ");
                if (indexFirstAdmin > 0)
                {
                    return doseAmtString.Substring(indexFirstAdmin);
                }
                return doseAmtString;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Returns the text before the first space, so "60 mg" gives "60". When there is no space,
        /// or the string starts with a space, the whole string is returned.
        /// </summary>
        public string GetDoseAmountSplitFirstSection(string doseAmtString)
        {
            string METHOD_NAME = "GetDoseAmountFirstSection";

            try
            {
                int indexAmpersand = doseAmtString.IndexOf(" ");
                if (indexAmpersand > 0)
                {
                    return doseAmtString.Substring(0, indexAmpersand);
                }
                return doseAmtString;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }


       
        #endregion

        #region PublicInterfaceMethods
        /// <summary>
        /// Public entry point for a sync. It does nothing and returns 0 unless the UseSystmOne
        /// preference is on. In message mode the user is asked first, and No returns 0. In flag
        /// mode the question is skipped and the sync runs. Otherwise the result is DoSyncWork's 0
        /// or 1.
        /// </summary>
        public int SystmOneSync(int patientID)
            {
                string METHOD_NAME = "SystmOneSync";
                try
                {
                    // The preference is read on each call, so changing it takes effect without a
                    // new instance.
                    if (MainPreferences.GetBoolPreference("UseSystmOne"))
                    {
                        DialogResult syncPretestions = DialogResult.Yes;
                        if (!UseFlagSystemForNotifications)
                        {
                            syncPretestions = MessageBox.Show("Would you like to get prescriptions from SystmOne?",
                                "Sync Prescriptions?", MessageBoxButtons.YesNo);
                        }

                        if (syncPretestions == DialogResult.Yes)
                        {
                            return DoSyncWork(patientID);
                        }

                        return 0;
                    }

                    return 0;
                }
                catch (TortaraException eventParameters)
                {
                    eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    throw eventParameters;
                }
                catch (SqlException sqlException)
                {
                    throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
                }
                catch (Exception exception)
                {
                    throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
                }
            }


        /// <summary>
        /// Saves one prescription through the service and returns it carrying the saved values.
        /// Before the save it takes the drug and dose types from the drug-type change detail,
        /// stamps the current user, sets the current amounts from the first dose-change row and
        /// reduces the dose changes. After the save it copies the result back and enlarges them
        /// again. PrescriptionDrugTypeChangeDtl and PrescriptionDoseChangeDtl must be non-null.
        /// </summary>
        private PharmacyPrescription SaveData(PharmacyPrescription currentPrescription)
        {
            string METHOD_NAME = System.Reflection.MethodBase.GetCurrentMethod().Name;
                try
                {
                    currentPrescription.DrugTypeID = currentPrescription.PrescriptionDrugTypeChangeDtl.iNewDrugTypeID;
                    currentPrescription.DoseTypeID = currentPrescription.PrescriptionDrugTypeChangeDtl.iNewDoseTypeID;
                    currentPrescription.CurrentUser = AppObject.UserID;
                    currentPrescription.Entered_by = AppObject.UserID;

                    // When there are no rows, the current amounts keep whatever values they
                    // already had.
                    if (currentPrescription.PrescriptionDoseChangeDtl.Count > 0)
                    {
                        currentPrescription.Current_primary_dose_amount = (decimal) currentPrescription.PrescriptionDoseChangeDtl[0].dblDose1Amount;
                        currentPrescription.Current_secondary_dose_amount = (decimal)currentPrescription.PrescriptionDoseChangeDtl[0].dblDose2Amount;
                    }

                    currentPrescription.CurrentUser = AppObject.UserID;
                    // ReduceDoseChanges runs before the service call and EnlargeDoseChanges after
                    // the result is copied back, so the pair brackets the save.
                    currentPrescription.ReduceDoseChanges();

                    PharmacyPrescription rxToFillWith = null;
                    // The match ignores case and takes the first hit in list order. Entries loaded
                    // at construction come before entries appended during a sync, so a rebuilt
                    // prescription finds the existing one and takes over its Id. A prescription
                    // that is itself in the list, such as one being cancelled, can match itself.
                    foreach (PharmacyPrescription rx in _AllPatientRxs)
                    {
                        if (rx.Pharmacy_prescription_number.ToLower() ==
                                currentPrescription.Pharmacy_prescription_number.ToLower())
                        {
                            rxToFillWith = rx;
                            break;
                        }
                    }
                   
                    if (rxToFillWith != null)
                    {
                        currentPrescription.Id = rxToFillWith.Id;
                        // The matched working-set entry is overwritten with this prescription's
                        // values, which keeps the working set in step with what is being saved.
                        CopyRxProperties(rxToFillWith, currentPrescription);
                    }

                    
                    var result = Task.Run(() => {

                        return PharmacyPrescriptionServiceWrapper.SavePharmacyPrescription(currentPrescription);

                    }).Result;

                    // The saved result overwrites this object, so values set by the service come
                    // back to the caller.
                    CopyRxProperties(currentPrescription, result);
                    currentPrescription.EnlargeDoseChanges();

                    return currentPrescription;
                }
                catch (TortaraException eventParameters)
                {
                    eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    throw eventParameters;
                }
                catch (SqlException sqlException)
                {
                    throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
                }
                catch (Exception exception)
                {
                    throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
                }
            }
        #endregion
        /// <summary>
        /// Save the prescription 
        /// </summary>
        /// <param name="latestRx">The prescription bo to save</param>
        /// <returns></returns>
        private PharmacyPrescription SaveScript(PharmacyPrescription latestRx)
        {
            string METHOD_NAME = "SaveScript";
            try
            {
                //Synchronous call into the save procedures.
                return SaveData(latestRx);
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Raises a stop notification saying the user cancelled the sync.
        /// </summary>
        public void ShowCanceledMessage()
        {
            string METHOD_NAME = "ShowCanceledMessage";
            try
            {
                GenerateNotificationMsgOrFlag("User Canceled systmOne Sync", "Canceled", FlagSeverity.StopDispensingFlag);
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Core of the sync. It keeps current and future medication, drops once-only items that
        /// started before today, and checks the count and the uniqueness of identifiers. It then
        /// makes sure mappings exist, prompting if needed, and cancels local prescriptions that
        /// have no matching item. Next it builds prescriptions for mapped items with no local
        /// match, and rebuilds linked ones whose SystmOne end date is later. Built prescriptions
        /// join the working set and are checked for overlaps before being saved. It returns 1 once
        /// saving is reached and 0 on any stop.
        /// </summary>
        public int MapSystmOneMedsToSolsalio(List<SystmOneMedicationItem> allMeds)
        {
            string METHOD_NAME = "MapSystmOneMedsToSolsalio";
            try
            {
                // An item qualifies when it has started and has no end date, has started and ends
                // today or later, or starts after today. A null StartDate fails the first two
                // tests because lifted comparisons with null are false, and fails the third
                // explicitly, so such items are dropped. Example: started yesterday and ended
                // yesterday is dropped; starting tomorrow is kept.
                var validMeds =
               allMeds.Where(m =>
                   ((m.StartDate <= DateTime.Now.Date && m.EndDate == null) ||
                    (m.StartDate <= DateTime.Now.Date && m.EndDate >= DateTime.Now.Date) ||
                    (m.StartDate != null && m.StartDate.Value > DateTime.Now.Date))).ToList();


            //REMOVE ALL 'ONCE ONLY' that are backed dated
            validMeds.RemoveAll(v => v.StartDate < DateTime.Now.Date && v.MedicationType.ToLower() == "once only");

            // These lists and the mapping dictionary are filled in place by
            // EnsureThirdPartyDrugMappingsExist.
            List<SystmOneMedicationItem> medsWithoutMappings = new List<SystmOneMedicationItem>();
            List<SystmOneMedicationItem> medsWithMappings = new List<SystmOneMedicationItem>();
            List<PharmacyPrescription> rxToSave = new List<PharmacyPrescription>();
              
            Dictionary<SystmOneMedicationItem, ThirdPartyDrugMapping> medMappingDictionary =
                    new Dictionary<SystmOneMedicationItem, ThirdPartyDrugMapping>();
            // linkedRx pairs an existing prescription with its SystmOne item, and medsToBuild
            // holds mapped items that have no existing prescription.
            Dictionary<PharmacyPrescription, SystmOneMedicationItem> linkedRx = new Dictionary<PharmacyPrescription, SystmOneMedicationItem>();
            Dictionary<SystmOneMedicationItem, ThirdPartyDrugMapping> medsToBuild = new Dictionary<SystmOneMedicationItem, ThirdPartyDrugMapping>();

            //Validate the Rx first
            if (ValidateRxCount(validMeds) && ValidateRxByIdentifier(validMeds))
            {
                //Get the third party mapping
                List<ThirdPartyDrugMapping> thirdPartyDrugMappings = EnsureThirdPartyDrugMappingsExist(validMeds, medsWithoutMappings,
                    medsWithMappings, medMappingDictionary);
                                                              
                //this code handles if a medication originally retrieved from SystmONE has been deleted
                //here we cancel and remove the matching rx from the patient's rx collection
                TerminateNonLinkedRXs(validMeds);
                
                // Only mappings with a positive ID are linked or built; items whose mapping has
                // any other ID are skipped entirely.
                foreach (KeyValuePair<SystmOneMedicationItem, ThirdPartyDrugMapping> mappingEntry in medMappingDictionary)
                {
                    if (mappingEntry.Value.ID > 0)
                    {
                        //If this prescription is linked to an existing prescription in solsalio
                        PharmacyPrescription linkedPrescription =
                                _AllPatientRxs.Where(rx => rx.Pharmacy_prescription_number.ToLower() == mappingEntry.Key.RXIdentifier.ToLower()).SingleOrDefault();

                        // The SingleOrDefault above throws when the working set holds two
                        // prescriptions with the same number, ignoring case.
                        if (linkedPrescription != null)
                        {
                            linkedRx.Add(linkedPrescription, mappingEntry.Key);
                        }
                        else
                        {
                            //a mapping exists, but there is no prescription - build one
                            medsToBuild.Add(mappingEntry.Key, mappingEntry.Value);
                        }
                    }
                }

                foreach (KeyValuePair<PharmacyPrescription, SystmOneMedicationItem> link in linkedRx)
                {
                    // The mapping is looked up by ProductID in the list just fetched by
                    // EnsureThirdPartyDrugMappingsExist.
                    ThirdPartyDrugMapping map = GetMappingForMedicationItem(link.Value, thirdPartyDrugMappings);
                   
                    //if the SystmOne end date is later than the existing prescription, build a new rx to replace it
                    if (link.Key.End_date.Date < Convert.ToDateTime(link.Value.EndDate).Date)
                    {
                        // Convert.ToDateTime of a null EndDate gives DateTime.MinValue, so an item
                        // with no end date never triggers a rebuild. Example: a local end on the
                        // 10th with a SystmOne end on the 20th is rebuilt, while a SystmOne end on
                        // the 5th is left as it is.
                        PharmacyPrescription newRx = CheckAndBuildCurrentRX(map, link.Value,
                            DispensingRules.Where(d => d.ID == map.InventoryDispensingRuleID).Single());
                        // When any item fails validation, the run stops with 0 and nothing in
                        // rxToSave is saved; the cancellations made by TerminateNonLinkedRXs have
                        // already been saved.
                        if (newRx == null)
                            //the medication failed validation
                            return 0;
                        rxToSave.Add(newRx);
                    }
                }

                foreach (KeyValuePair<SystmOneMedicationItem, ThirdPartyDrugMapping> item in medsToBuild)
                {
                    // Mappings without a positive dispensing rule ID are skipped, so no
                    // prescription is built for them.
                    if (item.Value.InventoryDispensingRuleID > 0)
                    {
                        PharmacyPrescription newRx = CheckAndBuildCurrentRX(item.Value, item.Key,
                        DispensingRules.Where(d => d.ID == item.Value.InventoryDispensingRuleID).Single());

                        if (newRx != null)
                        {
                            rxToSave.Add(newRx);
                        }
                        else
                            //the medication failed validation
                            return 0;
                    }

                }

                // alias hands out temporary IDs -1, -2 and so on. GetOverlappingPrescriptions
                // skips pairs with equal Ids, so two unsaved prescriptions both left at 0 would
                // never be compared with each other.
                int alias = 0;
                foreach (PharmacyPrescription item in rxToSave)
                {
                    //add it to the prescription collection for this patient if it is known or new
                    if (_AllPatientRxs.Where(r => r.Id == item.Id).SingleOrDefault() != null || item.Id == 0)
                    {
                        // A prescription is added when its Id is 0 or already matches a
                        // working-set entry. Example: two prescriptions with Id 0 become -1 and
                        // -2. A rebuilt prescription then sits in the set next to the one it
                        // replaces.
                        if (item.Id == 0)
                        {
                            //since we have no ID to work with, we'll create temp ids (use negative values) to ensure they remain unique and are unlikely to overlap with any ids in _AllPatientRxs.
                            --alias;
                            item.Id = alias;
                        }

                        // Appending here means the overlap check below, and SaveData's lookups,
                        // see the built prescriptions.
                        _AllPatientRxs.Add(item);
                    }
                }

                // Checks for prescriptions with conflicting time periods.
                object[] getOverlappingPrescriptionResult = GetOverlappingPrescriptions();
                // Element 0 maps each prescription to the number of others it overlaps; element 1
                // maps it to the first overlapping partner found.
                var overlappingPrescriptions = (Dictionary<PharmacyPrescription, int>)getOverlappingPrescriptionResult[0];
                var qPairs = (Dictionary<PharmacyPrescription, PharmacyPrescription>)getOverlappingPrescriptionResult[1];

                // Any overlapping pair with different DrugTypeID values stops the sync before
                // anything in rxToSave is saved.
                foreach (KeyValuePair<PharmacyPrescription, PharmacyPrescription> kvp in qPairs)
                {
                    //if we are trying to import two scripts that overlap, and one or more has a different drug type.
                    if (kvp.Key.DrugTypeID != kvp.Value.DrugTypeID)
                    {
                        var msg = "This patient has one or more overlapping prescriptions for different drugs defined in systmOne," + Environment.NewLine +
                                  "each medication is currently mapped to a Solsalio dispensing rule. " + Environment.NewLine
                                  + "This is an invalid condition. A Patient in Solsalio may only have one dispensable drug/dose combination." + Environment.NewLine +
                                  "Please contact support.";
                        var header = "Warning: More than one mapping";
                        GenerateNotificationMsgOrFlag(msg, header,FlagSeverity.StopDispensingFlag);
                        return 0;
                    }
                }

                // One overlap counts as a warning; overlap with more than one other prescription
                // counts as an error. Example: if A overlaps both B and C, A has a count of 2 and
                // sets the error.
                bool containsWarning = false;
                bool containsError = false;
                foreach (KeyValuePair<PharmacyPrescription, int> kvp in overlappingPrescriptions)
                {
                    //if we are trying to import two scripts that overlap
                    if (kvp.Value == 1)
                    {
                        containsWarning = true;
                    }
                    //a prescription overlapping with more than one other prescription is an error
                    else if (kvp.Value > 1)
                    {
                        containsError = true;
                    }
                }

                // The counts act only when the EnableEnhancedSaftyRules preference is on;
                // otherwise saving goes ahead whatever the overlaps are. An error returns 0 before
                // saving, while a warning is raised and saving continues.
                if (AppObject.Preferences.GetBoolPreference("EnableEnhancedSaftyRules"))
                {
                    if (containsError)
                    {
                        GenerateNotificationMsgOrFlag("Error:: The selected patient has multiple overlapping prescriptions." + Environment.NewLine +
                                                      "You will need to correct this in SystmOne before dosing this patient!", "Error: Overlapping Prescriptions",FlagSeverity.StopDispensingFlag);
                                                      

                        return 0;
                    }

                    if (containsWarning)
                    {
                        GenerateNotificationMsgOrFlag(
                            "Warning:: The selected patient has a prescription that overlaps with another." +
                            Environment.NewLine +
                            "Please check the patients dose amount before dispensing!",
                            "Warning: Overlapping Prescriptions",FlagSeverity.WarningFlag);
                    }
                }


                //save any new or modified scripts
                foreach (PharmacyPrescription rxToSaveItem in rxToSave)
                {
                   
                    // Each save goes through SaveData, which also updates the matching working-set
                    // entry.
                    SaveScript(rxToSaveItem);
                }

                // Returns 1 however many prescriptions were saved, including none.
                return 1;
            }
            
            //no valid prescriptions
            return 0;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Validates that every Rx being imported from SystmOne has a unique identifier
        /// </summary>
        /// <param name="validMeds"></param>
        /// <returns></returns>
        private bool ValidateRxByIdentifier(List<SystmOneMedicationItem> validMeds)
        {
            try
            {
                //Validate that the RXIdentifier is different for every medication... 
              
                foreach (var rx in validMeds.GroupBy(g => g.RXIdentifier).ToList())
                {
                    // Grouping uses the exact RXIdentifier value, and items with null identifiers
                    // fall into the same group. Example: two items with the same identifier stop
                    // the import.
                    if (rx.Count() > 1)
                    {
                        //message the user
                        GenerateNotificationMsgOrFlag("Error:: This patient has multiple prescriptions for the same medication that were entered" + Environment.NewLine +
                                                      "as part of the same event in SystmOne. Because of this Solsalio can not uniquely identify" + Environment.NewLine +
                                                      "each prescription! You will need to remove one of the scripts in SystmOne. and re-enter it.", "Error: Non-unique event/product id", FlagSeverity.StopDispensingFlag);

                        // This runs before TerminateNonLinkedRXs, so on failure no local
                        // prescription is cancelled or saved.
                        return false; //do not process any prescriptions
                    }
                }

                return true;

            }
            catch (Exception)
            {
                throw;
            }
           
        }

        /// <summary>
        /// For each prescription, check if its date range overlaps with another prescription
        /// </summary>
        private object[] GetOverlappingPrescriptions()
        {
            string METHOD_NAME="GetOverlappingPrescriptions";
            try
            {
                Dictionary<PharmacyPrescription, int> overlappingPrescriptions =
                    new Dictionary<PharmacyPrescription, int>();

                Dictionary<PharmacyPrescription, PharmacyPrescription> qPairs =
                    new Dictionary<PharmacyPrescription, PharmacyPrescription>();

                // Compares each pair in the working set in both orders. Example: A runs 1st–10th,
                // B 5th–15th and C 20th–30th; A and B each get a count of 1, C gets 0, and the
                // pairs are A→B and B→A.
                foreach (PharmacyPrescription prescription in _AllPatientRxs)
                {
                    int overlapCount = 0;

                    //See if this prescription overlaps with any other
                    foreach (PharmacyPrescription otherPrescription in _AllPatientRxs)
                    {
                        //ignore self
                        if (prescription.Id != otherPrescription.Id)
                        {
                            //Check to see if the date ranges to check overlap
                            if (DoRxDateRangesOverlap(prescription, otherPrescription))
                            {
                                // Only the first overlapping partner is kept for each
                                // prescription; later partners still raise its count.
                                if (!qPairs.ContainsKey(prescription))
                                {
                                    qPairs.Add(prescription, otherPrescription);
                                }
                                overlapCount++;
                            }
                        }
                    }
                    overlappingPrescriptions.Add(prescription, overlapCount);
                }

                return new object[] {overlappingPrescriptions, qPairs};
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// True when the ranges strictly overlap, or when rx1 ends at exactly the moment rx2
        /// starts. Example at midnight: rx1 from the 1st to the 10th and rx2 from the 10th to the
        /// 20th fail the first test, because 10 &lt; 10 is false, but the end equals the start, so
        /// the result is true. With the arguments reversed the result is false, so such a touching
        /// pair adds to only one of the two counts.
        /// </summary>
        private bool DoRxDateRangesOverlap(PharmacyPrescription rx1, PharmacyPrescription rx2)
        {
            string METHOD_NAME="DoRxDateRangesOverlap";
            try
            {
                //Return true if the date ranges overlap or if END date of one prescription = START date of another
                return (rx1.Start_date < rx2.End_date && rx2.Start_date < rx1.End_date) ||
                    ((rx1.End_date == rx2.Start_date));
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Stops with a notification when filtering left no medication, for example when every
        /// SystmOne item has expired or is a back-dated once-only item.
        /// </summary>
        private bool ValidateRxCount(List<SystmOneMedicationItem> validMeds)
        {
            if (validMeds.Count == 0)
            {
                string message = "All current prescriptions retrieved from SystmOne are expired.";
                string header = "No current prescriptions";
                GenerateNotificationMsgOrFlag(message, header,FlagSeverity.StopDispensingFlag);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Counts the distinct dispensing rule IDs among the mappings, ignoring -1. More than one
        /// raises a stop notification and returns the count; otherwise it returns 1, including when
        /// there are none. Example: rules 5, 5 and 7 give 2.
        /// </summary>
        private int CheckForMultipleNonuniqueDispensingRules(
            Dictionary<SystmOneMedicationItem, ThirdPartyDrugMapping> medMappingDictionary)
        {
            string METHOD_NAME="CheckForMultipleNonuniqueDispensingRules";
            try
            {
                List<ThirdPartyDrugMapping> uniqueMappings = (from m in medMappingDictionary.Values
                    where m.InventoryDispensingRuleID != -1
                    group m by m.InventoryDispensingRuleID
                    into grp
                    select grp.First()).ToList();

                if (uniqueMappings.Count > 1)
                {
                    string message =
                        "This patient has more than one active prescription in SystmOne, \n"
                        + "each medication is currently mapped to a Solsalio dispensing rule. \n" +
                        "This is an invalid condition. A Patient in Solsalio may only have one dispensable drug/dose combination.\n" +
                        "Please contact support.";
                    string header = "Warning: More than one mapping";
                    GenerateNotificationMsgOrFlag(message, header,FlagSeverity.StopDispensingFlag);
                    return uniqueMappings.Count;
                }
                return 1;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }


        /// <summary>
        /// False sends notifications to message boxes and true turns them into flags; in flag mode
        /// SystmOneSync also skips its confirmation question.
        /// </summary>
        public bool UseFlagSystemForNotifications { get; set; }
        /// <summary>
        /// Flags raised in flag mode, created or cleared at the start of each DoSyncWork.
        /// </summary>
        public List<Flag> NotificationFlags { get; set; }
        /// <summary>
        /// An existing list is cleared rather than replaced, so the same instance carries over from
        /// one run to the next.
        /// </summary>
        private void InstantiateAndClearFlagsList()
        {
            string METHOD_NAME = "InstantiateAndClearFlagsList";
            try
            {
                if (NotificationFlags == null)
                {
                    NotificationFlags = new List<Flag>();
                }
                else
                {
                    NotificationFlags.Clear();
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Cancels and saves each working-set prescription that has no matching SystmOne item, then
        /// removes it from the working set. Matches are collected first because removing from
        /// _AllPatientRxs while enumerating it would throw. SingleOrDefault would throw if two
        /// items shared an identifier, which ValidateRxByIdentifier rejects beforehand.
        /// </summary>
        private void TerminateNonLinkedRXs(List<SystmOneMedicationItem> validMeds)
        {
            string METHOD_NAME="TerminateNonLinkedRXs";
            try
            {
                var rxToTerminate = new List<PharmacyPrescription>();

                foreach (PharmacyPrescription rx in _AllPatientRxs)
                {
                    // Compares the SystmOne identifier (RXIdentifier is lower case) against the
                    // lower-cased Solsalio number.
                    if (
                        validMeds.Where(m => m.RXIdentifier == rx.Pharmacy_prescription_number.ToLower()).
                            SingleOrDefault() == null)
                    {
                        //the source system doesnt have the match for this drug - terminate it and save.
                        rxToTerminate.Add(rx);
                    }
                }
            
                foreach (PharmacyPrescription terminateRx in rxToTerminate)
                {
                    terminateRx.Cancelled = true;
                    // The prescription is saved before it is removed, so SaveData can still find
                    // it in the working set.
                    SaveScript(terminateRx);
                    _AllPatientRxs.Remove(terminateRx);
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Cancels and saves each working-set prescription, then empties the set. SaveData
        /// enumerates _AllPatientRxs as well; the nested enumeration works because no entry is
        /// added or removed until Clear runs after the loop.
        /// </summary>
        private void TerminateAllRx()
        {
            string METHOD_NAME="TerminateAllRx";
            try
            {
                foreach (PharmacyPrescription rx in _AllPatientRxs)
                {
                    rx.Cancelled = true;
                    SaveScript(rx);   
                }

                _AllPatientRxs.Clear();
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Finds the mapping whose ThirdPartyDrugCode equals the item's ProductID. It returns null
        /// when there is none and throws when more than one matches.
        /// </summary>
        private ThirdPartyDrugMapping GetMappingForMedicationItem(SystmOneMedicationItem medicationItem, List<ThirdPartyDrugMapping> thirdPartyDrugMappings)
        {
            try
            {
                return (from m in thirdPartyDrugMappings
                    where m.ThirdPartyDrugCode == medicationItem.ProductID
                    select m).SingleOrDefault();
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Fetches the current SystmOne mappings and sorts the items into mapped and unmapped,
        /// filling the passed lists and dictionary in place. If any item is unmapped, it shows a
        /// message box, then opens one mapping popup for each item whose code still has no mapping,
        /// refetching after each popup. It then sorts the items again. While any remain unmapped it
        /// calls itself, so cancelling a popup leads to another round. It returns the list it
        /// fetched.
        /// </summary>
        private List<ThirdPartyDrugMapping> EnsureThirdPartyDrugMappingsExist(List<SystmOneMedicationItem> validMeds, List<SystmOneMedicationItem> medsWithoutMappings, List<SystmOneMedicationItem> medsWithMappings, Dictionary<SystmOneMedicationItem, ThirdPartyDrugMapping> medMappingDictionary)
        {
            string METHOD_NAME="EnsureThirdPartyDrugMappingsExist";
            try
            {
                //Always get the mappings from the service so we do not work with stale records
                List<ThirdPartyDrugMapping> thirdPartyDrugMappings = Task.Run(() => {

                    // Passing VendorID.SystmOne limits the result to mappings of this vendor type.
                    return ThirdPartyDrugMappingServiceWrapper.GetThirdPartyDrugMappings(AppObject.Server, (int)VendorID.SystmOne);

                }).Result;

                GetMedMappingItems(validMeds, thirdPartyDrugMappings, medsWithoutMappings, medsWithMappings, medMappingDictionary);

                //IF THERE ARE MEDICATIONS WITHOUT A MAPPING
                if (medsWithoutMappings.Count > 0)
                {
                    //Prompt the user for mapping
                    MessageBox.Show("One or more prescriptions from SystmOne have no solsalio mapping defined." + Environment.NewLine +
                                    "You must create a mapping before continuing.", "Mappings Required");
                    foreach (SystmOneMedicationItem item in medsWithoutMappings)
                    {
                        // The check runs against the refreshed list, so when two items share a
                        // ProductID the first popup's mapping also covers the second and only one
                        // popup appears.
                        if ((from m in thirdPartyDrugMappings where m.ThirdPartyDrugCode == item.ProductID select m).SingleOrDefault() == null)
                        {
                            List<SystmOneMedicationItem> tmpMeds = new List<SystmOneMedicationItem>();
                            tmpMeds.Add(item);
                            DoSystmOneMapping(tmpMeds, SolsalioToSystmOneDrugMappingSelectionMode.enuMapOnly);

                            //re-get the mappings to include the one just created
                            thirdPartyDrugMappings = Task.Run(() => {

                                return ThirdPartyDrugMappingServiceWrapper.GetThirdPartyDrugMappings(AppObject.Server, (int)VendorID.SystmOne);

                            }).Result;
                        }
                    }

                    // Sorting again with the refreshed list moves newly mapped items into the
                    // mapped list and the dictionary.
                    GetMedMappingItems(validMeds, thirdPartyDrugMappings, medsWithoutMappings, medsWithMappings, medMappingDictionary);
                    
                    if (medsWithoutMappings.Count > 0)
                    {
                        // The call refills the same lists and dictionary, so the caller sees the
                        // final split.
                        EnsureThirdPartyDrugMappingsExist(validMeds, medsWithoutMappings, medsWithMappings, medMappingDictionary);
                    }
                }
                else
                {
                    return thirdPartyDrugMappings;
                }

                return thirdPartyDrugMappings;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Clears the three outputs, then puts each item into medMapping and medsWithMappings when
        /// a mapping with its ProductID exists, and into medsWithoutMappings otherwise. Clearing
        /// first allows repeated calls; without it, Dictionary.Add would throw on an item already
        /// added. Two mappings with the same code make SingleOrDefault throw.
        /// </summary>
        private static void GetMedMappingItems(List<SystmOneMedicationItem> validMeds, List<ThirdPartyDrugMapping> thirdPartyDrugMapping,
            List<SystmOneMedicationItem> medsWithoutMappings,
            List<SystmOneMedicationItem> medsWithMappings,
            Dictionary<SystmOneMedicationItem, ThirdPartyDrugMapping> medMapping)
        {
            string METHOD_NAME="GetMedMappingItems";
            try
            {
                medsWithoutMappings.Clear();
                medsWithMappings.Clear();
                medMapping.Clear();

                foreach (SystmOneMedicationItem item in validMeds)
                {
                    var mapping = (from m in thirdPartyDrugMapping where m.ThirdPartyDrugCode == item.ProductID select m).SingleOrDefault();

                    if (mapping != null)
                    {
                        medMapping.Add(item, mapping);
                        medsWithMappings.Add(item);
                    }
                    else
                    {
                        medsWithoutMappings.Add(item);
                    }
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Asks whether to create a mapping, opens the map-only popup for the given items,
        /// refreshes the caller's mapping list and builds a prescription from the rule, item and
        /// mapping that come back. Answering No, or cancelling the popup, raises a cancel
        /// notification and returns null.
        /// </summary>
        private PharmacyPrescription PromptAndMapForOneRX(List<SystmOneMedicationItem> validMeds, ref List<ThirdPartyDrugMapping> mappings)
        {
            string METHOD_NAME="PromptAndMapForOneRX";
            try
            {
                if (MessageBox.Show(
                    "No mapping is defined for the patients current SystmOne Prescription \nWould you like to create one now?",
                    "Create medication mapping?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    object[] retObject = DoSystmOneMapping(validMeds, SolsalioToSystmOneDrugMappingSelectionMode.enuMapOnly);
                    if (retObject == null)
                    {
                        ShowCanceledMessage();
                        return null;
                    }

                    // The ref parameter is replaced, so the caller's list includes the mapping
                    // just saved.
                    mappings = Task.Run(() => {

                        return ThirdPartyDrugMappingServiceWrapper.GetThirdPartyDrugMappings(AppObject.Server, (int)VendorID.SystmOne);

                    }).Result;

       
                   return CheckAndBuildCurrentRX((ThirdPartyDrugMapping)retObject[2], (SystmOneMedicationItem)retObject[1], (InventoryDispenseListView)retObject[0]);
                }
                else
                {
                    ShowCanceledMessage();
                    return null;
                }
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }

        /// <summary>
        /// Creates a SystmOne-type mapping from the item's ProductID and drug name to the chosen
        /// dispensing rule, saves it, and returns it with the ID the service gave back.
        /// </summary>
        public ThirdPartyDrugMapping SaveMapping(InventoryDispenseListView dispensingRule, SystmOneMedicationItem medItem)
        {
            string METHOD_NAME = "SaveMapping";
            try
            {
                ThirdPartyDrugMapping drugMapping = new ThirdPartyDrugMapping()
                {
                    ID = 0,
                    InventoryDispensingRuleID = dispensingRule.ID,
                    ThirdPartyDrugCode = medItem.ProductID,
                    ThirdPartyDrugCodeMappingTypeID = (int) VendorID.SystmOne,
                    ThirdPartyDrugDesc = medItem.DrugName,
                    DispensingRuleDisplayDesc = "SystmOne mapping " + medItem.ProductID,
                    DrugCodeIsDefault = false,
                    DrugCodeIsDeleted = false,
                    DrugCodeIsInUse = false,
                    DrugCodeMeasureQualifierTypeDesc = "",
                    DrugCodeMeasureQualifierTypeNaturalID = 0,
                    DrugCodeQualifierTypeDesc = "",
                    DrugCodeQualifierTypeNaturalID = 0,
                    DrugCodeQuantity = 0,
                    DrugCodeTypeDesc = "",
                    DrugCodeUnitPrice = 0,
                    UserId = 3
                };

                // The service's return value becomes the mapping's ID in place of the 0 set above.
                drugMapping.ID = Task.Run(() => {
                    return ThirdPartyDrugMappingServiceWrapper.SaveThirdPartyDrugMappings(SDIParent.Server, drugMapping);
                }).Result;

                return drugMapping;
            }
            catch (TortaraException eventParameters)
            {
                eventParameters.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw eventParameters;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exception);
            }
        }
    }
}

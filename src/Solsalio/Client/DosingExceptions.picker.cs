/*
 * Builds the form's list of planned doses, singleDoseCollection, for two dosing exceptions:
 * replacing doses over a run of days, and a patient who returned early. Both builders clear the
 * list and add each dose through AddSingleDose, which works out the split inventory for that dose.
 * They then run a bulk-switch check and show the result in ctrlCurrentDoseBreakdown. They also
 * rewrite the RowFilter of the shared view dv to look up existing dose rows, and take their unit
 * types from inventoryDispense. Errors from every method are rethrown as TortaraException with
 * this class and method pushed onto the call stack.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Solsalio.Client.Pump;
using Solsalio.Remote.Shared;
using Solsalio.Integration;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using DateTime = System.DateTime;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
    public partial class DosingExceptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the planned doses for each of the txtDays days starting from dteStartOn, with
        /// up to four doses a day taken from the dose text boxes. It then runs the bulk switch and
        /// shows the breakdown. An empty dose box counts as zero and is skipped. A non-numeric
        /// entry in a box or in txtDays throws, and the error is wrapped as a TortaraException.
        /// </summary>
        private void FillReplaceDosesCollection()
        {
            // CURRENT_METHOD and CLASS_NAME label the exception in the catch blocks below.
            string CURRENT_METHOD = "FillReplaceDosesCollection";
            try
            {
                // iLastDoseNumber is the highest dose_number in dv's table and is the base
                // numbering for days that already have rows.
                int iLastDoseNumber = 0;
                int iInvUnitTypeId = 0;
                long i = 0;
                string sCurrentDate = "";
                int iDoseNumber1 = 0;
                // These flags start at 1 and drop to 0 once box 1, 2 or 3 adds a dose, so later
                // dose numbers close the gaps left by empty boxes. They are set before the first
                // day and never reset, but the same boxes are filled on every day, so each day
                // gets the same pattern.
                int iDoseNumber2 = 1;
                int iDoseNumber3 = 1;
                int iDose2Num = 1;
                double dblDos1Amt = 0;
                double dblDos2Amt = 0;
                double dblDos3Amt = 0;
                double dblDos4Amt = 0;
                bool bPatientMultiDosedOnDate = false;
                bool bHasRows = false;
                string sDate = "";

                // The aggregate filter keeps only rows whose dose_number equals the largest in the
                // table; if the table is empty, dv[0] throws and the error is wrapped below.
                dv.RowFilter = "dose_number = max(dose_number)";
                iLastDoseNumber = Convert.ToInt16(dv[0]["dose_number"]);

                // A dose number above 1 marks the patient as multi-dosed; the flag becomes each
                // new dose's split flag and is passed to the bulk switch.
                bPatientMultiDosedOnDate = iLastDoseNumber > 1;


                if(txtDose1A.Text.Length > 0)
                    dblDos1Amt = Convert.ToDouble(txtDose1A.Text);
                if (txtDose2A.Text.Length > 0)
                    dblDos2Amt = Convert.ToDouble(txtDose2A.Text);
                if (txtDose3A.Text.Length > 0)
                    dblDos3Amt = Convert.ToDouble(txtDose3A.Text);
                if (txtDose4A.Text.Length > 0)
                    dblDos4Amt = Convert.ToDouble(txtDose4A.Text);

                // Every replacement dose uses the take-out dispense unit type.
                iInvUnitTypeId = inventoryDispense.iTakeoutDispenseUnitType;

                // Clearing first means the breakdown shows only the doses built in this pass.
                singleDoseCollection.Clear();
					
                // The current day is held as a short date string and parsed back with
                // Convert.ToDateTime each time it is used.
                sCurrentDate = Convert.ToDateTime(dteStartOn.BindableValue.ToString()).ToShortDateString();

                // txtDays is parsed again on each check; 0 or a negative count adds no days, yet
                // the bulk switch and display still run on the empty list. With 3, the days are
                // the start date and the two days after it.
                for (i = 1; i <= Convert.ToInt16(txtDays.Text); i++)
                {	
                    // Builds a yyyyMMdd key, padding a one-digit month or day with a zero, so
                    // month 3 and day 7 add "03" and "07" after the year.
                    sDate = Convert.ToDateTime(sCurrentDate).Year.ToString();
                    if (Convert.ToDateTime(sCurrentDate).Month.ToString().Length == 1)
                        sDate += "0" + Convert.ToDateTime(sCurrentDate).Month.ToString();
                    else
                        sDate += Convert.ToDateTime(sCurrentDate).Month.ToString();
                    if (Convert.ToDateTime(sCurrentDate).Day.ToString().Length == 1)
                        sDate += "0" + Convert.ToDateTime(sCurrentDate).Day.ToString();							
                    else
                        sDate += Convert.ToDateTime(sCurrentDate).Day.ToString();
					
                    // The key goes into the filter unquoted, so take_on_date_short is compared as
                    // a number; dv keeps the last day's filter after the loop.
                    dv.RowFilter = "take_on_date_short = " + sDate ;
			
                    bHasRows = dv.Count > 0;
						
                    if (dblDos1Amt > 0)
                    {
                        // On a day that already has rows, numbering continues after
                        // iLastDoseNumber, the highest number over all dates rather than this
                        // day's; a new day starts at 1.
                        if(bHasRows)
                            iDoseNumber1 = iLastDoseNumber + 1;
                        else
                            iDoseNumber1 = 1; 
                        #region Add 1st dose
                        
                        iDose2Num = 0;
                        
                        // The dose date is the server's current date and the take-on date is the
                        // loop day; exception type 3, take-out true, special takeout false, and
                        // the multi-dose flag is the split flag.
                        AddSingleDose(dblDos1Amt, this.iDrugType, this.iDoseType, iInvUnitTypeId, MainSDIForm.CurrentPatientID, iDoseNumber1, Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sCurrentDate, false, sCurrentPhaseLevel, ((App)MainSDIForm.appObject).UserID, false, 0, 0, bPatientMultiDosedOnDate, false, 3, true);

                        #endregion        

                    }
                    if (dblDos2Amt > 0)
                    {
                        // If box 1 was used, this is 2 - 0 = 2; if box 1 was empty it is 2 - 1 =
                        // 1. When the day has rows, the result is added to iLastDoseNumber.
                        if (bHasRows)
                            iDoseNumber1 = iLastDoseNumber + 2 - iDose2Num ;
                        else
                            iDoseNumber1 =  2 - iDose2Num;
                        #region Add 2nd dose
                        iDoseNumber2 = 0;
                        AddSingleDose(dblDos2Amt, this.iDrugType, this.iDoseType, iInvUnitTypeId, MainSDIForm.CurrentPatientID, iDoseNumber1, Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sCurrentDate, false, sCurrentPhaseLevel, ((App)MainSDIForm.appObject).UserID, false, 0, 0, bPatientMultiDosedOnDate, false, 3, true);
                        #endregion
                    }
                    if (dblDos3Amt > 0)
                    {
                        // Trace: boxes 1 and 3 filled, day has rows, iLastDoseNumber 2, so dose 1
                        // gets 3 and dose 3 gets 2 + 3 - 0 - 1 = 4. Only box 3 filled on a new day
                        // gives 3 - 1 - 1 = 1.
                        if (bHasRows)
                            iDoseNumber1 = iLastDoseNumber + 3 - iDose2Num - iDoseNumber2 ;
                        else
                            iDoseNumber1 = 3 - iDose2Num - iDoseNumber2;
                        #region Add 3rd dose
                        iDoseNumber3 = 0;
                        AddSingleDose(dblDos3Amt, this.iDrugType, this.iDoseType, iInvUnitTypeId, MainSDIForm.CurrentPatientID, iDoseNumber1, Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sCurrentDate, false, sCurrentPhaseLevel, ((App)MainSDIForm.appObject).UserID, false, 0, 0, bPatientMultiDosedOnDate, false, 3, true);
                        #endregion
                    }

                    if (dblDos4Amt > 0)
                    {
                        // Dose 4 loses one number for each of boxes 1 to 3 left empty; with all
                        // four boxes filled on a new day the numbers are 1, 2, 3, 4.
                        if (bHasRows)
                            iDoseNumber1 = iLastDoseNumber + 4 - iDose2Num - iDoseNumber2 - iDoseNumber3 ;
                        else
                            iDoseNumber1 = 4 - iDose2Num - iDoseNumber2 - iDoseNumber3;

                        #region Add 4th dose
                        AddSingleDose(dblDos4Amt, this.iDrugType, this.iDoseType, iInvUnitTypeId, MainSDIForm.CurrentPatientID, iDoseNumber1, Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sCurrentDate, false, sCurrentPhaseLevel, ((App)MainSDIForm.appObject).UserID, false, 0, 0, bPatientMultiDosedOnDate, false, 3, true);
                        #endregion
                    }
                    //Increment current date by one day
                    sCurrentDate = Convert.ToDateTime(sCurrentDate).AddDays(1).ToShortDateString();

                }
                // Runs once after every day is added, so the availability check counts the whole
                // list; it may swap unit type 2 doses for unit type 1 copies.
                AutoSwitchToBulkForAddToExistingAndVomit( bPatientMultiDosedOnDate );

                // Shows the final list with the open bottles and dose types.
                ctrlCurrentDoseBreakdown.Display(singleDoseCollection, MainSDIForm.openBottleCollection, bReturnedEarly, MainSDIForm, MainSDIForm.doseTypeCollection);
                
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                // An exception already wrapped lower down gets this method pushed onto its call
                // stack and is rethrown rather than wrapped again.
                exc.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                // SQL errors are wrapped with an empty message so that callers only need to catch
                // TortaraException.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD, sqlExc);
            }
            catch (Exception e)
            {
                // Any other error, such as a bad number in a text box or an index past the end of
                // dv, is wrapped with an empty message.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD, e);
            }

        }

        /// <summary>
        /// Builds the list for a patient who returned early. It first copies each existing dose
        /// record as a skipped dose and counts it in DoseReturns. It then adds the amounts from
        /// dblDose1 to dblDose4 for each day, starting at today's server date, that has no rows in
        /// dv. After that it runs the returned-early bulk switch and shows the breakdown. Errors
        /// are rethrown as TortaraException.
        /// </summary>
        private void FillReturnedEarlyCollection()
        {
            string CURRENT_METHOD = "FillReturnedEarlyCollection";
            try
            {
                double dblDos1Amt = 0;
                double dblDos2Amt = 0;
                double dblDos3Amt = 0;
                double dblDos4Amt = 0;
                int iInvUnitTypeId = 0;
                bool bSpecialTakeout = false;
                string sCurrentDate = "";
                string sDate = "";
                long i = 0;
                bool bHasRows = false;
                bool bHasPatientMultiDosedOnDate = false;
                double noOfDays = 0;
                bool bHasTakeOutDoseToPatient = false;

                // Reset so DoseReturns counts only the rows copied in this call and repeated calls
                // do not add up.
                this.DoseReturns = 0;

                // Only positive field values are copied; zero or negative leaves the amount at 0,
                // and that dose is then never added.
                if (dblDose1 > 0)
                    dblDos1Amt = dblDose1;
                if (dblDose2 > 0)
                    dblDos2Amt = dblDose2;
                if (dblDose3 > 0)
                    dblDos3Amt = dblDose3;
                if (dblDose4 > 0)
                    dblDos4Amt = dblDose4;
                
                singleDoseCollection.Clear();
					
                // The first day is the server's current date, not a date taken from the form.
                sCurrentDate = Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString();

                #region Add how many doses they have returned
                // Each row of the first table of dsDoseRecords is re-added with its own types,
                // dates and flags and with skip set to true; a null column makes the Convert call
                // throw, and the error is wrapped.
                foreach (DataRow dr in dsDoseRecords.Tables[0].Rows)
                {
                    AddSingleDose(Convert.ToDouble(dr["dose_amount"]),
                        Convert.ToInt16(dr["drug_type_id"]), 
                        Convert.ToInt16(dr["primary_dose_type_id"]),
                        Convert.ToInt16(dr["inv_unit_type_id"]),
                        MainSDIForm.CurrentPatientID,
                        Convert.ToInt16(dr["dose_number"]),
                        Convert.ToString(Convert.ToDateTime(dr["dosed_date"]).ToShortDateString()), 
                        Convert.ToString(Convert.ToDateTime(dr["take_on_date"]).ToShortDateString()),
                        Convert.ToBoolean(dr["void"]), 
                        Convert.ToString(dr["current_phase"]), 
                        ((App)MainSDIForm.appObject).UserID,
                        Convert.ToBoolean(dr["special_takeout"]),
                        Convert.ToInt16(dr["doses_returned"]),
                        Convert.ToInt16(dr["empties_returned"]), 
                        Convert.ToBoolean(dr["split_dose"]), 
                        true,
                        Convert.ToInt16(dr["exception_type_id"]),
                        Convert.ToBoolean(dr["is_takeout"]));

                    DoseReturns++;
                }
                #endregion

                // When checked, dose 1 on the first day without rows is dispensed in-house instead
                // of as take-out.
                if (chkPatientDosingAtWindow.Checked)
                {
                    bHasPatientMultiDosedOnDate = true;
                }

                // The loop below runs from 0 to noOfDays inclusive, one pass per day starting
                // today, so noOfDays 2 covers today and the next two days and a negative value
                // covers none.
                noOfDays = CommonMethods.DateDiff(Convert.ToDateTime(CommonMethods.GetSystemDate(MainSDIForm.Server)), Convert.ToDateTime(this.dteReturnDate.BindableValue).AddDays(-1), "d"); 

                for (i = 0; i <= noOfDays; i++)
                {
                    sDate = Convert.ToDateTime(sCurrentDate).Year.ToString();
                    if (Convert.ToDateTime(sCurrentDate).Month.ToString().Length == 1)
                        sDate += "0" + Convert.ToDateTime(sCurrentDate).Month.ToString();
                    else
                        sDate += Convert.ToDateTime(sCurrentDate).Month.ToString();
                    if (Convert.ToDateTime(sCurrentDate).Day.ToString().Length == 1)
                        sDate += "0" + Convert.ToDateTime(sCurrentDate).Day.ToString();							
                    else
                        sDate += Convert.ToDateTime(sCurrentDate).Day.ToString();
					
                    dv.RowFilter = "take_on_date_short = " + sDate ;
			
                    bHasRows = dv.Count > 0;

                    // The amounts are fixed, so this flag is the same on every day: true when any
                    // of doses 2 to 4 is set. It becomes the split flag and is passed to the bulk
                    // switch.
                    if (dblDos2Amt > 0 || dblDos3Amt > 0 || dblDos4Amt > 0)
                        bHasTakeOutDoseToPatient = true;
                    else
                        bHasTakeOutDoseToPatient = false;
						
                    // Days that already have rows in dv get no new doses, and dose numbers here
                    // are fixed at 1 to 4 whatever boxes are empty.
                    if (dblDos1Amt > 0 && !bHasRows)
                    {
                        // Not at the window: take-out unit type and bSpecialTakeout true. At the
                        // window: in-house unit type and false, and the window flag is cleared, so
                        // only the first day without rows gets the in-house dose.
                        if (!bHasPatientMultiDosedOnDate)
                        {
                            iInvUnitTypeId = inventoryDispense.iTakeoutDispenseUnitType;
                            bSpecialTakeout = true;

                        }
                        else
                        {
                            iInvUnitTypeId = inventoryDispense.iInhouseDispenseUnitType;
                            bSpecialTakeout = false;
                            bHasPatientMultiDosedOnDate = false;

                        }
                        #region Add 1st dose
                        // The special-takeout argument is false here; bSpecialTakeout is passed as
                        // the last parameter, the take-out flag. The exception type is 4.
                        AddSingleDose(dblDos1Amt, this.iDrugType, this.iDoseType, iInvUnitTypeId, MainSDIForm.CurrentPatientID, 1, Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sCurrentDate, false, sCurrentPhaseLevel, ((App)MainSDIForm.appObject).UserID, false, 0, 0, bHasTakeOutDoseToPatient, false, 4, bSpecialTakeout);
                        #endregion        
                    }
                    if (dblDos2Amt > 0 && !bHasRows)
                    {
                        // Doses 2 to 4 always use the take-out unit type and pass take-out true.
                        iInvUnitTypeId = inventoryDispense.iTakeoutDispenseUnitType;

                        #region Add 2nd dose
                        AddSingleDose(dblDos2Amt, this.iDrugType, this.iDoseType, iInvUnitTypeId, MainSDIForm.CurrentPatientID, 2, Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sCurrentDate, false, sCurrentPhaseLevel, ((App)MainSDIForm.appObject).UserID, false, 0, 0, bHasTakeOutDoseToPatient, false, 4, true);
                        #endregion
                    }
                    if (dblDos3Amt > 0 && !bHasRows)
                    {
                        iInvUnitTypeId =  inventoryDispense.iTakeoutDispenseUnitType;
                        bSpecialTakeout = true;

                        #region Add 3rd dose
                        AddSingleDose(dblDos3Amt, this.iDrugType, this.iDoseType, iInvUnitTypeId, MainSDIForm.CurrentPatientID, 3, Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sCurrentDate, false, sCurrentPhaseLevel, ((App)MainSDIForm.appObject).UserID, false, 0, 0, bHasTakeOutDoseToPatient, false, 4, true);
                        #endregion
                    }

                    if (dblDos4Amt > 0 && !bHasRows)
                    {
                        iInvUnitTypeId = inventoryDispense.iTakeoutDispenseUnitType;
                        bSpecialTakeout = true;

                        #region Add 4th dose
                        AddSingleDose(dblDos4Amt, this.iDrugType, this.iDoseType, iInvUnitTypeId, MainSDIForm.CurrentPatientID, 4, Convert.ToDateTime(Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).ToString()).ToShortDateString(), sCurrentDate, false, sCurrentPhaseLevel, ((App)MainSDIForm.appObject).UserID, false, 0, 0, bHasTakeOutDoseToPatient, false, 4, true);
                        #endregion
                    }
                    //Increment current date by one day
                    sCurrentDate = Convert.ToDateTime(sCurrentDate).AddDays(1).ToShortDateString();

                }
                // Called after every day is added, with the flag value from the last pass.
                AutoSwitchToBulkForReturnedEarly(bHasTakeOutDoseToPatient);

                // Shows the skipped copies and the new doses together.
                ctrlCurrentDoseBreakdown.Display(singleDoseCollection, MainSDIForm.openBottleCollection, bReturnedEarly, MainSDIForm, MainSDIForm.doseTypeCollection);
                
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                // Adds this method to an already wrapped exception's call stack and rethrows it.
                exc.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD, sqlExc);
            }
            catch (Exception e)
            {
                // Other errors, such as a bad column value or a missing return date, are wrapped
                // with an empty message.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD, e);
            }

        }

        /// <summary>
        /// Builds one SingleDose from the arguments and appends it to singleDoseCollection with
        /// AddNew. Its parts come from doseTypeCollection.CalculateSplitInventory, using the
        /// amount, dose type, unit type, drug, the open bottles and the user's current location.
        /// Both date strings are parsed with Convert.ToDateTime, so they must be in a form the
        /// current culture reads.
        /// </summary>
        private void AddSingleDose(double dblDoseAmount, int iDrugTypeId, int iDoseTypeId, int iInvUnitTypeId, int iPatientID, int iDoseNumber, string dteDoseDate, string dteTakeOnDate, bool bVoid, string sCurrentPhase, int iDosedBy, bool bSpecialTakeout, int iDosesReturned, int iEmptiesReturned, bool bHasSplits, bool bSkipDose, int iExceptionTypeID, bool bisTakeOut)
        {
            string CURRENT_METHOD = "AddSingleDose";
            try
            {
                SplitInventory splitInv = new SplitInventory(((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
                // The result of this call replaces the object made on the line above and drives
                // the primary dose type, the description and the amount parts.
                splitInv = this.doseTypeCollection.CalculateSplitInventory(dblDoseAmount, iDoseTypeId, iInvUnitTypeId, iDrugTypeId, MainSDIForm.openBottleCollection, ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

                SingleDose dose = new SingleDose();
                dose.singleDoseAmounts = new SingleDoseAmountCollection();

                dose.TakeOut = bisTakeOut;

                dose.SkipDose = bSkipDose;
                dose.SpecialTakeout = bSpecialTakeout;
                dose.SplitDose = bHasSplits;
                dose.Void = bVoid;

                dose.DoseAmount = dblDoseAmount;
                dose.DoseDate = Convert.ToDateTime(dteDoseDate);
                dose.TakeOnDate = Convert.ToDateTime(dteTakeOnDate);
                dose.DosedBy = iDosedBy;
                dose.DoseNumber = iDoseNumber;
                dose.DosesReturned = iDosesReturned;
                dose.DrugTypeId = iDrugTypeId;
                dose.EmptiesReturned = iEmptiesReturned;
                dose.ExceptionTypeID = iExceptionTypeID;
                dose.InventoryUnitTypeId = iInvUnitTypeId;
                dose.PatientID = iPatientID;
                // The primary dose type comes from the split result, not from the iDoseTypeId
                // argument.
                dose.PrimaryDoseTypeId = splitInv.PrimaryDoseTypeId;
                dose.SplitInventoryDescription = splitInv.SplitInvDescription();
                // ID and TransactionHdrId start at 0 for every dose built here.
                dose.ID = 0;
                dose.TransactionHdrId = 0;
                dose.CurrentPhase = sCurrentPhase;

                // The primary part is always added; secondary and third parts are added only when
                // their amounts are above 0, and each is filled through this same primary variable
                // before its Add.
                SingleDoseAmount primary = new SingleDoseAmount();
                primary.DoseAmount = splitInv.PrimaryAmount;
                primary.DoseTypeID = splitInv.PrimaryDoseTypeId;
                primary.SourceBottleId = splitInv.PrimarySourceBulkBottleId;
                dose.singleDoseAmounts.Add(primary);

                if (splitInv.SecondaryAmount > 0)
                {

                    primary.DoseAmount = splitInv.SecondaryAmount;
                    primary.DoseTypeID = splitInv.SecondaryDoseTypeId;
                    primary.SourceBottleId = splitInv.SecondarySourceBulkBottleId;
                    dose.singleDoseAmounts.Add(primary);
                }
                if (splitInv.ThirdAmount > 0)
                {

                    primary.DoseAmount = splitInv.ThirdAmount;
                    primary.DoseTypeID = splitInv.ThirdDoseTypeId;
                    primary.SourceBottleId = splitInv.ThirdSourceBulkBottleId;
                    dose.singleDoseAmounts.Add(primary);
                }

                // The split result is also kept as the sole entry of a new split inventory
                // collection on the dose.
                dose.splitInventoryCollection = new Solsalio.Remote.Shared.Inventory.SplitInventoryCollection();
                dose.splitInventoryCollection.Add(splitInv);
                singleDoseCollection.AddNew(dose);

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD, sqlExc);
            }
            catch (Exception e)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD, e);
            }
        }
		
		
        /// <summary>
        /// Runs only when Auto_Switch_To_Bulk is set. It counts the list's doses by amount and asks
        /// the server for the units available at each amount. Where there are fewer units than
        /// doses, it replaces unit type 2 doses of that amount with copies that use unit type 1.
        /// Each replaced dose takes bHasSplitDose as its split flag.
        /// </summary>
        private void AutoSwitchToBulkForAddToExistingAndVomit(bool bHasSplitDose)
        {
            int iDrugTypeId;
            int iDoseTypeId;
            int iPatientId;
            string CURRENT_METHOD = "AutoSwitchToBulkForAddToExisting";
            try
            {
                if (inventoryDispense.Auto_Switch_To_Bulk)
                {
                    // The preference is read on each call into the field iUnitTrackingPreference
                    // and decides below whether the lookup is scoped to the patient.
                    iUnitTrackingPreference = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("UnitTrackingLevel");

                    DataSet ds = new DataSet();

                    iDrugTypeId = Convert.ToInt32(this.iDrugType);
                    iDoseTypeId = Convert.ToInt32(this.iDoseType);
                    iPatientId = MainSDIForm.CurrentPatientID;

                    Hashtable htDoseAmount = new Hashtable();

                    // Worked: amounts 10, 10, 15 give {10: 2, 15: 1}. When in-house dispensing
                    // uses unit type 1, only take-out doses are counted.
                    foreach (SingleDose d in singleDoseCollection)
                    {
                        if (inventoryDispense.iInhouseDispenseUnitType == 1 && !d.TakeOut)
                            continue;
                        // Keys are boxed doubles, so doses share a group only when their amounts
                        // are exactly equal.
                        if (htDoseAmount.Contains(d.DoseAmount))
                        {
                            int iCurrentQty = Convert.ToInt32(htDoseAmount[d.DoseAmount]);

                            // Remove then Add stores the count plus one under the same amount.
                            htDoseAmount.Remove(d.DoseAmount);
                            htDoseAmount.Add(d.DoseAmount, iCurrentQty + 1);
                        }
                        else
                        {
                            // When in-house dispensing uses unit type 1, only take-out doses start
                            // a new amount group or are counted in one (see the skip above).
                            if (inventoryDispense.iInhouseDispenseUnitType == 1)
                            {
                                if (d.TakeOut)
                                    htDoseAmount.Add(d.DoseAmount, 1);
                            }
                            else
                            {
                                htDoseAmount.Add(d.DoseAmount, 1);
                            }
                        }
                    }

                    foreach (DictionaryEntry de in htDoseAmount)
                    {
                        double pdblDoseAmount = Convert.ToDouble(de.Key);
                        int iQty = Convert.ToInt32(de.Value);
                        //0 = Patient
                        //1 = Totals
                        //2 = Townwide
                        //3 = Open Bottle 
                        //4 = AvailableToFill
                        if (iUnitTrackingPreference == ((int) EnumUnitTrackerLevel.OpenBottle))
                        {
                            // Open Bottle and Available To Fill pass the patient ID; Townwide and
                            // every other level pass 0. Task.Run(...).Result blocks the calling
                            // thread until the call returns, and a failure surfaces as an
                            // exception caught by the general catch.
                            ds = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p",
                                false, ((App)MainSDIForm.appObject).SiteID, iDrugTypeId, iDoseTypeId, pdblDoseAmount, iPatientId, null)).Result;
                        }
                        else if (iUnitTrackingPreference == ((int) EnumUnitTrackerLevel.AvailableToFill))
                        {
                            ds = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p",
                                false, ((App)MainSDIForm.appObject).SiteID, iDrugTypeId, iDoseTypeId, pdblDoseAmount, iPatientId, null)).Result;
                        }
                        else if (iUnitTrackingPreference == ((int) EnumUnitTrackerLevel.TownWide))
                        {
                            ds = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p",
                                false, ((App)MainSDIForm.appObject).SiteID, iDrugTypeId, iDoseTypeId, pdblDoseAmount, 0, null)).Result;
                        }
                        else
                        {
                            ds = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("inv_retrieve_select_units_p",
                                false, ((App)MainSDIForm.appObject).SiteID, iDrugTypeId, iDoseTypeId, pdblDoseAmount, 0, null)).Result;
                        }

                        // check records
                        if (ds != null)
                        {
                            // The number of rows in the first table is taken as the units
                            // available for this amount.
                            double iDoseAmt = Convert.ToDouble(de.Key);
                            int iQtyDoses = Convert.ToInt32(de.Value);

                                if (ds.Tables[0].Rows.Count > 0)
                                {
                                    // When the rows equal or exceed the doses needed, nothing is
                                    // switched for this amount.
                                    if (Convert.ToInt32(ds.Tables[0].Rows.Count) < iQtyDoses)
                                    {
                                        int iAvailableCount = Convert.ToInt32(ds.Tables[0].Rows.Count);

                                        // Worked: 5 doses of 10 needed and 3 rows give 2 to
                                        // switch; iQtyDoses is larger here, so Math.Abs does not
                                        // change the value.
                                        int iCountToSwitch = Math.Abs(iQtyDoses - iAvailableCount);

                                        // Walks from the end, so the last matching doses in the
                                        // list are switched first; the sds < Count test keeps the
                                        // index in range after a removal.
                                        for (int sds = singleDoseCollection.Count - 1; sds >= 0 && sds < singleDoseCollection.Count; sds--)
                                        {

                                            // Only unit type 2 doses of this amount are switched;
                                            // counted doses of other types are never changed, so
                                            // fewer than iCountToSwitch may be switched.
                                            if ((singleDoseCollection[sds].InventoryUnitTypeId == 2) && (singleDoseCollection[sds].DoseAmount == iDoseAmt))
                                            {
                                                // Cloned before removal so its values survive;
                                                // AddSingleDose rebuilds it with unit type 1 and a
                                                // new split calculation, and the full
                                                // DoseDate.ToString() is parsed back there.
                                                SingleDose sdose = (SingleDose)singleDoseCollection[sds].Clone();
                                                singleDoseCollection.Remove(singleDoseCollection[sds]);

                                                AddSingleDose(sdose.DoseAmount, sdose.DrugTypeId, sdose.PrimaryDoseTypeId, 1, sdose.PatientID, sdose.DoseNumber, sdose.DoseDate.ToString(), sdose.TakeOnDate.ToShortDateString(), sdose.Void, sdose.CurrentPhase, sdose.DosedBy, sdose.SpecialTakeout, sdose.DosesReturned, sdose.EmptiesReturned, bHasSplitDose, sdose.SkipDose, sdose.ExceptionTypeID, sdose.TakeOut);

                                                iCountToSwitch--;
                                                if (iCountToSwitch <= 0)
                                                    break;

                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // This branch runs when no units of this amount are available
                                    // at all, so every matching unit type 2 dose is switched. The
                                    // index is stepped back after a remove, so the dose that slides
                                    // into the removed slot is checked on this pass.
                                    for (int sds = 0; sds < singleDoseCollection.Count; sds++)
                                    {

                                        if ((singleDoseCollection[sds].InventoryUnitTypeId == 2) && (singleDoseCollection[sds].DoseAmount == iDoseAmt))
                                        {
                                            SingleDose sdose = (SingleDose)singleDoseCollection[sds].Clone();
                                            singleDoseCollection.Remove(singleDoseCollection[sds]);
                                            sds--;

                                            // The re-added dose has unit type 1, so it never
                                            // matches the test again and the forward loop ends.
                                            AddSingleDose(sdose.DoseAmount, sdose.DrugTypeId, sdose.PrimaryDoseTypeId, 1, sdose.PatientID, sdose.DoseNumber, sdose.DoseDate.ToString(), sdose.TakeOnDate.ToShortDateString(), sdose.Void, sdose.CurrentPhase, sdose.DosedBy, sdose.SpecialTakeout, sdose.DosesReturned, sdose.EmptiesReturned, bHasSplitDose, sdose.SkipDose, sdose.ExceptionTypeID, sdose.TakeOut);

                                        }
                                    }

                                }
                        }
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                // Adds this method to an already wrapped exception's call stack and rethrows it.
                exc.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlExc)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD, sqlExc);
            }
            catch (Exception e)
            {
                // Other errors, including a failed server call or a missing table in ds, are
                // wrapped with an empty message.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("",CLASS_NAME, CURRENT_METHOD, e);
            }
        }
    }
}

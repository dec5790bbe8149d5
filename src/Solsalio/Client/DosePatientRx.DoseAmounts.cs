/*
 * Builds the list of single doses for the current patient's dosing transaction from the dose
 * screen, and keeps the totals and the billing episode flag in step with that list.
 * FillSingleDosesCollection reads the four dose boxes, the take-out days and the clinic settings,
 * and rebuilds singleDoseCollection through AddSingleDose. It then trims zero doses, sets the
 * total label, applies remaining-mgs dosing through GetRemainingDosesNeeded, and refreshes the
 * inventory and summary views. The billing checks compare each dose date with episode date ranges
 * fetched from the server, and add or remove one temporary flag. GetRemainingDosesNeeded reads
 * dsHistoryForToday, which RetrieveHistoryForToday fills, so the retrieval must already have run
 * when the returned-early path is taken.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Solsalio.Common;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;
using Microsoft.Web.WebView2.Core;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using PureComponents.NicePanel;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.SignalR.Shared;
using System.Net.Mail;

namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Fields

        #endregion Private Fields

        /// <summary>
        /// Sums DoseAmount over singleDoseCollection and leaves out doses with SkipDose set. For
        /// example, doses of 60, 20 (skipped) and 20 give 80, and an empty collection gives 0.
        /// </summary>
        private double CalculateTotalMgs()
        {
            string FUNC_NAME = "CalculateTotalMgs()";
            try
            {
                double newSingleDosesTotalMgs = 0;

                foreach (SingleDose sd in singleDoseCollection)
                {
                    if (!sd.SkipDose)
                        newSingleDosesTotalMgs += sd.DoseAmount;
                }
                return newSingleDosesTotalMgs;
            }
            catch (TortaraException tortaraEx)
            {
                // An existing TortaraException gets this class and method pushed onto its call
                // stack before it is rethrown, so the chain of callers is recorded as it passes
                // up.
                tortaraEx.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw tortaraEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL errors and any other exception are wrapped in a new TortaraException, with
                // an empty message, naming this class and method.
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, e);
            }
        }

        /// <summary>
        /// Rebuilds singleDoseCollection from the screen in a fixed order: the in-clinic first
        /// dose, split doses 2 to 4, then take-out days. After that it applies pre-approved orders,
        /// drops zero amounts, totals, adjusts for remaining mgs and updates the inventory views.
        /// It returns without touching the collection when there is no dispense record, or when a
        /// dual dosing station has no nurse selected.
        /// </summary>
        private void FillSingleDosesCollection()
        {

            string FUNC_NAME = "FillSingleDosesCollection()";
            try
            {
                double dGetDose1 = 0.0;
                double dGetDose2 = 0.0;
                double dGetDose3 = 0.0;
                double dGetDose4 = 0.0;
                bool bIsSplitDose;
                bool bIsSplitDose2;
                bool bIsSplitDose3;
                int iCurrDose = 0;
                // This short date string is the dose date of every dose built here and the base
                // that take-out dates are counted from. It is parsed back with Convert.ToDateTime
                // under the same culture that formatted it.
                string strCurrentDate = MainSDIForm.CurrentDate.ToShortDateString();
                int iExceptionTypeID = 0;
                int iDaysEarly = 0;
                bool bIsTakeOut = false;
                bool bSkipDose = false;

                // The unit types given to every dose come from MaininventoryDispense, so without
                // it nothing can be built and the previous collection stays as it was.
                if (MaininventoryDispense == null)
                    return;

                //Daysearly
                if (lblDaysEarly.Text.Length > 0)
                    iDaysEarly = Convert.ToInt16(lblDaysEarly.Text);

                //Takeout
                if (nudTODays.Value > 0)
                    bIsTakeOut = true;
                else
                    bIsTakeOut = false;

                //Get Doses
                if (txtDose1.Text.Length > 0 && txtDose1.Text != ".")
                    dGetDose1 = Convert.ToDouble(txtDose1.Text);
                // An empty box or one holding only "." counts as 0. Any other text must parse as a
                // double, or Convert throws and the failure is wrapped below.
                if (txtDose2.Text.Length > 0 && txtDose2.Text != ".")
                    dGetDose2 = Convert.ToDouble(txtDose2.Text);
                if (txtDose3.Text.Length > 0 && txtDose3.Text != ".")
                    dGetDose3 = Convert.ToDouble(txtDose3.Text);
                if (txtDose4.Text.Length > 0 && txtDose4.Text != ".")
                    dGetDose4 = Convert.ToDouble(txtDose4.Text);

                // The split flag is set only for a value above 0, so a box holding 0 or a negative
                // number adds no dose 2. bIsSplitDose is also passed along with every dose built
                // below, take-outs included.
                if (txtDose2.Text.Length > 0 && txtDose2.Text != ".")
                {
                    if (Convert.ToDouble(txtDose2.Text) > 0)
                        bIsSplitDose = true;
                    else
                        bIsSplitDose = false;
                }
                else
                    bIsSplitDose = false;

                // Same rule for box 3: it yields a dose only when its value is above 0.
                if (txtDose3.Text.Length > 0 && txtDose3.Text != ".")
                {
                    if (Convert.ToDouble(txtDose3.Text) > 0)
                        bIsSplitDose2 = true;
                    else
                        bIsSplitDose2 = false;
                }
                else
                    bIsSplitDose2 = false;

                // Same rule for box 4: it yields a dose only when its value is above 0.
                if (txtDose4.Text.Length > 0 && txtDose4.Text != ".")
                {
                    if (Convert.ToDouble(txtDose4.Text) > 0)
                        bIsSplitDose3 = true;
                    else
                        bIsSplitDose3 = false;
                }
                else
                    bIsSplitDose3 = false;

                if (txtEmptyBottles.Text.Length > 0)
                    iDaysEarly = Convert.ToInt16(txtEmptyBottles.Text);

                bSkipDose = false;

                // With the DualDosingStation preference, a negative selected value in
                // cboAdministeredBy shows a message and stops here. This happens before the
                // collection is cleared, so the doses from the last rebuild stay in place.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DualDosingStation"))
                {
                    if (Convert.ToInt16(cboAdministeredBy.SelectedValue) < 0)
                    {
                        MessageBox.Show("Please select an 'Administered By' Nurse before performing an exception'", "Administered By Needed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }
                    Convert.ToInt16(cboAdministeredBy.SelectedValue);
                }
                else
                {
                    int iUser = ((App)MainSDIForm.appObject).UserID;
                }

                // Clearing comes only after every input check, so each call that gets this far
                // rebuilds the list from nothing rather than adding to it.
                singleDoseCollection.Clear();

                // Dose 1 is added only when dose.iMaxDoseNumber is below 1 or remaining-mgs dosing
                // is on. It uses the in-house unit type and today as both its dose date and its
                // take-on date.
                if (dose.iMaxDoseNumber < 1 || (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseRemainingMgsDosing")))
                {

                    bSkipDose = false;

                    AddSingleDose(dGetDose1, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                                   MaininventoryDispense.iInhouseDispenseUnitType, MainSDIForm.CurrentPatientID, 1, strCurrentDate, strCurrentDate,
                                   false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, false, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, bSkipDose);
                    iCurrDose--;
                }

                // Split doses use the in-house split unit type. The bSkipDose value passed with
                // them is false only when dose.doseInfo.bDoseInClinic is true.
                if (bIsSplitDose)
                {
                    if (dose.doseInfo.bDoseInClinic == true)
                        bSkipDose = false;
                    else
                        bSkipDose = true;

                    AddSingleDose(dGetDose2, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                                   MaininventoryDispense.iInhouseSplitDispenseUnitType, MainSDIForm.CurrentPatientID, 2, strCurrentDate, strCurrentDate,
                                   false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, false, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, bSkipDose);
                    iCurrDose--;
                }

                // Dose 3 follows the same rule as dose 2 and is numbered 3. It passes
                // bIsSplitDose, not bIsSplitDose2, as the split flag.
                if (bIsSplitDose2)
                {
                    if (dose.doseInfo.bDoseInClinic == true)
                        bSkipDose = false;
                    else
                        bSkipDose = true;

                    AddSingleDose(dGetDose3, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                                   MaininventoryDispense.iInhouseSplitDispenseUnitType, MainSDIForm.CurrentPatientID, 3, strCurrentDate, strCurrentDate,
                                   false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, false, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, bSkipDose);
                    iCurrDose--;
                }

                // Dose 4 follows the same rule and is numbered 4, again passing bIsSplitDose as
                // the split flag.
                if (bIsSplitDose3)
                {
                    if (dose.doseInfo.bDoseInClinic == true)
                        bSkipDose = false;
                    else
                        bSkipDose = true;

                    AddSingleDose(dGetDose4, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                                   MaininventoryDispense.iInhouseSplitDispenseUnitType, MainSDIForm.CurrentPatientID, 4, strCurrentDate, strCurrentDate,
                                   false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, false, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, bSkipDose);
                    iCurrDose--;
                }

                // Take-out doses use the take-out unit type. When the patient is dosed in clinic,
                // their amounts come from dose.doseInfo rather than from the four boxes.
                if (bIsTakeOut)
                {
                    if (dose.doseInfo.bDoseInClinic)
                    {
                        dGetDose1 = dose.doseInfo.dblDose1;
                        dGetDose2 = dose.doseInfo.dblDose2;
                        dGetDose3 = dose.doseInfo.dblDose3;
                        dGetDose4 = dose.doseInfo.dblDose4;
                    }

                    bool bSpecialTakeOut = false;


                    // Take-out days run from 1 to nudTODays, so today is never a take-out date.
                    // With 2 days, the take-on dates are today plus 1 and today plus 2.
                    for (int i = 1; i <= Convert.ToInt16(nudTODays.Value); i++)
                    {
                        string strNewDate = Convert.ToDateTime(strCurrentDate).AddDays(i).ToShortDateString();

                        // IsSpecialTakeout is asked per date only when lblSpecialTO holds a
                        // positive number. Otherwise bSpecialTakeOut stays false for every day.
                        if (lblSpecialTO.Text.Length > 0 && Convert.ToInt16(lblSpecialTO.Text) > 0)
                            bSpecialTakeOut = IsSpecialTakeout(Convert.ToInt16(lblSpecialTO.Text), Convert.ToInt16(nudTODays.Value), strNewDate, strCurrentDate);

                        // With bSplitClinicOnly, the four amounts go out as one take-out dose
                        // numbered 1 per day, so 50, 30, 0 and 0 become a single 80, and false is
                        // passed for special takeout. Otherwise four take-out doses numbered 1 to
                        // 4 are added per day, and the zero ones are removed further down.
                        if (dose.doseInfo.bSplitClinicOnly == true)
                        {
                            AddSingleDose((dGetDose1 + dGetDose2 + dGetDose3 + dGetDose4), Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue), 
                                MaininventoryDispense.iTakeoutDispenseUnitType, MainSDIForm.CurrentPatientID, 1, strCurrentDate, Convert.ToDateTime(strCurrentDate).AddDays(i).ToShortDateString(),
                                false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, false, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, true);
                            iCurrDose--;
                        }
                        else
                        {
                            AddSingleDose(dGetDose1, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                                        MaininventoryDispense.iTakeoutDispenseUnitType, MainSDIForm.CurrentPatientID, 1, strCurrentDate, Convert.ToDateTime(strCurrentDate).AddDays(i).ToShortDateString(),
                                        false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, bSpecialTakeOut, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, true);
                            iCurrDose--;

                            AddSingleDose(dGetDose2, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                                        MaininventoryDispense.iTakeoutDispenseUnitType, MainSDIForm.CurrentPatientID, 2, strCurrentDate, Convert.ToDateTime(strCurrentDate).AddDays(i).ToShortDateString(),
                                        false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, bSpecialTakeOut, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, true);
                            iCurrDose--;

                            AddSingleDose(dGetDose3, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                                        MaininventoryDispense.iTakeoutDispenseUnitType, MainSDIForm.CurrentPatientID, 3, strCurrentDate, Convert.ToDateTime(strCurrentDate).AddDays(i).ToShortDateString(),
                                        false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, bSpecialTakeOut, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, true);
                            iCurrDose--;

                            AddSingleDose(dGetDose4, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue),
                                        MaininventoryDispense.iTakeoutDispenseUnitType, MainSDIForm.CurrentPatientID, 4, strCurrentDate, Convert.ToDateTime(strCurrentDate).AddDays(i).ToShortDateString(),
                                        false, lblCurrentPhaseLevel.Text, ((App)MainSDIForm.appObject).UserID, bSpecialTakeOut, iExceptionTypeID, iDaysEarly, bIsSplitDose, (iCurrDose > 0), 0, true);
                            iCurrDose--;
                        }
                    }
                }

                // Zero-amount doses are dropped after pre-approved orders are applied and after
                // the take-out loop, which adds four per day whether or not the boxes are filled.
                // After the total label is set, GetRemainingDosesNeeded may change the collection
                // and the label again. The summary control is repainted only when its tab is the
                // selected one.
                ApplyPreApprovedOrders();

                //Remove all doses that are 0
                singleDoseCollection.RemoveAll(d => d.DoseAmount == 0);

                //calculate totalmgs
                lblTotalMgs.Text = CalculateTotalMgs().ToString();

                //handle skip doses multiple days
                GetRemainingDosesNeeded();

                //Check Unit Inventory
                CheckUnitInventoryLevels(bIsSplitDose);

                //Units Available Tab
                SetUpUnitsAvailTab();

                //Dosing Summary Tab
                if (TCInfo.SelectedTab == tabDoseSummary)
                    ctrlDosingSummary.Display(MainSDIForm, singleDoseCollection, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue), dose.doseInfo.iPhaseType, MainSDIForm.inventoryDispenseCollection);
            }
            catch (TortaraException tortaraEx)
            {
                tortaraEx.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw tortaraEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, e);
            }
        }

        /// <summary>
        /// Keeps at most one billing episode flag. While some dose is uncovered and no flag exists
        /// yet, it adds one, passing 1 when _stopDoseWhenMissingBE is set and 2 otherwise. It also
        /// places that flag on dose.flagCollection as a temporary flag when that collection exists.
        /// </summary>
        private void CheckBillingEpisodeFlags()
        {
            string FUNC_NAME = "CheckBillingEpisodeFlags";

            try
            {
                if (!CheckBillingEpisodes())
                {
                    if (_stopDoseWhenMissingBE)
                    {
                        // The count check stops repeated calls from stacking a second flag while
                        // the dose stays uncovered.
                        if (billingEpisodeFlagCollection.Count == 0)
                        {
                            AddBillingEpisodeFlag("One or more doses in this transaction are not covered by a current Billing Episode", 1);
                            if ((dose.flagCollection) != null)
                            {
                                this.dose.flagCollection.AddTemporaryFlag(billingEpisodeFlagCollection[0]);
                            }
                        }
                    }
                    else
                    {
                        if (billingEpisodeFlagCollection.Count == 0)
                        {
                            AddBillingEpisodeFlag("One or more doses in this transaction are not covered by a current Billing Episode", 2);
                            if ((dose.flagCollection) != null)
                            {
                                this.dose.flagCollection.AddTemporaryFlag(billingEpisodeFlagCollection[billingEpisodeFlagCollection.Count - 1]);
                            }
                        }
                    }
                }
                else
                {
                    // Once every dose is covered, the temporary flag is removed and the list is
                    // emptied. billingEpisodeFlagHasShown is reset so a later gap can be reported
                    // again.
                    if (billingEpisodeFlagCollection.Count > 0)
                    {
                        dose.flagCollection.RemoveTemporaryFlag(billingEpisodeFlagCollection[0]);
                        billingEpisodeFlagCollection.Clear();
                        billingEpisodeFlagHasShown = false;
                    }
                }
                return;
            }
            catch (TortaraException tortaraEx)
            {
                tortaraEx.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw tortaraEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, e);
            }
            finally
            {
                // Runs on every exit, thrown or not, and sets the form cursor back to the default.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// True when every dose of this transaction falls on a day a billing episode covers; an
        /// episode with no expiration date is open-ended. The episodes are read once from the
        /// current date through the last dose date and kept until the screen is refreshed.
        /// </summary>
        private bool CheckBillingEpisodes()
        {
            string FUNC_NAME = "CheckBillingEpisodes";

            try
            {
                // With no doses there is nothing to cover, so the check passes.
                if (singleDoseCollection == null || singleDoseCollection.Count == 0)
                    return true;

                // A null table means the episodes have not been read yet. The range runs from the
                // current date to the latest dose date, so today plus three take-out days reads
                // four days.
                if (billingEpisodeDates == null)
                {
                    DateTime fromDate = MainSDIForm.CurrentDate.Date;
                    DateTime toDate = fromDate;
                    foreach (SingleDose singleDose in singleDoseCollection)
                    {
                        if (singleDose.DoseDate.Date > toDate)
                            toDate = singleDose.DoseDate.Date;
                    }

                    // The call runs on the thread pool while the form blocks on Result until it
                    // returns. A failure arrives as an AggregateException, which the general catch
                    // wraps.
                    DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("billing_episode_dates_retrieve_p", false, MainSDIForm.CurrentPatientID, fromDate, toDate)).Result;
                    // A result with no tables becomes an empty table, so any dose then counts as
                    // uncovered and the method returns false.
                    billingEpisodeDates = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
                }

                foreach (SingleDose singleDose in singleDoseCollection)
                {
                    bool covered = false;
                    foreach (DataRow row in billingEpisodeDates.Rows)
                    {
                        DateTime start = Convert.ToDateTime(row["effective_date"]).Date;
                        DateTime end = row["expiration_date"] == DBNull.Value ? DateTime.MaxValue : Convert.ToDateTime(row["expiration_date"]).Date;
                        // Both ends of the range are inclusive. An episode from the 1st to the
                        // 10th covers a dose on the 10th but not one on the 11th.
                        if (singleDose.DoseDate.Date >= start && singleDose.DoseDate.Date <= end)
                        {
                            covered = true;
                            break;
                        }
                    }
                    // The first uncovered dose decides the answer, and the later doses are not
                    // checked.
                    if (!covered)
                        return false;
                }
                return true;
            }
            catch (TortaraException tortaraEx)
            {
                tortaraEx.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw tortaraEx;
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, e);
            }
        }

        /// <summary>
        /// The total of the dose amounts of this transaction, skipped doses included.
        /// </summary>
        private double SumDoseAmounts()
        {
            double total = 0;
            foreach (SingleDose singleDose in singleDoseCollection)
            {
                // Unlike CalculateTotalMgs there is no SkipDose filter, so 60 plus a skipped 20
                // gives 80 here.
                total += singleDose.DoseAmount;
            }
            return total;
        }

        /// <summary>
        /// Loads today's remaining-mgs dosing history for the current patient into
        /// dsHistoryForToday. The day is taken from the system clock, not from
        /// MainSDIForm.CurrentDate.
        /// </summary>
        private void RetrieveHistoryForToday()
        {
            string FUNC_NAME = "RetrieveHistoryForToday";

            try
            {
                // If the server call throws, dsHistoryForToday is left as this new DataSet with no
                // tables.
                dsHistoryForToday = new DataSet();

                dsHistoryForToday = Task.Run(()=> RemoteDataAccessServiceWrapper.GetData("Get_Remaining_Mgs_Dosing_History_Retrieve_p", false,
                                    MainSDIForm.CurrentPatientID, System.DateTime.Now.ToShortDateString())).Result;

            }
            catch (TortaraException tortaraEx)
            {
                tortaraEx.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw tortaraEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, e);
            }
        }

        /// <summary>
        /// Acts only under the UseRemainingMgsDosing preference. When bReturnedEarly is set, it
        /// takes away what history already shows was dosed on each date and rewrites the dose boxes
        /// and labels. It ends by removing zero-amount doses, whether or not bReturnedEarly is set.
        /// </summary>
        private void GetRemainingDosesNeeded()
        {
            string FUNC_NAME = "GetRemainingDosesNeeded";

            try
            {
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseRemainingMgsDosing"))
                {
                    double dGrabRemainingDoses = 0.0;
                    if (bReturnedEarly)
                    {
                        //calculate how many mgs to dose for each day
                        Hashtable htNewDoses = new Hashtable();  //contains dates with how many mgs need to be dosed
                        Hashtable htRegularDoses = new Hashtable(); //contains dates with how many mgs would have been dosed

                        // Totals the history rows per short date string, so rows of 40 and 20 on
                        // one day give 60 under that day's key. An existing key is updated by
                        // removing it and adding it back with the new sum.
                        for (int i = 0; i < dsHistoryForToday.Tables[0].Rows.Count; i++)
                        {
                            if (htNewDoses.ContainsKey(Convert.ToDateTime(dsHistoryForToday.Tables[0].Rows[i]["take_on_date"]).ToShortDateString()))
                            {
                                double dblDayTotal = Convert.ToDouble(htNewDoses[Convert.ToDateTime(dsHistoryForToday.Tables[0].Rows[i]["take_on_date"]).ToShortDateString()]) + Convert.ToDouble(dsHistoryForToday.Tables[0].Rows[i]["dose_amount"]);
                                htNewDoses.Remove(Convert.ToDateTime(dsHistoryForToday.Tables[0].Rows[i]["take_on_date"]).ToShortDateString());
                                htNewDoses.Add(Convert.ToDateTime(dsHistoryForToday.Tables[0].Rows[i]["take_on_date"]).ToShortDateString(), dblDayTotal);
                            }
                            else
                                htNewDoses.Add(Convert.ToDateTime(dsHistoryForToday.Tables[0].Rows[i]["take_on_date"]).ToShortDateString(), dsHistoryForToday.Tables[0].Rows[i]["dose_amount"]);
                        }

                        // Per date, the planned total is the current daily dosage, however many
                        // doses the date holds. For example, a daily dosage of 80 given as 50 and
                        // 30 on one day gives 80. It stays 80 after the first dose box is rewritten
                        // with the remaining amount below.
                        for (int i = 0; i < singleDoseCollection.Count; i++)
                        {
                            // Only the first dose seen on a date adds that date. Its planned total
                            // is the current daily dosage, not the sum of that date's doses.
                            if (!htRegularDoses.ContainsKey(Convert.ToDateTime(singleDoseCollection[i].TakeOnDate).ToShortDateString()))
                                htRegularDoses.Add(Convert.ToDateTime(singleDoseCollection[i].TakeOnDate).ToShortDateString(), dose.doseInfo.dblCurrentDosage);
                        }

                        foreach (DictionaryEntry de in htRegularDoses)
                        {
                            // Dates with no history rows are left as they are.
                            if (htNewDoses.ContainsKey(de.Key))
                            {
                                // The amount still owed for the date is the planned total minus
                                // what history already shows, e.g. 80 planned and 60 already
                                // recorded leaves 20.
                                double diff = Convert.ToDouble(de.Value) - Convert.ToDouble(htNewDoses[de.Key]);

                                // When something is still owed, every dose on the date is replaced
                                // with one dose of the difference.
                                if (diff > 0)
                                {
                                    SingleDose sdTemp = new SingleDose();
                                    for (int i = 0; i < singleDoseCollection.Count; i++)
                                    {
                                        // When the collection holds a dose whose take-on date
                                        // equals today at midnight, dGrabRemainingDoses takes this
                                        // date's diff.
                                        if (singleDoseCollection[i].TakeOnDate == Convert.ToDateTime(System.DateTime.Now.ToShortDateString()))
                                            dGrabRemainingDoses = diff;

                                        if (Convert.ToDateTime(singleDoseCollection[i].TakeOnDate).ToShortDateString() == Convert.ToDateTime(de.Key).ToShortDateString())
                                        {
                                            // sdTemp ends up as the last dose removed for the
                                            // date, and its fields seed the replacement. The i--
                                            // keeps the index on the element that moved into the
                                            // freed slot.
                                            sdTemp = singleDoseCollection[i];
                                            singleDoseCollection.Remove(singleDoseCollection[i]);
                                            i--;
                                        }
                                    }

                                    lblSpecialMessage.Visible = false;

                                    // The replacement dose carries diff as its amount and is
                                    // passed false in the position where the fill path passes the
                                    // split flag.
                                    AddSingleDose(diff, sdTemp.DrugTypeId, sdTemp.PrimaryDoseTypeId, sdTemp.InventoryUnitTypeId, sdTemp.PatientID, sdTemp.DoseNumber, sdTemp.DoseDate.ToString(),
                                    sdTemp.TakeOnDate.ToShortDateString(), sdTemp.Void, sdTemp.CurrentPhase, sdTemp.DosedBy, sdTemp.SpecialTakeout, sdTemp.DosesReturned, sdTemp.EmptiesReturned, false, sdTemp.SkipDose,
                                    sdTemp.ExceptionTypeID, sdTemp.TakeOut);
                                    // This file only ever sets this flag to true, recording that a
                                    // remaining-mgs amount replaced the planned doses.
                                    usingSpecialRemainingMgsException = true;
                                }
                                else
                                {
                                    // When history already meets or passes the planned total, as
                                    // with 80 planned and 90 recorded, every dose on that date is
                                    // removed.
                                    for (int i = 0; i < singleDoseCollection.Count; i++)
                                    {
                                        if (Convert.ToDateTime(singleDoseCollection[i].TakeOnDate).ToShortDateString() == Convert.ToDateTime(de.Key).ToShortDateString())
                                        {
                                            singleDoseCollection.Remove(singleDoseCollection[i]);
                                            i--;
                                        }
                                    }
                                }
                            }
                        }

                        // Dose box 1 gets dGrabRemainingDoses, which stays 0 when no today dose
                        // owed anything. The daily and total labels are then recomputed because
                        // the collection changed.
                        RefreshDoseAmountsNeeded(dGrabRemainingDoses);

                        lblDailyDose.Text = CalculateDailyDosage().ToString();
                        lblTotalMgs.Text = CalculateTotalMgs().ToString();
                    }

                    // Stepping the index back after each removal keeps the next element from being
                    // skipped.
                    for (int i = 0; i < singleDoseCollection.Count; i++)
                    {
                        if (singleDoseCollection[i].DoseAmount == 0)
                        {
                            singleDoseCollection.Remove(singleDoseCollection[i]);
                            i--;
                        }

                    }
                }
            }
            catch (TortaraException tortaraEx)
            {
                tortaraEx.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw tortaraEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, e);
            }
        } //End GetRemainingDosesNeeded

        /// <summary>
        /// Writes the amount into dose box 1 and its label and blanks boxes 2 to 4. bIsLoading is
        /// raised around the writes and lowered in the try body, so a throw leaves it raised.
        /// </summary>
        private void RefreshDoseAmountsNeeded(double DoseDayAmount)
        {
            string FUNC_NAME = "RefreshDoseAmountsNeeded";

            try
            {
                bIsLoading = true;
                txtDose1.Text = DoseDayAmount.ToString();
                lblDose1.Text = DoseDayAmount.ToString();

                txtDose2.Text = "";
                lblDose2.Text = "";

                txtDose3.Text = "";
                lblDose3.Text = "";

                txtDose4.Text = "";
                lblDose4.Text = "";
                bIsLoading = false;
            }
            catch (TortaraException tortaraEx)
            {
                tortaraEx.CallStack.Push(CLASS_NAME, FUNC_NAME);
                throw tortaraEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, sqlEx);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, FUNC_NAME, e);
            }
        } //RefreshDoseAmountsNeeded
    }
}

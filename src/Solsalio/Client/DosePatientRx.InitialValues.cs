/*
 * Fills the dosing screen of this partial form from the already loaded dose object and the site
 * preferences, and sets up the units-available list and the collecting-party data.
 * LoadInitialValues takes the main path: it loads collecting parties, sets the return date and
 * takeout days, and looks up the inventory dispense record. It then runs the financial detox and
 * grace period checks, fills the last-dose and dose fields, and decides whether the patient
 * returned early or already received all prescribed mgs. It finishes with demographics and
 * recalculates daily dose and takeouts. It shares form state such as bIsLoading,
 * GracePeriodCheckCount, FlagsHaveShown and inventoryDispense with the rest of the class. Server
 * calls run through Task.Run(...).Result, which blocks the UI thread until they finish, and every
 * method wraps its errors in a TortaraException tagged with the class and method name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Resources;

using Tortara.Framework.Report;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.SignalR.Shared;


using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.Dosing;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Authentication;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Solsalio.Client.Pump;
using PureComponents.NicePanel;


namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Methods
        /// <summary>
        /// Copies values from dose into the controls, and can open the Titrate/Detox dialog and
        /// call RefreshScreen partway through; the wait cursor set below is restored in the finally
        /// block even when an exception is rethrown.
        /// </summary>
        private void LoadInitialValues()
		{
            // Used only to tag exceptions in the catch blocks at the end.
            string sMethodName = "LoadInitialValues()";
			try
			{
                // Both special-message flags are cleared at the start of every load, so values
                // from an earlier load of this form do not carry over.
                bGuestDoseTakeoutsAdjustedSpecialMessage = false;
                usingSpecialRemainingMgsException = false;

                Cursor = Cursors.WaitCursor;

                // Read from the DosingNoBillingEpisodeFlag preference on every load; this method
                // stores it but does not use it.
                _stopDoseWhenMissingBE = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DosingNoBillingEpisodeFlag");

                // bIsLoading stays true while controls are filled; it drops to false only around
                // SetInventoryLevels and again after the summary control is displayed near the
                // end.
                bIsLoading = true;

                // Collecting parties are loaded first, and only when the DoseCollectorRequired
                // preference is on.
                LoadPatientCollectingParty();

				cboIDType.Enabled = false;

                // An empty sReturnDate means no stored return date, and dose.dteReturnDate is used
                // instead.
                string strReturnDate = dose.doseInfo.sReturnDate;

                if (strReturnDate.Length > 0)
                {
                    // The stored return date is kept only when it is after the server's current
                    // date; a past or current date falls back to dose.dteReturnDate. A string that
                    // Convert.ToDateTime cannot parse throws and is wrapped by the general catch.
                    if (Tortara.Framework.Common.CommonMethods.IsDateInFuture(Convert.ToDateTime(strReturnDate).ToShortDateString(), MainSDIForm.CurrentDate.ToString(), false, MainSDIForm.Server))
                    {
                        dteReturnDate.BindableValue = Convert.ToDateTime(strReturnDate);
                    }
                    else
                    {
                        dteReturnDate.BindableValue = Convert.ToDateTime(dose.dteReturnDate);
                    }
                }
                else
                {
                    // With no stored date, dose.dteReturnDate is bound as it is, without
                    // conversion.
                    dteReturnDate.BindableValue = dose.dteReturnDate;
                }

                //Setup the TO Days value
                if (dose.iTakeOuts == -1)
                {
                    // A takeout count of -1 shows 0 days, locks the box and colors it blue. Any
                    // other count goes through Convert.ToInt16, so a value outside the Int16 range
                    // throws OverflowException.
                    nudTODays.Value = 0;
                    nudTODays.Enabled = false;
                    nudTODays.ForeColor = Color.RoyalBlue;
                }
                else
                {
                    nudTODays.Value = Convert.ToInt16(dose.iTakeOuts);
                }
                
                // Looked up by drug type, dose type, phase type and the current site location; a
                // null result skips the single-dose prefill and empties the units list later.
                inventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(dose.doseInfo.iDrugType, dose.doseInfo.iDoseType, dose.doseInfo.iPhaseType, 
                    ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

                // Same lookup with the same arguments, stored in a second field; this method reads
                // only inventoryDispense afterwards.
                MaininventoryDispense = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(dose.doseInfo.iDrugType, dose.doseInfo.iDoseType, dose.doseInfo.iPhaseType, 
                    ((App)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

                // A count of 0 runs the full grace period check; once the count is set to 1, later
                // loads run only the reverse-detox check in the else branch. If UseGracePeriod is
                // off, the count stays 0 and the preference is checked again on the next load.
                if (GracePeriodCheckCount == 0)
                {
                    if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseGracePeriod"))
                    {
                        // Set before any dialog opens, so a later load of this form does not
                        // prompt to start a detox again.
                        GracePeriodCheckCount = 1;

                        //Check if the patient is currently going through a Financial Detox, then ensure the balance still is above the current Detox Reverse amount
                        if (dose.titrateOrder != null && dose.titrateOrder.lOrderID > 0 && dose.titrateOrder.eOrderTypeID == (int)OrderTypes.enuFinancialDetox)
                        {
                            //Check if the patient's current balance is less than or equal to the reverse amount, indicating they are able to reverse their detox
                            if (dose.paymentInfo.current_balance <= dose.gracePeriod.dblReverseAmount)
                            {
                                DialogResult result = DialogResult.None;

                                // Example: a balance of 50 against a reverse amount of 75 passes
                                // the <= test and the user is offered the reversal; a balance of
                                // 80 does not.
                                result = MessageBox.Show("This patient has lowered their balance to or below the reverse amount to reverse their Financial Detox. " +
                                                         "Do you wish to reverse their Financial Detox now?", "Reverse Financial Detox?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                if (result == DialogResult.Yes)
                                {
                                    // DeleteOrder runs on a pool thread and .Result blocks until
                                    // it returns; a status other than 0 is treated as a failed
                                    // delete.
                                    int iStatus = Task.Run(() => OrderServiceWrapper.DeleteOrder(Convert.ToInt32(dose.titrateOrder.lOrderID), ((App)MainSDIForm.appObject).UserID)).Result;

                                    if (iStatus != 0)
                                    {
                                        MessageBox.Show("There was an error attempting to delete the current Financial Detox Schedule. Please close the screen and try again and contact customer support if you continue to receive this message.",
                                            "Delete Financial Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                    else
                                    {
                                        // After a successful delete, the dialog opens in
                                        // ReverseFinancialDetox mode with the order ID and last
                                        // dose amount passed as strings, then the dose info is
                                        // flagged for refresh and the screen is redrawn.
                                        MainSDIForm.ShowDialogDoc("Solsalio.Client.TitrateDetox", "Titrate/Detox", 100, false, 0, 0, "ReverseFinancialDetox", Convert.ToString(dose.titrateOrder.lOrderID), Convert.ToString(dose.lastDose.dblDoseAmount));
                                        NeedsDoseInfoRefresh = true;
                                        RefreshScreen();
                                    }
                                }

                                // Cleared whether the user answered Yes or No and whether the
                                // delete succeeded.
                                bFinancialDetoxFlag = false;
                            }
                            else
                            {
                                // A balance still above the reverse amount also leaves the flag
                                // false; the detox order stays in place.
                                bFinancialDetoxFlag = false;
                            }
                        }
                        //Check if the patient has a grace period end date, but no financial detox, then check if they are past the grace period and must start a detox before dosing
                        else if (dose.gracePeriod.sEndGraceDate.Length > 0 && dose.paymentInfo.current_balance >= dose.gracePeriod.dblStartingAmount &&
                                           Tortara.Framework.Common.CommonMethods.DateDiff(Convert.ToDateTime(dose.gracePeriod.sEndGraceDate), MainSDIForm.CurrentDate, "d") >= 0 &&
                                           Convert.ToDouble(dose.doseInfo.dblDose1 + dose.doseInfo.dblDose2 + dose.doseInfo.dblDose3 + dose.doseInfo.dblDose4) > 0)
                        {
                            // This branch needs a non-empty grace end date, a balance at or above
                            // the starting amount, a day difference from the grace end date to the
                            // current date of 0 or more, and a positive sum of the four doses.
                            // Example: doses 60, 0, 0, 0 sum to 60 and pass; an all-zero schedule
                            // skips the forced detox.
                            MessageBox.Show("This patient is scheduled to be placed on a financial detox and cannot be dosed until a detox schedule is entered or the grace period is extended. " +
                                "Please start a financial detox now or close the Titrate/Detox Screen and adjust their grace period.", "Begin Financial Detox", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            // Set before the dialog opens and left true after this load.
                            bFinancialDetoxFlag = true;

                            // Opened in FinancialDetox mode with no order ID, since no detox order
                            // exists yet.
                            MainSDIForm.ShowDialogDoc("Solsalio.Client.TitrateDetox", "Titrate/Detox", 100, false, 0, 0, "FinancialDetox");
                            NeedsDoseInfoRefresh = true;
                            // Only dose info is flagged for refresh here; the patient refresh flag
                            // is explicitly cleared.
                            NeedsPatientRefresh = false;
                            RefreshScreen();
                        }
                    }
                }
                else
                {
                    //Check if the patient is currently going through a Financial Detox, then ensure the balance still is above the current Detox Reverse amount
                    if (dose.titrateOrder != null && dose.titrateOrder.lOrderID > 0 && dose.titrateOrder.eOrderTypeID == (int)OrderTypes.enuFinancialDetox)
                    {
                        //Check if the patient's current balance is less than or equal to the reverse amount, indicating they are able to reverse their detox
                        if (dose.paymentInfo.current_balance <= dose.gracePeriod.dblReverseAmount)
                        {
                            // The same reverse prompt as the first-load branch, run on every later
                            // load without checking the UseGracePeriod preference again.
                            DialogResult result = DialogResult.None;

                            result = MessageBox.Show("This patient has lowered their balance to or below the reverse amount to reverse their Financial Detox. " +
                                                     "Do you wish to reverse their Financial Detox now?", "Reverse Financial Detox?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (result == DialogResult.Yes)
                            {
                                // The same blocking delete as above, with a non-zero status
                                // reported as an error.
                                int iStatus = Task.Run(() => OrderServiceWrapper.DeleteOrder(Convert.ToInt32(dose.titrateOrder.lOrderID), ((App)MainSDIForm.appObject).UserID)).Result;

                                if (iStatus != 0)
                                {
                                    MessageBox.Show("There was an error attempting to delete the current Financial Detox Schedule. Please close the screen and try again and contact customer support if you continue to receive this message.",
                                        "Delete Financial Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                                else
                                {
                                    MainSDIForm.ShowDialogDoc("Solsalio.Client.TitrateDetox", "Titrate/Detox", 100, false, 0, 0, "ReverseFinancialDetox", Convert.ToString(dose.titrateOrder.lOrderID), Convert.ToString(dose.lastDose.dblDoseAmount));
                                    NeedsDoseInfoRefresh = true;
                                    RefreshScreen();
                                }
                            }

                            // As in the first-load branch, the flag ends false on every path
                            // through this check.
                            bFinancialDetoxFlag = false;
                        }
                        else
                        {
                            bFinancialDetoxFlag = false;
                        }
                    }
                }

                // bIsLoading is false only for the SetInventoryLevels call and is set back to true
                // right after it.
                bIsLoading = false;

                SetInventoryLevels(dose.doseInfo.iDrugType, dose.doseInfo.iDoseType);
                bIsLoading = true;

                // One-shot flag: it is cleared before CheckOrders runs, so orders are checked once
                // each time the flag is set.
                if (checkOrdersInRefresh)
                {
                    checkOrdersInRefresh = false;
                    CheckOrders();
                }

                //Check to see if the patient is early
                int iMaxDoseNo = 0;
                // A last dose with an exception type above 0 that is dated today shows the tabs,
                // relabels takeout days as New T/O Days in red and shows the special message.
                // Comparing short date strings matches the calendar day only.
                if (dose.lastDose.iExceptionType > 0)
                {
                    if (Convert.ToDateTime(dose.lastDose.dteDoseDate).ToShortDateString() == MainSDIForm.CurrentDate.ToShortDateString())
                    {
                        ShowHideTabs(true);
                        lblTODaysDisplay.Text = "New T/O Days";
                        lblTODaysDisplay.ForeColor = Color.Red;
                        lblSpecialMessage.Visible = true;
                    }
                    else
                    {
                        ShowHideTabs(false);
                    }
                }
                else
                {
                    ShowHideTabs(false);
                }

                //For when fill screen is closed and opened.  Need to reset the drugtype and doseType
                cboDrugType.SelectedValue = dose.doseInfo.iDrugType;
                // Reset from dose because the combo values can differ after the fill screen is
                // closed and reopened.
                cboDoseType.SelectedValue = dose.doseInfo.iDoseType;
                // Read back from the combo rather than from dose; Convert.ToInt16 turns a null
                // selection into 0.
                iGDrugType = Convert.ToInt16(cboDrugType.SelectedValue);
                iGFrequency = dose.iFrequency;

				//Allow users to change TO days only when no active takeouts
				//and if it is not a 2nd visit on the same day.
				if (MainSDIForm.drugTypeCollection[Convert.ToInt16(cboDrugType.SelectedValue)].allow_takeouts && !bProcessedSTOOrder)
				{
					// This re-enables the box even when a takeout count of -1 disabled it above;
					// bGAllowTakeouts follows the same allow_takeouts and STO order rule.
					nudTODays.Enabled = true;
                    bGAllowTakeouts = true;
				}
				else
				{
					nudTODays.Enabled = false;
                    bGAllowTakeouts = false;
				}

                //Pull in Dose Values
                if (dose.lastDose.dteDoseDate != "")
                {
                    // A non-empty last dose date is taken to mean a previous dose exists, and both
                    // it and the take-on date must parse as dates.
                    lblLastDoseDate.Text = Convert.ToDateTime(dose.lastDose.dteDoseDate).ToShortDateString();
                    lblLastTakeOnDate.Text = Convert.ToDateTime(dose.lastDose.dteTakeOnDate).ToShortDateString();
                    lblBottlesLastVisit.Text = dose.lastDose.iTotalTakeouts.ToString();
                    lblAverageDailyDose.Text = dose.lastDose.dblDoseAmount.ToString();

                    if (dose.lastDose.bSplitDose)
                    {
                        lblSplitDose.Text = "Yes";
                    }
                    else
                    {
                        lblSplitDose.Text = "No";
                    }

                    lblDosesDay.Text = dose.lastDose.iDosesPerDay.ToString();
                }
                else
                {
                    // Without a last dose, the counts show 0 and the split flag falls back to the
                    // current doseInfo.
                    lblLastDoseDate.Text = "";
                    lblLastTakeOnDate.Text = "";
                    lblBottlesLastVisit.Text = "0";
                    lblAverageDailyDose.Text = "0";

                    if (dose.doseInfo.bSplitDose)
                    {
                        lblSplitDose.Text = "Yes";
                    }
                    else
                    {
                        lblSplitDose.Text = "No";
                    }

                    lblDosesDay.Text = "0";
                }

                //Set the Doses
                if (dose.doseInfo.dblDose1.ToString().Length > 0)
                {
                    // Dose 1 is shown whenever its text is non-empty, which includes 0; doses 2 to
                    // 4 also need a non-zero value, so a 0 there leaves both label and box blank.
                    lblDose1.Text = dose.doseInfo.dblDose1.ToString();
                    txtDose1.Text = dose.doseInfo.dblDose1.ToString();
                }
                else
                {
                    lblDose1.Text = "";
                    txtDose1.Text = "";
                }
                if (dose.doseInfo.dblDose2.ToString().Length > 0 && dose.doseInfo.dblDose2 != 0)
                {
                    lblDose2.Text = dose.doseInfo.dblDose2.ToString();
                    txtDose2.Text = dose.doseInfo.dblDose2.ToString();
                }
                else
                {
                    lblDose2.Text = "";
                    txtDose2.Text = "";
                }
                if (dose.doseInfo.dblDose3.ToString().Length > 0 && dose.doseInfo.dblDose3 != 0)
                {
                    lblDose3.Text = dose.doseInfo.dblDose3.ToString();
                    txtDose3.Text = dose.doseInfo.dblDose3.ToString();
                }
                else
                {
                    lblDose3.Text = "";
                    txtDose3.Text = "";
                }
                if (dose.doseInfo.dblDose4.ToString().Length > 0 && dose.doseInfo.dblDose4 != 0)
                {
                    lblDose4.Text = dose.doseInfo.dblDose4.ToString();
                    txtDose4.Text = dose.doseInfo.dblDose4.ToString();
                }
                else
                {
                    lblDose4.Text = "";
                    txtDose4.Text = "";
                }

                RetrieveHistoryForToday();

				//Retrieve the drugtype from the inventory dispense table to use to prefill what the user has previously added
				if (inventoryDispense != null)
				{
					// Prefill runs only when a dispense record was found; otherwise
					// singleDoseCollection keeps whatever it already held when passed to the
					// summary control.
					FillSingleDosesCollection();
				}

                // Computed after today's history and the single-dose prefill have run.
                lblTotalMgs.Text = CalculateTotalMgs().ToString();
                
                InsertSystemFlags();

                //This will display the Flags to process before dosing
                if (!FlagsHaveShown)
                {
                    // FlagsHaveShown keeps the flags from showing again when this form instance
                    // reloads.
                    ShowFlags();
                    FlagsHaveShown = true;
                }

                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePrescriptionBasedDosing"))
				{
                    //If this is a blind dose it is already split
                    if (dose.doseInfo.bDoseInClinic || dose.doseInfo.dblDose3 > 0)
                    {
                        //bDoseInClinic is used to track whether we have split the dose up into multiple doses.
                        if (dose.doseInfo.dblDose3 > 0)
                        {
                            // Each extra dose in slot 3 or 4 adds one to iMaxDoseNumber, so doses
                            // 3 = 20 and 4 = 10 add two. The increments change the dose object
                            // itself and repeat each time this runs on the same dose.
                            dose.iMaxDoseNumber++;
                        }
                        if (dose.doseInfo.dblDose4 > 0)
                        {
                            dose.iMaxDoseNumber++;
                        }
                        // Setting this also makes the bDoseInClinic check near the end call
                        // SplitDosewithTakeouts a second time.
                        dose.doseInfo.bDoseInClinic = true;
                        SplitDosewithTakeouts();
                    }

					if (dose.doseInfo.dblDose4 > 0)
					{
						// iMaxDoseNo is the highest slot with a positive dose. Example: doses 60,
						// 0, 15, 0 give 3. Slot 4 is shown as Add Dose #2 and slot 3 as Add Dose
						// #1.
						iMaxDoseNo = 4;

						txtDose4.Show();
						txtDose4.Enabled = true;
						lblDose4Display.Text = "Add Dose #2:";
						lblDose4Display.Show();
						nLabel41.Show();
					}
					else if (dose.doseInfo.dblDose3 > 0)
					{
						iMaxDoseNo = 3;

						txtDose3.Show();
						txtDose3.Enabled = true;
						lblDose3Display.Text = "Add Dose #1:";
						lblDose3Display.Show();
						nLabel40.Show();
					}
					else if (dose.doseInfo.dblDose2 > 0)
					{
						iMaxDoseNo = 2;
					}
					else
					{
						iMaxDoseNo = 1;
					}
				}
				else
                {
                    // Without prescription-based dosing, a split happens only when bDoseInClinic
                    // is already set, and no add-dose boxes are shown.
                    if (dose.doseInfo.bDoseInClinic)
                    {
                        SplitDosewithTakeouts();
                    }

                    // Same highest-positive-slot rule as above; a dose of 0 in every slot still
                    // gives 1.
                    if (dose.doseInfo.dblDose4 > 0)
					{
						iMaxDoseNo = 4;
					}
					else if (dose.doseInfo.dblDose3 > 0)
					{
						iMaxDoseNo = 3;
					}
					else if (dose.doseInfo.dblDose2 > 0)
					{
						iMaxDoseNo = 2;
					}
					else
					{
						iMaxDoseNo = 1;
					}
				}

                // The patient counts as done for today when the doses already recorded reach the
                // highest slot (for example, 2 recorded against iMaxDoseNo 2), or when
                // IsPatientEarly is true. The message wording depends only on the exception dosing
                // preference, not on which condition matched.
                if (dose.iMaxDoseNumber >= iMaxDoseNo || IsPatientEarly())
				{
					lblSpecialMessage.Visible = true;

                    if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseExceptionDosingFunctionality"))
                    {
                        if (dose.bGuestDosingHere)
                        {
                            lblSpecialMessage.Text = "Guest Doser - All Prescribed Mgs for Today Have Been Dispensed!";
                        }
                        else
                        {
                            lblSpecialMessage.Text = "All Prescribed Mgs for Today Have Been Dispensed!";
                        }
                    }
                    else
                    {
                        if (dose.bGuestDosingHere)
                        {
                            lblSpecialMessage.Text = "Guest Doser - Returned Early!";
                        }
                        else
                        {
                            lblSpecialMessage.Text = "Returned Early!";
                        }
                    }

					// Set in both message cases; the last-dose labels filled above are then
					// blanked.
					bReturnedEarly = true;

					lblLastDoseDate.Text = "";
					lblLastTakeOnDate.Text = "";
					lblBottlesLastVisit.Text = "";
					lblAverageDailyDose.Text = "";
					lblSplitDose.Text = "";
					lblDosesDay.Text = "";

					lblTODaysDisplay.Text = "New T/O Days:";
					lblTODaysDisplay.ForeColor = Color.Red;
					lblDaysEarly.ForeColor = Color.Red;
                    // Days early is the day difference from the current date to the return date,
                    // taken from the stored string when it is non-empty and otherwise from
                    // dose.dteReturnDate, as in the exception date below.
                    lblDaysEarly.Text = Tortara.Framework.Common.CommonMethods.DateDiff(MainSDIForm.CurrentDate, strReturnDate.Length > 0 ? Convert.ToDateTime(strReturnDate) : Convert.ToDateTime(dose.dteReturnDate), "d").ToString();

                    // Exceptions can be entered here, while undo stays off unless a dose was
                    // already recorded today.
                    TSbtnExceptions.Enabled = true;
                    TSbtnUndoDose.Enabled = false;

					ShowHideTabs(true);

					lblExcepetion.Visible = true;

                    lblExceptionDateEarly.Text = (strReturnDate.Length > 0 ? Convert.ToDateTime(strReturnDate) : Convert.ToDateTime(dose.dteReturnDate)).ToShortDateString();

					lblExceptionDaysEarly.Text = lblDaysEarly.Text;
					
					// The CDB tab is taken out of the tab control when the patient is early or
					// done for the day.
					TCDosePatient.TabPages.Remove(tabCDB);

					if (dose.iMaxDoseNumber > 0)
					{
                        // Undo is offered and the patient is kept out of the queue only when at
                        // least one dose was recorded today.
                        TSbtnUndoDose.Enabled = true;
						bDoNotReturnToQueue = true;
					}
				}
				else
				{
					if (!bProcessedSTOOrder)
					{
						// This enables the takeout box whenever no STO order was processed,
						// whatever allow_takeouts decided above.
						dteReturnDate.Enabled = true;
						nudTODays.Enabled = true;
                    }

                    if (dose.bGuestDosingHere)
                    {
                        lblSpecialMessage.Visible = false;
                        // The guest text is stored, but the label stays hidden in this branch.
                        lblSpecialMessage.Text = "Guest Doser";
                    }
                    else
                    {
                        lblSpecialMessage.Visible = false;
                    }

                    lblTODaysDisplay.Text = "T/O Days";
                    lblTODaysDisplay.ForeColor = Color.Black;
                    lblDaysEarly.ForeColor = Color.Black;
                    // The early-day display and both toolbar buttons are reset, so an early state
                    // from a previous load does not remain.
                    lblDaysEarly.Text = "0";

                    lblExcepetion.Visible = false;
                    TSbtnUndoDose.Enabled = false;
                    TSbtnExceptions.Enabled = false;
                }

                //Set the Demographic Information
                lblHeight.Text = dose.patientInfo.Height;
                lblWeight.Text = dose.patientInfo.Weight;

                //Translate the Hair Color and Eye Color
                if (dose.patientInfo.HairColorID != 0)
                {
                    // Code table lookups run only for non-zero IDs; an ID of 0 leaves the label
                    // text unchanged.
                    lblHairColor.Text = ((App)MainSDIForm.appObject).CodeTables.GetCodeDescFromID(dose.patientInfo.HairColorID, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctHairColor);
                }

                //Translate Eye Color
                if (dose.patientInfo.EyeColorID != 0)
                {
                    lblEyeColor.Text = ((App)MainSDIForm.appObject).CodeTables.GetCodeDescFromID(dose.patientInfo.EyeColorID, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctEyeColor);
                }

                //Patient Description
                txtPhysicalDescription.Text = dose.patientInfo.OtherInformation;

                //Patient Photo
                picPatientPhoto.Image = Tortara.Framework.Common.Forms.CommonMethods.LoadPhoto(MainSDIForm.CurrentPatientID.ToString(), ImageFormat.Jpg, ImageTypes.PatientPhotos, MainSDIForm.Server, ((App)MainSDIForm.appObject).Preferences.GetPreference("ClientID"), ((App)MainSDIForm.appObject).Preferences.GetPreference("InstanceID"), ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("OverridePhotosFolder"));

				//Default The Counselor Info
                lblCounselor.Text = dose.sCounselor;

                //Translate Others
                lblBirthDate.Text = Convert.ToDateTime(dose.patientInfo.BirthDate).ToShortDateString();

                if (dose.doseInfo.iPhaseType != 0)
                {
                    // With phase type 0, the description already on dose is kept, and it must not
                    // be null for the ToString call below.
                    dose.sPhaseTypeDescription = ((App)MainSDIForm.appObject).CodeTables.GetCodeDescFromID(dose.doseInfo.iPhaseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPhaseTypes);
                }

                lblCurrentPhaseLevel.Text = dose.sPhaseTypeDescription.ToString();

                //Calculate the DueBackIn days, so long as the date is not blank
                if(((object)dteReturnDate.BindableValue).ToString().Length > 0)
                {
                    // Due-back days are computed only when the bound return date has non-empty
                    // text.
                    lblDueBackIn.Text = Tortara.Framework.Common.CommonMethods.DateDiff(MainSDIForm.CurrentDate, Convert.ToDateTime((object)dteReturnDate.BindableValue), "d").ToString();
                }

                //Max Dose
                if (dose.doseInfo.dblMaxDose.ToString().Length > 0 && dose.doseInfo.dblMaxDose != 0)
                {
                    // A max dose of 0 shows a blank label rather than 0.
                    lblMaxDose.Text = dose.doseInfo.dblMaxDose.ToString();
                }
                else
                {
                    lblMaxDose.Text = "";
                }

                //Blind Dose
                lblBlindDosing.Text = dose.doseInfo.bBlindDose ? "Yes" : "No";

				//Dosing Schedule
				chkSunday.Checked = dose.doseInfo.oSchedule.bSunday;
				// The weekday boxes copy the schedule flags directly; the description label shows
				// the schedule text.
				chkMonday.Checked = dose.doseInfo.oSchedule.bMonday;
				chkTuesday.Checked = dose.doseInfo.oSchedule.bTuesday;
				chkWednesday.Checked = dose.doseInfo.oSchedule.bWednesday;
				chkThursday.Checked = dose.doseInfo.oSchedule.bThursday;
				chkFriday.Checked = dose.doseInfo.oSchedule.bFriday;
				chkSaturday.Checked = dose.doseInfo.oSchedule.bSaturday;

				lblDosingSchedule.Text = dose.sScheduleDescription;

				//Track Other Meds
                if (dose.doseInfo.bTrackOtherMeds)
                {
                    // The checkbox mirrors bTrackOtherMeds on every load, so a previous check
                    // state is overwritten.
                    chkTrackOtherMeds.Checked = true;
                }
                else
                {
                    chkTrackOtherMeds.Checked = false;
                }

                //Add back in the TO Split Dose to show visually split up dose	
                if (dose.doseInfo.bDoseInClinic)
                {
                    // Re-splits the dose for display; with prescription-based dosing this is the
                    // second split in the same load.
                    SplitDosewithTakeouts();
                }

                //Modality Display
                if (dose.patientInfo != null)
                {
                    // Uses ctCodeTables, while the other lookups here go through the App object's
                    // CodeTables.
                    lblModality.Text = ctCodeTables.GetCodeDescFromID(dose.patientInfo.ModalityID, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctModalityTypes);
                }

				//Display Summary Control
                ctrlDosingSummary.Display(MainSDIForm, singleDoseCollection, Convert.ToInt16(cboDrugType.SelectedValue), Convert.ToInt16(cboDoseType.SelectedValue), dose.doseInfo.iPhaseType, MainSDIForm.inventoryDispenseCollection);

                //If we have found all the necessary data then we are allowed to processing events when refreshing the screen
                bIsLoading = false;

                //Setup the starting calculation of Daily Dose
                lblDailyDose.Text = CalculateDailyDosage().ToString();

                //Hide the Exception Button if the Option is not enabled
                if (!((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseExceptionDosingFunctionality"))
                {
                    // Only hidden, never shown again here, so visibility is not restored if the
                    // preference changes during the session.
                    TSbtnExceptions.Visible = false;
                }

                //Within a task make our call to recalculate the Take Outs
                DateTime returnDate = Convert.ToDateTime(dteReturnDate.BindableValue);
                // Return date and drug type are read into locals on the UI thread, so the Task.Run
                // lambda below does not touch controls from a pool thread.
                short drugType = Convert.ToInt16(cboDrugType.SelectedValue);

                // The returned value is discarded; .Result blocks until the call finishes and
                // surfaces a failure as an AggregateException, which reaches the general catch
                // rather than the SqlException one. RecalcTakeOuts then runs on the UI thread.
                _ = Task.Run(() => DoseServiceWrapper.CalculateTakeOuts(returnDate, drugType, MainSDIForm.CurrentDate, dose.iFrequency)).Result;

                RecalcTakeOuts();
            }
			catch (TortaraException nex)
			{
				// An existing TortaraException gets this method pushed onto its call stack before
				// it is rethrown, so callers see the whole path.
				nex.CallStack.Push(CLASS_NAME,sMethodName);
				throw nex;
			}
			catch(Microsoft.Data.SqlClient.SqlException se)
			{
				// SQL errors raised directly on this thread are wrapped with the class and method
				// name.
				throw new TortaraException("", CLASS_NAME, sMethodName, se);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, sMethodName, ex);
			}
			finally
			{
				// Runs on success and on every rethrow, so the wait cursor never stays on.
				Cursor = Cursors.Default;
			}
		}

        /// <summary>
        /// Fills the available-units list from UnitsList and picks the tab to show; with no
        /// dispense record the list is only cleared.
        /// </summary>
        private void SetUpUnitsAvailTab()
        {
            string sMethodName = "SetUpUnitsAvailTab";
            try
            {

                if (inventoryDispense != null)
                {
                    lstAvailUnits.Items.Clear();
                    //Pull in Takeout Unit Type
                    if (inventoryDispense.iInhouseDispenseUnitType == 2 && inventoryDispense.iInhouseSplitDispenseUnitType == 2 && inventoryDispense.iTakeoutDispenseUnitType == 2)
                    {
                        // The unit tab is chosen only when the in-house, in-house split and
                        // takeout dispense unit types all equal 2; any other mix shows bulk
                        // levels.
                        tabCtrlInventoryAvail.SelectedTab = ntabUnit;
                    }
                    else
                    {
                        tabCtrlInventoryAvail.SelectedTab = nTabBulkLevels;
                    }
                    int A = 1;
                    foreach (string sTakeoutText in UnitsList)
                    {
                        // Each UnitsList string is added as one list item, in list order.
                        lstAvailUnits.Items.AddRange(new object[] { sTakeoutText });
                        if (A == 4)
                        {
                            A = 0;
                        }
                        else
                        {
                            A++;
                        }
                    }
                }
                else
                {
                    // Without a dispense record the list is cleared, and the selected tab is left
                    // as it was.
                    lstAvailUnits.Items.Clear();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, ex);
            }
        }

        /// <summary>
        /// Loads the patient's collecting parties into _patientCollectingParty, only when the
        /// DoseCollectorRequired preference is on; otherwise the field keeps its previous value.
        /// </summary>
        private void LoadPatientCollectingParty()
        {
            string sMethodName = "LoadPatientCollectingParty";

            try
            {
                if(((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DoseCollectorRequired"))
                {
                    _patientCollectingParty = new DataSet();
                    // Calls the patient_collectors_retrieve_p procedure with the current patient
                    // ID and 1, blocking until the DataSet returns.
                    _patientCollectingParty = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_collectors_retrieve_p", false, MainSDIForm.CurrentPatientID, 1)).Result;
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, sMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, ex);
            }
        }
        #endregion
    }
}

using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using System.Data;
using Janus.Windows.GridEX;
using Telerik.WinControls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning;
using Tortara.Framework.Forms;
using Tortara.Framework.WPF;
using Tortara.Framework.Biometrics;
using Xceed.Grid;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Solsalio.Common;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Opio.Shared;
using Telerik.WinControls.UI;
using MsWinfBase = Microsoft.Win32;
using Solsalio.Integration.Forms;
using CommonMethods = Tortara.Framework.Common.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// This class extends/derives from the Tortara Framework Child Document.  The benefit 
    /// here is that all of your basic form responsibilities are taken care of 
    /// for you; leaving you more time to work on the business logic of the system.
    /// </summary>
    public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Calculate Days Remaining for the schedule based upon the Titrate/Detox value
        /// The Titrate/Detox type is based upon the currently open order for Titration/Detoxification.
        /// </summary>
        public void CalcTitrateDaysRemaining()
        {
            const string METHOD_NM = "CalcTitrateDaysRemaining()";

            try
            {
                // With no apply-changes interval there is no schedule cadence, so the remaining
                // count is forced to zero and the grid is not read.
                if (txtApplyChanges.Text.Length == 0){
                    lblDaysRemaining.Text = "0";
                    return;
                }
                    

                if (grdTDSchedule.DataRows.Count > 0)
                {
                    int iRecords = grdTDSchedule.DataRows.Count;
                    // Rows are taken in grid order, so the first and last rows are assumed to hold
                    // the earliest and latest change dates.
                    DateTime dteFirstStop = Convert.ToDateTime(grdTDSchedule.DataRows[0].Cells["change_on"].Value);
                    DateTime dteLastStop = Convert.ToDateTime(grdTDSchedule.DataRows[iRecords - 1].Cells["change_on"].Value);
                    TimeSpan tsDateDiff = dteLastStop - dteFirstStop;

                    if (iRecords > 0)
                    {
                        //### - THIS IS THE TOTAL ONGOING DAYS REMAINING THE NUMBER DOESN'T CHANGE
                        lblDaysRemainingTotal.Text = tsDateDiff.Days.ToString();
                        
                        // Dates are compared as short-date strings so that only the calendar day
                        // counts and the time of day is ignored.
                        if (dteFirstStop.ToShortDateString() == DateTime.Now.ToShortDateString())
                        {
                            //### - THIS IS THE CURRENT DAYS REMAINING - THIS CHANGES
                            lblDaysRemaining.Text = tsDateDiff.Days.ToString();
                        }
                        else
                        {
                            //get date difference between LastStop date and current date
                            tsDateDiff = dteLastStop - DateTime.Now;
                            lblDaysRemaining.Text = tsDateDiff.Days.ToString();
                        }

                    }
                    else
                    {
                        lblDaysRemainingTotal.Text = "0";
                        lblDaysRemaining.Text = "0";

                    }
                }
            }
            catch (TortaraException exc)
            {
                // The call stack frame is added and the same exception is rethrown, so the outer
                // handlers see one exception carrying the whole path. Throwing it by name resets
                // the .NET stack trace.
                exc.CallStack.Push(CLASS_NAME, METHOD_NM);
                throw exc;
            }
            catch (SqlException s)
            {
                // SQL and other exceptions are wrapped with this method's name, so callers only
                // ever receive a TortaraException.
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, s);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, e);
            }
        }//CalcTitrateDaysRemaining()
        
        
        /// <summary>
        /// Recalculates the number of days remaining for a vaildated form
        /// </summary>
        /// <param name="dblChangeAmount">Increment at which the dose amount is changing by</param>
        /// <param name="iInterval">The interval which the dose amount changes upon</param>
        /// <param name="dblStartingDoseAmt">The initial starting dose amount of the titrateup</param>
        /// <param name="dblEndingDoseAmt">The ending dose amount of the titatrateup</param>
        /// <returns>The number of days the schedule has left based on validated data</returns>
        private int CalculateDaysRemaining(double dblChangeAmount, int iInterval, double dblStartingDoseAmt, double dblEndingDoseAmt)
        {            
            const string METHOD_NM = "CalculateDaysRemaining()";

            try 
	        {
                var bool_IncreasingDose = false;
                double i;
                var retCode = 0;
		
                //return 0 - we don't want a generation to add any days if the titrate difference
                //between the 2 doses that we are titrating to is 0
                if (dblEndingDoseAmt == dblStartingDoseAmt)
                {
                    return 0;
                }

                // A zero change amount would make the loop below never move, so it is rejected
                // here before the loop runs.
                if (dblChangeAmount == 0)
                {
                    return 0;
                }

                // Only a fixed-amount change has a countable number of steps. Percentage changes
                // and an unselected mode report 0 days.
                if (radFixedAmount.Checked)
                {
                    if (dblEndingDoseAmt > dblStartingDoseAmt)
                    {
                        bool_IncreasingDose = true;
                    }

                    // The loop steps from the starting dose toward the ending dose and adds one
                    // interval per step. The direction depends on which end is larger. Example: 60
                    // down to 40 by 5 every 3 days visits 60, 55, 50 and 45, giving 4 steps and 12
                    // days.
                    for (i = dblStartingDoseAmt; 	(bool_IncreasingDose) ? ( (i < dblEndingDoseAmt)) : ( (i > dblEndingDoseAmt)); 	i = (bool_IncreasingDose) ? (i + dblChangeAmount) : (i - dblChangeAmount))
                    {
                        // If the change amount does not divide the gap evenly, the loop runs one
                        // more step past the stop. For example, 60 down to 41 by 5 also takes 4
                        // steps, because 45 is still above 41.
                        retCode = retCode + iInterval;
                    }//for

                    //now return minus 1 interval at the end...
                    return retCode - iInterval;
                }
                else if (radFixedPercentage.Checked)
                {
                    return 0;
                }
                else
                {
                    return 0;
                }//if(radFixedAmount.Checked)

		

	        }
	        catch (TortaraException ex)
	        {
                ex.CallStack.Push(CLASS_NAME, METHOD_NM);
                throw ex;
	        }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, sqlExc);
            }
	        catch (Exception exc)
	        {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, exc);
	        }
        }//CalculateDaysRemaining(double dblChangeAmount, int iInterval, double dblStartingDoseAmt, double dblEndingDoseAmt)

        /// <summary>
        /// Recalculates the number of days remaining for a vaildated form
        /// </summary>
        /// <param name="dblChangeAmount">Increment at which the dose amount is changing by</param>
        /// <param name="iInterval">The interval which the dose amount changes upon</param>
        /// <param name="dblStartingDoseAmt">The initial starting dose amount of the titrateup</param>
        /// <param name="dblEndingDoseAmt">The ending dose amount of the titatrateup</param>
        /// <param name="dteStartDate">The date the schedule starts on</param>
        /// <returns>The number of days the schedule has left based on validated data</returns>
        public int CalculateDaysRemaining(double dblChangeAmount, int iInterval, double dblStartingDoseAmt, double dblEndingDoseAmt, string dteStartDate)
        {            
            const string METHOD_NM = "CalculateDaysRemaining()";

            try 
	        {
                var bool_IncreasingDose = false;
                double i;
                var retCode = 0;

                int iDaysToScheduleStart;
		
                //return 0 - we don't want a generation to add any days if the titrate difference
                //between the 2 doses that we are titrating to is 0
                if (dblEndingDoseAmt == dblStartingDoseAmt)
                {
                    return 0;
                }

                if (dblChangeAmount == 0)
                {
                    return 0;
                }

                // This overload is keyed on the fixed-schedule radio, not the change-by mode. Any
                // other schedule kind returns 0.
                if (radFixedSchedule.Checked)
                {
                    if (dblEndingDoseAmt > dblStartingDoseAmt)
                    {
                        bool_IncreasingDose = true;
                    }

                    for (i = dblStartingDoseAmt; 	(bool_IncreasingDose) ? ( (i < dblEndingDoseAmt)) : ( (i > dblEndingDoseAmt)); 	i = (bool_IncreasingDose) ? (i + dblChangeAmount) : (i - dblChangeAmount))
                    {
                        retCode = retCode + iInterval;
                    }//for

                    //add to the retCode the number of dates between the start date and the current date - because
                    //the start date must be in the future
                    if  (Tortara.Framework.Common.CommonMethods.IsDateInFuture(dteStartDate, string.Empty, true, MainSDIForm.Server))
                    {
                        // The difference is counted in whole days ("d") from the application's
                        // current date, not the local clock, so it follows the server's notion of
                        // today.
                        iDaysToScheduleStart = Convert.ToInt32(CommonMethods.DateDiff(MainSDIForm.CurrentDate, 
                                                Convert.ToDateTime(dteStartDate), "d"));
                    }
                    else
                    {
                        iDaysToScheduleStart = 0;
                    }

                    // The result is the days spent stepping, plus the days until the schedule
                    // starts, minus the final interval. Example: 4 steps at 3 days with a start 2
                    // days ahead gives 12 + 2 - 3 = 11.
                    retCode = retCode + iDaysToScheduleStart - iInterval; 
                    
                    return retCode;

                }
                else
                {
                    return 0;
                }//if(radFixedSchedule.Checked)

		

	        }
	        catch (TortaraException ex)
	        {
                ex.CallStack.Push(CLASS_NAME, METHOD_NM);
                throw ex;
	        }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, sqlExc);
            }
	        catch (Exception exc)
	        {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, exc);
	        }
        }//CalculateDaysRemaining(double dblChangeAmount, int iInterval, double dblStartingDoseAmt, double dblEndingDoseAmt, string dteStartDate)
        
        /// <summary>
        /// Wrapper function to validate a specific type of titrate/detox schedule based upon the parameter
        /// enumeration passed to it
        /// </summary>
        /// <param name="iScheduleType">Type of schedule that is being validated</param>
        /// <returns>Whether or not the combination of parameters that make up either a 
        /// fixed schedule or custom schedule are valid</returns>
        private bool ValidateDetoxSchedule(int iScheduleType)
        {
            const string METHOD_NM = "ValidateDetoxSchedule()";

            try 
	        {	        
                //varies based on type of schedule being generated or saved - validate accordingly
                if (iScheduleType == (int)ScheduleTypes.enuFixedSchedule)
                {
                    //fixed_schedule
                    if (ValidateFixedSchedule((int)ValidateFixedScheduleReason.enuGenerate))
                    {
                        return true;
                    }
                }
                else
                {
                    if (ValidateCustomSchedule())
                    {
                        return true;
                    }
                }//if(iScheduleType == 1)

                // Reached when the chosen validator fails. Each validator shows its own message
                // first.
                return false;
	        }
	        catch (TortaraException ex)
	        {
                ex.CallStack.Push(CLASS_NAME, METHOD_NM);
                throw ex;
	        }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, sqlExc);
            }
	        catch (Exception exc)
	        {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, exc);
	        }
        }//ValidateDetoxSchedule(int iScheduleType) :bool

        /// <param name="iValidateState">
        /// 0 - not specified
        /// 1 - Generation
        /// 2 - Save
        /// </param>
        private bool ValidateFixedSchedule(int iValidateState)
        {
	        const string METHOD_NM = "ValidateFixedSchedule()";
	        
	        try
	        {
                int iDoseType = 0;
		        string sDoseType = string.Empty;
                
                var b_RadioButton = false;

                // Dose info is loaded lazily and cached on the order, so later validations reuse
                // it.
                if (titrateorder.doseInfo == null)
                    titrateorder.doseInfo = RetrieveDoseInfoData();

                //The dose type comes from the original titratedetox record if #1 or #3 or #4 
                //and from the template if #2
                if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                {
                    iDoseType = titrateorder.doseInfo.iDoseType;
                }
                else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    iDoseType = iTemplateDoseTypeID;
                }

                doseType = RetrieveDoseTypeData(iDoseType); 

                // The description is captured before the chain walk below, so messages name the
                // patient's own dose type rather than the primary one.
                sDoseType = doseType.DoseDescription; 
                
                //We need to replace the Doe Type pulled initially here with the Primary... that's what we are working with
                //for titrdetox - for MMTP - completely different... So if the doseType pulled has a secondary, we need to 
                //pull the primary for the schedule because this is what we are titrating by and working with for a Titrate/Detox Schedule
                while (MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseType).Single().SecondaryDoseType > 0 )
                {
                    iDoseType = MainSDIForm.doseTypeCollection.Where(d => d.Id == iDoseType).Single().SecondaryDoseType;
                }


                //---- Validation ----//
                if (this.radFixedSchedule.Checked)
                {
                    //---- These are common to all schedule types ---//
                    //--Start date picker works: fixed_schedule - this date must be the 1st valid date in the future when 
                    //--generating and older or equal when saving
                    if (this.dteFixedScheduleStart.Text.Length == 0)
                    {
                        MessageBox.Show("The date to begin this schedule must be selected first.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    else
                    {
                        // Start-date ordering is only checked once at least one generation has run
                        // and there is an existing maximum date to compare against.
                        if (this.iGenerationCount >= 1)
                        {
                            // When saving, the check runs from the current maximum date toward the
                            // start date. When generating, it runs from the start date toward the
                            // maximum date, with the third argument set to true. The argument
                            // order and flag differ between the two paths, so keep them paired
                            // with their state.
                            if (iValidateState == (int)ValidateFixedScheduleReason.enuSave)
                            {
                                //---- Validate the Saved Form - so we validate to make sure the start date is less than or equal to
                                //---- the max date in the schedule - because they aren't generating anymore
                                if (!CommonMethods.IsDateInFuture(dteCurrentMaxDate, dteFixedScheduleStart.BindableValue.ToString(), false, MainSDIForm.Server))
                                {
                                    MessageBox.Show("The Start Date for this schedule must be greater than the last date date currently in the schedule.  "
                                        + "You cannot start a schedule in the middle of an already added schedule.  "
                                        + "Please adjust the date to start this schedule after the last date in the current schedule.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                            else
                            {
                                if (!CommonMethods.IsDateInFuture(this.dteFixedScheduleStart.BindableValue.ToString(), dteCurrentMaxDate, true, MainSDIForm.Server))
                                {
                                    MessageBox.Show("The Start Date for this schedule must be greater than the last date date currently in the schedule.  "
                                        + "You cannot start a schedule in the middle of an already added schedule.  "
                                        + "Please adjust the date to start this schedule after the last date in the current schedule.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                    }


                    if (this.radFixedAmount.Checked)
                    {
                        b_RadioButton = true;
                    }
                    else if (this.radFixedPercentage.Checked)
                    {
                        b_RadioButton = true;
                    }
                    

                    if (!b_RadioButton)
                    {
                        MessageBox.Show("A Change Dose By type must be selected first. ", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (this.txtApplyChanges.Text.Length > 0)
                    {
                        // Convert.ToInt32 throws on non-numeric text. That exception is wrapped as
                        // a TortaraException rather than shown as a validation message.
                        if (Convert.ToInt32(txtApplyChanges.Text) <= 0)
                        {
                            MessageBox.Show("You must apply changes by a number greater than 0 days", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show("You must enter an Apply Changes to the dose every XX days value", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The summed lengths are zero only when all four boxes are empty. One filled
                    // box is enough to pass.
                    if (this.txtStartingDose1.Text.Length + this.txtStartingDose2.Text.Length + this.txtStartingDose3.Text.Length + this.txtStartingDose4.Text.Length == 0)
                    {
                        MessageBox.Show(string.Format("You must have at least one Starting Dose Number (Dose #1-#{0}) set to" +
                            " a valid Dose Amount before you can generate this schedule.  " +
                            "Please set at least one dose amount change.", MainSDIForm.appObject.Preferences.GetIntPreference("MaxSplitDoses")),
                            "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }



                    if (this.txtFChangeBy1.Text.Length +
                        this.txtFChangeBy2.Text.Length +
                        this.txtFChangeBy3.Text.Length +
                        this.txtFChangeBy4.Text.Length == 0)
                    {
                        MessageBox.Show(string.Format("You must have at least one Dose Number (Dose #1-#{0}) set " +
                            "to a valid Dose Amount before you can generate this schedule.  " +
                            "Please set at least one dose amount change.", MainSDIForm.appObject.Preferences.GetIntPreference("MaxSplitDoses")), 
                                "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    if (this.txtStop1.Text.Length +
                        this.txtStop2.Text.Length +
                        this.txtStop3.Text.Length +
                        this.txtStop4.Text.Length == 0)
                    {
                        MessageBox.Show(string.Format("You must have at least one 'Stop when dose reaches' (Dose #1-#{0}) set to a" +
                            " valid Dose Amount before you can generate this schedule.  " +
                            "Please set at least one stop dose amount change.", MainSDIForm.appObject.Preferences.GetIntPreference("MaxSplitDoses")), 
                                "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }

                    if (this.txtApplyChanges.Text.Length == 0)
                    {
                        MessageBox.Show("You must specify the 'Apply changes to the dose every XX days' " +
                            "before you can generate this schedule.", "Titrate/Detox", MessageBoxButtons.OK, 
                                MessageBoxIcon.Hand);
                        return false;
                    }
                    
                    //Is schedule increasing or decreasing
                    iTitrateDetoxType = CheckTitrateType(Convert.ToInt32(cboTitrateUpDownType.SelectedValue.ToString())); 

                    if (this.txtStop1.Text.Length > 0)
                    {
                        var dblMaxDose = Convert.ToDouble(txtStop1.Text);
                        
                    }

                    if (this.txtStop2.Text.Length > 0)
                    {
                        var dblMaxDose = Convert.ToDouble(txtStop2.Text);
                       
                    }

                    if (this.txtStop3.Text.Length > 0)
                    {
                        var dblMaxDose = Convert.ToDouble(txtStop3.Text);
                       
                    }

                    if (this.txtStop4.Text.Length > 0)
                    {
                        var dblMaxDose = Convert.ToDouble(txtStop4.Text);
                      
                    }


                    if (this.txtStartingDose1.Text.Length > 0)
                    {
                        var dblStartDose = Convert.ToDouble(this.txtStartingDose1.Text);
                    }

                    if (this.txtStartingDose2.Text.Length > 0)
                    {
                        var dblStartDose = Convert.ToDouble(this.txtStartingDose2.Text);
                    }

                    if (this.txtStartingDose3.Text.Length > 0)
                    {
                        var dblStartDose = Convert.ToDouble(this.txtStartingDose3.Text);
                    }

                    if (this.txtStartingDose4.Text.Length > 0)
                    {
                        var dblStartDose = Convert.ToDouble(this.txtStartingDose4.Text);
                    }

                    //now check to make sure that the dose amount end points are possible given the dose type and a minimal change amount to validate the actual doses
                    //ie.  split dose morphine (4/2) - if the user wants to change the dose amount from 60 by -1, then there would be a problem because the
                    //dose type cannot be dispensed in that partial dose amount.
                    if (this.txtFChangeBy1.Text.Length >0 && this.txtStop1.Text.Length == 0)
                    {
                        MessageBox.Show("You must set the 'Stop Dose At' value for any dose amounts that you are changing. Please set the 'Stop Dose At' Amount. ", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                        return false;
                    }
                    else if (this.txtFChangeBy2.Text.Length > 0 && this.txtStop2.Text.Length == 0)
                    {
                        MessageBox.Show("You must set the 'Stop Dose At' value for any dose amounts that you are changing. Please set the 'Stop Dose At' Amount. ", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                        return false;
                    }
                    else if (this.txtFChangeBy3.Text.Length > 0 && this.txtStop3.Text.Length == 0)
                    {
                        MessageBox.Show("You must set the 'Stop Dose At' value for any dose amounts that you are changing. Please set the 'Stop Dose At' Amount. ", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                        return false;
                    }
                    else if (this.txtFChangeBy4.Text.Length > 0 && this.txtStop4.Text.Length == 0)
                    {
                        MessageBox.Show("You must set the 'Stop Dose At' value for any dose amounts that you are changing. Please set the 'Stop Dose At' Amount. ", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand); 
                        return false;
                    }
                    else
                    {
                        
                        //If they are changing by a fixed amount, then we need to validate the increments
                        if (radFixedAmount.Checked)
                        {
                            // This is used only in the message text. Acceptance itself rests on
                            // CalculateMaxPartialDose.
                            double dblSmallestAmount = MainSDIForm.doseTypeCollection
                                .Where(d => d.Id == iDoseType).Single().SmallestAmount;

                            // A value is accepted only when CalculateMaxPartialDose for the
                            // primary dose type returns it unchanged, meaning the dose form can
                            // dispense exactly that amount. Equality is exact on doubles.
                            if ((this.txtFChangeBy1.Text.Length > 0) 
                                &&  (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType,Convert.ToDouble(txtFChangeBy1.Text)) 
                                != Convert.ToDouble(txtFChangeBy1.Text)))
                            {
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value for the 1st Dose is not correct." +
                                    "  The Dose Type (" + sDoseType + ")  that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The change amount must be in increments of " + dblSmallestAmount.ToString() + " mgs. " +
                                    "Please adjust the change amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                            if ((this.txtFChangeBy2.Text.Length > 0) 
                                &&  (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, Convert.ToDouble(txtFChangeBy2.Text)) 
                                    != Convert.ToDouble(txtFChangeBy2.Text)))
                            {
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value for the 2nd Dose is not correct." +
                                    "  The Dose Type (" + sDoseType + ")  that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The change amount must be in increments of " + dblSmallestAmount.ToString() + " mgs. " +
                                    "Please adjust the change amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                            if ((this.txtFChangeBy3.Text.Length > 0) 
                                &&  (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, Convert.ToDouble(txtFChangeBy3.Text)) 
                                    != Convert.ToDouble(txtFChangeBy3.Text)))
                            {
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value for the 3rd Dose is not correct." +
                                    "  The Dose Type (" + sDoseType + ")  that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The change amount must be in increments of " + dblSmallestAmount.ToString() + " mgs. " +
                                    "Please adjust the change amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                            if ((this.txtFChangeBy4.Text.Length > 0) 
                                &&  (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, Convert.ToDouble(txtFChangeBy4.Text)) 
                                    != Convert.ToDouble(txtFChangeBy4.Text)))
                            {
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value for the 4th Dose is not correct." +
                                    "  The Dose Type (" + sDoseType + ")  that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The change amount must be in increments of " + dblSmallestAmount.ToString() + " mgs. " +
                                    "Please adjust the change amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }



                            // Stop amounts must pass the same dispensable-amount test as change
                            // amounts, so that the schedule can end on a dose the form can
                            // deliver.
                            if ((this.txtStop1.Text.Length > 0) 
                                &&  (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, Convert.ToDouble(txtStop1.Text)) 
                                    != Convert.ToDouble(txtStop1.Text)))
                            {
                                MessageBox.Show("The Current 'Stop when dose reaches (mgs)' value for the 1st Dose is not correct." +
                                    "  The Dose Type (" + sDoseType + ")  that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The stop amount must be in increments of " + dblSmallestAmount.ToString() + " mgs. " +
                                    "Please adjust the stop amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                            if ((this.txtStop2.Text.Length > 0) 
                                &&  (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, Convert.ToDouble(txtStop2.Text)) 
                                    != Convert.ToDouble(txtStop2.Text)))
                            {
                                MessageBox.Show("The Current 'Stop when dose reaches (mgs)' value for the 2nd Dose is not correct." +
                                    "  The Dose Type (" + sDoseType + ")  that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The stop amount must be in increments of " + dblSmallestAmount.ToString() + " mgs. " +
                                    "Please adjust the stop amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                            if ((this.txtStop3.Text.Length > 0) 
                                &&  (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, Convert.ToDouble(txtStop3.Text)) 
                                    != Convert.ToDouble(txtStop3.Text)))
                            {
                                MessageBox.Show("The Current 'Stop when dose reaches (mgs)' value for the 3rd Dose is not correct." +
                                    "  The Dose Type (" + sDoseType + ")  that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The stop amount must be in increments of " + dblSmallestAmount.ToString() + " mgs. " +
                                    "Please adjust the stop amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }

                            if ((this.txtStop4.Text.Length > 0) 
                                &&  (MainSDIForm.doseTypeCollection.CalculateMaxPartialDose(iDoseType, Convert.ToDouble(txtStop4.Text)) 
                                    != Convert.ToDouble(txtStop4.Text)))
                            {
                                MessageBox.Show("The Current 'Stop when dose reaches (mgs)' value for the 4th Dose is not correct." +
                                    "  The Dose Type (" + sDoseType + ")  that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The stop amount must be in increments of " + dblSmallestAmount.ToString() + " mgs. " +
                                    "Please adjust the stop amount accordingly.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        }
                        
                    }//if( (this.txtFChangeBy1.Text.Length == 0))

                    //26029 - always ensure that if a stop was set then a change by is as well
                    if (txtStop1.Text.Length > 0 && txtFChangeBy1.Text.Length == 0)
                    {
                        MessageBox.Show("You have selected a stop amount for dose 1. Please select a corrisponding change by amount.");
                        return false;
                    }
                    else if (txtStop2.Text.Length > 0 && txtFChangeBy2.Text.Length == 0)
                    {
                        MessageBox.Show("You have selected a stop amount for dose 2. Please select a corrisponding change by amount.");
                        return false;
                    }
                    else if (txtStop3.Text.Length > 0 && txtFChangeBy3.Text.Length == 0)
                    {
                        MessageBox.Show("You have selected a stop amount for dose 3. Please select a corrisponding change by amount.");
                        return false;
                    }
                    else if (txtStop4.Text.Length > 0 && txtFChangeBy4.Text.Length == 0)
                    {
                        MessageBox.Show("You have selected a stop amount for dose 4. Please select a corrisponding change by amount.");
                        return false;
                    }
                }
                
                // Also reached when the fixed-schedule radio is not checked, so a non-fixed
                // schedule passes this method untouched.
                return true;
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NM);
                throw exc;
            }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, sqlExc);
            }
	        catch (Exception exc)
	        {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, exc);
	        }
        }//ValidateFixedSchedule(int iValidateState)

        #region "CommandButton Handlers"
                
        public override void RefreshScreen()
        {
            const string METHOD_NM = "RefreshScreen()";

            try 
	        {
                // If current patient info hasn't been loaded...
                if(!IsLocked)
                {
                    if( NeedsPatientRefresh || NeedsDoseInfoRefresh )
                    {
                        if(isDirty)
                        {
                            if(MessageBox.Show("You have pending changes to this patient, do you wish to save them?", "Save Changes?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // The flag is cleared before the save runs, so it stays cleared
                                // even if the save fails or shows a validation message.
                                isDirty = false;
                                ValidateSaveTitrateInformation();
                            }
                            else
                            {
                                // An inactive patient locks the form without clearing it. An
                                // invalid patient is both cleared and locked.
                                if(MainSDIForm.isInactive)
                                    LockControls(true);
                                else
                                {
                                    if(MainSDIForm.isInvalid)
                                    {
                                        ClearControls();
                                        LockControls(true);
                                    }
                                    else
                                    {
                                        // Unlike the non-dirty path below, this branch leaves the
                                        // Generate, Delete and Show Past buttons in their current
                                        // state.
                                        pnlMain.Enabled = true;
                                        grpTitrateDetoxInfo.Enabled = true;
                                        cboTitrateDetoxTemplate.Enabled = true;
                                        cboTitrateUpDownType.Enabled = true;
                                        grpFixedSchedule.Enabled = true;
                                        grpCustomSchedule.Enabled = true;
                                        grpReasonNotes.Enabled = true;
                                        cboDoctor.Enabled = true;

                                        LoadPatientData();

                                        isDirty = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if(MainSDIForm.isInactive)
                                LockControls(true);
                            else
                            {
                                if(MainSDIForm.isInvalid)
                                {
                                    ClearControls();
                                    LockControls(true);
                                }
                                else
                                {
                                    //DISABLE SOME OF THE BUTTONS THAT ARE ENABLED
                                    //27136- 2-13-2012
                                    pnlMain.Enabled = true;
                                    grpTitrateDetoxInfo.Enabled = true;
                                    cboTitrateDetoxTemplate.Enabled = true;
                                    cboTitrateUpDownType.Enabled = true;
                                    grpFixedSchedule.Enabled = true;
                                    grpCustomSchedule.Enabled = true;
                                    grpReasonNotes.Enabled = true;
                                    cboDoctor.Enabled = true;
                                    btnGenerate.Enabled = true;
                                    btnDelete.Enabled = false;
                                    chkShowPast.Enabled = true;

                                    // Controls are enabled before the load so that values it sets
                                    // land on enabled controls, and the dirty flag is reset
                                    // afterward because loading marks the form changed.
                                    LoadPatientData();

                                    isDirty = false;
                                }
                            }
                        }
                        
                        //disable show past for titrate up/down because someone has to be here to set up
                        //the schedule - and if no one is here they cannot set up a tit/det schedule for a patient
                        //who hasn't shown up yet.. therefore, if the patient is a 0 number, then always assume
                        //a titrate/down - and disable the show past button, so they can never load something like
                        //that...
                        if (MainSDIForm.CurrentPatientID == 0 && TitrateDetoxValue != (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                        {
                            chkShowPast.Enabled = false;
                            txtStartingDose1.Enabled = txtStartingDose2.Enabled = txtStartingDose3.Enabled = txtStartingDose4.Enabled = false; 
                        }
                        
                    }//if(NeedsPatientRefresh)
                }//if(!IsLocked)

                // The base refresh runs before the button states are set, so SetButtonState sees
                // the final state of the controls.
                base.RefreshScreen();
                //---  Handle button states based on edit/new mode ---
                SetButtonState();
	        }
	        catch (TortaraException ex)
	        {
                ex.CallStack.Push(CLASS_NAME, METHOD_NM);
                throw ex;
	        }
            catch (SqlException sqlExc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, sqlExc);
            }
	        catch (Exception exc)
	        {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NM, exc);
	        }
        }
        #endregion
    }//public partial class TitrateDetox : MethCenteredSDIChildDoc
}//namespace Solsalio.Client

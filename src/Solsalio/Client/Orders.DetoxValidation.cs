/*
 * Checks a titrate/detox order entered on the Orders form before it is saved.
 * ValidateDetoxSchedule is the entry point. It checks the required fields and the process date,
 * then asks a stored procedure whether the patient already has an active titrate/detox order.
 * After that it runs either the custom or the fixed titrate checks, then the change-by preference
 * check and the clinic max-dose check, and stops at the first one that fails. The helpers read the
 * form's dose text boxes directly, show a message box and return false when a value is rejected.
 * Every failure inside a method reaches the caller as a TortaraException carrying that method's
 * name on its call stack.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Janus.Windows.CalendarCombo;

using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;

using Tortara.Framework.ExceptionManagement;
using WebClients = Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
		#region Properties

        #endregion Properties

		#region Utility Methods

		/// <summary>
		/// Returns true only if every stage it reaches passes. A stage is reached only when the one
		/// before it returned true, so later checks never show a message after an earlier
		/// rejection.
		/// </summary>
		private bool ValidateDetoxSchedule(OrderTypes peOrderType)
        {
            const string SUBNAME = "ValidateDetoxSchedule";

            try
            {
                bool bResult = false;
                bResult = ValidateDetoxRequiredFields();
                if (bResult == false)
                    return false;

                // A processing date earlier than the application's current date is rejected before
                // any remote call is made.
                if (Convert.ToDateTime(dteTDProcessDate.BindableValue) < MainSDIForm.CurrentDate)
                {
                    MessageBox.Show("The Order Processing date cannot be set to a date in the past. Please edit the date and save again.", "Process date cannot be in the past");
                    return false;
                }

                // Run asynchronously, wait on completion, and use the result synchronously.
                if (Convert.ToBoolean(Task.Run(()=>RemoteDataAccessServiceWrapper.GetOutputParameterValues(SP_ORDER_ACTIVE_TITRATE_DETOX, mlPatientId, 0)).Result[SQL_PARAM_HAS_ACTIVE].Value)) //Check if this patient has an active Titrate/Detox order.
                {
                    // In Edit mode an existing active order does not block the save. bResult keeps
                    // the true from the required-field check, the custom and fixed titrate checks
                    // are skipped, and validation goes on to the preference and max-dose checks.
                    if (miOrderMode != Solsalio.Common.MethEnumerators.OrderMode.Edit)
                    {
                        string strMessage = "This patient currently has a scheduled Titrate/Detox order in the system.  " +
                            "Please remove this order from the system before attempting to enter another Titrate or Detox order.";
                        bResult = false;
                        
                        MessageBox.Show(strMessage);
                    }
                }
                else if (peOrderType == OrderTypes.CustomTitrate)
                    bResult = ValidateCustomTitrate();
                else
                    bResult = ValidateFixedTitrate();

                if (bResult == true)
                    bResult = ValidDetoxForChangeByPreference();

                if (bResult == true)
                    bResult = ValidateClinicLevelMaxDoseForTitrate();

                return bResult;
            }
            catch (TortaraException nex)
            {
                // A TortaraException from a called method is passed on with this method's name
                // added to its call stack, so the chain of validators shows up in the error.
                nex.CallStack.Push(this.CLASS_NAME, SUBNAME);
                throw nex;
            }
            catch (SqlException e)
            {
                // SQL and other failures are wrapped, so callers only ever see a
                // TortaraException.
                throw new TortaraException("", this.CLASS_NAME, SUBNAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", this.CLASS_NAME, SUBNAME, e);
            }
        }

        /// <summary>
        /// Adds up the Change By amounts and asks the shared dose-limit check whether moving from
        /// _currentTotalDose to the new total stays within the MaxIncreasDecreaseAmount preference.
        /// If the first Change By box is empty, no check is made and the result is true.
        /// </summary>
        private bool ValidDetoxForChangeByPreference()
        {
            const string SUBNAME = "ValidDetoxForChangeByPreference";

            try
            {
                double dblChangeByTotal = 0.0;
                bool bResult = true;

                // Only boxes filled in without a gap from the first are summed. For example, 5 in
                // box 1, box 2 empty and 5 in box 3 gives a total of 5, because box 3 is never
                // read. Non-numeric text throws and is wrapped below.
                if (txtChangeBy1.Text.Length > 0)
                {
                    dblChangeByTotal = Convert.ToDouble(txtChangeBy1.Text);

                    if (txtChangeBy2.Text.Length > 0)
                    {
                        dblChangeByTotal += Convert.ToDouble(txtChangeBy2.Text);

                        if (txtChangeBy3.Text.Length > 0)
                        {
                            dblChangeByTotal += Convert.ToDouble(txtChangeBy3.Text);

                            if (txtChangeBy4.Text.Length > 0)
                                dblChangeByTotal += Convert.ToDouble(txtChangeBy4.Text);
                        }
                    }

                    // The proposed dose is the current total plus the summed change. For example,
                    // a current total of 80 with changes of 5 and -2 is checked as going from 80
                    // to 83.
                    bResult = Solsalio.Common.Forms.Common.CheckDoseIncreaseOrDecrease(((App)MainSDIForm.appObject).Preferences.GetDoublePreference("MaxIncreasDecreaseAmount"), _currentTotalDose, _currentTotalDose + dblChangeByTotal);
                }

                return bResult;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, SUBNAME);
                throw nex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", this.CLASS_NAME, SUBNAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", this.CLASS_NAME, SUBNAME, e);
            }
        }

        /// <summary>
        /// The result comes from totals taken from the form, not from the dose arguments. All four
        /// Stop Dose At boxes and all four current-dose boxes txt1–txt4 are summed, and an empty
        /// box counts as 0.
        /// </summary>
        private bool CheckScheduleValues(double pdblStopDoseAt, double pdblCurrentDose, bool pbIncrease)
        {
            const string SUBNAME = "CheckScheduleValues";

            try
            {
                double dTotalStopDoseAt = 0.0;
				dTotalStopDoseAt = (txtStopDoseAt1.Text.Length > 0 ? Convert.ToDouble(txtStopDoseAt1.Text) : 0.0)
                    + (txtStopDoseAt2.Text.Length > 0 ? Convert.ToDouble(txtStopDoseAt2.Text) : 0.0)
                    + (txtStopDoseAt3.Text.Length > 0 ? Convert.ToDouble(txtStopDoseAt3.Text) : 0.0)
                    + (txtStopDoseAt4.Text.Length > 0 ? Convert.ToDouble(txtStopDoseAt4.Text) : 0.0);

                double dTotalCurrentDose = 0.0;
				dTotalCurrentDose = (txt1.Text.Length > 0 ? Convert.ToDouble(txt1.Text) : 0.0)
                    + (txt2.Text.Length > 0 ? Convert.ToDouble(txt2.Text) : 0.0)
                    + (txt3.Text.Length > 0 ? Convert.ToDouble(txt3.Text) : 0.0)
                    + (txt4.Text.Length > 0 ? Convert.ToDouble(txt4.Text) : 0.0);

                // Equal totals pass in both directions. For example, stop totals of 30 against a
                // current total of 60 (40 + 20) fail an increasing schedule but pass a decreasing
                // one.
                if (pbIncrease == true)
                {
                    if (dTotalStopDoseAt < dTotalCurrentDose)
                    {
                        MessageBox.Show("The Schedule Type you selected is an 'Increasing' schedule, however your Total 'Stop Dose At' value is currently LESS than the patient's Total current Dose. " +
							"The 'Stop Dose At' value must be greater than the patient's dose, or you should change this Schedule Type to a 'Decreasing' Schedule Type.", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                else
                {
                    if (dTotalCurrentDose < dTotalStopDoseAt)
                    {
                        MessageBox.Show("The Schedule Type you selected is a 'Decreasing' schedule, however your Total 'Stop Dose At' value is currently MORE than the patient's Total current Dose.  " +
							"The 'Stop Dose At' value must be less than the patient's dose, or you should change this Schedule Type to an 'Increasing' Schedule Type. ", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }

                return true;
            }
            catch (TortaraException nex)
            {
				nex.CallStack.Push(this.CLASS_NAME, SUBNAME);
                throw nex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", this.CLASS_NAME, SUBNAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", this.CLASS_NAME, SUBNAME, e);
            }
        }

		/// <summary>
		/// Applies the fixed-schedule rules, and only when a schedule is to be generated. Otherwise
		/// it returns true without checking anything.
		/// </summary>
		private bool ValidateFixedTitrate()
        {
            const string SUBNAME = "ValidateFixedTitrate";

            try
            {
                bool bCheck = false;
                bool bIncrease = false;
                int iDoseType = 0;
                string strDoseTypeName = string.Empty;
                string sChangeBy = "";
                string sStopDoseAt = "";

                iDoseType = iCurrentDoseType; // Initialize our starting Dose Type to the patient's current Dose type.

                // Single throws if the patient's current dose type is not in the collection
                // exactly once, and that error surfaces as a TortaraException. The name shown in
                // later messages is taken from this starting dose type.
                DoseType currentDoseType = doseTypeCollection.Where(d => d.Id == iDoseType).Single();
                strDoseTypeName = currentDoseType.DoseDescription;
                // Follows the SecondaryDoseType links to the last type in the chain, which is the
                // one used for the increment check. If a linked id is not in the collection,
                // iDoseType keeps that id and currentDoseType becomes null.
                while (currentDoseType.SecondaryDoseType > 0) // Keep going until there is no Secondary DoseType.
                {
                    iDoseType = currentDoseType.SecondaryDoseType;
                    currentDoseType = doseTypeCollection.Where(d => d.Id == iDoseType).SingleOrDefault();

                    if (currentDoseType == null)
                        break;
                }

                // Only a selected value of 3 treats the schedule as increasing. Any other
                // selection is checked as decreasing.
                if (Convert.ToInt32(cboTitrateUpDownType.SelectedValue) == 3)
                    bIncrease = true;
                else
                    bIncrease = false;

                // For each specified Dose Number, validate the values based on the patient's data.
                if (chkGenerateSchedule.Checked == true)
                {
                    // Requires at least one of the four Change By boxes to be filled in before any
                    // per-row checks run.
                    for (int i = 1; i <= 4; i++)
                    {
                        if ((txtChangeBy1.Text.Length > 0 | txtChangeBy2.Text.Length > 0 | txtChangeBy3.Text.Length > 0 | txtChangeBy4.Text.Length > 0))
                            bCheck = true;

                        if (!bCheck)
                        {
                            MessageBox.Show("You must have at least one Dose Number (Dose #1-#4) set to a valid Dose Amount before you can generate this schedule.  Please set at least one dose amount change. ");
                            return false;
                        }
                    }

                    // Reset so the next loop starts with a passing result.
                    bCheck = true;

                    // Checks each dose row 1–4 in order and returns false at the first row that
                    // fails.
                    for (int i = 1; i <= 4; i++)
                    {
                        switch (i)
                        {
                            case 1:
                                sChangeBy = txtChangeBy1.Text;
                                sStopDoseAt = txtStopDoseAt1.Text;

                                // When a row's Stop Dose At is empty, bCheck keeps the value from
                                // the previous row. Because it starts true, an empty Dose #1 Stop
                                // Dose At does not end validation at the bCheck test below.
                                if (txtStopDoseAt1.Text.Length > 0)
                                    bCheck = CheckScheduleValues(Convert.ToDouble(txtStopDoseAt1.Text), iDose1, bIncrease);
                                break;

                            case 2:
                                sChangeBy = txtChangeBy2.Text;
                                sStopDoseAt = txtStopDoseAt2.Text;

                                if (txtStopDoseAt2.Text.Length > 0)
                                    bCheck = CheckScheduleValues(Convert.ToDouble(txtStopDoseAt2.Text), iDose2, bIncrease);
                                break;

                            case 3:
                                sChangeBy = txtChangeBy3.Text;
                                sStopDoseAt = txtStopDoseAt3.Text;

                                if (txtStopDoseAt3.Text.Length > 0)
                                    bCheck = CheckScheduleValues(Convert.ToDouble(txtStopDoseAt3.Text), iDose3, bIncrease);
                                break;

                            case 4:
                                sChangeBy = txtChangeBy4.Text;
                                sStopDoseAt = txtStopDoseAt4.Text;

                                if (txtStopDoseAt4.Text.Length > 0)
                                    bCheck = CheckScheduleValues(Convert.ToDouble(txtStopDoseAt4.Text), iDose4, bIncrease);
                                break;
                        }

                        // A false from CheckScheduleValues has already shown its own message, so
                        // the method simply returns.
                        if (bCheck == false)
                            return false;

                        // A dose that is being changed must also say where the change stops.
                        if ((sChangeBy.Length > 0) && (sStopDoseAt.Length == 0))
                        {
                            MessageBox.Show("You must set the 'Stop Dose At' value for any dose amounts that you are changing. Please set the 'Stop Dose At' amount");
                            return false;
                        }

                        // For fixed-amount schedules, the change must be an amount the final dose
                        // type in the chain can actually deliver. The check compares the change
                        // with the largest partial dose computed for that amount; any difference
                        // means the increment is not allowed.
                        if ((sChangeBy.Length > 0) & optFixedAmount.Checked)
                        {
                            if(doseTypeCollection.CalculateMaxPartialDose(iDoseType, Convert.ToDouble(sChangeBy)) != Convert.ToDouble(sChangeBy))
                            {
                                // The message shows the starting dose type's name but the
                                // SmallestAmount of the last type reached. If the chain ended on a
                                // missing type, that amount is blank.
                                MessageBox.Show("The Current 'Change Dose by XX mgs' value is not correct.  The Dose Type (" + strDoseTypeName + ") " +
                                    "that this patient is on does not allow his or her dose to change by this increment.  " +
                                    "The change amount must be in increments of " + currentDoseType?.SmallestAmount + " mgs.  " +
                                    "Please adjust the change amount accordingly.");

                                return false;
                            }
                        }
                    }
                }

                return true;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, SUBNAME);
                throw nex;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", this.CLASS_NAME, SUBNAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", this.CLASS_NAME, SUBNAME, e);
            }
        }
		#endregion

	}
}

/*
 * Builds the temporary alert flags shown on the payments screen, loads the patient's payment data,
 * resets the entry controls and charges stored credit cards. RetrieveData fills the payment,
 * paymentInfo, doseReceipts and info fields through blocking service calls. Every flag goes
 * through CreateFlags, which reads payment.patient_id, and CheckPatientBirthday also reads info.
 * Each Check method tests one condition, most of them behind a boolean preference, and passes a
 * message and a severity to CreateFlags, which hands a Flag to moFlags.AddTemporaryFlag. Except
 * SaveElectronicPayment, every method pushes its name onto a TortaraException's call stack or
 * wraps any other exception in a new one.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Janus.Windows.GridEX;
using Telerik.WinControls.UI.Docking;
using Solsalio.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solsalio.Client
{
    public partial class Payments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Flags a patient who arrives outside the dosing window from their dose schedule. Nothing
        /// happens unless the ShowOutsideTimesFlagAccounting preference is on.
        /// </summary>
        void CheckOusideDosingTimesFlag()
        {
            string METHOD_NAME = "CheckOusideDosingTimesFlag";

            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("ShowOutsideTimesFlagAccounting"))
                {
                    // When IgnoreOutsideTimeAccountingFlagOnWeekend is on, the check is skipped on
                    // Saturday and Sunday by the local machine clock. On weekdays the preference
                    // has no effect.
                    bool ignoreOutsideTimesFlagOnWeekend = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("IgnoreOutsideTimeAccountingFlagOnWeekend");
                    var isWeekend = DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday ? true : false;
                    var raiseFlag = true;

                    if (ignoreOutsideTimesFlagOnWeekend && isWeekend) raiseFlag = false;

                    if (raiseFlag)
                    {
                        // Task.Run(...).Result blocks the UI thread until the service returns.
                        // Failures come back wrapped in an AggregateException and are rethrown as
                        // a TortaraException.
                        var doseSchedule = Task.Run(() =>
                            Tortara.Framework.WebAPI.Client.ServiceWrappers.DoseScheduleServiceWrapper.GetDoseSchedule(MainSDIForm.Server, MainSDIForm.CurrentPatientID)).Result;

                        // A DosingTimeEnd of midnight counts as no window set, so no time
                        // comparison is made and no flag is raised.
                        if (doseSchedule.DosingTimeEnd != System.TimeSpan.Parse("00:00:00"))
                        {
                            // Both comparisons are strict and use the local time of day. Example:
                            // with a window from 06:00 to 14:00, arriving at 15:30 is above the
                            // end and arriving at 05:45 is below the start, so both raise the
                            // flag, while arriving at exactly 14:00 does not.
                            if (DateTime.Now.TimeOfDay > doseSchedule.DosingTimeEnd ||
                                DateTime.Now.TimeOfDay < doseSchedule.DosingTimeStart)
                            {
                                // Adding each TimeSpan to today's midnight gives a DateTime that
                                // can be formatted as a 12-hour clock time. Example: 14:00 shows
                                // as 02:00 PM in an English culture. The 2 is passed as the flag
                                // severity.
                                this.CreateFlags("Attention: This patient has arrived outside of their scheduled dosing window of " +
                                    (DateTime.Today.Add((System.TimeSpan)doseSchedule.DosingTimeStart)).ToString("hh:mm tt") + " to " +
                                    (DateTime.Today.Add((System.TimeSpan)doseSchedule.DosingTimeEnd)).ToString("hh:mm tt") + ".", 2);
                            }
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                // The existing exception gets this class and method added to its CallStack and is
                // rethrown, so it is not wrapped a second time as it passes up through the other
                // methods here.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                // SQL errors and every other exception are handled the same way: they are wrapped
                // once in a TortaraException with an empty message and the original as the inner
                // exception.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Raises a flag when the days from today through toDate are not fully covered by the
        /// billing episodes that billing_episode_dates_retrieve_p returns. The
        /// PaymentsNoBillingEpisodeFlag preference does not turn the check off. It only chooses
        /// severity 1 instead of 2.
        /// </summary>
        void CheckBillingEpisodes()
        {
            string METHOD_NAME = "CheckBillingEpisodes";

            try
            {
                bool paymentSecondaryFlag = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("PaymentsNoBillingEpisodeFlag");

                var raiseHumanVerificationFlag = false;
                // Getting today's date
                var fromDate = DateTime.Today;


                // Calculating toDate
                // Since to date uses the return date, accounting grid displays return date differently so all the calculations have to reflect it
                // Using payment.return_date when the patient is currently outside the clinic (return date is set)
                // Using payment.calculatedReturnDate when the patient is currently in the clinic (return date is not set)
                DateTime toDate;

                // Both null and empty count as no return date. Example: with return_date on the
                // 10th and CurrentDate on the 7th, toDate is the 9th. If return_date is on or
                // before CurrentDate, the day before CalculatedReturnDate is used instead.
                if (payment.return_date != string.Empty && payment.return_date != null)
                {
                    // First check to see if the current patient return date is in the future.  If so set it to the return date itself
                    if (Convert.ToDateTime(payment.return_date) > MainSDIForm.CurrentDate)
                    {
                        toDate = Convert.ToDateTime(payment.return_date).AddDays(-1);
                    }
                    else
                    {
                        toDate = Convert.ToDateTime(payment.CalculatedReturnDate).AddDays(-1);
                    }
                }
                else
                {
                    // With no return date, the range normally runs from today to CurrentDate. If
                    // toDate ends up earlier than fromDate, the needed day count (toDate -
                    // fromDate).Days + 1 is zero or less, so the distinct-date test further down
                    // can no longer raise the flag by itself.
                    toDate = MainSDIForm.CurrentDate;
                }

                // Fetching billing episode effective dates
                DataTable billingEpisodes = null;

                // Like the other lookups here, this blocks on the service call. The patient and
                // the fromDate to toDate range are passed to the procedure as arguments.
                var result = Task.Run(() =>
                    Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData(
                        "billing_episode_dates_retrieve_p", false, this.PatientID, fromDate, toDate)).Result;
                
                // Populate data
                if (result.Tables.Count > 0)
                {
                    // Only the first returned table is read. Any other tables are ignored.
                    billingEpisodes = result.Tables[0];
                }

                // Get range of effective dates
                List<DateTime> all_dates = new List<DateTime>();

                // The loop expects billingEpisodes to be set. If the procedure returns no table,
                // billingEpisodes stays null, and the error is rethrown as a TortaraException.
                foreach (DataRow row in billingEpisodes.Rows)
                {
                    // Both ends are cut to whole days, so times stored with an episode date do not
                    // move it.
                    DateTime start = ((DateTime)row["effective_date"]).Date;
                    // An episode with no expiration_date is treated as running to toDate. Example:
                    // an episode effective on the 3rd with no expiration and toDate on the 9th
                    // adds the 3rd through the 9th, which is 7 dates.
                    DateTime? end_raw = (row["expiration_date"] == DBNull.Value) ? toDate : ((DateTime)row["expiration_date"]).Date;

                    // The loop includes both ends and adds one entry per day, so an episode whose
                    // end is before its start adds nothing. Dates outside the fromDate to toDate
                    // range are kept here and filtered out later by the distinct-date test.
                    for (DateTime date = start; date <= end_raw; date = date.AddDays(1))
                    {
                        all_dates.Add(date.Date);
                    }
                }


                // Check if there is a contiguous range of dates betwen --
                if (all_dates.Count > 0)
                {
                    // The count test compares against (toDate - fromDate).Days + 1, the number of
                    // days in the inclusive range. Example: the 1st to the 5th holds 5 days, so 5
                    // dates are needed. Dates are counted once each, so overlapping episodes do
                    // not make up the count.
                    raiseHumanVerificationFlag =

                        // Check if the last details billing date is earlier than today
                        // Check if the first details billing date is later than the return date
                        // Check if each date between today and the return date comes exactly once
                        // If any of these three conditions are true, have a human verify the patient's record

                        all_dates.Max() < toDate
                        
                        ||

                        all_dates.Min() > fromDate

                        ||

                        all_dates.Where(date => date >= fromDate && date <= toDate)
                        .Distinct().Count() < ((toDate - fromDate).Days + 1);
                }

                else
                {
                    // No episode days at all means nothing in the range is covered, so the flag is
                    // raised without running the three tests.
                    raiseHumanVerificationFlag = true;
                }



                // If all is not in order, raise the human verification flag
                if (raiseHumanVerificationFlag)
                {
                    // Example: with fromDate the 5th and toDate the 9th, episodes from the 1st to
                    // the 6th and from the 8th with no expiration give dates 1 to 6 and 8 to 9.
                    // The maximum and minimum tests pass, but the 5th to the 9th holds only 4
                    // distinct dates against the 5 needed, so the flag is raised.
                    if (paymentSecondaryFlag) CreateFlags("There are days between today and the patient's return date that are not covered by a Billing Episode", 1);
                    else CreateFlags("There are days between today and the patient's return date that are not covered by a Billing Episode", 2);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            finally
            {
                // This runs after success and after a thrown exception, so the form's cursor is
                // back to the default either way.
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Only when payment reports a special takeout order and the SpecialOrdersFlag preference
        /// is on, this fetches the pending order and flags its takeout counts and start date with
        /// the single-argument CreateFlags.
        /// </summary>
        public void CheckPendingSpecialOrders()
        {
            string METHOD_NAME = "CheckPendingSpecialOrders";

            try
            {
                if (payment.HasSpecialTOOrder && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("SpecialOrdersFlag"))
                {
                    // Unlike the other lookups, this passes the patient ID as a string. The next
                    // processing date is turned into text and parsed back with Convert.ToDateTime
                    // in the current culture. A DBNull value becomes an empty string, which fails
                    // to parse and is rethrown as a TortaraException.
                    DataSet ds = Task.Run(() =>
                        Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("payment_pending_special_orders_p", false, MainSDIForm.CurrentPatientID.ToString())).Result;
                    
                    // This reads only the first row of the first table. When the procedure returns
                    // no rows, the lookup throws and the error is rethrown as a TortaraException.
                    string specialOrder = "NOTICE: Patient has a Special Takeout order. This could affect the recommended payment.  " + ds.Tables[0].Rows[0]["total_takeouts"].ToString() + " Takeouts " +
                        ds.Tables[0].Rows[0]["special_takeouts"].ToString() + " Specials Begins " +
                        System.Convert.ToDateTime(ds.Tables[0].Rows[0]["next_processing_date"].ToString()).ToShortDateString() + ".";

                    CreateFlags(specialOrder);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// The &gt; 0 test keeps a threshold of zero or less from flagging patients with no
        /// absences. Example: with consecutiveAbsentDaysPreference at 3, two absent days give no
        /// flag and three give the multi-day message. The PatientAbsentFlagAccounting preference
        /// must also be on.
        /// </summary>
        public void CheckPatientAbsent()
        {
            string METHOD_NAME = "CheckPatientAbsent";

            try
            {
                if (payment.ConsecutiveAbsentDays > 0 && payment.ConsecutiveAbsentDays >= consecutiveAbsentDaysPreference && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("PatientAbsentFlagAccounting"))
                {
                    string absent = "";

                    // A single absent day is reported as yesterday. That message can appear only
                    // when the threshold is 1 or less.
                    if (payment.ConsecutiveAbsentDays == 1)
                        absent = "NOTICE: Patient was absent from the clinic yesterday";
                    else
                        absent = "NOTICE: Patient has been absent from the clinic for " + payment.ConsecutiveAbsentDays.ToString() + " consecutive days. You may want to review the dosage amount before dosing this patient.";
                        
                    CreateFlags(absent);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
    
        }

        /// <summary>
        /// When the PaymentScreenSigFlag preference is on, each row returned by
        /// generate_patient_signatures_due_flags_p becomes its own flag. The message comes from
        /// notes and the severity from severity_id, so the data sets the severity, not this code.
        /// The lookup key is the app object's currentClientID, not PatientID.
        /// </summary>
        void CheckDueSignatures()
        {
            string METHOD_NAME = "CheckDueSignatures";

            try
            {
                if (((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("PaymentScreenSigFlag"))
                {
                    DataSet dsPendingSignatures = Task.Run(() =>
                        Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData(
                            "generate_patient_signatures_due_flags_p", false, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).currentClientID)).Result;

                    // The first table is assumed to be present. A null notes or severity_id fails
                    // the cast and is rethrown as a TortaraException.
                    foreach (DataRow dr in dsPendingSignatures.Tables[0].Rows)
                        CreateFlags((string)dr["notes"], (int)dr["severity_id"]);

                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Raises a flag when the server date has the same month and day as info.BirthDate, which
        /// RetrieveData loads. The year is ignored. A 29 February birth date matches only when the
        /// server date is 29 February.
        /// </summary>
        public void CheckPatientBirthday()
        {
            string METHOD_NAME = "CheckPatientBirthday";
            
            try
            {
                // The server date is fetched even when PatientPaymentsBirthdayFlag is off, because
                // the preference is tested only after the month and day match.
                System.DateTime systemDate = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);
                if (System.Convert.ToDateTime(info.BirthDate).Month == systemDate.Month)
                {
                    if (System.Convert.ToDateTime(info.BirthDate).Day == systemDate.Day && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("PatientPaymentsBirthdayFlag"))
                    {
                        CreateFlags("Happy Birthday! Today is the patient's birthday.", 3);
                    }
                }    
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Asks the check-in group service whether this patient may check in now, and flags with
        /// severity 2 when it says no. No preference gates this check, so it runs whenever it is
        /// called.
        /// </summary>
        public void CreateCheckInGroupFlag()
        {
            const string METHOD_NAME = "CheckCheckInGroupFlag";

            try
            {
                var result = Task.Run(() =>
                    Tortara.Framework.WebAPI.Client.ServiceWrappers.CheckIn.CheckInGroupsServiceWrapper.CanGroupCheckIn(MainSDIForm.Server, this.PatientID)).Result;

                if (!result.CanCheckIn)
                {
                    CreateFlags("Patient has arrived outside of their check in group dosing hours.", 2);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Builds a temporary Flag for payment.patient_id with a fixed severity of 2 and passes it
        /// to moFlags.AddTemporaryFlag. The message fills both text arguments of the Flag
        /// constructor, and the server date fills all four date arguments. If payment has not been
        /// loaded, reading patient_id fails and the error is rethrown as a TortaraException.
        /// </summary>
        private void CreateFlags(string sMsg)
        {
            string METHOD_NAME = "CreateFlags";

            try
            {
                // Each flag makes its own server call for the date, so a flag's dates come from
                // the server clock, not the local one.
                System.DateTime systemDate = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);
                Tortara.Framework.WebAPI.Shared.Flag tmp = new Tortara.Framework.WebAPI.Shared.Flag(0, payment.patient_id, 2, sMsg, 0, systemDate, systemDate, systemDate, systemDate, 0, 1, "All", sMsg, false, true, "SYSTEM FLAG", "SYSTEM FLAG", 0);
                moFlags.AddTemporaryFlag(tmp);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Matches the single-argument overload except that the caller sets the severity. The
        /// checks here pass 1, 2 or 3, or the value read from the database.
        /// </summary>
        private void CreateFlags(string sMsg, int severity)
        {
            string METHOD_NAME = "CreateFlags";

            try
            {
                System.DateTime systemDate = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server);
                Tortara.Framework.WebAPI.Shared.Flag tmp = new Tortara.Framework.WebAPI.Shared.Flag(0, payment.patient_id, severity, sMsg, 0, systemDate, systemDate, systemDate, systemDate, 0, 1, "All", sMsg, false, true, "SYSTEM FLAG", "SYSTEM FLAG", 0);
                moFlags.AddTemporaryFlag(tmp);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// When payment marks an early return and the ReturnedEarlyFlag preference is on, this
        /// raises a flag with the default severity from the single-argument CreateFlags.
        /// </summary>
        public void CheckPatientEarly()
        {
            string METHOD_NAME = "CheckPatientEarly";

            try
            {
                if (payment.HasReturnedEarly && ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("ReturnedEarlyFlag"))
                {
                    string early = "";

                    early = "Patient has returned to the clinic early.  Please verify reason before clearing patient to dose.";
                            
                    CreateFlags(early);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Resets the payment entry controls for the balance type chosen in cboBalanceType. It
        /// colours the charge-day label red when today is the charge day and blue when it is not,
        /// then runs the balance, return date and recommended payment calculations against payment.
        /// </summary>
        public void InitFields()
        {
            const string METHOD_NAME = "InitFields";

            try
            {
                DateTime todayDate = DateTime.Today;

                ClearAdditionalChargeFields();

                // Assigning a different date first means that setting today's date is a real
                // change, even when the control already holds today.
                dteEffectiveDate.BindableValue = new DateTime(1900,1,1,0,0,0,0);

                dteEffectiveDate.BindableValue = DateTime.Today;

                //Clear any previously added payments
                this.grdCharges.DataRows.Clear();
                // Balance type 3, and any type other than 1 or 2, leaves this at 0. The else
                // branch below then disables txtDosesCovered and does not change the label colour.
                int iChargeOption = 0;

                //Get the charge options
                if (System.Convert.ToInt32(cboBalanceType.SelectedValue) == 1)
                {
                    iChargeOption = payment.charge_option_id;
                    // charge_day is compared with the English enum name of the weekday, for
                    // example "Monday", whatever the UI culture.
                    if (payment.charge_day == todayDate.DayOfWeek.ToString())
                    {
                        lblChargeDayVal.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lblChargeDayVal.ForeColor = System.Drawing.Color.Blue;
                    }
                }
                else if (System.Convert.ToInt32(cboBalanceType.SelectedValue) == 2)
                {
                    iChargeOption = payment.insurance_charge_option_id;
                    if (payment.insurance_charge_day == todayDate.DayOfWeek.ToString())
                    {
                        lblChargeDayVal.ForeColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lblChargeDayVal.ForeColor = System.Drawing.Color.Blue;
                    }
                }

                // Per-dose charging takes the number of doses covered and has no charge day.
                // Option 2 compares charge_day with a weekday name and option 3 with a day of the
                // month, both against CurrentDate.
                if (iChargeOption == 1) // Per Dose
                {
                    txtDosesCovered.Enabled = true;
                    lblChargeDayVal.Text = "N/A";
                }
                else
                {
                    txtDosesCovered.Enabled = false;

                    DateTime systemDate = MainSDIForm.CurrentDate;
                    if (iChargeOption == 2)
                    {
                        if (Convert.ToString(systemDate.DayOfWeek) == payment.charge_day)
                        {
                            lblChargeDayVal.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            lblChargeDayVal.ForeColor = System.Drawing.Color.Blue;
                        }
                    }
                    else if (iChargeOption == 3)
                    {
                        // Example: with CurrentDate on the 15th, the day converts to "15", which
                        // matches a charge_day of "15" and turns the label red.
                        if (Convert.ToString(systemDate.Day) == payment.charge_day)
                        {
                            lblChargeDayVal.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            lblChargeDayVal.ForeColor = System.Drawing.Color.Blue;
                        }
                    }
                }

                // Every value label goes back to blue, so a colour set by an earlier call does not
                // stay.
                System.Drawing.Color fontColor = System.Drawing.Color.Blue;
                lblCurrentBalanceVal.ForeColor = fontColor;
                lblNewBalanceVal.ForeColor = fontColor;
                lblCurrentPhaseVal.ForeColor = fontColor;
                lblLastPaymentVal.ForeColor = fontColor;
                lblLastPaymentDateVal.ForeColor = fontColor;
                lblReturnDateVal.ForeColor = fontColor;
                lblChargeOptionVal.ForeColor = fontColor;
                lblChargeAmountVal.ForeColor = fontColor;
                lblLastDoseReceiptVal.ForeColor = fontColor;
                lblRecommendedPaymentVal.ForeColor = fontColor;
                lblBalanceCurrentVal.ForeColor = fontColor;

                setCRDB();

                CalculateBalanceCurrent();
                CalculateReturnDate();

                txtPaymentAmount.Text = "";
                txtDosesCovered.Text = "";

                // Uses the current culture's currency symbol, for example $0.00 under an en-US
                // culture.
                lblDiscountAmountValue.Text = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol + "0.00";
                txtPaymentMethodInfo.Text = "";
                cboFlag.SelectedIndex = -1;
                cboSeverity.SelectedIndex = 1;
                txtFlagNotes.Text = "";

                // Balance types 1, 2 and 3 all use the same code-table lookup. A payment_type_id
                // of 0 means none and clears the label. Any other balance type leaves the label as
                // it was.
                if (Convert.ToInt32(cboBalanceType.SelectedValue) == 1 || Convert.ToInt32(cboBalanceType.SelectedValue) == 3)
                {
                    if (payment.payment_type_id != 0)
                    {
                        lblPaymentTypeVal.Text = ctCodeTables.GetCodeDescFromID(payment.payment_type_id, (int)MethEnumerators.CodeTableTypes.ctPaymentTypes);
                    }
                    else
                    {
                        lblPaymentTypeVal.Text = "";
                    }
                }
                else if (Convert.ToInt32(cboBalanceType.SelectedValue) == 2)
                {
                    if (payment.payment_type_id != 0)
                    {
                     lblPaymentTypeVal.Text = ctCodeTables.GetCodeDescFromID(payment.payment_type_id, (int)MethEnumerators.CodeTableTypes.ctPaymentTypes);
                    }
                    else
                    {
                        lblPaymentTypeVal.Text = "";
                    }
                }
                setCurrentBalanceLabelColor();
                CalculateRecommendedPayment();
                
                // An empty description shows as N/A so the label is never left blank.
                if (payment.DrugTypeDesc != "")
                {
                    lblDrugTypeVal.Text = payment.DrugTypeDesc;
                }
                else
                {
                    lblDrugTypeVal.Text = "N/A";
                }

                if (payment.DoseTypeDesc != "")
                {
                    lblDoseTypeVal.Text = payment.DoseTypeDesc;
                }
                else
                {
                    lblDoseTypeVal.Text = "N/A";
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        /// <summary>
        /// Loads the payment, payment info, dose receipts and patient info into the form's fields
        /// one after another, with each call blocking, and returns the payment. If a call fails,
        /// fields assigned before it keep their new values. The dose receipts lookup uses
        /// CurrentPatientID and the others use PatientID.
        /// </summary>
        public Tortara.Framework.WebAPI.Accounting.Shared.Payments RetrieveData()
        {
            
            const string METHOD_NAME = "RetrieveData()";
                    
                
            try
            {
                // SelectedValue is read here on the UI thread, so the background task only
                // receives the integer and never touches the combo box.
                int balancetype = System.Convert.ToInt32(cboBalanceType.SelectedValue);
                
                payment = Task.Run(() => 
                    Tortara.Framework.WebAPI.Client.ServiceWrappers.PaymentServiceWrapper.GetPayments(MainSDIForm.Server, this.PatientID, balancetype)).Result;

                paymentInfo = Task.Run(() =>
                    Tortara.Framework.WebAPI.Client.ServiceWrappers.PaymentInfoServiceWrapper.GetPaymentInfo(MainSDIForm.Server, this.PatientID)).Result;

                doseReceipts = Task.Run(() =>
                    Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData(
                        "retrieve_dose_receipt_p", false, MainSDIForm.CurrentPatientID)).Result;

                info = Task.Run(() =>
                    Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, this.PatientID)).Result;
                
                return payment;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }

        }

        /// <summary>
        /// Charges a stored card profile that matches paymentMethodId before a payment is applied.
        /// It returns false when the user cancels, the charge reports an error code, or any
        /// exception occurs. It returns true after a successful charge, and also when no matching
        /// profile or no positive profile ID is found, in which case nothing is charged.
        /// </summary>
        private bool SaveElectronicPayment(int paymentMethodId, double paymentAmount) {

            try
            {
                var bContinue = true;
                long paymentProfileId = 0;
                string cardNumber = "";

                var response = Task.Run(() =>
                    Tortara.Framework.WebAPI.Client.ServiceWrappers.CreditCardPaymentProcessingServiceWrapper.GetCustomerProfileByClientId(MainSDIForm.Server, this.PatientID)).Result;
                // CustProfile is stored on the form, so the profile fetched here stays available
                // after this method returns.
                this.CustProfile = response.CustomerProfile;

                if (bContinue)
                {
                    var ppList = new System.Collections.Generic.List<Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.PaymentProfile>();

                    //Check to see if the Payment Type is an Electronic Payment Method
                    foreach (Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.PaymentProfile pp in this.CustProfile.PaymentProfiles)
                    {
                        // Only profiles whose PaymentMethodTypeID equals paymentMethodId can be
                        // charged. Example: with three profiles and two of them matching, the
                        // selection dialog is shown.
                        if (pp.PaymentMethodTypeID == paymentMethodId)
                        {
                            ppList.Add(pp);
                        }
                    }

                    if (ppList.Count == 1)
                    {
                        paymentProfileId = ppList[0].PaymentProfileID;
                        cardNumber = ppList[0].CreditCard.CardNumber;
                    }
                    else if (ppList.Count > 1)
                    {
                        // The dialog returns the chosen profile as a key/value pair, with the
                        // profile ID as the key and the card number text as the value.
                        var formCCSelection = new CreditCardSelectionForm(ppList, paymentMethodId);
                        if (formCCSelection.ShowDialog() == DialogResult.OK)
                        {
                            paymentProfileId = (long)formCCSelection.SelectedPaymentProfile.Key;
                            cardNumber = (string)formCCSelection.SelectedPaymentProfile.Value;
                        }
                        else
                        {
                            bContinue = false;
                            paymentProfileId = 0;
                        }
                    }

                    // A profile ID of zero means nothing was found or the dialog was cancelled, so
                    // no charge prompt appears.
                    if (paymentProfileId > 0)
                    {  //found an exsiting profile --  add a new transaction for the payment
                        // Declining the prompt sets the result to false and leads to the
                        // not-charged notice below.
                        if (MessageBox.Show("This patient has a credit card ending in " + cardNumber + " Do you want to charge " + txtPaymentAmount.Text + " to this card? ", "Charge Credit Card?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // tran is a form field. Each ID is reset to zero before the charge so
                            // that values from an earlier charge are not sent, and after success
                            // TransactionId holds the new transaction.
                            this.tran.CustomerProfileID = this.CustProfile.CustomerProfileID;
                            this.tran.PaymentProfileID = paymentProfileId;
                            // The double amount becomes a decimal for the transaction. Example:
                            // 25.5 becomes 25.5m.
                            this.tran.TransactionAmount = Convert.ToDecimal(paymentAmount);
                            this.tran.TransactionId = 0;
                            this.tran.BalanceJournalId = 0;
                            this.tran.RelatedTransactionId = 0;
                            this.tran.TransactionType = 0;
                            this.tran.Void = false;
                            // The effective date control takes the current local time of the
                            // charge.
                            dteEffectiveDate.Value = System.DateTime.Now;

                            if (bContinue)
                            {
                                var responseTransaction = Task.Run(() =>
                                    Tortara.Framework.WebAPI.Client.ServiceWrappers.CreditCardPaymentProcessingServiceWrapper.ChargeCustomerProfile(MainSDIForm.Server, this.tran)).Result;

                                // Any non-empty ErrorCode counts as failure, whatever the
                                // transaction content. A null ErrorCode would throw and end in the
                                // catch below, which returns false.
                                if (responseTransaction.ErrorCode.Length > 0)
                                {
                                    //error returned from transcation request
                                    MessageBox.Show("There was a problem charging the patient's card." + Environment.NewLine +
                                        "Error Code: " + responseTransaction.ErrorCode + Environment.NewLine +
                                        "Error Msg:  " + responseTransaction.ErrorText + Environment.NewLine +
                                        "This could indicate the card requested is invalid. " + Environment.NewLine +
                                        "Please delete and re-enter the card's payment profile.", "Card Error");
                                    bContinue = false;

                                }
                                else
                                {
                                    // The profile ID and transaction ID are appended to any text
                                    // already in the payment method info box, so they are saved
                                    // with the payment.
                                    txtPaymentMethodInfo.Text += " Payment Profile ID: " + paymentProfileId.ToString() + " TransactionID: " + responseTransaction.Transaction.TransactionId.ToString();
                                    MessageBox.Show("Card charged successfully", "Success");
                                    //Keep the the transaction ID for the payment
                                    tran.TransactionId = Convert.ToInt64(responseTransaction.Transaction.TransactionId);
                                    bContinue = true;
                                }
                            }
                        }
                        else
                        {
                            bContinue = false;
                        }
                    }
                }

                // Every path that sets the result to false shows this notice. Exceptions skip it
                // and show the exception text instead.
                if (!bContinue)
                {
                    System.Windows.Forms.MessageBox.Show("The patient's card has not been charged and no payment has been applied."
                        , "Credit Card Charge Canceled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


                return bContinue;
            }
            catch(Exception e)
            {
                // Unlike the other methods here, errors are not rethrown. The user sees the
                // exception text and the caller only gets false.
                MessageBox.Show(e.ToString());
                return false;
            }
        }



    }

}

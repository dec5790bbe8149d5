/*
 * Locks, unlocks and blanks the recurrence, follow-up, reminder, charge and email sections of the
 * scheduler preference form as its checkboxes and frequency options change. InitGroupBox sets each
 * section frame's lock flag from the checkbox or option that governs it. After that, the
 * CheckedChanged handlers react to single changes. Each of the four frequency handlers locks and
 * clears the other three frequency frames through the Clear helpers, so only the chosen frequency
 * keeps values. Every handler does nothing while currentMode is modes.noneMode. Helpers rethrow
 * failures as TortaraException with this class and method recorded, while handlers catch them and
 * show them through Error.Show.
 */
namespace Solsalio.Client
{
    using Solsalio.Common;
    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.ExceptionManagement;
    using System;
    using System.Windows.Forms;
    using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

    public partial class SchedulerPreference : BaseNewEditForm, ISolsalioForm
    {
        /// <summary>
        /// Has an empty body, so calling RefreshScreen leaves every control on this form as it is.
        /// </summary>
        public void RefreshScreen()
        {
        }

        /// <summary>
        /// Always reads false, and the setter discards the assigned value, so assigning true has no
        /// effect on later reads.
        /// </summary>
        public bool IsPatientAware
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Brings each frame's lock flag in line with the checkbox or option that governs it,
        /// passing the negation of Checked. For example, an unchecked chkSendEmail passes true for
        /// fraSendEmail and a checked one passes false. Unlike the handlers, it has no currentMode
        /// guard and clears nothing, so values already in a frame stay put whatever flag the frame
        /// gets.
        /// </summary>
        private void InitGroupBox()
        {
            // Recorded in the exception call stack; the catch blocks below are the only readers of
            // this name.
            string strMethodName = "InitGroupBox";

            try
            {
                // fraFollowupEvent and the last three frames follow their own checkboxes, while
                // fraRecurrence follows chkEventRecurs.
                CommonMethods.LockControls(fraFollowupEvent, !this.chkHasFollowup.Checked);
                CommonMethods.LockControls(this.fraRecurrence, !this.chkEventRecurs.Checked);
                // The four frequency frames are set independently from their own options, so with
                // recurrence on but no frequency chosen all four get a true lock flag.
                CommonMethods.LockControls(this.fraDaily, !this.optDaily.Checked);
                CommonMethods.LockControls(this.fraWeekly, !this.optWeekly.Checked);
                CommonMethods.LockControls(this.fraMonthly, !this.optMonthly.Checked);
                CommonMethods.LockControls(this.fraYearly, !this.optYearly.Checked);
                CommonMethods.LockControls(this.fraPatientReminder, !this.chkPatientReminder.Checked);
                CommonMethods.LockControls(this.fraChargePatient, !this.chkChargePatient.Checked);
                CommonMethods.LockControls(this.fraSendEmail, !this.chkSendEmail.Checked);
            }
            catch (TortaraException nex)
            {
                // A TortaraException already carries its context, so only this class and method
                // are pushed before rethrowing, which builds a trail as it passes up through
                // nested helpers.
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                // SQL errors are wrapped with an empty message plus this class and method name,
                // with the original exception passed along to the constructor.
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                // Every other exception is wrapped the same way, so each of the three catch blocks
                // ends by throwing a TortaraException.
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Blanks all recurrence inputs by running the four frequency clears and then the duration
        /// clear. It sets values only and passes no lock flags, so the caller decides what stays
        /// editable. The follow-up, charge, reminder and email sections are left untouched.
        /// </summary>
        private void ClearAllRecurrenceInfo()
        {
            // The name pushed on the call stack here is ClearRecurrenceInformation, so error
            // trails show that text rather than this method's own name.
            string strMethodName = "ClearRecurrenceInformation";

            try
            {
                // Each helper writes Checked = false to its frequency option. Any frequency
                // handler reached by such a write runs only its leading lock call, because its
                // clearing branch needs Checked to be true.
                ClearDailyRecurrenceInfo();
                ClearWeeklyRecurrenceInfo();
                ClearMonthlyRecurrenceInfo();
                ClearYearlyRecurrenceInfo();
                ClearRecurrenceDurationInfo();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }

        }

        /// <summary>
        /// Unchecks the daily option and both of its sub-options and empties the day count, leaving
        /// lock state alone.
        /// </summary>
        private void ClearDailyRecurrenceInfo()
        {
            string strMethodName = "ClearDailyRecurrenceInfo";

            try
            {
                this.optDaily.Checked = false;
                this.optDaily1.Checked = false;
                this.optDaily2.Checked = false;
                this.txtDailyDay.Text = "";
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Unchecks the weekly option and, through SetAllWeekdaysFalse, all seven day checkboxes.
        /// </summary>
        private void ClearWeeklyRecurrenceInfo()
        {
            string strMethodName = "ClearWeeklyRecurrenceInfo";

            try
            {
                this.optWeekly.Checked = false;
                SetAllWeekdaysFalse();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Unchecks the seven weekday checkboxes, Sunday through Saturday; no other control
        /// changes.
        /// </summary>
        private void SetAllWeekdaysFalse()
        {
            string strMethodName = "SetAllWeekdaysFalse";

            try
            {
                this.chkSunday.Checked = false;
                this.chkMonday.Checked = false;
                this.chkTuesday.Checked = false;
                this.chkWednesday.Checked = false;
                this.chkThursday.Checked = false;
                this.chkFriday.Checked = false;
                this.chkSaturday.Checked = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Resets the monthly option, both sub-options, the day text and both day-of-week combos.
        /// SelectedIndex -1 leaves a ComboBox with no item selected.
        /// </summary>
        private void ClearMonthlyRecurrenceInfo()
        {
            string strMethodName = "ClearMonthlyRecurrenceInfo";

            try
            {
                this.optMonthly.Checked = false;
                this.optMonthly1.Checked = false;
                this.optMonthly2.Checked = false;
                this.txtMonthlyDay.Text = "";
                this.cboMonthlyDayOfTheWeek.SelectedIndex = -1;
                this.cboMonthlySpecificDayOfTheWeek.SelectedIndex = -1;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Applies the same reset to the yearly section, covering its text box and all four combos,
        /// the two month lists included.
        /// </summary>
        private void ClearYearlyRecurrenceInfo()
        {
            string strMethodName = "ClearYearlyRecurrenceInfo";

            try
            {
                this.optYearly.Checked = false;
                this.optYearly1.Checked = false;
                this.optYearly2.Checked = false;
                this.txtYearly.Text = "";
                this.cboYearlyMonth1.SelectedIndex = -1;
                this.cboYearlyMonth2.SelectedIndex = -1;
                this.cboYearlyDayOfTheWeek.SelectedIndex = -1;
                this.cboYearlySpecificDayOfTheWeek.SelectedIndex = -1;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Empties the duration count and its unit label; the frequency handlers later write a unit
        /// word back into lblRecurrence.
        /// </summary>
        private void ClearRecurrenceDurationInfo()
        {
            string strMethodName = "ClearRecurrenceDurationInfo";

            try
            {
                this.txtRecurrenceDuration.Text = "";
                this.lblRecurrence.Text = "";
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Leaves the follow-up event combo with no selection.
        /// </summary>
        private void ClearFollowupEventInfo()
        {
            string strMethodName = "ClearFollowupEventInfo";

            try
            {
                this.cboFollowupEvent.SelectedIndex = -1;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Empties the charge amount and deselects both charge combos.
        /// </summary>
        private void ClearChargeInfo()
        {
            string strMethodName = "ClearChargeInfo";

            try
            {
                this.txtChargedAmount.Text = "";
                this.cboChargeType.SelectedIndex = -1;
                this.cboWhenToCharge.SelectedIndex = -1;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Resets the reminder severity, both day counts and the reminder type list. The list is
        /// reset by assigning to SelectedIndicesList rather than through a SelectedIndex write.
        /// </summary>
        private void ClearPatientReminderInfo()
        {
            string strMethodName = "ClearPatientReminderInfo";

            try
            {
                this.cboPatientReminderSeverity.SelectedIndex = -1;
                this.txtNumberOfDaysForReminderExpiry.Text = "";
                this.txtReminderNumberOfDaysPrior.Text = "";
                this.clstReminderTypes.SelectedIndicesList = "";
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Empties the send-email day count and nothing else.
        /// </summary>
        private void ClearEmailInfo()
        {
            string strMethodName = "ClearEmailInfo";

            try
            {
                this.txtSendEmailDays.Text = "";
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex);
            }
        }

        /// <summary>
        /// Switches the recurrence section on or off. When unchecked, fraRecurrence gets a true
        /// lock flag, all recurrence values are cleared and the duration stops being Required. When
        /// checked, fraRecurrence gets false, but each frequency frame gets true until the user
        /// picks a frequency option and its handler passes false for that one frame.
        /// </summary>
        private void chkEventRecurs_CheckedChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "chkEventRecurs_CheckedChanged";

            try
            {
                // In noneMode the handler is inert, so checkbox writes made then leave frames and
                // values unchanged.
                if (this.currentMode != modes.noneMode)
                {
                    // Blanked before the branch, so a count typed under one state never carries
                    // over to the other.
                    this.txtRecurrenceDuration.Text = "";
                    CommonMethods.LockControls(this.fraRecurrence, !this.chkEventRecurs.Checked);
                    if (this.chkEventRecurs.Checked == false)
                    {
                        ClearAllRecurrenceInfo();
                        // With recurrence off the duration no longer has to be filled in; the
                        // other branch sets Required back to true.
                        this.txtRecurrenceDuration.Required = false;
                    }
                    else
                    {
                        // The lock flag is Checked itself, which is true in this branch, so all
                        // four frequency frames get locked even though the outer frame was just
                        // given false.
                        CommonMethods.LockControls(this.fraDaily, this.chkEventRecurs.Checked);
                        CommonMethods.LockControls(this.fraWeekly, this.chkEventRecurs.Checked);
                        CommonMethods.LockControls(this.fraMonthly, this.chkEventRecurs.Checked);
                        CommonMethods.LockControls(this.fraYearly, this.chkEventRecurs.Checked);
                        CommonMethods.LockControls(this.txtRecurrenceDuration, this.chkEventRecurs.Checked);
                        this.txtRecurrenceDuration.Required = true;
                    }
                    // Runs after either branch and passes the inverse of the flag the on branch
                    // gave the duration box. With recurrence on it passes false and with
                    // recurrence off it passes true, so this call sets the box's final lock flag
                    // in both cases.
                    CommonMethods.LockControls(this.txtRecurrenceDuration, !this.chkEventRecurs.Checked);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                // Handlers show the error instead of rethrowing, so no exception leaves the event
                // handler.
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Makes daily the only active frequency. When checked, it locks and clears the weekly,
        /// monthly and yearly frames, gives the duration frame a false lock flag, blanks the count
        /// and sets the unit to Day(s). When unchecked, only the first lock call runs, passing true
        /// for fraDaily, and no values are cleared.
        /// </summary>
        private void optDaily_CheckedChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "optDaily_CheckedChanged";

            try
            {
                if (this.currentMode != modes.noneMode)
                {
                    CommonMethods.LockControls(this.fraDaily, !this.optDaily.Checked);
                    if (this.optDaily.Checked == true)
                    {
                        // Each sibling frame is locked before its values are cleared; Checked is
                        // true in this branch, so these three lock flags are all true.
                        CommonMethods.LockControls(this.fraWeekly, this.optDaily.Checked);
                        ClearWeeklyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraMonthly, this.optDaily.Checked);
                        ClearMonthlyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraYearly, this.optDaily.Checked);
                        ClearYearlyRecurrenceInfo();

                        // Negated, so the duration frame gets a false lock flag while daily is
                        // chosen.
                        CommonMethods.LockControls(this.fraDuration, !this.optDaily.Checked);
                        this.txtRecurrenceDuration.Text = "";
                        // Unit word for the duration: Day(s) here, and Week(s), Month(s) or
                        // Year(s) in the sibling handlers.
                        this.lblRecurrence.Text = "Day(s)";

                        // The day text box is enabled only when optDaily1 is already checked. With
                        // optDaily2 or neither checked it stays disabled until
                        // optDaily2_CheckedChanged or a later change adjusts it.
                        this.txtDailyDay.Enabled = this.optDaily1.Checked;
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Follows the same pattern as optDaily_CheckedChanged for the monthly frame, with Month(s)
        /// as the unit. It also disables both day-of-week combos, which stay off until optMonthly2
        /// is checked and its handler enables them.
        /// </summary>
        private void optMonthly_CheckedChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "optMonthly_CheckedChanged";

            try
            {
                if (this.currentMode != modes.noneMode)
                {
                    CommonMethods.LockControls(this.fraMonthly, !this.optMonthly.Checked);
                    if (this.optMonthly.Checked == true)
                    {
                        CommonMethods.LockControls(this.fraDaily, this.optMonthly.Checked);
                        ClearDailyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraWeekly, this.optMonthly.Checked);
                        ClearWeeklyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraYearly, this.optMonthly.Checked);
                        ClearYearlyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraDuration, !this.optMonthly.Checked);
                        // Blanked directly rather than through ClearRecurrenceDurationInfo, which
                        // would also empty lblRecurrence just before it is rewritten.
                        this.txtRecurrenceDuration.Text = "";
                        this.lblRecurrence.Text = "Month(s)";

                        this.txtMonthlyDay.Enabled = this.optMonthly1.Enabled;
                        this.cboMonthlyDayOfTheWeek.Enabled = false;
                        this.cboMonthlySpecificDayOfTheWeek.Enabled = false;
                    }	
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Weekly counterpart of the other frequency handlers. It locks and clears the daily,
        /// monthly and yearly frames, gives the duration frame a false lock flag and sets Week(s).
        /// Unlike the other three, it sets no Enabled state on controls inside its own frame.
        /// </summary>
        private void optWeekly_CheckedChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "optWeekly_CheckedChanged";

            try
            {
                if (this.currentMode != modes.noneMode)
                {
                    CommonMethods.LockControls(this.fraWeekly, !this.optWeekly.Checked);
                    if (this.optWeekly.Checked == true)
                    {
                        CommonMethods.LockControls(this.fraDaily, this.optWeekly.Checked);
                        ClearDailyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraMonthly, this.optWeekly.Checked);
                        ClearMonthlyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraYearly, this.optWeekly.Checked);
                        ClearYearlyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraDuration, !this.optWeekly.Checked);
                        this.txtRecurrenceDuration.Text = "";
                        this.lblRecurrence.Text = "Week(s)";
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Yearly counterpart with Year(s) as the unit. Beyond the shared steps, it enables the
        /// yearly sub-controls to match whichever of optYearly1 or optYearly2 is checked.
        /// </summary>
        private void optYearly_CheckedChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "optYearly_CheckedChanged";

            try
            {
                if (this.currentMode != modes.noneMode)
                {
                    CommonMethods.LockControls(this.fraYearly, !this.optYearly.Checked);
                    if (this.optYearly.Checked == true)
                    {
                        CommonMethods.LockControls(this.fraDaily, this.optYearly.Checked);
                        ClearDailyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraWeekly, this.optYearly.Checked);
                        ClearWeeklyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraMonthly, this.optYearly.Checked);
                        ClearMonthlyRecurrenceInfo();

                        CommonMethods.LockControls(this.fraDuration, !this.optYearly.Checked);
                        this.txtRecurrenceDuration.Text = "";
                        this.lblRecurrence.Text = "Year(s)";

                        this.txtYearly.Enabled = this.optYearly1.Checked;

                        // The chained assignment runs right to left: optYearly1.Checked goes to
                        // txtYearly.Enabled, and that value then goes to cboYearlyMonth1.Enabled.
                        this.cboYearlyMonth1.Enabled = this.txtYearly.Enabled = this.optYearly1.Checked;
                        // optYearly2.Checked flows into the second month combo and both
                        // day-of-week combos. For example, with optYearly1 checked and optYearly2
                        // not, the text box and first month combo are enabled and these three are
                        // disabled; with neither checked, all five are disabled.
                        this.cboYearlySpecificDayOfTheWeek.Enabled = this.cboYearlyDayOfTheWeek.Enabled = this.cboYearlyMonth2.Enabled = this.optYearly2.Checked;
                        // optYearly.Checked is true inside this branch, so both sub-options become
                        // enabled and either can be picked.
                        this.optYearly2.Enabled = this.optYearly.Checked;
                        this.optYearly1.Enabled = this.optYearly.Checked;
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Runs on both transitions. The day text is always emptied, and the lock flag is
        /// optDaily2.Checked, so choosing option 2 gives the box true and leaving it gives false.
        /// </summary>
        private void optDaily2_CheckedChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "optDaily2_CheckedChanged";

            try
            {
                if (this.currentMode != modes.noneMode)
                {
                    this.txtDailyDay.Text = "";
                    CommonMethods.LockControls(this.txtDailyDay, this.optDaily2.Checked);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Resets both day-of-week combos on either transition and gives them optMonthly1.Checked
        /// as their lock flag, so selecting option 1 locks them. Only the unchecked transition
        /// touches txtMonthlyDay, disabling and emptying it.
        /// </summary>
        private void optMonthly1_CheckedChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "optMonthly1_CheckedChanged";

            try
            {
                if (this.currentMode != modes.noneMode)
                {
                    // Selections are cleared before the lock calls, so a combo that gets locked
                    // here never keeps an earlier choice.
                    this.cboMonthlyDayOfTheWeek.SelectedIndex = -1;
                    this.cboMonthlySpecificDayOfTheWeek.SelectedIndex = -1;

                    CommonMethods.LockControls(this.cboMonthlyDayOfTheWeek, this.optMonthly1.Checked);
                    CommonMethods.LockControls(this.cboMonthlySpecificDayOfTheWeek, this.optMonthly1.Checked);

                    if (this.optMonthly1.Checked == false)
                    {
                        this.txtMonthlyDay.Enabled = false;
                        this.txtMonthlyDay.Text = "";
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex));
            }
        }

        /// <summary>
        /// Empties the day text on either transition and gives it a true lock flag while option 2
        /// is checked. When checked, it enables both day-of-week combos and clears their selections
        /// so fresh values are picked. When unchecked, the combos keep whatever Enabled state they
        /// already had.
        /// </summary>
        private void optMonthly2_CheckedChanged(object sender, System.EventArgs e)
        {
            string strMethodName = "optMonthly2_CheckedChanged";

            try
            {
                if (this.currentMode != modes.noneMode)
                {
                    // Emptied before the lock call on both transitions, so switching between the
                    // two monthly options never leaves an old day number behind.
                    this.txtMonthlyDay.Text = "";
                    CommonMethods.LockControls(this.txtMonthlyDay, this.optMonthly2.Checked);

                    if (this.optMonthly2.Checked == true)
                    {
                        this.cboMonthlySpecificDayOfTheWeek.Enabled = true;
                        this.cboMonthlyDayOfTheWeek.Enabled = true;
                        this.cboMonthlyDayOfTheWeek.SelectedIndex = -1;
                        this.cboMonthlySpecificDayOfTheWeek.SelectedIndex = -1;
                    }
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(this.CLASS_NAME, strMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, sqlex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, this.CLASS_NAME, strMethodName, ex));
            }
        }
    }
}

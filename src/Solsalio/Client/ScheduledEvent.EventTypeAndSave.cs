/*
 * Fills the scheduled event form from the chosen event type, keeps the all-day box and time combos
 * in step, derives the recurrence end date, and saves. Picking a type in cboScheduledEvent runs
 * FillEventTypeInformation, which copies that type's scope, times, comment, reminder, email and
 * recurrence settings into the controls and locks each section according to its override flag. The
 * all-day handler and the two time-combo handlers share the loadingAllDayEvent flag and the
 * remembered initStartTime and initEndTime indices. Saving validates the form, warns when a
 * non-recurring event reaches the daily limit for its type, and then saves or reschedules through
 * the scheduler service wrapper. When that call returns 0, the popup closes with OK.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class ScheduledEvent :	PriroNixChildDoc, ISolsalioForm
    {     
        #region Methods 
        /// <summary>
        /// Copies one event type's settings into the form. Each section is filled first and then
        /// passed to LockControls with the negation of that section's override flag. Any exception
        /// is rethrown as a TortaraException with this method on its call stack, so the calling
        /// handler shows it.
        /// </summary>
        private void FillEventTypeInformation(SchedEventObjectInfo schedEventObjectInfo)
        {
            const string METHOD_NAME = "FillEventTypeInformation";
            try
            {
                // Runs before any field is written, so nothing ClearEventTypeInformation resets
                // can undo the values set below.
                ClearEventTypeInformation();
                //Event Scope
                this.scopeID = schedEventObjectInfo.EventScopeId;
                this.cboEventScope.SelectedValue = this.scopeID;
                // Only a timed event gets iStartTime and iEndTime put back into the combos; when
                // all-day is checked, the combos are left as they are.
                if (!this.chkAllDayEvent.Checked)
                {
                    this.cboStartTime.SelectedIndex = this.iStartTime;
                    this.cboEndTime.SelectedIndex = this.iEndTime;
                }

                //Times
                CommonMethods.LockControls(this.cboStartTime, !schedEventObjectInfo.TimeSelectionOption);
                CommonMethods.LockControls(this.cboEndTime, !schedEventObjectInfo.TimeSelectionOption);

                this.txtComment.Text = schedEventObjectInfo.CommentText;
                CommonMethods.LockControls(fraComment, !schedEventObjectInfo.CommentOverrideSetting);

                // The severity, reminder types and day fields are written only when the type sends
                // a reminder; otherwise just the check box is cleared.
                if (schedEventObjectInfo.SendReminder)
                {
                    this.chkPatientReminder.Checked = true;
                    this.cboPatientReminderSeverity.SelectedValue = (int)schedEventObjectInfo.ReminderSeverityId;

                    this.clstReminderTypes.SelectedIndicesList = schedEventObjectInfo.ReminderTypesList;

                    this.txtNumberOfDaysForReminderExpiry.Text = schedEventObjectInfo.NumberOfDaysForReminderExpiry.ToString();
                    this.txtReminderNumberOfDaysPrior.Text = schedEventObjectInfo.NumberOfDaysPriorToEventDisplayReminder.ToString();
                }
                else
                {
                    this.chkPatientReminder.Checked = false;
                }

                // The check box and its frame take the same flag, so a type without reminder
                // override fixes both the on/off choice and its details.
                CommonMethods.LockControls(this.chkPatientReminder, !schedEventObjectInfo.ReminderOverrideSetting);
                CommonMethods.LockControls(this.fraPatientReminder, !schedEventObjectInfo.ReminderOverrideSetting);

                //Email Event Reminder
                if (schedEventObjectInfo.SendEmail)
                {
                    this.chkSendEmail.Checked = true;
                    this.txtSendEmailDays.Text = schedEventObjectInfo.NumberOfDaysPriorToEventSendEmail.ToString();
                }
                else
                {
                    this.chkSendEmail.Checked = false;
                }

                // Same pattern as the reminder: chkSendEmail and fraSendEmail share
                // EmailOverrideSetting.
                CommonMethods.LockControls(this.chkSendEmail, !schedEventObjectInfo.EmailOverrideSetting);
                CommonMethods.LockControls(this.fraSendEmail, !schedEventObjectInfo.EmailOverrideSetting);

                //Reminder Responsible Staff
                this.chkRemindResponsibleStaff.Checked = schedEventObjectInfo.RemindResponsibleStaff;
                
                //Recurrance - Type
                this.optDaily.Checked = (schedEventObjectInfo.RecurrenceTypeId == 1) ? true : false;
                // Recurrence type ids map 1 to daily, 2 to weekly, 3 to monthly and 4 to yearly.
                // Any other value, such as 0, leaves all four options unchecked, so none of the
                // option blocks below run.
                this.optWeekly.Checked = (schedEventObjectInfo.RecurrenceTypeId == 2) ? true : false;
                this.optMonthly.Checked = (schedEventObjectInfo.RecurrenceTypeId == 3) ? true : false;
                this.optYearly.Checked = (schedEventObjectInfo.RecurrenceTypeId == 4) ? true : false;
 
                //Recurrance - Options
                //Daily
                if (this.optDaily.Checked)
                {
                    // Within a recurrence type, category 1 checks the first option and 2 the
                    // second; only the first daily option takes a day count from the type.
                    this.optDaily1.Checked = (schedEventObjectInfo.RecurrenceCategoryId == 1) ? true : false;
                    this.optDaily2.Checked = (schedEventObjectInfo.RecurrenceCategoryId == 2) ? true : false;

                    if (this.optDaily1.Checked)
                    {
                        this.txtDailyDay.Text = schedEventObjectInfo.DailyDetailDay.ToString();
                    }
                }

                //Weekly
                if (this.optWeekly.Checked)
                {
                    // Each weekday box is copied as it is, so a weekly type may select any set of
                    // days, including none.
                    this.chkSunday.Checked = schedEventObjectInfo.Sunday;
                    this.chkMonday.Checked = schedEventObjectInfo.Monday;
                    this.chkTuesday.Checked = schedEventObjectInfo.Tuesday;
                    this.chkWednesday.Checked = schedEventObjectInfo.Wednesday;
                    this.chkThursday.Checked = schedEventObjectInfo.Thursday;
                    this.chkFriday.Checked = schedEventObjectInfo.Friday;
                    this.chkSaturday.Checked = schedEventObjectInfo.Saturday;
                }

                //Monthly
                if (this.optMonthly.Checked)
                {
                    // Monthly category 1 uses a day number, and category 2 uses the day-of-week
                    // pair in the two combos; those values are cast to int before being set as
                    // SelectedValue.
                    this.optMonthly1.Checked = (schedEventObjectInfo.RecurrenceCategoryId == 1) ? true : false;
                    this.optMonthly2.Checked = (schedEventObjectInfo.RecurrenceCategoryId == 2) ? true : false;

                    if (this.optMonthly1.Checked)
                    {
                        this.txtMonthlyDay.Text = schedEventObjectInfo.MonthlyDetailDay.ToString();
                    }

                    if (this.optMonthly2.Checked)
                    {
                        this.cboMonthlyDayOfTheWeek.SelectedValue = (int)schedEventObjectInfo.MonthlyDetailDayOfTheWeek;   
                        this.cboMonthlySpecificDayOfTheWeek.SelectedValue = (int)schedEventObjectInfo.MonthlyDetailSpecificDayOfTheWeek;
                    }
                }

                //Yearly
                if (this.optYearly.Checked)
                {
                    this.optYearly1.Checked = (schedEventObjectInfo.RecurrenceCategoryId == 1) ? true : false;
                    this.optYearly2.Checked = (schedEventObjectInfo.RecurrenceCategoryId == 2) ? true : false;

                    if (this.optYearly1.Checked)
                    {
                        // Yearly category 1 takes a month and a day number. The controls of the
                        // day-of-week option are then passed to LockControls with
                        // optYearly1.Checked, which is true here.
                        this.cboYearlyMonth1.SelectedValue = (int)schedEventObjectInfo.YearlyDetailMonth;
                        this.txtYearly.Text = schedEventObjectInfo.YearlyDetailDay.ToString();
                        //lock controls for Month2 if optYearly1
                        CommonMethods.LockControls(cboYearlyDayOfTheWeek, optYearly1.Checked);
                        CommonMethods.LockControls(cboYearlySpecificDayOfTheWeek, optYearly1.Checked);
                        CommonMethods.LockControls(cboYearlyMonth2, optYearly1.Checked);
                    }
                    if (this.optYearly2.Checked)
                    {
                        // Category 2 fills the second month combo and the day-of-week pair and
                        // locks option 1's month and day fields. Both yearly options read
                        // YearlyDetailMonth, each into its own combo.
                        this.cboYearlyMonth2.SelectedValue = (int)schedEventObjectInfo.YearlyDetailMonth;
                        this.cboYearlyDayOfTheWeek.SelectedValue = (int)schedEventObjectInfo.YearlyDetailDayOfTheWeek;
                        this.cboYearlySpecificDayOfTheWeek.SelectedValue = (int)schedEventObjectInfo.YearlyDetailSpecificDayOfTheWeek;
                        //lock controls for Month1 if optYearly2
                        CommonMethods.LockControls(cboYearlyMonth1, optYearly2.Checked);
                        CommonMethods.LockControls(txtYearly, optYearly2.Checked);
                    }
                }

                //Recurrance
                if (schedEventObjectInfo.RecurrenceTypeId > 0)
                {
                    // A positive recurrence type marks the event as recurring. The duration text
                    // must be set before SetEndOfRecurrence, which reads it with the start date
                    // and the option checked above; weekly with RecursFor 3 gives an end 21 days
                    // after the start.
                    this.chkEventRecurs.Checked = true;
                    this.txtRecurrenceDuration.Text = schedEventObjectInfo.RecursFor.ToString();
                    SetEndOfRecurrence();
                }
                else
                {
                    this.chkEventRecurs.Checked = false;
                }
                // LockUnlockForRecurrance runs after chkEventRecurs and the recurrence lock are
                // both set.
                CommonMethods.LockControls(this.chkEventRecurs, !schedEventObjectInfo.RecurrenceOverrideSetting);
                CommonMethods.LockControls(this.fraRecurrence, !schedEventObjectInfo.RecurrenceOverrideSetting);
                LockUnlockForRecurrance();

                // SetGroupBoxState is called only when the type allows reminder override.
                if (schedEventObjectInfo.ReminderOverrideSetting)
                {
                    SetGroupBoxState();
                }
                // If neither time combo is enabled after the steps above, the event is marked
                // all-day. Changing Checked here can raise chkAllDayEvent_CheckedChanged, which
                // moves both combos to index 0 and sets the end date.
                if (!this.cboStartTime.Enabled && !this.cboEndTime.Enabled)
                    this.chkAllDayEvent.Checked = true;
               
            }
            catch (TortaraException ex)
            {
                // Adds this method to the existing exception's call stack and rethrows it; SQL and
                // other exceptions are wrapped in a new TortaraException instead.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }          

        /// <summary>
        /// Reacts to a new event-type pick. Nothing is filled while isLoading is set or when the
        /// combo has no selected value. Otherwise the event object is looked up by the integer id
        /// and passed to FillEventTypeInformation. Errors are shown here rather than rethrown.
        /// </summary>
        private void cboScheduledEventSelectedValueChanged()
        {
            const string METHOD_NAME = "cboScheduledEventSelectedValueChanged";
            try
            {
                if (!isLoading)
                {
                    if (this.cboScheduledEvent.SelectedValue != null)
                    {
                        if (this.eventMode == Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode)
                        {
                            // In Rescheduling the first value change is only recorded and
                            // skipped. This keeps the initial combo bind from overwriting the
                            // event's loaded details with type defaults. A new event's first
                            // change is the user's pick (or its preloaded type) and applies.
                            if (!this.loadedScheduledEventCombo)
                            {
                                // This early return also skips the fraPatientReminder update at
                                // the end of this method for that first change.
                                this.loadedScheduledEventCombo = true;
                                return;
                            }
                        }

                        // An id with no object in eventObjectCollection leaves the form as it is.
                        if (eventObjectCollection.GetSchedEventObject(Convert.ToInt32(this.cboScheduledEvent.SelectedValue)) != null)
                        {
                            // Cleared first because FillEventTypeInformation writes the recurrence
                            // end date only for a recurring type with a positive duration.
                            this.dteEndOfRecurrence.BindableValue = DBNull.Value;
                            FillEventTypeInformation(eventObjectCollection.GetSchedEventObject(Convert.ToInt32(this.cboScheduledEvent.SelectedValue)));
                        }
                    }
                }
                
                //Allow to recieve reminder
                this.fraPatientReminder.Enabled = this.chkPatientReminder.Enabled;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Handler for cboScheduledEvent. The inner method already shows its own errors, so these
        /// catch blocks only see what escapes it.
        /// </summary>
        private void cboScheduledEvent_SelectedValueChanged(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "cboScheduledEvent_SelectedValueChanged()";
            try
            {
                cboScheduledEventSelectedValueChanged();
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Checking all-day sets the end date to the day after the start, blanks the end date's
        /// text and moves both time combos to index 0. Unchecking restores the start date and the
        /// remembered time indices.
        /// </summary>
        private void chkAllDayEvent_CheckedChanged(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "chkAllDayEvent_CheckedChanged()";
            try
            {
                if (chkAllDayEvent.Checked)
                {
                    // The flag keeps the two time-combo handlers from treating the index changes
                    // below as a user edit. Without it they would store 0 in initStartTime and
                    // initEndTime and clear chkAllDayEvent again.
                    this.loadingAllDayEvent = true;
                    // Parses the start control's displayed text, so that text must be a date
                    // DateTime.Parse accepts in the current culture.
                    this.dteEndDueDate.Value = DateTime.Parse(this.dteStartDueDate.Text).AddDays(1);

                    this.dteEndDueDate.ResetText();

                    this.cboStartTime.SelectedIndex = 0;
                    this.cboEndTime.SelectedIndex = 0;
                    this.loadingAllDayEvent = false;
                }
                else
                {
                    this.loadingAllDayEvent = false;
                    // The start index is set before the end index because
                    // cboStartTime_SelectedValueChanged moves the end combo to start plus one.
                    // Setting initEndTime afterwards puts the remembered end back. With the flag
                    // false, both handlers store these same indices again.
                    this.dteStartDueDate.Value = this.initStartDate;
                    this.dteEndDueDate.Value = this.dteStartDueDate.Value;
                    this.cboStartTime.SelectedIndex = this.initStartTime;
                    this.cboEndTime.SelectedIndex = this.initEndTime;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// A change made outside the all-day update is remembered in initStartTime and clears
        /// all-day. A start above index 0 pushes the end one slot later; for example, start index 5
        /// gives end index 6. Picking the last slot wraps the end to index 0 and sets the end date
        /// one day after the start date.
        /// </summary>
        private void cboStartTime_SelectedValueChanged(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "cboStartTime_SelectedValueChanged()";
            Tortara.Framework.Controls.NStandardCombo cboStTime = (Tortara.Framework.Controls.NStandardCombo)sender;
            try
            {
                if (!this.loadingAllDayEvent)
                {
                    this.initStartTime = this.cboStartTime.SelectedIndex;
                    this.chkAllDayEvent.Checked = false;
                }

                if (this.cboStartTime.SelectedIndex > 0)
                {
                    if (this.cboStartTime.SelectedIndex == this.cboStartTime.Items.Count - 1)
                    {
                        this.cboEndTime.SelectedIndex = 0;
                        // A start BindableValue that is not a DateTime makes this cast throw, and
                        // the error is shown through the catch blocks below.
                        this.dteEndDueDate.BindableValue = (DateTime)this.dteStartDueDate.BindableValue + new TimeSpan(1, 0, 0, 0);
                    }
                    else
                    {
                        this.cboEndTime.SelectedIndex = this.cboStartTime.SelectedIndex + 1;
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Mirrors the start handler for the end combo: a user change records initEndTime and
        /// clears all-day, but the start time is never adjusted.
        /// </summary>
        private void cboEndTime_SelectedValueChanged(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "cboEndTime_SelectedValueChanged()";
            try
            {
                if (!this.loadingAllDayEvent)
                {
                    this.initEndTime = this.cboEndTime.SelectedIndex;
                    this.chkAllDayEvent.Checked = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Recomputes the recurrence end date when focus leaves a non-empty duration box; an empty
        /// box keeps the current end date.
        /// </summary>
        private void txtRecurrenceDuration_Leave(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "txtRecurrenceDuration_Leave()";
            try
            {
                if (this.txtRecurrenceDuration.Text != "")
                    SetEndOfRecurrence();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Sets dteEndOfRecurrence to the start date plus duration units of the checked type. The
        /// units are days for daily, weeks of 7 days for weekly, and calendar months or years for
        /// monthly and yearly. When the target month is shorter, AddMonths uses its last day. A
        /// zero or negative duration, or no checked type, leaves the end date unchanged.
        /// Non-numeric text makes Convert.ToInt32 throw, and the error is rethrown as a
        /// TortaraException.
        /// </summary>
        private void SetEndOfRecurrence()
        {
            const string METHOD_NAME = "SetEndOfRecurrence()";
            DateTime startDate;
            try
            {
                if (Convert.ToInt32(this.txtRecurrenceDuration.Text) > 0)
                {
                    startDate = this.dteStartDueDate.Value;

                    if (this.optDaily.Checked)
                    {
                        this.dteEndOfRecurrence.Value = startDate.AddDays(Convert.ToDouble(this.txtRecurrenceDuration.Text));
                    }
                    else if (this.optWeekly.Checked)
                    {
                        this.dteEndOfRecurrence.Value = startDate.AddDays(Convert.ToDouble(this.txtRecurrenceDuration.Text) * 7);
                    }
                    else if (this.optMonthly.Checked)
                    {
                        this.dteEndOfRecurrence.Value = startDate.AddMonths(Convert.ToInt32(this.txtRecurrenceDuration.Text));
                    }
                    else if (this.optYearly.Checked)
                    {
                        this.dteEndOfRecurrence.Value = startDate.AddYears(Convert.ToInt32(this.txtRecurrenceDuration.Text));
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Saves by mode. New, edit, linked and view modes send the whole item to SaveEventItem.
        /// Reschedule mode sends only the queue id, the new start and end, and the user id to
        /// Reschedule. A result of 0 closes the popup with DialogResult.OK; any other result leaves
        /// it open.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click()";
            try
            {
                if (ValidateDetails())
                {
                    //Check number of events exceed MaxDaily setting 
                    if (currEventItemInfo.RecurrenceTypeId == 0 &&   //No Recurrences - since recurring events calculated independaly
                        HasMaxAllowedLimitReached(int.Parse(this.cboScheduledEvent.SelectedValue.ToString()), this.dteStartDueDate.Value))
                    {
                        // Answering No stops the save and keeps the form open; Yes continues as if
                        // no limit applied.
                        if (MessageBox.Show("Scheduler Preference settings indicate that the Maximum Number of Scheduled Event(s) allowed daily for this Event Type has been reached for the selected 'Start Due Date'.\n\nDo you still want to continue? ", "Maximum Event(s) Allowed Per Day Limit Reached", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return;
                    }
                    
                    if (eventMode == Solsalio.Common.MethEnumerators.ScheduledEventModes.newMode || eventMode == Solsalio.Common.MethEnumerators.ScheduledEventModes.editMode || eventMode == Solsalio.Common.MethEnumerators.ScheduledEventModes.Schedule_Linked || eventMode == Solsalio.Common.MethEnumerators.ScheduledEventModes.ScheduleView)
                    {
                        
                    // SaveDetails runs first, then ModifiedBy is set, and only then is the item
                    // sent to the service.
                    SaveDetails(currEventItemInfo);
                        currEventItemInfo.ModifiedBy = ((App)MainSDIForm.appObject).UserID;
                    
                        // The service call runs on the thread pool, and t.Result blocks until it
                        // returns. A failure inside it arrives as an AggregateException and is
                        // handled by the general catch below.
                        Task<int> t = Task.Run(() =>
                        {
                            return SchedEventItemInfoServiceWrapper.SaveEventItem(currEventItemInfo);
                        });
                        
                        int result = t.Result;

                        if (result == 0)
                        {
                            this.popupForm.DialogResult = DialogResult.OK;
                    this.popupForm.Close();
                        }
                    }
                    else if (eventMode == Solsalio.Common.MethEnumerators.ScheduledEventModes.rescheduleMode)
                    {
                        // SaveDetails still runs here, but only the queue id, times and user id
                        // reach the service.
                        SaveDetails(currEventItemInfo);

                        // Full date-times are built by appending the time combo's SelectedValue to
                        // the date's short string and parsing the result in the current culture; a
                        // value of "09:30" gives that date at 9:30. startDate is reused below for
                        // the end date.
                        DateTime startDate = Convert.ToDateTime(dteStartDueDate.BindableValue);
                        DateTime startDateTime = DateTime.Parse(startDate.ToShortDateString() + " " + this.cboStartTime.SelectedValue);
                        startDate = Convert.ToDateTime(dteEndDueDate.BindableValue);
                        DateTime endDateTime = DateTime.Parse(startDate.ToShortDateString() + " " + this.cboEndTime.SelectedValue);

                        Task<int> t = Task.Run(() =>
                        {
                            return SchedEventItemInfoServiceWrapper.Reschedule(currEventItemInfo.EventItemQueueId, startDateTime, endDateTime, ((App)MainSDIForm.appObject).UserID);
                        });
                       
                        int result = t.Result;

                        if(result==0)
                        {
                            this.popupForm.DialogResult = DialogResult.OK;
                    this.popupForm.Close();
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }

        }

        /// <summary>
        /// Returns true only when the start does not fall after the end and no required field is
        /// flagged; equal start and end pass. A start after the end shows a message and returns
        /// false before any label is checked.
        /// </summary>
        private bool ValidateDetails()
        {
            const string METHOD_NAME = "ValidateDetails()";
            try
            {
                DateTime startDate = this.dteStartDueDate.Value;
                DateTime endDate = this.dteEndDueDate.Value;
                DateTime startDateTime = DateTime.Parse(startDate.ToShortDateString() + " " + this.cboStartTime.SelectedValue);
                DateTime endDateTime = DateTime.Parse(endDate.ToShortDateString() + " " + this.cboEndTime.SelectedValue);

                bool invalidEntry;

                if (startDateTime.CompareTo(endDateTime) > 0)
                {
                    MessageBox.Show("End Date/Time should be greater than or equal to the Start Date/Time", "", MessageBoxButtons.OK);
                    return false;
                }

                //Checks for Required Fields
                CommonMethods.RestoreLabels(this.pnlEventDetailsTopLeft, Color.Empty);
                // Labels on all four panels are restored before any panel is checked, including
                // the reminder and email panels that are checked only when their boxes are ticked.
                CommonMethods.RestoreLabels(this.pnlEventDetailsBottom, Color.Empty);
                CommonMethods.RestoreLabels(this.pnlEmailReminderTop, Color.Empty);
                CommonMethods.RestoreLabels(this.pnlSendEmail, Color.Empty);


                // A true result from ResetLabel counts as an invalid entry. Because of ||, once
                // one panel returns true, ResetLabel is not called for the panels after it.
                invalidEntry = CommonMethods.ResetLabel(this.pnlEventDetailsTopLeft, Color.Firebrick);
                invalidEntry = invalidEntry || CommonMethods.ResetLabel(this.pnlEventDetailsBottom, Color.Firebrick);
                if (this.chkPatientReminder.Checked)
                    invalidEntry = invalidEntry || CommonMethods.ResetLabel(this.pnlEmailReminderTop, Color.Firebrick);
                if (this.chkSendEmail.Checked)
                    invalidEntry = invalidEntry || CommonMethods.ResetLabel(this.pnlSendEmail, Color.Firebrick);

                //Checks for Information - In Recurrence
                if (this.chkEventRecurs.Checked)
                    invalidEntry = ValidateRecurrenceDetails() | invalidEntry;

                // lblRequired is shown or hidden on every call that reaches this point, so a later
                // valid attempt hides it again.
                this.lblRequired.Visible = invalidEntry;

                return !invalidEntry;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion
	}
}

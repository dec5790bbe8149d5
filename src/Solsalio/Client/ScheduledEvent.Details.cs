/*
 * Moves scheduled-event settings between the form's controls and a SchedEventItemInfo object, in
 * both directions. SetDetails loads an item into the controls and locks each section whose
 * override setting is off, and FillAttendeeList fills the attendee list box from the form's
 * current item. SaveDetails reads the controls back into an item, using recurrence type codes 1 to
 * 4 for daily, weekly, monthly and yearly and 0 for none. ClearEventTypeInformation blanks the
 * event-type controls, and HasMaxAllowedLimitReached asks a remote stored procedure whether a new
 * event would exceed its allowed count.
 */
using System;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Solsalio.Common;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Solsalio.Client;
using Tortara.Framework.ExceptionManagement;
using Janus.Windows.GridEX;
using Tortara.Framework.Controls;
using System.Collections;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.SignalR.Shared;
using static Solsalio.Common.MethEnumerators;

namespace Solsalio.Client
{
    public partial class ScheduledEvent : PriroNixChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Resets scope, comment, recurrence end and both time combos, then hands the reminder,
        /// email and recurrence sections to their own clear helpers; an index of -1 leaves a combo
        /// with no selection.
        /// </summary>
        private void ClearEventTypeInformation()
        {
            string functionName = "ClearEventTypeInformation()";

            // Every method here uses the same error pattern. A TortaraException gets this class
            // and method pushed onto its call stack and is rethrown. SQL and any other exceptions
            // are wrapped in a new TortaraException that names this method.
            try
            {
                cboEventScope.SelectedIndex  =  -1;
                txtComment.Text              =  "";
                dteEndOfRecurrence.ResetText();
                cboStartTime.SelectedIndex   =  -1;
                cboEndTime.SelectedIndex     =  -1;

                ClearPatientReminderInfo();
                ClearEmailInfo();
                chkRemindResponsibleStaff.Checked  =  false;
                ClearAllRecurrenceInfo();
            }
            catch (TortaraException error)
            { error.CallStack.Push(CLASS_NAME, functionName); throw error; }
            catch (Microsoft.Data.SqlClient.SqlException error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
            catch (Exception error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
        }


        /// <summary>
        /// Copies control values into the supplied item; it changes the argument and returns
        /// nothing. Text fields go through Convert.ToInt16, so empty or non-numeric text in any
        /// field that is read throws a FormatException, which reaches the caller wrapped as a
        /// TortaraException.
        /// </summary>
        private void SaveDetails(SchedEventItemInfo schedEventItemInfo)
        {
            string functionName = "SaveDetails()";

            try
            {
                // Convert.ToInt16 of a null SelectedValue returns 0, so a combo with no selection
                // saves 0 rather than throwing.
                schedEventItemInfo.EventScopeId         =  Convert.ToInt16(cboEventScope.SelectedValue);

                schedEventItemInfo.ResponsibleUserId    =  Convert.ToInt32(cboResponsibleStaff.SelectedValue);
                schedEventItemInfo.CommentText          =  txtComment.Text;

                DateTime startDueDateParamValue         =  dteStartDueDate.Value;
                DateTime endDueDateParamValue           =  dteEndDueDate.Value;

                // Each due time is built by joining the picker's date text with the combo's time
                // text and parsing the result, so the picker's own time of day is dropped. For
                // example, a picker date with a selected value such as 9:30 AM yields that date at
                // 09:30. With no time selected, the text ends in a space and parses as the start
                // of that day.
                schedEventItemInfo.FirstEventItemStartDueDate  =  DateTime.Parse(startDueDateParamValue.ToShortDateString() + " " + cboStartTime.SelectedValue);
                schedEventItemInfo.FirstEventItemEndDueDate    =  DateTime.Parse(endDueDateParamValue. ToShortDateString() + " " + cboEndTime.SelectedValue);

                // The reminder detail fields are written only when the box is checked. When it is
                // unchecked they keep whatever the item already held, and only SendReminder
                // records the choice.
                schedEventItemInfo.SendReminder  =  chkPatientReminder.Checked;
                if (chkPatientReminder.Checked == true)
                {
                    schedEventItemInfo.ReminderSeverityId                      =  Convert.ToInt16(cboPatientReminderSeverity.SelectedValue);
                    schedEventItemInfo.NumberOfDaysForReminderExpiry           =  Convert.ToInt16(txtNumberOfDaysForReminderExpiry.Text);
                    schedEventItemInfo.NumberOfDaysPriorToEventDisplayReminder =  Convert.ToInt16(txtReminderNumberOfDaysPrior.Text);
                    // The reminder types are stored as the checked list's selected-indices list;
                    // SetDetails assigns that list back to the same property.
                    schedEventItemInfo.ReminderTypesList                       =  this.clstReminderTypes.SelectedIndicesList;
                }

                // As with reminders, the email day count is written only when email is on, and
                // otherwise keeps its earlier value.
                schedEventItemInfo.SendEmail  =  chkSendEmail.Checked;
                if (schedEventItemInfo.SendEmail == true)
                {
                    schedEventItemInfo.NumberOfDaysPriorToEventSendEmail  =  Convert.ToInt16(txtSendEmailDays.Text);
                }

                schedEventItemInfo.RemindResponsibleStaff  =  chkRemindResponsibleStaff.Checked;

                // Recurrence type codes are 1 daily, 2 weekly, 3 monthly and 4 yearly, with 0 (the
                // else branch) for none; SetDetails reads the same codes back and treats anything
                // above 0 as recurring. Within daily, monthly and yearly, category 1 or 2 records
                // which of the two sub-options applies.
                if (chkEventRecurs.Checked == true)
                {
                    // An empty duration leaves RecursFor at its previous value instead of failing
                    // the conversion.
                    if (txtRecurrenceDuration.Text != "")
                    {
                        schedEventItemInfo.RecursFor  =  Convert.ToInt16(txtRecurrenceDuration.Text);
                    }

                    // The end date is parsed from the picker's text, so picker text that is not a
                    // date makes DateTime.Parse throw.
                    schedEventItemInfo.EndOfRecurrence             =  DateTime.Parse(dteEndOfRecurrence.Text);

                    // The four type options are tested one by one rather than as an else chain. If
                    // no sub-option is checked, RecurrenceCategoryId and the detail fields are not
                    // written and keep their earlier values.
                    if (optDaily.Checked == true)
                    {
                        schedEventItemInfo.RecurrenceTypeId        =  1;

                        if (optDaily1.Checked == true)
                        {
                            schedEventItemInfo.RecurrenceCategoryId   =  1;
                            schedEventItemInfo.DailyDetailDay         =  Convert.ToInt16(txtDailyDay.Text);
                        }

                        if (optDaily2.Checked == true)
                        {
                            schedEventItemInfo.RecurrenceCategoryId   =  2;
                        }
                    }

                    // Weekly has no category. Each day flag is copied straight from its checkbox,
                    // so any combination is saved, including none.
                    if (optWeekly.Checked == true)
                    {
                        schedEventItemInfo.RecurrenceTypeId        =  2;
                        schedEventItemInfo.Sunday                  =  chkSunday.Checked;
                        schedEventItemInfo.Monday                  =  chkMonday.Checked;
                        schedEventItemInfo.Tuesday                 =  chkTuesday.Checked;
                        schedEventItemInfo.Wednesday               =  chkWednesday.Checked;
                        schedEventItemInfo.Thursday                =  chkThursday.Checked;
                        schedEventItemInfo.Friday                  =  chkFriday.Checked;
                        schedEventItemInfo.Saturday                =  chkSaturday.Checked;
                    }

                    // Monthly category 1 stores a typed day number. Category 2 stores two combo
                    // codes, and a combo with no selection converts to 0.
                    if (optMonthly.Checked == true)
                    {
                        schedEventItemInfo.RecurrenceTypeId        =  3;
                        if (optMonthly1.Checked == true)
                        {
                            schedEventItemInfo.RecurrenceCategoryId               =  1;
                            schedEventItemInfo.MonthlyDetailDay                   =  Convert.ToInt16(txtMonthlyDay.Text);
                        }

                        if (optMonthly2.Checked == true)
                        {
                            schedEventItemInfo.RecurrenceCategoryId               =  2;
                            schedEventItemInfo.MonthlyDetailDayOfTheWeek          =  Convert.ToInt16(cboMonthlyDayOfTheWeek.SelectedValue);
                            schedEventItemInfo.MonthlyDetailSpecificDayOfTheWeek  =  Convert.ToInt16(cboMonthlySpecificDayOfTheWeek.SelectedValue);
                        }            
                    }

                    // Yearly category 1 pairs a month with a typed day number. Category 2 pairs a
                    // month with two combo codes, like monthly category 2.
                    if (optYearly.Checked == true)
                    {
                        schedEventItemInfo.RecurrenceTypeId          =  4;

                        if (optYearly1.Checked == true)
                        {
                            schedEventItemInfo.RecurrenceCategoryId  =  1;
                            schedEventItemInfo.YearlyDetailMonth     =  Convert.ToInt16(cboYearlyMonth1.SelectedValue);
                            schedEventItemInfo.YearlyDetailDay       =  Convert.ToInt16(txtYearly.Text);
                        }
               
                        if (optYearly2.Checked == true)
                        {
                            schedEventItemInfo.RecurrenceCategoryId            =  2;
                            schedEventItemInfo.YearlyDetailMonth               =  Convert.ToInt16(cboYearlyMonth2.SelectedValue);
                            schedEventItemInfo.YearlyDetailDayOfTheWeek        =  Convert.ToInt16(cboYearlyDayOfTheWeek.SelectedValue);
                            schedEventItemInfo.YearlyDetailSpecificDayOfTheWeek=  Convert.ToInt16(cboYearlySpecificDayOfTheWeek.SelectedValue);
                        }            
                    }
                }
                else
                {
                    // A non-recurring item saves type 0 and leaves its other recurrence fields as
                    // they were.
                    schedEventItemInfo.RecurrenceTypeId = 0;
                }

                if (optYearly.Checked == true)
                {
                    optYearly1.Checked = schedEventItemInfo.RecurrenceCategoryId == 1;
                    optYearly2.Checked = schedEventItemInfo.RecurrenceCategoryId == 2;

                    if (optYearly1.Checked == true)
                    {
                        cboYearlyMonth1.SelectedValue                  =  schedEventItemInfo.YearlyDetailMonth;
                        txtYearly.Text                                 =  schedEventItemInfo.YearlyDetailDay.ToString();
                    }
               
                    if (optYearly2.Checked == true)
                    {
                        cboYearlyMonth2.SelectedValue                  =  schedEventItemInfo.YearlyDetailMonth;
                        cboYearlyDayOfTheWeek.SelectedValue            =  schedEventItemInfo.YearlyDetailDayOfTheWeek;
                        cboYearlySpecificDayOfTheWeek.SelectedValue    =  schedEventItemInfo.YearlyDetailSpecificDayOfTheWeek;
                    }
                }

                // A scheduled-event combo with no selection saves object id 0.
                schedEventItemInfo.ScheduledEventObjectId = Convert.ToInt32(cboScheduledEvent.SelectedValue);

                // Rebuilds the summary text from the attendee collection. The first entry sets the
                // text and each later one is appended after a comma and two spaces. For example,
                // attendees with DisplayId 7 and 9 and descriptions Alpha and Beta give "7 -
                // Alpha,  9 - Beta".
                if(schedEventItemInfo.AttendeeCollection != null)
                {
                    for(int iIndex = 0; iIndex < schedEventItemInfo.AttendeeCollection.Count; iIndex++)
                    {
                        // The cast expects each element to be an Attendee; any other element type
                        // throws InvalidCastException, which is then wrapped.
                        Attendee attendeeObject = (Attendee)schedEventItemInfo.AttendeeCollection[iIndex];

                        if (iIndex == 0) // for first item in attendee list
                        {
                            schedEventItemInfo.DisplayAttendeeList = attendeeObject.DisplayId.ToString() + " - " + attendeeObject.Description.ToString();
                        }
                        else // for the other items in attendee list
                        {
                            schedEventItemInfo.DisplayAttendeeList = schedEventItemInfo.DisplayAttendeeList + ",  " + attendeeObject.DisplayId.ToString() + " - " + attendeeObject.Description.ToString();
                        }
                    }
                }

                // This check is outside the test above. A null or empty AttendeeCollection
                // leaves the summary text empty.
                if (schedEventItemInfo.AttendeeCollection == null || schedEventItemInfo.AttendeeCollection.Count == 0)
                {
                    schedEventItemInfo.DisplayAttendeeList = "";
                }
            }
            catch (TortaraException error)
            { error.CallStack.Push(CLASS_NAME, functionName); throw error; }
            catch (Microsoft.Data.SqlClient.SqlException error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
            catch (Exception error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
        }

        /// <summary>
        /// Returns true when the stored procedure reports that the allowed maximum is reached for
        /// the given event object and start time. In edit mode it returns false at once and makes
        /// no remote call, so the limit is checked only outside edit mode.
        /// </summary>
        private bool HasMaxAllowedLimitReached(int psEventItem, DateTime psStartDueDateTime)
        {
            string functionName        =  "HasMaxAllowedLimitReached";
            // This empty DataSet is replaced by the remote result before anything reads it.
            System.Data.DataSet dsTemp =  new System.Data.DataSet();

            try
            {
                if (eventMode == ScheduledEventModes.editMode)
                {
                    return false;
                }

                ArrayList arrayParameters = new ArrayList();
                
                // The parameter names and SQL types must match what meth_max_allowed_details_p
                // expects: the event id goes as an Int and the start as a DateTime, both as input
                // only.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@sched_event_object_id",  System.Data.SqlDbType.Int,   4, System.Data.ParameterDirection.Input,  psEventItem));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@start_due_datetime",     System.Data.SqlDbType.DateTime, 10, System.Data.ParameterDirection.Input,  psStartDueDateTime));

                // Task.Run followed by a blocking .Result makes the UI thread wait for the whole
                // remote call. A failure inside GetData arrives as an AggregateException, so it
                // reaches the general Exception handler rather than the TortaraException one.
                var task = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("meth_max_allowed_details_p", false, arrayParameters));

                dsTemp = task.Result;


                // Parses the flag from the first row of the first result table, so an empty result
                // set throws, and the error is wrapped into a TortaraException. The column text
                // has to be "True" or "False" (case ignored) for Boolean.Parse; any other text
                // also throws.
                return Boolean.Parse(dsTemp.Tables[0].Rows[0]["has_reached_max_allowed"].ToString());
            }
            catch (TortaraException error)
            { error.CallStack.Push(CLASS_NAME, functionName); throw error; }
            catch (Microsoft.Data.SqlClient.SqlException error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
            catch (Exception error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
        }


        /// <summary>
        /// Loads the supplied item into the controls. Each section's LockControls call gets the
        /// negated override setting; for example, an item with ReminderOverrideSetting false passes
        /// true for the reminder checkbox and frame. The order matters because later steps read
        /// what earlier ones set, such as the initial snapshots taken from the combos and pickers.
        /// </summary>
        private void SetDetails(SchedEventItemInfo schedEventItemInfo)
        {
            string functionName = "SetDetails";

            try
            {
                // The event and scope combos are set first. Scope is held as Int16 and converted
                // to int before it is assigned.
                cboScheduledEvent.SelectedValue                                    = schedEventItemInfo.ScheduledEventObjectId;
                cboEventScope.SelectedValue                                        = Convert.ToInt32(schedEventItemInfo.EventScopeId);

                cboResponsibleStaff.SelectedValue                                  = schedEventItemInfo.ResponsibleUserId;

                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.cboStartTime, !schedEventItemInfo.TimeSelectionOption);
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.cboEndTime, !schedEventItemInfo.TimeSelectionOption);

                txtComment.Text                                                    = schedEventItemInfo.CommentText;

                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.fraComment, !schedEventItemInfo.CommentOverrideSetting);

                // editType picks which pair of dates fills the pickers. No-edit and
                // recurrence-item edits show this item's own start and end, first-item edits show
                // the first item's dates, and any other edit type leaves the pickers unchanged.
                if (editType == SchedEventEditType.enuNoEdit || editType == SchedEventEditType.enuRecurranceItem)
                {
                    this.dteStartDueDate.Value = schedEventItemInfo.StartDueDateTime;
                    this.dteEndDueDate.Value = schedEventItemInfo.EndDueDateTime;
                }
                else if (editType == SchedEventEditType.enuFirstEventItem)
                {
                    this.dteStartDueDate.Value = schedEventItemInfo.FirstEventItemStartDueDate;
                    this.dteEndDueDate.Value = schedEventItemInfo.FirstEventItemEndDueDate;
                }

                // The times always come from StartDueDateTime and EndDueDateTime, whatever
                // editType chose for the dates. They are short time strings, the same form of text
                // that SaveDetails appends to the date before parsing.
                cboStartTime.SelectedValue                                         = schedEventItemInfo.StartDueDateTime.ToShortTimeString();
                cboEndTime.SelectedValue                                           = schedEventItemInfo.EndDueDateTime.ToShortTimeString();

                // These snapshots are taken after the pickers and combos are set, so they hold
                // what the form shows when loading finishes.
                initStartTime                                                      = cboStartTime.SelectedIndex;
                initEndTime                                                        = cboEndTime.SelectedIndex;
                initStartDate                                                      = this.dteStartDueDate.Value;
                initEndDate                                                        = this.dteEndDueDate.Value;

                // iStartTime and iEndTime start out equal to the initial indexes just captured.
                iStartTime                                                         = cboStartTime.SelectedIndex;
                iEndTime                                                           = cboEndTime.SelectedIndex;

                // When SendReminder is false, only the checkbox is cleared; the severity, types
                // and day fields keep their previous contents.
                if (schedEventItemInfo.SendReminder == true)
                {
                    chkPatientReminder.Checked                                     = true;
                    cboPatientReminderSeverity.SelectedValue                       = (int)schedEventItemInfo.ReminderSeverityId;
                    this.clstReminderTypes.SelectedIndicesList                     = schedEventItemInfo.ReminderTypesList;
                    txtNumberOfDaysForReminderExpiry.Text                          = schedEventItemInfo.NumberOfDaysForReminderExpiry.ToString();
                    txtReminderNumberOfDaysPrior.Text                              = schedEventItemInfo.NumberOfDaysPriorToEventDisplayReminder.ToString();
                }
                else
                {
                    chkPatientReminder.Checked                                     = false;
                }

                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.chkPatientReminder, !schedEventItemInfo.ReminderOverrideSetting);
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.fraPatientReminder, !schedEventItemInfo.ReminderOverrideSetting);

                // An item without email likewise leaves the day text as it was.
                if (schedEventItemInfo.SendEmail == true)
                {
                    chkSendEmail.Checked                                           = true;
                    txtSendEmailDays.Text                                          = schedEventItemInfo.NumberOfDaysPriorToEventSendEmail.ToString();
                }
                else
                {
                    chkSendEmail.Checked                                           = false;
                }

                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.chkSendEmail, !schedEventItemInfo.EmailOverrideSetting);
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.fraSendEmail, !schedEventItemInfo.EmailOverrideSetting);

                chkRemindResponsibleStaff.Checked                                  = schedEventItemInfo.RemindResponsibleStaff;

                // A RecurrenceTypeId above 0 means the item recurs, matching the 0 that
                // SaveDetails writes when recurrence is off. Otherwise the end-of-recurrence
                // picker is cleared through BindableValue.
                if (schedEventItemInfo.RecurrenceTypeId > 0)
                {
                    this.chkEventRecurs.Checked                                    = true;
                    this.txtRecurrenceDuration.Text                                = schedEventItemInfo.RecursFor.ToString();
                    this.dteEndOfRecurrence.Value                                  = schedEventItemInfo.EndOfRecurrence;
                }
                else
                {
                    this.dteEndOfRecurrence.BindableValue                          = null;                                    
                    chkEventRecurs.Checked                                         = false;
                }

                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.chkEventRecurs, !schedEventItemInfo.RecurrenceOverrideSetting);
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.fraRecurrence, !schedEventItemInfo.RecurrenceOverrideSetting);
                // LockUnlockForRecurrance runs after the recurrence checkbox and its section locks
                // are set, so it sees the loaded recurrence state.
                LockUnlockForRecurrance();

                // Codes 1 to 4 each check one type option. Code 0 or any other value leaves all
                // four unchecked, so the detail blocks below are skipped.
                optDaily.Checked                                                   = schedEventItemInfo.RecurrenceTypeId == 1;
                optWeekly.Checked                                                  = schedEventItemInfo.RecurrenceTypeId == 2;
                optMonthly.Checked                                                 = schedEventItemInfo.RecurrenceTypeId == 3;
                optYearly.Checked                                                  = schedEventItemInfo.RecurrenceTypeId == 4;

                // A category code other than 1 or 2 leaves both sub-options unchecked and fills no
                // detail field.
                if (optDaily.Checked == true)
                {
                    optDaily1.Checked                                              = schedEventItemInfo.RecurrenceCategoryId == 1;
                    optDaily2.Checked                                              = schedEventItemInfo.RecurrenceCategoryId == 2;

                    if (optDaily1.Checked == true)
                    {
                        txtDailyDay.Text                                               = schedEventItemInfo.DailyDetailDay.ToString();
                    }
                }

                if (optWeekly.Checked == true)
                {
                    chkSunday.Checked                                                  = schedEventItemInfo.Sunday;
                    chkMonday.Checked                                                  = schedEventItemInfo.Monday;
                    chkTuesday.Checked                                                 = schedEventItemInfo.Tuesday;
                    chkWednesday.Checked                                               = schedEventItemInfo.Wednesday;
                    chkThursday.Checked                                                = schedEventItemInfo.Thursday;
                    chkFriday.Checked                                                  = schedEventItemInfo.Friday;
                    chkSaturday.Checked                                                = schedEventItemInfo.Saturday;
                }

                if (optMonthly.Checked == true)
                {
                    optMonthly1.Checked                                                = schedEventItemInfo.RecurrenceCategoryId == 1;
                    optMonthly2.Checked                                                = schedEventItemInfo.RecurrenceCategoryId == 2;

                    if (optMonthly1.Checked == true)
                    {
                        txtMonthlyDay.Text                                             = schedEventItemInfo.MonthlyDetailDay.ToString();
                    }

                    if (optMonthly2.Checked == true)
                    {
                        cboMonthlyDayOfTheWeek.SelectedValue                           = (int)schedEventItemInfo.MonthlyDetailDayOfTheWeek;
                        cboMonthlySpecificDayOfTheWeek.SelectedValue                   = (int)schedEventItemInfo.MonthlyDetailSpecificDayOfTheWeek;
                    }            
                }

                if (optYearly.Checked == true)
                {
                    optYearly1.Checked                                                 = schedEventItemInfo.RecurrenceCategoryId == 1;
                    optYearly2.Checked                                                 = schedEventItemInfo.RecurrenceCategoryId == 2;

                    if (optYearly1.Checked == true)
                    {
                        cboYearlyMonth1.SelectedValue                                  = (int)schedEventItemInfo.YearlyDetailMonth;
                        txtYearly.Text                                                 = schedEventItemInfo.YearlyDetailDay.ToString();
                    }               

                    if (optYearly2.Checked == true)
                    {
                        cboYearlyMonth2.SelectedValue                                  = (int)schedEventItemInfo.YearlyDetailMonth;
                        cboYearlyDayOfTheWeek.SelectedValue                            = (int)schedEventItemInfo.YearlyDetailDayOfTheWeek;
                        cboYearlySpecificDayOfTheWeek.SelectedValue                    = (int)schedEventItemInfo.YearlyDetailSpecificDayOfTheWeek;
                    }
                }

                // FillAttendeeList reads the form's currEventItemInfo field, not the item passed
                // to this method.
                FillAttendeeList();

                // In new mode the scheduled-event combo is set once more, after the attendee list
                // is filled.
                if (eventMode == ScheduledEventModes.newMode)
                {
                    cboScheduledEvent.SelectedValue = schedEventItemInfo.ScheduledEventObjectId;
                }

                //  See if all day event checkbox needs to be on

                if (cboStartTime.Enabled == false && cboEndTime.Enabled == false)
                {
                    // The all-day box is only ticked here, when both time combos are disabled. If
                    // either combo is enabled the box is left as it was, not cleared.
                    chkAllDayEvent.Checked  =  true;
                }
            }
            catch (TortaraException error)
            { error.CallStack.Push(CLASS_NAME, functionName); throw error; }
            catch (Microsoft.Data.SqlClient.SqlException error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
            catch (Exception error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
        }

        /// <summary>
        /// Clears and refills the attendee list box from currEventItemInfo, one line per attendee;
        /// a null collection leaves the box empty. For example, an attendee with DisplayId 7,
        /// description Alpha and short description A appears as "7 - Alpha (A) ", trailing space
        /// included.
        /// </summary>
        private void FillAttendeeList()
        {
            string functionName = "FillAttendeeList()";

            try
            {
                lstAttendeeList.Items.Clear();

                if (this.currEventItemInfo.AttendeeCollection != null)
                {
                    for(int iIndex = 0; iIndex < this.currEventItemInfo.AttendeeCollection.Count; iIndex++)
                    {
                        Attendee attendeeObject = (Attendee)this.currEventItemInfo.AttendeeCollection[iIndex];
                    
                        lstAttendeeList.Items.Add(attendeeObject.DisplayId.ToString() + " - " + attendeeObject.Description + " (" + attendeeObject.ShortDescription + ") ");
                    }
                }
            }
            catch (TortaraException error)
            { error.CallStack.Push(CLASS_NAME, functionName); throw error; }
            catch (Microsoft.Data.SqlClient.SqlException error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
            catch (Exception error)
            { throw new TortaraException("", CLASS_NAME, functionName, error); }
        }
    }
}

/*
 * Validates the recurrence section of the scheduled-event form and wires a few of its handlers:
 * attendee selection through a popup dialog, copying the start due date to the end due date, and
 * keeping the daily-day box and the email-days box in step with their controls.
 * ValidateRecurrenceDetails first clears every earlier highlight, then checks the recurrence type
 * and the fields of the chosen type in a fixed order. It stops at the first gap it finds and
 * colours only the controls tied to that gap. Event handlers report errors through Error.Show,
 * while the validator passes them on as TortaraException to its caller.
 */
using System;
using System.Windows.Forms;
using Solsalio.Integration;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Core.Shared;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class ScheduledEvent : Solsalio.Client.PriroNixChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Returns true when the recurrence details are incomplete and false when they pass, so
        /// callers must treat true as a failure. Each check returns as soon as it fails, so only
        /// one problem is highlighted per call. For example, Weekly chosen with no day ticked turns
        /// all seven day boxes red and returns before the end-of-recurrence date is looked at.
        /// </summary>
        private bool ValidateRecurrenceDetails()
        {
            string METHOD_NAME = "ValidateRecurrenceDetails";
            try
            {
                // A default Color equals Color.Empty, which clears any ForeColor set by an earlier
                // failed run so the controls fall back to their inherited colour.
                System.Drawing.Color wrongDetailColor		= new System.Drawing.Color();

                // Reset Foreground for everything
                optDaily.ForeColor							= wrongDetailColor;
                optDaily1.ForeColor							= wrongDetailColor;
                optDaily2.ForeColor							= wrongDetailColor;
                optWeekly.ForeColor							= wrongDetailColor;
                optMonthly.ForeColor						= wrongDetailColor;
                optYearly.ForeColor							= wrongDetailColor;
                lblEveryNDays.ForeColor						= wrongDetailColor;
                chkSunday.ForeColor							= wrongDetailColor;
                chkMonday.ForeColor							= wrongDetailColor;
                chkTuesday.ForeColor						= wrongDetailColor;
                chkWednesday.ForeColor						= wrongDetailColor;
                chkThursday.ForeColor						= wrongDetailColor;
                chkFriday.ForeColor							= wrongDetailColor;
                chkSaturday.ForeColor						= wrongDetailColor;
                optMonthly1.ForeColor						= wrongDetailColor;
                lblMonthly1.ForeColor						= wrongDetailColor;
                optMonthly2.ForeColor						= wrongDetailColor;
                lblMonthly2.ForeColor						= wrongDetailColor;
                optYearly1.ForeColor						= wrongDetailColor;
                optYearly2.ForeColor						= wrongDetailColor;
                lblYearly2.ForeColor						= wrongDetailColor;
                lblEndOfRecurrence.ForeColor				= wrongDetailColor;

                // The same variable is reused from here on as the highlight colour for whichever
                // group fails.
                wrongDetailColor = System.Drawing.Color.Firebrick;
                //Clears all the labels to original
                CommonMethods.RestoreLabels(pnlRecurrenceLeft, System.Drawing.Color.Empty);
                // Both recurrence panels are restored before any check runs, so labels marked by
                // an earlier failed run do not stay highlighted.
                CommonMethods.RestoreLabels(pnlRecurrenceRight, System.Drawing.Color.Empty);

                // With no recurrence type chosen, none of the type-specific checks below can
                // apply, so all four type options are highlighted together.
                if (optDaily.Checked == false
                    && optWeekly.Checked == false
                    && optMonthly.Checked == false
                    && optYearly.Checked == false)
                {	// Must specify a recurrence type
                    optDaily.ForeColor						= wrongDetailColor;
                    optWeekly.ForeColor						= wrongDetailColor;
                    optMonthly.ForeColor					= wrongDetailColor;
                    optYearly.ForeColor						= wrongDetailColor;
                    return true;
                }

                if (optDaily.Checked == true)
                {	// Daily Details
                    // Daily needs one of its two sub-options; the n-days label is coloured too
                    // because it belongs to the first option.
                    if (optDaily1.Checked == false
                        && optDaily2.Checked == false)
                    {	// Must specify either every n days or every week day
                        optDaily1.ForeColor					= wrongDetailColor;
                        optDaily2.ForeColor					= wrongDetailColor;
                        lblEveryNDays.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    // Only the first daily option uses the day count; an empty text box fails, but
                    // the number itself is not checked here.
                    if (optDaily1.Checked == true
                        && txtDailyDay.Text == "")
                    {	// Must specify the actual number of days
                        optDaily1.ForeColor					= wrongDetailColor;
                        lblEveryNDays.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    // The end-of-recurrence date is checked last in each type block, so it is only
                    // flagged once that type's own fields are complete.
                    if (dteEndOfRecurrence.Text == "")
                    {	// Must specify the end of recurrence date
                        lblEndOfRecurrence.ForeColor		= wrongDetailColor;
                        return true;
                    }
                }

                if (optWeekly.Checked == true)
                {	// Weekly Details
                    // At least one of the seven day checkboxes must be ticked; when none is, all
                    // seven are highlighted because any of them would satisfy the rule.
                    if (chkSunday.Checked == false
                        && chkMonday.Checked == false
                        && chkTuesday.Checked == false
                        && chkWednesday.Checked == false
                        && chkThursday.Checked == false
                        && chkFriday.Checked == false
                        && chkSaturday.Checked == false)
                    {	// Must specify at least one day in the week
                        chkSunday.ForeColor					= wrongDetailColor;
                        chkMonday.ForeColor					= wrongDetailColor;
                        chkTuesday.ForeColor				= wrongDetailColor;
                        chkWednesday.ForeColor				= wrongDetailColor;
                        chkThursday.ForeColor				= wrongDetailColor;
                        chkFriday.ForeColor					= wrongDetailColor;
                        chkSaturday.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    if (dteEndOfRecurrence.Text == "")
                    {	// Must specify the end of recurrence date
                        lblEndOfRecurrence.ForeColor		= wrongDetailColor;
                        return true;
                    }
                }
                if (optMonthly.Checked == true)
                {	// Monthly Details
                    // Monthly has two sub-options; each is paired with its own label, and all four
                    // controls are coloured when neither is chosen.
                    if (optMonthly1.Checked == false
                        && optMonthly2.Checked == false)
                    {	// Must specify either the actual day of the month or the third monday type recurrence
                        optMonthly1.ForeColor				= wrongDetailColor;
                        lblMonthly1.ForeColor				= wrongDetailColor;
                        optMonthly2.ForeColor				= wrongDetailColor;
                        lblMonthly2.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    // A blank day-of-month box fails only when the first monthly option is chosen;
                    // the second option ignores this field.
                    if (optMonthly1.Checked == true
                        && txtMonthlyDay.Text == "")
                    {	// Must specify the actual day of the month
                        optMonthly1.ForeColor				= wrongDetailColor;
                        lblMonthly1.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    // A SelectedIndex below zero means no item is picked; the second monthly
                    // option needs both of its combos, checked one after the other.
                    if (optMonthly2.Checked == true
                        && cboMonthlySpecificDayOfTheWeek.SelectedIndex < 0)
                    {	// Must specify the specific day of the month combo
                        optMonthly2.ForeColor				= wrongDetailColor;
                        lblMonthly2.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    if (optMonthly2.Checked == true
                        && cboMonthlyDayOfTheWeek.SelectedIndex < 0)
                    {	// Must specify the day of the week combo
                        optMonthly2.ForeColor				= wrongDetailColor;
                        lblMonthly2.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    if (dteEndOfRecurrence.Text == "")
                    {	// Must specify the end of recurrence date
                        lblEndOfRecurrence.ForeColor		= wrongDetailColor;
                        return true;
                    }
                }
                if (optYearly.Checked == true)
                {	// Yearly Details
                    // Yearly follows the same pattern: choose a sub-option, then fill in the
                    // fields of that sub-option.
                    if (optYearly1.Checked == false
                        && optYearly2.Checked == false)
                    {	// Must specify either of the two yearly options
                        optYearly1.ForeColor				= wrongDetailColor;
                        optYearly2.ForeColor				= wrongDetailColor;
                        lblYearly2.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    // The first yearly option needs a month from cboYearlyMonth1 and a day in
                    // txtYearly; each gap is reported on its own with the same highlight.
                    if (optYearly1.Checked == true
                        && cboYearlyMonth1.SelectedIndex < 0)
                    {	// Must specify the month combo
                        optYearly1.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    if (optYearly1.Checked == true
                        && txtYearly.Text == "")
                    {	// Must specify the day of the month specify specific day of the two options of Yearly
                        optYearly1.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    // The second yearly option needs three combos (specific day, day of the week
                    // and month), checked in that order.
                    if (optYearly2.Checked == true
                        && cboYearlySpecificDayOfTheWeek.SelectedIndex < 0)
                    {	// Must specify the specific day of the month specify day of the two options of Yearly
                        optYearly2.ForeColor				= wrongDetailColor;
                        lblYearly2.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    if (optYearly2.Checked == true
                        && cboYearlyDayOfTheWeek.SelectedIndex < 0)
                    {	// Must specify the day of the week specify day of the two options of Yearly
                        optYearly2.ForeColor				= wrongDetailColor;
                        lblYearly2.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    if (optYearly2.Checked == true
                        && cboYearlyMonth2.SelectedIndex < 0)
                    {	// Must specify the month
                        optYearly2.ForeColor				= wrongDetailColor;
                        lblYearly2.ForeColor				= wrongDetailColor;
                        return true;
                    }
                    if (dteEndOfRecurrence.Text == "")
                    {	// Must specify the end of recurrence date
                        lblEndOfRecurrence.ForeColor		= wrongDetailColor;
                        return true;
                    }
                }

                // Reaching here means every check for the chosen recurrence type passed.
                return false;
            }
            catch (TortaraException x)
            {
                // The method name is added to the existing call stack and the same exception is
                // rethrown. SQL and other exceptions are wrapped instead, so the caller always
                // receives a TortaraException.
                x.CallStack.Push(CLASS_NAME, METHOD_NAME); throw x;
            }
            catch (Microsoft.Data.SqlClient.SqlException x)
            {
                // Database errors are wrapped with this class and method name so the caller
                // receives a TortaraException.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, x);
            }
            catch (System.Exception x)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, x);
            }
        }

        /// <summary>
        /// Opens the attendee selection dialog over the SDI parent of the popup that hosts this
        /// form and stores the result only when the user confirms with OK.
        /// </summary>
        private void btnSelectAttendee_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnSelectAttendee_Click()";
            try
            {
                AttendeeSelection f				= new AttendeeSelection();

                ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AllowEditingInactivePatients");

                // A fresh, empty Attendees collection is created on each click and passed as the
                // available list.
                avaliableCollection				= new Attendees();
                // The event item's current attendee collection is passed to the dialog as the
                // selected list; on OK it is assigned back to the event item.
                Attendees selectedCollection = currEventItemInfo.AttendeeCollection;

                if (f.Display("Attendee Selection", ((PopupDialog)base.ParentForm).SdiParent, 
                    (SelectionFormCollection)avaliableCollection, (SelectionFormCollection)selectedCollection) == DialogResult.OK)
                {	// Save the selection
                    currEventItemInfo.AttendeeCollection = selectedCollection;
                    // The attendee list on the form is refilled so it shows the confirmed
                    // selection.
                    FillAttendeeList();
                }
                f.Dispose();
            }
            catch (TortaraException x)
            {
                // Unlike the validator, the handlers show errors to the user with Error.Show
                // instead of rethrowing them, so a failure does not pass out of the event.
                x.CallStack.Push(CLASS_NAME, METHOD_NAME); Error.Show(x);
            }
            catch (Microsoft.Data.SqlClient.SqlException x)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, x));
            }
            catch (System.Exception x)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Every change to the start due date overwrites the end due date with the same value, so
        /// any end date set before the start date is edited is replaced.
        /// </summary>
        private void dteStartDueDate_ValueChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "";
            try
            {
                dteEndDueDate.Value				= dteStartDueDate.Value;
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, METHOD_NAME); Error.Show(x);
            }
            catch (Microsoft.Data.SqlClient.SqlException x)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, x));
            }
            catch (System.Exception x)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Keeps the day-count box usable only while the every-n-days option is selected.
        /// </summary>
        private void optDaily1_CheckedChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "optDaily1_CheckedChanged";
            try
            {
                // The second argument is true when optDaily1 is unchecked, so the box is locked
                // whenever the other daily option or no option is chosen.
                CommonMethods.LockControl(txtDailyDay, !optDaily1.Checked);
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, METHOD_NAME); Error.Show(x);
            }
            catch (Microsoft.Data.SqlClient.SqlException x)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, x));
            }
            catch (System.Exception x)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, x));
            }
        }

        /// <summary>
        /// Mirrors the enabled state of the send-email checkbox onto the days box, so both are
        /// enabled or disabled together whenever the checkbox's Enabled value changes.
        /// </summary>
        private void chkSendEmail_EnabledChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "chkSendEmail_EnabledChanged";
            try
            {
                txtSendEmailDays.Enabled		= chkSendEmail.Enabled;
            }
            catch (TortaraException x)
            {
                x.CallStack.Push(CLASS_NAME, METHOD_NAME); Error.Show(x);
            }
            catch (Microsoft.Data.SqlClient.SqlException x)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, x));
            }
            catch (System.Exception x)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, x));
            }
        }
    }
}

/*
 * Drives the editing behaviour of a scheduler preference form that is built on a shared new/edit
 * base form. Option and checkbox handlers act only when currentMode is not noneMode: they lock or
 * unlock frames of inputs, switch their Required flags and clear values that no longer apply. The
 * overrides of the base row lifecycle (edit, new, position change, cancel, save) run the base step
 * first and then refresh the delete button and the recurrence unit label from grid columns of the
 * current row. ValidateDetails and ValidateRecurrenceDetails colour missing inputs and set the
 * shared requiredFieldIsNull flag, which btnSave_Click reads after the base save. Event handlers
 * show errors through Error.Show, while the overrides and helpers wrap errors in TortaraException
 * and rethrow them to their caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;

using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client
{
	public partial class SchedulerPreference : BaseNewEditForm, ISolsalioForm
	{
        #region Events

        /// <summary>
        /// Runs when the first yearly option changes state. It clears and locks the combos of the
        /// second option and sets the Enabled state of both groups from the two radio buttons, not
        /// from the sender, so the result is the same whichever yearly handler runs last.
        /// </summary>
        private void optYearly1_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "optYearly1_CheckedChanged";
            try
            {
                // In noneMode nothing is cleared or locked, so inputs keep whatever values they
                // hold.
                if (currentMode != modes.noneMode)
                {
                    // Only the second option's selections are reset here;
                    // optYearly2_CheckedChanged resets the first option's month and text, so each
                    // handler empties the inputs of the option it is not handling.
                    cboYearlyDayOfTheWeek.SelectedIndex = -1;
                    cboYearlySpecificDayOfTheWeek.SelectedIndex = -1;
                    cboYearlyMonth2.SelectedIndex = -1;

                    // The lock flag passed for the second option's combos is the opposite of the
                    // one passed for txtYearly, so one group is locked while the other is open.
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(cboYearlyDayOfTheWeek, optYearly1.Checked);
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(cboYearlySpecificDayOfTheWeek, optYearly1.Checked);
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(cboYearlyMonth2, optYearly1.Checked);
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(txtYearly, !optYearly1.Checked);

                    // Chained assignment: both first-option inputs take optYearly1.Checked, and
                    // the three second-option combos below take optYearly2.Checked.
                    cboYearlyMonth1.Enabled
                        = txtYearly.Enabled
                        = optYearly1.Checked;

                    cboYearlySpecificDayOfTheWeek.Enabled
                        = cboYearlyDayOfTheWeek.Enabled
                        = cboYearlyMonth2.Enabled
                        = optYearly2.Checked;
                }
            }
            catch (TortaraException nEx)
            {
                // A TortaraException already carries a call stack, so this method's frame is
                // pushed onto it before the error is shown, rather than wrapping it again.
                nEx.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nEx);
            }
            catch (SqlException ex)
            {
                // Database and other errors are wrapped with an empty message plus the class and
                // method names, so Error.Show receives the same exception type every time.
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Counterpart of optYearly1_CheckedChanged: it clears the month and day text of the first
        /// yearly option and locks them while the second option is checked.
        /// </summary>
        private void optYearly2_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "optYearly2_CheckedChanged";
            try
            {
                if (currentMode != modes.noneMode)
                {
                    cboYearlyMonth1.SelectedIndex = -1;
                    // The text box is emptied as well as the combo being deselected, so a day
                    // value left from the first option does not stay visible.
                    txtYearly.Text = "";

                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(cboYearlyMonth1, optYearly2.Checked);
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(txtYearly, optYearly2.Checked);

                    // Same Enabled assignments as the first handler, so the two handlers cannot
                    // leave the groups in different states.
                    cboYearlyMonth1.Enabled
                        = txtYearly.Enabled
                        = optYearly1.Checked;

                    cboYearlySpecificDayOfTheWeek.Enabled
                        = cboYearlyDayOfTheWeek.Enabled
                        = cboYearlyMonth2.Enabled
                        = optYearly2.Checked;
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nEx);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Locks the follow-up frame when the box is unchecked and unlocks it when checked.
        /// Required is set to true in any editing mode, even when unchecked, because
        /// ValidateDetails checks fraFollowupEvent only when chkHasFollowup is checked.
        /// </summary>
        private void chkHasFollowup_CheckedChanged(object sender, EventArgs e)
		{
			string methodName = "chkHasFollowup_CheckedChanged";
			try
			{
                if (currentMode != modes.noneMode)
                {
                    // The lock flag is the opposite of Checked: an unchecked box gives true and
                    // locks the frame.
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(fraFollowupEvent, !chkHasFollowup.Checked);
                    cboFollowupEvent.Required = true;
                    // Clearing happens only when the box is turned off, so turning it on keeps
                    // whatever the frame already shows.
                    if (!chkHasFollowup.Checked)
                    {
                        ClearFollowupEventInfo();
                    }
                }
                else
                {
                    // Outside an editing mode the follow-up combo is not marked as required.
                    cboFollowupEvent.Required = false;
                }
            }
			catch(TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(nEx);
			}
			catch(SqlException ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,methodName,ex));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,methodName,ex));
			}
		}

		/// <summary>
		/// Same pattern as the follow-up handler for the charge frame: in an editing mode, the
		/// amount, charge type and timing inputs are all marked required, and ValidateDetails
		/// checks fraChargePatient only when chkChargePatient is checked.
		/// </summary>
		private void chkChargePatient_CheckedChanged(object sender, EventArgs e)
		{
			string methodName = "chkChargePatient_CheckedChanged";
			try
			{
                if (currentMode != modes.noneMode)
                {
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(fraChargePatient, !chkChargePatient.Checked);
                    txtChargedAmount.Required = true;
                    cboChargeType.Required = true;
                    cboWhenToCharge.Required = true;
                    if (!chkChargePatient.Checked)
                    {
                        // ClearChargeInfo is called only when charging is switched off.
                        ClearChargeInfo();
                    }
                }
                else
                {
                    txtChargedAmount.Required = false;
                    cboChargeType.Required = false;
                    cboWhenToCharge.Required = false;
                }
            }
			catch(TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(nEx);
			}
			catch(SqlException ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,methodName,ex));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,methodName,ex));
			}
		}

		/// <summary>
		/// Same pattern for the reminder frame, with one difference: an unchecked box also clears
		/// the reminder inputs while in noneMode, before their Required flags are dropped.
		/// </summary>
		private void chkPatientReminder_CheckedChanged(object sender, EventArgs e)
		{
			string methodName = "chkPatientReminder_CheckedChanged";
			try
			{
                if (currentMode != modes.noneMode)
                {
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(fraPatientReminder, !chkPatientReminder.Checked);
                    cboPatientReminderSeverity.Required = true;
                    clstReminderTypes.Required = true;
                    if (!chkPatientReminder.Checked)
                    {
                        ClearPatientReminderInfo();
                    }
                }
                else
                {
                    // This is the only handler here that clears its inputs outside an editing
                    // mode.
                    if (!chkPatientReminder.Checked)
                    {
                        ClearPatientReminderInfo();
                    }
                    clstReminderTypes.Required = false;
                    cboPatientReminderSeverity.Required = false;
                }
            }
			catch(TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(nEx);
			}
			catch(SqlException ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,methodName,ex));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,methodName,ex));
			}
		}

		/// <summary>
		/// Same pattern for the email frame, where only the days box becomes required while a mode
		/// is active.
		/// </summary>
		private void chkSendEmail_CheckedChanged(object sender, EventArgs e)
		{
			string methodName = "chkSendEmail_CheckedChanged";
			try
			{
                if (currentMode != modes.noneMode)
                {
                    Tortara.Framework.Common.Forms.CommonMethods.LockControls(fraSendEmail, !chkSendEmail.Checked);
                    txtSendEmailDays.Required = true;
                    if (!chkSendEmail.Checked)
                    {
                        ClearEmailInfo();
                    }
                }
                else
                {
                    txtSendEmailDays.Required = false;
                }
            }
			catch(TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, methodName);
				Error.Show(nEx);
			}
			catch(SqlException ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,methodName,ex));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException("",CLASS_NAME,methodName,ex));
			}
		}

        /// <summary>
        /// Lets the base form enter edit mode first, then calls InitGroupBox so that it acts on the
        /// state the base call leaves.
        /// </summary>
        protected override void EditRow()
        {
            string methodName = "EditRow";
            try
            {
                base.EditRow();
                InitGroupBox();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, methodName);
                // Errors are passed back to the caller instead of being shown, with this frame
                // added to the call stack.
                throw nEx;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Same order as EditRow: the base creates the new row, then InitGroupBox runs.
        /// </summary>
        protected override void NewRow()
        {
            string methodName = "NewRow";
            try
            {
                base.NewRow();
                InitGroupBox();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, methodName);
                throw nEx;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// After the base form moves to another row, enables or disables delete from grid column 59
        /// and refreshes the recurrence label. For example, a row at position 2 whose column 59
        /// reads "True" disables delete; position -1, meaning no current row, leaves delete
        /// enabled.
        /// </summary>
        protected override void cm_PositionChanged(object sender, EventArgs e)
        {
            string methodName = "cm_PositionChanged";
            try
            {
                base.cm_PositionChanged(sender, e);

                // The position test runs first and short-circuits, so GetGridValue is never called
                // with a negative row. The comparison is an exact string match, so any value other
                // than "True" enables delete.
                if (currentRowPosition >= 0
                    && Tortara.Framework.Common.Forms.Grid.GetGridValue(grdDetails, 59, currentRowPosition, cm) == "True")
                {
                    btnDelete.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                }

                // Called last so the label reflects the row the base call has just moved to.
                SetRecurrenceDurationLabel();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nEx);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Sets the unit label beside the recurrence duration by testing grid columns 8, 11, 12 and
        /// 15 of the current row in that order. The first one reading "True" wins: if columns 11
        /// and 15 both read "True", the label is "Week(s)". With no current row or no match, the
        /// label is empty.
        /// </summary>
        private void SetRecurrenceDurationLabel()
        {
            string methodName = "SetRecurrenceDurationLabel";
            try
            {
                if (currentRowPosition >= 0
                    && Tortara.Framework.Common.Forms.Grid.GetGridValue(grdDetails, 8, currentRowPosition, cm) == "True")
                {
                    lblRecurrence.Text = "Day(s)";
                }
                else if (currentRowPosition >= 0
                    && Tortara.Framework.Common.Forms.Grid.GetGridValue(grdDetails, 11, currentRowPosition, cm) == "True")
                {
                    lblRecurrence.Text = "Week(s)";

                }
                else if (currentRowPosition >= 0
                    && Tortara.Framework.Common.Forms.Grid.GetGridValue(grdDetails, 12, currentRowPosition, cm) == "True")
                {
                    lblRecurrence.Text = "Month(s)";

                }
                else if (currentRowPosition >= 0
                    && Tortara.Framework.Common.Forms.Grid.GetGridValue(grdDetails, 15, currentRowPosition, cm) == "True")
                {
                    lblRecurrence.Text = "Year(s)";
                }
                else
                {
                    lblRecurrence.Text = "";
                }
            }
            catch (TortaraException ex)
            {
                // Rethrown to the caller, because cm_PositionChanged is the method that shows
                // errors.
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Runs the base cancel, re-applies the column-59 rule to the delete button, then calls
        /// DataSet.RejectChanges, which rolls back every pending change in every table of dataSet,
        /// not only the current row.
        /// </summary>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            string methodName = "btnCancel_Click";

            try
            {
                base.btnCancel_Click(sender, e);
                // Same test as in cm_PositionChanged, with the negative-position guard placed
                // first.
                if (currentRowPosition >= 0
                    && Tortara.Framework.Common.Forms.Grid.GetGridValue(grdDetails, 59, currentRowPosition, cm) == "True")
                {
                    btnDelete.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                }
                dataSet.RejectChanges();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nEx);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Runs the base save, then uses requiredFieldIsNull to decide whether the save went
        /// through. Only when the flag is false does it refresh the delete button and empty the
        /// CodeTables collection of the application object reached through MainSDIForm.appObject.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            string methodName = "btnSave_Click";
            try
            {
                base.btnSave_Click(sender, e);

                // When the flag reports a missing field, both the delete button state and
                // CodeTables are left as they are.
                if (!requiredFieldIsNull)
                {
                    if (currentRowPosition >= 0
                   && Tortara.Framework.Common.Forms.Grid.GetGridValue(grdDetails, 59, currentRowPosition, cm) == "True")
                    {
                        // A row whose column 59 reads "True" keeps delete disabled after saving,
                        // just as after a position change.
                        btnDelete.Enabled = false;
                    }
                    else
                    {
                        btnDelete.Enabled = true;
                    }

                    ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables.Clear();
                }          
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(nEx);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Returns true when the form may be saved. Each call first restores the labels of every
        /// panel to their default colour, so markings from an earlier attempt disappear. Then it
        /// marks missing inputs in firebrick and records the result in requiredFieldIsNull.
        /// </summary>
        protected override bool ValidateDetails()
        {
            string methodName = "ValidateDetails";
            try
            {

                // Restoring happens before any check, so a field fixed since the last attempt
                // loses its red colour.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlRight, Color.Empty);
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(fraFollowupEvent, Color.Empty);
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(fraFollowupEvent, Color.Empty);
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(fraChargePatient, Color.Empty);
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(fraPatientReminder, Color.Empty);
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(fraSendEmail, Color.Empty);

                // The main panel is always checked, and its result starts the flag.
                requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pnlRight, Color.Firebrick);

                if (chkHasFollowup.Checked)
                {
                    // ResetLabel is placed before the OR so it always runs and marks its frame.
                    // With the order reversed, a flag that was already true would skip the call
                    // and leave that frame's missing fields unmarked.
                    requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(fraFollowupEvent, Color.Firebrick) || requiredFieldIsNull;
                }

                // Each optional frame is checked only when its box is checked, so Required flags
                // on locked frames do not block saving.
                if (chkChargePatient.Checked)
                {
                    requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(fraChargePatient, Color.Firebrick) || requiredFieldIsNull;
                }

                if (chkPatientReminder.Checked)
                {
                    requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(fraPatientReminder, Color.Firebrick) || requiredFieldIsNull;
                }

                if (chkSendEmail.Checked)
                {
                    requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(fraSendEmail, Color.Firebrick) || requiredFieldIsNull;
                }

                // Recurrence details are checked only when the event recurs.
                // ValidateRecurrenceDetails returns true on a problem, which is the same sense as
                // the flag.
                if (chkEventRecurs.Checked)
                {
                    requiredFieldIsNull = ValidateRecurrenceDetails() || requiredFieldIsNull;
                }

                // Example: the main panel is complete, but charging is checked with no amount. The
                // flag becomes true, lblRequired is shown and the method returns false.
                lblRequired.Visible = requiredFieldIsNull;

                return !requiredFieldIsNull;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, methodName);
                throw nEx;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }       
        }

        /// <summary>
        /// Returns true when a recurrence input is missing or invalid. It first resets the colours,
        /// then runs the checks in a fixed order and stops at the first failure, so only one group
        /// of controls is highlighted in firebrick per call.
        /// </summary>
        private bool ValidateRecurrenceDetails()
        {
            string methodName = "ValidateRecurrenceDetails";
            try
            {

                // Every option, label and day checkbox that the checks below can colour goes back
                // to the default colour first, so red from an earlier failure does not linger.
                Color defaultColor = Color.Empty;
                optDaily.ForeColor = defaultColor;
                optDaily1.ForeColor = defaultColor;
                optDaily2.ForeColor = defaultColor;
                optWeekly.ForeColor = defaultColor;
                optMonthly.ForeColor = defaultColor;
                optYearly.ForeColor = defaultColor;
                lblEveryNDays.ForeColor = defaultColor;
                chkSunday.ForeColor = defaultColor;
                chkMonday.ForeColor = defaultColor;
                chkTuesday.ForeColor = defaultColor;
                chkWednesday.ForeColor = defaultColor;
                chkThursday.ForeColor = defaultColor;
                chkFriday.ForeColor = defaultColor;
                chkSaturday.ForeColor = defaultColor;
                optMonthly1.ForeColor = defaultColor;
                lblMonthly1.ForeColor = defaultColor;
                optMonthly2.ForeColor = defaultColor;
                lblMonthly2.ForeColor = defaultColor;
                optYearly1.ForeColor = defaultColor;
                optYearly2.ForeColor = defaultColor;
                lblYearly2.ForeColor = defaultColor;

                Color errColor = Color.Firebrick;

                // The two recurrence panels' labels are restored as well, matching how
                // ValidateDetails treats its panels.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlRecurrenceLeft, Color.Empty);
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlRecurrenceRight, Color.Empty);

                // Only the exact text "0" is caught by this check. Unlike the other checks, it
                // also shows a message box and colours the duration box's associated label.
                if (txtRecurrenceDuration.Text == "0")
                {
                    System.Windows.Forms.MessageBox.Show("Recurrence Duration cannot be 0.", "Invalid recurrence duration");
                    txtRecurrenceDuration.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                    return true;
                }

                // With no pattern (daily, weekly, monthly or yearly) chosen, all four options are
                // coloured and no further check runs.
                if (!optDaily.Checked && !optWeekly.Checked && !optMonthly.Checked && !optYearly.Checked)
                {
                    optDaily.ForeColor = errColor;
                    optWeekly.ForeColor = errColor;
                    optMonthly.ForeColor = errColor;
                    optYearly.ForeColor = errColor;
                    return true;
                }

                // Daily needs one of its two sub-options. The first also needs a day count in
                // txtDailyDay, while the second needs nothing beyond the duration.
                if (optDaily.Checked)
                {
                    if (!optDaily1.Checked && !optDaily2.Checked)
                    {
                        optDaily1.ForeColor = errColor;
                        optDaily2.ForeColor = errColor;
                        lblEveryNDays.ForeColor = errColor;
                        return true;
                    }

                    if (optDaily1.Checked && txtDailyDay.Text == "")
                    {
                        optDaily1.ForeColor = errColor;
                        lblEveryNDays.ForeColor = errColor;
                        return true;
                    }

                    // The empty-duration check comes after the pattern's own checks in every
                    // branch, so a missing day count is reported before a missing duration.
                    if (txtRecurrenceDuration.Text == "")
                    {
                        txtRecurrenceDuration.ForeColor = errColor;
                        lblRecurrenceDuration.ForeColor = errColor;
                        return true;
                    }
                }

                // Weekly needs at least one weekday checked. When none is checked, all seven
                // checkboxes are coloured.
                if (optWeekly.Checked)
                {
                    if (!chkSunday.Checked && !chkMonday.Checked && !chkTuesday.Checked && !chkWednesday.Checked &&
                        !chkThursday.Checked && !chkFriday.Checked && !chkSaturday.Checked)
                    {
                        chkSunday.ForeColor = errColor;
                        chkMonday.ForeColor = errColor;
                        chkTuesday.ForeColor = errColor;
                        chkWednesday.ForeColor = errColor;
                        chkThursday.ForeColor = errColor;
                        chkFriday.ForeColor = errColor;
                        chkSaturday.ForeColor = errColor;
                        return true;
                    }

                    if (txtRecurrenceDuration.Text == "")
                    {
                        txtRecurrenceDuration.ForeColor = errColor;
                        lblRecurrenceDuration.ForeColor = errColor;
                        return true;
                    }
                }

                // Monthly needs one sub-option. The first needs a day in txtMonthlyDay, and the
                // second needs both of its combos selected, since SelectedIndex is -1 when nothing
                // is chosen.
                if (optMonthly.Checked)
                {
                    if (!optMonthly1.Checked && !optMonthly2.Checked)
                    {
                        optMonthly1.ForeColor = errColor;
                        lblMonthly1.ForeColor = errColor;
                        optMonthly2.ForeColor = errColor;
                        lblMonthly2.ForeColor = errColor;
                        return true;
                    }

                    if (optMonthly1.Checked && txtMonthlyDay.Text == "")
                    {
                        optMonthly1.ForeColor = errColor;
                        lblMonthly1.ForeColor = errColor;
                        return true;
                    }

                    if (optMonthly2.Checked && cboMonthlySpecificDayOfTheWeek.SelectedIndex < 0)
                    {
                        optMonthly2.ForeColor = errColor;
                        lblMonthly2.ForeColor = errColor;
                        return true;
                    }

                    // The two combos of the second monthly option are checked separately but
                    // report the same option and label.
                    if (optMonthly2.Checked && cboMonthlyDayOfTheWeek.SelectedIndex < 0)
                    {
                        optMonthly2.ForeColor = errColor;
                        lblMonthly2.ForeColor = errColor;
                        return true;
                    }

                    if (txtRecurrenceDuration.Text == "")
                    {
                        txtRecurrenceDuration.ForeColor = errColor;
                        lblRecurrenceDuration.ForeColor = errColor;
                        return true;
                    }

                }

                // Yearly needs one sub-option. The first needs a month and a day text, and the
                // second needs all three of its combos selected.
                if (optYearly.Checked)
                {
                    if (!optYearly1.Checked && !optYearly2.Checked)
                    {
                        optYearly1.ForeColor = errColor;
                        optYearly2.ForeColor = errColor;
                        lblYearly2.ForeColor = errColor;
                        return true;
                    }

                    // Only the option itself is coloured for the first yearly sub-option, because
                    // no separate label is highlighted for it.
                    if (optYearly1.Checked && cboYearlyMonth1.SelectedIndex < 0)
                    {
                        optYearly1.ForeColor = errColor;
                        return true;
                    }

                    if (optYearly1.Checked && txtYearly.Text == "")
                    {
                        optYearly1.ForeColor = errColor;
                        return true;
                    }

                    if (optYearly2.Checked && cboYearlySpecificDayOfTheWeek.SelectedIndex < 0)
                    {
                        optYearly2.ForeColor = errColor;
                        lblYearly2.ForeColor = errColor;
                        return true;
                    }

                    if (optYearly2.Checked && cboYearlyDayOfTheWeek.SelectedIndex < 0)
                    {
                        optYearly2.ForeColor = errColor;
                        lblYearly2.ForeColor = errColor;
                        return true;
                    }

                    // The month combo of the second yearly option is checked last among its three
                    // inputs.
                    if (optYearly2.Checked && cboYearlyMonth2.SelectedIndex < 0)
                    {
                        optYearly2.ForeColor = errColor;
                        lblYearly2.ForeColor = errColor;
                        return true;
                    }

                    if (txtRecurrenceDuration.Text == "")
                    {
                        txtRecurrenceDuration.ForeColor = errColor;
                        lblRecurrenceDuration.ForeColor = errColor;
                        return true;
                    }
                }

                // Reached only when a pattern is chosen and all inputs for it are filled, so the
                // recurrence adds nothing to requiredFieldIsNull.
                return false;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, methodName);
                throw nEx;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }       
        }

        #endregion
    }
}

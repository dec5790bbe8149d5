/*
 * Keeps the scheduled-event form's recurrence, patient reminder and e-mail sections editable only
 * when they apply, and clears what they hold when they are switched off. The recurrence checkbox
 * runs LockUnlockForRecurrance, which either clears every recurrence field or enables only the
 * controls of the selected daily, weekly, monthly or yearly pattern. Each pattern handler locks
 * and clears the other three pattern frames, empties the duration and end date, and sets the unit
 * label. The paired sub-option handlers switch between the two inputs inside a pattern, clearing
 * the ones they disable. Event handlers report errors through Error.Show, while the shared helper
 * rethrows so that its caller reports them.
 */
using System;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Solsalio.Controls;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Janus.Windows.Schedule;
using Tortara.Framework.Controls;
using ExtAPI;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	public partial class ScheduledEvent : PriroNixChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Changes the recurrence section's locking from the current checkbox and option state
		/// without touching any saved data. The exception is when recurrence is off: then it calls
		/// ClearAllRecurrenceInfo. It throws rather than shows its errors, so each caller must
		/// catch TortaraException.
		/// </summary>
		private void LockUnlockForRecurrance()
		{
			string strMethodName = "LockUnlockForRecurrance";
			try
			{
				// LockControls receives the inverse of the checkbox, so the whole recurrence frame
				// follows whether the event recurs.
				CommonMethods.LockControls(fraRecurrence,!(chkEventRecurs.Checked));
				if(chkEventRecurs.Checked==false)
				{
					ClearAllRecurrenceInfo();
				}
				else
				{
					//Daily
					CommonMethods.LockControls(fraDaily,!(chkEventRecurs.Checked));
					txtDailyDay.Enabled = optDaily1.Enabled = optDaily2.Enabled = optDaily.Enabled = chkEventRecurs.Checked;
					if(chkEventRecurs.Checked == true)
					{
						txtDailyDay.Enabled = optDaily1.Enabled = optDaily2.Enabled = optDaily.Checked;
					}

					//Weekly
					CommonMethods.LockControls(fraWeekly,!(chkEventRecurs.Checked));
					chkSaturday.Enabled = optWeekly.Enabled = chkSunday.Enabled = chkMonday.Enabled = chkTuesday.Enabled = chkWednesday.Enabled = chkThursday.Enabled = chkFriday.Enabled = chkEventRecurs.Checked;
					if(chkEventRecurs.Checked == true)
					{
						chkSaturday.Enabled = chkSunday.Enabled = chkMonday.Enabled = chkTuesday.Enabled = chkWednesday.Enabled = chkThursday.Enabled = chkFriday.Enabled = optWeekly.Checked;
					}

					//Monthly
					CommonMethods.LockControls(fraMonthly,!(chkEventRecurs.Checked));
					txtMonthlyDay.Enabled = cboMonthlySpecificDayOfTheWeek.Enabled = cboMonthlyDayOfTheWeek.Enabled = optMonthly1.Enabled = optMonthly2.Enabled = optMonthly.Enabled = chkEventRecurs.Checked;
					if(chkEventRecurs.Checked == true)
					{
						txtMonthlyDay.Enabled = cboMonthlySpecificDayOfTheWeek.Enabled = cboMonthlyDayOfTheWeek.Enabled = optMonthly1.Enabled = optMonthly2.Enabled = optMonthly.Checked;
					}

					//Yearly
					CommonMethods.LockControls(fraYearly,!(chkEventRecurs.Checked));
					// Unlike the other patterns, the yearly inputs follow the two yearly
					// sub-options: month and day text go with optYearly1, and the weekday/month
					// combos go with optYearly2. The sub-options themselves follow optYearly.
					cboYearlyMonth1.Enabled = txtYearly.Enabled = cboYearlySpecificDayOfTheWeek.Enabled = cboYearlyDayOfTheWeek.Enabled = cboYearlyMonth2.Enabled = optYearly1.Enabled = optYearly2.Enabled = optYearly.Enabled = chkEventRecurs.Checked;
					if(chkEventRecurs.Checked == true)
					{
						cboYearlyMonth1.Enabled = txtYearly.Enabled = optYearly1.Checked;
						cboYearlySpecificDayOfTheWeek.Enabled = cboYearlyDayOfTheWeek.Enabled = cboYearlyMonth2.Enabled = optYearly2.Checked;
						optYearly2.Enabled = optYearly.Checked;
						optYearly1.Enabled = optYearly.Checked;
					}

					// The duration frame is unlocked whenever recurrence is on, whatever pattern
					// is selected.
					CommonMethods.LockControls(fraRecurrenceDuration,!(chkEventRecurs.Checked));
				}
			}
			catch(TortaraException err)
			{
				// Records this method on the exception's call stack before rethrowing, so the
				// handler that shows it can report the full path.
				err.CallStack.Push(CLASS_NAME,strMethodName);
				throw err;
			}
			catch (SqlException err)
			{
				// Other exceptions are wrapped with class and method names, so callers only need
				// to catch TortaraException.
				throw(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				throw(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Does nothing while isLoading is true. Checking or unchecking the box while an event is
		/// being loaded into the form therefore neither clears recurrence fields nor changes what
		/// is enabled.
		/// </summary>
		private void chkEventRecurs_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "chkEventRecurs_CheckedChanged";
			try
			{
				if(isLoading==false)
				{
					
					LockUnlockForRecurrance();
				}

			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Runs both when optDaily becomes checked and when it becomes unchecked; the unchecked
		/// case only locks the daily frame. Selecting it locks and clears the weekly, monthly and
		/// yearly frames. It also empties the recurrence duration and end date, so any value
		/// entered under another pattern is lost on switching.
		/// </summary>
		private void optDaily_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "optDaily_CheckedChanged"; 
			try
			{
				CommonMethods.LockControls(fraDaily,!(optDaily.Checked));
				if(optDaily.Checked==true)
				{
                    
					CommonMethods.LockControls(fraWeekly,optDaily.Checked);
					ClearWeeklyRecurrenceInfo();
					CommonMethods.LockControls(fraMonthly,optDaily.Checked);
					ClearMonthlyRecurrenceInfo();
					CommonMethods.LockControls(fraYearly,optDaily.Checked);
					ClearYearlyRecurrenceInfo();
                    CommonMethods.LockControls(fraRecurrenceDuration, !(optDaily.Checked));
					txtRecurrenceDuration.Text="";
					dteEndOfRecurrence.Text="";
                    // Setting Text to empty and then calling ResetText clears the date control
                    // through both paths it exposes.
                    dteEndOfRecurrence.ResetText();
					lblRecurrence.Text= "Day(s)";
					// Only the first daily sub-option uses the day-count text box.
					txtDailyDay.Enabled = optDaily1.Checked;
                   
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Mirrors optDaily_CheckedChanged for the monthly pattern. The label becomes "Month(s)"
		/// and the daily, weekly and yearly frames are locked and cleared.
		/// </summary>
		private void optMonthly_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "optMonthly_CheckedChanged()";	
			try
			{
				CommonMethods.LockControls(fraMonthly,!(optMonthly.Checked));
				if(optMonthly.Checked==true)
				{
					CommonMethods.LockControls(fraDaily,optMonthly.Checked);
					ClearDailyRecurrenceInfo();
					CommonMethods.LockControls(fraWeekly,optMonthly.Checked);
					ClearWeeklyRecurrenceInfo();
					CommonMethods.LockControls(fraYearly,optMonthly.Checked);
					ClearYearlyRecurrenceInfo();
					CommonMethods.LockControls(fraRecurrenceDuration,!(optMonthly.Checked));
					txtRecurrenceDuration.Text="";
					dteEndOfRecurrence.Text="";
                    dteEndOfRecurrence.ResetText();
					lblRecurrence.Text= "Month(s)";
					txtMonthlyDay.Enabled = optMonthly1.Enabled;
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// The weekly pattern has no paired sub-options, so after locking and clearing the other
		/// frames the only extra step is the "Week(s)" label.
		/// </summary>
		private void optWeekly_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "optWeekly_CheckedChanged()";
			try
			{
				CommonMethods.LockControls(fraWeekly,!(optWeekly.Checked));
				if(optWeekly.Checked==true)
				{
					CommonMethods.LockControls(fraDaily,optWeekly.Checked);
					ClearDailyRecurrenceInfo();
					CommonMethods.LockControls(fraMonthly,optWeekly.Checked);
					ClearMonthlyRecurrenceInfo();
					CommonMethods.LockControls(fraYearly,optWeekly.Checked);
					ClearYearlyRecurrenceInfo();
					CommonMethods.LockControls(fraRecurrenceDuration,!(optWeekly.Checked));
					txtRecurrenceDuration.Text="";
					dteEndOfRecurrence.Text="";
                    dteEndOfRecurrence.ResetText();
					lblRecurrence.Text= "Week(s)";
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Besides locking and clearing the other patterns, re-applies the same yearly enablement
		/// rule that LockUnlockForRecurrance uses. Which yearly inputs are usable then depends on
		/// whether optYearly1 or optYearly2 is selected.
		/// </summary>
		private void optYearly_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName ="optYearly_CheckedChanged";
			try
			{
				CommonMethods.LockControls(fraYearly,!(optYearly.Checked));
				if(optYearly.Checked==true)
				{
					CommonMethods.LockControls(fraDaily,optYearly.Checked);
					ClearDailyRecurrenceInfo();
					CommonMethods.LockControls(fraWeekly,optYearly.Checked);
					ClearWeeklyRecurrenceInfo();
					CommonMethods.LockControls(fraMonthly,optYearly.Checked);
					ClearMonthlyRecurrenceInfo();
					CommonMethods.LockControls(fraRecurrenceDuration,!(optYearly.Checked));
					txtRecurrenceDuration.Text="";
					dteEndOfRecurrence.Text="";
                    dteEndOfRecurrence.ResetText();
					lblRecurrence.Text= "Year(s)";
					txtYearly.Enabled = optYearly1.Checked;
                    cboYearlyMonth1.Enabled = txtYearly.Enabled = optYearly1.Checked;
                    cboYearlySpecificDayOfTheWeek.Enabled = cboYearlyDayOfTheWeek.Enabled = cboYearlyMonth2.Enabled = optYearly2.Checked;
                    optYearly2.Enabled = optYearly.Checked;
                    optYearly1.Enabled = optYearly.Checked;
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Fires both on checking and on unchecking, so the day count is emptied whenever the user
		/// moves between the two daily sub-options. The text box is locked while optDaily2 is
		/// selected.
		/// </summary>
		private void optDaily2_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "optDaily2_CheckedChanged()";
			try
			{
				txtDailyDay.Text			="";
				CommonMethods.LockControls(txtDailyDay, optDaily2.Checked);
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Setting SelectedIndex to -1 leaves both weekday combos with no selection on every change
		/// of this option. The combos are then locked while optMonthly1 is selected.
		/// </summary>
		private void optMonthly1_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "optMonthly1_CheckedChanged";
			try
			{
				
				cboMonthlyDayOfTheWeek.SelectedIndex = -1;
				cboMonthlySpecificDayOfTheWeek.SelectedIndex = -1;
				CommonMethods.LockControls(cboMonthlyDayOfTheWeek, optMonthly1.Checked);
				CommonMethods.LockControls(cboMonthlySpecificDayOfTheWeek, optMonthly1.Checked);
				if(optMonthly1.Checked==false)
				{
					// Leaving the first monthly option also disables the day-of-month box;
					// optMonthly2_CheckedChanged locks it as well.
					txtMonthlyDay.Enabled = false;
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Empties the day-of-month text on every change of optMonthly2 and locks it while that
		/// option is selected.
		/// </summary>
		private void optMonthly2_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "optMonthly2_CheckedChanged()";
			try
			{
				txtMonthlyDay.Text		="";
				CommonMethods.LockControls(txtMonthlyDay, optMonthly2.Checked);
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Clears the three combos used by the second yearly option, locks them while optYearly1 is
		/// checked, and unlocks txtYearly.
		/// </summary>
		private void optYearly1_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName ="optYearly1_CheckedChanged()";
			try
			{
				cboYearlyDayOfTheWeek.SelectedIndex=-1;
				cboYearlySpecificDayOfTheWeek.SelectedIndex=-1;
				cboYearlyMonth2.SelectedIndex=-1;
				CommonMethods.LockControls(cboYearlyDayOfTheWeek, optYearly1.Checked);
				CommonMethods.LockControls(cboYearlySpecificDayOfTheWeek, optYearly1.Checked);
				CommonMethods.LockControls(cboYearlyMonth2, optYearly1.Checked);
				CommonMethods.LockControls(txtYearly, !(optYearly1.Checked));
                // These two assignments end both yearly sub-option handlers. The final enabled
                // state therefore depends only on which option is checked, not on which handler
                // ran last.
                cboYearlyMonth1.Enabled = txtYearly.Enabled = optYearly1.Checked;
                cboYearlySpecificDayOfTheWeek.Enabled = cboYearlyDayOfTheWeek.Enabled = cboYearlyMonth2.Enabled = optYearly2.Checked;
            }
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Clears the month combo and day text of the first yearly option and locks them while
		/// optYearly2 is checked. The last two lines then set Enabled from the checked options.
		/// </summary>
		private void optYearly2_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "optYearly2_CheckedChanged()"; 
			try
			{
				cboYearlyMonth1.SelectedIndex=-1;
				txtYearly.Text			="";
				CommonMethods.LockControls(cboYearlyMonth1, optYearly2.Checked);
				CommonMethods.LockControls(txtYearly, optYearly2.Checked);
                cboYearlyMonth1.Enabled = txtYearly.Enabled = optYearly1.Checked;
                cboYearlySpecificDayOfTheWeek.Enabled = cboYearlyDayOfTheWeek.Enabled = cboYearlyMonth2.Enabled = optYearly2.Checked;
            }
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// The reminder frame is locked or unlocked with the checkbox, and its fields are cleared
		/// when the checkbox is turned off.
		/// </summary>
		private void chkPatientReminder_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName = "chkPatientReminder_CheckedChanged()";
			try
			{
				CommonMethods.LockControls(fraPatientReminder,!(chkPatientReminder.Checked));
				// Frame Enabled follows whether the checkbox itself is enabled, not whether it is
				// checked; locking handles the checked state.
				fraPatientReminder.Enabled=chkPatientReminder.Enabled;
				if(chkPatientReminder.Checked==false)
				{
					ClearPatientReminderInfo();
				}	
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}

		/// <summary>
		/// Same pattern as the reminder handler: the e-mail frame follows the checkbox, and
		/// ClearEmailInfo empties it when e-mail sending is turned off.
		/// </summary>
		private void chkSendEmail_CheckedChanged(object sender, EventArgs e)
		{
			string strMethodName ="chkSendEmail_CheckedChanged()"; 
			try
			{
				CommonMethods.LockControls(fraSendEmail,!(chkSendEmail.Checked));
				if(chkSendEmail.Checked==false)
				{
					ClearEmailInfo();
				}
			}
			catch(TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME,strMethodName);
				Error.Show(err);
			}
			catch (SqlException err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
			catch (Exception err)
			{
				Error.Show(new TortaraException("", CLASS_NAME, strMethodName, err));
			}
		}
	}
}

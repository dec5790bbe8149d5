/*
 * Handles the button clicks and recurrence option changes of a Windows Forms edit form by passing
 * a flag for each input control to CommonMethods.LockControls, with the flag taken from
 * radio-button state. The Edit handler runs the base handler and then LockUnlockForRecurrance, and
 * passes true for the charge-patient controls only when the "AuthorizedToEdit" preference is true.
 * The New handler passes true for those controls without checking the preference. Click and change
 * handlers catch errors and show them through Common.Error.Show, while the private helper rethrows
 * so that its caller reports the error. The gridColumns enum lists 62 column positions, numbered 0
 * through 61.
 */
using System;
using System.Windows;
using Solsalio.Common;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using System.Runtime.CompilerServices;
namespace Solsalio.Client
{
	using Common = Tortara.Framework.Common;
	using App = Tortara.Framework.Common.Forms.App;

	public partial class SchedulerPreference : BaseNewEditForm, ISolsalioForm
	{
		/// <summary>
		/// The recurrence flags are set after the base edit handler returns, so they reflect the
		/// radio buttons' state at that moment.
		/// </summary>
		protected override void btnEdit_Click(System.Object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnEdit_Click";
			try
			{
				base.btnEdit_Click(sender, e);
				this.LockUnlockForRecurrance();
				// The preference is read by the string key "AuthorizedToEdit"; when it returns
				// false, this method does not touch the charge-patient controls.
				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("AuthorizedToEdit") == true)
				{
					CommonMethods.LockControls(this.fraChargePatient, true);
					CommonMethods.LockControls(this.chkChargePatient, true);
				}
			}
			catch (TortaraException ex)
			{
				// A TortaraException already carries its context, so this method's name is pushed
				// onto its call stack instead of wrapping the exception a second time.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Common.Error.Show(ex);
			}
			catch (SqlException sqlex)
			{
				// SQL errors have their own catch but are wrapped the same way as the general case
				// below, with an empty message plus this class and method name.
				Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		/// <summary>
		/// Unlike the Edit handler, this passes true for the charge-patient controls without any
		/// preference check, and it does not call LockUnlockForRecurrance.
		/// </summary>
		protected override void btnNew_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnNew_Click";
			try
			{
				base.btnNew_Click(sender, e);
				CommonMethods.LockControls(this.fraChargePatient, true);
				CommonMethods.LockControls(this.chkChargePatient, true);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Common.Error.Show(ex);
			}
			catch (SqlException sqlex)
			{
				Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		/// <summary>
		/// This only delegates to the base handler; the catch blocks turn any failure into a
		/// displayed error, so no exception leaves the click handler.
		/// </summary>
		protected override void btnDelete_Click(System.Object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnDelete_Click";
			try
			{
				base.btnDelete_Click(sender, e);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Common.Error.Show(ex);
			}
			catch (SqlException sqlex)
			{
				Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		/// <summary>
		/// The flag is true whenever optDaily1 is unchecked; for example, checking optDaily1 passes
		/// false for txtDailyDay. Unlike the other methods, this one calls LockControl rather than
		/// LockControls.
		/// </summary>
		private void optDaily1_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "optDaily1_CheckedChanged";
			try
			{
				CommonMethods.LockControl(this.txtDailyDay, this.optDaily1.Checked == false);
			}
			catch (TortaraException ex)
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Common.Error.Show(ex);
			}
			catch (SqlException sqlex)
			{
				Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex));
			}
			catch (Exception ex)
			{
				Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		/// <summary>
		/// For each recurrence kind (daily, monthly, weekly, yearly), the detail controls get true
		/// when that kind's option is unchecked; when it is checked, the flags come from its
		/// sub-options. Errors are rethrown rather than shown, so btnEdit_Click's handlers report
		/// them.
		/// </summary>
		private void LockUnlockForRecurrance()
		{
			string METHOD_NAME = "LockUnlockForRecurrance";
			try
			{
				if (this.optDaily.Checked)
				{
					CommonMethods.LockControls(this.txtDailyDay, this.optDaily1.Checked == false);
					CommonMethods.LockControls(this.txtDailyDay, this.optDaily2.Checked);
				}
				else
				{
					CommonMethods.LockControls(this.txtDailyDay, true);
					CommonMethods.LockControls(this.txtDailyDay, true);
				}
				if (this.optMonthly.Checked)
				{
					// When optMonthly1 is checked, both day-of-week combos get true, and
					// txtMonthlyDay gets whatever optMonthly2.Checked holds.
					CommonMethods.LockControls(this.cboMonthlyDayOfTheWeek, this.optMonthly1.Checked);
					CommonMethods.LockControls(this.cboMonthlySpecificDayOfTheWeek, this.optMonthly1.Checked);
					CommonMethods.LockControls(this.txtMonthlyDay, this.optMonthly2.Checked);
				}
				else
				{
					CommonMethods.LockControls(this.cboMonthlyDayOfTheWeek, true);
					CommonMethods.LockControls(this.cboMonthlySpecificDayOfTheWeek, true);
					CommonMethods.LockControls(this.txtMonthlyDay, true);
				}
				if (this.optWeekly.Checked)
				{
					CommonMethods.LockControls(this.fraWeekly, !this.optWeekly.Checked);
				}
				else
				{
					CommonMethods.LockControls(this.fraWeekly, true);
				}
				if (this.optYearly.Checked)
				{
					// The first three yearly controls get optYearly1.Checked and the last two get
					// its negation, so the two groups always receive opposite flags. For example,
					// with optYearly1 checked, the day-of-week combos and cboYearlyMonth2 get
					// true, while txtYearly and cboYearlyMonth1 get false.
					CommonMethods.LockControls(this.cboYearlyDayOfTheWeek, this.optYearly1.Checked);
					CommonMethods.LockControls(this.cboYearlySpecificDayOfTheWeek, this.optYearly1.Checked);
					CommonMethods.LockControls(this.cboYearlyMonth2, this.optYearly1.Checked);
					CommonMethods.LockControls(this.txtYearly, this.optYearly1.Checked == false);
					CommonMethods.LockControls(this.cboYearlyMonth1, this.optYearly1.Checked == false);
				}
				else
				{
					CommonMethods.LockControls(this.cboYearlyDayOfTheWeek, true);
					CommonMethods.LockControls(this.cboYearlySpecificDayOfTheWeek, true);
					CommonMethods.LockControls(this.cboYearlyMonth2, true);
					CommonMethods.LockControls(this.txtYearly, true);
					CommonMethods.LockControls(this.cboYearlyMonth1, true);
				}
			}
			catch (TortaraException ex)
			{
				// The same exception is rethrown after the push, so btnEdit_Click's
				// TortaraException catch adds its own entry before showing it.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException sqlex)
			{
				// SQL and other exceptions are wrapped in a TortaraException that records this
				// class and method.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		private void cboEventScope_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
		}
		private void txtDailyDay_TextChanged(System.Object sender, System.EventArgs e)
		{
		}
		private void btnPrint_Click_1(System.Object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// The values run consecutively from 0 to 61, so each name's value equals its column
		/// position. For example, colSunday through colSaturday take 22 to 28, which keeps the
		/// seven weekday columns together.
		/// </summary>
		enum gridColumns
		{
			colSchedEventObjectId = 0,
			colName = 1,
			colEventCategoryId = 2,
			colEventCategoryDescription = 3,
			colEventScopeId = 4,
			colScopeDescription = 5,
			colRecurrenceTypeId = 6,
			colEventRecurs = 7,
			colEventRecursDaily = 8,
			colDailyCategory1 = 9,
			colDailyCategory2 = 10,
			colEventRecursWeekly = 11,
			colEventRecursMonthly = 12,
			colMonthlyCategory1 = 13,
			colMonthlyCategory2 = 14,
			colEventRecursYearly = 15,
			colYearlyCategory1 = 16,
			colYearlyCategory2 = 17,
			colRecurrenceCategoryId = 18,
			colEndOfRecurrence = 19,
			colRecursFor = 20,
			colDailyDetailDay = 21,
			colSunday = 22,
			colMonday = 23,
			colTuesday = 24,
			colWednesday = 25,
			colThursday = 26,
			colFriday = 27,
			colSaturday = 28,
			colMonthlyDetailDay = 29,
			colMonthlyDetailSpecificDayOfTheWeek = 30,
			colMonthlyDetailDayOfTheWeek = 31,
			colYearlyDetailDay = 32,
			colYearlyDetailMonth1 = 33,
			colYearlyDetailMonth2 = 34,
			colYearlyDetailSpecificDayOfTheWeek = 35,
			colYearlyDetailDayOfTheWeek = 36,
			colRecurrenceOverrideSetting = 37,
			colTimeOption = 38,
			colMaxAllowed = 39,
			colHasFollowup = 40,
			colFollowupSchedEventObjectId = 41,
			colSendReminder = 42,
			colReminderSeverityId = 43,
			colReminderTypeId = 44,
			colNumberOfDaysForReminderExpiry = 45,
			colNumberOfDaysPriorToEventDisplayReminder = 46,
			colPopupTimeInMinutes = 47,
			colReminderOverrideSetting = 48,
			colSendEmail = 49,
			colNumberOfDaysPriorToEventSendEmail = 50,
			colEmailOverrideSetting = 51,
			colRemindResponsibleStaff = 52,
			colCharge = 53,
			colAmount = 54,
			colChargeTypeId = 55,
			colJournalTypeId = 56,
			colCommentText = 57,
			colCommentOverrideSetting = 58,
			colSystemObject = 59,
			colModifiedBy = 60,
			colBillable = 61
		}
	}
}

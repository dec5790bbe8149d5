/*
 * Keeps the day-of-week checkboxes and the every-XX-days count in step with the chosen schedule
 * type, fills in the return date, and checks the dosing form before saving it. A schedule-type
 * change goes to the selected-index handler. It calls ScheduleTypeChange to set which controls are
 * enabled, then, when the type text is not empty, CalcNewReturnDate to derive the return date from
 * the checked days and the stored dose information. ScheduleTypeChange passes each day box through
 * DaysChange, which unchecks the other days on schedules whose name contains "Every". ValidateData
 * runs the validators in a fixed order, stops at the first that returns false, and saves only when
 * all of them pass. Every method pushes its class and method name onto a caught TortaraException's
 * call stack before rethrowing it, and wraps any other exception, SQL errors included, in a new
 * TortaraException.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Solsalio.Client;
using Solsalio.Client.Pump;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using DoseInformation = Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using SC = Tortara.Framework.Controls;
using App = Tortara.Framework.Common.Forms.App;

#endregion

namespace Solsalio.Client
{
	public partial class DosingInformation : MethCenteredSDIChildDoc, ISolsalioForm
	{
        #region Methods (including Constructors & Destructors)

        /// <summary>
        /// Sets which day boxes and the day-count box are enabled for the schedule type now
        /// showing, using the number in the type name. "Every 14 Days" parses to 14, and since 14 %
        /// 7 is 0 the weekday boxes are enabled; "Every 3 Days" parses to 3, so they are cleared
        /// and disabled. The first matching branch wins, so a null selected value disables
        /// everything whatever the text says.
        /// </summary>
        private void ScheduleTypeChange()
		{
			string SUB_NAME = "ScheduleTypeChange()";

			try
			{
				string oldScheduleText = cboScheduleType.Text;
				Int16 iNumber;

				// Text containing "Every" but not "XX" carries its interval as the second
				// space-separated word. All other text, "Every XX Days" included, takes the else
				// branch, which also empties the day-count box before the XX branch below
				// re-enables it.
				if ((oldScheduleText.IndexOf("Every", 0) >= 0) && (oldScheduleText.IndexOf("XX", 0) < 0))
				{
					string[] sSplits;
					sSplits = oldScheduleText.Split(' ');
					// A name that starts with "Every" but has no number as its second word makes
					// Convert.ToInt16 throw, and the catch below wraps it as a TortaraException.
					iNumber = Convert.ToInt16(sSplits[1]);
				}
				else
				{
					iNumber = 0;
					txtXXDays.Enabled = false;
					txtXXDays.Required = false;
					txtXXDays.Text = "";
				}
				
				if (cboScheduleType.SelectedValue == null)
				{
					chkDaysS.Checked = false;
					chkDaysS.Enabled = false;
					chkDaysM.Checked = false;
					chkDaysM.Enabled = false;
					chkDaysT.Checked = false;
					chkDaysT.Enabled = false;
					chkDaysW.Checked = false;
					chkDaysW.Enabled = false;
					chkDaysR.Checked = false;
					chkDaysR.Enabled = false;
					chkDaysF.Checked = false;
					chkDaysF.Enabled = false;
					chkDaysA.Checked = false;
					chkDaysA.Enabled = false;
					txtXXDays.Enabled = false;
					txtXXDays.Required = false;
					txtXXDays.Text = "";
				}
				else if (cboScheduleType.Text == "Every XX Days")
				{
					chkDaysS.Checked = false;
					chkDaysS.Enabled = false;
					chkDaysM.Checked = false;
					chkDaysM.Enabled = false;
					chkDaysT.Checked = false;
					chkDaysT.Enabled = false;
					chkDaysW.Checked = false;
					chkDaysW.Enabled = false;
					chkDaysR.Checked = false;
					chkDaysR.Enabled = false;
					chkDaysF.Checked = false;
					chkDaysF.Enabled = false;
					chkDaysA.Checked = false;
					chkDaysA.Enabled = false;
					txtXXDays.Enabled = true;
					txtXXDays.Required = true;
				}
				else if (iNumber > 0)
				{

					//## If it's one the weeks is should re-enable the checkboxes
					if ((iNumber % 7) == 0)
					{
						chkDaysS.Enabled = true;
						chkDaysM.Enabled = true;
						chkDaysT.Enabled = true;
						chkDaysW.Enabled = true;
						chkDaysR.Enabled = true;
						chkDaysF.Enabled = true;
						chkDaysA.Enabled = true;
						txtXXDays.Enabled = false;
						txtXXDays.Required = false;
						txtXXDays.Text = "";
					}
					else
					{
						chkDaysS.Checked = false;
						chkDaysS.Enabled = false;
						chkDaysM.Checked = false;
						chkDaysM.Enabled = false;
						chkDaysT.Checked = false;
						chkDaysT.Enabled = false;
						chkDaysW.Checked = false;
						chkDaysW.Enabled = false;
						chkDaysR.Checked = false;
						chkDaysR.Enabled = false;
						chkDaysF.Checked = false;
						chkDaysF.Enabled = false;
						chkDaysA.Checked = false;
						chkDaysA.Enabled = false;
						txtXXDays.Enabled = false;
						txtXXDays.Required = false;
						txtXXDays.Text = "";
					}
				}
				else if (Convert.ToInt16(cboScheduleType.SelectedValue) > 0)
				{
					// Reached when the type text yields no interval and the selected value is
					// above 0. A value of 0 or below matches no branch, so the day boxes keep
					// their current state.
					chkDaysS.Enabled = true;
					chkDaysM.Enabled = true;
					chkDaysT.Enabled = true;
					chkDaysW.Enabled = true;
					chkDaysR.Enabled = true;
					chkDaysF.Enabled = true;
					chkDaysA.Enabled = true;
					txtXXDays.Enabled = false;
					txtXXDays.Required = false;
					txtXXDays.Text = "";
				}
					
				// Runs after enablement is settled. On "Every" schedules each call unchecks the
				// other boxes when its own box is checked, so in S, M, T, W, R, F, A order the
				// earliest checked day survives: with Tuesday and Friday checked, the Tuesday call
				// unchecks Friday.
				DaysChange(chkDaysS);
				DaysChange(chkDaysM);
				DaysChange(chkDaysT);
				DaysChange(chkDaysW);
				DaysChange(chkDaysR);
				DaysChange(chkDaysF);
				DaysChange(chkDaysA);

				PreferenceSetting();
				// Convert.ToInt16 turns a null selected value into 0, so this default never
				// applies when nothing is selected. It runs after the DaysChange pass, so it can
				// leave several days checked, and it fills only the boxes that are enabled.
				if (Convert.ToInt16(cboScheduleType.SelectedValue) == 1 && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DefaultScheduleIsDaily"))
				{
					if (chkDaysS.Enabled)
					{
						chkDaysS.Checked = true;
					}
					if (chkDaysM.Enabled)
					{
						chkDaysM.Checked = true;
					}
					if (chkDaysT.Enabled)
					{
						chkDaysT.Checked = true;
					}
					if (chkDaysW.Enabled)
					{
						chkDaysW.Checked = true;
					}
					if (chkDaysR.Enabled)
					{
						chkDaysR.Checked = true;
					}
					if (chkDaysF.Enabled)
					{
						chkDaysF.Checked = true;
					}
					if (chkDaysA.Enabled)
					{
						chkDaysA.Checked = true;
					}
				}
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}


		/// <summary>
		/// The enable-all step runs only when SelectedText is non-empty, and ScheduleTypeChange
		/// then resets enablement for the new type, so the final state comes from
		/// ScheduleTypeChange. The return date is recomputed last, from the days that call left
		/// checked.
		/// </summary>
		private void cboScheduleType_SelectedIndexChanged(object sender, EventArgs e)
		{
			string SUB_NAME = "cboScheduleType_SelectedIndexChanged()";

			try
			{
				if (cboScheduleType.SelectedText.Length > 0)
				{
					chkDaysS.Enabled = true;
					chkDaysM.Enabled = true;
					chkDaysT.Enabled = true;
					chkDaysW.Enabled = true;
					chkDaysR.Enabled = true;
					chkDaysF.Enabled = true;
					chkDaysA.Enabled = true;

					setIsDirty();
				}

				ScheduleTypeChange();
				// The holiday takeout flag is copied from the stored dose information only when a
				// return date is stored.
				if (doseInfo.sReturnDate != null)
				{
					chkHolidayTakeoutEligible.Checked = doseInfo.bHolidayTakeoutEligible;
				}

				if (cboScheduleType.Text.Length > 0)
				{
					CalcNewReturnDate();
				}
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}

		/// <summary>
		/// Applies the returning-patient change first, then marks the form as changed.
		/// </summary>
		private void chkReturningPatient_CheckedChanged(object sender, EventArgs e)
		{
			string SUB_NAME = "chkReturningPatient_CheckedChanged()";

			try
			{
				ReturningPatientChange();
				setIsDirty();
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}

		/// <summary>
		/// On schedules whose type text contains "Every", a checked box unchecks every other
		/// checked box and is then checked again. An unchecked box changes nothing, and other
		/// schedule types keep any number of days checked.
		/// </summary>
		private void DaysChange(NCheckBox passedcheckbox)
		{

			string SUB_NAME = "DaysChange()";

			try
			{
				if (cboScheduleType.Text.IndexOf("Every", 0) >= 0)
				{
					if (passedcheckbox.Checked == true)
					{
						// Boxes are told apart by their Text, not by reference, so the passed box
						// is recognised by its caption.
						foreach (NCheckBox checkBox in new NCheckBox[] { chkDaysS, chkDaysM, chkDaysT, chkDaysW, chkDaysR, chkDaysF, chkDaysA })
						{
							// If the box is checked and the box is not the one just clicked, uncheck it.
							if (checkBox.Checked == true && checkBox.Text != passedcheckbox.Text)
							{
								checkBox.Checked = false;
							}
						}

						passedcheckbox.Checked = true;
					}
				}
				else
				{
					//## This is just placed here to update if the toggle changes.
					if (passedcheckbox.Checked == true)
					{
						passedcheckbox.Checked = true;
					}
				}
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		
		}

		/// <summary>
		/// Each validator runs only after every earlier one has returned true, so at most one of
		/// them shows a message per attempt, and SaveData runs only when all six pass. The result
		/// is whatever SaveData returns.
		/// </summary>
		private bool ValidateData()
		{
			string SUB_NAME = "ValidateData()";

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this, Color.Empty);

				if (ValidateDetails())
				{
					if (ValidateMaxDosage())
					{
						if (ValidateDoseAmounts())
						{
							if (ValidateScheduleType())
							{
								if (ValidateRx())
								{
									if (ValidateScheduleTimes())
									{
										return SaveData();
									}
									else
									{
										return false;
									}
								}
								else
								{
									return false;
								}
							}
							else
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}

		/// <summary>
		/// Both times must be given, or neither. With both present, an end earlier than the start
		/// fails, so 09:00 to 08:30 is rejected while equal times pass. With neither time set, it
		/// returns true.
		/// </summary>
		private bool ValidateScheduleTimes()
		{
			string SUB_NAME = "ValidateScheduleTimes";

			try
			{
				if (((nTimeEnd.BindableValue != System.DBNull.Value) && (nTimeStart.BindableValue == System.DBNull.Value))
					|| ((nTimeStart.BindableValue != System.DBNull.Value) && (nTimeEnd.BindableValue == System.DBNull.Value)))
				{
					MessageBox.Show("You must provide both a Dosing Start and Dosing End time.");
					return false;
				}
				else if ((nTimeEnd.BindableValue != System.DBNull.Value) && (nTimeStart.BindableValue != System.DBNull.Value))
				{
					DateTime dteStart = Convert.ToDateTime(nTimeStart.BindableValue);
					if (Convert.ToDateTime(nTimeEnd.BindableValue) < dteStart)
					{
						MessageBox.Show("Dosing Start must come before Dosing End ");
						return false;
					}
				}

				return true;
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}

		/// <summary>
		/// Builds a DoseSchedule from the form, with -1 as the type when none is selected. It uses
		/// that schedule, the stored return date and the last dose date to fill the return date box
		/// and to lock or unlock it.
		/// </summary>
		private void CalcNewReturnDate()
		{
			string SUB_NAME = "CalcNewReturnDate()";

			try
			{
				string sReturnDate = "";
				string sLastDose = "";
				DoseInformation.DoseSchedule scheduleSettings = new DoseInformation.DoseSchedule();

				if (cboScheduleType.SelectedValue == null)
				{
					scheduleSettings.iScheduleType = -1;
				}
				else
				{
					scheduleSettings.iScheduleType = Convert.ToInt16(cboScheduleType.SelectedValue);
				}
				
				scheduleSettings.bSunday = chkDaysS.Checked;
				scheduleSettings.bMonday = chkDaysM.Checked;
				scheduleSettings.bTuesday = chkDaysT.Checked;
				scheduleSettings.bWednesday = chkDaysW.Checked;
				scheduleSettings.bThursday = chkDaysR.Checked;
				scheduleSettings.bFriday = chkDaysF.Checked;
				scheduleSettings.bSaturday = chkDaysA.Checked;

				// An empty day count is treated as 0. Non-numeric text makes Convert.ToInt16
				// throw, and the exception is wrapped as a TortaraException.
				if (txtXXDays.Text.Length > 0)
				{
					scheduleSettings.iXXDays = Convert.ToInt16(txtXXDays.Text);
				}
				else
				{
					scheduleSettings.iXXDays = 0;
				}

				// A null stored value leaves its string empty, and a last dose with no take-on
				// date also counts as no last dose.
				if (doseInfo.sReturnDate != null)
				{
					sReturnDate = doseInfo.sReturnDate;
				}

				if (doseInfo.oLastDose != null)
				{
					if (doseInfo.oLastDose.dteTakeOnDate != null)
					{
						sLastDose = doseInfo.oLastDose.dteTakeOnDate;
					}
				}

				// A last dose dated in the future locks the box to the stored return date. A last
				// dose not in the future only unlocks the box and leaves its value as it is.
				if (sLastDose != "")
				{
					if (Tortara.Framework.Common.CommonMethods.IsDateInFuture(sLastDose, "", true, MainSDIForm.Server))
					{
						// If the last dose is in the future but sReturnDate is still empty,
						// Convert.ToDateTime throws here and the catch below wraps it as a
						// TortaraException.
						dteSetReturnDate.BindableValue = Convert.ToDateTime(sReturnDate);
						dteSetReturnDate.Enabled = false;
					}
					else
					{
						dteSetReturnDate.Enabled = true;
					}
				}
				else if (sLastDose.Length == 0
					|| !Tortara.Framework.Common.CommonMethods.IsDateInFuture(sLastDose, "", true, MainSDIForm.Server))
				{
					// Reached only when there is no last dose date. A stored return date still in
					// the future, measured against the form's current date, is shown as a short
					// date. Otherwise, once a schedule type is chosen, the next clinic day is
					// computed from the current date, the schedule, the schedule types, the
					// holidays and the preferences. If no type is chosen, the box's value is left
					// unchanged.
					dteSetReturnDate.Enabled = true;
					if (Tortara.Framework.Common.CommonMethods.IsDateInFuture(sReturnDate, MainSDIForm.CurrentDate.ToString(), true, MainSDIForm.Server))
					{
						dteSetReturnDate.BindableValue = Convert.ToDateTime(sReturnDate).ToShortDateString();
					}
					else if (scheduleSettings.iScheduleType != -1)
					{
						dteSetReturnDate.BindableValue = DoseInformation.DoseInfoHelper.GetNextDayInClinic(MainSDIForm.CurrentDate,
							scheduleSettings, MainSDIForm.scheduleTypeCollection, MainSDIForm.holidayCollection,
							((App)MainSDIForm.appObject).Preferences);

						//just making sure it gets set
						if (dteSetReturnDate.BindableValue.ToString().Length <= 0)
						{
							dteSetReturnDate.BindableValue = DoseInformation.DoseInfoHelper.GetNextDayInClinic(MainSDIForm.CurrentDate,
								scheduleSettings, MainSDIForm.scheduleTypeCollection, MainSDIForm.holidayCollection,
								((App)MainSDIForm.appObject).Preferences);
						}
					}
				}
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}

		/// <summary>
		/// Checks only when a max dose is entered. The total daily dosage may equal the max but not
		/// exceed it, so 120 against a max of 100 fails. Text that isn't a number, an empty total
		/// included, throws and is wrapped as a TortaraException.
		/// </summary>
		private bool ValidateMaxDosage()
		{
			string SUB_NAME = "ValidateMaxDosage()";

			try
			{
				if (txtMaxDose.Text.Length > 0)
				{
					if (Convert.ToDouble(txtCurrentDosage.Text) > Convert.ToDouble(txtMaxDose.Text))
					{
						MessageBox.Show("Total Daily Dosage is greater than Max Dosage. Please adjust the Dose amounts or the Max Dose", "Dose Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					else
					{
						return true;
					}
				}
				else
				{
					return true;
				}

			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}

		/// <summary>
		/// Checks each entered dose amount against the current dose type, drug type and site
		/// location through CalculateSplitInventory. Each check overwrites the splitInventory
		/// field, so on a true return it holds the result for the last amount checked.
		/// </summary>
		private bool ValidateDoseAmounts()
		{
			string SUB_NAME = "ValidateDoseAmounts()";

			try
			{
				// The primary amount is checked only when entered; an empty one does not fail
				// here.
				if (txtDose1.Text.Length > 0)
				{
					splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDose1.Text),
						Convert.ToInt16(cboDosageType.SelectedValue), Convert.ToInt16(cboDrugType.SelectedValue),
						((App) MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

					if (!splitInventory.isValid)
					{
						MessageBox.Show("The dose amount you have entered for the Primary Dose Amount (" + txtDose1.Text +
							") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.",
							"Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}

				// With split dosing on, the second amount is required and must be above 0 before
				// its validity is checked, so 0 or -5 fails with its own message. The third and
				// fourth amounts are optional and are checked only when entered. With split dosing
				// off, none of these three amounts is checked.
				if (chkSplitDose.Checked)
				{
					if (txtDose2.Text.Length > 0)
					{
						if (Convert.ToDouble(txtDose2.Text) > 0)
						{
							splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDose2.Text),
								Convert.ToInt16(cboDosageType.SelectedValue), Convert.ToInt16(cboDrugType.SelectedValue), 
								((App) MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID );

							if (!splitInventory.isValid)
							{
								MessageBox.Show("The dose amount you have entered for the Secondary Dose Amount (" + txtDose2.Text +
									") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.",
									"Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
								return false;
							}
						}
						else
						{
							MessageBox.Show("The split dose amount must be greater than 0. Please enter a new Dose Amount and try to save again.",
								"Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
					else
					{
						MessageBox.Show("A secondary dose amount must be entered if you are split dosing. Please enter a new Dose Amount and try to save again.",
							"Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}

					if (txtDose3.Text.Length > 0)
					{
						splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDose3.Text),
							Convert.ToInt16(cboDosageType.SelectedValue), Convert.ToInt16(cboDrugType.SelectedValue),
							((App) MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

						if (!splitInventory.isValid)
						{
							MessageBox.Show("The dose amount you have entered for the Third Dose Amount (" + txtDose3.Text +
								") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.",
								"Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}

					if (txtDose4.Text.Length > 0)
					{
						splitInventory = MainSDIForm.doseTypeCollection.CalculateSplitInventory(Convert.ToDouble(txtDose4.Text),
							Convert.ToInt16(cboDosageType.SelectedValue), Convert.ToInt16(cboDrugType.SelectedValue),
							((App) MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);

						if (!splitInventory.isValid)
						{
							MessageBox.Show("The dose amount you have entered for the Fourth Dose Amount (" + txtDose4.Text +
								") is not valid for the current Dose Type/Drug Type combination. Please enter a new Dose Amount and try to save again.",
								"Invalid Dose Amount", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
				}

				return true;
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}

		/// <summary>
		/// Types whose text has "XX" after its first character return early without counting days.
		/// An entered count must be above 0, so "0" fails, while an empty count passes this check.
		/// Any other type needs at least one day checked.
		/// </summary>
		private bool ValidateScheduleType()
		{
			string SUB_NAME = "ValidateScheduleType()";

			try
			{
				int iDayCounter = 0;

				//## I am doing this so when go through the checkbox it won't error
				if (cboScheduleType.Text.IndexOf("XX", 0) > 0)
				{
					if (txtXXDays.Text.Length > 0)
					{
						if(Convert.ToInt32(txtXXDays.Text) <= 0)
						{
							MessageBox.Show("Every XX Days requires a number greater than 0", "Invalid Number of Days", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return false;
						}
					}
					return true;
				}

				if (chkDaysS.Checked)
				{
					iDayCounter++;
				}
				if (chkDaysM.Checked)
				{
					iDayCounter++;
				}
				if (chkDaysT.Checked)
				{
					iDayCounter++;
				}
				if (chkDaysW.Checked)
				{
					iDayCounter++;
				}
				if (chkDaysR.Checked)
				{
					iDayCounter++;
				}
				if (chkDaysF.Checked)
				{
					iDayCounter++;
				}
				if (chkDaysA.Checked)
				{
					iDayCounter++;
				}

				if (iDayCounter == 0)
				{
					MessageBox.Show("You must choose a day for the patient to return on and a valid dose type for that day", "Dose Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				return true;
			}
			catch (TortaraException err)
			{
				err.CallStack.Push(CLASS_NAME, SUB_NAME);
				throw err;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlErr)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, sqlErr);
			}
			catch (Exception err)
			{
				throw new TortaraException("", CLASS_NAME, SUB_NAME, err);
			}
		}
		
		#endregion Methods (including Constructors & Destructors)
				
	}
}

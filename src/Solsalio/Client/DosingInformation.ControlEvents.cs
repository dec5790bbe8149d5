using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Solsalio.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Telerik.WinControls.UI;

namespace Solsalio.Client
{
	/// <summary>
	/// Dosing Information
	/// </summary>
	public partial class DosingInformation : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region Methods

		/// <summary>
		/// Clear all of the controls to their default values.
		/// </summary>
		private void ClearControls()
		{
			// Everything here runs with bIsLoading set to true, so the change handlers that fire
			// while values are reset do not mark the form dirty or recalculate the return date.
			// Any exception is wrapped with this method's name and rethrown to the caller.
			string cMethodName = "ClearControls()";

			try
			{
				// Default as loading so change events don't fire
				bIsLoading = true;

				// Enable all controls
				this.dteIntakeDate.Enabled = true;
				this.txtIntakeDosage.Enabled = true;
                this.dteTimeInTreatmentDate.Enabled = true;
				this.cboPhaseType.Enabled = true;
				this.cboDrugType.Enabled = true;
				this.cboDosageType.Enabled = true;
				this.dteSetReturnDate.Enabled = true;
				this.txtCurrentDosage.Enabled = true;
				this.chkMultiDoseBottle.Enabled = true;
				// chkBlindDose is not enabled in the list below. Whether it can be used is left to
				// the blind-dosing preference checked here.
				CheckPreferenceForBlindDosing();
				this.txtDosingMessage1.Enabled = true;
				this.txtDosingMessage2.Enabled = true;
				this.chkReturningPatient.Enabled = true;
				this.txtDose1.Enabled = true;
				this.chkSplitDose.Enabled = true;
				this.txtMaxDose.Enabled = true;
				this.cboScheduleType.Enabled = true;
				// The seven day check boxes start disabled and unchecked. Nothing in this method
				// turns them back on.
				this.chkDaysS.Enabled = false;
				this.chkDaysM.Enabled = false;
				this.chkDaysT.Enabled = false;
				this.chkDaysW.Enabled = false;
				this.chkDaysR.Enabled = false;
				this.chkDaysF.Enabled = false;
				this.chkDaysA.Enabled = false;
				this.btnSave.Enabled = true;

				// Clear all of the controls
				this.dteIntakeDate.IsNullDate = true;
				this.txtIntakeDosage.Text = "";
                this.dteTimeInTreatmentDate.IsNullDate = true;
                this.dteTimeInTreatmentDate.BindableValue = null;
				this.dteSetReturnDate.IsNullDate = true;
				// The total shows 0 rather than blank, because the dose text handlers rewrite this
				// box from CurrentDosage().
				this.txtCurrentDosage.Text = "0";
				this.txtCurrentDosage.ForeColor = Color.Blue;
				this.chkMultiDoseBottle.Checked = false;
				this.chkBlindDose.Checked = false;
				this.txtDosingMessage1.Text = "";
				this.txtDosingMessage2.Text = "";
				this.chkReturningPatient.Checked = false;
				this.txtNumberOfReturns.Text = "";
				this.dteLatestReturnDate.IsNullDate = true;
                this.dteLatestReturnDate.BindableValue = null;
				this.txtDose1.Text = "";
				this.chkSplitDose.Checked = false;
				this.txtDose2.Text = "";
				this.txtDose3.Text = "";
				this.txtDose4.Text = "";
				this.chkSplitDose.Checked = false;
				this.txtMaxDose.Text = "";
				this.chkDaysS.Checked = false;
				this.chkDaysM.Checked = false;
				this.chkDaysT.Checked = false;
				this.chkDaysW.Checked = false;
				this.chkDaysR.Checked = false;
				this.chkDaysF.Checked = false;
				this.chkDaysA.Checked = false;
				this.chkTrackOtherMeds.Checked = false;
				this.chkTrackOtherMeds.Enabled = true;
				this.btnAddMeds.Enabled = true;
                this.btnSave.Enabled = true;
                this.chkHolidayTakeoutEligible.Enabled = true;
                // Holiday takeout eligibility defaults to checked on a cleared form, unlike the
                // other check boxes.
                this.chkHolidayTakeoutEligible.Checked = true;

				//clear the data storage variable
				doseInfo = new DoseInfo();

				// Reset rx controls
				this.cboRxDoctor.SelectedIndex = -1;
				this.txtRxDrPIN.Text = "";
				this.txtRxNum.Text = "";
				this.dteRxStartDt.IsNullDate = true;
				this.dteRxEndDt.IsNullDate = true;
				this.txtRxComments.Text = "";

				//if we are dealing with a new patient, we need to load the preference from the database
				PreferenceSetting();

				// This runs before bIsLoading is cleared, so filling the combos cannot set
				// isDirty.
				LoadListsAndCombos();

				// Done loading
				bIsLoading = false;

				// Detach the dates
				nTimeEnd.BindableValue = null;
				// These are cleared after the loading flag is reset.
				nTimeStart.BindableValue = null;

				btnImport.Visible = false;
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				throw nEx;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, ex);
			}
		}

		/// <summary>
		/// This procedure is used to ask the user if he/she wants to save
		/// changes before closing the form.
		/// </summary>
		/// 
		/// <returns>True, if the user cancels, or if the user wants to save
		/// and save fails</returns>
		public override bool CancelClosePrompt()
		{

			string cMethodName = "CancelClosePrompt()";

			try
			{
				// When Save is disabled, the user is never prompted and the form always closes.
				if (this.btnSave.Enabled == true)
				{
					if (isDirty == true && this.btnSave.Enabled == true)
					{
						// Any pending changes

						DialogResult dialogResult =
							MessageBox.Show("Changes have been made. Do you wish to save these changes?", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
						// A true return keeps the form open and a false return lets it close.
						if (dialogResult == DialogResult.Cancel)
						{
							// Cancel close prompt
							return true;
						}
						else if (dialogResult == DialogResult.No)
						{
							// Do not save, close
							return false;
						}
						else if (dialogResult == DialogResult.Yes)
						{
							// Save and if Validate is false display
							return !ValidateData();
						}
						else
						{
							// Any other dialog result lets the form close without saving.
							return false;
						}
					}
					else
					{
						// No pending changes
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				throw nEx;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, ex);
			}
		}

		/// <summary>
		/// The days S in change.
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkDaysS_CheckedChanged(object sender, EventArgs e)
		{
			string cMethodName = "chkDaysS_CheckedChanged()";

			try
			{
				if (bIsLoading == false)
				{
					// DaysChange must run before CalcNewReturnDate, so the new return date is
					// based on the updated day selection. The same order applies in every day
					// handler below.
					DaysChange(chkDaysS);

					//the days are changing which means we have to recalculate the return date...
					CalcNewReturnDate();

					// Errors in day handlers are shown to the user rather than rethrown, because
					// nothing above an event handler would catch them.
					setIsDirty();
				}

			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// The days M in change.
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkDaysM_CheckedChanged(object sender, EventArgs e)
		{
			string cMethodName = "chkDaysM_CheckedChanged()";

			try
			{
				if (bIsLoading == false)
				{
					DaysChange(chkDaysM);

					//the days are changing which means we have to recalculate the return date...
					CalcNewReturnDate();

					setIsDirty();
				}

			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// The days T in change.
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkDaysT_CheckedChanged(object sender, EventArgs e)
		{
			string cMethodName = "chkDaysT_CheckedChanged()";

			try
			{
				if (bIsLoading == false)
				{
					DaysChange(chkDaysT);

					//the days are changing which means we have to recalculate the return date...
					CalcNewReturnDate();

					setIsDirty();
				}

			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// The days W in change.
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkDaysW_CheckedChanged(object sender, EventArgs e)
		{
			string cMethodName = "chkDaysW_CheckedChanged()";

			try
			{
				if (bIsLoading == false)
				{
					DaysChange(chkDaysW);

					//the days are changing which means we have to recalculate the return date...
					CalcNewReturnDate();

					setIsDirty();
				}

			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// The days R in change.
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkDaysR_CheckedChanged(object sender, EventArgs e)
		{
			string cMethodName = "chkDaysR_CheckedChanged()";

			try
			{
				if (bIsLoading == false)
				{
					DaysChange(chkDaysR);

					//the days are changing which means we have to recalculate the return date...
					CalcNewReturnDate();

					setIsDirty();
				}

			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		///  The days F in change.
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkDaysF_CheckedChanged(object sender, EventArgs e)
		{
			string cMethodName = "chkDaysF_CheckedChanged()";

			try
			{
				if (bIsLoading == false)
				{
					DaysChange(chkDaysF);

					//the days are changing which means we have to recalculate the return date...
					CalcNewReturnDate();

					setIsDirty();
				}

			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// The days A in change.
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void chkDaysA_CheckedChanged(object sender, EventArgs e)
		{
			string cMethodName = "chkDaysA_CheckedChanged()";

			try
			{
				if (bIsLoading == false)
				{
					DaysChange(chkDaysA);

					//the days are changing which means we have to recalculate the return date...
					CalcNewReturnDate();

					setIsDirty();
				}

			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// This procedure handles the Save button click event
		/// </summary>
		/// 
		/// <param name="sender">The control that is firing the event</param>
		/// <param name="e">The event args</param>
		private void btnSave_Click(object sender, EventArgs e)
		{
			string cMethodName = "btnSave_Click()";

			try
			{
				// SaveClick does its own error display, so this outer handler only sees exceptions
				// raised outside it.
				SaveClick();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// The save click.
		/// </summary>
		private void SaveClick()
		{
			string cMethodName = "SaveClick()";

			try
			{
				bool bSaved = false;

					//we have to validate before we close the form
					bSaved = ValidateData();


                // The form closes after a save only when Tag is null. When Tag is set, the form
                // stays open after a successful save.
                if (this.Tag == null && bSaved)
				{
					//good data, close it
					CloseForm();
				}

			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// Generate a custom intake order when displayed from the reminders module
		/// </summary>
		private void GenerateCustomIntakeOrder()
		{

			// Any failure, including the service call, is wrapped and rethrown, so the caller
			// decides how to report it.
			string cMethodName = "GenerateCustomIntakeOrder";

			try
			{
				Order oOrder = new Order();

				oOrder.iCreatedBy = MainSDIForm.appObject.UserID;
				oOrder.iPatientID = MainSDIForm.CurrentPatientID;
				// A zero ID and zero change counter mark this as a new order for the service.
				oOrder.lChangeCtr = 0;
				oOrder.lOrderID = 0;
				// ToShortDateString uses the current culture, so these date strings follow the
				// workstation's regional format.
				oOrder.sCreateDate = System.DateTime.Now.ToShortDateString();
				oOrder.sNextProcessingDate = System.DateTime.Now.ToShortDateString();
				// Whether the order is verbal comes from the AutoIntakeOrdersAreVerbal preference,
				// while the status below is always Verbal.
				oOrder.Verbal = MainSDIForm.appObject.Preferences.GetBoolPreference("AutoIntakeOrdersAreVerbal");
				oOrder.sRecommendations = "";
				// The order reason is the readable dose and schedule summary built from the form's
				// current values.
				oOrder.sReason = BuildOrderInfoString();
				oOrder.sMiscInfo = System.DateTime.Now.ToShortDateString();
				oOrder.eOrderTypeID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.Custom;
				oOrder.eOrderStatusID = (int)Tortara.Framework.WebAPI.Pharmacy.Shared.OrderStatuses.Verbal;
				// The call runs on the thread pool and the UI thread blocks on .Result. This keeps
				// the awaited service call from needing the blocked UI context. A failure inside
				// arrives as an AggregateException and is handled by the general catch.
				long returnResult = Task.Run(() => OrderServiceWrapper.SaveCustomOrder(oOrder)).Result;
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				throw nEx;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, ex);
			}
		}

		/// <summary>
		/// Build a string representing this dosing information
		/// </summary>
		/// 
		/// <returns>A string of dose information</returns>
		private string BuildOrderInfoString()
		{
			string cMethodName = "BuildOrderInfoString";

			try
			{
				string retString = "";

				// Example: doses 40 and 20 on a Daily schedule with S and M checked give "Intake
				// Order: Dose(40/20) Schedule: Daily(S,M,)". With only dose 1 filled it reads
				// "Dose(40/)".
				retString = "Intake Order: Dose(" + this.txtDose1.Text + "/";

				// Later doses are appended only in sequence. Dose 3 is used only when dose 2 has
				// text, and dose 4 only when dose 3 has text.
				if (this.txtDose2.Text.Length > 0)
				{
					retString += this.txtDose2.Text;

					if (this.txtDose3.Text.Length > 0)
					{
						retString += "/" + this.txtDose3.Text;

						if (this.txtDose4.Text.Length > 0)
							retString += "/" + this.txtDose4.Text;
					}
				}

				retString += ") Schedule: ";

				retString += this.cboScheduleType.Text;

				//display the item that is selected
				if (System.Convert.ToInt32(this.cboScheduleType.SelectedValue) == (int)ScheduleTypes.Daily)
				{
					retString += "(";

					if (this.chkDaysS.Checked == true)
					{
						retString += "S" + ",";
					}

					if (this.chkDaysM.Checked == true)
					{
						retString += "M" + ",";
					}

					if (this.chkDaysT.Checked == true)
					{
						retString += "T" + ",";
					}

					if (this.chkDaysW.Checked == true)
					{
						retString += "W" + ",";
					}

					if (this.chkDaysR.Checked == true)
					{
						retString += "Th" + ",";
					}

					if (this.chkDaysF.Checked == true)
					{
						retString += "F" + ",";
					}

					if (this.chkDaysA.Checked == true)
					{
						retString += "Sa";
					}
					retString += ")";
				}
				else if (System.Convert.ToInt32(this.cboScheduleType.SelectedValue) == (int)ScheduleTypes.EveryXXDays)
				{
					retString += "(";
					// The raw text of txtXXDays is copied as typed, with no parsing.
					retString += "every " + this.txtXXDays.Text;

					retString += ")";
				}
				else
				{
					// Any other schedule names a single day. Only the first checked box, in
					// Sunday-to-Saturday order, is written. If none is checked, the result is
					// "()".
					retString += "(";

					if (this.chkDaysS.Checked == true)
					{
						retString += "Sunday";
					}
					else if (this.chkDaysM.Checked == true)
					{
						retString += "Monday";
					}
					else if (this.chkDaysT.Checked == true)
					{
						retString += "Tuesday";
					}
					else if (this.chkDaysW.Checked == true)
					{
						retString += "Wednsday";
					}
					else if (this.chkDaysR.Checked == true)
					{
						retString += "Thursday";
					}
					else if (this.chkDaysF.Checked == true)
					{
						retString += "Friday";
					}
					else if (this.chkDaysA.Checked == true)
					{
						retString += "Saturday";
					}
					retString += ")";
				}

				return retString;
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				throw nEx;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, ex);
			}
		}

		/// <summary>
		/// Process text changed of the display ID textbox
		/// </summary>
		/// 
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void txtDisplayID_TextChanged(object sender, EventArgs e)
		{
			string cMethodName = "txtDisplayID_TextChanged()";

			try
			{
				// Any edit to the display ID counts as an unsaved change, unless the form is
				// loading.
				setIsDirty();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// Set is dirty when not loading.
		/// </summary>
		private void setIsDirty()
		{
			string cMethodName = "setIsDirty()";

			try
			{
				// This is the single gate that keeps loads and resets from counting as user edits.
				if (bIsLoading == false)
				{
					isDirty = true;
				}
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				throw nEx;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, ex);
			}
		}

		/// <summary>
		/// This procedure is used to close the form.
		/// </summary>
		private void CloseForm()
		{
			string cMethodName = "CloseForm()";

			try
			{
				// A prompt is shown only when there are unsaved edits and the form is editable.
				if (isDirty == true && this.btnSave.Enabled == true)
				{
					// Any pending changes
					if (MessageBox.Show("You have pending changes to this patient\n " +
						"Do you want to save at this time?",
						"Save?", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						// The recursive call closes only if it finds no pending changes. Otherwise
						// it prompts again.
						if (ValidateData())
						{
							// Save changes and close
							CloseForm();
						}
					}
					else
					{
						// Do not save changes, close
						isDirty = false;
						CloseForm();
					}
				}
				else
				{
					// No pending changes
                    if (Tag != null)
                    {
                        // When Tag holds a value, it is passed to Close as a string. Otherwise the
                        // hosting parent form is closed.
                        Close(Tag.ToString());
                    }
                    else
                    {
                        ParentForm.Close();
                    }
				}
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				throw nEx;
			}
			catch (SqlException sqlex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, sqlex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, cMethodName, ex);
			}
		}

		/// <summary>
		/// Process event when click on close button.
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClose_Click(object sender, EventArgs e)
		{
			string cMethodName = "btnClose_Click()";

			try
			{
				CloseForm();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}


		/// <summary>
		/// When the text changes, if we are a split dose, we must total the doses together.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtDose1_TextChanged(object sender, EventArgs e)
		{
			string cMethodName = "txtDose1_TectChanged()";

			try
			{
				// Each dose box rewrites the total from CurrentDosage(), so the shown dosage
				// follows every keystroke in any of the four boxes.
				this.txtCurrentDosage.Text = CurrentDosage().ToString();
				setIsDirty();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// When the textbox dose2 text changes, set the currentdosage label
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtDose2_TextChanged(object sender, EventArgs e)
		{
			string cMethodName = "txtDose2_TectChanged()";

			try
			{
				this.txtCurrentDosage.Text = CurrentDosage().ToString();
				setIsDirty();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// When the textbox dose3 text changes, set the currentdosage label
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtDose3_TextChanged(object sender, EventArgs e)
		{
			string cMethodName = "txtDose3_TectChanged()";

			try
			{
				this.txtCurrentDosage.Text = CurrentDosage().ToString();
				setIsDirty();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// When the textbox dose4 text changes, set the currentdosage label
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtDose4_TextChanged(object sender, EventArgs e)
		{
			string cMethodName = "txtDose4_TectChanged()";

			try
			{
				this.txtCurrentDosage.Text = CurrentDosage().ToString();
				setIsDirty();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// When the text changes for the every X days textbox.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtXXDays_TextChanged(object sender, EventArgs e)
		{
			string cMethodName = "txtXXDays_TextChanged()";

			try
			{
				// Changing the interval recalculates the return date on each keystroke, including
				// while the box is briefly empty.
				CalcNewReturnDate();
				setIsDirty();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// Populate the dose1 textbox with the intake dosage amount if this is a new intake
		/// </summary>
		/// 
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtIntakeDosage_Leave(object sender, EventArgs e)
		{
			string cMethodName = "txtIntakeDosage_Leave()";

			try
			{
				// The intake dose is copied only for a patient not marked as returning, and only
				// into an empty first dose box. A dose already typed is never overwritten.
				if (doseInfo.bReturningPatient == false && this.txtDose1.Text.Length == 0)
				{
					this.txtDose1.Text = this.txtIntakeDosage.Text;
				}
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}

		/// <summary>
		/// Event handler that fires when check box state changes.
		/// </summary>
		/// 
		/// <param name="sender">Object that fired the event</param>
		/// <param name="e">Event arguments</param>
		private void chkTrackOtherMeds_CheckedChanged(object sender, EventArgs e)
		{
			string cMethodName = "chkTrackOtherMeds_CheckedChanged()";

			try
			{
				// Add Meds is usable only while tracking other meds is checked.
				if (this.chkTrackOtherMeds.Checked == true)
				{
					this.btnAddMeds.Enabled = true;

				}
				else
				{
					this.btnAddMeds.Enabled = false;
				}

				setIsDirty();
			}
			catch (TortaraException nEx)
			{
				nEx.CallStack.Push(CLASS_NAME, cMethodName);
				Tortara.Framework.Common.Error.Show(nEx);
			}
			catch (SqlException sqlex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, sqlex));
			}
			catch (Exception ex)
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, cMethodName, ex));
			}
		}
		#endregion
	}
}

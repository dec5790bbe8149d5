/*
 * Manages the control state of the patient dosing form: blanking fields between patients, locking
 * or re-enabling inputs, validating collecting-party and required fields before a dose, deciding
 * whether a visit is early, and recomputing dose totals as dose boxes change. The shared
 * bIsLoading flag is raised around bulk control changes so the dose TextChanged handlers skip
 * their recalculation while fields are set in code. Closing can return the current patient to the
 * dosing queue, depending on two preferences. Methods push their name onto a TortaraException's
 * call stack or wrap other exceptions; the event handlers show the error instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Janus.Windows.CalendarCombo;
using Janus.Windows.UI.CalendarCombo;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Tortara.Framework.Biometrics;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
	public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
	{


		/// <summary>
		/// Returns true when the visit counts as early. If there is no last take-on date, the
		/// answer is false. If the take-on date is today and the dose is in clinic, the answer is
		/// false. If the take-on date is today or later, the answer is true. Otherwise the return
		/// date decides. If it is in the future and iFrequency is above 24, the answer is true. If
		/// it is in the future and iFrequency is 24 or less, the answer is false. If it is not in
		/// the future, the answer is true.
		/// </summary>
		public bool IsPatientEarly()
		{
			const string METHOD_NAME = "IsPatientEarly()";

			try
			{


				// An empty take-on date means not early, and this check must come first because
				// Convert.ToDateTime on an empty string would throw.
				if (dose.lastDose.dteTakeOnDate.Length == 0)
				{
					return false;
				}

				// Each date is formatted as a short date and parsed back to drop the time of day,
				// so 08:00 and 15:30 on the same day compare equal. A same-day take-on with
				// bDoseInClinic false falls through to the next test and returns true.
				if ((Convert.ToDateTime(Convert.ToDateTime(dose.lastDose.dteTakeOnDate).ToShortDateString()) == Convert.ToDateTime(Convert.ToDateTime(MainSDIForm.CurrentDate).ToShortDateString())) && dose.doseInfo.bDoseInClinic)
				{
					return false;
				}
				if (Convert.ToDateTime(Convert.ToDateTime(dose.lastDose.dteTakeOnDate).ToShortDateString()) >= Convert.ToDateTime(Convert.ToDateTime(MainSDIForm.CurrentDate).ToShortDateString()))
				{
					return true;
				}

				// Reached only when the last take-on date is before the current date. The same
				// IsDateInFuture call is repeated below, so the final return covers both remaining
				// cases.
				if (Tortara.Framework.Common.CommonMethods.IsDateInFuture(dteReturnDate.BindableValue.ToString(), MainSDIForm.CurrentDate.ToString(), true, MainSDIForm.Server) && dose.iFrequency > 24)
				{
					return true;
				}

				return !Tortara.Framework.Common.CommonMethods.IsDateInFuture(dteReturnDate.BindableValue.ToString(), MainSDIForm.CurrentDate.ToString(), true, MainSDIForm.Server);

			}
			catch (TortaraException exe)
			{
				// The call stack is extended and the same exception is rethrown, so the caller
				// sees the whole chain of methods. Other exceptions are wrapped so callers only
				// ever deal with TortaraException.
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exe;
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
		/// Resets every entry field, label and per-dose flag to an empty state. bIsLoading stays
		/// true until the end, so the dose TextChanged handlers do not recalculate while their
		/// boxes are blanked.
		/// </summary>
		private void ClearControls()
		{
			const string METHOD_NAME = "ClearControls()";
			try
			{
				bIsLoading = true;
				bReturnedEarly = false;
				this.lblLastDoseDate.Text = "";
				this.lblLastTakeOnDate.Text = "";
				this.lblBottlesLastVisit.Text = "";
				this.lblAverageDailyDose.Text = "";
				this.lblSplitDose.Text = "";
				this.lblDosesDay.Text = "";
				lblExcepetion.Text = "";
				// The days-early and special T/O labels reset to "0" rather than to empty text.
				this.lblDaysEarly.Text = "0";
				this.lblSpecialTO.Text = "0";
				this.lblDose1.Text = "";
				this.lblDose2.Text = "";
				this.lblDose3.Text = "";
				this.lblDose4.Text = "";
				this.dteReturnDate.IsNullDate = true;
				this.cboDrugType.SelectedIndex = -1;
				this.cboDoseType.SelectedIndex = -1;
				// Minimum is lowered before Value is set because NumericUpDown throws when Value
				// is below Minimum. If an earlier patient had raised Minimum to 3, setting Value
				// to 0 first would fail.
				this.nudTODays.Minimum = 0;
				this.nudTODays.Value = 0;
				this.txtEmptyBottles.Text = "";
				this.txtDose1.Text = "";
				this.txtDose2.Text = "";
				this.txtDose3.Text = "";
				this.txtDose4.Text = "";
				this.txtPhysicalDescription.Text = "";
				this.cboDoseComment.SelectedIndex = -1;
				this.cboDoseComment.Text = "";
				sDoseComment = "";
				this.cboAdministeredBy.SelectedIndex = -1;
				this.txtPaymentAmount.Text = "";
				this.txtDosesCovered.Text = "";
				this.lblSpecialMessage.Text = "";
				this.picPatientPhoto.Image = null;
				this.chkTrackOtherMeds.Checked = false;
				// The caption and both colours are restored here, undoing any highlight applied
				// while dosing the previous patient.
				this.lblTODaysDisplay.Text = "T/O Days";
				this.lblTODaysDisplay.ForeColor = Color.Black;
				this.lblDaysEarly.ForeColor = Color.Black;
				this.mgsRequiredCollection.Clear();
				bDoNotReturnToQueue = false;
				bCDBChange = false;
				bProcessedSTOOrder = false;
				this.TSbtnReturntoQueue.Enabled = true;
				this.SourceBottleCollection.Clear();

				// A fresh Order replaces the previous titrate order, so the next dose cannot reuse
				// it; STOOrder is replaced the same way below.
				this.ScheduledTitrateOrder = new Order();

				// dose sharing
				this.lblModality.Text = "";

				// dose collectors
				this.cboCollectedBy.SelectedIndex = -1;
				this.cboIDType.SelectedIndex = -1;
				this.chkIDSeen.Checked = false;
				this.chkIDRequested.Checked = false;
				this.txtIDNumber.Text = "";

				this.lstAvailUnits.Items.Clear();

				// Flag display, the grace-period count and the financial detox flag are reset only
				// when NeedsPatientRefresh is set. A clear without a refresh keeps them.
				if (NeedsPatientRefresh)
				{
					FlagsHaveShown = false;
					GracePeriodCheckCount = 0;
					bFinancialDetoxFlag = false;

				}

				STOOrder = new Order();

				bIsLoading = false;
			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exe;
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
		/// Runs the queue-return part of CloseForm without closing the form again, then returns
		/// false whenever no exception occurs.
		/// </summary>
		public override bool CancelClosePrompt()
		{
			const string METHOD_NAME = "CancelClosePrompt()";

			try
			{
				CloseForm(false);

				return false;
			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exe;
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

		public void CloseForm(bool bCloseForm)
		{
			const string METHOD_NAME = "CloseForm()";

			// There appears to be so possibilities for the patient to be locked and not get unlocked.  The following piece of code is 
			// attempting to provide a back up in case something goes wrong.
			try
			{
				// Both preferences must be true before the current patient is handed back to the
				// queue. This step runs whether or not the form itself closes.
				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseDosingQueue") == true && ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("ReturnToQueueOnDosePatientClose") == true)
				{
					ReturnToQueue(MainSDIForm.CurrentPatientID, true, false);
				}
				// When false, only the queue step above runs; CancelClosePrompt relies on this.
				if (bCloseForm)
				{
					// _isClosing is set before Close is called. Close takes the form's Tag as a
					// string, so a null Tag ends up wrapped in a TortaraException.
					_isClosing = true;
					this.Close(base.Tag.ToString());
				}

			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exe;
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
		/// Puts the form into a read-only, blank state. It removes the CDB, exception summary and
		/// dose summary tabs, disables entry controls and toolbar buttons, and clears the displayed
		/// patient, charge and schedule details. EnableControls reverses most of this.
		/// </summary>
		private void LockControls()
		{
			const string METHOD_NAME = "LockControls()";
			try
			{
				bIsLoading = true;
				this.TCDosePatient.TabPages.Remove(tabCDB);
				this.TCInfo.TabPages.Remove(tabExceptionSummary);
				this.TCInfo.TabPages.Remove(tabDoseSummary);

				this.dteReturnDate.Enabled = false;
				this.cboDrugType.Enabled = false;
				this.cboDoseType.Enabled = false;
				this.nudTODays.Enabled = false;
				this.txtEmptyBottles.Enabled = false;
				this.txtDose1.Enabled = false;
				this.txtDose2.Enabled = false;
				this.txtDose3.Enabled = false;
				this.txtDose4.Enabled = false;
				this.cboDoseComment.Enabled = false;
				this.cboAdministeredBy.Enabled = false;
				this.txtPaymentAmount.Enabled = false;
				this.txtDosesCovered.Enabled = false;
				this.ctrlCurrentDoseBreakdown.Enabled = false;

				this.lblDailyDose.Text = "";
				this.lblTotalMgs.Text = "";
				this.lblSpecialMessage.Text = "";
				this.lbSpecialNotifications.Items.Clear();
				this.lblPatientCharge.Text = "";
				this.lblChargeOn.Text = "";
				this.lblChargeOption.Text = "";
				this.lbl3rdParty.Text = "";
				this.lblCurrentBalance.Text = "";
				this.lblRecPmt.Text = "";
				this.lblDiscountAmount.Text = "";

				this.lblHeight.Text = "";
				this.lblWeight.Text = "";
				this.lblHairColor.Text = "";
				this.lblEyeColor.Text = "";
				this.lblCounselor.Text = "";
				this.lblBirthDate.Text = "";
				this.lblCurrentPhaseLevel.Text = "";
				this.lblMaxDose.Text = "";
				this.lblBlindDosing.Text = "";
				this.lblDosingSchedule.Text = "";
				this.lblDueBackIn.Text = "";

				// The three dose-type pictures are hidden and their description and amount labels
				// emptied together, so no stale dose-type row remains visible.
				this.pbDoseType1.Visible = false;
				this.pbDoseType2.Visible = false;
				this.pbDoseType3.Visible = false;
				this.lblDoseTypeDesc1.Text = "";
				this.lblDoseTypeDesc2.Text = "";
				this.lblDoseTypeDesc3.Text = "";
				this.lblDoseTypeAmt1.Text = "";
				this.lblDoseTypeAmt2.Text = "";
				this.lblDoseTypeAmt3.Text = "";

				// All seven weekday boxes are unchecked, leaving no schedule shown.
				this.chkSunday.Checked = false;
				this.chkMonday.Checked = false;
				this.chkTuesday.Checked = false;
				this.chkWednesday.Checked = false;
				this.chkThursday.Checked = false;
				this.chkFriday.Checked = false;
				this.chkSaturday.Checked = false;

				this.chkDoseFromPump.Enabled = false;
				this.btnDose.Enabled = false;
				this.btnDosePrint.Enabled = false;
				this.chkTrackOtherMeds.Enabled = false;


				this.TSbtnShowFlags.Enabled = false;
				this.btnOrders.Enabled = false;
				this.TSbtnAddEvent.Enabled = false;
				this.TSbtnPrintLabels.Enabled = false;
				this.TSbtnUndoDose.Enabled = false;
				this.TSbtnExceptions.Enabled = false;
				this.TSbtnAdditionalCharges.Enabled = false;
				this.tsbtnQuickBAC.Enabled = false;

				this.TSbtnDSLabel.Enabled = false;
				this.TSbtnReturntoQueue.Enabled = false;
				this.TSBtnQuickNote.Enabled = false;
				this.TSbtnRx.Enabled = false;
				this.TSbtnAddSpecialNotification.Enabled = false;
				bIsLoading = false;

				// The collecting-party group is disabled after bIsLoading is lowered.
				grpCollectingParty.Enabled = false;
			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exe;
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
		/// Reopens the form for dosing by re-adding the tabs and enabling inputs and buttons. Some
		/// buttons depend on security permissions and preferences. Contains guards keep each tab
		/// page from being added twice.
		/// </summary>
		private void EnableControls()
		{
			const string METHOD_NAME = "EnableControls()";

			try
			{
				bIsLoading = true;
				if (!this.TCDosePatient.TabPages.Contains(tabCDB))
					this.TCDosePatient.TabPages.Add(tabCDB);
				// The dose summary tab returns only when UsePrescriptionBasedDosing is off.
				if (!this.TCInfo.TabPages.Contains(tabDoseSummary) && !Convert.ToBoolean(((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePrescriptionBasedDosing")))
					this.TCInfo.TabPages.Add(tabDoseSummary);

				this.dteReturnDate.Enabled = true;
				this.cboDrugType.Enabled = true;
				this.cboDoseType.Enabled = true;
				this.nudTODays.Enabled = true;
				this.txtEmptyBottles.Enabled = true;
				this.txtDose1.Enabled = true;
				this.txtDose2.Enabled = true;
				this.txtDose3.Enabled = true;
				this.txtDose4.Enabled = true;
				this.cboDoseComment.Enabled = true;
				this.cboAdministeredBy.Enabled = true;
				this.txtPaymentAmount.Enabled = true;
				this.txtDosesCovered.Enabled = true;
				this.ctrlCurrentDoseBreakdown.Enabled = true;
				chkTrackOtherMeds.Enabled = true;

				this.chkDoseFromPump.Enabled = true;

				// warning
				this.TSbtnShowFlags.Enabled = true;

				this.tsbtnQuickBAC.Enabled = true;

				// orders
				if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, 25))
				{
					this.btnOrders.Enabled = true;
				}
				else
				{
					this.btnOrders.Enabled = false;
				}

				// events
				this.TSbtnAddEvent.Enabled = true;

				// Barcode print
				this.TSbtnPrintLabels.Enabled = true;

				// undo
				this.TSbtnUndoDose.Enabled = true;
				this.TSbtnExceptions.Enabled = true;
				this.TSbtnAdditionalCharges.Enabled = true;
				this.TSbtnDSLabel.Enabled = true;
				this.TSbtnNextinQueue.Enabled = true;
				this.TSbtnReturntoQueue.Enabled = true;

				// The quick-note button depends on access permission for the task type read from
				// integer preference 268.
				int iTaskTypeID = ((App)MainSDIForm.appObject).Preferences.GetIntPreference(268);
				this.TSBtnQuickNote.Enabled = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(5, iTaskTypeID);

				// SecuritySetting runs after the blanket enabling above, so any state it sets on
				// those controls is not overwritten by them.
				SecuritySetting();
				bIsLoading = false;

				this.TSbtnAddSpecialNotification.Enabled = true;
				this.TSbtnRx.Enabled = true;

				grpCollectingParty.Enabled = true;
			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exe;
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
		/// Returns true only when every check passes. The SystmOne comment check and the missing
		/// collecting-party check return false at once. Collector and ID problems are gathered,
		/// with each failing label turned Firebrick, before one message is shown. The general
		/// required-field check runs last.
		/// </summary>
		protected virtual bool ValidateFields()
		{
			const string METHOD_NAME = "ValidateFields()";

			try
			{

				PatientInfo patientData = dose.patientInfo;
				// A comment is required only with SystmOne enabled, a DrFirstPatient, and at least
				// one SystmOne notification flag. The comment label turns Firebrick when the
				// comment is missing and black once one is present.
				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("UseSystmOne") == true && patientData.DrFirstPatient == true && this._systmOneSyncMgmt.NotificationFlags.Count > 0)
				{
					if (string.IsNullOrWhiteSpace(this.cboDoseComment.Text))
					{
						MessageBox.Show("Because you are dosing this patient despite having " + Environment.NewLine + "one or more SystmOne Warning Flags you must provide " + Environment.NewLine + "a dosing comment for this transaction.", "Dose Comment Required");
						lblDoseComment.ForeColor = Color.Firebrick;
						return false;
					}

					lblDoseComment.ForeColor = Color.Black;

				}

				bool bValidationIsFailed = false;
				// The collector labels are reset to Color.Empty, which makes them use the default
				// colour again. This clears highlights from an earlier failed attempt before the
				// checks run again.
				this.lblCollectedBy.ForeColor = Color.Empty;
				this.lblCollector.ForeColor = Color.Empty;
				this.lblIDRequested.ForeColor = Color.Empty;
				this.lblIDSeen.ForeColor = Color.Empty;
				this.lblIDType.ForeColor = Color.Empty;
				this.lblIDNumber.ForeColor = Color.Empty;

				if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DoseCollectorRequired"))
				{
					// Index 0 counts as no choice, the same as -1.
					if (this.cboCollectedBy.SelectedIndex <= 0)
					{
						bValidationIsFailed = true;
						cboCollectedBy.AssociatedLabel.ForeColor = Color.Firebrick;
					}

					// Convert.ToInt32 turns a null SelectedValue into 0, so with nothing chosen
					// neither this test nor the one below applies. A value above 1 needs a
					// collector, while a value of 1 needs a collecting-party row on file.
					if (Convert.ToInt32(cboCollectedBy.SelectedValue) > 1 && this.cboCollector.SelectedIndex < 0)
					{
						bValidationIsFailed = true;
						cboCollector.AssociatedLabel.ForeColor = Color.Firebrick;
					}

					// This check returns immediately and switches to the collecting-party tab,
					// without the combined message below.
					if (this._patientCollectingParty.Tables[0].Rows.Count == 0 && Convert.ToInt32(cboCollectedBy.SelectedValue) == 1)
					{
						System.Windows.Forms.MessageBox.Show("This patient has no patient collecting party defined. Please use the collecting parties screen to enter one.");
						this.TCInfo.SelectedTab = this.tabCollectingParty;
						return false;
					}

					if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("DoseCollectorIDRequired"))
					{
						if (this.cboIDType.SelectedIndex <= 0)
						{
							bValidationIsFailed = true;
							cboIDType.AssociatedLabel.ForeColor = Color.Firebrick;
						}

						if (!this.chkIDRequested.Checked)
						{
							bValidationIsFailed = true;
							chkIDRequested.AssociatedLabel.ForeColor = Color.Firebrick;
						}

						if (!this.chkIDSeen.Checked)
						{
							bValidationIsFailed = true;
							chkIDSeen.AssociatedLabel.ForeColor = Color.Firebrick;
						}
					}
					else
					{
						// When ID is optional, ticking "ID seen" still requires an ID type.
						if (this.chkIDSeen.Checked && this.cboIDType.SelectedIndex <= 0)
						{
							bValidationIsFailed = true;
							cboIDType.AssociatedLabel.ForeColor = Color.Firebrick;
						}
					}

					if (bValidationIsFailed)
					{
						this.TCInfo.SelectedTab = this.tabCollectingParty;
						MessageBox.Show("You must fill in the collecting party information.");
						// bValidationIsFailed is true here, so this always returns false.
						return !bValidationIsFailed;
					}
				}

				// Labels return to their default colour before ResetLabel turns the labels of
				// empty required fields red. Its result is kept in the requiredFieldIsNull field.
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this, Color.Empty);
				requiredFieldIsNull = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(this, Color.Red);

				if (requiredFieldIsNull == true)
				{
					MessageBox.Show("One or more fields are required.  Please fill in the required fields (in Red) and Save again.", "Validation Failed!");
				}

				return !requiredFieldIsNull;

			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exe;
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
		/// Skipped while bIsLoading is set. Otherwise it recomputes the daily dose, copies the text
		/// to lblDose1, refills the single-dose collection when inventoryDispense exists, then
		/// recomputes total mgs. Errors are shown to the user because an event handler has no
		/// caller to catch them.
		/// </summary>
		private void txtDose1_TextChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "txtDose1_TextChanged()";
			try
			{
				if (!bIsLoading)
				{
					this.lblDailyDose.Text = CalculateDailyDosage().ToString();
					this.lblDose1.Text = this.txtDose1.Text;
					// The daily dose is read back from the label text just written. A negative
					// result skips the refill, but total mgs is still recomputed.
					if ((System.Convert.ToDouble(this.lblDailyDose.Text) >= 0) && (this.inventoryDispense != null))
					{
						FillSingleDosesCollection();
					}
					this.lblTotalMgs.Text = CalculateTotalMgs().ToString();
				}
			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exe);
			}
			catch (SqlException ex)
			{
				var rethrowEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

				Error.Show(rethrowEx);
			}
			catch (Exception ex)
			{
				var rethrowEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

				Error.Show(rethrowEx);
			}
		}

		/// <summary>
		/// Same steps as txtDose1_TextChanged, mirroring the second dose box into lblDose2.
		/// </summary>
		private void txtDose2_TextChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "txtDose2_TextChanged()";
			try
			{
				if (!bIsLoading)
				{
					this.lblDailyDose.Text = CalculateDailyDosage().ToString();
					this.lblDose2.Text = this.txtDose2.Text;
					// Reads back the label just written; a negative daily dose or a missing
					// inventoryDispense skips the refill.
					if ((System.Convert.ToDouble(this.lblDailyDose.Text) >= 0) && (this.inventoryDispense != null))
					{
						FillSingleDosesCollection();
					}
					this.lblTotalMgs.Text = CalculateTotalMgs().ToString();
				}
			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exe);
			}
			catch (SqlException ex)
			{
				var rethrowEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

				Error.Show(rethrowEx);
			}
			catch (Exception ex)
			{
				var rethrowEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

				Error.Show(rethrowEx);
			}
		}

		/// <summary>
		/// Same steps as txtDose1_TextChanged, mirroring the third dose box into lblDose3.
		/// </summary>
		private void txtDose3_TextChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "txtDose3_TextChanged()";
			try
			{
				if (!bIsLoading)
				{
					this.lblDailyDose.Text = CalculateDailyDosage().ToString();
					this.lblDose3.Text = this.txtDose3.Text;
					if ((System.Convert.ToDouble(this.lblDailyDose.Text) >= 0) && (this.inventoryDispense != null))
					{
						FillSingleDosesCollection();
					}
					this.lblTotalMgs.Text = CalculateTotalMgs().ToString();
				}
			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exe);
			}
			catch (SqlException ex)
			{
				var rethrowEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

				Error.Show(rethrowEx);
			}
			catch (Exception ex)
			{
				var rethrowEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

				Error.Show(rethrowEx);
			}
		}

		/// <summary>
		/// Same steps as txtDose1_TextChanged, mirroring the fourth dose box into lblDose4. All
		/// four handlers must stay in step, since each recomputes the totals from every dose box.
		/// </summary>
		private void txtDose4_TextChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "txtDose4_TextChanged()";
			try
			{
				if (!bIsLoading)
				{
					this.lblDailyDose.Text = CalculateDailyDosage().ToString();
					this.lblDose4.Text = this.txtDose4.Text;
					if ((System.Convert.ToDouble(this.lblDailyDose.Text) >= 0) && (this.inventoryDispense != null))
					{
						FillSingleDosesCollection();
					}
					this.lblTotalMgs.Text = CalculateTotalMgs().ToString();
				}
			}
			catch (TortaraException exe)
			{
				exe.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exe);
			}
			catch (SqlException ex)
			{
				var rethrowEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

				Error.Show(rethrowEx);
			}
			catch (Exception ex)
			{
				var rethrowEx = new TortaraException("", CLASS_NAME, METHOD_NAME, ex);

				Error.Show(rethrowEx);
			}
		}

	}
}

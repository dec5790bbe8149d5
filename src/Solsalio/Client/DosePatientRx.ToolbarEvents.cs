/*
 * Handles the dose-patient document's toolbar buttons, dosing buttons and collector inputs. Each
 * event handler does its work inside a try block and reports any failure through Error.Show, first
 * wrapping non-TortaraException errors in a TortaraException tagged with CLASS_NAME and a tracer
 * string. The helper methods these handlers call (PrintPaymentReceipt, PrintReceipt,
 * LaunchCollectingParty, FillCollectorCombo) rethrow instead, so the error reaches the calling
 * handler. Several handlers open other documents through ShowDialogDoc with the current patient ID
 * and then reload local state. The collected-by, ID-seen and ID-type handlers chain enable and
 * clear state across the collector controls, and server calls made here go through Task.Run with a
 * blocking .Result on the UI thread.
 */
using Solsalio.Client.Pump;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Xceed;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    public partial class DosePatientRx : MethCenteredSDIChildDoc, ISolsalioForm
	{

        private void TSbtnReturntoQueue_Click(object sender, System.EventArgs e)
        {
			string mSTracer = "TSbtnReturntoQueue_Click()";
			try
			{
				ReturnToQueue(MainSDIForm.CurrentPatientID, true, true);
			}
			catch (TortaraException exp)
			{
				// A TortaraException already carries a call stack, so the handler pushes its own
				// frame onto it instead of wrapping it again; every other exception type is
				// wrapped once with this handler's tracer.
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				// SQL errors are wrapped in a TortaraException so Error.Show always gets the same
				// type.
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void TSbtnAddEvent_Click(object sender, System.EventArgs e)
        {
			string mSTracer = "TSbtnAddEvent_Click()";
			try
			{
				// Builds a scheduled event for the current patient on the current date and passes
				// it to the ScheduledEvent document in new mode; this handler itself saves
				// nothing.
				SchedEventItemInfo event1 = new SchedEventItemInfo();

				// The attendee key is the patient ID as text, while the display ID and name are
				// each looked up from the server in a separate call.
				Attendee oAttendee = new Attendee();
				oAttendee.Key = MainSDIForm.CurrentPatientID.ToString();
				oAttendee.DisplayId = Common.Common.GetClientDisplayId(MainSDIForm.Server, MainSDIForm.CurrentPatientID);
				oAttendee.Description = Common.Common.GetNameFromActualId(MainSDIForm.Server, MainSDIForm.CurrentPatientID);
				oAttendee.ShortDescription = "P";
				oAttendee.GroupDetailID = 3;

				event1.AttendeeCollection.Add(oAttendee);

				event1.ScheduledEventObjectId = 0;
				event1.StartDueDateTime = MainSDIForm.CurrentDate;
				event1.EndDueDateTime = MainSDIForm.CurrentDate;
				// The first-occurrence dates are round-tripped through the culture's default date
				// text. They keep the start and end moments, but any fractional seconds are lost
				// because that format stops at whole seconds.
				event1.FirstEventItemStartDueDate = DateTime.Parse(event1.StartDueDateTime.ToString());
				event1.FirstEventItemEndDueDate = DateTime.Parse(event1.EndDueDateTime.ToString());
				event1.EndOfRecurrence = DateTime.Now;
                event1.ResponsibleUserId = SdiParent.appObject.UserID;
                event1.AssignedById = SdiParent.appObject.UserID;

                Cursor = Cursors.WaitCursor;

				SdiParent.ShowDialogDoc("Solsalio.Client.ScheduledEvent", "ScheduledEvent", 0, false, 0, 0, new object[] { Common.MethEnumerators.ScheduledEventModes.newMode, event1 });

				Cursor = Cursors.Default;
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void TSbtnPrintLabels_Click(object sender, System.EventArgs e)
        {
			string mSTracer = "TSbtnPrintLabels_Click()";
			try
			{
				PrintLabels();
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void TSbtnAdditionalCharges_Click(object sender, System.EventArgs e)
        {
			string mSTracer = "TSbtnAdditionalCharges_Click()";
			try
			{
				MainSDIForm.ShowDialogDoc("Solsalio.Client.Payments", "Patient Payments", 16, false, 0, 0, new object[] { MainSDIForm.CurrentPatientID.ToString(), false });
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void TSbtnDSLabel_Click(object sender, System.EventArgs e)
        {
			string mSTracer = "TSbtnDSLabel_Click()";
			try
			{
				// oLabels is passed to Retrieve both as the target and as the argument, and its
				// ReportId is read only afterwards, so Retrieve must run before the print call.
				LabelPrinter oLabels = new LabelPrinter(MainSDIForm.Server);
				LabelPreparation oLabelPreparation = new LabelPreparation(MainSDIForm);

				oLabels.Retrieve(Common.MethEnumerators.LabelOptions.DrugScreenLabel, oLabels);

				// The sample is created first, stamped with the current time, because printing
				// needs the new drug screen ID it returns.
				int iDrugScreenID = oLabelPreparation.CreateDrugScreenSample(PatientID, DateTime.Now);

				oLabelPreparation.PrintDrugScreenLabels(iDrugScreenID, oLabels.ReportId, CommonMethods.GetUserSiteID((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject));
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void TSbtnValidateFingerprint_Click(object sender, System.EventArgs e)
        {
			string mSTracer = "TSbtnValidateFingerprint_Click()";
			try
			{
				System.Windows.Forms.MessageBox.Show("Fingerprint reader not found!");
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void btnDosePrint_Click(object sender, System.EventArgs e)
        {
			string mSTracer = "btnDosePrint_Click()";
			try
			{
				// Only the second argument differs between the branches. It is true when
				// iMaxDoseNumber is positive and bReturnedEarly is false. For example,
				// iMaxDoseNumber 2 with no early return passes true, while iMaxDoseNumber 0, or
				// any value after an early return, passes false.
				if ((dose.iMaxDoseNumber > 0) && (!bReturnedEarly))
				{
					DosePatientClick(true, true, true, 0);
				}
				else
				{
					DosePatientClick(true, false, true, 0);
				}
			}

			catch (TortaraException exp)
			{
				// In this handler every catch also calls ForceDosingRefreshOnException after
				// showing the error, so the refresh runs whichever exception type was raised.
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
				ForceDosingRefreshOnException();
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
				ForceDosingRefreshOnException();
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
				ForceDosingRefreshOnException();
			}
		}

		private void nudTODays_KeyUp(object sender, KeyEventArgs e)
        {
			string mSTracer = "nudTODays_KeyUp()";
			try
			{
				// The guard keeps the takeout split and return-date recalculation from running
				// while the form is populating its controls.
				if (!bIsLoading)
				{
					if (dose.doseInfo.bDoseInClinic)
					{
						SplitDosewithTakeouts();
					}
					// bIsLoading is checked again after SplitDosewithTakeouts, so if that call
					// sets the flag, the return-date recalculation and the field refresh are
					// skipped.
					if (!bIsLoading)
					{
						// The return date is recalculated before SetDoseTabFields, so the
						// refreshed fields show the new date.
						RecalcReturnDate();
						SetDoseTabFields();
					}
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void nudTODays_KeyPress(object sender, KeyPressEventArgs e)
        {
			string mSTracer = "nudTODays_KeyPress()";
			try
			{
				if (!bIsLoading)
				{
					// KeyChar 8 is Backspace. When the value is below 10, Backspace sets the value
					// straight to 0. For example, 7 becomes 0, while 12 is left to normal editing.
					if ((Convert.ToDouble(nudTODays.Value) < 10) && e.KeyChar == 8)
					{
						this.nudTODays.Value = 0;
					}
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void nudTODays_EnabledChanged(object sender, System.EventArgs e)
		{
			string mSTracer = "nudTODays_EnabledChanged()";
			try
			{
				// Both lock preferences must be true. With only one set, the controls are left as
				// they are. Setting Enabled to false raises EnabledChanged again only if the value
				// actually changes, so this handler runs at most one extra time and cannot loop.
				if (MainSDIForm.appObject.Preferences.GetBoolPreference("LockDPTakeoutIncreases") == true &&
					 MainSDIForm.appObject.Preferences.GetBoolPreference("LockDPTakeoutDecreases") == true)
				{
					nudTODays.Enabled = false;
					dteReturnDate.Enabled = false;
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void PrintPaymentReceipt()
		{
			string mSTracer = "PrintPaymentReceipt";
			try
			{
				// The receipt label settings replace any earlier instance held in the
				// moLabelPrinter field, and its ReportId selects the report for every copy.
				moLabelPrinter = new LabelPrinter(MainSDIForm.Server);
				moLabelPrinter.Retrieve(Common.MethEnumerators.LabelOptions.enuReceipts, moLabelPrinter);


				// The preference is the copy count, and each copy is printed with identical
				// parameters. For example, 2 prints the receipt twice, while 0 or a negative value
				// prints nothing.
				int iNumReceiptsToPrint = MainSDIForm.appObject.Preferences.GetIntPreference("NumberOfReceiptToPrintOnPayments");
				for (int i = 0; i < iNumReceiptsToPrint; i++)
				{
					PrintReceipt(moLabelPrinter.ReportId);
				}


			}
			catch (TortaraException exp)
			{
				// Helpers rethrow rather than show the error, so the handler that called them adds
				// its own frame and displays the error once.
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				throw exp;
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				throw new TortaraException("", CLASS_NAME, mSTracer, exp);
			}
			catch (Exception exp)
			{
				throw new TortaraException("", CLASS_NAME, mSTracer, exp);
			}
		}

		private void PrintReceipt(int reportID)
		{
			string mSTracer = "PrintReceipt";
			try
			{
				Cursor = Cursors.WaitCursor;
				// Starts from the report's global parameters for the user's site and appends three
				// dynamic parameters: a constant 1, the patient's display ID and the current date.
				List<ReportParameterInfo> parameters = ReportRenderingHelperMethods.GetGlobalReportParameters(SdiParent.Server, SdiParent.appObject.SiteID, reportID, "", null);
				// Count + 1 is evaluated before each Add. With 4 global parameters, for example,
				// the three new entries get positions 5, 6 and 7.
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), 1, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), Common.Common.GetClientDisplayId(MainSDIForm.Server, PatientID), parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), MainSDIForm.CurrentDate, parameters.Count + 1));

				// The preference chooses PDF printing, and the using block disposes the selector
				// as soon as Print returns.
				using (PrintReportSelector printReportSelector =
					 new PrintReportSelector(MainSDIForm, MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 2, parameters))
				{
					printReportSelector.Print();
				}


			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				throw exp;
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				throw new TortaraException("", CLASS_NAME, mSTracer, exp);
			}
			catch (Exception exp)
			{
				throw new TortaraException("", CLASS_NAME, mSTracer, exp);
			}
		}

		private void btnOrders_Click(object sender, System.EventArgs e)
		{
			string mSTracer = "btnOrders_Click";
			try
			{
				MainSDIForm.ShowDialogDoc("Solsalio.Client.Orders", "Orders", 25, false, 0, 0, new string[] { MainSDIForm.CurrentPatientID.ToString() });

				// The flag is raised before CheckOrders and RefreshScreen run, so both see it
				// already set once the Orders document has been shown.
				NeedsDoseInfoRefresh = true;
				CheckOrders();
				RefreshScreen();
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void TSBtnQuickNote_Click(object sender, System.EventArgs e)
		{
			string mSTracer = "TSBtnQuickNote_Click";

			try
			{
				QuickNote QN = new QuickNote(this.PatientID, this.MainSDIForm.Server, MainSDIForm);
				QN.ShowDialog();
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void tabCDB_Enter(object sender, EventArgs e)
		{

		}

		private void cboAdministeredBy_SelectedIndexChanged(object sender, EventArgs e)
		{

		}



		private void cboIDType_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void btnAddInfo_Click(object sender, EventArgs e)
        {
			string mSTracer = "btnAddInfo_Click";
			try
			{
				LaunchCollectingParty();
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void LaunchCollectingParty()
		{
			string mSTracer = "LaunchCollectingParty";
			try
			{
				// The combo is refilled before LoadPatientCollectingParty runs, so it already
				// holds the updated rows from the collecting-parties document.
				MainSDIForm.ShowDialogDoc("Solsalio.Client.CollectingParties", "Patient Collecting Parties", 190, false, 0, 0, new object[] { PatientID });
				FillCollectorCombo();
				LoadPatientCollectingParty();
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				throw exp;
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				throw new TortaraException("", CLASS_NAME, mSTracer, exp);
			}
			catch (Exception exp)
			{
				throw new TortaraException("", CLASS_NAME, mSTracer, exp);
			}
		}

		private void cboCollectedBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			string mSTracer = "cboCollectedBy_SelectedIndexChanged";
			try
			{
				// There are three states keyed on the collected-by choice. Index 0, or no
				// selection (-1), disables and clears every collector field. Value 1 enables only
				// the two ID checks and the ID type, and clears the rest. Any other value enables
				// the collector, the ID checks, the ID number and Add Info, then reloads the
				// collector list for that value.
				if (cboCollectedBy.SelectedIndex <= 0)
				{
					cboCollector.Enabled = false;
					chkIDRequested.Enabled = false;
					chkIDSeen.Enabled = false;
					txtIDNumber.Enabled = false;
					cboIDType.Enabled = false;
					btnAddInfo.Enabled = false;
					cboCollector.SelectedIndex = -1;
					cboIDType.SelectedIndex = -1;
					chkIDSeen.Checked = false;
					chkIDRequested.Checked = false;
					txtIDNumber.Text = "";
				}
				else if (Convert.ToInt32(cboCollectedBy.SelectedValue) == 1)
				{
					cboCollector.Enabled = false;
					chkIDRequested.Enabled = true;
					chkIDSeen.Enabled = true;
					txtIDNumber.Enabled = false;
					cboIDType.Enabled = true;
					btnAddInfo.Enabled = false;
					cboCollector.SelectedIndex = -1;
					cboIDType.SelectedIndex = -1;
					chkIDSeen.Checked = false;
					chkIDRequested.Checked = false;
					txtIDNumber.Text = "";
				}
				else
				{
					cboCollector.Enabled = true;
					chkIDRequested.Enabled = true;
					chkIDSeen.Enabled = true;
					txtIDNumber.Enabled = true;
					btnAddInfo.Enabled = true;
					// This branch leaves cboIDType.Enabled unchanged and does not clear the
					// earlier entries; only the collector list is reloaded.
					FillCollectorCombo();
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void FillCollectorCombo()
		{
			string mSTracer = "FillCollectorCombo";
			try
			{
				// The lookup runs only when a collected-by value is selected. With DBNull or null,
				// the collector combo keeps its current data source.
				if (cboCollectedBy.SelectedValue != DBNull.Value && cboCollectedBy.SelectedValue != null)
				{
					object[] lArgs = new object[2];
					lArgs[0] = PatientID;
					lArgs[1] = cboCollectedBy.SelectedValue;

					DataSet toCollector;

					// Arguments go to the procedure as patient ID, then collected-by value.
					// Because .Result blocks on the task, a failure arrives as an
					// AggregateException, which the general catch wraps.
					var task = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dose_collecting_party_combo_retrieve_p", false, lArgs));
					toCollector = task.Result;

					cboCollector.DataBindings.Clear();
					// DisplayMember and ValueMember are set before DataSource so the binding uses
					// the full_name and id columns at once. SelectedIndex -1 then leaves no
					// collector chosen after each refill.
					cboCollector.DisplayMember = "full_name";
					cboCollector.ValueMember = "id";
					cboCollector.DataSource = toCollector.Tables[0];
					cboCollector.SelectedIndex = -1;
				}

			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				throw exp;
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				throw new TortaraException("", CLASS_NAME, mSTracer, exp);
			}
			catch (Exception exp)
			{
				throw new TortaraException("", CLASS_NAME, mSTracer, exp);
			}
		}

		private void chkIDSeen_CheckedChanged(object sender, EventArgs e)
		{
			string mSTracer = "chkIDSeen_CheckedChanged";
			try
			{
				// Checking ID seen also checks ID requested and enables the type. Unchecking
				// disables the type and clears both type and number, but leaves ID requested
				// checked.
				if (chkIDSeen.Checked)
				{
					chkIDRequested.Checked = true;
					cboIDType.Enabled = true;
				}
				else
				{
					cboIDType.Enabled = false;
					cboIDType.SelectedIndex = -1;
					txtIDNumber.Text = "";
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void cboIDType_SelectedIndexChanged_1(object sender, EventArgs e)
		{
			string mSTracer = "cboIDType_SelectedIndexChanged_1";
			try
			{
				// Index 0 is treated like no selection, the same as -1, so only a later entry
				// enables the ID number box.
				if (cboIDType.SelectedIndex > 0)
				{
					txtIDNumber.Enabled = true;

				}
				else
				{
					txtIDNumber.Enabled = false;
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void TCInfo_SelectedIndexChanged(object sender, EventArgs e)
		{

		}

		private void TSbtnAddSpecialNotification_Click(object sender, EventArgs e)
		{
			string mSTracer = "TSbtnAddSpecialNotification_Click";
			try
			{
				Tortara.Framework.Forms.Input newInput = new Tortara.Framework.Forms.Input();
				// Display is prefilled with the current first dosing message. If it returns false,
				// nothing in the list or dose info changes.
				if (newInput.Display("Please enter the dosing notification", dose.doseInfo.sDosingMsg1, "Special Dosing Notification", false, false))
				{
					// ListBox Items.Remove drops the first entry equal to the old text and does
					// nothing if that text is absent. The new text is added back only after the
					// save returns.
					lbSpecialNotifications.Items.Remove(dose.doseInfo.sDosingMsg1);
					dose.doseInfo.sDosingMsg1 = newInput.InputValue;
					var task = Task.Run(() => DoseInfoServiceWrapper.SaveDoseInfo(dose.doseInfo));
					int saveCode = task.Result;

					// The change counter is incremented only after SaveDoseInfo returns, so a save
					// that throws leaves it unchanged.
					dose.doseInfo.iChangeCounter++;
					lbSpecialNotifications.Items.Add(dose.doseInfo.sDosingMsg1);
				}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void TSbtnRx_Click(object sender, System.EventArgs e)
        {
			string mSTracer = "TSbtnRx_Click";
			
			try
			{
				// The preference chooses the target document. The prescription panel receives the
				// patient ID as an object, while RxInfo receives it as a string.
				if (MainSDIForm.appObject.Preferences.GetBoolPreference("UsePrescriptionBasedDosing"))
					MainSDIForm.ShowDialogDoc("Solsalio.Client.Pharmacy_Prescription_Panel", "Prescription Information", 18, false, 0, 0, new object[] { MainSDIForm.CurrentPatientID});
				else
                    MainSDIForm.ShowDialogDoc("Solsalio.Client.RxInfo", "Prescription Information", 18, false, 0, 0, new string[] { MainSDIForm.CurrentPatientID.ToString() });
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}

		private void tsbtnQuickBAC_Click(object sender, EventArgs e)
		{
			string mSTracer = "tsbtnQuickBAC_Click";
			try
			{
			// QuickBAC opens only when the user holds add permission for the pair (1, 244); the
			// using block disposes the dialog once ShowDialog returns.
			if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)1, 244))
			{
				using (QuickBAC QBac = new QuickBAC(MainSDIForm))
				{
					QBac.ShowDialog();
				}
			}
			else
			{
					MessageBox.Show("You do not have sufficient permissions to preform this action.");
			}
			}
			catch (TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, mSTracer);
				Error.Show(exp);
			}
			catch (Microsoft.Data.SqlClient.SqlException exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
			catch (Exception exp)
			{
				Error.Show(new TortaraException("", CLASS_NAME, mSTracer, exp));
			}
		}		
	}
}

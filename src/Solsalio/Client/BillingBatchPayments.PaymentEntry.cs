/*
 * Turns service-line data into grid rows and batch payment records, fills in the payment entry
 * fields for the selected row, and handles the apply, save, delete, close and focus events of the
 * batch payments form. The two fill-row methods take a regular line or an 835 line and both return
 * a new BatchPaymentRow. fillBPFromPaymentSL builds the BatchPayment record from an 835 line.
 * UpdatePaymentFieldsDefaults reads the current row from gridRows according to currentPaymentMode
 * and currentFillPaymentOption. Saving zeroes each row's pending amounts and clears
 * appliedPayments. The builders, the lock helpers and RemovePaidFromDisplayed rethrow errors as
 * TortaraException, while the event handlers, UpdatePaymentFieldsDefaults and SaveLocalData show
 * them through Error.Show.
 */
using System;
using System.ComponentModel.Design;
using Microsoft.Data.SqlClient;
using System.Timers;
using System.Windows.Forms;

using GemBox.Spreadsheet;

using Tortara.Framework;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Opio.Shared;

namespace Solsalio.Client
{
	public partial class BillingBatchPayments: MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Builds a grid row from an 835 service line. Unlike fillBPRowFromPaymentSL, it copies
		/// Match, IsRematched and the group, reason and remarks codes from the line. It does not
		/// copy units, expected amount or adjustment rules, so those stay at BatchPaymentRow's
		/// defaults.
		/// </summary>
		private Tortara.Framework.WebAPI.Billing.Shared.BatchPayments.BatchPaymentRow fillBPRowFrom835PaymentSL(
			Tortara.Framework.WebAPI.Billing.Shared.Payment835ServiceLine paymentServiceLine)
		{
			string thisMethodName = "fillBPRowFrom835PaymentSL";
			try
			{
				BatchPaymentRow gridRow = new BatchPaymentRow();

				gridRow.Status = paymentServiceLine.Status;
				gridRow.StatusString = paymentServiceLine.StatusString;
				
				gridRow.Amount = paymentServiceLine.Amount;
				gridRow.BillableServicesIdString = paymentServiceLine.BillableServiceIdsString;
				gridRow.ClaimedAmt = paymentServiceLine.ClaimedAmount;
				gridRow.ClaimId = paymentServiceLine.ClaimId;
				// The pending columns (ChargeHdrId, Discounts, Payments, Transfers) start at zero,
				// and PayerAbbreviation starts empty; none of them is read from the 835 line.
				gridRow.ChargeHdrId = 0;
				gridRow.Discounts = 0;
				gridRow.DisplayId = paymentServiceLine.DisplayId;
				// Name is assigned again a few lines down from PatientName, so the value left on
				// the row is the patient name, not the display id.
				gridRow.Name = paymentServiceLine.DisplayId;
				gridRow.Outstanding = paymentServiceLine.Outstanding;
				gridRow.PayerAbbreviation = "";
				gridRow.PayerId = paymentServiceLine.PayerId;
				gridRow.Payments = 0;
				gridRow.PatientId = paymentServiceLine.PatientId;
				gridRow.Name = paymentServiceLine.PatientName;
				gridRow.ProcedureCodes = paymentServiceLine.ProcedureCodesString;
				gridRow.Remaining = paymentServiceLine.Remaining;
				gridRow.ServiceFrom = paymentServiceLine.ServiceFrom;
				gridRow.ServiceLineId = paymentServiceLine.ServiceLineId;
				gridRow.ServiceLineJournalId = paymentServiceLine.ServiceLineJournalId;
				gridRow.ServiceTo = paymentServiceLine.ServiceTo;
				gridRow.Transfers = 0;
				gridRow.UnclaimedAmt = paymentServiceLine.UnClaimedAmount;
				gridRow.Match = paymentServiceLine.Match;
				gridRow.ServiceLineEvents = paymentServiceLine.ServiceLineEvents;
				gridRow.PayerName = paymentServiceLine.PayerName;
				gridRow.ServiceHdrName = paymentServiceLine.ServiceHdrName;
				gridRow.ServiceDtlName = paymentServiceLine.ServiceDtlName;
				gridRow.RenderingProviderName = paymentServiceLine.RenderingProviderName;
				gridRow.Modifier = paymentServiceLine.Modifier;

				// IsRematched and the three adjustment codes are copied only on this 835 path.
				// UpdatePaymentFieldsDefaults reads the group, reason and remarks codes back for
				// the 835 modes.
				gridRow.IsRematched = paymentServiceLine.IsRematched;

				gridRow.GroupCode = paymentServiceLine.GroupCode;
				gridRow.ReasonCode = paymentServiceLine.ReasonCode;
				gridRow.RemarksCode = paymentServiceLine.RemarksCode;

				return gridRow;
			}
			catch (TortaraException NetEx)
			{
				// TortaraException gets this method pushed onto its call stack and is rethrown;
				// any other exception is wrapped in a new TortaraException.
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw NetEx;
			}
			catch (System.Exception Ex)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, Ex);
			}
		}

		/// <summary>
		/// Builds a grid row from a regular (non-835) service line. Match is set to the fixed text
		/// "YES" rather than copied. Units, ClaimedUnits, ExpectedAmount and AdjustmentRules are
		/// carried over, but RemarksCode and IsRematched are not.
		/// </summary>
		private BatchPaymentRow fillBPRowFromPaymentSL(PaymentServiceLine paymentServiceLine)
		{
			string thisMethodName = "fillBPRowFromPaymentSL";
			try
			{
				BatchPaymentRow gridRow = new BatchPaymentRow();

				gridRow.Status = paymentServiceLine.Status;
				gridRow.StatusString = paymentServiceLine.StatusString;

				gridRow.Amount = paymentServiceLine.Amount;
				gridRow.BillableServicesIdString = paymentServiceLine.BillableServiceIdsString;
				gridRow.ClaimedAmt = paymentServiceLine.ClaimedAmount;
				gridRow.ClaimId = paymentServiceLine.ClaimId;
				gridRow.ChargeHdrId = 0;
				gridRow.Discounts = 0;
				gridRow.DisplayId = paymentServiceLine.DisplayId;
				gridRow.Name = paymentServiceLine.DisplayId;
				gridRow.Outstanding = paymentServiceLine.Outstanding;
				gridRow.PayerAbbreviation = "";
				gridRow.PayerId = paymentServiceLine.PayerId;
				gridRow.Payments = 0;
				gridRow.PatientId = paymentServiceLine.PatientId;
				gridRow.Name = paymentServiceLine.PatientName;
				gridRow.ProcedureCodes = paymentServiceLine.ProcedureCodesString;
				gridRow.Remaining = paymentServiceLine.Remaining;
				gridRow.ServiceFrom = paymentServiceLine.ServiceFrom;
				gridRow.ServiceLineId = paymentServiceLine.ServiceLineId;
				gridRow.ServiceLineJournalId = paymentServiceLine.ServiceLineJournalId;
				gridRow.ServiceTo = paymentServiceLine.ServiceTo;
				gridRow.Transfers = 0;
				gridRow.UnclaimedAmt = paymentServiceLine.UnClaimedAmount;
				gridRow.Units = paymentServiceLine.Units;
				gridRow.ClaimedUnits = paymentServiceLine.ClaimedUnits;
				gridRow.Match = "YES";

				// ExpectedAmount is nullable on the line. A missing value becomes 0.0m, so the
				// row's ExpectedAmount alone cannot tell missing from zero; HasExpectedAmount is
				// copied separately from the line.
				if (paymentServiceLine.ExpectedAmount.HasValue)
				{
					gridRow.ExpectedAmount = Convert.ToDecimal(paymentServiceLine.ExpectedAmount);
				}
				else gridRow.ExpectedAmount = 0.0m;

				gridRow.HasExpectedAmount = paymentServiceLine.HasExpectedAmount;

				// The adjustment rules copied here travel with the row;
				// UpdatePaymentFieldsDefaults calls ApplyAdjustmentRules in ServiceLines mode.
				gridRow.AdjustmentRules = paymentServiceLine.AdjustmentRules;

				gridRow.ServiceLineEvents = paymentServiceLine.ServiceLineEvents;
				gridRow.PayerName = paymentServiceLine.PayerName;
				gridRow.ServiceHdrName = paymentServiceLine.ServiceHdrName;
				gridRow.ServiceDtlName = paymentServiceLine.ServiceDtlName;
				gridRow.RenderingProviderName = paymentServiceLine.RenderingProviderName;
				gridRow.Modifier = paymentServiceLine.Modifier;
				gridRow.GroupCode = paymentServiceLine.GroupCode;
				gridRow.ReasonCode = paymentServiceLine.ReasonCode;

				return gridRow;
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw NetEx;
			}
			catch (System.Exception Ex)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, Ex);
			}
		}

		/// <summary>
		/// Builds the BatchPayment record for one 835 service line. Only PatientId, ServiceLineId,
		/// ServiceLineJournalId and the negated payment come from the line. Every other field is a
		/// fixed id, zero, an empty string or null.
		/// </summary>
		private BatchPayment fillBPFromPaymentSL(Tortara.Framework.WebAPI.Billing.Shared.Payment835ServiceLine paymentServiceLine)
		{
			string thisMethodName = "fillBPFromPaymentSL";

			try
			{
				BatchPayment batchPayment = new BatchPayment();

				// BalanceTypeId, DiscountJournalTypeId and TransferJournalTypeId are fixed literal
				// ids, taken as they stand and never read from the line.
				batchPayment.BalanceTypeId = 2;
				batchPayment.Discount = 0;
				batchPayment.DiscountJournalTypeId = 34;
				batchPayment.PatientId = paymentServiceLine.PatientId;
				// The sign is flipped: a line Payment of 125.00 is stored as -125.00, and a
				// Payment of -10.00 as 10.00.
				batchPayment.Payment = paymentServiceLine.Payment * (-1);
				batchPayment.PaymentJournalTypeId = PAYMENT_JOURNAL_TYPE_ID;
				batchPayment.ServiceLineId = paymentServiceLine.ServiceLineId;
				batchPayment.ServiceLineJournalId = paymentServiceLine.ServiceLineJournalId;
				batchPayment.Transfer = 0;
				batchPayment.TransferJournalTypeId = 1000;
				batchPayment.AdditionalInfo = "";
				batchPayment.BatchNumber = "";
				batchPayment.ChargeHdrId = 0;
				// The check amount and check number are left null rather than zero or empty; the
				// other text fields are empty strings and the remaining ids are zero.
				batchPayment.CheckAmount = null;
				batchPayment.CheckNumber = null;
				batchPayment.Comment = "";
				batchPayment.CommentId = 0;
				batchPayment.PaymentMethodId = 0;
				batchPayment.PaymentMethodInfo = "";
				batchPayment.Reason = "";
				return batchPayment;
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw NetEx;
			}
			catch (System.Exception Ex)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, Ex);
			}
		}

		/// <summary>
		/// Disables the claims/services combo together with its associated label, so the label does
		/// not stay enabled beside a disabled combo.
		/// </summary>
		private void DisableClaimsServicesCombo()
		{
			string thisMethodName = "DisableClaimsServicesCombo";
			try
			{
				this.cboClaimsService.Enabled = false;
				this.cboClaimsService.AssociatedLabel.Enabled = false;
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw NetEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, SqlEx);
			}
			catch (System.Exception Ex)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, Ex);
			}
		}

		/// <summary>
		/// Fills the payment, discount and transfer boxes with defaults for the current grid row.
		/// The source of the payment amount depends on currentPaymentMode. Errors are shown to the
		/// user here, not rethrown to the caller.
		/// </summary>
		private void UpdatePaymentFieldsDefaults()
		{
			string thisMethodName = "UpdatePaymentFieldsDefaults";
			try
			{
				// In Patients mode, a non-empty payment box ends the method at once. This also
				// skips the Focus call at the end.
				if (currentPaymentMode == paymentModes.Patients)
				{
					// don't set payment to zero if user has edited it manually
					if (this.ntxtPayment.Text != "") return;
				}

				// Defaults are filled when a fill option other than None is set, or when the
				// payment box is blank after trimming. Otherwise only the discount and transfer
				// boxes are reset and the typed payment is kept. In Patients mode this test always
				// passes, because the box must be empty to get past the check above.
				if (currentFillPaymentOption != fillPaymentOptions.None || this.ntxtPayment.Text.Trim().Length == 0)
				{
					if (currentPaymentMode == paymentModes.Patients)
					{
						// The "c" format gives currency text for the current culture; under en-US
						// a Remaining of 45.5 shows as "$45.50".
						ntxtPayment.Text = gridRows.GetPatient(GetCurrentRowID()).Remaining.ToString("c");
						ntxtDiscount.Text = "0.00";
						ntxtTransfer.Text = "0.00";
					}

					else if (currentPaymentMode == paymentModes.Claims)
					{
						ntxtPayment.Text = gridRows.GetClaim(GetCurrentRowID()).Remaining.ToString("c");
						ntxtDiscount.Text = "0.00";
						ntxtTransfer.Text = "0.00";
					}

					else if (currentPaymentMode == paymentModes.ServiceLines)
					{
						// With the ExpectedAmount option, the payment is the per-unit expected
						// amount times Units: 20.00 × 3 units gives "$60.00". Otherwise the row's
						// Remaining is used.
						if (this.currentFillPaymentOption == fillPaymentOptions.ExpectedAmount)
						{
							ntxtPayment.Text = (gridRows.GetServiceLine(GetCurrentRowID()).ExpectedAmount * gridRows.GetServiceLine(GetCurrentRowID()).Units).ToString("c");
						}
						else
						{
							ntxtPayment.Text = gridRows.GetServiceLine(GetCurrentRowID()).Remaining.ToString("c");
						}
						ntxtDiscount.Text = "0.00";
						ntxtTransfer.Text = "0.00";

						// In ServiceLines mode the group and reason combos return to their first
						// entry and the remarks box is cleared, so no codes from an earlier row
						// stay behind.
						this.cboGroupCode.SelectedIndex = 0;
						this.cboReasonCode.SelectedIndex = 0;
						this.txtRemarksCode.Text = "";
					}

					else if (currentPaymentMode == paymentModes.EightThreeFiveFile || currentPaymentMode == paymentModes.EightThreeFiveDB)
					{
						// Both 835 modes read the current row through GetServiceLineJournal and
						// take the adjustment codes from that row.
						ntxtPayment.Text = gridRows.GetServiceLineJournal(GetCurrentRowID()).Remaining.ToString("c");
						ntxtDiscount.Text = "0.00";
						ntxtTransfer.Text = "0.00";

						string GroupCode = gridRows.GetGroupCode(GetCurrentRowID()).GroupCode.ToString();
						string ReasonCode = gridRows.GetReasonCode(GetCurrentRowID()).ReasonCode.ToString();
						string RemarksCode = gridRows.GetRemarksCode(GetCurrentRowID()).RemarksCode.ToString();

						// ComboBox.FindString returns the index of the first item that starts with
						// the code, or -1 if none does. Setting -1 leaves nothing selected instead
						// of throwing.
						this.cboGroupCode.SelectedIndex = this.cboGroupCode.FindString(GroupCode);
						this.cboReasonCode.SelectedIndex = this.cboReasonCode.FindString(ReasonCode);
						this.txtRemarksCode.Text = RemarksCode;
					}

					else if (currentPaymentMode == paymentModes.Charges)
					{
						// Charges mode uses plain ToString() without the "c" format the other
						// modes use, so no currency symbol is added.
						ntxtPayment.Text = gridRows.GetServiceLine(GetCurrentRowID()).Remaining.ToString();
						ntxtDiscount.Text = "0.00";
						ntxtTransfer.Text = "0.00";
					}
				}

				else
				{
					ntxtDiscount.Text = "0.00";
					ntxtTransfer.Text = "0.00";
				}

				// ApplyAdjustmentRules runs only in ServiceLines mode and only after the boxes
				// above have been set. The Patients early return never reaches it.
				if (currentPaymentMode == paymentModes.ServiceLines)
				{
					ApplyAdjustmentRules();
				}

				ntxtPayment.Focus();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		#region Mouse Events

		/// <summary>
		/// The payment is applied, and the form moves to Apply mode, only when ValidatePayment
		/// returns true. A failed validation changes neither the data nor the mode.
		/// </summary>
		private void btnApplyPayment_Click(object sender, System.EventArgs e)
		{
			string thisMethodName = "btnApplyPayment_Click";
			try
			{
				if (ValidatePayment())
				{
					ApplyPayment();
					
					SetOpMode(OpModes.Apply);
				}
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}


		/// <summary>
		/// SaveData's result selects the outcome. A positive value is the new batch id, -1 means
		/// the underlying data changed since it was loaded, and any other value leaves the form
		/// untouched.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string thisMethodName = "btnSave_Click";
			int batchId = 0;

			try
			{
				batchId = SaveData();

				if (batchId > 0)
				{
					// SaveLocalData runs before appliedPayments and the grid are cleared, folding
					// the saved amounts into each row's Outstanding.
					SaveLocalData();

					// appliedPayments.Count is read before the Clear below, so the confirmation
					// appears only when at least one payment was actually applied.
					if (appliedPayments.Count > 0)
					{
						MessageBox.Show("Applied payments have been saved as Batch ID: " + batchId.ToString(), "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					appliedPayments.Clear();
					ClearAll();
					SetOpMode(OpModes.Search);
					if (OwnedForm != null) OwnedForm.Close();
				}
				else if (batchId == -1)
				{
					// On the -1 conflict the applied payments are discarded, not retried. The form
					// resets to Search mode just as after a successful save, and the user must
					// search or reload again.
					MessageBox.Show("Applied payments could not be saved. Changes to underlying data has been made on other screens or by other Users. Please refresh your search or reload your 835 transaction and start again.", "Batch Payments Not Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					appliedPayments.Clear();
					ClearAll();
					SetOpMode(OpModes.Search);
					if (OwnedForm != null) OwnedForm.Close();
				}
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		/// <summary>
		/// Runs after a successful save. Each row's Outstanding takes its current Remaining, and
		/// its pending Payments, Discounts and Transfers return to zero. For example, a row with
		/// Remaining 60 ends with Outstanding 60 and all three pending amounts at 0.
		/// </summary>
		private void SaveLocalData()
		{
			string thisMethodName = "SaveLocalData";

			try
			{
				foreach(BatchPaymentRow row in gridRows)
				{
					row.Outstanding = row.Remaining;
 					row.Payments = 0;
				    row.Discounts = 0;
				    row.Transfers = 0;
				}
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		#endregion

		/// <summary>
		/// Disables the patient search, refresh list and search-by tools on MainSDIForm. The "Apply
		/// Mode" lock event is raised only when the form is not hosted in a PopupDialog. The tools
		/// are disabled even inside a popup. A null ParentForm makes GetType throw, and that error
		/// is rethrown as a TortaraException.
		/// </summary>
		private void LockForm()
		{
			string thisMethodName = "LockForm";

			try
			{
				LockDocEventArgs LockArgs = null;

				string[] nameSplit = MainSDIForm.CurrentPatientDisplayName.Split('-');

				LockArgs = new LockDocEventArgs("Apply Mode", 0);

				MainSDIForm.toolPatientSearch.Enabled = false;
				MainSDIForm.toolRefreshList.Enabled = false;
				MainSDIForm.toolSearchBy.Enabled = false;
				if (this.ParentForm.GetType() != typeof(PopupDialog))
				{
				    MainSDIForm.OnSystemLockDoc(btnApplyPayment, LockArgs);
				}
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw NetEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, SqlEx);
			}
			catch (System.Exception Ex)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, Ex);
			}
		}

		/// <summary>
		/// The counterpart of LockForm: it does nothing unless IsLocked is true. It then re-enables
		/// the same three tools and, outside a PopupDialog, raises the unlock event with "Batch
		/// Payments".
		/// </summary>
		private void UnlockForm()
		{
			string thisMethodName = "UnlockForm";

			try
			{
				if (IsLocked)
				{
					UnlockDocEventArgs e = new UnlockDocEventArgs("Batch Payments");

					MainSDIForm.toolPatientSearch.Enabled = true;
					MainSDIForm.toolRefreshList.Enabled = true;
					MainSDIForm.toolSearchBy.Enabled = true;
					if (this.ParentForm.GetType() != typeof(PopupDialog))
					{
					    MainSDIForm.OnUnlockDoc(this, e);
					}
				}
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw NetEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, SqlEx);
			}
			catch (System.Exception Ex)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, Ex);
			}
		}

		#region Form

		/// <summary>
		/// Removes every grid row whose Remaining is zero or negative. After RemoveAt, i is
		/// decremented so the row that shifted into position i is tested too. For example,
		/// Remaining [0, -5, 30]: index 0 is removed, -5 moves to index 0 and is removed, and only
		/// 30 is left.
		/// </summary>
		private void RemovePaidFromDisplayed()
		{
			string thisMethodName = "RemoveAppliedFromDisplayed";
			try
			{
				for (int i=0; i<gridRows.Count; i++)
				{
					if (gridRows[i].Remaining <= 0)
					{
						gridRows.RemoveAt(i);
						i--;
					}
				}
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				throw NetEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, SqlEx);
			}
			catch (System.Exception Ex)
			{
				throw new TortaraException("", CLASS_NAME, thisMethodName, Ex);
			}
		}

		/// <summary>
		/// Closes only when SaveCheck returns true. It unlocks the main form first, closes this
		/// document by its Tag string, closes any owned form, and then drops the loaded 835 service
		/// line info.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			string thisMethodName = "btnClose_Click";
			try
			{
				if(SaveCheck())
				{
					UnlockForm();
					this.Close(this.Tag.ToString());
					if (OwnedForm != null) OwnedForm.Close();
					payment835ServiceLinesInfo = null;

				}
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		#endregion

		/// <summary>
		/// Selecting the whole content on focus means the first keystroke replaces the current
		/// value instead of adding to it. The GotFocus handlers below do the same for their own
		/// fields.
		/// </summary>
		private void ntxtPayment_GotFocus(object sender, System.EventArgs e)
		{
			string thisMethodName = "ntxtPayment_GotFocus";
			try
			{
				this.ntxtPayment.SelectAll();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		private void txtCheckPayment_GotFocus(object sender, System.EventArgs e)
		{
			string thisMethodName = "ntxtPayment_GotFocus";
			try
			{
				this.txtCheckPayment.SelectAll();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		private void ntxtCheckAmountPayment_GotFocus(object sender, System.EventArgs e)
		{
			string thisMethodName = "ntxtCheckAmountPayment_GotFocus";
			try
			{
				this.ntxtCheckAmountPayment.SelectAll();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		private void txtBatchPayment_GotFocus(object sender, System.EventArgs e)
		{
			string thisMethodName = "txtBatchPayment_GotFocus";
			try
			{
				this.txtBatchPayment.SelectAll();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		private void txtCommentPayment_GotFocus(object sender, System.EventArgs e)
		{
			string thisMethodName = "txtCommentPayment_GotFocus";
			try
			{
				this.txtCommentPayment.SelectAll();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		private void ntxtDiscount_GotFocus(object sender, System.EventArgs e)
		{
			string thisMethodName = "ntxtDiscount_GotFocus";
			try
			{
				this.ntxtDiscount.SelectAll();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		private void ntxtTransfer_GotFocus(object sender, System.EventArgs e)
		{
			string thisMethodName = "ntxtTransfer_GotFocus";
			try
			{
				this.ntxtTransfer.SelectAll();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}

		private void cboTransferType_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Delegates to DeletePayments. Any error it raises is shown to the user instead of
		/// reaching the caller.
		/// </summary>
		private void btnDeletePayment_Click(object sender, System.EventArgs e)
		{
			string thisMethodName = "btnDeletePayment_Click";
			try
			{
				DeletePayments();
			}
			catch (TortaraException NetEx)
			{
				NetEx.CallStack.Push(CLASS_NAME, thisMethodName);
				Error.Show(NetEx);
			}
			catch (Microsoft.Data.SqlClient.SqlException SqlEx)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, SqlEx));
			}
			catch (Exception Ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, thisMethodName, Ex));
			}
		}
	}
}

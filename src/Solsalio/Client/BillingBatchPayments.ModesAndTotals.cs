using System;
using AuthorizeNet;
using Solsalio.Common;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.UserControls.Grids;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Windows.Forms;

namespace Solsalio.Client
{
	public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Apply is first, so it takes the value 0 and an unassigned OpModes field defaults to
		/// Apply, not None; None must be set explicitly.
		/// </summary>
		private enum OpModes
		{
			Apply,
			ReadyToApply,
			Search,
			None
		}

		/// <summary>
		/// The three ways of filling payment amounts, from the previous line, the remaining amount
		/// or the expected amount; PreviousLine is the default value.
		/// </summary>
		private enum fillPaymentOptions
		{
			PreviousLine,
			RemainingAmount,
			ExpectedAmount,
			None
		}

		/// <summary>
		/// ThirdPartyBalances is the zero value, so it is the default rather than None.
		/// </summary>
		private enum paymentModes
		{
			ThirdPartyBalances,
			Claims,
			ServiceLines,
			Charges,
			EightThreeFiveFile,
			EightThreeFiveDB,
			None,
			ThirdParty,
			PatientStatement,
			Patients
		}

		/// <summary>
		/// The id of the current grid row in the current payment mode: the patient for third
		/// party balances, else the claim, service line, charge or (835 modes) service line
		/// journal. 0 when the grid has no current row.
		/// </summary>
		private int GetCurrentRowID()
		{
			BatchPaymentRow row = bs == null ? null : bs.Current as BatchPaymentRow;
			if (row == null)
			{
				return 0;
			}
			switch (currentPaymentMode)
			{
				case paymentModes.ThirdPartyBalances:
				case paymentModes.ThirdParty:
				case paymentModes.Patients:
					return row.PatientId;
				case paymentModes.Claims:
					return row.ClaimId;
				case paymentModes.ServiceLines:
					return row.ServiceLineId;
				case paymentModes.Charges:
					return row.ChargeHdrId;
				default:
					return row.ServiceLineJournalId;
			}
		}

		/// <summary>
		/// The viewer the Status column draws its value with.
		/// </summary>
		private ImageViewer InitCellImageViewer()
		{
			return new ImageViewer(2);
		}

		/// <summary>
		/// Shows what the batch applies so far: the payments, discounts and transfers of every
		/// applied payment, and, when the preference asks for it, what is left of the check.
		/// </summary>
		private void UpdateTotals()
		{
			decimal payments = 0.0m;
			decimal discounts = 0.0m;
			decimal transfers = 0.0m;

			// Payments and discounts are kept with their sign flipped (as the 835 path and
			// ApplyPayment build them), transfers as entered; the totals show what was applied.
			foreach (BatchPayment payment in appliedPayments)
			{
				payments -= payment.Payment;
				discounts -= payment.Discount;
				transfers += payment.Transfer;
			}

			string totals = String.Format("Payments: {0:c}   Discounts: {1:c}   Transfers: {2:c}", payments, discounts, transfers);
			if (showCheckRemaining && ntxtCheckAmountPayment.Text.Length > 0)
			{
				decimal checkAmount = Convert.ToDecimal(Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(ntxtCheckAmountPayment.Text));
				totals += String.Format("   Check Remaining: {0:c}", checkAmount - payments);
			}
			lblTotals.Text = totals;
		}

		/// <summary>
		/// Shows the outstanding and remaining amounts of every grid row of the current row's
		/// patient.
		/// </summary>
		private void UpdatePatientTotals()
		{
			BatchPaymentRow current = bs.Current as BatchPaymentRow;
			if (current == null)
			{
				lblPatientTotals.Text = "";
				return;
			}

			decimal outstanding = 0.0m;
			decimal remaining = 0.0m;
			foreach (BatchPaymentRow row in gridRows)
			{
				if (row.PatientId == current.PatientId)
				{
					outstanding += row.Outstanding;
					remaining += row.Remaining;
				}
			}
			lblPatientTotals.Text = String.Format("{0}   Outstanding: {1:c}   Remaining: {2:c}", current.Name, outstanding, remaining);
		}

		/// <summary>
		/// Empties the batch fields: batch number, check number and amount, and comment.
		/// </summary>
		private void ClearBatchControls()
		{
			txtBatchPayment.Text = "";
			txtCheckPayment.Text = "";
			ntxtCheckAmountPayment.Text = "";
			txtCommentPayment.Text = "";
		}

		/// <summary>
		/// Sets the status a row shows from what the batch applies to it: with nothing applied the
		/// status the search brought back, else Paid when nothing remains or Partially Paid.
		/// refreshCurrent makes the grid re-read its current row.
		/// </summary>
		private void UpdateStatusRow(BatchPaymentRow row, bool refreshCurrent)
		{
			if (row == null)
			{
				return;
			}

			if (row.Payments == 0.0m && row.Discounts == 0.0m && row.Transfers == 0.0m)
			{
				row.CurrentStatusString = row.StatusString;
			}
			else if (row.Remaining <= 0.0m)
			{
				row.CurrentStatusString = "Paid";
			}
			else
			{
				row.CurrentStatusString = "Partially Paid";
			}

			if (refreshCurrent)
			{
				bs.ResetCurrentItem();
			}
		}

		/// <summary>
		/// UpdateStatusRow for every grid row, then one repaint of the grid.
		/// </summary>
		private void UpdateStatusAllRows()
		{
			foreach (BatchPaymentRow row in gridRows)
			{
				UpdateStatusRow(row, false);
			}
			bs.ResetBindings(false);
		}

		/// <summary>
		/// The grid row with this id in the current payment mode (see GetCurrentRowID), or null.
		/// </summary>
		private BatchPaymentRow GetRow(int rowId)
		{
			switch (currentPaymentMode)
			{
				case paymentModes.ThirdPartyBalances:
				case paymentModes.ThirdParty:
				case paymentModes.Patients:
					return gridRows.GetPatient(rowId);
				case paymentModes.Claims:
					return gridRows.GetClaim(rowId);
				case paymentModes.ServiceLines:
					return gridRows.GetServiceLine(rowId);
				case paymentModes.Charges:
					return gridRows.GetCharge(rowId);
				default:
					return gridRows.GetServiceLineJournal(rowId);
			}
		}
	}
}

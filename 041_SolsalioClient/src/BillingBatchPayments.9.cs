using AuthorizeNet;
using Solsalio.Common;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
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

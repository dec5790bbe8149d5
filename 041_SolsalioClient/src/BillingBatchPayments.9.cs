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
	}
}

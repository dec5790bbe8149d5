using System;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client.Extensions
{
	/// <summary>
	/// These are extension methods that fetch billing data synchronously by blocking on the service
	/// wrapper tasks.
	/// </summary>
	public static class BillingExtensions
	{
		/// <summary>
		/// Extension method for the BillingEpisode class that will get a BillingPayer
		/// entity based on the current BillingEpisode's PayerId.  The PayerId must
		/// be set prior to calling this method.
		/// </summary>
		/// <param name="episode"></param>
		/// <param name="server"></param>
		/// <returns></returns>
		public static BillingPayer GetBillingPayer(this BillingEpisode episode, string server)
		{
			// Parameter validation
			if (episode == null)
			{
				throw new ArgumentNullException("episode");
			}

			// A blank or whitespace-only server string is rejected in the same way as a null one.
			if (string.IsNullOrWhiteSpace(server))
			{
				throw new ArgumentNullException("server");
			}

			try
			{
				// Task.Run followed by .Result blocks the caller until the payer is returned, and
				// any failure arrives wrapped in an AggregateException.
				return Task.Run(() => BillingPayerWrapper.GetPayer(server, episode.PayerId)).Result;
			}
			catch (Exception e)
			{
				TortaraException ne;
				// An existing TortaraException only gains a call-stack frame; any other exception
				// is wrapped in a new one.
				if (e is TortaraException)
				{
					ne = (TortaraException)e;
					ne.CallStack.Push("BillingExtensions", "GetBillingPayer");
				}
				else
				{
					ne = new TortaraException(string.Empty, "BillingExtensions", "GetBillingPayer", e);
				}

				throw ne;
			}
		}
	}
}

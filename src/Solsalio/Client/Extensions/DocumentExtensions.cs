using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared.Security;
using Tortara.Framework.WebAPI.Shared.Extensions;

namespace Solsalio.Client.Extensions
{
	public static class DocumentExtensions
	{
		// Security Constants
		private const int SECURITY_OBJECT_ID = 59;
		/// <summary>
		/// These are the security type and object checked by HasPermissionToUncompleteDocument.
		/// </summary>
		private const int SECURITY_TYPE_ID = 7;
		private const string SECURITY_OBJECT_GUID = "759AF329-FFCC-4C8B-BA70-FE50D69BF145";

		// Constants
		private const int SIGNATURE_OBJ_COMPLETED_FORM_ID = 7;

		/// <summary>
		/// Extension method that determines if a completed document
		/// has a matching charge on the date document was completed.
		/// This is necessary since claims created in Solsalio don't 
		/// have document IDs.  The determination is made based on the 
		/// caller providing a billable service header ID.
		/// </summary>
		/// <param name="document"></param>
		/// <param name="server"></param>
		/// <param name="billableServiceHeaderID"></param>
		/// <returns></returns>
		public static bool CompletedDocumentHasClaims(
			this Document document, string server, int billableServiceHeaderID)
		{
			// Parameter validation
			if (document == null)
			{
				// Every extension method validates its arguments before calling the server, so bad
				// input fails fast with ArgumentNullException.
				throw new ArgumentNullException("document");
			}

			if (string.IsNullOrWhiteSpace(server))
			{
				throw new ArgumentNullException("server");
			}

			// Local variables
			List<BillingCharge> charges = null;
			// The charge is only marked as affected when the document is completed, a primary
			// episode exists and a charge carries this document's ID.
			BillingEpisode billingEpisode = null;
			BillingPayer payer = null;
			BillingCharge charge = null;
			BillingClaimAffectedDTO affectedDTO = new BillingClaimAffectedDTO();
			bool ret = false;

			// Actual work
			try
			{
				// The document must be completed for there to be claims
				if (document.CompletedOn.Value != DateTime.MinValue)
				{
					// Get the current primary episode
					billingEpisode =
					Task.Run(() => BillingEpisodeWrapper.GetCurrentPrimaryBillingEpisode(server, document.PatientId))
						.Result;

					// There must an active episode for there to be claims
					if (billingEpisode == null)
					{
						// No current primary episode means there can be no charges, so the method
						// returns false without calling the payer service.
						return ret;
					}

					// Get the payer
					payer = Task.Run(() => BillingPayerWrapper.GetPayer(server, billingEpisode.PayerId)).Result;

					// Create billable service string.
					string completedDocumentBSstring = CreateCompletedDocumentBillableServiceString(
						document, server, billableServiceHeaderID, billingEpisode, payer);

					// get the claims.  We call this because we want only one charge and if the
					// search is made for more than one, we'll get more than one.
					charges = Task.Run(
						()=>
							BillingChargesWrapper.GetCharges(server, billingEpisode.PayerId, completedDocumentBSstring,
							                                 document.PatientDisplayId,
							                                 document.CompletedOn.Value.ToDateOnly(),
							                                 document.CompletedOn.Value.ToDateOnly().Tomorrow()))
						.Result;

					// get the charge that has a document ID that matches the one
					// passed in.
					if (charges != null && charges.Any())
					{
						// The charge search is by service, patient and date only, so the result is
						// narrowed here to the charge whose DocumentId matches; only the first
						// match is used.
						charge = charges
							.Where(c => c.DocumentId == document.Id)
							.FirstOrDefault();

						// We got a charge so we now need to claim that the document has been
						// affected.
						if (charge != null)
						{
							affectedDTO.DocumentId = document.Id;
							affectedDTO.ChargeNaturalId = charge.NaturalId;
							affectedDTO.ChargeDate = charge.ChargeDate;
							affectedDTO.Units = charge.Units;
							// IsDelete is set to true, so the affected claim is reported as a
							// deletion.
							affectedDTO.IsDelete = true;

							// The return value is whatever ClaimAffected reports, and it stays
							// false when no charge matched.
							ret =
								Task.Run(() => BillingChargesWrapper.ClaimAffected(affectedDTO))
									.Result;
						}
					}
				}
			}
			catch (Exception e)
			{
				TortaraException ne;
				if (e is TortaraException)
				{
					ne = (TortaraException)e;
					ne.CallStack.Push("DocumentExtensions", "CompletedDocumentHasClaims");
				}
				else
				{
					ne = new TortaraException(string.Empty, "DocumentExtensions", "CompletedDocumentHasClaims", e);
				}

				throw ne;
			}

			return ret;
		}

		/// <summary>
		/// An extension method that will generate the properly formatted 
		/// billable service string based on a completed document..
		/// </summary>
		/// <param name="document"></param>
		/// <param name="server"></param>
		/// <param name="billableServiceHeaderID"></param>
		/// <param name="billingEpisode"></param>
		/// <param name="payer"></param>
		/// <returns></returns>
		public static string CreateCompletedDocumentBillableServiceString(
			this Document document, string server, int billableServiceHeaderID, BillingEpisode billingEpisode,
			BillingPayer payer)
		{
			// Parameter validation
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			if (string.IsNullOrWhiteSpace(server))
			{
				throw new ArgumentNullException("server");
			}

			if (billingEpisode == null)
			{
				throw new ArgumentNullException("billingEpisode");
			}

			if (payer == null)
			{
				throw new ArgumentNullException("payer");
			}

			// Local variables
			List<BillingBillableService> list = null;
			// A query result that stays null or empty produces an empty string, and the callers
			// rely on that to skip work.
			IEnumerable<BillingBillableService> bSQuery = null;
			StringBuilder sb = new StringBuilder();

			try
			{
				// this kicks off an asynchronous process that will go to the server
				// to get the billable services.
				list =
				Task.Run(() => BillableServiceWrapper.GetBillableServices(server))
				.Result;

				// Default to an empty result set.
				bSQuery = null;

				// The results of this query will find the list of billable services
				// so we can put them into a list.
				if (billingEpisode != null && list.Any())
				{
					// A billable service counts only when the payer, the header ID and the
					// document subtype all match.
					bSQuery = list
						.Where(
							bs =>
							(bs.PayerNaturalId == payer.NaturalId &&
							 (bs.BillableServiceHdrId == billableServiceHeaderID &&
							  (bs.KeyID == document.SubtypeId))));


					if (bSQuery.Any())
					{
						foreach (var b in bSQuery)
						{
							sb.Append(b.NaturalId);
							// Every ID, including the last one, gets a trailing comma; for IDs 12
							// and 40 the result is "12,40,".
							sb.Append(',');
						}
					}
				}
			}
			catch (Exception e)
			{
				TortaraException ne;
				if (e is TortaraException)
				{
					ne = (TortaraException)e;
					ne.CallStack.Push("DocumentExtensions", "CreateCompletedDocumentBillableServiceString");
				}
				else
				{
					ne = new TortaraException(string.Empty, "DocumentExtensions", "CreateCompletedDocumentBillableServiceString", e);
				}

				throw ne;
			}

			return sb.ToString();
		}

		/// <summary>
		/// Extension method to void the signatures for a document.
		/// </summary>
		/// <param name="document"></param>
		/// <param name="server"></param>
		/// <param name="userID"></param>
		public static void VoidSignatures(this Document document, string server, int userID)
		{
			// Parameter validation
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			if (string.IsNullOrWhiteSpace(server))
			{
				throw new ArgumentNullException("server");
			}

			try
			{
				// The 0 and true arguments are passed through to DigitalSigning unchanged, along
				// with the completed-form signature object type.
				Tortara.Framework.Common.DigitalSigning.VoidSignatures(
					server, 0, SIGNATURE_OBJ_COMPLETED_FORM_ID, document.SubtypeId, document.Id, userID, true);
			}
			catch (Exception e)
			{
				TortaraException ne;
				if (e is TortaraException)
				{
					ne = (TortaraException) e;
					ne.CallStack.Push("DocumentExtensions", "VoidSignatures");
				}
				else
				{
					ne = new TortaraException(string.Empty, "DocumentExtensions", "VoidSignatures", e);
				}

				throw ne;
			}
		}


		/// <summary>
		/// Extension method for the Document class that deletes the charges
		/// in the billing system that belong to this document on the date
		/// the document was created.
		/// </summary>
		/// <param name="document"></param>
		/// <param name="server"></param>
		/// <param name="billableServiceHeaderID"></param>
		/// <param name="billingEpisode"></param>
		/// <param name="payer"></param>
		/// <param name="userID"></param>
		public static void DeleteCharges(
			this Document document, string server, int billableServiceHeaderID, BillingEpisode billingEpisode,
			BillingPayer payer, int userID) 
		{
			// Parameter validation
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			if (string.IsNullOrWhiteSpace(server))
			{
				throw new ArgumentNullException("server");
			}

			if (billingEpisode == null)
			{
				throw new ArgumentNullException("billingEpisode");
			}

			if (payer == null)
			{
				throw new ArgumentNullException("payer");
			}

			// Local variables
			List<BillingCharge> charges = null;

			try
			{
				// Charges are searched only on the document's creation date, with the same start
				// and end date. Unlike CompletedDocumentHasClaims, the search uses the payer's
				// NaturalId rather than the episode's PayerId.
				charges = Task.Run(() => BillingChargesWrapper.GetCharges(
								server, payer.NaturalId, CreateCompletedDocumentBillableServiceString(document, server, billableServiceHeaderID, billingEpisode, payer),
								document.PatientDisplayId, document.CreateDate.ToDateOnly(), document.CreateDate.ToDateOnly())).Result;

				// We need to delete the charge if one exists for this document, the data
				// may exist so it will be returned so we need to delete it.
				if (charges.Any() && charges.Where(c=>c.DocumentId==document.Id).Any())
				{
					// Only charges whose DocumentId matches this document are deleted, and each
					// delete is awaited before the next one starts.
					foreach (var c in charges.Where(c => c.DocumentId == document.Id))
					{
						// call the service
						int ret = Task.Run(() => BillingChargesWrapper.DeleteCharge(server, c, userID)).Result;
					}
				}
			}
			catch (Exception e)
			{
				TortaraException ne;
				if (e is TortaraException)
				{
					ne = (TortaraException)e;
					ne.CallStack.Push("DocumentExtensions", "DeleteCharges");
				}
				else
				{
					ne = new TortaraException(string.Empty, "DocumentExtensions", "DeleteCharges", e);
				}

				throw ne;
			}
		}

		/// <summary>
		/// Creates new charges in the billing system for this document
		/// on the date the document was created.
		/// </summary>
		/// <param name="document"></param>
		/// <param name="server"></param>
		/// <param name="billableServiceHeaderID"></param>
		/// <param name="billingEpisode"></param>
		/// <param name="payer"></param>
		/// <param name="userID"></param>
		public static void CreateCharges(
			this Document document, string server, int billableServiceHeaderID, BillingEpisode billingEpisode, BillingPayer payer, int userID)
		{
			// Parameter validation
			if (document == null)
			{
				// Both the episode and the payer must be supplied, even though only the payer is
				// passed to the charge service.
				throw new ArgumentNullException("document");
			}

			if (string.IsNullOrWhiteSpace(server))
			{
				throw new ArgumentNullException("server");
			}

			if (billingEpisode == null)
			{
				throw new ArgumentNullException("billingEpisode");
			}

			if (payer == null)
			{
				throw new ArgumentNullException("payer");
			}

			try
			{
				// create a billable service string
				if (!string.IsNullOrWhiteSpace(CreateCompletedDocumentBillableServiceString(document, server, billableServiceHeaderID, billingEpisode, payer)))
				{
					// Create the charges
					_ = Task.Run(
						() =>
						BillingChargesWrapper.GenerateNewCharges(server, document.PatientId.ToString(), payer.NaturalId,
						                                         CreateCompletedDocumentBillableServiceString(document, server, billableServiceHeaderID, billingEpisode, payer), 
						                                         document.CreateDate, document.CreateDate, userID)).Result;
				}
			}
			catch (Exception e)
			{
				TortaraException ne;
				if (e is TortaraException)
				{
					ne = (TortaraException)e;
					ne.CallStack.Push("DocumentExtensions", "CreateCharges");
				}
				else
				{
					ne = new TortaraException(string.Empty, "DocumentExtensions", "CreateCharges", e);
				}

				throw ne;
			}
		}

		/// <summary>
		/// Determines if the user has access to uncomplete (unlock)
		/// a document..
		/// This requires the usage of the security framework to obtain
		/// a collection of security access that belong to this particular
		/// user.
		/// </summary>
		/// <param name="document"></param>
		/// <param name="userGroupSecurityAccess"></param>
		/// <returns></returns>
		public static bool HasPermissionToUncompleteDocument(
			this Document document, UserGroupSecurityAccessCollection userGroupSecurityAccess)
		{
			// Local variables
			bool ret = false;

			// A null access collection means no permission is granted.
			if (userGroupSecurityAccess != null)
			{
				ret =
					userGroupSecurityAccess.HasAccessPermission(SECURITY_TYPE_ID,
					                                            SECURITY_OBJECT_ID);
			}

			return ret;
		}

		/// <summary>
		/// Extension method that will obtain a BillingEpisode
		/// for this document from the billing system.
		/// </summary>
		/// <param name="document"></param>
		/// <param name="server"></param>
		/// <returns></returns>
		public static BillingEpisode GetBillingEpisode(
			this Document document, string server)
		{
			// Parameter validation
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			if (string.IsNullOrWhiteSpace(server))
			{
				throw new ArgumentNullException("server");
			}
			// This returns the current primary episode for the document's patient, which may be
			// null.
			return Task.Run(()=>BillingEpisodeWrapper.GetCurrentPrimaryBillingEpisode(server, document.PatientId)).Result;
		}
	}
}

/*
 * Contract for claim exports, generating, auditing, resetting and deleting claims, and managing
 * each claim's service lines. Most calls take a BillingParamsDTO or a ClaimParamsDTO rather than
 * separate arguments.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
   public interface IBillingClaims
    {
        string CreateExport(BillingParamsDTO billingParamsDTO);

        List<Claim> GetClaimsAndServiceLines(BillingParamsDTO billingParamsDTO);

        void GenerateClaimsAndServiceLines(BillingParamsDTO billingParamsDTO);

        void AuditClaims(ClaimParamsDTO claimsParamsDTO);

        void ResetClaims(ClaimParamsDTO claimsParamsDTO);

        /// <summary>
        /// The delete calls return an int, while the other mutators return void or a saved object.
        /// </summary>
        int DeleteClaim(ClaimParamsDTO claimsParamsDTO);

        int DeleteClaims(ClaimParamsDTO claimsParamsDTO);

        /* ServiceLine(s) stuff */

        Claim GetClaimWithServiceLines(int claimNaturalId);

        List<ServiceLine> GetServiceLinesForClaim(int claimNaturalId);

        /// <summary>
        /// Returns the saved ServiceLine rather than void.
        /// </summary>
        ServiceLine SaveServiceLine(ServiceLine serviceLine);

        int DeleteServiceLine(ServiceLine serviceLine);

        int DeleteServiceLines(ClaimParamsDTO claimParamsDTO);

        int DeleteAllServiceLines(ClaimParamsDTO claimParamsDTO);
    }
}

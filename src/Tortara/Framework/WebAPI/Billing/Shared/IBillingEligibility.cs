/*
 * Contract for eligibility inquiries: send one or a bulk set, build a batch inquiry as a string,
 * process a response message, list checks by filter, and mark checks notified for a user.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
   public interface IBillingEligibility
   {
        List<EligibilityCheck> GetEligibilityChecks(EligibilityCheckFilter filter);

        void SendBulkEligibiltyInquiry(EligibilityParamsDTO eligibilityParamsDTO);

        void SendEligibiltyInquiry(EligibilityParamsDTO eligibilityParamsDTO);

        string CreateBatchEligibilityInquiry(EligibilityParamsDTO eligibilityParamsDTO);

        void ProcessEligibilityResponse(string message);

        void SetEligibilityChecksAsNotified(int userId);
   }
}

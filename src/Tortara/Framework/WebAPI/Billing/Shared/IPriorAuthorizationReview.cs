/*
 * Contract for prior authorization reviews: build a request string for a user, process a response
 * message, load dialog parameters and info for a patient, and look up the certification type,
 * service type code and principal diagnosis code by id.
 */
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public interface IPriorAuthorizationReview
    {
        string CreatePriorAuthorizationReviewRequest(PriorAuthorizationParamsDTO priorAuthorizationParamsDTO, int userId);

        void ProcessPriorAuthorizationReviewResponse(string message);

        PriorAuthorizationParamsDTO GetPriorAuthorizationParamsDTOforDialog(int patientId);

        /// <summary>
        /// Unlike the parameters lookup above, this also takes a receiver format natural id.
        /// </summary>
        PriorAuthorizationInfo GetPriorAuthorizationInfoforDialog(int patientId, int receiverFormatNaturalId);

        PriorAuthorizationCertificationType GetPriorAuthorizationCertificationType(int id);

        PriorAuthorizationServiceTypeCode GetPriorAuthorizationServiceTypeCode(int id);

        PriorAuthorizationPrincipalDiagnosisCode GetPriorAuthorizationPrincipalDiagnosisCode(int id);
    }
}

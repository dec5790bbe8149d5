/*
 * Carries the inputs of a charge request. The patient id arrives as a string, and GetPatientID
 * converts it to a nullable int in which 0 means no patient.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared.DTOs
{
    public class ChargeParamsDTO
    {
        public BillingCharge BillingCharge { get; set; }
        public string PatientId { get; set; }
        public int? PayerId { get; set; }
        public string BillableServiceIds { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public int UserId { get; set; }
        public int PayerCategoryId { get; set; }
        public string PatientDisplayId { get; set; }
        public int AuditActionId { get; set; }
        public int QtyOfChargesAffected { get; set; }
        public string Sender { get; set; }

        public int? GetPatientID()
        {
            // Blank text and "0" both give null, and "42" gives 42. Convert.ToInt32 throws
            // FormatException for non-numeric text such as "abc".
            if (!string.IsNullOrWhiteSpace(PatientId) && Convert.ToInt32(PatientId) != 0)
            {
                return Convert.ToInt32(PatientId);
            }
            return null;
        }
    }
}

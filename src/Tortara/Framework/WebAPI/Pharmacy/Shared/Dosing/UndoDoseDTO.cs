/*
 * Carries a request to undo a dose: the transaction header to reverse, a comment, charge and
 * payment details, and the user, workstation, site and patient.
 */
using System;


namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    public class UndoDoseDTO
    {
        public UndoDoseDTO()
        {
        }
        /// <summary>
        /// The header id is a long, unlike the Int32 ids around it.
        /// </summary>
        public long lUndoDoseTransactionHdrId { get; set; }
        public String sCommentText { get; set; }
        public bool bChargedForDose { get; set; }
        public Int32 user_id { get; set; }
        public String workstation_id { get; set; }
        public Int32 site_id { get; set; }
        public Int32 patient_id { get; set; }
        public Framework.WebAPI.Accounting.Shared.PaymentInfo paymentInfo { get; set; }
        public Int32 iPaymentMethod { get; set; }
        public bool bUseChargeMode { get; set; }
    }
}

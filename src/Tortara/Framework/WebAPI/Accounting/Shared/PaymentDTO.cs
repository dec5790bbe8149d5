/*
 * Gathers in one object the parameters of IPayments' SavePayments, AddTransaction and
 * TransferBalance. Similar fields from different signatures, such as PaymentAmount and amount or
 * UserID and modifiedBy, are separate properties, and nothing here copies one into another.
 */
using System;

namespace Tortara.Framework.WebAPI.Accounting.Shared
{
    public class PaymentDTO
    {
        public int UserID { get; set; }
        public double Discount { get; set; }
        public string FlagNotes { get; set; }
        public int Severity { get; set; }
        public int Flag { get; set; }
        public string ChargeAmounts { get; set; }
        public string ChargeTypes { get; set; }
        public double PaymentAmount { get; set; }
        public double CurrentBalance { get; set; }
        public int siteID { get; set; }
        public int patientID { get; set; }
        /// <summary>
        /// Non-nullable, so when unset it is DateTime.MinValue, whereas EffectiveDate stays null.
        /// </summary>
        public DateTime payDate { get; set; }
        public int balanceType { get; set; }
        public int journalType { get; set; }
        public int paymentMethodID { get; set; }
        public string paymentMethodInfo { get; set; }
        public int insuranceCompanyID { get; set; }
        /// <summary>
        /// Typed object like claimID, checkNumber and checkAmount, matching the IPayments
        /// parameters, so it can carry null or any boxed value.
        /// </summary>
        public Object commentID { get; set; }
        public string reason { get; set; }
        public string additionalInfo { get; set; }
        public double amount { get; set; }
        public Object claimID { get; set; }
        public string batchNumber { get; set; }
        public Object checkNumber { get; set; }
        public Object checkAmount { get; set; }
        public int isVoid { get; set; }
        public int modifiedBy { get; set; }
        public int FromBalanceType { get; set; }
        public int ToBalanceType { get; set; }
        public DateTime? EffectiveDate { get; set; }

        public PaymentDTO()
        {

        }
    }
}

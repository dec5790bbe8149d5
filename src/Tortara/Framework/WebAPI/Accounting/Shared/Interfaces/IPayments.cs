/*
 * Declares the payment operations: reading and saving a patient's payments by balance type,
 * posting single journal transactions, moving amounts between balance types, and listing or
 * undoing batch payments. The three SavePayments overloads share their first fourteen parameters.
 * One adds a nullable effective date, and another adds comment, claim, batch and check details.
 * Comment, claim, check number and check amount are typed object throughout, so any value,
 * including null, can be passed.
 */
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using System;

namespace Tortara.Framework.WebAPI.Accounting.Shared.Interfaces
{
    public interface IPayments
    {
        Payments GetPayments(int patientID, int balanceTypeID);
        Payments SavePayments(int patientID, int siteID, int balanceType, double currentBalance, double paymentAmount, int paymentMethod, string paymentMethodInfo, string chargeTypes, string chargeAmounts, int flag, int severity, string flagNotes, double discount, int user, DateTime? effectiveDate);
        Payments SavePayments(int patientID, int siteID, int balanceType, double currentBalance, double paymentAmount, int paymentMethod, string paymentMethodInfo, string chargeTypes, string chargeAmounts, int flag, int severity, string flagNotes, double discount, int user);
        Payments SavePayments(int patientID, int siteID, int balanceType, double currentBalance, double paymentAmount, int paymentMethod, string paymentMethodInfo, string chargeTypes, string chargeAmounts, int flag, int severity, string flagNotes, double discount, int user, object comment_id, object claim_id, string batch_number, object check_number, object check_amount);
        Payments ClearProperties(Payments payment);

        /// <summary>
        /// Posts one transaction against a single balance type. TransferBalance below takes a from
        /// and a to balance type instead and has no payment method or insurer arguments.
        /// </summary>
        void AddTransaction(int siteID, int patientID, DateTime payDate, int balanceType, int journalType, int paymentMethodID, string paymentMethodInfo, int insuranceCompanyID, object commentID, string reason, string additionalInfo, double amount, object claimID, string batchNumber, object checkNumber, object checkAmount, int isVoid, int modifiedBy);
        void TransferBalance(int siteID, int patientID, DateTime payDate, int fromBalanceType, int toBalanceType, int journalType, object commentID, string reason, string additionalInfo, double amount, object claimID, string batchNumber, object checkNumber, object checkAmount, int modifiedBy);
        BatchPaymentRowCollection GetBatchPaymentCharges(bool IncludePaid);
        /// <summary>
        /// Every filter except the two strings is nullable, so each one can be given or passed as
        /// null on its own.
        /// </summary>
        UndoBatchPaymentRowCollection GetUndoBatchRows(int? BatchId,int? PayerNaturalId,string BatchNumber,string CheckNumber,decimal? CheckAmount,DateTime ? EntryFrom,DateTime ? EntryTo,DateTime ? ServiceFrom,DateTime  ? ServiceTo);
        int UndoBatchPayments(UndoBatchPaymentRowCollection undoPayments);
    }
}

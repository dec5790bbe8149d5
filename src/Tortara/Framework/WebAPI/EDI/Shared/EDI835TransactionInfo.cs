/*
 * Holds one transaction's ids, dates, reference and payer name, along with the header values of
 * its functional group and transmission and a transmission file path.
 */
using System;

namespace Tortara.Framework.WebAPI.EDI.Shared
{
    public class EDI835TransactionInfo
    {
        public int TransmissionId { get; set; }
        public int FunctionalGroupId { get; set; }
        public int TransactionId { get; set; }

        public string TransmissionSenderId { get; set; }
        public string TransmissionReceiverId { get; set; }
        public string TransmissionInterchangeControlNumber { get; set; }
        public DateTime TransmissionDate { get; set; }

        public string FunctionalGroupControlNumber { get; set; }
        public DateTime FunctionalGroupDate { get; set; }

        /// <summary>
        /// Nullable, unlike the transmission and group dates, so a transaction can have no date;
        /// the non-nullable DateTime properties read DateTime.MinValue when unset.
        /// </summary>
        public DateTime? TransactionDate { get; set; }
        public string TransactionReferenceIdentification { get; set; }
        //Payer Name 
        public string TransactionPayerName { get; set; }
        public string TransactionServiceDateRange { get; set; }

        public string TransmissionFilePath { get; set; }
    }
}

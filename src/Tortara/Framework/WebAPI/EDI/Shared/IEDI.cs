/*
 * Defines EDI operations: detailing or formatting raw 835 text for a receiver format, reading
 * stored transactions by id, full transmission or date range, and processing 835 data into an
 * EDI835TransmissionInfo.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.EDI.Shared
{
    public interface IEDI
    {
        string Get835TransmissionDetails(string ediStr, int receiverFormatNID);
        string Get835Formatted(string ediStr, int receiverFormatNID);


        string Get835FormattedTransById(int transactionId);
        string Get835TransactionDetailsById(int transactionId);

        string GetFull835FormattedTransmissionByTransactionIdFromDB(EDI835TransactionInfo edi835TransactionInfo);

        EDI835TransmissionInfo Process835Data(string ediStr, string filePath, int userId, int receiverFormatNID);

        /// <summary>
        /// The date range arrives as strings, so parsing them is left to the implementation.
        /// </summary>
        List<EDI835TransactionInfo> GetStoredTransactionInfo(string fromDateStr, string toDateStr);
    }
}

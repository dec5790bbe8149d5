/*
 * Holds a payer's claim setup: journal and natural ids, validation level, receiver format, name,
 * address and contact numbers, and primary and secondary id codes. It also covers claim filing,
 * date type, note and frequency settings, and three export options.
 */
namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillingPayer
    {
        public BillingPayer()
        {

        }

        public int JournalId { get; set; }

        public int NaturalId { get; set; }

        public int ValidationLevel { get; set; }

        /// <summary>
        /// Nullable, so a payer may have no receiver format.
        /// </summary>
        public int? ReceiverFormatNaturalId { get; set; }

        public string PayerName { get; set; }

        public string StreetAddress1 { get; set; }

        public string StreetAddress2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public string Phone { get; set; }

        public string Fax { get; set; }

        public int IdCodeTypeId { get; set; }

        public string IdCodeType { get; set; }

        public string IdCode { get; set; }

        public string SecondaryIdCodeType { get; set; }

        public string SecondaryIdCode { get; set; }

        public string BillingProviderSecondaryIdType { get; set; }

        public string ClaimFilingIndicatorCode { get; set; }

        public string ClaimDateType { get; set; }

        public string ClaimNoteRefCode { get; set; }

        public string ClaimNoteDescription { get; set; }

        public string ClaimFrequency { get; set; }

        /// <summary>
        /// These three export options are ints, not bools, so values other than 0 and 1 can be
        /// stored.
        /// </summary>
        public int AlwaysExportServiceFacility { get; set; }

        public int AlwaysExportRenderingProvider { get; set; }

        public int AlwaysExportOrderingProvider { get; set; }

    }
}

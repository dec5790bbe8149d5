namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// Represents the basic information for an Receiver Format.
    /// </summary>
    public class ReceiverFormat
    {
        /// <summary>
        /// Gets or sets the receiver format Id.
        /// </summary>
        public int JournalId { get; set; }

        /// <summary>
        /// Gets or sets the receiver format natural Id.
        /// </summary>
        public int NaturalId { get; set; }

        /// <summary>
        /// Gets or sets the receiver organization Name.
        /// </summary>
        public string ReceiverOrganizationName { get; set; }

        /// <summary>
        /// Gets or sets the receiver Id Code.
        /// </summary>
        public string ReceiverIdCode { get; set; }

        /// <summary>
        /// Gets or sets the receiver format formatted.
        /// </summary>
        public string FormatDescription { get; set; }

        /// <summary>
        /// Gets or sets the billing provider natural Id.
        /// </summary>
        public int BillingProviderNaturalId { get; set; }

        /// <summary>
        /// Gets or sets the pay to provider natural Id.
        /// </summary>
        public int PayToProviderNaturalId { get; set; }

        /// <summary>
        /// Gets or sets the ISA01 Authorization Information Qualifier
        /// </summary>
        public string ISA01AuthInfoQual { get; set; }

        /// <summary>
        /// Gets or sets the ISA02 Authorization Information
        /// </summary>
        public string ISA02AuthInfo { get; set; }

        /// <summary>
        /// Gets or sets the ISA03 Security Information Qualifier
        /// </summary>
        public string ISA03SecInfoQual { get; set; }

        /// <summary>
        /// Gets or sets the ISA04 Security Information
        /// </summary>
        public string ISA04SecInfo { get; set; }

        /// <summary>
        /// Gets or sets the ISA05 Interchange ID Qualifier
        /// </summary>
        public string ISA05IntSubmIdQual { get; set; }

        /// <summary>
        /// Gets or sets the ISA06 Interchange Sender ID
        /// </summary>
        public string ISA06SubmitterIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the ISA07 Interchange ID Qualifier
        /// </summary>
        public string ISA07IntRecIdQual { get; set; }

        /// <summary>
        /// Gets or sets the ISA08 Interchange Receiver ID
        /// </summary>
        public string ISA08IntRecId { get; set; }

        /// <summary>
        /// Gets or sets the ISA09 Interchange Date
        /// </summary>
        public string ISA09RequestDate { get; set; }

        /// <summary>
        /// Gets or sets the ISA10 Interchange Time
        /// </summary>
        public string ISA10RequestTime { get; set; }

        /// <summary>
        /// Gets or sets the ISA11 Interchange Control Standards ID
        /// </summary>
        public string ISA11IntControlStandardsId { get; set; }

        /// <summary>
        /// Gets or sets the ISA12 Interchange Control Version Number
        /// </summary>
        public string ISA12IntControlVSNNumber { get; set; }

        /// <summary>
        /// Gets or sets the ISA13 Interchange Control Number
        /// </summary>
        public string ISA13InterchangeControlNum { get; set; }

        /// <summary>
        /// Gets or sets the ISA14 Acknowledgement Requested natural Id
        /// </summary>
        public string ISA14AckRequestNaturalId { get; set; }

        /// <summary>
        /// Gets or sets the ISA14 Acknowledgement Requested
        /// </summary>
        public string ISA14AckRequest { get; set; }

        /// <summary>
        /// Gets or sets the ISA15 Usage Indicator natural Id
        /// </summary>
        public string ISA15UsageIndNaturalId { get; set; }

        /// <summary>
        /// Gets or sets the ISA15 Usage Indicator
        /// </summary>
        public string ISA15UsageInd { get; set; }

        /// <summary>
        /// Gets or sets the GS02 Sender Code(Submitter identifier)
        /// </summary>
        public string GS02SenderCode { get; set; }

        /// <summary>
        /// Gets or sets the Segment Delimiter.
        /// </summary>
        public char EDISegmentDelimiter { get; set; }

        /// <summary>
        /// Gets or sets the Element Delimiter.
        /// </summary>
        public char EDIElementDelimiter { get; set; }

        /// <summary>
        /// Gets or sets the Component Delimiter.
        /// </summary>
        public char EDIComponentDelimiter { get; set; }

        /// <summary>
        /// Gets or sets the billing 835 match type identifier.
        /// </summary>
        public int BillingEDI835MatchTypeId { get; set; }

        /// <summary>
        /// Gets or sets the GS04 Functional Group Date
        /// </summary>
        public string GS04FuncGroupDate { get; set; }

        /// <summary>
        /// Gets or sets the GS05 Functional Group Time
        /// </summary>
        public string GS05FuncGroupTime { get; set; }

        /// <summary>
        /// Gets or sets the GS06 Group Control Num
        /// </summary>
        public string GS06GroupControlNum { get; set; }

        /// <summary>
        /// Gets or sets the max eligibility checks per transaction
        /// </summary>
        public int MaxEligChecksPerTrans { get; set; }

        /// <summary>
        /// Gets or sets the submitter type journal identifier.
        /// </summary>
        public int SubmitterTypeId { get; set; }

        /// <summary>
        /// Gets or sets the submitter type.
        /// </summary>
        public string SubmitterType { get; set; }

        /// <summary>
        /// Gets or sets the submitter type description.
        /// </summary>
        public string SubmitterTypeDesc { get; set; }

        /// <summary>
        /// Gets or sets the submitter last name or org name.
        /// </summary>
        public string SubmitterLastOrgName { get; set; }

        /// <summary>
        /// Gets or sets the submitter first name.
        /// </summary>
        public string SubmitterFirstName { get; set; }

        /// <summary>
        /// Gets or sets the submitter middle name initial.
        /// </summary>
        public string SubmitterMiddleNameInitial { get; set; }

        /// <summary>
        /// Gets or sets the submitter contact name.
        /// </summary>
        public string SubmitterContactName { get; set; }

        /// <summary>
        /// Gets or sets the submitter phone number.
        /// </summary>
        public string SubmitterPhone { get; set; }

        /// <summary>
        /// Gets or sets the submitter phone number extension.
        /// </summary>
        public string SubmitterPhoneExt { get; set; }

        /// <summary>
        /// Gets or sets the submitter fax.
        /// </summary>
        public string SubmitterFax { get; set; }

        /// <summary>
        /// Gets or sets the submitter email.
        /// </summary>
        public string SubmitterEMail { get; set; }

        /// <summary>
        /// Gets or sets the submitter id code.
        /// </summary>
        public string SubmitterIDCode { get; set; }
    }
}

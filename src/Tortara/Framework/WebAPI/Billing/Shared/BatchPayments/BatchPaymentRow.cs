/*
 * Holds one line of a batch payment grid: a patient's claim, service line or charge with payer,
 * service dates, amounts and EDI codes, plus the BatchPayment entries applied to it in Applied.
 * Remaining is derived: setting Payments, Discounts or Transfers recomputes it as Outstanding
 * minus all three. Setting Outstanding does not recompute it, so Outstanding has to be set before
 * those amounts for Remaining to match. Applied and the two Hashtables are created by the
 * constructor and have getters only, so callers fill them in place. BatchPaymentRowCollection
 * indexes rows by their id fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared.BatchPayments
{
    public class BatchPaymentRow
    {
        #region Declarations

        private Int32 status;

        private String currentStatusString;
        private String statusString;

        private Int32 patientId;
        /// <summary>
        /// The constructor sets displayId and name to "" but leaves firstName, lastName and
        /// middleName null.
        /// </summary>
        private String displayId;
        private String name;
        private String firstName;
        private String lastName;
        private String middleName;

        /// <summary>
        /// Unlike in BatchPayment, these ids are not nullable and start at 0.
        /// BatchPaymentRowCollection uses them as index keys, so two rows with the same value for
        /// the key in use cannot both be added there.
        /// </summary>
        private Int32 claimId;
        private Int32 serviceLineId;
        private Int32 serviceLineJournalId;
        private Int32 chargeHdrId;

        private Int32 payerId;
        private String payerName;
        /// <summary>
        /// Both tables start empty and can only be filled through the getters, never replaced.
        /// Their keys and values are whatever callers store.
        /// </summary>
        private Hashtable billableServiceIds;
        private String billableServiceIdString;
        private Hashtable renderingProviderIds;

        /// <summary>
        /// Both start at DateTime.MinValue rather than a real date.
        /// </summary>
        private DateTime serviceFrom;
        private DateTime serviceTo;

        private Decimal amount;
        /// <summary>
        /// Outstanding is the base that Remaining is computed from, but its setter does not
        /// recompute Remaining.
        /// </summary>
        private Decimal outstanding;

        private Decimal payments;
        private Decimal discounts;
        private Decimal transfers;
        /// <summary>
        /// UpdateRemaining keeps this equal to Outstanding - Payments - Discounts - Transfers. The
        /// public setter can overwrite it until one of the three amounts is set again.
        /// </summary>
        private Decimal remaining;

        private Decimal claimedAmt;
        private Decimal unclaimedAmt;

        /// <summary>
        /// Neither units nor claimedUnits is set by the constructor, so both keep the default 0.
        /// </summary>
        private Decimal units;
        private Decimal claimedUnits;

        private String procedureCodes;

        private String payerAbbreviation;
        private String payerIdCode;

        private String match;

        /// <summary>
        /// These start at 0 and false. Since 0 is also a possible amount, HasExpectedAmount is what
        /// shows whether ExpectedAmount was set.
        /// </summary>
        private Decimal expectedAmount;
        private Boolean hasExpectedAmount;

        /// <summary>
        /// The constructor creates neither list, so AdjustmentRules and ServiceLineEvents are null
        /// until a caller assigns a list.
        /// </summary>
        List<AdjustmentRule> adjustmentRules;

        List<ServiceLineEvent> serviceLineEvents;

        private String serviceHdrName;

        private String serviceDtlName;

        private String renderingProviderName;

        private String modifier;

        /// <summary>
        /// Not set by the constructor; starts false.
        /// </summary>
        private Boolean isRematched;

        private String groupCode;
        private String reasonCode;
        private String remarksCode;

        /// <summary>
        /// Created once in the constructor, so each row has its own list of applied entries.
        /// </summary>
        private BatchPaymentCollection applied;

        #endregion
        #region Properties

        public Int32 Status
        {
            get { return status; }
            set { status = value; }
        }
        public String StatusString
        {
            get { return statusString; }
            set { statusString = value; }
        }
        public String CurrentStatusString
        {
            get { return currentStatusString; }
            set { currentStatusString = value; }
        }
        public Int32 PatientId
        {
            get { return patientId; }
            set { patientId = value; }
        }
        public String DisplayId
        {
            get { return displayId; }
            set { displayId = value; }
        }
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        public String FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }
        public String LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        public String MiddleName
        {
            get { return middleName; }
            set { middleName = value; }
        }
        public Int32 ClaimId
        {
            get { return claimId; }
            set { claimId = value; }
        }
        public Int32 ServiceLineId
        {
            get { return serviceLineId; }
            set { serviceLineId = value; }
        }
        public Int32 ServiceLineJournalId
        {
            get { return serviceLineJournalId; }
            set { serviceLineJournalId = value; }
        }
        public Int32 ChargeHdrId
        {
            get { return chargeHdrId; }
            set { chargeHdrId = value; }
        }
        public Int32 PayerId
        {
            get { return payerId; }
            set { payerId = value; }
        }
        public String PayerName
        {
            get { return payerName; }
            set { payerName = value; }
        }
        public Hashtable BillableServiceIds
        {
            get { return billableServiceIds; }
        }
        public String BillableServicesIdString
        {
            get { return billableServiceIdString; }
            set { billableServiceIdString = value; }
        }
        public Hashtable RenderingProviderIds
        {
            get { return renderingProviderIds; }
        }
        public DateTime ServiceFrom
        {
            get { return serviceFrom; }
            set { serviceFrom = value; }
        }
        public DateTime ServiceTo
        {
            get { return serviceTo; }
            set { serviceTo = value; }
        }
        public Decimal Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        /// <summary>
        /// Changing Outstanding alone leaves Remaining stale. If Payments 40 is set first,
        /// Remaining is -40; setting Outstanding to 100 afterwards leaves it at -40 until a
        /// payment, discount or transfer is set again.
        /// </summary>
        public Decimal Outstanding
        {
            get { return outstanding; }
            set { outstanding = value; }
        }

        /// <summary>
        /// Each amount setter stores the value and then recomputes Remaining. With Outstanding 100,
        /// setting Payments to 60 gives Remaining 40, and then setting Discounts to 10 gives 30.
        /// </summary>
        public Decimal Payments
        {
            get { return payments; }
            set
            {
                payments = value;
                UpdateRemaining();
            }
        }
        public Decimal Discounts
        {
            get { return discounts; }
            set
            {
                discounts = value;
                UpdateRemaining();
            }
        }
        public Decimal Transfers
        {
            get { return transfers; }
            set
            {
                transfers = value;
                UpdateRemaining();
            }
        }
        public Decimal Remaining
        {
            get { return remaining; }
            set { remaining = value; }
        }
        public Decimal ClaimedAmt
        {
            get { return claimedAmt; }
            set { claimedAmt = value; }
        }
        public Decimal UnclaimedAmt
        {
            get { return unclaimedAmt; }
            set { unclaimedAmt = value; }
        }
        public Decimal Units
        {
            get { return units; }
            set { units = value; }
        }
        public Decimal ClaimedUnits
        {
            get { return claimedUnits; }
            set { claimedUnits = value; }
        }
        /// <summary>
        /// Read-only reference to the list made in the constructor; entries are added to it, not
        /// assigned.
        /// </summary>
        public BatchPaymentCollection Applied
        {
            get { return applied; }
        }
        public String ProcedureCodes
        {
            get { return procedureCodes; }
            set { procedureCodes = value; }
        }
        public String PayerAbbreviation
        {
            get { return payerAbbreviation; }
            set { payerAbbreviation = value; }
        }
        public String PayerIdCode
        {
            get { return payerIdCode; }
            set { payerIdCode = value; }
        }
        public String Match
        {
            get { return match; }
            set { match = value; }
        }
        public Decimal ExpectedAmount
        {
            get { return expectedAmount; }
            set { expectedAmount = value; }
        }
        public Boolean HasExpectedAmount
        {
            get { return hasExpectedAmount; }
            set { hasExpectedAmount = value; }
        }
        public List<AdjustmentRule> AdjustmentRules
        {
           get { return adjustmentRules; }
           set { adjustmentRules = value; }
        }

        public List<ServiceLineEvent> ServiceLineEvents
        {
         get { return serviceLineEvents; }
         set { serviceLineEvents = value; }
        }

        public String ServiceHdrName
        {
           get { return serviceHdrName; }
           set { serviceHdrName = value; }
        }

        public String ServiceDtlName
        {
           get { return serviceDtlName; }
           set { serviceDtlName = value; }
        }

    

        public String RenderingProviderName
        {
            get { return renderingProviderName; }
            set { renderingProviderName = value; }
        }
        public String Modifier
        {
            get { return modifier; }
            set { modifier = value; }
        }
        public Boolean IsRematched
        {
            get { return isRematched; }
            set { isRematched = value; }
        }
        public String GroupCode
         {
            get { return groupCode; }
            set { groupCode = value; }
        }
        public String ReasonCode
        {
            get { return reasonCode; }
            set { reasonCode = value; }
        }

        public String RemarksCode
        {
            get { return remarksCode; }
            set { remarksCode = value; }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Creates Applied and the two tables so they are never null. Ids and amounts start at 0,
        /// most strings at "" and dates at DateTime.MinValue. serviceLineJournalId, units,
        /// claimedUnits and isRematched keep their defaults.
        /// </summary>
        public BatchPaymentRow()
        {
            applied = new BatchPaymentCollection();
            billableServiceIds = new Hashtable();
            renderingProviderIds = new Hashtable();

            patientId = 0;
            displayId = "";
            name = "";

            claimId = 0;
            serviceLineId = 0;
            chargeHdrId = 0;

            payerId = 0;
            payerName = "";
            billableServiceIdString = "";

            serviceFrom = DateTime.MinValue;
            serviceTo = DateTime.MinValue;

            amount = .0M;
            outstanding = .0M;

            payments = .0M;
            discounts = .0M;
            transfers = .0M;
            remaining = .0M;

            claimedAmt = .0M;
            unclaimedAmt = .0M;

            procedureCodes = "";
            payerAbbreviation = "";
            payerIdCode = "";

            //Status Variables
            status = 0;
            statusString = "";
            currentStatusString = "";
            match = "";

            expectedAmount = .0M;
            hasExpectedAmount = false;

            serviceHdrName = "";
            serviceDtlName = "";

            renderingProviderName = "";

            modifier = "";

            //EDI
            groupCode = "";
            reasonCode = "";
            remarksCode = "";
        }

        #endregion
        #region Methods

        /// <summary>
        /// Subtracts without a floor, so the result can go negative: Outstanding 50 with Payments
        /// 70 gives Remaining -20.
        /// </summary>
        private void UpdateRemaining()
        {
            remaining = outstanding - payments - discounts - transfers;
        }

        #endregion

        #region Declarations

        private String CLASS_NAME = "BatchPayment";

        #endregion
    }
}

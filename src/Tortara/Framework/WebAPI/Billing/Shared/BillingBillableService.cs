/*
 * Describes a billable service as set up for a payer and facility: procedure, revenue and
 * diagnosis codes, patient and third-party rates, charge scheduling, an effective date range, a
 * claim line note and links between parent and child services. It also records who entered it and
 * when.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillingBillableService
    {

        public BillingBillableService()
        {

        }

        public Int32 JournalId { get; set; }

        public Int32 NaturalId { get; set; }

        public String Name { get; set; }

        public Int32 BillableServiceHdrId { get; set; }

        public Int32 BillableServiceDtlId { get; set; }

        public Int32 PayerNaturalId { get; set; }

        public Int32 FacilityNaturalId { get; set; }

        public Int32 ServiceLinePolicyId { get; set; }

        public String ProcedureCode { get; set; }

        public String RevenueCode { get; set; }

        public Decimal PatientRate { get; set; }

        public Decimal ThirdPartyRate { get; set; }

        public Int32 DiagnosisCodeId { get; set; }

        public String Modifier { get; set; }

        public Int32 ThirdPartyBillingTypeId { get; set; }

        public Int32 SpecificProviderNaturalId { get; set; }

        /// <summary>
        /// Nullable, unlike MonthlyChargeDay and DayOfWeekId, so a missing charge option can be
        /// told apart from option 0.
        /// </summary>
        public Int32? ChargeOptionId { get; set; }

        public Int32 MonthlyChargeDay { get; set; }

        public Int32 DayOfWeekId { get; set; }

        public DateTime StartDate { get; set; }

        /// <summary>
        /// A null EndDate leaves the service with no end date, while StartDate always holds a
        /// value.
        /// </summary>
        public DateTime? EndDate { get; set; }

        public String PayerName { get; set; }

        public String BillableServiceHdrDesc { get; set; }

        public String BillableServiceDtlDesc { get; set; }

        public String ThirdPartyBillingTypeDesc { get; set; }

        public Int32? NoteQualifierId { get; set; }

        public String NoteQualifierDesc { get; set; }

        public String NoteQualifierCode { get; set; }

        public String ClaimServiceLineNote { get; set; }

        /// <summary>
        /// The linking fields are all nullable, so a record can leave parent and child status
        /// unknown rather than false. Read them with HasValue or GetValueOrDefault.
        /// </summary>
        public Boolean? Linkable { get; set; }

        public Int32? LinkedBillableServiceDtlId { get; set; }

        public Int32? LinkedToBillableServiceDtlId { get; set; }

        public Boolean? IsParent { get; set; }

        public Int32? ParentJournalId { get; set; }

        public Int32? ParentNaturalId { get; set; }

        public String ParentName { get; set; }

        public Boolean? IsChild { get; set; }

        public Int32 EnteredBy { get; set; }

        public DateTime EntryDate { get; set; }

        public Int32? KeyID { get; set; }
    }
}

/*
 * Represents one charge for a patient's billable service. It holds ids for the charge and its
 * detail record, the patient and the service, along with current and original patient and
 * third-party responsibility, total, discount and units. It also carries service and charge dates
 * and links to the record that produced it, such as a dose, schedule item, case note or drug
 * screen. ToString shows the patient name when one is set.
 */
using System;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public class BillingCharge
    {

        public BillingCharge()
        {

        }

        public Int32 DocumentId { get; set; }

        public Int32 JournalId { get; set; }

        public Int32 NaturalId { get; set; }

        public int DtlJournalId { get; set; }

        public int DtlNaturalId { get; set; }

        public Int32 PatientId { get; set; }

        public String DisplayId { get; set; }

        public String PatientName { get; set; }

        public Int32 BillableServiceId { get; set; }

        public String ServiceName { get; set; }

        public Boolean AllowEdit { get; set; }

        public Decimal PatientResponsibility { get; set; }

        public Decimal ThirdPartyResponsibility { get; set; }

        /// <summary>
        /// Kept apart from the current responsibilities. Nothing here keeps the two pairs in step
        /// or checks that they add up to Total.
        /// </summary>
        public Decimal OrigPatientResponsibility { get; set; }

        public Decimal OrigThirdPartyResponsibility { get; set; }

        public Decimal Total { get; set; }

        public Decimal Discount { get; set; }

        public Decimal Units { get; set; }

        public DateTime ServiceDate { get; set; }

        public DateTime ChargeDate { get; set; }

        public Int32 BillableServiceHdrId { get; set; }

        public Int32 BillableServiceDtlId { get; set; }

        public Int32 PayerNaturalId { get; set; }

        /// <summary>
        /// The source links (inventory transaction, schedule item, case note, drug screen, absence,
        /// emergency dose) are plain ints, so an unset link reads as 0.
        /// </summary>
        public Int32 InvTransactionHdrId { get; set; }

        public Int32 InvTransactionDoseDtlId { get; set; }

        public Int32 SchedEventItemQueueId { get; set; }

        public Int32 CaseNoteId { get; set; }

        public Int32 DrugScreenTestId { get; set; }

        public Int32 AbsentPatientId { get; set; }

        public Int32 EmergencyDoseId { get; set; }

        public Int32 RenderingProviderJournalId { get; set; }

        public Int32 ServiceEnteredById { get; set; }

        public Int32 ServiceProvidedById { get; set; }

        public Boolean HasPotentialDrugDoseRule { get; set; }

        public Boolean HasPotentialCredentialRule { get; set; }

        public Int32 UserCredentialTypeId { get; set; }

        public Int32 ServiceTypeId { get; set; }

        public Decimal ServiceDurationMinutes { get; set; }

        public Boolean UseOneUnitRate { get; set; }

        public Int32 BillingEpisodeNaturalId { get; set; }

        public Int32 BillingEpisodeJournalId { get; set; }

        public Int32 BillingEpisodeSequenceNumberNaturalId { get; set; }

        /// <summary>
        /// An empty or whitespace-only name falls back to object.ToString, which returns the type's
        /// full name.
        /// </summary>
        public override string ToString()
        {
            if (String.IsNullOrWhiteSpace(PatientName) == false)
                return PatientName;

            return base.ToString();
        }

    }
}

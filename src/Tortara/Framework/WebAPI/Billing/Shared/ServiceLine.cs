/*
 * A data holder with no behavior: ids for the line, claim, patient, payer, provider and service,
 * the service date range, units and amounts, four diagnosis slots, procedure code and modifier,
 * note and drug code details, linked-service values and the actual rendering provider. Unset
 * properties keep the CLR defaults: 0, false, null or DateTime.MinValue.
 */
using System;
using System.Linq;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    /// <summary>
    /// ServiceLine class, which will be used whenever a service line needs to be represented,
    /// basically acts as a class that represents a row of data that gets returned from a 
    /// stored procedure.
    /// </summary>
    public class ServiceLine
    {
        #region Properties

        public int NaturalId { get; set; }

        public int JournalId { get; set; }

        public int PatientId { get; set; }

        public string DisplayId { get; set; }

        public int ClaimId { get ; set; }

        public int BillingEpisodeJournalId { get; set; }

        public int BillableServiceJournalId { get; set; }

        public int ServiceHdrId { get; set; }

        public string ServiceHdrDesc { get; set; }

        public int ServiceDtlId { get; set; }

        public string ServiceDtlDesc { get; set; }

        public int ServiceId { get; set; }

        public string ServiceName { get; set; }

        public int RenderingProvJournalId { get; set; }

        public string RenderingProvDesc { get; set; }

        public int FacilityId { get; set; }

        public int PayerId { get; set; }

        public int PayerJournalId { get; set; }

        public string PayerName { get; set; }

        public DateTime ServiceFrom { get; set; }

        public DateTime ServiceTo { get; set; }

        /// <summary>
        /// Units is decimal but Amount is double, so sums of amounts use binary floating point and
        /// can show results such as 0.1 + 0.2 giving 0.30000000000000004. ClaimedUnits and
        /// ClaimedAmount follow the same split.
        /// </summary>
        public decimal Units { get; set; }

        public double Amount { get; set; }

        public decimal ClaimedUnits { get; set; }

        public double ClaimedAmount { get; set; }

        /// <summary>
        /// There are four diagnosis slots, each spread over three properties with the same number
        /// suffix: the id here, then the code and its formatted form below.
        /// </summary>
        public int DiagnosisCode1Id { get; set; }

        public int DiagnosisCode2Id { get; set; }

        public int DiagnosisCode3Id { get; set; }

        public int DiagnosisCode4Id { get; set; }

        public string DiagnosisCode1 { get; set; }

        public string DiagnosisCode2 { get; set; }

        public string DiagnosisCode3 { get; set; }

        public string DiagnosisCode4 { get; set; }

        public string DiagnosisCodeFormatted1 { get; set; }

        public string DiagnosisCodeFormatted2 { get; set; }

        public string DiagnosisCodeFormatted3 { get; set; }

        public string DiagnosisCodeFormatted4 { get; set; }
       
        public string Modifier { get; set; }

        public string ProcedureCode { get; set; }

        public int EnteredBy { get; set; }

        public DateTime EntryDate { get; set; }

        /// <summary>
        /// ICDVersion is free text, and the diagnosis codes above carry no version of their own.
        /// </summary>
        public string ICDVersion { get; set; }

        public int NoteQualifierId { get; set; }
        public string NoteQualifierDesc { get; set; }
        public string NoteQualifierCode { get; set; }
        public string ServiceLineNote { get; set; }

        public string DrugCode { get; set; }
        public string DrugCodeMeasureQualifier { get; set; }
        /// <summary>
        /// The drug quantity is double while its unit price is decimal, so multiplying quantity by
        /// price needs an explicit conversion in C#.
        /// </summary>
        public double DrugCodeQuantity { get; set; }
        public decimal DrugCodeUnitPrice { get; set; }
        public string DrugCodeQualifier { get; set; }

        // Properties for linked services
        public int LinkedServiceRuleTypeId { get; set; }
        public double OneUnitMgs { get; set; }
        public double SmallestDose { get; set; }
        public double OutstandingPatientAmount { get; set; }
        public double OutstandingThirdPartyAmount { get; set; }
        public bool HasPaymentAdjustmentTransActivity { get; set; }

        // Actual Rendering Provider (Support Billing System)
        public string ActualRenderingProviderLastName { get; set; }
        /// <summary>
        /// The actual rendering provider is held as plain name and NPI strings, separate from
        /// RenderingProvJournalId and RenderingProvDesc above.
        /// </summary>
        public string ActualRenderingProviderFirstName { get; set; }
        public string ActualRenderingProviderNPI { get; set; }

        #endregion
    }
}

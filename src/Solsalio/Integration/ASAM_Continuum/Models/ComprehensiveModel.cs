/*
 * Models a comprehensive assessment record as an object graph: ComprehensiveJSONModel holds the
 * Patient, audit timestamps and account keys, a submission flag and a GeneralInformationSection.
 * Patient is also reused by TriageJSONModel, so changes to it affect both record kinds. Every
 * member is a public read-write property with no logic, so a serializer or caller fills the graph,
 * and any nested reference left unset stays null.
 */
using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    #region Comprehensive Model

    /// <summary>
    /// IsSubmited and CompletedTimestamp are independent fields; nothing here keeps them
    /// consistent, so a record can carry one without the other.
    /// </summary>
    public class ComprehensiveJSONModel
    {
        public Patient Patient { get; set; }
        public bool AllVisited { get; set; }
        public DateTime CreatedTimestamp { get; set; }
        public string CreatedSystemAccountKey { get; set; }
        public DateTime UpdatedTimestamp { get; set; }
        public string UpdatedSystemAccountKey { get; set; }
        public string TimeZone { get; set; }
        public bool IsSubmited { get; set; }
        public DateTime CompletedTimestamp { get; set; }
        public string CompletedSystemAccountKey { get; set; }
        public Generalinformationsection GeneralInformationSection { get; set; }
        public object[] DataErrorInfoCollection { get; set; }
        public string Key { get; set; }
    }

    public class Patient
    {
        public Name Name { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a missing birth date reads as DateTime.MinValue
        /// rather than null, unlike PatientDto.DateOfBirth.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        public Gender Gender { get; set; }
        public object OtherGenderIdentity { get; set; }
        public Ethnicity Ethnicity { get; set; }
        public object SexAtBirth { get; set; }
        public Preferredpronoun PreferredPronoun { get; set; }
        public string ProviderPatientId { get; set; }
        public Religion Religion { get; set; }
        public string OrganizationKey { get; set; }
        public Race[] Races { get; set; }
        public object PreferredName { get; set; }
        public object GenderIdentity { get; set; }
        public object Pronouns { get; set; }
        public object[] DataErrorInfoCollection { get; set; }
        public string Key { get; set; }
    }

    public class Generalinformationsection
    {
        public Assessmentclass AssessmentClass { get; set; }
        public string ControlledEnvironmentOtherDescription { get; set; }
        public bool InPenalOrChronicCareSettingRecently { get; set; }
        public Interviewcircumstances InterviewCircumstances { get; set; }
        public Interviewmethod InterviewMethod { get; set; }
        public bool IsResidenceOwnedByPatientOrFamily { get; set; }
        public Lengthincontrolledenvironment LengthInControlledEnvironment { get; set; }
        /// <summary>
        /// Zero is both the default and a real count, so an unset value can't be told apart from
        /// zero days.
        /// </summary>
        public int NumberOfDaysInControlledEnvironmentInPast30Days { get; set; }
        public int NumberOfMonthsAtCurrentAddress { get; set; }
        public Patientincontrolledenvironmentlast30days PatientInControlledEnvironmentLast30Days { get; set; }
        public string IntakeNotes { get; set; }
        /// <summary>
        /// It is typed object rather than int, so any stored value keeps its runtime type, and
        /// callers must check or convert it before use.
        /// </summary>
        public object NumberOfDaysIncarceratedInPast30Days { get; set; }
        public string PreferredName { get; set; }
        public Genderidentity GenderIdentity { get; set; }
        public string SpecifyGenderIdentity { get; set; }
        public Pronoun Pronoun { get; set; }
        public string SpecifyPronoun { get; set; }
        public object MetadataDto { get; set; }
        public int Version { get; set; }
        public object[] DataErrorInfoCollection { get; set; }
        public string Key { get; set; }
    }       
    public class Lengthincontrolledenvironment
    {
        public int UnitOfTime { get; set; }
        public int Value { get; set; }
    }

    #endregion Comprehensive Model
}

/*
 * Models a triage assessment record: TriageJSONModel has the same patient, audit timestamp,
 * account key and submission members as ComprehensiveJSONModel, but it carries a TriageSection and
 * a TriageReviewSection instead of a general information section. TriageSection holds the
 * interview answers by dimension and mixes typed sub-objects, free-text interviewer comments and
 * untyped object arrays.
 */
using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
    #region  Triage Model

    public class TriageJSONModel
    {
        /// <summary>
        /// This reuses the Patient class from the comprehensive model, so one patient object can
        /// move between the two record kinds unchanged.
        /// </summary>
        public Patient Patient { get; set; }
        public bool AllVisited { get; set; }
        public DateTime CreatedTimestamp { get; set; }

        public string CreatedSystemAccountKey { get; set; }

        public DateTime UpdatedTimestamp { get; set; }

        public string UpdatedSystemAccountKey { get; set; }

        public bool IsSubmited { get; set; }
        public string TimeZone { get; set; }

        /// <summary>
        /// It is non-nullable, so an incomplete triage reads as DateTime.MinValue rather than null;
        /// check IsSubmited or the value itself before treating it as a real completion time.
        /// </summary>
        public DateTime CompletedTimestamp { get; set; }

        public string CompletedSystemAccountKey { get; set; }
        public Triagesection TriageSection { get; set; }

        public Triagereviewsection TriageReviewSection { get; set; }


        public object[] DataErrorInfoCollection { get; set; }
        public string Key { get; set; }
    }

    public class Triagesection
    {
        public Interviewmethod InterviewMethod { get; set; }
        public Startassessment StartAssessment { get; set; }
        public Alcoholordrugproblem AlcoholOrDrugProblem { get; set; }
        public Intervieweewillingnesstohelppatient IntervieweeWillingnessToHelpPatient { get; set; }
        /// <summary>
        /// Substances ever used form an array of entries, so an empty or null array means none were
        /// recorded, and each entry must be inspected in turn.
        /// </summary>
        public Substancehaseverused[] SubstanceHasEverUsed { get; set; }
        public string OtherDrugOfAbuseNote { get; set; }
        public string InterviewerComments { get; set; }
        public Abilitytostopalcoholdrugs AbilityToStopAlcoholDrugs { get; set; }
        /// <summary>
        /// The six dimension comments are separate string fields numbered 1 to 6 and appear out of
        /// numeric order in this class, so find them by name, not by position.
        /// </summary>
        public string InterviewerCommentsDimension5 { get; set; }
        public Ispatientexperiencingwithdrawalsignssymptoms IsPatientExperiencingWithdrawalSignsSymptoms { get; set; }
        public string InterviewerCommentsDimension1 { get; set; }
        /// <summary>
        /// MedicalProblems and PastPsychologicalOrEmotionalProblems are untyped object arrays, so
        /// their items need casting; the matching note strings hold free text beside them.
        /// </summary>
        public object[] MedicalProblems { get; set; }
        public string OtherMedicalProblemsNote { get; set; }
        public Interviewerratingofpatientneedformedicaltreatment InterviewerRatingOfPatientNeedForMedicalTreatment { get; set; }
        public Pregnancystatus PregnancyStatus { get; set; }
        public string InterviewerCommentsDimension2 { get; set; }
        public object[] PastPsychologicalOrEmotionalProblems { get; set; }
        public string OtherPsychologicalProblemsMentionedNote { get; set; }
        public Troubleunderstandingconcentratingrememberingthingssymptoms TroubleUnderstandingConcentratingRememberingThingsSymptoms { get; set; }
        public Hallucinationssymptoms HallucinationsSymptoms { get; set; }
        public Suicidalthoughtssymptoms SuicidalThoughtsSymptoms { get; set; }
        public Thoughtsorurgestofightorhurtsomeonesymptoms ThoughtsOrUrgesToFightOrHurtSomeoneSymptoms { get; set; }
        public Howdifficultproblemsforworkhomeandsocialinteraction HowDifficultProblemsForWorkHomeAndSocialInteraction { get; set; }
        public string InterviewerCommentsDimension3 { get; set; }
        public Concernsaboutpursuingtreatment ConcernsAboutPursuingTreatment { get; set; }
        public string InterviewerCommentsDimension4 { get; set; }
        public Courtlegalcriminalcaseinvolvement CourtLegalCriminalCaseInvolvement { get; set; }
        public Safeplacetolive SafePlaceToLive { get; set; }
        public Accesstotransportation AccessToTransportation { get; set; }
        public Mobilityproblemsmayaffecttreatmentattendance MobilityProblemsMayAffectTreatmentAttendance { get; set; }
        public Dailyroutine DailyRoutine { get; set; }
        public string InterviewerCommentsDimension6 { get; set; }
        public string PreferredName { get; set; }
        public Pronoun Pronoun { get; set; }
        public string SpecifyPronoun { get; set; }
        public object MetadataDto { get; set; }
        public int Version { get; set; }
        public object[] DataErrorInfoCollection { get; set; }
        public string Key { get; set; }
    }
 
    /// <summary>
    /// Holds a rating with its own Min and Max bounds; nothing here checks that Value lies between
    /// them, so callers must clamp or validate it.
    /// </summary>
    public class Interviewerratingofpatientneedformedicaltreatment
    {
        public int Value { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
    }
    #endregion Triage Model
}

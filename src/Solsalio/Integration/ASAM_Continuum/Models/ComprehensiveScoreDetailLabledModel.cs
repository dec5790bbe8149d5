/*
 * Models the labelled score detail for one comprehensive assessment: the root holds the assessment
 * key, a user name, per-dimension string arrays, final recommended levels of care and a
 * DiagnosisResults tree. DiagnosisResults splits into CommonScores, with two int scores and a list
 * of composite scores, and a per-substance block with one object per substance class. Those
 * fourteen substance classes share the same six members but no common base type or interface, so
 * code that reads them must handle each type on its own or use reflection.
 */
namespace Solsalio.Integration.ASAM_Continuum.Models
{
    /// <summary>
    /// AssessmentKey is a string here, while CompletedAssessmentModel.AssessmentKey is a Guid, so
    /// matching the two needs a parse or format step.
    /// </summary>
    public class ComprehensiveScoreDetailLabledModel
    {
        public string AssessmentKey { get; set; }
        public string UserName { get; set; }
        public Diagnosisresults DiagnosisResults { get; set; }
        /// <summary>
        /// Each dimension's scores are plain strings, so a numeric comparison needs parsing by the
        /// caller; an unset array is null, not empty.
        /// </summary>
        public string[] Dimension1WithdrawalScores { get; set; }
        /// <summary>
        /// Dimensions 1 and 2 are string[] here but object[] in
        /// ComprehensiveScoreSummaryLabledModel, so code that reads these arrays can't serve both
        /// models without a conversion.
        /// </summary>
        public string[] Dimension2BiomedicalScores { get; set; }
        public string[] Dimension3EmotionalBehavioralScores { get; set; }
        public string[] Dimension4ReadinessToChangeScores { get; set; }
        public string[] Dimension5RelapsePotentialScores { get; set; }
        public string[] Dimension6LivingEnvironmentScores { get; set; }
        public string[] FinalRecommendedLevelsOfCare { get; set; }
        public string[] Dimensions2Through6Results { get; set; }

        /// <summary>
        /// DataErrorInfoCollection recurs on this root and on three nested levels; each is an
        /// untyped object array, so its elements need casting.
        /// </summary>
        public object[] DataErrorInfoCollection { get; set; }

        public string Key { get; set; }
    }

    /// <summary>
    /// Groups the two kinds of diagnosis scores; either child stays null when it is never set, so
    /// check both before reading deeper.
    /// </summary>
    public class Diagnosisresults
    {
        public Commonscores CommonScores { get; set; }
        public Diagnosticstatisticalmanualofmentaldisorders_5_Scores DiagnosticStatisticalManualOfMentalDisorders_5_Scores { get; set; }

        public object[] DataErrorInfoCollection { get; set; }
        public string Key { get; set; }
    }

    public class Commonscores
    {
        /// <summary>
        /// Both scores are int and default to 0, so a 0 here can't distinguish a real score of zero
        /// from one that was never set.
        /// </summary>
        public int CiwaScore { get; set; }
        public int CinaScore { get; set; }
        /// <summary>
        /// Composite scores are an array of aspect-and-score pairs rather than named fields, so
        /// finding one aspect means searching by its AsiAspect text.
        /// </summary>
        public Addictionseverityindexcompositescore[] AddictionSeverityIndexCompositeScores { get; set; }

        public object[] DataErrorInfoCollection { get; set; }
        public string Key { get; set; }
    }

    public class Addictionseverityindexcompositescore
    {
        public string AsiAspect { get; set; }
        /// <summary>
        /// Score is a float, so values such as 0.1 can't be held exactly; compare with a tolerance
        /// rather than with equality.
        /// </summary>
        public float Score { get; set; }
    }

    /// <summary>
    /// Each substance class has one property of its own type, so adding a substance needs both a
    /// new class and a new property here.
    /// </summary>
    public class Diagnosticstatisticalmanualofmentaldisorders_5_Scores
    {
        public Alcoholanyusescore AlcoholAnyUseScore { get; set; }
        public Heroinscore HeroinScore { get; set; }
        public Methadonescore MethadoneScore { get; set; }
        public Otheropiatesanalgesicsscore OtherOpiatesAnalgesicsScore { get; set; }
        public Barbituratesscore BarbituratesScore { get; set; }
        public Othersedativeshypnoticsscore OtherSedativesHypnoticsScore { get; set; }
        public Cocainescore CocaineScore { get; set; }
        public Stimulantsscore StimulantsScore { get; set; }
        public Cannabisscore CannabisScore { get; set; }
        public Hallucinogensscore HallucinogensScore { get; set; }
        public Solventinhalantsscore SolventInhalantsScore { get; set; }
        public Multipleperdayscore MultiplePerDayScore { get; set; }
        public Nicotinetobaccoscore NicotineTobaccoScore { get; set; }
        public Otherscore OtherScore { get; set; }

        public object[] DataErrorInfoCollection { get; set; }
        public string Key { get; set; }
    }

    public class Alcoholanyusescore
    {
        /// <summary>
        /// IsDependent and DependenceScoreValue are stored separately, and nothing in this class
        /// derives one from the other, so both must be set together.
        /// </summary>
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        /// <summary>
        /// The last-use time is split into a text unit and an int value; read them as a pair, since
        /// the value alone has no scale.
        /// </summary>
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }
    /// <summary>
    /// This class has the same six members as Alcoholanyusescore; any change to that shape must be
    /// repeated in each of the fourteen substance classes to keep them aligned.
    /// </summary>
    public class Heroinscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Methadonescore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Otheropiatesanalgesicsscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Barbituratesscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Othersedativeshypnoticsscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Cocainescore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Stimulantsscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Cannabisscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Hallucinogensscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Solventinhalantsscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Multipleperdayscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    public class Nicotinetobaccoscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }

    /// <summary>
    /// This is the last of the fourteen classes; as in the others, its bools default to false, so
    /// an unset entry reads as never used and not dependent.
    /// </summary>
    public class Otherscore
    {
        public bool IsDependent { get; set; }
        public bool HasImminentWithdrawalPotential { get; set; }
        public int DependenceScoreValue { get; set; }
        public bool SubstanceUseHistoryHasEverUsed { get; set; }
        public string SubstanceUseHistoryLastUsedUnitOfTime { get; set; }
        public int SubstanceUseHistoryLastUsedValue { get; set; }
    }


}

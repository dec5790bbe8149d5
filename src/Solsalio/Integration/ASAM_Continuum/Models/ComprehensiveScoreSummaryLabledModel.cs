/*
 * Models a labelled score summary: the detail model's key, user name, per-dimension arrays and
 * final levels of care, without its diagnosis tree.
 */
namespace Solsalio.Integration.ASAM_Continuum.Models
{
    public class ComprehensiveScoreSummaryLabledModel
    {
        public string AssessmentKey { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Elements of these two arrays come back as object, so callers must cast or convert them,
        /// unlike the string arrays below.
        /// </summary>
        public object[] Dimension1WithdrawalScores { get; set; }
        public object[] Dimension2BiomedicalScores { get; set; }
        public string[] Dimension3EmotionalBehavioralScores { get; set; }
        public string[] Dimension4ReadinessToChangeScores { get; set; }
        public string[] Dimension5RelapsePotentialScores { get; set; }
        public string[] Dimension6LivingEnvironmentScores { get; set; }
        public string[] FinalRecommendedLevelsOfCare { get; set; }

        public object[] DataErrorInfoCollection { get; set; }
        public string[] Dimensions2Through6Results { get; set; }

        public string Key { get; set; }
    }

}

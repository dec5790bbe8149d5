/*
 * Holds one triage scoring result as plain settable properties with no logic. The summary carries
 * the assessment identity, user, timestamps and a nested set of level and qualifier results. Each
 * level or qualifier sits in its own class with a single IsMet flag, so a caller reads, for
 * example, TriageCareLevelQualifierScores.CareLevel_IScore.IsMet. Any nested reference left unset
 * is null, so readers must check each step of that path.
 */
using System;

namespace Solsalio.Integration.ASAM_Continuum.Models
{
   public class TriageScoreSummaryModel
   {
        public string  AssessmentKey { get; set; }
        public string  UserName { get; set; }
        /// <summary>
        /// Both timestamps default to DateTime.MinValue when never assigned. No Kind is fixed here,
        /// so this type alone does not tell local time from UTC.
        /// </summary>
        public System.DateTime  CreatedTimestamp { get; set; }
        public System.DateTime  UpdatedTimestamp { get; set; }
        public Triagecarelevelqualifierscores  TriageCareLevelQualifierScores { get; set; }
        /// <summary>
        /// The element type is object, so entries have no typed shape. This collection is separate
        /// from the one on the nested score set.
        /// </summary>
        public object  [] DataErrorInfoCollection { get; set; }
        public string  Key { get; set; }
    }

    public class Triagecarelevelqualifierscores
    {
        public Carelevel_0_5Score  CareLevel_0_5Score { get; set; }
        public Carelevel_IIIscore  CareLevel_IIIScore { get; set; }
        public Carelevel_IIscore  CareLevel_IIScore { get; set; }
        public Carelevel_Iscore  CareLevel_IScore { get; set; }
        public Carelevel1exceptsta  CareLevel1ExceptSTA { get; set; }
        public Carelevel2exceptsta  CareLevel2ExceptSTA { get; set; }
        public Carelevel_Ivscore  CareLevel_IVScore { get; set; }
        public Carelevel_Nonpatientreferelsewherescore  CareLevel_NonPatientReferElsewhereScore { get; set; }
        public Carelevel_Nonpatientreferlevel_I_Score  CareLevel_NonPatientReferLevel_I_Score { get; set; }
        public Carelevel_OTS  CareLevel_OTS { get; set; }
        public Carelevel_Pregnantots  CareLevel_PregnantOTS { get; set; }
        public Qualifier_Biomedicallyenhancedscore  Qualifier_BiomedicallyEnhancedScore { get; set; }
        public Qualifier_Cooccurringcapablescore  Qualifier_CoOccurringCapableScore { get; set; }
        public Qualifier_Cooccurringenhancedscore  Qualifier_CoOccurringEnhancedScore { get; set; }
        public Qualifier_Withdrawalmanagementscore  Qualifier_WithdrawalManagementScore { get; set; }
        /// <summary>
        /// This is a plain bool, unlike the wrapper objects above, so it defaults to false rather
        /// than being null.
        /// </summary>
        public bool  ShelterTransportationAmbulation { get; set; }
        public object  [] DataErrorInfoCollection { get; set; }
        public string  Key { get; set; }
    }

    /// <summary>
    /// Every wrapper below has this same shape. IsMet is false by default once the object exists,
    /// which differs from the wrapper itself being null.
    /// </summary>
    public class Carelevel_0_5Score
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel_IIIscore
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel_IIscore
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel_Iscore
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel1exceptsta
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel2exceptsta
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel_Ivscore
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel_Nonpatientreferelsewherescore
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel_Nonpatientreferlevel_I_Score
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel_OTS
    {
        public bool  IsMet { get; set; }
    }

    public class Carelevel_Pregnantots
    {
        public bool  IsMet { get; set; }
    }

    public class Qualifier_Biomedicallyenhancedscore
    {
        public bool  IsMet { get; set; }
    }

    public class Qualifier_Cooccurringcapablescore
    {
        public bool  IsMet { get; set; }
    }

    public class Qualifier_Cooccurringenhancedscore
    {
        public bool  IsMet { get; set; }
    }

    public class Qualifier_Withdrawalmanagementscore
    {
        public bool  IsMet { get; set; }
    }
    /// <summary>
    /// Declares clearing all error info, or only the entry for one named property. No type in this
    /// file implements it.
    /// </summary>
    public interface IValidatedObject
    {
        void ClearAllDataErrorInfo();
        void RemoveDataErrorInfo(string propertyName);

    }

}

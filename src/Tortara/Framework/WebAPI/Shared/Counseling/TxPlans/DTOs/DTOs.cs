using Tortara.Framework.WebAPI.Counseling;
using System;

namespace Tortara.Framework.WebAPI.Shared.Counseling.TxPlans.DTOs
{
    /// <summary>
    /// Data object to house a TxPlanCollection.
    /// </summary>
    public class TXPlanCollectionDTO
    {
        /// <summary>
        /// The flags below control how much of the collection is loaded. RetrieveSubItems pulls
        /// child items, and GetDeleted includes soft-deleted rows.
        /// </summary>
        public int CaseNoteTypeID { get; set; }
        public TxPlanCollection? TxPlanCollection { get; set; }
        public bool RetrieveSubItems { get; set; }
        public bool GetDeleted { get; set; }
    }

    /// <summary>
    /// Database Transfer Object representing a single Tx Plan.
    /// </summary>
    public class TxPlanDTO
    {
        /// <summary>
        /// default! silences the null warning only. Callers must assign Plan before use.
        /// </summary>
        public TxPlan Plan { get; set; } = default!;

        public bool GetDeleted { get; set; }
    }

    /// <summary>
    /// Database Transfer object representing a collection of Tx Plan Goals.
    /// </summary>
    public class TxPlanGoalCollectionDTO
    {
        /// <summary>
        /// Must be set by the caller. GetInterventions also loads interventions under each goal.
        /// </summary>
        public TxPlanGoalCollection GoalCollection { get; set; } = default!;
        public bool GetDeleted { get; set; }

        public bool GetInterventions { get; set; }
    }

    /// <summary>
    /// Database Transfer object representing a collection of Tx Plan Methods.
    /// </summary>
    public class TxPlanMethodCollectionDTO
    {
        public TxPlanMethodCollection MethodCollection { get; set; } = default!;

        public bool GetDeleted { get; set; }
    }

    /// <summary>
    /// Database Transfer Object representing a Collection of Tx Plan Outcomes.
    /// </summary>
    public class TxPlanOutcomeCollectionDTO
    {
        public TxPlanOutcomeCollection OutcomeCOllection { get; set; } = default!;
        public bool GetDeleted { get; set; }
    }

    /// <summary>
    /// Database Transfer Object representing a Collection of Tx Plan Problems.
    /// </summary>
    public class TxPlanProblemCollectionDTO
    {
        /// <summary>
        /// Public fields, not properties, so serializers that read only properties will skip them.
        /// problemCol must be assigned before use.
        /// </summary>
        public TxPlanProblemCollection problemCol = default!;
        public bool retrieveInterventions = default!;
        public bool retrieveMethods = default!;
        public bool retrieveOutcomes = default!;
        public bool getDeleted = default!;
    }
}

namespace Solsalio.Client
{
    /// <summary>
    /// What AssessmentWebHost shows: an assessment, or a SmartNote (whose unsaved changes are asked
    /// about on closing). Callers pass it as the fourth display argument.
    /// </summary>
    public enum AssessmentWebHostFormMode
    {
        enuAssessment = 0,
        enuSmartNote = 1
    }
}

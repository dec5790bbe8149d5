namespace Solsalio.Client
{
    /// <summary>
    /// Security ids the case notes screen checks: editing notes past the edit window is an
    /// administrative function (security type 7).
    /// </summary>
    public static class ClientEnumerators
    {
        public enum SecurityObject
        {
            CASE_NOTE_EDIT = 7
        }

        public enum CaseNoteEditSecurity
        {
            Edit_Old_Notes = 1
        }
    }
}

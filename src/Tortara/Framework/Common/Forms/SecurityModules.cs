namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// Security types the screens check rights under (the first argument of the
    /// SecurityAccessCollection Has...Permission checks): 1 is a screen's own object
    /// (CommonEnumerators.SecurityType.Screen), 7 the override rights.
    /// </summary>
    public static class SecurityModules
    {
        public const short Client = 1;
        public const short CounselorCollectionsList = 1;
        public const short PHARMACY_MODULE = 1;
        public const short MEDICATION_DISPENSING = 7;
    }
}

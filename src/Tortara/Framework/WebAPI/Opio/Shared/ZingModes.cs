namespace Tortara.Framework.WebAPI.Opio.Shared
{
    /// <summary>
    /// These represent the Official Zing config file values, should these ever need to be amended (NOT LIKELY EVER!), may need to consider how we 
    /// handle backwards compatibility
    /// </summary>
    public static class ZingModes
    {
        /// <summary>
        /// These strings are compared as exact config-file text, so spelling, spacing and case must
        /// stay exactly as they are.
        /// </summary>
        public const string AllDoses = "All Doses";
        public const string BatchTakeouts = "Batch Takeouts";
        public const string BatchAll = "Batch All";
        public const string Disabled = "";
    }
}

namespace Solsalio.Common
{
    /// <summary>
    /// Application-wide values the screens compare preferences against.
    /// </summary>
    public class CommonApp
    {
        /// <summary>
        /// Values of the RegionVersion preference outside the default: 2 the UK (European)
        /// version, 3 the Australian (Medicare) version.
        /// </summary>
        public enum RegionVersion
        {
            EUROPEAN = 2,
            AUSTRALIAN = 3
        }
    }
}

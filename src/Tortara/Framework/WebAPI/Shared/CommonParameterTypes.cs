namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Object types common_parameter_retrieve_p reads saved parameters for: 2 a report's default
    /// values for the user (as the report part and the treatment plan screens pass it).
    /// </summary>
    public enum CommonParameterTypes
    {
        REPORT_DEFAULT_USER = 2
    }
}

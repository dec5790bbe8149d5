namespace Tortara.Framework.WebAPI.Shared.DataExport
{
    /// <summary>
    /// Zero-based, so an unset source type reads as view.
    /// </summary>
    public enum DataSourceType
    {
        view = 0,
        table = 1,
        procedure = 2,
        custom = 3,
        // kinds the export screens also name
        Stream = 4,
        Temp = 5,
        Fixed = 6,
        Dynamic = 7,
        Standard = 8
    }
}

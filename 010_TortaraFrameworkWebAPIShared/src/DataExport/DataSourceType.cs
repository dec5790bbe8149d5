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
        custom = 3
    }
}

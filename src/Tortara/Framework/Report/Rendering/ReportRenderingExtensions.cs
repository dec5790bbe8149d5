namespace Tortara.Framework.Report.Rendering
{
    /// <summary>
    /// The report server's rendering extensions. ReportRenderer sends the member name as the render
    /// format, so each name must equal an extension name on the server.
    /// </summary>
    public enum ReportRenderingExtensions
    {
        PDF,
        XML,
        CSV,
        IMAGE,
        HTML32,
        HTML4,
        HTML5,
        MHTML,
        EXCEL,
        EXCELOPENXML,
        NULL
    }
}

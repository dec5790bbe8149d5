namespace Tortara.Framework.Report.Rendering
{
    /// <summary>
    /// The picture kind asked for when a report is rendered as an image.
    /// </summary>
    public enum ReportRenderImageOutputFormats
    {
        Color,
        JPEG,
        PNG_png
    }
}

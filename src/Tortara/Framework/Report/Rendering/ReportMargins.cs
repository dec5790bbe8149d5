namespace Tortara.Framework.Report.Rendering
{
    /// <summary>
    /// Page margins in inches; ReportRenderer writes them into the device info as MarginTop etc.
    /// </summary>
    public class ReportMargins
    {
        public float Top { get; set; }
        public float Bottom { get; set; }
        public float Left { get; set; }
        public float Right { get; set; }
    }
}

/*
 * Kinds of item included in a chart export, numbered 1 to 5.
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement
{
    public enum ChartExportTypes
    {
        Document = 1,
        TemplatePDF = 2,
        AssessmentReport = 3,
        SectionReport = 4,
        ItemReport = 5
    }
}

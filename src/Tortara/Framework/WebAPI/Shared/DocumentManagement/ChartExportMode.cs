/*
 * Chart export output: one full PDF (0) or a zipped directory (1).
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement
{
    public enum ChartExportMode
    {
        FullPDF = 0,
        ZipDirectory = 1
    }
}

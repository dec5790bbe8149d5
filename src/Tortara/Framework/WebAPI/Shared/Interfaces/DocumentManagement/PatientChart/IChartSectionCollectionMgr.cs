/*
 * Reads chart sections, either by a nullable tab id or in a form for a grid, and saves or deletes
 * one section for an int result.
 */
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.DocumentManagement.PatientChart
{
    public interface IChartSectionCollectionMgr
    {
        ChartSectionCollection GetChartSections(int? tabID);
        ChartSectionCollection GetChartSectionsForGrid();
        int SaveChartSection(ChartSection chartSection);
        int DeleteChartSection(ChartSection chartSection);
    }
}

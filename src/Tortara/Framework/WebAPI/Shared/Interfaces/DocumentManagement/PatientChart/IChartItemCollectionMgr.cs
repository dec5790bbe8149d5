/*
 * Reads patient chart items selected by a ChartItemCollectionDTO, saves one item, and deletes one
 * by a bare int id. Save and delete return an int.
 */
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.DocumentManagement.PatientChart
{
  public interface IChartItemCollectionMgr 
  {
    ChartItemCollection GetChartItems(ChartItemCollectionDTO dto);
    int SaveChartItem(ChartItem chartItem);
    int DeleteChartItem(int id);
  }
}

/*
 * Returns chart signature items that match a signature object type id, subtype id and key id.
 */
using Tortara.Framework.WebAPI.Shared.DocumentManagement.PatientChart;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.DocumentManagement.PatientChart
{
  public interface IChartSignatureItemCollectionMgr
  {
    ChartSignatureItemCollection GetChartSignatureItems(int signature_object_type_id, int signature_object_subtype_id, int key_id);
  }
}

/*
 * Returns the holiday collection for one site id.
 */
using Tortara.Framework.WebAPI.Shared.Holidays;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Holidays
{
  public interface IHolidayCollectionMgr 
  {
    HolidayCollection GetHolidayCollection(int site_id);
  }
}

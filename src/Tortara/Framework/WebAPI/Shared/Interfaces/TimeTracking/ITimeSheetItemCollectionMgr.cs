/*
 * Reads one user's time sheet items between two dates, and saves one item, getting an item back.
 */
using System;
namespace Tortara.Framework.WebAPI.Shared.Interfaces.TimeTracking
{
	public interface ITimeSheetItemCollectionMgr
	{
		TimeSheetItemCollection GetTimeSheetItemCollection(Int32 userID, DateTime startDate, DateTime endDate);
		TimeSheetItem SaveTimeSheetItem(TimeSheetItem item);
	}

}

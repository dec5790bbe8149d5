/*
 * Contract for reading pump activity on a date, optionally narrowed by workstation and user, and
 * for saving one record.
 */
using System;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Inventory.Shared;

namespace Tortara.Framework.WebAPI.Inventory.Shared.Interfaces
{
    public interface IPumpActivity
    {
        List<PumpActivity> GetPumpActivity(DateTime activityDate, string workstationName = null, int userID = 0);
        void SavePumpActivity(PumpActivity activity);
    }
}

using System;
using System.Linq;

namespace Tortara.Framework.WebAPI.Inventory.Shared
{
    /// <summary>Represents a PumpActivity object from BFS.</summary>
    public class PumpActivity
    {
        /// <summary>Since we store this information off in the BFS.BFSUpdate table, we need to store off the user that is
        /// associated with the activity.</summary>
        public int UserID { get; set; }

        /// <summary>This is the ID of the entry in BFS.BFSUpdate where this information will be inserted.</summary>
        public int ID { get; set; }

        /// <summary>The Node Name of the workstation that this activity occurred on.</summary>
        public string WorkstationName { get; set; }

        /// <summary>This is the pump activity type.  Can be Pump_Start, Pump_Idle, Pump_Shutdown, Pump_SinglePointCalibration,
        /// Pump_FivePointCalibration.</summary>
        public int PumpActivityType { get; set; }

        /// <summary>The timestamp that this information applies to.</summary>
        public DateTime TimeStamp { get; set; }

        /// <summary>Debug note (used to record changes to infusion rates).</summary>
        public string DebugNote { get; set; }

    }
}

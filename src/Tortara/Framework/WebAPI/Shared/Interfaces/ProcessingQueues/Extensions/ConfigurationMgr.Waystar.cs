using Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues;
using Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues.Extensions;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;
using System;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues.Extensions
{
    /// <summary>
    /// Extensions to ease the retrieval of system queues. The GUIDs must remain fixed so are encapsulated
    /// </summary>
    public static class ProcessingQueueMgrExtensions
    {
        /// <summary>
        /// Gets the queue defined for the export processing of X12 835/837 files
        /// </summary>
        public static ProcessingQueue GetWaystarExportQueue(this IProcessingQueueMgr pqManager)
        {
            // A new instance is built on every call. Compare queues by ProcessingQueueId, not by
            // reference.
            return new ProcessingQueue
            {
                ProcessingQueueId = new Guid("650376E2-AE3B-4CF6-BC1F-94BAD01F6379"),
                Name = "Waystar (Export)",
                Active = true,
                System = true,
                Deleted = false,
                QueueType = ProcessingQueueTypeMgrExtensions.Get835_837QueueType(null!),
            };
        }
    }

    /// <summary>
    /// Extensions to ease the retrieval of system queue types. The GUIDs must remain fixed so are encapsulated
    /// </summary>
    public static class ProcessingQueueTypeMgrExtensions
    {
        /// <summary>
        /// Returns the queue type used for the export of X12 835/837 files
        /// </summary>
        public static ProcessingQueueType Get835_837QueueType(this IProcessingQueueTypeMgr pqtManager)
        {
            // This GUID must match the stored queue type row. Changing it orphans existing queues.
            ProcessingQueueType pType = new ProcessingQueueType(new Guid("10000001-3F82-431C-89B9-6AE16CB4544C"), "835/837 Files", true, true, false);
            return pType;
        }

        /// <summary>
        /// Returns the queue type used for X12 277 files
        /// </summary>
        public static ProcessingQueueType Get277QueueType(this IProcessingQueueTypeMgr pqtManager)
        {
            // Fixed GUID, like the 835/837 type. It must stay stable across releases.
            ProcessingQueueType pType = new ProcessingQueueType(new Guid("10000001-f77f-4302-8aa7-912ea41f1659"), "277 Files", true, true, false);
            return pType;
        }
    }
}

/*
 * Manages processing queue items keyed by Guid: fetch one, enumerate many with filters, and save
 * or delete one without a return value.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues
{
  public interface IProcessingQueueItemMgr
  {
    Shared.ProcessingQueues.ProcessingQueueItem GetProcessingQueueItem(Guid id);

    /// <summary>
    /// Every filter is optional and defaults to null.
    /// </summary>
    IEnumerable<Shared.ProcessingQueues.ProcessingQueueItem> GetProcessingQueueItems(Shared.ProcessingQueues.ProcessingQueue queue = null, Boolean? active = null, Boolean? processed = null, Boolean? deleted = null);

    void SaveProcessingQueueItem(Shared.ProcessingQueues.ProcessingQueueItem pqi);
    void DeleteProcessingQueueItem(Shared.ProcessingQueues.ProcessingQueueItem pq);
  }
}

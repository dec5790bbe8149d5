/*
 * A list of processing queue items that can also index and locate items by Guid and add several
 * items at once.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.ProcessingQueues
{
  public interface IProcessingQueueItemCollection : IList<ProcessingQueueItem>
  {
    ProcessingQueueItem this[Guid id] { get; set; }
    int IndexOf(Guid id);


    void AddRange(IEnumerable<ProcessingQueueItem> items);
  }


}

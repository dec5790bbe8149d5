/*
 * Manages processing queue types keyed by Guid: fetch one, enumerate them, and save or delete one
 * without a return value.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues
{
  public interface IProcessingQueueTypeMgr
  {
    Shared.ProcessingQueues.ProcessingQueueType GetProcessingQueueType(Guid id);

    /// <summary>
    /// The active, system and deleted filters are optional and default to null.
    /// </summary>
    IEnumerable<Shared.ProcessingQueues.ProcessingQueueType> GetProcessingQueueTypes(Boolean? active = null, Boolean? system = null, Boolean? deleted = null);

    void SaveProcessingQueueType(Shared.ProcessingQueues.ProcessingQueueType  pqType);
    void DeleteProcessingQueueType(Shared.ProcessingQueues.ProcessingQueueType pqType);
  }
}

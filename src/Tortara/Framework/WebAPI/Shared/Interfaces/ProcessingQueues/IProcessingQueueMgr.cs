/*
 * Manages processing queues keyed by Guid: fetch one, enumerate them, and save or delete one
 * without a return value.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues
{
	public interface IProcessingQueueMgr
	{
		Shared.ProcessingQueues.ProcessingQueue GetProcessingQueue(Guid id);

		/// <summary>
		/// All four filters are optional and default to null.
		/// </summary>
		IEnumerable<Shared.ProcessingQueues.ProcessingQueue> GetProcessingQueues(Shared.ProcessingQueues.ProcessingQueueType pqType = null, Boolean? active = null, Boolean? system = null, Boolean? deleted = null);

		void SaveProcessingQueue(Shared.ProcessingQueues.ProcessingQueue pq);
		void DeleteProcessingQueue(Shared.ProcessingQueues.ProcessingQueue pq);

	}
}

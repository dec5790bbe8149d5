/*
 * Lists all scheduled tasks, saves one (returning a task) and deletes one by id.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
  public interface ITaskScheduler 
  {
    List<ScheduledTask> GetAllTasks();
    ScheduledTask SaveTask(ScheduledTask task);
    int DeleteTask(int taskID);
  }
}

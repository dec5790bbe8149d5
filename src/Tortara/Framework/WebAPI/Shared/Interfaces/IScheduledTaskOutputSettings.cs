/*
 * Loads the output settings of one scheduled task by id, and saves settings, getting a settings
 * object back.
 */
using Tortara.Framework.WebAPI.Shared.TaskScheduler;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
  public interface IScheduledTaskOutputSettings 
  {
    ScheduledTaskOutputSettings GetOutputSettingsForTask(int scheduledTaskID);
    ScheduledTaskOutputSettings SaveOutputSettingsForTask(ScheduledTaskOutputSettings settings);
  }
}

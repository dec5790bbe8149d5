/*
 * Lists the nightly processes and runs all server processes from a NightlyProcessCollectionDTO,
 * returning an int.
 */
using Tortara.Framework.WebAPI.Shared.NightlyProcesses;
using Tortara.Framework.WebAPI.Shared.NightlyProcesses.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.NightlyProcesses
{
  public interface INightlyProcessCollectionMgr
  {
    NightlyProcessCollection GetNightlyProcessCollection();
    int RunAllServerProcesses(NightlyProcessCollectionDTO dto);
  }
}

/*
 * Runs one nightly process described by a NightlyProcessDTO, returning an int.
 */
using Tortara.Framework.WebAPI.Shared.NightlyProcesses.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.NightlyProcesses
{
  public interface INightlyProcessMgr
  {
    int RunProcess(NightlyProcessDTO dto);
  }
}

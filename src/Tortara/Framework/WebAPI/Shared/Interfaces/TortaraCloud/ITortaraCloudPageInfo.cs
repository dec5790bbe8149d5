/*
 * Returns the list of cloud page info objects; the call takes no arguments.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.TortaraCloud;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.TortaraCloud
{
  public interface ITortaraCloudPageInfo
  {
    List<TortaraCloudPageInfo> GetCloudPages();
  }
}

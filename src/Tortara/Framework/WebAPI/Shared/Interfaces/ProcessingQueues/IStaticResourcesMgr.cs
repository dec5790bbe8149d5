/*
 * Looks up static resources by Guid or by name, or lists them all, and carries a settable
 * FeatureType string.
 */
using System;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Shared.Classes.StaticResources;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues
{
  public interface IStaticResourcesMgr
  {
    String FeatureType { get; set; }
    StaticResource GetStaticResource (Guid id);
    StaticResource GetStaticResource (String name);
    List<StaticResource> GetStaticResources ();

  }
}

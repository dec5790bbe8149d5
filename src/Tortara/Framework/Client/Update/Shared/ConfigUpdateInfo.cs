/*
 * Carries the result of a config update check: the new version, whether it is available, and the
 * assembly binding entries that go with it.
 */
using Tortara.Framework.Client.Update.Shared.Classes.BindingClasses;
using System;
using System.Collections.Generic;

namespace Tortara.Framework.Client.Update.Shared
{
    public class ConfigUpdateInfo
    {
        public List<AssemblyBinding> AssemblyBindings { get; set; }
        public Version Version { get; set; }
        public bool UpdateAvailible { get; set; }
    }
}

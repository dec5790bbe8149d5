/*
 * Wraps one dependent-assembly entry so it can be held in a list of bindings.
 */
namespace Tortara.Framework.Client.Update.Shared.Classes.BindingClasses
{
    public class AssemblyBinding
    {
        public DependentAssembly DependentAssembly { get; set; }
    }
}

/*
 * Joins an assembly's identity with the version redirect that belongs to it.
 */
namespace Tortara.Framework.Client.Update.Shared.Classes.BindingClasses
{
    public class DependentAssembly
    {
        public AssemblyIdentity AssemblyIdentity { get; set; }
        public BindingRedirect BindingRedirect { get; set; }
    }
}

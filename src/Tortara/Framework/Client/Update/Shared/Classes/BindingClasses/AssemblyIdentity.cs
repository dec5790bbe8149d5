/*
 * Identifies an assembly by name, public key token and culture, each a plain string.
 */
namespace Tortara.Framework.Client.Update.Shared.Classes.BindingClasses
{
    public class AssemblyIdentity
    {
        public string Name { get; set; }
        public string PublicKeyToken { get; set; }
        public string Culture { get; set; }
    }
}

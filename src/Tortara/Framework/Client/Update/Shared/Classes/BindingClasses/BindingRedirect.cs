/*
 * Pairs an old and a new version, both kept as unparsed strings.
 */
namespace Tortara.Framework.Client.Update.Shared.Classes.BindingClasses
{
    public class BindingRedirect
    {
        public string oldVersion { get; set; }
        public string newVersion { get; set; }
    }
}

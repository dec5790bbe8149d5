// Stand-in for Keyoti's RapidSpell library, written from the project's callers (the framework's
// SdiChildDoc and BaseNewEmailForm, Tortara.Framework.Forms), which set a key on it before building the spell
// components. The stand-in has no licensing of its own: the key is only kept.
namespace Keyoti.RapidSpell
{
    public class ComClientInteropSupport
    {
        public string Key { get; set; }
    }
}

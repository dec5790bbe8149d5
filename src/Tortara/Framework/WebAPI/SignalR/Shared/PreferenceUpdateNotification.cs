/*
 * Mutable carrier pairing a preference ID with its new string value and a system-only flag.
 */
namespace Tortara.Framework.WebAPI.SignalR.Shared
{
    public class PreferenceUpdateNotification
    {
        public int PreferenceID { get; set; }

        public string PreferenceValue { get; set; }

        public bool SystemOnly { get; set; }
    }
}

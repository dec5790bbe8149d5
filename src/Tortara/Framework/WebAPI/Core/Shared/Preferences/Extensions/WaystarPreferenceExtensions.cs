/*
 * Reports whether a Preferences collection holds non-blank values for both the Waystar username
 * and password preferences.
 */
using System;

namespace Tortara.Framework.WebAPI.Core.Shared.Preferences.Extensions
{
    public static class WaystarPreferenceExtensions
    {
        private const string PREF_WS_USERNAME = "WaystarUsername";
        private const string PREF_WS_PASSWORD = "WaystarPassword";

        public static bool IsWaystarConfigured(this Preferences preferences)
        {
            if (preferences == null)
            {
                throw new ArgumentNullException(nameof(preferences));
            }

            // A missing name makes GetPreference return null, which counts as unconfigured; two
            // entries sharing a name make its SingleOrDefault lookup throw.
            return !string.IsNullOrWhiteSpace(preferences.GetPreference(PREF_WS_USERNAME)) && !string.IsNullOrWhiteSpace(preferences.GetPreference(PREF_WS_PASSWORD));
        }
    }
}

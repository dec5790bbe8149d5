/*
 * Contract for listing all preferences and saving a single Preference.
 */
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;

namespace Tortara.Framework.WebAPI.Core.Shared
{
    public interface IPreferenceService
    {
        List<Preference> GetPreferences();

        void SavePreference(Preference pref);
    }
}

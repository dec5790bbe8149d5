using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Core.Shared.Preferences
{
    /// <summary>
    /// PreferenceHelper abstracts the complexities of proxying remote Tortara Business Facade preferences to simple calls.
    /// Preferences are a form of internal client state/configuration. Using a sole client side helper object abstracts out also
    /// preference data retrieval.
    /// 
    /// This version of the helper is different to other versions due to the system reliance on a pre-pop of preferences.
    /// ie. Unlike the other implementations, the client will ALWAYS require the full set of preferences locally. 
    /// </summary>
    public class PreferenceHelper
    {
        /// <summary>
        /// Holds the caller's list itself rather than a copy, so changes made to that list after
        /// construction show up in every lookup here.
        /// </summary>
        private List<Preference> _preferences;

        #region public methods

        // constructor

        public PreferenceHelper(List<Preference> prefCol)
        {
            _preferences = prefCol;
        }

        /// <summary>
        /// Gets the Preference by ID 
        /// </summary>
        /// <param name="id">Preference ID</param>
        /// <returns>a string representation of the preference value</returns>
        public string GetPreference(int id)
        {
            try
            {
                // SingleOrDefault throws InvalidOperationException when two entries share this ID,
                // so IDs must be unique in the list; no match gives null.
                Preference preference = _preferences.Where(p =>
                    p.ID == id
                    ).SingleOrDefault();

                if (preference != null)
                {
                    return preference.PreferenceValue;
                }
                else
                {
                    // Null means no entry with this ID; an entry whose value is null also returns
                    // null, so the two cases can't be told apart here.
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Preference by Name
        /// </summary>
        /// <param name="name">Preference Name</param>
        /// <returns>a string representation of the preference value</returns>
        public string GetPreference(string name)
        {
            try
            {
                // Names match ignoring case but not trailing spaces, unlike
                // Preferences.GetPreference(string), which trims the end first. Any entry with a
                // null PreferenceName makes the lookup throw NullReferenceException, as does a
                // null name argument.
                Preference preference = _preferences.Where(p =>
                    p.PreferenceName.ToLower() == name.ToLower()
                    ).SingleOrDefault();

                if (preference != null)
                {
                    return preference.PreferenceValue;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Preference by ID and returns as a bool (converted)
        /// </summary>
        /// <param name="preferenceID">Preference ID</param>
        /// <returns>Boolean value of the preference</returns>
        public bool GetBoolPreference(int preferenceID)
        {
            try
            {
                // Boolean.Parse accepts only "True" or "False" in any case, with surrounding
                // spaces allowed. A missing preference passes null and throws
                // ArgumentNullException, and any other text throws FormatException.
                return Boolean.Parse(this.GetPreference(preferenceID));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Preference by Name and returns as a bool (converted)
        /// </summary>
        /// <param name="preferenceName">Preference Name</param>
        /// <returns>Boolean value of the preference</returns>
        public bool GetBoolPreference(string preferenceName)
        {
            try
            {
                return Boolean.Parse(this.GetPreference(preferenceName));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Preference by ID and returns as an int (converted)
        /// </summary>
        /// <param name="preferenceID">Preference ID</param>
        /// <returns>Int value of the preference</returns>
        public int GetIntPreference(int preferenceID)
        {
            try
            {
                // Int32.Parse uses the current culture and throws on null, non-numeric or
                // out-of-range text, for example "3.0" or "2147483648".
                return Int32.Parse(this.GetPreference(preferenceID));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Preference by Name and returns as an int (converted)
        /// </summary>
        /// <param name="preferenceName">Preference Name</param>
        /// <returns>Int value of the preference</returns>
        public int GetIntPreference(string preferenceName)
        {
            try
            {
                return Int32.Parse(this.GetPreference(preferenceName));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Preference by ID and returns as a double (converted)
        /// </summary>
        /// <param name="preferenceID">Preference ID</param>
        /// <returns>Double value of the preference</returns>
        public double GetDoublePreference(int preferenceID)
        {
            try
            {
                // Double.Parse uses the current culture, so "1.5" reads as 15 or fails where the
                // comma is the decimal separator.
                return Double.Parse(this.GetPreference(preferenceID));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the Preference by Name and returns as a double (converted)
        /// </summary>
        /// <param name="preferenceName">Preference Name</param>
        /// <returns>Double value of the preference</returns>
        public double GetDoublePreference(string preferenceName)
        {
            try
            {
                return Double.Parse(this.GetPreference(preferenceName));
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}

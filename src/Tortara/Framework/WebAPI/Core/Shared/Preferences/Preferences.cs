using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Tortara.Framework.WebAPI.Core.Shared.Preferences
{
    // Acts as a typed ICollection with helper methods


    public class Preferences : List<Preference>
    {
        #region constant

        #region column constants

        /// <summary>
        /// Lists the columns in the order FillPreferences reads them; rows are read by column name,
        /// so reordering these values has no effect on loading.
        /// </summary>
        private enum enuPreferences
        {
            colId,
            colTypeId,
            colCategoryId,
            colTypeDesc,
            colName,
            colValue,
            colDescription,
            colDisplayDescription,
            colDataType,
            colCategoryDescription,
            colSequenceNumber,
            colCodeTableLookup,
            colCodeTableLookupTable,
            colLookupTable,
            colFilterColumnName,
            colFilterColumnValue,
            colDisplayTypeId,
            colFillControl,
            colHeight,
            colWidth,
            colControlType,
            colMinimumValue,
            colMaximumValue,
            colRequired,
            colSystemOnly,
            colChangeCtr
        }


        #endregion
        private string CLASS_NAME = "Preferences";
        #endregion

        #region constructors


        /// <summary>
        /// Copies the given entries into this list; a null argument throws ArgumentNullException
        /// from AddRange.
        /// </summary>
        public Preferences(List<Preference> prefs)
        {
            this.AddRange(prefs);
        }

        #endregion

        /// <summary>
        /// Returns the List of preferences held by this collection
        /// </summary>            
        /// <returns>List of Objects of type Preference</returns>                       
        public List<Preference> GetPreferencesList()
        {
            // Returns this instance rather than a copy, so anything the caller adds or removes
            // changes the cache.
            return this;
        }

        /// <summary>
        /// Adds the preferences read from the first table of the DataSet
        /// </summary>
        public void FillPreferences(DataSet dsPref)
        {
            try
            {
                // Only the first table is read. A DataSet with no tables throws
                // IndexOutOfRangeException, while an empty table adds nothing.
                if (dsPref.Tables[0].Rows.Count > 0)
                {

                    // Rows are appended, not merged, so filling twice or filling after the
                    // constructor list can duplicate IDs and names, and single-match lookups will
                    // then throw.
                    foreach (DataRow dr in dsPref.Tables[0].Rows)
                    {
                        Preference pref = new Preference();
                        // Reading a column the table lacks throws ArgumentException, so every
                        // named column must be present even when its values are null. DBNull
                        // values leave the property at its default.
                        if (dr["id"] != null && dr["id"] != System.DBNull.Value)
                        {
                            // Numbers go through ToString and then Convert.ToInt32, so a decimal
                            // value such as 2.0 in this column throws FormatException.
                            pref.ID = Convert.ToInt32(dr["id"].ToString());
                        }
                        if (dr["preference_type_id"] != null && dr["preference_type_id"] != System.DBNull.Value)
                        {
                            pref.PreferenceTypeId = Convert.ToInt32(dr["preference_type_id"].ToString());
                        }
                        if (dr["preference_category_id"] != null && dr["preference_category_id"] != System.DBNull.Value)
                        {
                            pref.PreferenceCategoryID = Convert.ToInt32(dr["preference_category_id"].ToString());
                        }
                        if (dr["preference_type_desc"] != null && dr["preference_type_desc"] != System.DBNull.Value)
                        {
                            pref.PreferenceTypeDesc = dr["preference_type_desc"].ToString();
                        }
                        if (dr["preference_name"] != null && dr["preference_name"] != System.DBNull.Value)
                        {
                            pref.PreferenceName = dr["preference_name"].ToString();
                        }
                        if (dr["preference_value"] != null && dr["preference_value"] != System.DBNull.Value)
                        {
                            pref.PreferenceValue = dr["preference_value"].ToString();
                        }
                        if (dr["preference_description"] != null && dr["preference_description"] != System.DBNull.Value)
                        {
                            pref.PreferenceDescription = dr["preference_description"].ToString();
                        }
                        if (dr["preference_display_description"] != null && dr["preference_display_description"] != System.DBNull.Value)
                        {
                            pref.PreferenceDisplayDescription = dr["preference_display_description"].ToString();
                        }
                        if (dr["preference_datatype"] != null && dr["preference_datatype"] != System.DBNull.Value)
                        {
                            pref.PreferenceDataType = dr["preference_datatype"].ToString();
                        }
                        if (dr["preference_category_desc"] != null && dr["preference_category_desc"] != System.DBNull.Value)
                        {
                            pref.PreferenceCategoryDesc = dr["preference_category_desc"].ToString();
                        }
                        if (dr["sequence_number"] != null && dr["sequence_number"] != System.DBNull.Value)
                        {
                            pref.SequenceNumber = Convert.ToInt32(dr["sequence_number"].ToString());
                        }
                        if (dr["codetable_lookup"] != null && dr["codetable_lookup"] != System.DBNull.Value)
                        {
                            // Convert.ToBoolean on text accepts only "True" or "False", so a bit
                            // column stored as 1 or 0 read back as "1" would throw.
                            pref.CodeTableLookup = Convert.ToBoolean(dr["codetable_lookup"].ToString());
                        }
                        if (dr["preference_codetable_lookup_table"] != null && dr["preference_codetable_lookup_table"] != System.DBNull.Value)
                        {
                            pref.PreferenceCodeTableLookupTable = dr["preference_codetable_lookup_table"].ToString();
                        }
                        if (dr["preference_value_lookup_table"] != null && dr["preference_value_lookup_table"] != System.DBNull.Value)
                        {
                            pref.PreferenceValueLookupTable = dr["preference_value_lookup_table"].ToString();
                        }
                        if (dr["preference_filter_column_name"] != null && dr["preference_filter_column_name"] != System.DBNull.Value)
                        {
                            pref.PreferenceFilterColumnName = dr["preference_filter_column_name"].ToString();
                        }
                        if (dr["preference_filter_column_value"] != null && dr["preference_filter_column_value"] != System.DBNull.Value)
                        {
                            pref.PreferenceFilterColumnValue = dr["preference_filter_column_value"].ToString();
                        }
                        if (dr["preference_display_type_id"] != null && dr["preference_display_type_id"] != System.DBNull.Value)
                        {
                            pref.PreferenceDisplayTypeID = Convert.ToInt32(dr["preference_display_type_id"].ToString());
                        }
                        if (dr["fill_control"] != null && dr["fill_control"] != System.DBNull.Value)
                        {
                            pref.FillControl = Convert.ToBoolean(dr["fill_control"].ToString());
                        }
                        if (dr["height"] != null && dr["height"] != System.DBNull.Value)
                        {
                            pref.Height = Convert.ToInt32(dr["height"].ToString());
                        }
                        if (dr["width"] != null && dr["width"] != System.DBNull.Value)
                        {
                            pref.Width = Convert.ToInt32(dr["width"].ToString());
                        }
                        if (dr["control_type"] != null && dr["control_type"] != System.DBNull.Value)
                        {
                            pref.ControlType = dr["control_type"].ToString();
                        }
                        if (dr["minimum_value"] != null && dr["minimum_value"] != System.DBNull.Value)
                        {
                            pref.MinimumValue = Convert.ToInt32(dr["minimum_value"].ToString());
                        }
                        if (dr["maximum_value"] != null && dr["maximum_value"] != System.DBNull.Value)
                        {
                            pref.MaximumValue = Convert.ToInt32(dr["maximum_value"].ToString());
                        }
                        if (dr["required"] != null && dr["required"] != System.DBNull.Value)
                        {
                            pref.Required = Convert.ToBoolean(dr["required"].ToString());
                        }
                        if (dr["system_only"] != null && dr["system_only"] != System.DBNull.Value)
                        {
                            pref.SystemOnly = Convert.ToBoolean(dr["system_only"].ToString());
                        }
                        if (dr["change_ctr"] != null && dr["change_ctr"] != System.DBNull.Value)
                        {
                            pref.ChangeCounter = Convert.ToInt32(dr["change_ctr"].ToString());
                        }

                        // A row that fails to convert throws partway through, and the rows before
                        // it stay added.
                        this.Add(pref);
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Update the local copy only - This is to allow for updating of the local cache without needing to reload all preferences
        /// ie. not relying on the backing SOA to retrieve. Only 2 properties can be updated locally (@SystemOnly, @Value)
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>
        /// <param name="systemOnly">Marks the preference as system only</param>
        private void SetPrefValueByName(string preferenceName, object preferenceValue, bool systemOnly)
        {
            try
            {
                // No match leaves the cache unchanged without reporting it, so the public setters
                // still return true. A null value throws NullReferenceException from ToString.
                Preference preferenceToUpdate = this.Where(p =>
                    p.PreferenceName.TrimEnd().ToLower() == preferenceName.TrimEnd().ToLower()
                    ).SingleOrDefault();

                if (preferenceToUpdate != null)
                {
                    // Stored as text through ToString with the current culture; for example, true
                    // becomes "True", which GetBoolPreference reads back.
                    preferenceToUpdate.PreferenceValue = preferenceValue.ToString();
                    preferenceToUpdate.SystemOnly = systemOnly;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Update the local copy only - This is to allow for updating of the local cache without needing to reload all preferences
        /// ie. not relying on the backing SOA to retrieve. Only 2 properties can be updated locally (@SystemOnly, @Value)
        /// </summary>
        /// <param name="preferenceId">preference ID to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>
        /// <param name="systemOnly">Marks the preference as system only</param>
        private void SetPrefValueByID(int preferenceId, object preferenceValue, bool systemOnly)
        {
            try
            {
                Preference preferenceToUpdate = this.Where(p =>
                    p.ID == preferenceId
                    ).SingleOrDefault();

                if (preferenceToUpdate != null)
                {
                    preferenceToUpdate.PreferenceValue = preferenceValue.ToString();
                    preferenceToUpdate.SystemOnly = systemOnly;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool HasPreference(int preferenceID)
        {
            // Whitespace-only or empty values count as not set, the same as a missing entry.
            return !String.IsNullOrWhiteSpace(this.GetPreference(preferenceID));
        }

        public bool HasPreference(string preferenceName)
        {
            return !String.IsNullOrWhiteSpace(this.GetPreference(preferenceName));
        }

        public string GetPreference(int preferenceID)
        {
            try
            {
                Preference preference = this.Where(p =>
                    p.ID == preferenceID
                    ).SingleOrDefault();

                if (preference != null)
                {
                    return preference.PreferenceValue;
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetPreference(string preferenceName)
        {
            try
            {
                // Trailing spaces are trimmed on both sides, so "Name " matches "Name"; leading
                // spaces are not.
                Preference preference = this.Where(p =>
                    p.PreferenceName.TrimEnd().ToLower() == preferenceName.TrimEnd().ToLower()
                    ).SingleOrDefault();

                if (preference != null)
                {
                    return preference.PreferenceValue;
                }

                return null;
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
                // Parses the stored text, so a value saved with SetBoolPreference round-trips as
                // "True" or "False".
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
                // Doubles stored with one culture's ToString may fail to parse under another
                // culture.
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

        #region Manual Overrides

        /// <summary>
        /// Locally modifies the cached preference to be @value with @SystemOnly as given.
        /// </summary>
        /// <param name="preferenceId">preference id to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>if the operation succeeds - returns true</returns>                            
        public bool SetBoolPreference(int preferenceId, bool preferenceValue, bool systemOnly)
        {
            try
            {
                // Returns true even when no entry has this ID, because the update silently ignores
                // a missing entry.
                SetPrefValueByID(preferenceId, preferenceValue, systemOnly);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference to be @value with @SystemOnly set to 0/False. 
        /// </summary>
        /// <param name="preferenceId">preference id to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>
        /// <returns>if the operation succeeds - returns true</returns>                            
        public bool SetBoolPreference(int preferenceId, bool preferenceValue)
        {
            try
            {
                return SetBoolPreference(preferenceId, preferenceValue, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>if the operation succeeds - returns true</returns>                
        public bool SetBoolPreference(string preferenceName, bool preferenceValue, bool systemOnly)
        {
            try
            {
                SetPrefValueByName(preferenceName, preferenceValue, systemOnly);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>                
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetBoolPreference(string preferenceName, bool preferenceValue)
        {
            try
            {
                return SetBoolPreference(preferenceName, preferenceValue, false);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference to be @value with @SystemOnly as given.
        /// </summary>
        /// <param name="preferenceId">preference id to update</param>
        /// <param name="preferenceValue">preference value to set</param>
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>if the operation succeeds - returns true</returns>   
        public bool SetDoublePreference(int preferenceId, double preferenceValue, bool systemOnly)
        {
            try
            {
                SetPrefValueByID(preferenceId, preferenceValue, systemOnly);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference to be @value with @SystemOnly set to 0/False. 
        /// </summary>
        /// <param name="preferenceId">preference id to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetDoublePreference(int preferenceId, double preferenceValue)
        {
            try
            {
                return SetDoublePreference(preferenceId, preferenceValue, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>if the operation succeeds - returns true</returns>   
        public bool SetDoublePreference(string preferenceName, double preferenceValue, bool systemOnly)
        {
            try
            {
                SetPrefValueByName(preferenceName, preferenceValue, systemOnly);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <returns>if the operation succeeds - returns true</returns>   
        public bool SetDoublePreference(string preferenceName, double preferenceValue)
        {
            try
            {
                return SetDoublePreference(preferenceName, preferenceValue, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference to be @value with @SystemOnly as given.
        /// </summary>
        /// <param name="preferenceId">preference id to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetIntPreference(int preferenceId, int preferenceValue, bool systemOnly)
        {
            try
            {
                SetPrefValueByID(preferenceId, preferenceValue, systemOnly);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference to be @value with @SystemOnly set to 0/False. 
        /// </summary>
        /// <param name="preferenceId">preference id to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetIntPreference(int preferenceId, int preferenceValue)
        {
            try
            {
                return SetIntPreference(preferenceId, preferenceValue, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetIntPreference(string preferenceName, int preferenceValue, bool systemOnly)
        {
            try
            {
                SetPrefValueByName(preferenceName, preferenceValue, systemOnly);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetIntPreference(string preferenceName, int preferenceValue)
        {
            try
            {
                return SetIntPreference(preferenceName, preferenceValue, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceId">preference ID to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetTextPreference(int preferenceId, string preferenceValue, bool systemOnly)
        {
            try
            {
                SetPrefValueByID(preferenceId, preferenceValue, systemOnly);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetTextPreference(string preferenceName, string preferenceValue, bool systemOnly)
        {
            try
            {
                SetPrefValueByName(preferenceName, preferenceValue, systemOnly);

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceId">preference ID to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetTextPreference(int preferenceId, string preferenceValue)
        {
            return SetTextPreference(preferenceId, preferenceValue, false);
        }

        /// <summary>
        /// Locally modifies the cached preference. Useful in situations of importing/settings preferences etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>        
        /// <returns>if the operation succeeds - returns true</returns>                        
        public bool SetTextPreference(string preferenceName, string preferenceValue)
        {
            return SetTextPreference(preferenceName, preferenceValue, false);
        }

        /// <summary>
        /// Updates the preference per preference type inferred by the client based on preferenceValue.GetType().ToString()
        /// on local scope only. ie. calls SetIntPreference, SetDoublePreference etc.
        /// </summary>
        /// <param name="preferenceId">preference id to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>       
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>true if the valueType was discerned, otherwise false</returns>                        
        public bool SetPreference(int preferenceId, object preferenceValue, bool systemOnly)
        {
            try
            {
                // Matches on the exact runtime type name. Boxed long, float, decimal and others
                // fall to the default and return false; a null value throws
                // NullReferenceException.
                string valueType = preferenceValue.GetType().ToString();

                switch (valueType)
                {
                    case "System.Double":
                        return this.SetDoublePreference(preferenceId, Double.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.Int32":
                        return this.SetIntPreference(preferenceId, Int32.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.Boolean":
                        return this.SetBoolPreference(preferenceId, Boolean.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.String":
                        return this.SetTextPreference(preferenceId, preferenceValue.ToString(), systemOnly);
                    case "System.DateTime":
                        // Dates are stored as culture-dependent short dates, so the time part is
                        // lost; for example, 2-Mar plus a time becomes only the date text.
                        return this.SetTextPreference(preferenceId, Convert.ToDateTime(preferenceValue).ToShortDateString(), systemOnly);
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the preference per preference type inferred by the client based on preferenceValue.GetType().ToString()
        /// on local scope only. ie. calls SetIntPreference, SetDoublePreference etc.
        /// </summary>
        /// <param name="preferenceId">preference id to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>     
        /// <returns>true if the valueType was discerned, otherwise false</returns>                        
        public bool SetPreference(int preferenceId, object preferenceValue)
        {
            try
            {
                return this.SetPreference(preferenceId, preferenceValue, false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the preference per preference type inferred by the client based on preferenceValue.GetType().ToString()
        /// on local scope only. ie. calls SetIntPreference, SetDoublePreference etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>          
        /// <param name="systemOnly">Marks the preference as system only</param>
        /// <returns>true if the valueType was discerned, otherwise false</returns>                        
        public bool SetPreference(string preferenceName, object preferenceValue, bool systemOnly)
        {
            try
            {
                // Same type dispatch as the ID overload; the name matches case-insensitively,
                // ignoring trailing spaces.
                string valueType = preferenceValue.GetType().ToString();

                switch (valueType)
                {
                    case "System.Double":
                        return this.SetDoublePreference(preferenceName, Double.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.Int32":
                        return this.SetIntPreference(preferenceName, Int32.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.Boolean":
                        return this.SetBoolPreference(preferenceName, Boolean.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.String":
                        return this.SetTextPreference(preferenceName, preferenceValue.ToString(), systemOnly);
                    case "System.DateTime":
                        return this.SetTextPreference(preferenceName, Convert.ToDateTime(preferenceValue).ToShortDateString(), systemOnly);
                    default:
                        return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates the preference per preference type inferred by the client based on preferenceValue.GetType().ToString()
        /// on local scope only. ie. calls SetIntPreference, SetDoublePreference etc.
        /// </summary>
        /// <param name="preferenceName">preference name to update</param>
        /// <param name="preferenceValue">preference value to set (will use .toString())</param>      
        /// <returns>true if the valueType was discerned, otherwise false</returns>                        
        public bool SetPreference(string preferenceName, object preferenceValue)
        {
            try
            {
                return this.SetPreference(preferenceName, preferenceValue, false);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}

/*
 * Maps one preference row into a Preference object that carries the value, its type and category,
 * display hints for an editing control (size, control type, range, lookup tables) and a change
 * counter. FromDataRow reads each column by name, skips DBNull columns so their properties keep
 * defaults, and parses numbers and flags from the column's string form. The nested PreferenceKey,
 * ActiveDirectoryPreferences and PrintingMode give names and ids for particular preferences.
 */
using System;

namespace Tortara.Framework.WebAPI.Core.Shared.Preferences
{
    /// <summary>
    /// Every property is a plain auto-property; nothing here checks MinimumValue against
    /// MaximumValue or the value against PreferenceDataType.
    /// </summary>
    public class Preference
    {
        public Preference()
        {
        }

        /// <summary>
        /// Not read by FromDataRow, so it is 0 on every object built from a row until a caller sets
        /// it.
        /// </summary>
        public int ModifiedBy { get; set; }

        public int ID { get; set; }

        public int PreferenceTypeId { get; set; }

        public int PreferenceCategoryID { get; set; }

        public string PreferenceTypeDesc { get; set; }

        public string PreferenceName { get; set; }

        /// <summary>
        /// Held as a string whatever PreferenceDataType says; any conversion is up to whoever reads
        /// it.
        /// </summary>
        public string PreferenceValue { get; set; }

        public string PreferenceDescription { get; set; }

        public string PreferenceDisplayDescription { get; set; }

        public string PreferenceDataType { get; set; }

        public string PreferenceCategoryDesc { get; set; }

        public int SequenceNumber { get; set; }

        public bool CodeTableLookup { get; set; }

        public string PreferenceCodeTableLookupTable { get; set; }

        public string PreferenceValueLookupTable { get; set; }

        public string PreferenceFilterColumnName { get; set; }

        public string PreferenceFilterColumnValue { get; set; }

        public int PreferenceDisplayTypeID { get; set; }

        public bool FillControl { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }

        public string ControlType { get; set; }

        /// <summary>
        /// MinimumValue and MaximumValue are 0 when their columns are DBNull, so a 0/0 pair can
        /// mean either no range or a real range of zero.
        /// </summary>
        public int MinimumValue { get; set; }

        public int MaximumValue { get; set; }

        public bool Required { get; set; }

        public bool SystemOnly { get; set; }

        /// <summary>
        /// Filled from the change_ctr column and kept as read; nothing here increments it.
        /// </summary>
        public int ChangeCounter { get; set; }

        /// <summary>
        /// Preference names, read through the name overloads of Preferences.
        /// </summary>
        public static class PreferenceKey
        {
            public const string UseLateBindActiveReport = "UseLateBindActiveReport";
        }

        /// <summary>
        /// Active Directory preferences by their ids; an empty domain name means log-on is not
        /// checked against a domain.
        /// </summary>
        public enum ActiveDirectoryPreferences
        {
            DomainName = 549
        }

        /// <summary>
        /// Values of the UnitTrackingLevel preference (as Inventory's UnitTrackingLevels).
        /// </summary>
        public enum PrintingMode
        {
            TRACK_UNITS_BY_RX = 4
        }

        /// <summary>
        /// Builds a Preference from a row that must contain every column named below: the DataRow
        /// indexer throws ArgumentException for a column the row's table lacks. Conversion errors
        /// such as FormatException or OverflowException pass up through the rethrow, and the partly
        /// filled object is dropped.
        /// </summary>
        public static Preference FromDataRow(System.Data.DataRow r)
        {
            try
            {
                Preference p = new Preference();

                // A DataRow indexer gives DBNull.Value, not null, for a database NULL, so the
                // DBNull test is what keeps missing values at their defaults: 0 for ints, false
                // for flags, null for strings.
                if (r["id"] != null && r["id"] != DBNull.Value)
                {
                    // Goes through the string form: a column holding 42 becomes "42" and then 42,
                    // while a decimal 42.5 gives a string with a fraction and Convert.ToInt32
                    // throws FormatException.
                    p.ID = Convert.ToInt32(r["id"].ToString());
                }

                if (r["preference_type_id"] != null && r["preference_type_id"] != DBNull.Value)
                {
                    p.PreferenceTypeId = Convert.ToInt32(r["preference_type_id"].ToString());
                }

                if (r["preference_category_id"] != null && r["preference_category_id"] != DBNull.Value)
                {
                    p.PreferenceCategoryID = Convert.ToInt32(r["preference_category_id"].ToString());
                }

                if (r["preference_type_desc"] != null && r["preference_type_desc"] != DBNull.Value)
                {
                    p.PreferenceTypeDesc = r["preference_type_desc"].ToString();
                }

                if (r["preference_name"] != null && r["preference_name"] != DBNull.Value)
                {
                    p.PreferenceName = r["preference_name"].ToString();
                }

                if (r["preference_value"] != null && r["preference_value"] != DBNull.Value)
                {
                    p.PreferenceValue = r["preference_value"].ToString();
                }

                if (r["preference_description"] != null && r["preference_description"] != DBNull.Value)
                {
                    p.PreferenceDescription = r["preference_description"].ToString();
                }

                if (r["preference_display_description"] != null && r["preference_display_description"] != DBNull.Value)
                {
                    p.PreferenceDisplayDescription = r["preference_display_description"].ToString();
                }
                if (r["preference_datatype"] != null && r["preference_datatype"] != DBNull.Value)
                {
                    p.PreferenceDataType = r["preference_datatype"].ToString();
                }

                if (r["preference_category_desc"] != null && r["preference_category_desc"] != DBNull.Value)
                {
                    p.PreferenceCategoryDesc = r["preference_category_desc"].ToString();
                }

                if (r["sequence_number"] != null && r["sequence_number"] != DBNull.Value)
                {
                    p.SequenceNumber = Convert.ToInt32(r["sequence_number"].ToString());
                }

                if (r["codetable_lookup"] != null && r["codetable_lookup"] != DBNull.Value)
                {
                    // Convert.ToBoolean(string) accepts only "True" or "False" in any case, which
                    // is what a bool column's ToString gives; a column holding 1 or 0 gives "1" or
                    // "0" and throws FormatException.
                    p.CodeTableLookup = Convert.ToBoolean(r["codetable_lookup"].ToString());
                }

                if (r["preference_codetable_lookup_table"] != null && r["preference_codetable_lookup_table"] != DBNull.Value)
                {
                    p.PreferenceCodeTableLookupTable = r["preference_codetable_lookup_table"].ToString();
                }

                if (r["preference_value_lookup_table"] != null && r["preference_value_lookup_table"] != DBNull.Value)
                {
                    p.PreferenceValueLookupTable = r["preference_value_lookup_table"].ToString();
                }

                if (r["preference_filter_column_name"] != null && r["preference_filter_column_name"] != DBNull.Value)
                {
                    p.PreferenceFilterColumnName = r["preference_filter_column_name"].ToString();
                }

                if (r["preference_filter_column_value"] != null && r["preference_filter_column_value"] != DBNull.Value)
                {
                    p.PreferenceFilterColumnValue = r["preference_filter_column_value"].ToString();
                }

                if (r["preference_display_type_id"] != null && r["preference_display_type_id"] != DBNull.Value)
                {
                    p.PreferenceDisplayTypeID = Convert.ToInt32(r["preference_display_type_id"].ToString());
                }

                if (r["fill_control"] != null && r["fill_control"] != DBNull.Value)
                {
                    p.FillControl = Convert.ToBoolean(r["fill_control"].ToString());
                }

                if (r["height"] != null && r["height"] != DBNull.Value)
                {
                    p.Height = Convert.ToInt32(r["height"].ToString());
                }

                if (r["width"] != null && r["width"] != DBNull.Value)
                {
                    p.Width = Convert.ToInt32(r["width"].ToString());
                }

                if (r["control_type"] != null && r["control_type"] != DBNull.Value)
                {
                    p.ControlType = r["control_type"].ToString();
                }

                if (r["minimum_value"] != null && r["minimum_value"] != DBNull.Value)
                {
                    p.MinimumValue = Convert.ToInt32(r["minimum_value"].ToString());
                }

                if (r["maximum_value"] != null && r["maximum_value"] != DBNull.Value)
                {
                    p.MaximumValue = Convert.ToInt32(r["maximum_value"].ToString());
                }

                if (r["required"] != null && r["required"] != DBNull.Value)
                {
                    p.Required = Convert.ToBoolean(r["required"].ToString());
                }

                if (r["system_only"] != null && r["system_only"] != DBNull.Value)
                {
                    p.SystemOnly = Convert.ToBoolean(r["system_only"].ToString());
                }

                if (r["change_ctr"] != null && r["change_ctr"] != DBNull.Value)
                {
                    p.ChangeCounter = Convert.ToInt32(r["change_ctr"].ToString());
                }

                return p;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, so the caller sees the failing
                // Convert call.
                throw;
            }
        }
    }
}

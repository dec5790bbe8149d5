/*
 * Exercises the Preferences collection built from Preference entries: lookups by numeric ID or by
 * name, typed getters that parse the stored text, HasPreference, the overloaded SetPreference, and
 * FillPreferences loading rows from a DataSet. Each test builds its own collection through Prefs,
 * so a change made in one test never reaches another. Name lookups ignore letter case and a
 * trailing space on the stored name. An ID that appears twice makes an ID lookup throw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Xunit;

namespace Solsalio.Tests
{
    public class Part004PreferencesTests
    {
        /// <summary>
        /// Four entries whose values are all text. ID 11's name ends in a space and ID 13 holds
        /// only whitespace, giving data for the trimmed-name case and the not-set case.
        /// </summary>
        private static Preferences Prefs()
        {
            return new Preferences(new List<Preference>
            {
                new Preference { ID = 10, PreferenceName = "MaxDose", PreferenceValue = "120" },
                new Preference { ID = 11, PreferenceName = "UsePump ", PreferenceValue = "True" },
                new Preference { ID = 12, PreferenceName = "Factor", PreferenceValue = "1.5" },
                new Preference { ID = 13, PreferenceName = "Blank", PreferenceValue = "  " },
            });
        }

        [Fact]
        public void LookupsByIdAndByNameFindTheSameEntry()
        {
            var prefs = Prefs();

            Assert.Equal("120", prefs.GetPreference(10));
            Assert.Equal("120", prefs.GetPreference("maxdose"));
            Assert.True(prefs.GetBoolPreference("USEPUMP"));   // trailing space and case ignored
            Assert.Equal(120, prefs.GetIntPreference(10));
            Assert.Equal(1.5, prefs.GetDoublePreference("Factor"));
            // An unknown ID gives null rather than throwing.
            Assert.Null(prefs.GetPreference(99));
        }

        [Theory]
        [InlineData(10, true)]
        [InlineData(13, false)]   // whitespace only counts as not set
        [InlineData(99, false)]
        public void HasPreferenceMeansAValueIsSet(int id, bool expected)
        {
            Assert.Equal(expected, Prefs().HasPreference(id));
        }

        [Fact]
        public void SetPreferencePicksTheSetterByValueType()
        {
            var prefs = Prefs();

            // SetPreference is chosen by the value's type: an int here, a bool with an extra flag
            // on the next line, and a double for ID 12.
            prefs.SetPreference(10, 80);
            prefs.SetPreference("UsePump ", false, true);
            prefs.SetPreference(12, 2.25);

            Assert.Equal(80, prefs.GetIntPreference("MaxDose"));
            Assert.False(prefs.GetBoolPreference(11));
            Assert.Equal(2.25, prefs.GetDoublePreference(12));
            Assert.False(prefs.SetPreference(10, 'c'));   // no setter for char
        }

        [Fact]
        public void ADuplicateIdMakesTheLookupThrow()
        {
            var prefs = Prefs();
            // A second entry with ID 10 leaves two matches, so the ID lookup throws
            // InvalidOperationException instead of picking one.
            prefs.Add(new Preference { ID = 10, PreferenceName = "Other", PreferenceValue = "1" });

            Assert.Throws<InvalidOperationException>(() => prefs.GetPreference(10));
        }

        [Fact]
        public void FillPreferencesReadsTheRowsOfTheFirstTable()
        {
            var table = new DataTable();
            // The column set FillPreferences reads. Only id, preference_name, preference_value and
            // system_only get values below; every other column stays DBNull.
            foreach (string col in new[] { "id", "preference_type_id", "preference_category_id", "preference_type_desc", "preference_name",
                "preference_value", "preference_description", "preference_display_description", "preference_datatype",
                "preference_category_desc", "sequence_number", "codetable_lookup", "preference_codetable_lookup_table",
                "preference_value_lookup_table", "preference_filter_column_name", "preference_filter_column_value",
                "preference_display_type_id", "fill_control", "height", "width", "control_type", "minimum_value",
                "maximum_value", "required", "system_only", "change_ctr" })
            {
                table.Columns.Add(col, typeof(object));
            }
            DataRow row = table.NewRow();
            row["id"] = 40;
            row["preference_name"] = "TakeHomeDays";
            row["preference_value"] = "6";
            // system_only holds the text "true", which the load turns into the SystemOnly flag
            // checked at the end.
            row["system_only"] = "true";
            table.Rows.Add(row);
            var ds = new DataSet();
            ds.Tables.Add(table);

            // Starts empty, so the one loaded row becomes entry 0.
            var prefs = new Preferences(new List<Preference>());
            prefs.FillPreferences(ds);

            Assert.Equal(6, prefs.GetIntPreference("TakeHomeDays"));
            Assert.True(prefs[0].SystemOnly);
        }
    }
}

/*
 * Keeps preference entries in memory and reads or writes each entry's string value as text, bool,
 * int, double or date. Getters find one entry by ID or by a trimmed, case-insensitive name, and
 * the typed getters parse its string. Setters turn the value into a string and write it, along
 * with a SystemOnly flag, onto the matched entry through SetPrefValueByID or SetPrefValueByName.
 * SetPreference picks the typed setter from the value's runtime type name. Each public method with
 * a catch either pushes its own frame onto an incoming TortaraException's CallStack or creates
 * one, so nested public calls leave one frame per layer.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared.CodeTables;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.Common
{
    /// <summary>
    /// A list of Preference items with typed get and set helpers. Lookups go through
    /// SingleOrDefault, so two matching entries throw InvalidOperationException instead of picking
    /// one. Public methods wrap that in TortaraException.
    /// </summary>
    public class Preferences : List<Preference>
    {
        /// <summary>
        /// Class part of every frame pushed onto a TortaraException's CallStack here and of every
        /// TortaraException created here; each method pairs it with its own methodName string.
        /// </summary>
        private string CLASS_NAME = "Preferences";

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

        /// <summary>
        /// Adds the given entries in their order; a null list makes AddRange throw
        /// ArgumentNullException, and repeated IDs or names are not checked here, so they only
        /// surface later as the SingleOrDefault failure on lookup.
        /// </summary>
        public Preferences(List<Preference> prefs) {
            this.AddRange(prefs);
        }

        public List<Preference> GetPreferencesList()
        {
            // The cast is a reference conversion, so the caller gets this same collection rather
            // than a copy; adding, removing or editing through the result changes what later
            // lookups here see.
            return (List<Preference>)this;
        }

        /// <summary> 
        /// Sets a preference value, based on the preference name. 
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <param name="preferenceValue">The value to set the preference to</param>
        private void SetPrefValueByName(string preferenceName, object preferenceValue, bool systemOnly)
        {
            // Any failure, such as a null name, a null value with a match, or two matches, leaves
            // through the catch below untouched; the public setters that call this do the
            // wrapping.
            try
            {
                // Both sides are trimmed at the end and lower-cased before comparing, so "Theme "
                // matches "theme" but " Theme" with a leading space does not; an entry with a null
                // PreferenceName met during the scan throws NullReferenceException.
                Preference preference = (from p in this
                                         where p.PreferenceName.TrimEnd().ToLower() == preferenceName.TrimEnd().ToLower()
                                         select p).SingleOrDefault();

                // No match is not an error: the list is left as it is and the method returns
                // normally, so the public setters still return true.
                if (preference != null)
                {
                    // The value is stored through its ToString, so a double is written in the
                    // current culture's format, for example 1.5 becomes "1.5" or "1,5", and a bool
                    // becomes "True" or "False"; a null value with a match throws
                    // NullReferenceException here.
                    preference.PreferenceValue = preferenceValue.ToString();
                    // SystemOnly is overwritten on every write, so the two-argument public
                    // overloads, which pass false, clear a flag that was true before.
                    preference.SystemOnly = systemOnly;
                }
            }
            catch (Exception)
            {
                // throw; rethrows the same exception with its original stack trace, leaving all
                // wrapping to the public caller.
                throw;
            }
        }

        /// <summary> 
        /// Sets a preference value, based on the preference ID. 
        /// </summary>
        /// <param name="preferenceId">The preference ID</param>
        /// <param name="preferenceValue">The value to set the preference to</param>
        private void SetPrefValueByID(int preferenceId, object preferenceValue, bool systemOnly)
        {
            try
            {
                // IDs are compared exactly; when two entries share the ID, SingleOrDefault throws
                // and nothing is written.
                Preference preference = (from p in this
                                         where p.ID == preferenceId
                                         select p).SingleOrDefault();

                // Same write as the name-based setter: the value becomes its ToString text and
                // SystemOnly is replaced; an unknown ID leaves everything unchanged.
                if (preference != null)
                {
                    preference.PreferenceValue = preferenceValue.ToString();
                    preference.SystemOnly = systemOnly;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary> 
        /// Gets a string preference by ID.
        /// </summary>
        /// <param name="preferenceID">The preference ID</param>
        /// <returns>The string preference value.</returns>
        public String GetPreference(int preferenceID)
        {
            // Used only as the method part of the frame or exception below, so the overloads are
            // told apart by the parameter type written in the text.
            string methodName = "GetPreference(int)";

            try
            {
                Preference preference;

                // Returns the raw stored string without trimming or conversion; a missing ID gives
                // null rather than an exception, and the typed getters hand that null straight to
                // their Parse call.
                preference = (from p in this
                              where p.ID == preferenceID
                              select p).SingleOrDefault();

                if (preference != null)
                    return preference.PreferenceValue;
                else
                    return null;
            }
            catch (TortaraException nException)
            {
                // An incoming TortaraException keeps its type and gains a frame for this method,
                // so a failure several public calls deep records each layer it passed through.
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                // A SqlException gets the same wrapping as any other exception: a new
                // TortaraException with an empty message and the original as its inner exception.
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                // Everything else, including the InvalidOperationException from duplicate matches,
                // becomes the inner exception of a new TortaraException with an empty message.
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary> 
        /// Gets a string preference by name.
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <returns>The string preference value.</returns>
        public String GetPreference(string preferenceName)
        {
            string methodName = "GetPreference(string)";

            try
            {
                Preference preference;
                  
                // Uses the same trailing-trim, lower-case rule as SetPrefValueByName, so a value
                // written as "Timeout" can be read back with "timeout  ".
                preference = (from p in this
                              where p.PreferenceName.TrimEnd().ToLower() == preferenceName.TrimEnd().ToLower()
                              select p).SingleOrDefault();

                // Null for an unknown name; a null preferenceName itself throws
                // NullReferenceException inside the query and comes out wrapped as a
                // TortaraException.
                if (preference != null)
                    return preference.PreferenceValue;
                else
                    return null;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>  
        /// Gets a boolean preference by ID.
        /// </summary>
        /// <param name="preferenceID">The ID of the desired preference</param>
        /// <returns>The boolean preference value.</returns>
        public bool GetBoolPreference(int preferenceID)
        {
            string methodName = "GetBoolPreference(int)";

            try
            {
                // Any parse failure is not a TortaraException and falls through to the generic
                // catch below.
                return bool.Parse(GetPreference(preferenceID));
            }
            catch (TortaraException nException)
            {
                // Failures inside GetPreference arrive here already wrapped, so they gain a second
                // frame, GetBoolPreference(int) after GetPreference(int).
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>  
        /// Gets a boolean preference by name.
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <returns>The boolean preference value.</returns>
        public bool GetBoolPreference(string preferenceName)
        {
            // The lookup is the one in GetPreference(string), so a duplicate name ends here as a
            // TortaraException carrying frames from both methods.
            string methodName = "GetBoolPreference(string)";

            try
            {
                // bool.Parse ignores case and surrounding white space, so "TRUE" or " false "
                // parse, but "1", "yes", or a null from a missing name throw and are wrapped
                // below.
                return bool.Parse(GetPreference(preferenceName));
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>  
        /// Gets an int preference by ID.
        /// </summary>
        /// <param name="preferenceID">The ID of the desired preference</param>
        /// <returns>The int preference value.</returns>
        public int GetIntPreference(int preferenceID)
        {
            string methodName = "GetIntPreference(int)";

            try
            {
                // int.Parse uses the current culture and allows surrounding white space and a
                // sign, so " 42 " gives 42; "42.0", a value past Int32 range (OverflowException),
                // or a null from a missing ID fail and are wrapped.
                return int.Parse(GetPreference(preferenceID));
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>  
        /// Gets an int preference by name.
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <returns>The int preference value.</returns>
        public int GetIntPreference(string preferenceName)
        {
            string methodName = "GetIntPreference(string)";

            try
            {
                // Same parsing as the ID overload; for example, a stored "30" under the name
                // "Timeout" makes GetIntPreference("timeout") return 30.
                return int.Parse(GetPreference(preferenceName));
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>  
        /// Gets a double preference by ID.
        /// </summary>
        /// <param name="preferenceID">The ID of the desired preference</param>
        /// <returns>The double preference value.</returns>
        public double GetDoublePreference(int preferenceID)
        {
            // Like the other typed getters, this is one GetPreference call followed by one Parse
            // call, with both steps inside the same try.
            string methodName = "GetDoublePreference(int)";

            try
            {
                // double.Parse reads with the current culture, as the setters wrote through
                // ToString, so 1.5 written and read under one culture round-trips; text stored
                // under a culture with another decimal separator is read by the current culture's
                // rules.
                return double.Parse(GetPreference(preferenceID));
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>  
        /// Gets a double preference by name.
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <returns>The double preference value.</returns>
        public double GetDoublePreference(string preferenceName)
        {
            string methodName = "GetDoublePreference(string)";

            try
            {
                // A missing name gives null, which double.Parse rejects with
                // ArgumentNullException, wrapped into a TortaraException below.
                return double.Parse(GetPreference(preferenceName));
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Sets a boolean preference by ID.
        /// </summary>
        /// <param name="preferenceId">The preference ID</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetBoolPreference(int preferenceId, bool preferenceValue, bool systemOnly)
        {
            // The ID and name setters of each type share one methodName string, so the CallStack
            // frame does not show which overload ran.
            string methodName = "SetBoolPreference";

            try
            {
                // The bool is boxed and stored as "True" or "False", and the flag is written as
                // given.
                SetPrefValueByID(preferenceId, preferenceValue, systemOnly);
                // True is returned whenever the private setter returns, which includes the case
                // where no entry has this ID.
                return true;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Shorthand that always passes systemOnly false, so it also clears SystemOnly on the
        /// matched entry.
        /// </summary>
        public bool SetBoolPreference(int preferenceId, bool preferenceValue)
        {
            string methodName = "SetBoolPreference";

            try
            {
                // A TortaraException from the three-argument call gains a second SetBoolPreference
                // frame here.
                return SetBoolPreference(preferenceId, preferenceValue, false);
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        /// <summary>
        /// Sets a boolean preference.
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetBoolPreference(string preferenceName, bool preferenceValue, bool systemOnly)
        {
            string methodName = "SetBoolPreference";

            try
            {
                // Matching is by trimmed, lower-cased name; an unknown name writes nothing and
                // still returns true.
                SetPrefValueByName(preferenceName, preferenceValue, systemOnly);
                return true;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        public bool SetBoolPreference(string preferenceName, bool preferenceValue)
        {
            string methodName = "SetBoolPreference";

            try
            {
                // Passes false for systemOnly, resetting the flag of the matched entry.
                return SetBoolPreference(preferenceName, preferenceValue, false);
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Sets a double preference by ID.
        /// </summary>
        /// <param name="preferenceId">The preference ID</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetDoublePreference(int preferenceId, double preferenceValue, bool systemOnly)
        {
            string methodName = "SetDoublePreference";

            try
            {
                // The double goes through ToString in the current culture; for example, 0.25
                // becomes "0.25" or "0,25" depending on that culture.
                SetPrefValueByID(preferenceId, preferenceValue, systemOnly);
                return true;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        public bool SetDoublePreference(int preferenceId, double preferenceValue)
        {
            string methodName = "SetDoublePreference";

            try
            {
                // Forwards with systemOnly false, so the matched entry ends up with SystemOnly
                // cleared.
                return SetDoublePreference(preferenceId, preferenceValue, false);
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Sets a double preference by name.
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetDoublePreference(string preferenceName, double preferenceValue, bool systemOnly)
        {
            string methodName = "SetDoublePreference";

            try
            {
                // An unknown name leaves the list untouched, yet the method returns true below.
                SetPrefValueByName(preferenceName, preferenceValue, systemOnly);

                return true;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        public bool SetDoublePreference(string preferenceName, double preferenceValue)
        {
            string methodName = "SetDoublePreference";

            try
            {
                // systemOnly false is passed through, so the matched entry loses any SystemOnly
                // flag.
                return SetDoublePreference(preferenceName, preferenceValue, false);
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Sets an int preference by ID.
        /// </summary>
        /// <param name="preferenceId">The preference ID</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetIntPreference(int preferenceId, int preferenceValue, bool systemOnly)
        {
            // The int setters follow the bool pattern: the three-argument form writes, and the
            // two-argument form passes false.
            string methodName = "SetIntPreference";

            try
            {
                // Stored as the int's ToString, so -5 becomes "-5", which GetIntPreference parses
                // back to -5.
                SetPrefValueByID(preferenceId, preferenceValue, systemOnly);
                return true;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        public bool SetIntPreference(int preferenceId, int preferenceValue)
        {
            string methodName = "SetIntPreference";

            try
            {
                // Same as the three-argument call with systemOnly false.
                return SetIntPreference(preferenceId, preferenceValue, false);
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        /// <summary>
        /// Sets an int preference by name.
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetIntPreference(string preferenceName, int preferenceValue, bool systemOnly)
        {
            string methodName = "SetIntPreference";

            try
            {
                // A name matching two entries makes SingleOrDefault throw inside the private
                // setter, and the InvalidOperationException is wrapped below.
                SetPrefValueByName(preferenceName, preferenceValue, systemOnly);

                return true;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        public bool SetIntPreference(string preferenceName, int preferenceValue)
        {
            string methodName = "SetIntPreference";

            try
            {
                // Clears SystemOnly on the match by passing false.
                return SetIntPreference(preferenceName, preferenceValue, false);
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Sets a string preference by ID.
        /// </summary>
        /// <param name="preferenceId">The preference ID</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetTextPreference(int preferenceId, string preferenceValue, bool systemOnly)
        {
            string methodName = "SetTextPreference";

            try
            {
                // The text is stored as given; a null value with a matching ID throws
                // NullReferenceException from ToString in the private setter, which is wrapped as
                // a TortaraException.
                SetPrefValueByID(preferenceId, preferenceValue, systemOnly);
                return true;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }

        /// <summary>
        /// Sets a string preference by name.
        /// </summary>
        /// <param name="preferenceName">The exact name of the desired preference</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetTextPreference(String preferenceName, string preferenceValue, bool systemOnly)
        {
            string methodName = "SetTextPreference";

            try
            {
                // Same storage as the ID overload, keyed by the relaxed name match.
                SetPrefValueByName(preferenceName, preferenceValue, systemOnly);

                return true;
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        /// <summary>
        /// Has no catch of its own: errors arrive already wrapped by the three-argument overload,
        /// so no extra frame is pushed for this call.
        /// </summary>
        public bool SetTextPreference(int preferenceId, string preferenceValue)
        {
            return SetTextPreference(preferenceId, preferenceValue, false);
        }

        /// <summary>
        /// Like the ID shorthand, passes false for systemOnly and adds no CallStack frame.
        /// </summary>
        public bool SetTextPreference(string preferenceName, string preferenceValue)
        {
            return SetTextPreference(preferenceName, preferenceValue, false);
        }

        /// <summary>
        /// Sets a preference by ID, according to the type of the value.
        /// </summary>
        /// <param name="preferenceId">The preference ID</param>
        /// <param name="preferenceValue">The preference value</param>
        /// <returns>True if successful; otherwise, false.</returns>
        public bool SetPreference(int preferenceId, object preferenceValue, bool systemOnly)
        {
            string methodName = "SetPreference";

            try
            {
                // A null preferenceValue throws NullReferenceException here, which is wrapped as a
                // TortaraException.
                switch (preferenceValue.GetType().ToString())
                {
                    // Cases compare the exact runtime type name, so a boxed double lands here but
                    // a float, decimal or long matches no case; the double is turned to text and
                    // parsed back before the typed setter turns it to text again.
                    case "System.Double":
                        return SetDoublePreference(preferenceId, double.Parse(preferenceValue.ToString()), systemOnly);
                    // An int such as 30 is parsed from "30" back to 30 and stored as "30"; a boxed
                    // short or byte does not reach this case.
                    case "System.Int32":
                        return SetIntPreference(preferenceId, int.Parse(preferenceValue.ToString()), systemOnly);
                    // The Boolean round-trips through its text, so true is stored as "True".
                    case "System.Boolean":
                        return SetBoolPreference(preferenceId, bool.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.String":
                        return SetTextPreference(preferenceId, preferenceValue.ToString(), systemOnly);
                    // Dates are stored as text by ToShortDateString, which drops the time part and
                    // uses the current culture's short date pattern; no typed getter here reads
                    // them back as dates.
                    case "System.DateTime":
                        return SetTextPreference(preferenceId, Convert.ToDateTime(preferenceValue).ToShortDateString(), systemOnly);
                    // Any other runtime type returns false without touching the list; among the
                    // setters, this is the only path that reports false.
                    default:
                        return false;
                }
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        public bool SetPreference(int preferenceId, object preferenceValue)
        {
            string methodName = "SetPreference";

            try
            {
                // Forwards with systemOnly false; a false result from the default case passes
                // through unchanged.
                return SetPreference(preferenceId, preferenceValue, false);
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }


        /// <summary>
        /// Behaves the same as the ID overload, but matches by name in the case-insensitive
        /// way, ignoring trailing spaces.
        /// </summary>
        public bool SetPreference(string preferenceName, object preferenceValue, bool systemOnly)
        {
            string methodName = "SetPreference";

            try
            {
                // Dispatch on the value's runtime type name mirrors the ID overload; a null value
                // throws here before any lookup.
                switch (preferenceValue.GetType().ToString())
                {
                    case "System.Double":
                        // A boxed double such as 2.5 is parsed from its own text and handed to
                        // SetDoublePreference by name.
                        return SetDoublePreference(preferenceName, double.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.Int32":
                        return SetIntPreference(preferenceName, int.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.Boolean":
                        return SetBoolPreference(preferenceName, bool.Parse(preferenceValue.ToString()), systemOnly);
                    case "System.String":
                        return SetTextPreference(preferenceName, preferenceValue.ToString(), systemOnly);
                    case "System.DateTime":
                        // The time of day is dropped: a DateTime at 14:30 on some day is stored as
                        // that day's short date text only.
                        return SetTextPreference(preferenceName, Convert.ToDateTime(preferenceValue).ToShortDateString(), systemOnly);
                    default:
                        // Unsupported types such as decimal or long give false and no write.
                        return false;
                }
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
        /// <summary>
        /// Name-based counterpart of SetPreference(int, object), with systemOnly fixed at false.
        /// </summary>
        public bool SetPreference(string preferenceName, object preferenceValue)
        {
            string methodName = "SetPreference";

            try
            {
                // systemOnly false is forwarded, so for a supported type this overload always
                // leaves the matched entry with SystemOnly cleared.
                return SetPreference(preferenceName, preferenceValue, false);
            }
            catch (TortaraException nException)
            {
                nException.CallStack.Push(CLASS_NAME, methodName);
                throw nException;
            }
            catch (SqlException sqlException)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlException);
            }
            catch (Exception exception)
            {
                throw new TortaraException("", CLASS_NAME, methodName, exception);
            }
        }
    }
}

/*
 * Holds patient data for lists and selections. FilteredPatientCollection looks patients up by the
 * text of their ID, and PatientSelection exposes three values of its SelectionFormItem base.
 * PatientSelections builds those selections from DataRow columns and copies itself shallowly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Patient list searched by ID as text. For example, the key "42" matches ID 42, but "042" does
    /// not.
    /// </summary>
    // The items go over the wire as a JSON array: as an opt-in object with no member opted in, the
    // patients were sent and read as none.
    [JsonArray]
    public class FilteredPatientCollection : List<FilteredPatientItem>
    {
        /// <summary>
        /// The size, in days, leading up to a patient's next appointment that will allow said patient to book an appointment for themselves.
        /// </summary>
        public int DefaultGracePeriod { get; set; }

        private const String CLASS_NAME = "Patients";

        public FilteredPatientCollection()
        {
        }

        public new FilteredPatientItem this[String id]
        {
            get
            {
                // Returns null when no ID matches; two items with the same ID make SingleOrDefault
                // throw InvalidOperationException.
                return this.Where(c => c.ID.ToString() == id).SingleOrDefault();
            }
            set
            {
                // Replaces the matching item in place, keeping its position; unlike the getter, a
                // missing ID throws instead of returning null.
                FilteredPatientItem item = this.Where(c => c.ID.ToString() == id).SingleOrDefault();

                if (item != null)
                {
                    int index = this.IndexOf(item);
                    // An int index picks the base List indexer, not this string one.
                    this[index] = value;
                }
                else
                {
                    throw new Exception("Specified item was not found in the collection!");
                }
            }
        }

        /// <summary>
        /// Does nothing when no ID matches; the inner call takes a FilteredPatientItem, so it
        /// resolves to the base List.Remove.
        /// </summary>
        public void Remove(String id)
        {
            {
                try
                {
                    var item = this.Where(c => c.ID.ToString() == id).SingleOrDefault();

                    if (item != null)
                    {
                        this.Remove(item);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns true only for exactly one match; duplicate IDs throw, as in the indexer.
        /// </summary>
        public new bool Contains(String id)
        {
            {
                try
                {
                    if (this.Where(c => c.ID.ToString() == id).SingleOrDefault() != null)
                        return true;
                    else
                        return false;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }

    public class FilteredPatientItem
    {
        public Int32 ID { get; set; }
        public String DisplayID { get; set; }
        public String Name { get; set; }
        /// <summary>
        /// These three stay null unless set; nothing here falls back to DefaultGracePeriod.
        /// </summary>
        public Nullable<Int32> GracePeriod { get; set; }
        public Nullable<Int32> VisitsRemaining { get; set; }
        public Nullable<Boolean> PhotoRequired { get; set; }

        private const String CLASS_NAME = "Patient";

        public FilteredPatientItem()
        {
        }
    }

    /// <summary>
    /// The three properties forward to the base members of the same names, so a value set through
    /// either type is the same value.
    /// </summary>
    public class PatientSelection : SelectionFormItem
    {
        #region CONSTRUCTOR

        public PatientSelection()
        {
        }

        /// <param name="key"></param>
        /// <param name="display_id"></param>
        /// <param name="description"></param>
        public PatientSelection(string key, string display_id, string description)
        {
            Key = key;
            DisplayId = display_id;
            Description = description;
        }

        #endregion

        #region ACCESOR METHODS

        public string Key
        {
            get { return base.Key; }
            set { base.Key = value; }
        }

        public string DisplayId
        {
            get { return base.DisplayId; }
            set { base.DisplayId = value; }
        }

        public string Description
        {
            get { return base.Description; }
            set { base.Description = value; }
        }

        #endregion
    }

    public class PatientSelections : SelectionFormCollection, ICloneable
    {
        private const String CLASS_NAME = "PatientSelections";

        #region CONSTRUCTOR

        public PatientSelections()
        {
        }

        #endregion

        #region INSTANCE METHODS

        /// <param name="dr"></param>
        /// <returns></returns>
        public PatientSelection CreatePatient(System.Data.DataRow dr)
        {
            try
            {
                return new PatientSelection()
                {
                    Key = Convert.ToString(dr["patient_id"]),
                    DisplayId = Convert.ToString(dr["display_id"]),
                    Description = Convert.ToString(dr["patient_name"])
                };
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region ICLONEABLE INTERFACE METHODS

        /// <summary>
        /// Copies only the item references into a new collection, so adding or removing in one
        /// leaves the other alone, but changing an item shows in both.
        /// </summary>
        public object Clone()
        {
            try
            {
                PatientSelections p = new PatientSelections();

                for (int i = 0; i < this.Count; i++)
                {
                    p.Add(this[i]);
                }

                return p;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}

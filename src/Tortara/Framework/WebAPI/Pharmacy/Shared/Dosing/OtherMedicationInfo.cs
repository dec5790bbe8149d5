/*
 * Holds one patient's other medication: drug and dose type, units, frequency, the last date, dose
 * type and units given, a dispense flag, and text for frequency and directions. Each property
 * wraps its own private field with no checks. The collection is a plain list that adds lookup by
 * position.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing
{
    public class OtherMedicationInfo
    {
        int _id;
        int _patient_id;
        int _drug_type_id;
        int _dose_type_id;
        double _units;
        int _frequency;
        /// <summary>
        /// The last given date is kept as a string and is not parsed or validated here.
        /// </summary>
        string _last_date_given;
        int _last_dose_type_id;
        double _last_units;
        bool _dispense;
        string _frequency_description;
        string _directions;
        /// <summary>
        /// Leaves every field at its type default: ids and amounts 0, dispense false, strings null.
        /// </summary>
        public OtherMedicationInfo(){ }

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int patient_id
        {
            get { return _patient_id; }
            set { _patient_id = value; }
        }

        public int drug_type_id
        {
            get { return _drug_type_id; }
            set { _drug_type_id = value; }
        }

        public int dose_type_id
        {
            get { return _dose_type_id; }
            set { _dose_type_id = value; }
        }

        /// <summary>
        /// units and last_units are doubles, so fractional amounts are kept.
        /// </summary>
        public double units
        {
            get { return _units; }
            set { _units = value; }
        }

        public int frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        public string last_date_given
        {
            get { return _last_date_given; }
            set { _last_date_given = value; }
        }

        public int last_dose_type_id
        {
            get { return _last_dose_type_id; }
            set { _last_dose_type_id = value; }
        }

        public double last_units
        {
            get { return _last_units; }
            set { _last_units = value; }
        }

        public bool dispense
        {
            get { return _dispense; }
            set { _dispense = value; }
        }

        public string frequency_description
        {
            get { return _frequency_description; }
            set { _frequency_description = value; }
        }

        public string directions
        {
            get { return _directions; }
            set { _directions = value; }
        }
    }

    public class OtherMedicationInfoCollection : List<OtherMedicationInfo> 
    {
        string CLASS_NAME = "OtherMedicationInfoCollection";

        public OtherMedicationInfoCollection(){}
        /// <summary>
        /// Returns the item at that position exactly as the list indexer does. It throws
        /// ArgumentOutOfRangeException for a negative index or one at or past Count.
        /// </summary>
        public OtherMedicationInfo GetIndex(int Index)
        {
            try
            {
                return base[Index];
            }
            catch (Exception e)
            {
                throw;
            }
        }
        
    }
}

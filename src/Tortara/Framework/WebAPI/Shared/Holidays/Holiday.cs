using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared.Holidays
{
    #region Holiday

    /// <summary>
    /// Holiday at a site, with the date stored as a string.
    /// </summary>
    public class Holiday
    {
        #region Variables

        private string _holiday_date;
        private int _site_id;
        private string _description;

        /// <summary>
        /// Encapsulates holiday_date
        /// </summary>
        public String holiday_date
        {
            get { return _holiday_date; }
            set { _holiday_date = value; }
        }

        /// <summary>
        /// Encapsulates site_id
        /// </summary>
        public Int32 site_id
        {
            get { return _site_id; }
            set { _site_id = value; }
        }

        /// <summary>
        /// Encapsulates description
        /// </summary>
        public String description
        {
            get { return _description; }
            set { _description = value; }
        }



        #endregion
    }

    #endregion

    #region HolidayCollection

    /// <summary>
    /// A collection to hold holidays
    /// </summary>
    public class HolidayCollection : List<Holiday>
    {
        #region HolidayCollection
        //==================================================Variables===========================================
        private string CLASS_NAME = "HolidayCollection";
        //==================================================Default Constructor========================================
        /// <summary>
        /// Constructor
        /// </summary>
        public HolidayCollection()
        {


        }

        //================================================Methods================================================
        //======================================Property for take in new holiday date ===========================

        public Holiday this[String holiday_date]
        {
            // Matches the date string exactly, so "1/2/2024" and "01/02/2024" do not match each
            // other; more than one match throws.
            get { return this.Where(h => h.holiday_date == holiday_date).SingleOrDefault(); }
            set
            {
                //get the holiday that needs updating
                Holiday oldHoliday = this.Where(h => h.holiday_date == holiday_date).SingleOrDefault();

                // Setting a date that is not present does nothing; nothing is added.
                if (oldHoliday != null)
                {
                    // replace oldHoliday with the 'nex' holiday passed in the method
                    int replacePosition = IndexOf(oldHoliday);
                    this[replacePosition] = value;
                }
            }
        }

        /// <summary>
        /// Checks whether a holiday falls on the same date as the one passed in
        /// </summary>
        public bool Contains(String holiday_date)
        {
            try
            {
                // Parses both sides as dates, so different string formats still match; an
                // unparseable entry throws.
                Holiday match = this.Where(h => Convert.ToDateTime(h.holiday_date).ToShortDateString() == Convert.ToDateTime(holiday_date).ToShortDateString()).FirstOrDefault();

                if (match != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the holiday at the given position
        /// </summary>
        public Holiday GetIndex(int Index)
        {
            try
            {
                return this[Index];
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

    }
    #endregion

}

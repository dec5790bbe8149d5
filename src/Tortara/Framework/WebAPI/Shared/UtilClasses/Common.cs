/*
 * Decides whether the clinic is open on a date given as a string. Both methods parse the string
 * with Convert.ToDateTime to pick the weekday preference, such as ClinicOpenMonday. Only on an
 * open weekday do they look up the same raw string among the holidays, so holiday entries must be
 * written exactly as the caller formats the date. A string that fails to parse throws
 * FormatException to the caller.
 */
using System;
using System.Collections;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Shared.Holidays;

namespace Tortara.Framework.WebAPI.Shared.UtilClasses
{
    public static class Common
    {
        /// <summary>
        /// Returns true only when the weekday preference is open and either the date is not a
        /// holiday or pbHolidayEligible is false.
        /// </summary>
        public static bool IsClinicOpenForPatient(Hashtable HolidayHash, Preferences pPreferences, string psDate, bool pbHolidayEligible)
        {
            try
            {
                bool bOpen = false;
                bool bHoliday = false;

                switch (Convert.ToDateTime(psDate).DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenSunday");
                        break;
                    case DayOfWeek.Monday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenMonday");
                        break;
                    case DayOfWeek.Tuesday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenTuesday");
                        break;
                    case DayOfWeek.Wednesday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenWednesday");
                        break;
                    case DayOfWeek.Thursday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenThursday");
                        break;
                    case DayOfWeek.Friday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenFriday");
                        break;
                    case DayOfWeek.Saturday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenSaturday");
                        break;
                }
                if (bOpen == true)
                {
                    // Hashtable.Contains checks keys, so the date string must be stored as a key,
                    // not a value. HolidayHash is never read on a closed weekday, so a null table
                    // only fails on open days.
                    if (HolidayHash.Contains(psDate))
                    {
                        bHoliday = true;
                    }
                    else
                    {
                        bHoliday = false;
                    }
                    if (bHoliday == true)
                    {
                        // For example, a Monday with ClinicOpenMonday true that is in HolidayHash
                        // gives false when pbHolidayEligible is true and true when it is false. A
                        // closed weekday stays closed either way.
                        if (pbHolidayEligible == false)
                        {
                            bOpen = true;
                        }
                        else
                        {
                            bOpen = false;
                        }
                    }
                }
                return bOpen;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike IsClinicOpenForPatient, there is no eligibility flag: any open weekday found in
        /// Holidays returns false.
        /// </summary>
        public static bool IsClinicOpen(HolidayCollection Holidays, Preferences pPreferences, string psDate)
        {
            try
            {
                bool bOpen = false;

                switch (Convert.ToDateTime(psDate).DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenSunday");
                        break;
                    case DayOfWeek.Monday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenMonday");
                        break;
                    case DayOfWeek.Tuesday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenTuesday");
                        break;
                    case DayOfWeek.Wednesday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenWednesday");
                        break;
                    case DayOfWeek.Thursday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenThursday");
                        break;
                    case DayOfWeek.Friday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenFriday");
                        break;
                    case DayOfWeek.Saturday:
                        bOpen = pPreferences.GetBoolPreference("ClinicOpenSaturday");
                        break;
                }
                if (bOpen == true)
                {
                    // Holidays is only consulted on open weekdays; closed weekdays return false
                    // without touching it.
                    if (Holidays.Contains(psDate))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

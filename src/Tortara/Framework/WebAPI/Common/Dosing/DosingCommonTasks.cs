/*
 * Works out the next clinic day for a dose schedule from a start date, using the schedule type's
 * day count and the schedule's weekday flags. It then steps forward past closed days with the
 * Hashtable IsClinicOpen. DueTomorrow supplies the flag used to align weekly-multiple and type 1
 * schedules.
 */
using System;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Common.Common;

namespace Tortara.Framework.WebAPI.Common.Dosing
{
	/// <summary>
	/// Collection of methods to calculate the next dosing day
	/// </summary>
	public static class DosingCommonTasks
	{
		/// <summary>
		/// Calculates the next day in the clinic
		/// </summary>
		/// <param name="dteStartDate"></param>
		/// <param name="doseSchedule"></param>
		/// <param name="scheduleTypeCollection"></param>
		/// <param name="holidayHash"></param>
		/// <param name="pPreferences"></param>
		/// <returns></returns>
		public static string GetNextDayInClinic(DateTime dteStartDate, DoseSchedule doseSchedule, ScheduleTypeCollection scheduleTypeCollection, System.Collections.Hashtable holidayHash, Preferences pPreferences)
		{
			try
			{
				int iCount = 0;
				DateTime dteReturnDate = default(DateTime);
				// A positive day count on the schedule type sets the interval; zero or less falls
				// back to type 1 weekday alignment or the schedule's iXXDays.
				if (scheduleTypeCollection[(doseSchedule.iScheduleType)].days > 0)
				{
					if (scheduleTypeCollection[(doseSchedule.iScheduleType)].days % 7 == 0)
					{
						// The start moves to a flagged weekday in at most 7 steps, then one week
						// is taken off the interval. Example: days 14, a Monday start and only
						// Wednesday flagged take two steps, giving that Wednesday plus 7.
						if (!DueTomorrow(dteStartDate, doseSchedule))
						{
							do
							{
								iCount++;
								dteStartDate = dteStartDate.AddDays(1);
							} while (!DueTomorrow(dteStartDate, doseSchedule) && iCount < 7);
						}
						dteReturnDate = dteStartDate.AddDays(scheduleTypeCollection[(doseSchedule.iScheduleType)].days - 7);
					}
					else
					{
						dteReturnDate = dteStartDate.AddDays(scheduleTypeCollection[doseSchedule.iScheduleType].days);
					}
				}
				else
				{
					if (doseSchedule.iScheduleType == 1)
					{
						if (!DueTomorrow(dteStartDate, doseSchedule))
						{
							// Type 1 stops on the first flagged weekday, or after 7 days if none
							// is flagged, and returns that date with no interval added.
							while (!DueTomorrow(dteStartDate, doseSchedule) && iCount < 7)
							{
								iCount++;
								dteStartDate = dteStartDate.AddDays(1);
							}
						}
						dteReturnDate = dteStartDate;
					}
					else
					{
						dteReturnDate = dteStartDate.AddDays(doseSchedule.iXXDays);
					}
				}
				// Steps whole days until the weekday is open and the date string is not a holiday
				// key; this needs some open day ahead.
				while (!ApplicationCommonMethods.IsClinicOpen(holidayHash, pPreferences, dteReturnDate.ToShortDateString()))
				{
					dteReturnDate = dteReturnDate.AddDays(1);
				}
				return dteReturnDate.ToShortDateString();
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Determines if a patients is due tomorrow
		/// </summary>
		/// <param name="dteStartDate"></param>
		/// <param name="doseSchedule"></param>
		/// <returns></returns>
		public static bool DueTomorrow(DateTime dteStartDate, DoseSchedule doseSchedule)
		{
			try
			{
				bool bDueTomorrow = false;

				// Only the weekday of the given date matters: the flag for that same day is
				// returned.
				switch (dteStartDate.DayOfWeek)
				{
					case System.DayOfWeek.Sunday:
						bDueTomorrow = doseSchedule.bSunday;
						break;
					case System.DayOfWeek.Monday:
						bDueTomorrow = doseSchedule.bMonday;
						break;
					case System.DayOfWeek.Tuesday:
						bDueTomorrow = doseSchedule.bTuesday;
						break;
					case System.DayOfWeek.Wednesday:
						bDueTomorrow = doseSchedule.bWednesday;
						break;
					case System.DayOfWeek.Thursday:
						bDueTomorrow = doseSchedule.bThursday;
						break;
					case System.DayOfWeek.Friday:
						bDueTomorrow = doseSchedule.bFriday;
						break;
					case System.DayOfWeek.Saturday:
						bDueTomorrow = doseSchedule.bSaturday;
						break;
				}
				return bDueTomorrow;
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}

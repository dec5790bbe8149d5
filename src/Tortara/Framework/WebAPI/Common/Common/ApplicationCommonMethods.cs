/*
 * Decides whether the clinic is open on a date, and reads derived values from stored procedures.
 * Every IsClinicOpen and IsClinicOpenForPatient overload first reads the ClinicOpen preference for
 * the date's weekday. Only when that flag is true does it consult a caller-supplied holiday
 * Hashtable or remote procedures called through RemoteDataAccessServiceWrapper.
 * CalculateReturnDate chains GetFrequencyForDrugType with the remote IsClinicOpen to push a
 * computed date forward to an open day. Remote calls run under Task.Run and block on Result. Most
 * methods push their class and method name onto a TortaraException's call stack, or wrap any other
 * exception in a new TortaraException.
 */
using System;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Common.Common
{
	/// <summary>
	/// Collection of application methods
	/// </summary>
	public static class ApplicationCommonMethods
	{
		/// <summary>
		/// Paired with each method's METHOD_NAME in call-stack entries and wrapped exceptions, so a
		/// failure names this class.
		/// </summary>
		private static string CLASS_NAME = "ApplicationCommonMethods";
		/// <summary>
		/// Determines if the clinic is open
		/// </summary>
		/// <param name="HolidayHash"></param>
		/// <param name="pPreferences"></param>
		/// <param name="psDate"></param>
		/// <returns></returns>
		public static bool IsClinicOpen(System.Collections.Hashtable HolidayHash, Preferences pPreferences, string psDate)
		{
			string METHOD_NAME = "IsClinicOpen";
			try
			{
				bool clinicOpen = false;
				// Convert.ToDateTime parses psDate with the current culture; an unparseable string
				// throws FormatException, which the last catch wraps in a TortaraException.
				switch (Convert.ToDateTime(psDate).DayOfWeek)
				{
					case System.DayOfWeek.Sunday:
						// Each weekday has its own preference flag; a false flag ends the method
						// as closed without looking at holidays.
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSunday");
						break;
					case System.DayOfWeek.Monday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenMonday");
						break;
					case System.DayOfWeek.Tuesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenTuesday");
						break;
					case System.DayOfWeek.Wednesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenWednesday");
						break;
					case System.DayOfWeek.Thursday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenThursday");
						break;
					case System.DayOfWeek.Friday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenFriday");
						break;
					case System.DayOfWeek.Saturday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSaturday");
						break;
				}
				if (clinicOpen)
				{
					// The raw psDate string is the lookup key, so holiday keys must use the exact
					// format callers pass: a date written with and without leading zeros counts as
					// two different keys.
					if (HolidayHash.Contains(psDate))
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
			catch (TortaraException tortaraException)
			{
				// A TortaraException from deeper code already carries a call stack, so only this
				// frame is added and the same object is rethrown rather than wrapped again.
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw tortaraException;
			}
			catch (SqlException sqlException)
			{
				// SqlException and any other exception are wrapped with an empty message, and the
				// original is kept as the inner cause.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch (Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
		/// <summary>
		/// Determines if the clinic is open
		/// </summary>
		/// <param name="remoteServer"></param>
		/// <param name="pPreferences"></param>
		/// <param name="psDate"></param>
		/// <returns></returns>
		public static bool IsClinicOpen(string remoteServer, Preferences pPreferences, string psDate)
		{
			string METHOD_NAME = "IsClinicOpen";
			try
			{
				bool clinicOpen = false;
				switch (Convert.ToDateTime(psDate).DayOfWeek)
				{
					case System.DayOfWeek.Sunday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSunday");
						break;
					case System.DayOfWeek.Monday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenMonday");
						break;
					case System.DayOfWeek.Tuesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenTuesday");
						break;
					case System.DayOfWeek.Wednesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenWednesday");
						break;
					case System.DayOfWeek.Thursday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenThursday");
						break;
					case System.DayOfWeek.Friday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenFriday");
						break;
					case System.DayOfWeek.Saturday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSaturday");
						break;
				}
				if (clinicOpen)
				{
					// Once the weekday is open, is_clinic_open_p decides through its @is_open
					// output, read by name. Result blocks the calling thread, and a failure inside
					// the call surfaces as AggregateException, so it reaches the general catch
					// rather than the TortaraException one.
					return Convert.ToBoolean(Task.Run(()=>RemoteDataAccessServiceWrapper.GetOutputParameterValues("is_clinic_open_p", new object[] { Convert.ToDateTime(psDate), 0 })).Result["@is_open"].Value);
				}
				else
				{
					return false;
				}
			}
			catch (TortaraException tortaraException)
			{
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw tortaraException;
			}
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch (Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
		/// <summary>
		/// Determines if the clinic is open for a particular patient
		/// </summary>
		/// <param name="remoteServer"></param>
		/// <param name="pPreferences"></param>
		/// <param name="psDate"></param>
		/// <param name="patientID"></param>
		/// <returns></returns>
		public static bool IsClinicOpenForPatient(string remoteServer, Preferences pPreferences, string psDate, int patientID)
		{
			// Unlike the other overloads, failures here are rethrown unchanged, with no call-stack
			// entry and no TortaraException wrapping.
			try
			{
				bool clinicOpen = false;
				bool hasHolidayTakeoutDate = false;
				bool isHolidayEligible = false;
				switch (Convert.ToDateTime(psDate).DayOfWeek)
				{
					case System.DayOfWeek.Sunday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSunday");
						break;
					case System.DayOfWeek.Monday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenMonday");
						break;
					case System.DayOfWeek.Tuesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenTuesday");
						break;
					case System.DayOfWeek.Wednesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenWednesday");
						break;
					case System.DayOfWeek.Thursday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenThursday");
						break;
					case System.DayOfWeek.Friday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenFriday");
						break;
					case System.DayOfWeek.Saturday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSaturday");
						break;
				}
				if (clinicOpen)
				{
					bool trackHolidayTakeouts = pPreferences.GetBoolPreference("TrackHolidayTakeoutEligible");
					// The per-patient procedure is called whenever the weekday is open, whatever
					// TrackHolidayTakeoutEligible says; its @is_open output is combined with the
					// takeout flag below.
					isHolidayEligible = Convert.ToBoolean(Task.Run(()=>RemoteDataAccessServiceWrapper.GetOutputParameterValues("is_clinic_open_for_patient_p", new object[] { Convert.ToDateTime(psDate), patientID, 0 })).Result["@is_open"].Value);
					// With tracking on, the takeout flag is forced true and no remote call is
					// made; with tracking off, @is_eligible from is_patient_holiday_eligible_p
					// supplies it. Example: the procedure reports closed and tracking is on, so
					// the result stays closed; if tracking is off and the patient is not eligible,
					// the result becomes open.
					if (trackHolidayTakeouts)
					{
						hasHolidayTakeoutDate = true;
					}
					else
					{
						hasHolidayTakeoutDate = Convert.ToBoolean(Task.Run(()=>RemoteDataAccessServiceWrapper.GetOutputParameterValues("is_patient_holiday_eligible_p", new object[] { patientID, 0 })).Result["@is_eligible"].Value);
					}
				}
				// When the weekday is closed this check is skipped, so the weekday result is
				// returned unchanged.
				if (clinicOpen && !isHolidayEligible)
				{
					// A closed result from the per-patient procedure stays closed when a
					// takeout date applies, and is turned to open otherwise.
					if (!hasHolidayTakeoutDate)
					{
						clinicOpen = true;
					}
					else
					{
						clinicOpen = false;
					}
				}
				return clinicOpen;
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// Determines if the clinic is open for a particular patient
		/// </summary>
		/// <param name="HolidayHash"></param>
		/// <param name="pPreferences"></param>
		/// <param name="psDate"></param>
		/// <param name="pbHolidayEligible"></param>
		/// <returns></returns>
		public static bool IsClinicOpenForPatient(System.Collections.Hashtable HolidayHash, Preferences pPreferences, string psDate, bool pbHolidayEligible)
		{
			string METHOD_NAME = "IsClinicOpenForPatient";
			try
			{
				bool clinicOpen = false;
				bool hasHoliday = false;
				switch (Convert.ToDateTime(psDate).DayOfWeek)
				{
					case System.DayOfWeek.Sunday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSunday");
						break;
					case System.DayOfWeek.Monday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenMonday");
						break;
					case System.DayOfWeek.Tuesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenTuesday");
						break;
					case System.DayOfWeek.Wednesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenWednesday");
						break;
					case System.DayOfWeek.Thursday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenThursday");
						break;
					case System.DayOfWeek.Friday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenFriday");
						break;
					case System.DayOfWeek.Saturday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSaturday");
						break;
				}
				if (clinicOpen)
				{
					if (HolidayHash.Contains(psDate))
					{
						hasHoliday = true;
					}
					else
					{
						hasHoliday = false;
					}
					// Only a listed holiday can change the result, and pbHolidayEligible inverts
					// it: an eligible patient is closed on a holiday, an ineligible one stays
					// open. This differs from the Hashtable IsClinicOpen, which closes every
					// holiday.
					if (hasHoliday)
					{
						if (!pbHolidayEligible)
						{
							clinicOpen = true;
						}
						else
						{
							clinicOpen = false;
						}
					}
				}
				return clinicOpen;
			}
			catch (TortaraException tortaraException)
			{
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw tortaraException;
			}
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch (Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
		/// <summary>
		/// Determines if the clinic is open for a particualr patient
		/// </summary>
		/// <param name="remoteServer"></param>
		/// <param name="HolidayHash"></param>
		/// <param name="pPreferences"></param>
		/// <param name="psDate"></param>
		/// <param name="patientID"></param>
		/// <returns></returns>
		public static bool IsClinicOpenForPatient(string remoteServer, System.Collections.Hashtable HolidayHash, Preferences pPreferences, string psDate, int patientID)
		{
			string METHOD_NAME = "IsClinicOpenForPatient";
			try
			{
				bool clinicOpen = false;
				bool hasHoliday = false;
				bool hasHolidayTakeoutDate = false;
				switch (Convert.ToDateTime(psDate).DayOfWeek)
				{
					case System.DayOfWeek.Sunday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSunday");
						break;
					case System.DayOfWeek.Monday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenMonday");
						break;
					case System.DayOfWeek.Tuesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenTuesday");
						break;
					case System.DayOfWeek.Wednesday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenWednesday");
						break;
					case System.DayOfWeek.Thursday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenThursday");
						break;
					case System.DayOfWeek.Friday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenFriday");
						break;
					case System.DayOfWeek.Saturday:
						clinicOpen = pPreferences.GetBoolPreference("ClinicOpenSaturday");
						break;
				}
				if (clinicOpen)
				{
					// The preference and, when tracking is off, the eligibility procedure are read
					// even for dates not in HolidayHash, though only a holiday lets them change
					// the result.
					bool trackHolidayTakeouts = pPreferences.GetBoolPreference("TrackHolidayTakeoutEligible");
					if (HolidayHash.Contains(psDate))
					{
						hasHoliday = true;
					}
					else 
					{
						hasHoliday = false;
					}
					if (trackHolidayTakeouts)
					{
						hasHolidayTakeoutDate = true;
					}
					else
					{
						hasHolidayTakeoutDate = Convert.ToBoolean(Task.Run(()=>RemoteDataAccessServiceWrapper.GetOutputParameterValues("is_patient_holiday_eligible_p", new object[] { patientID, 0 })).Result["@is_eligible"].Value);
					}
					// On a holiday, tracking on closes the clinic for every patient, and tracking
					// off closes it only for patients the procedure reports eligible.
					if (hasHoliday)
					{
						if(!hasHolidayTakeoutDate)
						{
							clinicOpen = true;
						}
						else
						{
							clinicOpen = false;
						}
					}
				}
				return clinicOpen;
			}
			catch (TortaraException tortaraException)
			{
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw tortaraException;
			}
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch (Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
		/// <summary>
		/// Calculates the return date
		/// </summary>
		/// <param name="remoteServer"></param>
		/// <param name="pPreferences"></param>
		/// <param name="psLastDoseDate"></param>
		/// <param name="piDrugType"></param>
		/// <param name="piTotalTakeouts"></param>
		/// <returns></returns>
		public static string CalculateReturnDate(string remoteServer, Preferences pPreferences, string psLastDoseDate, int piDrugType, int piTotalTakeouts)
		{
			string METHOD_NAME = "CalculateReturnDate";
			try
			{
				int dosesDispensed = 0;
				int frequency = 0;
				string calcDate = "";

				// The frequency from ord_get_frequency_for_drug_type_p is divided by 24 with
				// integer division to give a day count.
				frequency = GetFrequencyForDrugType(remoteServer, piDrugType);

				// Example: a frequency of 48 gives 2 days per dose, so 2 takeouts give (2+1)*2 = 6
				// days and no takeouts gives 2. A frequency under 24 gives 0, so the date does not
				// move before the open-day search.
				if (piTotalTakeouts != 0)
				{
					dosesDispensed = (piTotalTakeouts + 1) * (frequency / 24);
				}
				else
				{
					dosesDispensed = frequency / 24;
				}

				DateTime lastDoseDate = Convert.ToDateTime(psLastDoseDate);
				lastDoseDate = lastDoseDate.AddDays(dosesDispensed);

				// The date is held as a current-culture short date string, the form IsClinicOpen
				// parses back and the form the method returns.
				calcDate = lastDoseDate.ToShortDateString();

				// Each pass reparses calcDate and adds one day until the remote IsClinicOpen
				// reports open. The loop needs some upcoming date to be open, and it makes one
				// remote call per open-weekday candidate.
				while (!IsClinicOpen(remoteServer, pPreferences, calcDate))
				{
					lastDoseDate = Convert.ToDateTime(calcDate);
					lastDoseDate = lastDoseDate.AddDays(1);
					calcDate = lastDoseDate.ToShortDateString();
				}
				return calcDate;
			}
			catch (TortaraException tortaraException)
			{
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw tortaraException;
			}
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch (Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
		/// <summary>
		/// Returns the frequency for a drug type
		/// </summary>
		/// <param name="remoteServer"></param>
		/// <param name="piType"></param>
		/// <returns></returns>
		public static int GetFrequencyForDrugType(string remoteServer, int piType)
		{
			string METHOD_NAME = "GetFrequencyForDrugType";
			try
			{
				NetSqlParameterCollection outputParameters = Task.Run(()=>RemoteDataAccessServiceWrapper.GetOutputParameterValues("ord_get_frequency_for_drug_type_p", new object[]{piType, 0})).Result;
				// The frequency is read from @frequency by name; a DBNull value makes
				// Convert.ToInt32 throw InvalidCastException, which is wrapped as a
				// TortaraException.
				return Convert.ToInt32(outputParameters["@frequency"].Value);
			}
			catch (TortaraException tortaraException)
			{
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw tortaraException;
			}
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch (Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
		/// <summary>
		/// Returns active client ID
		/// </summary>
		/// <param name="psClientId"></param>
		/// <param name="pbIncludeInactive"></param>
		/// <returns></returns>
		public static long GetActiveClientIdActual(string psClientId, bool pbIncludeInactive)
		{
			string METHOD_NAME = "GetActiveClientIdActual";
			try
			{
				long clientID = 0;
				NetSqlParameterCollection outputParameters = Task.Run(()=>RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_retrieve_client_id_actual_p", new object[] { psClientId, pbIncludeInactive, 0 })).Result;

				// The client id is taken from the third output entry by position, not by name, so
				// it depends on the procedure's parameter order; a DBNull value returns 0.
				if (outputParameters[2].Value != System.DBNull.Value)
				{
					// Parsing through the value's string form accepts any numeric type; a
					// non-numeric value throws FormatException, which is wrapped like other
					// failures.
					clientID = long.Parse(outputParameters[2].Value.ToString());
				}
				return clientID;
			}
			catch (TortaraException tortaraException)
			{
				tortaraException.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw tortaraException;
			}
			catch (SqlException sqlException)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlException);
			}
			catch (Exception exception)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, exception);
			}
		}
	}
}

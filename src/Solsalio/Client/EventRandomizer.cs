/*
 * Picks random dates for scheduled events for a set of patients and saves them in one batch.
 * GenerateRandomEvents fetches dose schedules and preparation rows through the remote data
 * service. For each patient that has a schedule, it narrows the preparation dates to in-clinic or
 * out-of-clinic days on the requested weekdays, drops days too close to the first one, and hands
 * the rest to RandomizeEvents. Chosen dates become "patient,date,type" strings in EventList, which
 * BatchSaveEvents joins and sends in one call. Per-patient outcomes are recorded in Results and in
 * the invalidPatients lists, which callers read after the run.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Pharmacy.PrepCode;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Solsalio.Client
{
    public class EventRandomizer
    {
        /// <summary>
        /// Class name stored in or pushed onto every TortaraException raised here, paired with each
        /// method's METHOD_NAME.
        /// </summary>
        private const string CLASS_NAME = "EventRandomizer";
        /// <summary>
        /// Each item's Key must parse as an integer patient id, which is matched against patient_id
        /// in both data sets. DisplayId is what goes into Results and the invalid lists. The
        /// default constructor leaves this null, so the loop in GenerateRandomEvents would throw,
        /// surfacing as a TortaraException.
        /// </summary>
        public List<SelectionFormItem> Patients { get; set; }
        public DateTime StartDate { get; set; }
        /// <summary>
        /// Inclusive upper bound for take_on_date, and also passed to the preparation insert and
        /// retrieve calls along with StartDate. StartDate itself is not compared against any row
        /// here.
        /// </summary>
        public DateTime EndDate {  get; set; }
        public int SchedEventObjectTypeID { get; set; }
        /// <summary>
        /// Measured from the first valid day in list order, not from StartDate. Any valid day
        /// closer than this to that first day is dropped, and zero or less drops nothing.
        /// </summary>
        public int MinDaysIntoPeriod { get; set; }
        /// <summary>
        /// Minimum whole-day gap between two chosen dates for one patient; a gap equal to this
        /// value is allowed.
        /// </summary>
        public int MinDaysBetweenEvents { get; set; }
        /// <summary>
        /// Target number of dates per patient; a patient with fewer remaining valid days gets none.
        /// </summary>
        public int NumberOfEventsToGenerate { get; set; }
        public string Server { get; set; }
        public int UserID { get; set; }
        public int SiteID { get; set; }
        public string MachineName { get; set; }
        public bool DayInClinic { get; set; }
        /// <summary>
        /// Weekdays a date must fall on to be usable; an empty list leaves every patient with no
        /// valid days.
        /// </summary>
        public List<DayOfWeek> RequestedDays { get; set; }
        /// <summary>
        /// Accumulates "patientID,shortDate,SchedEventObjectTypeID" strings across all patients for
        /// the single batch save.
        /// </summary>
        public List<string> EventList { get; set; }
        public string FlagNote { get; set; }
        public string FlagTypes { get; set; }
        public int FlagSeverity { get; set; }

        /// <summary>
        /// Display ids of patients skipped at each stage. These lists and Results are created only
        /// in the constructors, so repeated runs on one instance keep appending to them.
        /// </summary>
        public List<string> invalidPatientsNoDoseSchedule { get; set; }
        public List<string> invalidPatientsNoDaysInPeriod { get; set; }
        public List<string> invalidPatientsBasedOnMinDaysInto { get; set; }
        public List<string> invalidPatientsBasedOnMinDaysBetween { get; set; }
        /// <summary>
        /// One entry per patient outcome, holding either a failure text or the chosen
        /// RandomEventDates.
        /// </summary>
        public List<RandomizeEventResults> Results { get; set; }

        public EventRandomizer()
        {
            EventList = new List<string>();
            invalidPatientsNoDoseSchedule = new List<string>();
            invalidPatientsNoDaysInPeriod = new List<string>();
            invalidPatientsBasedOnMinDaysInto = new List<string>();
            invalidPatientsBasedOnMinDaysBetween = new List<string>();
            Results = new List<RandomizeEventResults>();
        }

        /// <summary>
        /// The schedEventObjectID parameter fills SchedEventObjectTypeID. The patients and
        /// requestedDays lists are stored as references, so later changes by the caller are seen
        /// here.
        /// </summary>
        public EventRandomizer(List<SelectionFormItem> patients, DateTime startDate, DateTime endDate, int schedEventObjectID, int minDaysIntoPeriod, int minDaysBetweenEvents, int numberOfEvents, string server, int userID, int siteID, string machineName, bool dayInClinic, List<DayOfWeek> requestedDays, string flagNote, string flagTypes, int flagSeverity)
        {
            this.Patients = patients;
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.SchedEventObjectTypeID = schedEventObjectID;
            this.MinDaysBetweenEvents = minDaysBetweenEvents;
            MinDaysIntoPeriod = minDaysIntoPeriod;
            this.NumberOfEventsToGenerate = numberOfEvents;
            this.Server = server;
            this.UserID = userID;
            this.SiteID = siteID;
            this.MachineName = machineName;
            this.DayInClinic = dayInClinic;
            this.RequestedDays = requestedDays;
            this.FlagNote = flagNote;
            this.FlagTypes = flagTypes;
            this.FlagSeverity = flagSeverity;
            EventList = new List<string>();
            invalidPatientsNoDoseSchedule = new List<string>();
            invalidPatientsNoDaysInPeriod = new List<string>();
            invalidPatientsBasedOnMinDaysInto = new List<string>();
            invalidPatientsBasedOnMinDaysBetween = new List<string>();
            Results = new List<RandomizeEventResults>();
        }
        public void GenerateRandomEvents()
        {
            string METHOD_NAME = "GenerateRandomEvents";

            try
            {
                // Each key gets a leading comma, and TrimStart then removes the first one, so keys
                // "5" and "9" give "5,9"; an empty Patients list yields "".
                string delimitedList = "";
                foreach (SelectionFormItem patient in Patients)
                {
                    delimitedList = delimitedList + "," + patient.Key;
                }

                delimitedList = delimitedList.TrimStart(',');

                // .Result blocks until the service returns. Any exception arrives wrapped in an
                // AggregateException, so it lands in the general catch below rather than the
                // TortaraException one.
                DataSet result = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("dose_schedules_retrieve_bulk_p", false, delimitedList)).Result;

                // Runs to completion before the preparation rows are read, so that read follows
                // this insert for the same machine, user and date range. Dates are sent as
                // culture-dependent short date strings.
                var prepTask = Task.Run(() => PreparationCollectionServiceWrapper.Insert(Convert.ToDateTime(StartDate).ToShortDateString(), Convert.ToDateTime(EndDate).ToShortDateString(), UserID, SiteID, MachineName, "DAILY_POUR_DOSING",
                    true, true)).Result;

                // Table 0 of this set is shared by GetDaysInClinic and GetDaysOutOfClinic, which
                // each filter it per patient.
                DataSet PrepRecords = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("random_events_prep_retrieve_p", false, MachineName, UserID, StartDate, EndDate)).Result;

                foreach (SelectionFormItem patient in Patients)
                {
                    DoseSchedule schedule = null;
                    // Only the first row with a matching patient_id is used; here the schedule
                    // serves only as a presence check.
                    foreach (DataRow row in result.Tables[0].Rows)
                    {
                        if (Convert.ToInt32(row["patient_id"]) == Convert.ToInt32(patient.Key))
                        {
                            schedule = DoseSchedule.FromDataRow(row);
                            break;
                        }
                    }

                    if (schedule != null)
                    {
                        int PatientID = Convert.ToInt32(patient.Key);
                        List<DateTime> daysInClinic = new List<DateTime>();
                        daysInClinic = GetDaysInClinic(PatientID, PrepRecords, EndDate);

                        List<DateTime> daysOutClinic = new List<DateTime>();
                        daysOutClinic = GetDaysOutOfClinic(PatientID, PrepRecords, EndDate);
                        List<DateTime> validDays = new List<DateTime>();

                        //filter the records based on days in or out
                        if (DayInClinic)
                        {
                            // A date is kept if its weekday appears in RequestedDays. The break
                            // stops a weekday listed twice in RequestedDays from adding the same
                            // date twice.
                            foreach (DateTime DayInClinicDate in daysInClinic)
                            {
                                foreach (DayOfWeek dayOfWeek in RequestedDays)
                                {
                                    if (dayOfWeek == DayInClinicDate.DayOfWeek)
                                    {
                                        validDays.Add(DayInClinicDate);
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same weekday filter, applied to the out-of-clinic rows.
                            foreach (DateTime DayOutClinicDate in daysOutClinic)
                            {
                                foreach (DayOfWeek dayOfWeek in RequestedDays)
                                {
                                    if (dayOfWeek == DayOutClinicDate.DayOfWeek)
                                    {
                                        validDays.Add(DayOutClinicDate);
                                        break;
                                    }
                                }
                            }
                        }

                        // First failure stage: the patient has no usable dates at all.
                        if(validDays.Count == 0)
                        {
                            invalidPatientsNoDaysInPeriod.Add(patient.DisplayId);
                            Results.Add(new RandomizeEventResults { DisplayID = patient.DisplayId, DisplayDescription = $"No Events Generated The patient has no valid days based on the date range requested" });
                        }
                        else
                        {
                            // The list is non-empty here, which AdjustForMinDaysInto needs because
                            // it reads index 0.
                            validDays = AdjustForMinDaysInto(validDays);
                            // After trimming, fewer days than requested means no events. An equal
                            // count is enough to try, though the spacing rule in RandomizeEvents
                            // can still fail.
                            if (validDays.Count == 0 || validDays.Count < NumberOfEventsToGenerate)
                            {
                                Results.Add(new RandomizeEventResults { DisplayID = patient.DisplayId, DisplayDescription = $"No Events Generated The patient doesnt have enough days in the requested range to cover the minimum days into period" });
                                invalidPatientsBasedOnMinDaysInto.Add(patient.DisplayId);
                            }
                            else
                            {
                                // Appends to Results and, when the target is met, to EventList.
                                RandomizeEvents(validDays, PatientID, patient.DisplayId);
                            }
                        }
                    }
                    else
                    {
                        invalidPatientsNoDoseSchedule.Add(patient.DisplayId);
                        Results.Add(new RandomizeEventResults { DisplayID = patient.DisplayId, DisplayDescription = $"No Events Generated The patient has no dose schedule defined" });
                    }
                }

                //save the events
                if(EventList.Count > 0)
                {
                    // Reached only when at least one patient produced dates, so this path never
                    // sends an empty list.
                    BatchSaveEvents();
                }
            }
            catch (TortaraException ex)
            {
                // Error convention repeated in every method: a TortaraException from a nested call
                // gets this class and method pushed onto its CallStack and is rethrown, so the
                // stack names each method it passed through. Any other exception becomes a new
                // TortaraException carrying the original as its inner exception.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        private List<DateTime> AdjustForMinDaysInto(List<DateTime> validDays)
        {
            string METHOD_NAME = "AdjustForMinDaysInto";

            try
            {
                // The reference point is the first day in list order, which follows the order rows
                // came back from the prep select, not necessarily the earliest date.
                DateTime startDate = validDays[0];
                List<DateTime> removeDays = new List<DateTime>();
                foreach (DateTime validDay in validDays)
                {
                    // TotalDays keeps fractions of a day. Example: days 1, 2 and 5 with
                    // MinDaysIntoPeriod 3 give distances 0, 1 and 4, so days 1 and 2 are removed
                    // and day 5 stays. The first day itself, at distance 0, is removed whenever
                    // MinDaysIntoPeriod is above 0.
                    if ((Math.Abs(validDay.Subtract(startDate).TotalDays)) < MinDaysIntoPeriod)
                    {
                        removeDays.Add(validDay);
                    }
                }

                // Removal happens after the scan because changing a list while enumerating it
                // throws. The caller's list is changed in place and also returned.
                foreach (DateTime removeDay in removeDays)
                {
                    validDays.Remove(removeDay);
                }

                return validDays;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        private void BatchSaveEvents()
        {
            string METHOD_NAME = "BatchSaveEvents";

            try
            {
                // Entries are joined with ';' and the extra separators are trimmed, so two entries
                // become "a;b".
                string eventItemList = "";
                foreach (string events in EventList)
                {
                    eventItemList = eventItemList + ";" + events.ToString();
                }

                eventItemList = eventItemList.TrimStart(';');
                eventItemList = eventItemList.TrimEnd(';');

                // Nothing is read from the returned DataSet, which is disposed as soon as the call
                // returns.
                using (DataSet result = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("randomize_event_batch_save_events_p", false, eventItemList, UserID, FlagNote, FlagTypes, FlagSeverity)).Result)
                {
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
         }

        private void RandomizeEvents(List<DateTime> validDays, int patientID, string displayid)
        {
            string METHOD_NAME = "RandomizeEvents";

            try
            {
                List<DateTime> randomEvents = new List<DateTime>();
                int count = 0;
                // count is the lesser of the target and the available days. The caller already
                // ensures there are enough days, so this is normally the target.
                if(NumberOfEventsToGenerate > validDays.Count)
                {
                    count = validDays.Count;
                }
                else
                {
                    count = NumberOfEventsToGenerate;
                }

                List<DateTime> removalList = new List<DateTime>();
                int iterations = 0;
                bool success = false;
                // A picked day not already chosen is removed from validDays whether it is accepted
                // or not, so the candidates shrink on each such pass.
                while(count > 0)
                {
                    // Running out of candidates before reaching the target fails the whole
                    // patient. Setting success to true marks the failure as recorded and keeps the
                    // partial dates out of EventList.
                    if (validDays.Count == 0)
                    {
                        invalidPatientsBasedOnMinDaysBetween.Add(displayid);
                        success = true;
                        Results.Add(new RandomizeEventResults { DisplayID = displayid, DisplayDescription = $"No Events Generated There are not enough days over the range to cover the minimum days between events." });
                        break;
                    }

                    Guid myGuid = Guid.NewGuid();
                    // A new Random is seeded from a fresh Guid's hash on every pass. Next(0,
                    // Count) gives an index from 0 to Count-1.
                    Random rand = new Random(myGuid.GetHashCode());
                    int randomindex = rand.Next(0, validDays.Count);
                    if (!randomEvents.Contains(validDays[randomindex]))
                    {
                        DateTime randomDay = validDays[randomindex];
                        bool include = true;
                        foreach (DateTime date in  randomEvents) 
                        {
                            // .Days truncates to whole days. Example: with day 2 chosen and
                            // MinDaysBetweenEvents 2, days 1 and 3 are each 1 day away and are
                            // rejected. With only days 1 to 3 and a target of 2, validDays empties
                            // while one date is still needed, so the patient fails.
                            int daysBetween = (date.Subtract(randomDay)).Days;
                            if (Math.Abs(daysBetween) < MinDaysBetweenEvents)
                            {
                                include = false;
                                removalList.Add(randomDay);
                                iterations ++;
                            }
                        }

                        validDays.Remove(randomDay);
                        if (include)
                        {
                            randomEvents.Add(randomDay);
                            removalList.Add(randomDay);
                            count = count - 1;
                        }

                        if(randomEvents.Count == 0)
                        {
                            invalidPatientsBasedOnMinDaysBetween.Add(displayid);
                            success = true;
                            Results.Add(new RandomizeEventResults { DisplayID = displayid, DisplayDescription = $"No Events Generated There are not enough days over the range to cover the minimum days between events." });
                            break;
                        }
                    }

                }

                // Only a fully met target reaches here, and each chosen date becomes one EventList
                // entry for the batch save.
                if (!success)
                {
                    Results.Add(new RandomizeEventResults { DisplayID = displayid, RandomEventDates = randomEvents });
                    foreach (DateTime randEvent in randomEvents)
                    {
                        // The date text uses the current culture's short date format.
                        string item = patientID.ToString() + "," + randEvent.ToShortDateString() + "," + SchedEventObjectTypeID.ToString();
                        EventList.Add(item);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        private List<DateTime> GetDaysInClinic(int patientID, DataSet PrepRecords, DateTime endDate)
        {
            string METHOD_NAME = "";

            try
            {
                DataRow[] foundRows;
                // The DataTable.Select filter keeps rows for this patient whose window_dose is 1,
                // while GetDaysOutOfClinic uses 0. Rows with any other window_dose value fall into
                // neither list.
                foundRows = PrepRecords.Tables[0].Select("patient_id = " + patientID.ToString() + " and window_dose=1");
                List<DateTime> daysInClinic = new List<DateTime>();
                foreach (DataRow row in foundRows)
                {
                    // Dates after endDate are dropped, and the comparison includes time of day. A
                    // null take_on_date makes Convert.ToDateTime throw, which is wrapped as a
                    // TortaraException.
                    if(Convert.ToDateTime(row["take_on_date"]) <= endDate)
                    {
                        daysInClinic.Add(Convert.ToDateTime(row["take_on_date"]));
                    }
                }

                return daysInClinic;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }

        private List<DateTime> GetDaysOutOfClinic(int patientID, DataSet PrepRecords, DateTime endDate)
        {
            string METHOD_NAME = "";

            try
            {
                DataRow[] foundRows;
                // Same as GetDaysInClinic, except rows are selected where window_dose is 0.
                foundRows = PrepRecords.Tables[0].Select("patient_id = " + patientID.ToString() + " and window_dose=0");
                List<DateTime> daysOutClinic = new List<DateTime>();
                foreach (DataRow row in foundRows)
                {
                    if (Convert.ToDateTime(row["take_on_date"]) <= endDate)
                    {
                        daysOutClinic.Add(Convert.ToDateTime(row["take_on_date"]));
                    }
                }

                return daysOutClinic;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, e);
            }
        }
    }
}

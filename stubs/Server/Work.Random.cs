// Stand-in for the server the Solsalio client talks to: the clinic server's own work of the random selections, a stand-in.
// Random Drug Screens picks the days of each patient's screens and keeps a flag for each; Random Scheduled Events reads the
// days the patients dose on in the range (in clinic by their dose schedules, at home on the others) and keeps the events it
// chose among them, each with a flag on its day.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Solsalio.ServerStandIn
{
    public static partial class Work
    {
        /// <summary>randomize_drug_screens_p (patient ids "12,34", start, end, number of screens, note, flag types, severity,
        /// expires in, user): for each patient that number of distinct days of the range (all of them, when fewer), at random, each
        /// kept as a flag; a row (patient_id, screen_date) a day.</summary>
        static DataSet RandomDrugScreens(Store store, IDictionary<string, object> values, DataSet answer)
        {
            DateTime start = Day(values["start_date"]), end = Day(values["end_date"]);
            int? expires = int.TryParse(Convert.ToString(values["expires_in"]), out int days) ? days : null;
            foreach (int patient in Convert.ToString(values["patient_ids"]).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse))
                foreach (DateTime day in Enumerable.Range(0, Math.Max(0, (end - start).Days + 1)).OrderBy(d => Random.Shared.Next())
                    .Take(Convert.ToInt32(values["number_of_screens"])).OrderBy(d => d).Select(d => start.AddDays(d)))
                {
                    Flag(store, patient, day, expires, values);
                    answer.Tables[0].Rows.Add(patient, day);
                }
            answer.AcceptChanges();
            return answer;
        }

        /// <summary>random_events_prep_retrieve_p (workstation, user, start, end): the preparation rows the server makes of the
        /// patients' dose schedules for the range (PreparationCollection/Insert, called first, keeps none here), a row (patient_id,
        /// take_on_date, window_dose) a day: window_dose 1 on a weekday the schedule checks (in clinic), 0 on the others (at home).</summary>
        static DataSet PreparationDays(Store store, IDictionary<string, object> values, DataSet answer)
        {
            DateTime start = Day(values["start_date"]), end = Day(values["end_date"]);
            foreach (DataRow schedule in store.Retrieve("dose_schedules_retrieve_bulk_p", new Dictionary<string, object>()).Tables[0].Rows)
                for (DateTime day = start; day <= end; day = day.AddDays(1))
                    answer.Tables[0].Rows.Add(schedule["patient_id"], day, schedule["dd_" + day.DayOfWeek.ToString().ToLowerInvariant()] is true ? 1 : 0);
            answer.AcceptChanges();
            return answer;
        }

        /// <summary>randomize_event_batch_save_events_p ("patient,date,event type" items, ';' between, user, note, flag types,
        /// severity): each item kept as a scheduled event of the type from the day to the next, as the event dialog saves one (the
        /// patient its attendee, the note its comment, the user its responsible staff), pending and not overdue, which the user may
        /// edit and delete; and a flag on the day, expiring as the type's reminders do.</summary>
        static DataSet RandomEvents(Store store, IDictionary<string, object> values, DataSet answer)
        {
            foreach (string[] item in Convert.ToString(values["event_items"]).Split(';', StringSplitOptions.RemoveEmptyEntries).Select(i => i.Split(',')))
            {
                DateTime day = Day(item[1]);
                JObject type = store.Find("SchedEventObjectInfo", new Dictionary<string, string> { ["ScheduledEventObjectId"] = item[2] }).LastOrDefault() ?? new JObject();
                JObject patient = store.Find("PatientInfo", new Dictionary<string, string> { ["PatientID"] = item[0] }).LastOrDefault() ?? new JObject();
                store.Keep("SchedEventItemInfo", new JObject
                {
                    ["ScheduledEventObjectId"] = int.Parse(item[2]),
                    ["EventScopeId"] = type["EventScopeId"],
                    ["FirstEventItemStartDueDate"] = day,
                    ["FirstEventItemEndDueDate"] = day.AddDays(1),
                    ["StatusId"] = 1,
                    ["Overdue"] = false,
                    ["EditPermission"] = true,
                    ["DeletePermission"] = true,
                    ["CommentText"] = Convert.ToString(values["flag_note"]),
                    ["AssignedById"] = Convert.ToInt32(values["user_id"]),
                    ["ResponsibleUserId"] = Convert.ToInt32(values["user_id"]),
                    ["ModifiedBy"] = Convert.ToInt32(values["user_id"]),
                    ["DisplayAttendeeList"] = patient["DisplayID"] + " - " + patient["Description"],
                    ["AttendeeCollection"] = new JArray(new JObject { ["Key"] = item[0], ["DisplayId"] = patient["DisplayID"], ["Description"] = patient["Description"], ["GroupDetailID"] = 3, ["ShortDescription"] = "P" })
                });
                Flag(store, int.Parse(item[0]), day, (int?)type["NumberOfDaysForReminderExpiry"], values);
            }
            return answer;
        }

        /// <summary>A flag of a patient from the day (as Flag Patient keeps one; Check-In reads it), of the note, flag types and
        /// severity (its description, code table 48's) a random run is sent, expiring the days given after it (none given: none).</summary>
        static void Flag(Store store, int patient, DateTime day, int? expires, IDictionary<string, object> values) =>
            store.Keep("Flag", new JObject
            {
                ["PatientId"] = patient,
                ["DueDate"] = day,
                ["FlagStartDate"] = day,
                ["ExpirationDate"] = expires == null ? null : (JToken)day.AddDays(expires.Value),
                ["Notes"] = Convert.ToString(values["flag_note"]),
                ["flag_types_list"] = Convert.ToString(values["flag_types"]),
                ["SeverityType"] = Convert.ToInt32(values["severity_id"]),
                ["SeverityDescription"] = store.Find("CodeTableItem", new Dictionary<string, string> { ["CodeTableTypeID"] = "48", ["ID"] = Convert.ToString(values["severity_id"]) }).FirstOrDefault()?["Description"],
                ["ModifiedBy"] = Convert.ToInt32(values["user_id"]),
                ["Deleted"] = false,
                ["System"] = false
            });

        /// <summary>A date the client sends (a short date in the clinics' culture, or the XML's), as its day.</summary>
        static DateTime Day(object value) => Convert.ToDateTime(value, CultureInfo.InvariantCulture).Date;
    }
}

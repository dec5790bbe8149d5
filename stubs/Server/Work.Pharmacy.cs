// Stand-in for the server the Solsalio client talks to: the clinic server's own work of the pharmacy area, a stand-in.
// Rx Generator (Pharmacy > Prescription Generator): the preparation of a program area's dispense dates
// (prep_process_preparations_p) is kept as those dates for the user and workstation; numbering them (common_create_rx_numbers_p,
// sent their start date) and a fixed length run (generate_fixed_length_prescriptions_p, sent its own dates) make a prescription,
// kept as Rx Information keeps one (PrescriptionInfo), for each patient whose dose information is of the drug type sent: the
// next number after the highest one of digits kept, the first date as its start, the last as its end and expiry, and as its
// units the doses of those dates the patient takes home (the days its dose schedule does not mark as dosing days), or, for all
// patients (the window dose included) and a fixed length run, a dose a day. A patient with no units is given none. Delete All
// (rx_delete_prescriptions_by_date(s)_p) removes the prescriptions starting on the dates sent. Dosing Information's Next Rx#
// (next_rx_number_p) answers that next number.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Solsalio.ServerStandIn
{
    public static partial class Work
    {
        static readonly string[] DosingDays = { "bSunday", "bMonday", "bTuesday", "bWednesday", "bThursday", "bFriday", "bSaturday" };

        /// <summary>prep_process_preparations_p: the dispense dates prepared, kept for the numbering that follows.</summary>
        static DataSet PrepareDispenseDates(Store store, IDictionary<string, object> values, DataSet answer)
        {
            store.Keep("RxPreparation", new JObject(values.Select(v => new JProperty(v.Key, Convert.ToString(v.Value)))));
            return answer;
        }

        /// <summary>common_create_rx_numbers_p: prescriptions of the dispense dates the user's workstation prepared last for the
        /// program area from the start date sent (none prepared: that day).</summary>
        static DataSet CreateRxNumbers(Store store, IDictionary<string, object> values, DataSet answer)
        {
            DateTime from = DateTime.Parse(Sent(values, "start_date"));
            JObject prepared = store.Find("RxPreparation", new Dictionary<string, string>()).LastOrDefault(p => new[] { "user_id", "workstation_id", "program_area" }
                .All(name => (string)p[name] == Sent(values, name)) && DateTime.Parse((string)p["dispense_date_start"]) == from);
            Prescribe(store, from, prepared == null ? from : DateTime.Parse((string)prepared["dispense_date_end"]), values,
                new[] { "true", "1" }.Contains(Sent(values, "all_patients").ToLowerInvariant()));
            return answer;
        }

        /// <summary>generate_fixed_length_prescriptions_p: prescriptions from the one date to the other.</summary>
        static DataSet GenerateFixedLengthPrescriptions(Store store, IDictionary<string, object> values, DataSet answer)
        {
            Prescribe(store, DateTime.Parse(Sent(values, "from_date")), DateTime.Parse(Sent(values, "to_date")), values, true);
            return answer;
        }

        /// <summary>next_rx_number_p (Dosing Information's Next Rx#; the prescriptions made here): the next number after the highest
        /// one of digits kept.</summary>
        static long NextRxNumber(Store store) => store.Find("PrescriptionInfo", new Dictionary<string, string>())
            .Select(p => long.TryParse((string)p["sRxNumber"], out long n) ? n : 0).DefaultIfEmpty(0).Max() + 1;

        /// <summary>rx_delete_prescriptions_by_dates_p (start, end) and rx_delete_prescriptions_by_date_p (start): the
        /// prescriptions whose start date is on those days or between them removed.</summary>
        static DataSet DeletePrescriptions(Store store, IDictionary<string, object> values, DataSet answer)
        {
            DateTime from = Day(values["start_date"]), to = values.ContainsKey("end_date") ? Day(values["end_date"]) : from;
            foreach (JObject prescription in store.Find("PrescriptionInfo", new Dictionary<string, string>())
                .Where(p => ((DateTime?)p["sStartDate"])?.Date >= from && ((DateTime?)p["sStartDate"])?.Date <= to))
                store.Remove("PrescriptionInfo", prescription, new Dictionary<string, string>());
            return answer;
        }

        static void Prescribe(Store store, DateTime from, DateTime to, IDictionary<string, object> values, bool everyDay)
        {
            int drugType = Convert.ToInt32(Sent(values, "drug_type_id"));
            long number = NextRxNumber(store) - 1;
            foreach (JObject dosing in store.Find("DoseInfo", new Dictionary<string, string>()).Where(d => (int?)d["iDrugType"] == drugType))
            {
                int units = Enumerable.Range(0, Math.Max(0, (to - from).Days + 1))
                    .Count(d => everyDay || (bool?)dosing["oSchedule"]?[DosingDays[(int)from.AddDays(d).DayOfWeek]] != true);
                if (units > 0)
                    store.Keep("PrescriptionInfo", new JObject
                    {
                        ["iPatientID"] = dosing["iPatientID"], ["sRxNumber"] = (++number).ToString(), ["iDrugTypeID"] = drugType, ["iRxDrugTypeId"] = drugType,
                        ["sStartDate"] = from, ["sEndDate"] = to, ["sExpDate"] = to, ["sTotalPills"] = units.ToString(), ["bCurrent"] = true, ["sComment"] = "",
                        ["iModBy"] = int.TryParse(Sent(values, "user_id"), out int user) ? user : 0
                    });
            }
        }
    }
}

// Stand-in for the server the Solsalio client talks to: the clinic server's own work of the dosing area, a stand-in. An order's
// change processed sets the patient's dose (and completes the order with none left); the dose Dose Patient reads has its return
// date, the next day the patient is due in clinic, by the first commit's own rule (Tortara.Framework.WebAPI.Pharmacy.Shared DoseInfoHelper, linked), and its take-outs
// to that date, by the first commit's rule too (Tortara.Framework.WebAPI.Pharmacy.Shared IDoseMgrExtensions, linked); a dose given takes from inventory what its dose
// strings say it used, and keeps a row of each dose it gave, by which Med Count, Dose Patient and Discharge / Transfer read the
// patient's last dose (Dose Patient by the first commit's own rule, Tortara.Framework.WebAPI.Pharmacy.Shared LastDoseExtensions, linked) and Empty Returns the empties
// the patient owes; Undo Dose lists the patient's doses of today and undoes one, what it took given back.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation.Extensions;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces.Extensions;
using Tortara.Framework.WebAPI.Shared.Holidays;

namespace Solsalio.ServerStandIn
{
    public static partial class Work
    {
        /// <summary>ord_process_order_p (the order, its detail's number, the order type, the user), after the stand-in marked the
        /// detail processed: the patient's dose information takes the detail's doses (a titrate or detox schedule row's, types 3, 5,
        /// 11, 12; a dose change's new ones, the other types), the current dosage their sum, split when more than one is given;
        /// an order with no detail left pending (as the join OrderDetail selects them) is completed (3, OrderStatuses.Completed).</summary>
        static DataSet ProcessOrder(Store store, IDictionary<string, object> values, DataSet answer)
        {
            JObject order = store.Find("Order", new Dictionary<string, string> { ["lOrderID"] = Convert.ToString(values["order_id"]) }).FirstOrDefault();
            if (order == null)
                return answer;
            // the order's details in turn, as the join OrderDetail numbers them
            string amount = new long[] { 3, 5, 11, 12 }.Contains(Convert.ToInt64(values["order_type_id"])) ? "" : "Amount";
            JToken[] details = new[] { "titrateDetoxDtlOrderCollection", "oOrderDoseChangeDtlCollection" }.SelectMany(list => order[list] as JArray ?? new JArray()).ToArray();
            JToken detail = details.ElementAtOrDefault(Convert.ToInt32(values["order_detail_id"]) - 1);
            if (detail != null)
            {
                double[] doses = Enumerable.Range(1, 4).Select(i => (double?)detail["dblDose" + i + amount] ?? 0).ToArray();
                store.Keep("DoseInfo", new JObject
                {
                    ["iPatientID"] = order["iPatientID"],
                    ["dblDose1"] = doses[0], ["dblDose2"] = doses[1], ["dblDose3"] = doses[2], ["dblDose4"] = doses[3],
                    ["dblCurrentDosage"] = doses.Sum(),
                    ["bSplitDose"] = doses.Count(d => d > 0) > 1
                }, true);
            }
            if (details.All(d => (string)d["sStatus"] + (string)d["sDetailStatusDesc"] != "Pending"))
                store.Keep("Order", new JObject { ["lOrderID"] = order["lOrderID"], ["eOrderStatusID"] = 3 }, true);
            return answer;
        }

        /// <summary>Dose/GetDose: the dose's return date, the next day the patient is due in clinic from today
        /// (DoseInfoHelper.GetNextDayInClinic) on the patient's dose schedule, by the schedule types, holidays and preferences kept,
        /// its frequency, its drug type's, and its take-outs to that date (TakeOuts), no more than the maximum the client sends
        /// (iTakeOutDays, its T/O Days' maximum); a dose whose schedule names no schedule type kept (no dose information) is
        /// answered as it is.</summary>
        static Reply ReturnDate(Store store, Dictionary<string, string> query, Reply reply)
        {
            JObject dose = JObject.Parse(reply.Text);
            var types = new ScheduleTypeCollection();
            types.AddRange(store.Find("ScheduleType", new Dictionary<string, string>()).Select(t => t.ToObject<ScheduleType>()));
            DoseSchedule schedule = dose.SelectToken("doseInfo.oSchedule")?.ToObject<DoseSchedule>();
            if (schedule == null || !types.Any(t => t.id == schedule.iScheduleType))
                return reply;
            var holidays = new HolidayCollection();
            holidays.AddRange(store.Find("Holiday", new Dictionary<string, string>()).Select(h => h.ToObject<Holiday>()));
            var preferences = new Preferences(store.Find("Preference", new Dictionary<string, string>())
                .Select(p => new Preference { PreferenceName = (string)p["PreferenceName"], PreferenceValue = (string)p["PreferenceValue"] }).ToList());
            string returnDate = DoseInfoHelper.GetNextDayInClinic(DateTime.Today, schedule, types, holidays, preferences);
            dose["dteReturnDate"] = returnDate;
            int drugType = (int?)dose.SelectToken("doseInfo.iDrugType") ?? 0;
            int frequency = (int?)store.Find("DrugType", new Dictionary<string, string> { ["id"] = drugType.ToString() }).FirstOrDefault()?["frequency"] ?? 0;
            dose["iFrequency"] = frequency;
            dose["iTakeOuts"] = Math.Min(TakeOuts(store, drugType, frequency, DateTime.Today, DateTime.Parse(returnDate)), Convert.ToInt32(query["iTakeOutDays"]));
            return new Reply { Text = dose.ToString(Newtonsoft.Json.Formatting.None) };
        }

        /// <summary>Dose/CalculateTakeOuts: the take-outs between the dates sent (Dose Patient's day and return date), by the drug
        /// type and frequency sent (TakeOuts).</summary>
        static Reply TakeOuts(Store store, Dictionary<string, string> query) =>
            new Reply { Text = TakeOuts(store, Convert.ToInt32(query["iDrugType"]), Convert.ToInt32(query["iFrequency"]),
                DateTime.Parse(query["dteStartDate"], CultureInfo.InvariantCulture), DateTime.Parse(query["dteReturnDate"], CultureInfo.InvariantCulture)).ToString() };

        /// <summary>Dose/DosePatient, after the stand-in kept the dose: the doses its strings name (DosePatientRx.BuildInfoString:
        /// dose_day_window_info the window dose, dose_day_takeout_info the day's other doses, takeout_dose_info the take-outs; ';'
        /// between doses, ',' between a dose's parts, "amount-dose type-bottle-unit type-take-out", a take-out's with "-days after
        /// the dose's day-dose number-special") are taken from inventory, a part of a unit type of several doses (bulk) from its
        /// bulk bottle, a unit's part (its bottle the unit picked) off the units on hand, and kept on the dose as its rows, which
        /// Dosing History lists (the join's "each"): each with its own id, take-on date, dose number, amount, unit type and
        /// take-out flags; the units it gave are kept on it, so Dose/UndoDoseSP gives them back. A dose of the day's others is
        /// numbered after the patient's doses kept for its day (Dosing Exceptions' extra dose, posted alone: 2 after the first).</summary>
        static Reply DosePatient(Store store, JToken posted, Reply reply)
        {
            var none = new Dictionary<string, string>();
            var rows = new JArray();
            var units = new JArray();
            int id = store.Find("DosePatientDTO", none).SelectMany(d => d["doses"] as JArray ?? new JArray()).Select(r => (int)r["id"]).DefaultIfEmpty(0).Max();
            int before = Doses(store, new Dictionary<string, object> { ["patient_id"] = posted["patientID"] }).SelectMany(d => d["doses"] as JArray ?? new JArray())
                .Count(r => ((DateTime)r["take_on_date"]).Date == ((DateTime)posted["SystemDate"]).Date);
            foreach (var (kind, parts) in DoseParts(posted))
            {
                foreach (string[] part in parts)
                    if (!IsBulk(store, part))
                        store.Remove("inv_unit_bottles", new JObject { ["unit_bottle_id"] = long.Parse(part[2]) }, none).ForEach(units.Add);
                    else
                        AddToBulk(store, part, -1);
                rows.Add(new JObject
                {
                    ["id"] = ++id,
                    ["take_on_date"] = ((DateTime)posted["SystemDate"]).AddDays(kind == 3 ? int.Parse(parts[0][5]) : 0),
                    ["dose_number"] = kind == 3 ? int.Parse(parts[0][6]) : kind == 1 ? 1 : before + rows.Count + 1,
                    ["dose_amount"] = parts.Sum(p => decimal.Parse(p[0], CultureInfo.InvariantCulture)),
                    ["inv_unit_type_id"] = int.Parse(parts[0][3]),
                    ["is_takeout"] = parts[0][4] == "1",
                    ["special_takeout"] = kind == 3 && parts[0][7] == "1"
                });
            }
            store.Keep("DosePatientDTO", new JObject { ["id"] = long.Parse(reply.Text), ["doses"] = rows, ["units_given"] = units }, true);
            return reply;
        }

        /// <summary>Dose/UndoDoseSP: the dose kept of the transaction header sent (the id Dose/DosePatient answered) is undone: its
        /// bulk parts' amounts go back to their bottles and the units it gave back on hand, and the dose is removed, so the patient's
        /// last visit, today's doses and Dosing History count it no more; 0 when undone (Undo Dose's "The Dose has been
        /// removed."), 1 when no such dose is kept.</summary>
        static Reply UndoDose(Store store, JToken posted)
        {
            var none = new Dictionary<string, string>();
            if (store.Find("DosePatientDTO", none).FirstOrDefault(d => (long?)d["id"] == (long?)posted["lUndoDoseTransactionHdrId"]) is not JObject dose)
                return new Reply { Text = "1" };
            foreach (JObject unit in dose["units_given"] as JArray ?? new JArray())
                store.Keep("inv_unit_bottles", unit);
            foreach (string[] part in DoseParts(dose).SelectMany(d => d.Parts).Where(p => IsBulk(store, p)))
                AddToBulk(store, part, 1);
            store.Remove("DosePatientDTO", dose, none);
            return new Reply { Text = "0" };
        }

        /// <summary>inv_retrieve_undo_dose_records_p (the patient), as the join UndoDoseRecord answers the patient's doses kept: those
        /// given today (Undo Dose's "Today's Dose(s)"), each with the average amount of its rows, their number, and those marked a
        /// take-out and a special take-out.</summary>
        static DataSet UndoDoseRecords(Store store, IDictionary<string, object> values, DataSet answer)
        {
            List<JObject> doses = Doses(store, values);
            foreach (DataRow row in answer.Tables[0].Rows.Cast<DataRow>().ToList())
            {
                JObject dose = doses.Single(d => (long)d["id"] == Convert.ToInt64(row["transaction_hdr_id"]));
                var rows = (dose["doses"] as JArray ?? new JArray()).ToList();
                if (((DateTime)dose["SystemDate"]).Date != DateTime.Today)
                    answer.Tables[0].Rows.Remove(row);
                else
                {
                    row["dose_amount"] = rows.Select(r => (decimal)r["dose_amount"]).DefaultIfEmpty(0).Average();
                    row["total_doses"] = rows.Count;
                    row["total_takeouts"] = TakeOutRows(dose);
                    row["special_takeouts"] = rows.Count(r => (bool)r["special_takeout"]);
                }
            }
            return answer;
        }

        /// <summary>dose_lastdose_retrieve_p (the patient): the patient's last dose kept (Dose/DosePatient) with the others given its
        /// day (an extra dose of Dosing Exceptions, posted alone), its date, their last take-on date, their amount and doses (their
        /// rows of that day), the empties returned with them and their take-outs (their rows marked a take-out: the bottles Med
        /// Count says the patient should have).</summary>
        static DataSet LastDoseRow(Store store, IDictionary<string, object> values, DataSet answer)
        {
            List<JObject> doses = Doses(store, values).OrderBy(d => (DateTime)d["SystemDate"]).ToList();
            if (doses.Count == 0)
                return answer;
            DateTime date = (DateTime)doses.Last()["SystemDate"];
            doses = doses.Where(d => ((DateTime)d["SystemDate"]).Date == date.Date).ToList();
            var rows = doses.SelectMany(d => d["doses"] as JArray ?? new JArray()).ToList();
            var day = rows.Where(r => ((DateTime)r["take_on_date"]).Date == date.Date).ToList();
            DataRow row = answer.Tables[0].NewRow();
            row["dose_date"] = date;
            row["take_on_date"] = rows.Select(r => (DateTime)r["take_on_date"]).DefaultIfEmpty(date).Max();
            row["dose_amount"] = day.Sum(r => (decimal)r["dose_amount"]);
            row["dose_number"] = day.Count;
            row["empty_bottles_returned"] = doses.Sum(d => (int?)d["empties_returned"] ?? 0);
            row["total_takeouts"] = doses.Sum(TakeOutRows);
            answer.Tables[0].Rows.Add(row);
            return answer;
        }

        /// <summary>discharge_retrieve_dose_info_p (the patient), after the join discharge_dose_info answered the patient's dose
        /// information (its intake date as the admission date, its returning flag and latest return date): its last dose
        /// (LastDoseRow: its date, amount and take-outs) on Discharge / Transfer's New; none for a patient with no dose kept.</summary>
        static DataSet DischargeDoseInfo(Store store, IDictionary<string, object> values, DataSet answer)
        {
            DataRow last = LastDoseRow(store, values, store.Retrieve("dose_lastdose_retrieve_p", values)).Tables[0].Rows.Cast<DataRow>().SingleOrDefault();
            if (last == null)
                answer.Tables[0].Rows.Clear();
            foreach (DataRow row in answer.Tables[0].Rows)
            {
                row["last_dose_date"] = last["dose_date"];
                row["last_dose_amount"] = last["dose_amount"];
                row["last_dose_takeouts"] = last["total_takeouts"];
            }
            return answer;
        }

        /// <summary>Dose/GetDose: the patient's last visit, by the first commit's own rule (Tortara.Framework.WebAPI.Pharmacy.Shared LastDoseExtensions, linked) on the row
        /// of its last dose (LastDoseRow), with its take-outs; the highest dose number of the patient's rows taken on today, by
        /// which Dose Patient tells a visit after all of today's doses were given; and whether the patient's dose receipt kept
        /// (retrieve_dose_receipt_p: its last, Payments') is dated today.</summary>
        static Reply LastVisit(Store store, Dictionary<string, string> query, Reply reply)
        {
            JObject dose = JObject.Parse(reply.Text);
            var patient = new Dictionary<string, object> { ["patient_id"] = query["patientID"] };
            DataSet last = LastDoseRow(store, patient, store.Retrieve("dose_lastdose_retrieve_p", patient));
            if (new LastDose().GetLastDoseForPatient("dose_lastdose_retrieve_p", patient.Values, (procedure, values) => last) is LastDose lastDose)
            {
                lastDose.iTotalTakeouts = Convert.ToInt32(last.Tables[0].Rows[0]["total_takeouts"]);
                dose["lastDose"] = JObject.FromObject(lastDose);
            }
            dose["iMaxDoseNumber"] = Doses(store, patient).SelectMany(d => d["doses"] as JArray ?? new JArray())
                .Where(r => ((DateTime)r["take_on_date"]).Date == DateTime.Today).Select(r => (int)r["dose_number"]).DefaultIfEmpty(0).Max();
            dose["bHasDoseReceipt"] = store.Retrieve("retrieve_dose_receipt_p", patient).Tables[0].Rows.Cast<DataRow>().Any(r => r["receipt_date"] is DateTime day && day.Date == DateTime.Today);
            return new Reply { Text = dose.ToString(Newtonsoft.Json.Formatting.None) };
        }

        /// <summary>empties_outstanding_p (the patient): the take-out bottles given to the patient less the empties returned with its
        /// doses, and the take-outs of its last dose and the others given its day (LastDoseRow: an extra dose of Dosing Exceptions,
        /// posted alone, has none) (Empty Returns' Total Outstanding and Takeouts Last Visit).</summary>
        static DataSet EmptiesOutstanding(Store store, IDictionary<string, object> values, DataSet answer)
        {
            DataRow last = LastDoseRow(store, values, store.Retrieve("dose_lastdose_retrieve_p", values)).Tables[0].Rows.Cast<DataRow>().SingleOrDefault();
            answer.Tables[0].Rows.Add(Doses(store, values).Sum(d => TakeOutRows(d) - ((int?)d["empties_returned"] ?? 0)), last?["total_takeouts"] ?? 0);
            return answer;
        }

        /// <summary>The doses kept for the patient sent (Dose/DosePatient).</summary>
        static List<JObject> Doses(Store store, IDictionary<string, object> values) =>
            store.Find("DosePatientDTO", new Dictionary<string, string> { ["patientID"] = Sent(values, "patient_id") });

        /// <summary>A dose's strings (DosePatient) as its doses: each of its kind (1 the window dose, 2 the day's others, 3 a take-out)
        /// with its parts, "amount-dose type-bottle-unit type-take-out...".</summary>
        static IEnumerable<(int Kind, string[][] Parts)> DoseParts(JToken dose) =>
            new[] { (1, "dose_day_window_info"), (2, "dose_day_takeout_info"), (3, "takeout_dose_info") }.SelectMany(info => Convert.ToString(dose[info.Item2])
                .Split(';', StringSplitOptions.RemoveEmptyEntries).Select(d => (info.Item1, d.Split(',').Select(p => p.Split('-')).ToArray())));

        /// <summary>Whether a dose's part is of a unit type of several doses (a bulk bottle's), else a unit's.</summary>
        static bool IsBulk(Store store, string[] part) =>
            (bool?)store.Find("InventoryUnitType", new Dictionary<string, string>()).FirstOrDefault(t => (string)t["id"] == part[3])?["has_multiple_doses"] == true;

        /// <summary>A bulk part's amount added to its bottle kept (sign -1: taken from it).</summary>
        static void AddToBulk(Store store, string[] part, int sign)
        {
            long bottle = long.Parse(part[2]);
            if (store.Find("BulkBottleInfo", new Dictionary<string, string>()).FirstOrDefault(b => (long?)b["Id"] == bottle) is JObject bulk)
                store.Keep("BulkBottleInfo", new JObject { ["Id"] = bottle, ["CurrentAmount"] = (decimal)bulk["CurrentAmount"] + sign * decimal.Parse(part[0], CultureInfo.InvariantCulture) }, true);
        }

        /// <summary>A dose's rows marked a take-out.</summary>
        static int TakeOutRows(JObject dose) => (dose["doses"] as JArray ?? new JArray()).Count(r => (bool)r["is_takeout"]);

        /// <summary>A dose's take-outs: those from the start date (the dose's day) to the return date, by the first commit's rule (Tortara.Framework.WebAPI.Pharmacy.Shared
        /// IDoseMgrExtensions.CalculateTakeouts, linked) on the drug types kept.</summary>
        static int TakeOuts(Store store, int drugType, int frequency, DateTime start, DateTime returnDate) =>
            IDoseMgrExtensions.CalculateTakeouts(null, drugType, frequency, start, returnDate, (procedure, values) => store.Retrieve(procedure, new Dictionary<string, object>()));
    }
}

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    /// <summary>The dose manager the linked take-out rule (IDoseMgrExtensions) is an extension of, by name only: the rule reads
    /// none of it (Tortara.Framework.WebAPI.Pharmacy.Shared IDoseMgr names the whole manager, with the dose types it answers).</summary>
    public interface IDoseMgr { }
}

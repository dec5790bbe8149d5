// Stand-in for the server the Solsalio client talks to: the clinic server's own work, where a job's result rests on it.
// Beside keeping what the client sends and answering what it keeps (Store.cs), a few procedures and routes do the
// server's part of their call: each is named here by its procedure (lower case) or its route ("controller/action", lower
// case), and its work stands in the file of its area (Work.<Area>.cs), as methods of this class. Each runs after the
// stand-in kept what the call changes and read what it answers, and gives the answer sent.
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json.Linq;

namespace Solsalio.ServerStandIn
{
    public static partial class Work
    {
        /// <summary>A procedure's call (its values by parameter name without "@"), after the stand-in kept its changes and read
        /// its answer (called for its output parameters: the one row they are filled from): the answer sent.</summary>
        public static DataSet Procedure(Store store, string procedure, IDictionary<string, object> values, DataSet answer)
        {
            switch (procedure.ToLowerInvariant())
            {
                case "ord_process_order_p":
                    return ProcessOrder(store, values, answer);
                case "prep_process_preparations_p":
                    return PrepareDispenseDates(store, values, answer);
                case "common_create_rx_numbers_p":
                    return CreateRxNumbers(store, values, answer);
                case "generate_fixed_length_prescriptions_p":
                    return GenerateFixedLengthPrescriptions(store, values, answer);
                case "rx_delete_prescriptions_by_dates_p":
                case "rx_delete_prescriptions_by_date_p":
                    return DeletePrescriptions(store, values, answer);
                case "next_rx_number_p":
                    answer.Tables[0].Rows.Add(NextRxNumber(store));
                    return answer;
                case "randomize_drug_screens_p":
                    return RandomDrugScreens(store, values, answer);
                case "random_events_prep_retrieve_p":
                    return PreparationDays(store, values, answer);
                case "randomize_event_batch_save_events_p":
                    return RandomEvents(store, values, answer);
                case "dose_lastdose_retrieve_p":
                    return LastDoseRow(store, values, answer);
                case "discharge_retrieve_dose_info_p":
                    return DischargeDoseInfo(store, values, answer);
                case "empties_outstanding_p":
                    return EmptiesOutstanding(store, values, answer);
                case "inv_retrieve_undo_dose_records_p":
                    return UndoDoseRecords(store, values, answer);
                case "other_meds_history_paging_retrieve_p":
                    return OtherMedsHistory(store, values, answer);
                case "tx_get_active_tx_plan_id_p":
                    return ActiveTxPlanId(store, values, answer);
                case "common_combo_retrieve_p":
                    return NewTxPlanViews(store, values, answer);
                case "tx_copy_tx_plan_p":
                    return CopyTxPlan(store, values, answer);
                default:
                    return answer;
            }
        }

        /// <summary>A JSON route's call (the object posted, the query's values), after the stand-in kept and read what it
        /// names: the reply sent.</summary>
        public static Reply Route(Store store, Route route, JToken posted, Dictionary<string, string> query, Reply reply)
        {
            switch ((route.Controller + "/" + route.Action).ToLowerInvariant())
            {
                case "dose/getdose":
                    return LastVisit(store, query, ReturnDate(store, query, reply));
                case "dose/calculatetakeouts":
                    return TakeOuts(store, query);
                case "dose/dosepatient":
                    return DosePatient(store, posted, reply);
                case "dose/undodosesp":
                    return UndoDose(store, posted);
                case "titratedetoxorder/titrateretrieve":
                    return FixedSchedule(reply);
                case "titratedetoxorder/filltitratedetoxdtlordercollectionfromtemplate":
                    return TemplateSchedule(store, query);
                case "cows/savepatientcows":
                    return CowsSeverity(store, reply);
                case "txplan/activatetxplan":
                    return ActivateTxPlan(store, posted, reply);
                default:
                    return reply;
            }
        }

        /// <summary>A procedure's value sent under a name, as text ("" when none is sent).</summary>
        static string Sent(IDictionary<string, object> values, string name) => values.TryGetValue(name, out object value) ? Convert.ToString(value) : "";
    }
}

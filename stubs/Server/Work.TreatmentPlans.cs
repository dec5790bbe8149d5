// Stand-in for the server the Solsalio client talks to: the clinic server's own work of treatment plans. A plan activated
// (TxPlan/ActivateTxPlan) is the patient's one active plan of its type: the others turn inactive. Add Plan's copy reads the
// patient's active plan of the type chosen (tx_get_active_tx_plan_id_p), the templates (the view tx_retrieve_templates_v)
// and the problems a new plan may take, the active or ongoing ones of the patients' active plans and of the templates (the
// view tx_problems_for_new_tx_plan_v), each view's rows selected by the criteria its list sends; the new plan
// (tx_copy_tx_plan_p) takes the problems ticked of the plan it is copied from, each with its goals, their methods and
// outcomes, and the interventions of each.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Solsalio.ServerStandIn
{
    public static partial class Work
    {
        // a plan item's lists: the type of their items and the property that names the item they are under
        static readonly Dictionary<string, (string Type, string Parent)> PlanItemLists = new Dictionary<string, (string, string)>
        {
            ["Goals"] = ("TxPlanGoal", "Tx_Plan_Problem_Id"),
            ["Methods"] = ("TxPlanMethod", "Tx_Plan_Goal_Id"),
            ["Outcomes"] = ("TxPlanOutcome", "Tx_Plan_Goal_Id"),
            ["Interventions"] = ("TxPlanIntervention", "Tx_Plan_Parent_Id")
        };

        /// <summary>The kept plans, each with its items.</summary>
        static List<JObject> Plans(Store store) => store.Find("TxPlan", new Dictionary<string, string>());

        static bool Is(JObject record, string property, object value) =>
            string.Equals(Convert.ToString(record[property]), Convert.ToString(value), StringComparison.OrdinalIgnoreCase);

        static bool IsTemplate(JObject plan) => Is(plan, "Template", true) || Is(plan, "Template", 1);

        /// <summary>TxPlan/ActivateTxPlan: the plan sent active, the patient's other active plans of its type inactive.</summary>
        static Reply ActivateTxPlan(Store store, JToken posted, Reply reply)
        {
            if (posted is JObject activated)
                foreach (JObject plan in Plans(store).Where(p => Is(p, "ID", activated["ID"]) || !IsTemplate(p) && Is(p, "Status_Id", 1)
                    && Is(p, "Patient_Id", activated["Patient_Id"]) && Is(p, "Type_Id", activated["Type_Id"])))
                    store.Keep("TxPlan", new JObject { ["ID"] = plan["ID"], ["Status_Id"] = Is(plan, "ID", activated["ID"]) ? 1 : 0 }, true);
            return reply;
        }

        /// <summary>tx_get_active_tx_plan_id_p: the id of the patient's active plan of the type (0: none).</summary>
        static DataSet ActiveTxPlanId(Store store, IDictionary<string, object> values, DataSet answer)
        {
            JObject active = Plans(store).LastOrDefault(p => !IsTemplate(p) && Is(p, "Status_Id", 1)
                && Is(p, "Patient_Id", Sent(values, "patient_id")) && Is(p, "Type_Id", Sent(values, "tx_plan_type_id")));
            answer.Tables[0].Rows.Clear();
            answer.Tables[0].Rows.Add(active == null ? 0 : (int)active["ID"]);
            return answer;
        }

        /// <summary>The shared combo procedure on Add Plan's views, the rows the criteria sent select: tx_retrieve_templates_v, the
        /// templates (not deleted); tx_problems_for_new_tx_plan_v, the problems (not deleted) of the patients' active plans and of
        /// the templates whose status is Active or Ongoing (code table 54), as Add Plan says it lists them, with their plan's id,
        /// patient, type and template flag.</summary>
        static DataSet NewTxPlanViews(Store store, IDictionary<string, object> values, DataSet answer)
        {
            string name = Sent(values, "table_name").ToLowerInvariant();
            if (name != "tx_retrieve_templates_v" && name != "tx_problems_for_new_tx_plan_v")
                return answer;
            var view = new DataTable("Table");
            foreach (string column in new[] { "id", "tx_plan_id", "patient_id", "tx_plan_type_id", "template" })
                view.Columns.Add(column, typeof(int));
            view.Columns.Add("plan_desc", typeof(string));
            view.Columns.Add("problem_desc", typeof(string));
            var statuses = store.Find("CodeTableItem", new Dictionary<string, string> { ["CodeTableTypeID"] = "54" })
                .Where(c => new[] { "Active", "Ongoing" }.Contains((string)c["Description"])).Select(c => Convert.ToString(c["ID"])).ToList();
            foreach (JObject plan in Plans(store).Where(p => !Is(p, "Deleted", true) && (IsTemplate(p) || name == "tx_problems_for_new_tx_plan_v" && Is(p, "Status_Id", 1))))
            {
                // a row of the plan: a template's (its own id), or a problem's (the problem's id and description)
                void Row(JToken id, string problem) => view.Rows.Add((int)id, (int)plan["ID"], (int?)plan["Patient_Id"] ?? 0, (int?)plan["Type_Id"] ?? 0,
                    IsTemplate(plan) ? 1 : 0, (string)plan["Plan_Description"], problem);
                if (name == "tx_retrieve_templates_v")
                    Row(plan["ID"], null);
                else
                    foreach (JObject problem in (plan["Problems"] as JArray ?? new JArray()).Children<JObject>()
                        .Where(p => !Is(p, "Deleted", true) && statuses.Contains(Convert.ToString(p["Problem_Status_Id"]))))
                        Row(problem["ID"], (string)problem["Problem_Description"]);
            }
            var set = new DataSet("NewDataSet");
            set.Tables.Add(view.Clone());
            foreach (DataRow row in view.Select(Sent(values, "search_criteria")))
                set.Tables[0].ImportRow(row);
            return set;
        }

        /// <summary>tx_copy_tx_plan_p, after the stand-in kept the new plan: a template active; the problems ticked (@problem_ids) of
        /// the plan it is copied from, with their items, kept again under the new plan.</summary>
        static DataSet CopyTxPlan(Store store, IDictionary<string, object> values, DataSet answer)
        {
            List<JObject> plans = Plans(store);
            JObject copied = plans.LastOrDefault(p => Is(p, "Plan_Description", Sent(values, "plan_desc")) && Is(p, "Patient_Id", Sent(values, "patient_id")));
            JObject from = plans.FirstOrDefault(p => Is(p, "ID", Sent(values, "tx_plan_id_to_copy_from")));
            string[] ticked = Sent(values, "problem_ids").Split(',', StringSplitOptions.RemoveEmptyEntries);
            // a template is kept active, as the screen's own add keeps a new plan (TxPlans2.Saving.cs): it has no activation, and an
            // inactive plan is offered nothing to add
            if (copied != null && IsTemplate(copied))
                store.Keep("TxPlan", new JObject { ["ID"] = copied["ID"], ["Status_Id"] = 1 }, true);
            if (copied != null && from != null)
                foreach (JObject problem in (from["Problems"] as JArray ?? new JArray()).Children<JObject>().Where(p => ticked.Contains(Convert.ToString(p["ID"]))))
                    CopyPlanItem(store, "TxPlanProblem", problem, "Tx_Plan_Id", copied["ID"]);
            return answer;
        }

        /// <summary>Keeps a copy of a plan item under another parent, and of the items of its lists under the copy.</summary>
        static void CopyPlanItem(Store store, string type, JObject item, string parent, JToken parentId)
        {
            var copy = (JObject)item.DeepClone();
            foreach (string list in PlanItemLists.Keys)
                copy.Remove(list);
            copy["ID"] = 0;
            copy[parent] = parentId;
            JToken id = store.Keep(type, copy)["ID"];
            foreach (var list in PlanItemLists)
                foreach (JObject child in (item[list.Key] as JArray ?? new JArray()).Children<JObject>())
                    CopyPlanItem(store, list.Value.Type, child, list.Value.Parent, id);
        }
    }
}

// Stand-in for the server the Solsalio client talks to: the clinic server's own work, where a job's result rests on it.
// Beside keeping what the client sends and answering what it keeps (Store.cs), a few procedures and routes do the
// server's part of their call: each is named here by its procedure (lower case) or its route ("controller/action", lower
// case), and its work stands in the file of its area (Work.<Area>.cs), as methods of this class. Each runs after the
// stand-in kept what the call changes and read what it answers, and gives the answer sent.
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
                case "txplan/activatetxplan":
                    return ActivateTxPlan(store, posted, reply);
                default:
                    return reply;
            }
        }
    }
}

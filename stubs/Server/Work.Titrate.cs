// Stand-in for the server the Solsalio client talks to: the clinic server's own work of Titrate/Detox, a stand-in. A kept
// order's fixed schedule is read out of its misc info, and a template is made into a patient's schedule rows, each by the
// first commit's own code (Tortara.Framework.WebAPI.Pharmacy.Shared, linked in Server.csproj): TitrateDetoxOrder.ProcessMiscInfo and
// TitrateDetoxDtlOrderCollection.FillTitrateDetoxDtlOrderCollection.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;

namespace Solsalio.ServerStandIn
{
    public static partial class Work
    {
        /// <summary>TitrateDetoxOrder/TitrateRetrieve: the order kept with its fixed schedule's steps (change by, stop, every,
        /// amount or percentage), which Titrate/Detox's save sends only in the order's misc info
        /// ("3;67;0;0;0;0;0;0;0;4"); an order with none (a titrate-down type's, or none kept) is answered as kept.</summary>
        static Reply FixedSchedule(Reply reply)
        {
            JObject kept = JObject.Parse(reply.Text);
            if (string.IsNullOrEmpty((string)kept["sMiscInfo"]))
                return reply;
            var order = new TitrateDetoxOrder { eOrderTypeID = (int)kept["eOrderTypeID"], sMiscInfo = (string)kept["sMiscInfo"] };
            order.ProcessMiscInfo(order);
            foreach (JProperty step in JObject.FromObject(order).Properties().Where(p => p.Name.StartsWith("dblFixed") || p.Name == "bFixedAmount" || p.Name == "iApplyChanges"))
                kept[step.Name] = step.Value;
            return new Reply { Text = kept.ToString(Formatting.None) };
        }

        /// <summary>TitrateDetoxOrder/FillTitrateDetoxDtlOrderCollectionFromTemplate: the rows of the kept template (its
        /// template_info, as Titrate/Detox Templates saves it: a row of "days on,starting doses 1-4,doses 1-4" for each change,
        /// its days counted from the day the template was made, date_offset the first change's) from the start date sent, the
        /// first change on that day.</summary>
        static Reply TemplateSchedule(Store store, Dictionary<string, string> query)
        {
            JObject template = store.Find("TitrateDetoxTemplate", new Dictionary<string, string> { ["id"] = query["iTemplateID"] }).LastOrDefault();
            var rows = new DataTable();
            foreach (string column in new[] { "date_offset" }.Concat(new[] { "entry", "process" }.SelectMany(kind => Enumerable.Range(1, 4).Select(n => kind + "_dose" + n + "_amount"))))
                rows.Columns.Add(column, typeof(double));
            foreach (string row in Convert.ToString(template?["template_info"]).Split(';', StringSplitOptions.RemoveEmptyEntries))
            {
                double[] values = row.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                values[0] -= (double)template["date_offset"];
                rows.Rows.Add(values.Cast<object>().ToArray());
            }
            var schedule = new TitrateDetoxDtlOrderCollection().FillTitrateDetoxDtlOrderCollection(new DataSet { Tables = { rows } },
                int.Parse(query["iOrderTypeID"]), int.Parse(query["iChangeCenter"]), DateTime.Parse(query["CurrentDate"], CultureInfo.InvariantCulture).Date);
            return new Reply { Text = JsonConvert.SerializeObject(schedule) };
        }
    }
}

// Stand-in for the server the Solsalio client talks to: api/RemoteDataAccess, the stored-procedure gateway.
// Wire format accepted: POST body = the DataContractSerializer XML of RemoteDataAccessDTO (what PostAsXmlAsync
// writes; elements read by local name: StoredProcedure, ParameterValues (positional, xsi-typed: numbers and flags
// are read as such), ArraySQLParameters
// (SQLParameters: parameterName, columnName, paramValue, parameterDirection), SqlParameters (ParameterName, Value),
// DataSet (schema + diffgram)); GetData/GetDataJsonSerialize and GetReturnValue come as JSON. The string
// "System.DBNull.Value" stands for DBNull. Answers: GetData, GetDataFormatGuidColumns, InsertData, UpdateData,
// DeleteData, SaveData = the XmlSerializer XML of a DataSet (JSON DataSet when the request was JSON);
// GetOutputParameterValues = JSON List<NetSqlParameter> (the parameters in the order sent); GetReturnValue = 0.
// Retrieve procedures answer the rows kept for their table (filtered by the id parameters that name a column; called for
// their output parameters, none when an input, not marked output, is sent as empty text),
// other procedures change those rows; nothing else of the product's procedures is computed but the server's own work
// a job's result rests on (Work.cs).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Solsalio.ServerStandIn
{
    public static class RemoteDataAccess
    {
        const string DBNullText = "System.DBNull.Value";

        public static async Task Answer(HttpContext ctx, Store store, string action, string body)
        {
            string mode = action.ToLowerInvariant();
            bool json = body.TrimStart().StartsWith("{");
            string procedure;
            var named = new List<(string Name, string Column, object Value, bool Output)>();
            var positional = new List<object>();
            DataSet dataSet = null;

            if (json)
            {
                var dto = (JObject)Store.DropTypeNames(JObject.Parse(body));
                procedure = (string)dto["StoredProcedure"];
                foreach (var v in dto["ParameterValues"] as JArray ?? new JArray())
                    positional.Add(Value(v.Type == JTokenType.Null ? null : v.ToString()));
                foreach (var p in (dto["ArraySQLParameters"] as JArray ?? new JArray()).Children<JObject>())
                    named.Add(((string)p["parameterName"], (string)p["columnName"], Value((string)p["paramValue"]), (int?)p["parameterDirection"] > 1));
            }
            else
            {
                XElement dto = XElement.Parse(body);
                procedure = Child(dto, "StoredProcedure")?.Value;
                foreach (var v in Child(dto, "ParameterValues")?.Elements() ?? Enumerable.Empty<XElement>())
                    positional.Add(IsNil(v) ? null : Typed(v));
                // SQLParameters is [Serializable]: the data contract names its auto-property backing fields
                foreach (var p in Child(dto, "ArraySQLParameters")?.Elements() ?? Enumerable.Empty<XElement>())
                    named.Add((Field(p, "parameterName")?.Value, Field(p, "columnName")?.Value,
                        IsNil(Field(p, "paramValue")) ? null : Value(Field(p, "paramValue")?.Value),
                        Field(p, "parameterDirection")?.Value is string d && d != "Input" && d != "1"));
                foreach (var p in Child(dto, "SqlParameters")?.Elements() ?? Enumerable.Empty<XElement>())
                    named.Add((Child(p, "ParameterName")?.Value, Child(p, "SourceColumn")?.Value,
                        IsNil(Child(p, "Value")) ? null : Value(Child(p, "Value")?.Value),
                        Child(p, "Direction")?.Value is string d2 && d2 != "Input" && d2 != "1"));
                XElement set = Child(dto, "DataSet");
                if (set != null && !IsNil(set) && set.Elements().Any())
                    dataSet = ReadDataSet(set);
            }
            procedure = procedure ?? "";

            // the values by parameter name (without "@"): named ones, or positional ones under the names a seed gives
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var p in named.Where(p => p.Name != null))
                values[p.Name.TrimStart('@')] = p.Value;
            // a seed name may mark its parameter "output" ("@comment_id output"); when one does, the others are inputs
            string[] names = store.ParameterNames(procedure);
            bool[] outputs = names?.Select(n => n.EndsWith(" output", StringComparison.OrdinalIgnoreCase)).ToArray();
            names = names?.Select(n => n.Split(' ')[0]).ToArray();
            for (int i = 0; names != null && i < positional.Count && i < names.Length; i++)
                values[names[i].TrimStart('@')] = positional[i];

            // the key of changed rows: the column of an output parameter (the identity; an id column before another output,
            // such as a change counter), else of the first parameter
            var key = named.Where(p => p.Output && p.Column != null).OrderBy(p => p.Column.Equals("id", StringComparison.OrdinalIgnoreCase)
                || p.Column.EndsWith("_id", StringComparison.OrdinalIgnoreCase) ? 0 : 1).FirstOrDefault().Column ?? named.FirstOrDefault(p => p.Column != null).Column;

            switch (mode)
            {
                case "getoutputparametervalues":
                    {
                        // the parameters as sent (positional ones under the seed's names, else @p1, @p2, ...; a name the
                        // seed gives past those sent is an output the procedure has too), output ones filled from the row a
                        // change procedure kept (its new key among them), or from the first row a retrieve procedure selects
                        // with the values sent, when it has their column; an output sent empty that no row fills is its
                        // column's empty value (0, false)
                        var sent = named.Count > 0 ? named : Enumerable.Range(0, Math.Max(positional.Count, names?.Length ?? 0)).Select(i =>
                            (Name: names != null && i < names.Length ? names[i] : "@p" + (i + 1), Column: (string)null, Value: i < positional.Count ? positional[i] : null,
                             Output: outputs == null || !outputs.Contains(true) || i < outputs.Length && outputs[i])).ToList();
                        DataTable row = Work.Procedure(store, procedure, values, store.Reads(procedure) ? store.Retrieve(procedure, values)
                            : new DataSet { Tables = { Kept(store, procedure, sent.Where(p => p.Name != null).ToList()) } }).Tables[0];
                        // an input sent as empty text selects no row, as the database's equality does (an empty display id finds no patient)
                        if (store.Reads(procedure) && sent.Any(p => !p.Output && Equals(p.Value, "")))
                            row.Rows.Clear();
                        var answer = new JArray();
                        foreach (var p in sent)
                        {
                            string column = (p.Column ?? "") != "" ? p.Column : p.Name.TrimStart('@');
                            object value = !p.Output || !row.Columns.Contains(column) ? p.Value : row.Rows.Count > 0 ? row.Rows[0][column]
                                : p.Value == null && row.Columns[column].DataType.IsValueType ? Activator.CreateInstance(row.Columns[column].DataType) : p.Value;
                            answer.Add(new JObject
                            {
                                ["ParameterName"] = p.Name,
                                ["SourceColumn"] = p.Column,
                                ["Direction"] = p.Output ? 3 : 1,
                                ["Value"] = value == null || value == DBNull.Value ? JValue.CreateString(DBNullText) : JToken.FromObject(value)
                            });
                        }
                        await Write(ctx, answer.ToString(Newtonsoft.Json.Formatting.None), "application/json");
                        return;
                    }
                case "getreturnvalue":
                    await Write(ctx, "0", "application/json");
                    return;
            }

            DataSet reply;
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                // Insert/Update/Delete/SaveData: the rows of the DataSet the client sends
                foreach (DataTable table in dataSet.Tables)
                    store.Change(procedure, table, mode == "deletedata" ? "delete" : mode, key);
                dataSet.AcceptChanges();
                reply = dataSet;
            }
            else if (procedure.Equals("common_combo_retrieve_p", StringComparison.OrdinalIgnoreCase) || procedure.Equals("common_combo_retrieve_with_filter_p", StringComparison.OrdinalIgnoreCase))
                // the shared combo procedures select the value, display (and filter) columns they are given from the table given
                reply = store.Select(Convert.ToString(values.GetValueOrDefault("table_name")),
                    Convert.ToString(values.GetValueOrDefault("value_column")), Convert.ToString(values.GetValueOrDefault("display_column")), Convert.ToString(values.GetValueOrDefault("filter_column")));
            else if (procedure.Equals("retrive_system_date", StringComparison.OrdinalIgnoreCase))
            {
                // the server's date: this machine's clock
                reply = store.Retrieve(procedure, values);
                reply.Tables[0].Rows.Add(DateTime.Now);
                reply.AcceptChanges();
            }
            else if (store.Reads(procedure) && mode != "insertdata" && mode != "updatedata" && mode != "deletedata")
                reply = store.Retrieve(procedure, values);
            else
            {
                // a change procedure called with parameters only: one row of the named values
                if (values.Count > 0)
                {
                    var one = new DataTable("Table");
                    foreach (var v in values)
                        one.Columns.Add(v.Key, v.Value?.GetType() ?? typeof(string));
                    one.Rows.Add(values.Values.Select(v => v ?? DBNull.Value).ToArray());
                    store.Change(procedure, one, store.Deletes(procedure) ? "delete" : mode, null);
                }
                reply = store.Retrieve("(none)", values);
            }

            reply = Work.Procedure(store, procedure, values, reply);
            if (json)
                await Write(ctx, JsonConvert.SerializeObject(reply), "application/json");
            else
            {
                var text = new StringWriter();
                new XmlSerializer(typeof(DataSet)).Serialize(text, reply);
                // column types outside XSD (Guid) are named by assembly: name the client's (net48) one
                string xml = System.Text.RegularExpressions.Regex.Replace(text.ToString(), @"System\.Private\.CoreLib, Version=[\d.]+, Culture=neutral, PublicKeyToken=\w+",
                    "mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
                await Write(ctx, xml.Replace("encoding=\"utf-16\"", "encoding=\"utf-8\""), "application/xml");
            }
        }

        /// <summary>A change procedure called for its output parameters: one row of the values sent (under the column
        /// each names), changed as the procedure's rows; the row as kept, its key (the output parameter's) written in.</summary>
        static DataTable Kept(Store store, string procedure, List<(string Name, string Column, object Value, bool Output)> sent)
        {
            var one = new DataTable("Table");
            foreach (var p in sent)
            {
                string column = (p.Column ?? "") != "" ? p.Column : p.Name.TrimStart('@');
                if (!one.Columns.Contains(column))
                    one.Columns.Add(column, p.Value?.GetType() ?? (p.Output ? typeof(long) : typeof(string)));
            }
            one.Rows.Add(sent.GroupBy(p => (p.Column ?? "") != "" ? p.Column : p.Name.TrimStart('@')).Select(g => g.First().Value ?? DBNull.Value).ToArray());
            // the key: the parameter of the joined records' key column, else the first output one
            string Column((string Name, string Column, object Value, bool Output) p) => (p.Column ?? "") != "" ? p.Column : p.Name.TrimStart('@');
            var output = sent.FirstOrDefault(p => Column(p).Equals(store.KeyColumn(procedure) ?? "", StringComparison.OrdinalIgnoreCase));
            if (output.Name == null)
                output = sent.FirstOrDefault(p => p.Output);
            string key = output.Name == null ? null : Column(output);
            if (key != null && one.Columns[key].DataType == typeof(string) && (one.Rows[0][key] is DBNull || long.TryParse((string)one.Rows[0][key], out _)))
            {
                // an output key sent as text (the XML carries no type): a number, so a new row gets the next one
                object value = one.Rows[0][key];
                one.Columns.Remove(key);
                one.Columns.Add(key, typeof(long));
                one.Rows[0][key] = value is DBNull ? (object)DBNull.Value : long.Parse((string)value);
            }
            store.Change(procedure, one, store.Deletes(procedure) ? "delete" : "save", key);
            return one;
        }

        static DataSet ReadDataSet(XElement set)
        {
            var dataSet = new DataSet();
            XElement schema = set.Elements().FirstOrDefault(e => e.Name.LocalName == "schema");
            if (schema != null)
                using (var reader = schema.CreateReader())
                    dataSet.ReadXmlSchema(reader);
            XElement diffgram = set.Elements().FirstOrDefault(e => e.Name.LocalName == "diffgram");
            if (diffgram != null)
                using (var reader = diffgram.CreateReader())
                    dataSet.ReadXml(reader, XmlReadMode.DiffGram);
            return dataSet;
        }

        static XElement Child(XElement parent, string name) => parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);

        static XElement Field(XElement parent, string name) => Child(parent, name) ?? Child(parent, "_x003C_" + name + "_x003E_k__BackingField");

        static bool IsNil(XElement e) => e == null || e.Attributes().Any(a => a.Name.LocalName == "nil" && a.Value == "true");

        static object Value(string text) => text == null || text == DBNullText ? null : text;

        /// <summary>A positional value as the type its xsi:type names (a number, a flag), else its text.</summary>
        static object Typed(XElement v)
        {
            string type = v.Attributes().FirstOrDefault(a => a.Name.LocalName == "type")?.Value.Split(':').Last();
            var invariant = System.Globalization.CultureInfo.InvariantCulture;
            switch (type)
            {
                case "int": case "long": case "short": case "byte": return long.Parse(v.Value, invariant);
                case "boolean": return bool.Parse(v.Value);
                case "decimal": case "double": case "float": return decimal.Parse(v.Value, System.Globalization.NumberStyles.Float, invariant);
                default: return Value(v.Value);
            }
        }

        static Task Write(HttpContext ctx, string text, string contentType)
        {
            ctx.Response.ContentType = contentType + "; charset=utf-8";
            return ctx.Response.WriteAsync(text);
        }
    }
}

// Stand-in for the server the Solsalio client talks to: what it keeps. Seed data comes from seed/*.json
// (users.json, objects.json, tables.json, config.json) and seed/routes.tsv (the JSON routes the client calls,
// taken from the notes' endpoints.tsv: what each answers). Objects the client posts are kept by their type
// name; rows of stored procedures are kept per table (the procedure name without its verb). A join (seed/joins*.json) may
// name, as its "read", the type a list reads records of its type as (a list of what another route sends): such a list answers
// the kept records of the join's type under its columns and defaults, and a route that sends that type keeps it, whatever its verb.
// A route of kind "page" answers
// one page of the kept objects its query selects and their number, "first" the first of them, "count" how many of each type; a join's "cases" let a parameter choose the properties
// the others select by, its "where" the values its rows hold, and its "items" fill a list property with the kept records
// of another type that point at the record, its "split" a list property with the rows a text it holds lists, and its "range"
// let two parameters select the records dated on or between their days (Join); its "from" may list several rows a record points at (code tables' descriptions),
// "before" selects a date on or before a parameter's day (today's, sent none), "none" names the value sent for none, a change's "@name" another
// record it writes (or "join@name", of another join; "+@name"/"-@name", an amount it adds or takes), and "count" how many
// records a call makes. A join's "sets" copy properties a save is sent into others (an event's
// item takes its first-item dates), its "apart" properties are not answered by routes (an event's attendees, read by their
// procedure), a "from" with its own "columns" gives them whatever the record holds, on routes too (an event's type name);
// a path through a list (no number) is its items' values, "List[text]" the text made of each item; a column answers a
// property a record holds as null as one it lacks (a composed one: a queue entry's drug/dose type). A column a "from" with its own
// "columns" gives also selects the records by a parameter of its name (a health screen's other results by their screening's
// patient); a procedure's seed "later" ({parameter: table}) answers from that table on when the parameter is sent other than 0;
// a join's "sum" and "last" read a property as the sum of another type's kept values, or the last one (a patient's balances;
// a dotted property, one inside another, on either side: a dose information's last dose).
// A join's "created" is the property a record's first save sets to its time, its "group" the rows made of another type's list
// items by a property (an order's totals), its "days" and "compute" the columns of the days between two parameters on a record's
// weekdays and of an expression of the row's others; a "from" with a "count" answers the number of its rows a record points at;
// its "drop" leaves out, a flag parameter sent false, the rows an expression selects (a pour's patients with none needed);
// its "order" is the property its records are answered in the order of (preferences by their sequence number).
// A read of a join's "read" type selects by that join's columns, "range" and "where" (the clinic doctors); a "from" that names
// its columns gives them to the rows a procedure keeps too (a save's output), and a record pointing at several of its rows by a
// ','-separated list gets the text of their values (an agency's referral type descriptions). A column of several properties,
// "A|B", is their values together (an order's process date and its dose changes' dates, which the order-on-date check selects by).
// A join's "each" names list properties whose items are its rows, each read with its record's properties beside its own and
// its number among them under "#"; a change tells an item by its record's id and that number and writes the properties the item
// holds (an order's detail of a day, a titrate schedule's row or a dose change's date, marked processed); its "next" then sets a
// property of the record to the earliest of a column's values among its rows its "where" still selects (the order's next processing date),
// kept when none is left.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Solsalio.ServerStandIn
{
    public class Store
    {
        readonly object gate = new object();
        readonly JArray users;
        readonly JObject config;
        readonly Dictionary<string, List<JObject>> objects = new Dictionary<string, List<JObject>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, DataSet> tables = new Dictionary<string, DataSet>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, JObject> procedures = new Dictionary<string, JObject>(StringComparer.OrdinalIgnoreCase);
        readonly List<Route> routes = new List<Route>();
        readonly Dictionary<string, JObject> refreshTokens = new Dictionary<string, JObject>();
        // seed/joins*.json: the procedures that read and change the same records as a JSON type, by their table key
        readonly Dictionary<string, Join> joins = new Dictionary<string, Join>(StringComparer.OrdinalIgnoreCase);

        public Store(string seedFolder)
        {
            users = JArray.Parse(File.ReadAllText(Path.Combine(seedFolder, "users.json")));
            config = JObject.Parse(File.ReadAllText(Path.Combine(seedFolder, "config.json")));
            // each kind of seed may stand in several files (objects.json, objects.patients.json, ...): objects add up (one
            // that stands twice the same is kept once), a procedure's entry or a route of a later file takes the place of
            // an earlier one
            foreach (string file in SeedFiles(seedFolder, "objects", "json"))
                foreach (var type in JObject.Parse(File.ReadAllText(file)).Properties())
                    objects[type.Name] = objects.GetValueOrDefault(type.Name, new List<JObject>()).Concat(type.Value.Children<JObject>()).Distinct(new JTokenEqualityComparer()).Cast<JObject>().ToList();
            foreach (string file in SeedFiles(seedFolder, "tables", "json"))
                foreach (var proc in JObject.Parse(File.ReadAllText(file)).Properties())
                    procedures[proc.Name] = (JObject)proc.Value;
            foreach (string file in SeedFiles(seedFolder, "joins", "json"))
                foreach (var join in JObject.Parse(File.ReadAllText(file)).Properties())
                {
                    var entry = new Join(join.Name, (JObject)join.Value);
                    foreach (string key in entry.Procedures.Select(TableKey).Append(join.Name))
                        joins[key] = entry;
                }
            foreach (var proc in procedures.Where(p => p.Value["rows"] != null))
            {
                if (joins.TryGetValue(TableKey(proc.Key), out Join join))
                    foreach (DataRow row in Shape(proc.Key).Tables[0].Rows)
                        Keep(join.Type, join.ToObject(row));
                else
                    tables[TableKey(proc.Key)] = Shape(proc.Key);
            }
            foreach (string file in SeedFiles(seedFolder, "routes", "tsv").Reverse())
                foreach (string line in File.ReadAllLines(file).Where(l => !l.StartsWith("#") && l.Trim() != ""))
                {
                    string[] f = line.Split('\t');
                    // an answer type may fix query values its reads select by ("Type?Name=value&...")
                    routes.Add(new Route { Method = f[0], Controller = f[1], Action = f[2], RequestType = f[3], Kind = f[4], AnswerType = f[5].Split('?')[0],
                        Fixed = f[5].Split('?').Skip(1).SelectMany(q => q.Split('&')).Select(q => q.Split('=')).ToDictionary(q => q[0], q => q.ElementAtOrDefault(1) ?? "") });
                }
        }

        /// <summary>name.ext first, then name.*.ext in name order.</summary>
        static IEnumerable<string> SeedFiles(string folder, string name, string extension) =>
            new[] { Path.Combine(folder, name + "." + extension) }.Where(File.Exists)
                .Concat(Directory.GetFiles(folder, name + ".*." + extension).OrderBy(f => f, StringComparer.Ordinal));

        #region sign-in
        public JObject FindUser(string logInName) => FindUserBy("LogInName", logInName);

        /// <summary>A user of seed/users.json, else one the client keeps: a record of the join named "Users", whose
        /// columns it names by users.json's properties.</summary>
        public JObject FindUserBy(string field, string value)
        {
            lock (gate)
                return users.Children<JObject>().Concat(joins.TryGetValue("Users", out Join kept) ? objects.GetValueOrDefault(kept.Type, new List<JObject>()) : new List<JObject>())
                    .FirstOrDefault(u => string.Equals((string)u[field], value, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The password as the log-on sends it (CryptoService.EncryptStringAES): users.json gives it; a user the
        /// client keeps has the password it saved (CryptoService.Encrypt with the client's key), read back as the
        /// server does.</summary>
        public static string Response(JObject user) =>
            (string)user["Response"] ?? (user["StoredPassword"] is JToken stored
                ? Tortara.Framework.Cryptography.CryptoService.EncryptStringAES(Tortara.Framework.Cryptography.CryptoService.Decrypt(Tortara.Framework.Cryptography.CryptoService.GetEncryptionKey(), (string)stored))
                : null);

        /// <summary>The SerializableRemotePrincipal of a classic log-on.</summary>
        public JObject LogIn(JObject user)
        {
            return new JObject
            {
                ["UserID"] = (string)user["UserID"],
                ["UserIDActual"] = (long)user["UserID"],
                ["AuthenticationToken"] = Guid.NewGuid().ToString(),
                ["SolsalioUserDisplayID"] = user["DisplayID"] ?? user["LogInName"],
                ["SiteName"] = user["SiteName"],
                // a user the client keeps has no timeout (the client then sets none) and no roles
                ["WebAPITimeout"] = user["WebAPITimeout"] ?? 0,
                ["Roles"] = user["Roles"] ?? new JArray(),
                ["AuthMode"] = 0,
                ["Identity"] = new JObject { ["Name"] = (string)user["UserID"], ["UserID"] = (string)user["UserID"] }
            };
        }

        /// <summary>IdentityServerResponse with an unsigned JWT whose profile_id claim names the user.</summary>
        public JObject IssueIdentityTokens(JObject user)
        {
            string Part(JObject o) => Convert.ToBase64String(Encoding.UTF8.GetBytes(o.ToString(Formatting.None))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            long expires = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds();
            string jwt = Part(new JObject { ["alg"] = "none", ["typ"] = "JWT" }) + "." +
                Part(new JObject { ["sub"] = (string)user["LogInName"], ["profile_id"] = user["ProfileGuid"], ["exp"] = expires }) + ".";
            string refresh = Guid.NewGuid().ToString("N");
            lock (gate)
                refreshTokens[refresh] = user;
            return new JObject { ["access_token"] = jwt, ["refresh_token"] = refresh, ["expires_in"] = 3600, ["scope"] = "openid profile" };
        }

        public JObject RefreshIdentityTokens(string refreshToken)
        {
            JObject user;
            lock (gate)
                if (refreshToken == null || !refreshTokens.Remove(refreshToken, out user))
                    return null;
            return IssueIdentityTokens(user);
        }

        public string ServerConfigValue(string name) => (string)config["ServerConfigurationVariables"]?[name ?? ""];
        #endregion

        #region JSON routes
        public Route FindRoute(string method, string controller, string action) =>
            routes.FirstOrDefault(r => r.Method.Equals(method, StringComparison.OrdinalIgnoreCase)
                && r.Controller.Equals(controller, StringComparison.OrdinalIgnoreCase) && r.Action.Equals(action, StringComparison.OrdinalIgnoreCase));

        /// <summary>Keeps a posted object under its type name; an id of 0 or less gets the next free one. An object of a
        /// joined type (seed/joins*.json) gets its id even when it names none, and adds to the one kept with its id (or, for a
        /// join with a "key", with the same values of the key's properties), so the columns a procedure kept and the
        /// properties a route kept stay together. A change (a route's query, not a save) changes a kept record only.</summary>
        public JObject Keep(string type, JObject item, bool change = false)
        {
            lock (gate)
            {
                if (!objects.TryGetValue(type, out var kept))
                    objects[type] = kept = new List<JObject>();
                Join join = JoinOfType(type);
                // posted without its id property, a joined record may name its id under a column of it (another reader's name)
                JProperty id = IdProperty(type, item) ?? join?.Columns.Where(c => c.Value.Equals(join.Id, StringComparison.OrdinalIgnoreCase))
                    .Select(c => item.Property(c.Key, StringComparison.OrdinalIgnoreCase)).FirstOrDefault(p => p != null);
                if (id == null && join?.Id != null)
                    item.Add(id = new JProperty(join.Id, 0));
                if (id != null && id.Value.Type != JTokenType.String && (id.Value.Type != JTokenType.Integer || (long)id.Value <= 0))
                    id.Value = kept.Select(k => IdProperty(type, k)?.Value.Type == JTokenType.Integer ? (long)IdProperty(type, k).Value : 0).DefaultIfEmpty(0).Max() + 1;
                // a join's "sets": properties a save takes from others it is sent (an event's item from its first-item dates; "-name":
                // the amount negated, a payment kept as the negative amount the journal holds)
                foreach (var set in join?.Sets ?? new Dictionary<string, string>())
                    if (item.Property(set.Value.TrimStart('-'), StringComparison.OrdinalIgnoreCase) is JProperty source)
                        item[set.Key] = set.Value.StartsWith("-") ? -(decimal)source.Value : source.Value.DeepClone();
                // an id sent as text is the same as the number kept (a photo item's ID, a patient's PatientID)
                JObject before = id == null || id.Value.ToString() == "" ? null : kept.FirstOrDefault(k => IdProperty(type, k)?.Value.ToString() == id.Value.ToString());
                if (before == null && join?.Key.Count > 0)
                {
                    before = kept.FirstOrDefault(k => join.Key.All(p => JToken.DeepEquals(k[p], item[p])));
                    // a record told by its key keeps its own id (a patient's queue entry)
                    if (before != null && id != null && IdProperty(type, before) is JProperty own)
                        id.Value = own.Value.DeepClone();
                }
                if (change && before == null)
                    return null;
                // a join's "stamp": the property a save sets to its time; {property: other}, one that changes the other only (a status's date)
                if (join?.Stamp != null && (join.StampWhen == null || before == null || Convert.ToString(before.GetValue(join.StampWhen, StringComparison.OrdinalIgnoreCase)) != Convert.ToString(item.GetValue(join.StampWhen, StringComparison.OrdinalIgnoreCase))))
                    item[join.Stamp] = DateTime.Now;
                else if (join?.Stamp != null)
                    item.Property(join.Stamp, StringComparison.OrdinalIgnoreCase)?.Remove();
                // a join's "created": the property a record's first save sets to its time (the date a database gives a new row)
                if (join?.Created != null)
                    item[join.Created] = before?.Property(join.Created, StringComparison.OrdinalIgnoreCase)?.Value.DeepClone() ?? DateTime.Now;
                if (before != null)
                    kept.Remove(before);
                if (before != null && join != null)
                {
                    before.Merge(item, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, PropertyNameComparison = StringComparison.OrdinalIgnoreCase });
                    item = before;
                }
                // a join's "none": the value a client sends for none (a max dose of -1), kept as none
                foreach (var none in join?.None.Properties() ?? Enumerable.Empty<JProperty>())
                    if (item.Property(none.Name, StringComparison.OrdinalIgnoreCase) is JProperty sent && sent.Value.ToString() == none.Value.ToString())
                        sent.Value = JValue.CreateNull();
                // a join's defaults also stand for a value a record is posted without (null): what the database fills in
                foreach (var value in join?.Defaults.Properties() ?? Enumerable.Empty<JProperty>())
                    if (item.Property(value.Name, StringComparison.OrdinalIgnoreCase) is JProperty empty && empty.Value.Type == JTokenType.Null)
                        empty.Value = value.Value.DeepClone();
                kept.Add(item);
                return item;
            }
        }

        /// <summary>Removes the kept objects of a type with the item's id, or those the query's ids select: the records removed.</summary>
        public List<JObject> Remove(string type, JObject item, IDictionary<string, string> query)
        {
            query = Named(type, query);
            lock (gate)
            {
                if (!objects.TryGetValue(type, out var kept))
                    return new List<JObject>();
                JProperty id = item == null ? null : IdProperty(type, item);
                Predicate<JObject> removed = id != null ? k => JToken.DeepEquals(IdProperty(type, k)?.Value, id.Value)
                    : query.Any(q => q.Key.EndsWith("id", StringComparison.OrdinalIgnoreCase) && q.Value != "" && q.Value != "0" && q.Value != "-1") ? k => Matches(type, k, query) : k => false;
                List<JObject> gone = kept.FindAll(removed);
                kept.RemoveAll(removed);
                return gone;
            }
        }

        /// <summary>Kept objects of a type whose properties equal the values the query names; those of a joined type also
        /// under the join's column names they lack or hold as null (the names other readers read them by), or their defaults. A type a join
        /// names as its "read" is answered with the records of the join's type.</summary>
        public List<JObject> Find(string type, IDictionary<string, string> query)
        {
            query = Named(type, query);
            lock (gate)
            {
                // a join's "group" ({"of": "Type.List", "by", "rows"}): for each value of "by" the list's items hold, in the kept objects
                // of the type the query selects, the rows given, a text "=A*B" the sum over those items of the product of their
                // properties, another the text made of the first item's (an order's totals by dose form)
                if (JoinOfType(type)?.Group is JObject group)
                    return Find(((string)group["of"]).Split('.')[0], query).SelectMany(o => (Join.Value(o, ((string)group["of"]).Split('.')[1]) as JArray ?? new JArray()).OfType<JObject>()
                        .GroupBy(i => Convert.ToString(Join.Value(i, (string)group["by"]))).SelectMany(items => group["rows"].Children<JObject>().Select(row => new JObject(row.Properties()
                        .Select(p => new JProperty(p.Name, p.Value.Type != JTokenType.String ? p.Value : ((string)p.Value).StartsWith("=")
                            ? items.Sum(i => ((string)p.Value).Substring(1).Split('*').Aggregate(1m, (m, f) => m * ((decimal?)Join.Value(i, f) ?? 0)))
                            : (JToken)Join.Composed(items.First(), (string)p.Value))))))).ToList();
                // a type read as another's records (a join's "read"): the kept records of the join's type, under its columns (also
                // where the record holds a property of a column's name)
                Join join = joins.Values.FirstOrDefault(j => type.Equals(j.Read, StringComparison.OrdinalIgnoreCase)) ?? JoinOfType(type);
                bool read = type.Equals(join?.Read, StringComparison.OrdinalIgnoreCase);
                type = join?.Type ?? type;
                // a read type's records selected by its join's columns and range, and only those its "where" names (the clinic doctors)
                var found = objects.TryGetValue(type, out var kept) ? kept.Where(k => Matches(type, k, query, read ? join : null)
                    && (!read || join.Where.Properties().All(w => Convert.ToString(join.ValueOf(k, w.Name)) == w.Value.ToString()))).Select(k => (JObject)k.DeepClone()).ToList() : new List<JObject>();
                // a join's "from" that names its columns gives them to the records a route reads too, under their properties,
                // whatever the record holds (an event's type name, a bottle's dose type description)
                var from = join == null ? null : NamedFroms(join);
                foreach (JObject record in found)
                    foreach (string column in from?.SelectMany(f => ((JObject)f.Seed["columns"]).Properties().Select(p => p.Name)) ?? Enumerable.Empty<string>())
                        if (Pointed(join, from, record, column) is object value && value != DBNull.Value)
                            record[join.PropertyOf(column)] = JToken.FromObject(value);
                foreach (JObject record in found)
                    foreach (string column in join?.Columns.Keys.Concat(join.Defaults.Properties().Select(d => d.Name)) ?? Enumerable.Empty<string>())
                        if ((record.Property(column, StringComparison.OrdinalIgnoreCase)?.Value.Type is null or JTokenType.Null || read && join.Columns.ContainsKey(column)) && (join.ValueOf(record, column) ?? join.Defaults[column]) is JToken value)
                            record[column] = value.DeepClone();
                // a join's "split": a list (a DataSet's table) made of a text the record holds, a row of each ','-separated item, its
                // ';'-separated values under the columns named (a money amount, "$33.15", its number) beside the split's defaults
                foreach (JObject record in found)
                    foreach (var split in join?.Split ?? new Dictionary<string, JObject>())
                    {
                        JObject parent = record;
                        string[] path = split.Key.Split('.');
                        foreach (string name in path.Take(path.Length - 1))
                            parent = (JObject)(parent[name] ?? (parent[name] = new JObject()));
                        parent[path.Last()] = new JArray(Convert.ToString(join.ValueOf(record, (string)split.Value["text"])).Split(',', StringSplitOptions.RemoveEmptyEntries)
                            .Select(item => new JObject(((JObject)split.Value["defaults"] ?? new JObject()).Properties().Concat(split.Value["columns"].Zip(item.Split(';'), (column, value) =>
                                new JProperty((string)column, decimal.TryParse(value.Replace("$", ""), NumberStyles.Currency, CultureInfo.InvariantCulture, out decimal amount) ? amount : (JToken)value))))));
                    }
                foreach (JObject record in found)
                    foreach (var value in join?.Defaults.Properties() ?? Enumerable.Empty<JProperty>())
                        if (record.Property(value.Name, StringComparison.OrdinalIgnoreCase)?.Value.Type is null or JTokenType.Null)
                            record[value.Name] = value.Value.DeepClone();
                // a join's "apart" properties are not answered (kept in a table of their own: an event's attendees, read by their procedure)
                foreach (JObject record in found)
                    foreach (string apart in join?.Apart ?? new List<string>())
                        record.Remove(apart);
                // a join's "sum" and "last": properties made of another type's kept records (a patient's balances, last payment)
                if (join != null)
                    foreach (JObject record in found)
                        Totalled(join, record, k => query.TryGetValue(k, out string v) ? v : null);
                foreach (JObject record in found)
                    foreach (var items in join?.Items ?? new Dictionary<string, string>())
                        record[items.Key] = new JArray(Find(items.Value.Split('.')[0], new Dictionary<string, string> { [items.Value.Split('.')[1]] = IdProperty(type, record)?.Value.ToString() ?? "" }));
                // a composed type (a join's "compose"): the object of the kept objects of each part's type the query selects, added
                // to each record it reads (with "read", of the type saved: a patient's titrate order); none kept: one, of its defaults
                if (join?.Compose.Count > 0 && found.Count == 0)
                    found.Add((JObject)join.Defaults.DeepClone());
                foreach (JObject record in found)
                    foreach (var part in join?.Compose ?? new Dictionary<string, string>())
                        record[part.Key] = part.Value.EndsWith("[]") ? new JArray(Find(part.Value.TrimEnd('[', ']'), query)) : (JToken)Find(part.Value, query).LastOrDefault() ?? new JObject();
                // a join's "order": the records in the order of a property (a saved one in its place, not last)
                return join?.Order == null ? found : found.OrderBy(r => (decimal?)Join.Value(r, join.Order) ?? 0).ToList();
            }
        }

        /// <summary>A change a route sends as its query (a GET naming the record's id and the new values): kept as the
        /// properties the parameters name, added to the joined record with that id (or key); one no record has is kept by a
        /// save only.</summary>
        public JObject KeepQuery(string type, IDictionary<string, string> query, bool save) =>
            Keep(type, new JObject(Named(type, query).Select(q => new JProperty(q.Key, long.TryParse(q.Value, out long number) ? (JToken)number : q.Value))), !save);

        public bool IsJoined(string type) => JoinOfType(type) != null;

        /// <summary>Whether a join keeps this type to be read as another ("read"): a route that sends it keeps it, whatever its verb.</summary>
        public bool IsReadAsAnother(string type) => JoinOfType(type)?.Read != null;

        /// <summary>A route's query parameters under the properties of a joined type: a parameter is read as the join reads
        /// a column of that name.</summary>
        Dictionary<string, string> Named(string type, IDictionary<string, string> query)
        {
            Join join = JoinOfType(type);
            return query.GroupBy(q => join?.PropertyOf(q.Key) ?? q.Key, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First().Value, StringComparer.OrdinalIgnoreCase);
        }

        public void SetUpsellPaid(int itemID)
        {
            lock (gate)
                foreach (JObject item in objects.GetValueOrDefault("UpsellItem", new List<JObject>()).Where(i => (int)i["ItemID"] == itemID))
                    item["Status"] = 1;
        }

        /// <summary>Only the ids a query names select: "...id" parameters (and those a join of the type names among its
        /// columns) against the property of that name, or of the join's column ("id" against the type's own id), or its default.
        /// "", 0, -1 and "null" (a wrapper's unset argument) ask for any; a kept property left empty or 0 fits any.</summary>
        bool Matches(string type, JObject item, IDictionary<string, string> query, Join join = null)
        {
            join ??= JoinOfType(type);
            // (a parameter of the join's "range" selects by it, below, not by an equal value: a prescription's start date)
            foreach (var q in query.Where(q => (q.Key.EndsWith("id", StringComparison.OrdinalIgnoreCase) || join?.Columns.ContainsKey(q.Key) == true)
                && join?.Range.Values.Any(r => r.Contains(q.Key, StringComparer.OrdinalIgnoreCase)) != true))
            {
                if (q.Value == "" || q.Value == "0" || q.Value == "-1" || q.Value == "null")
                    continue;
                // a join's "list": a value, or a list of them, that shares an item with the column's (an order's type among the titrate types)
                if (join?.List.TryGetValue(q.Key, out string listed) == true)
                {
                    if (!Convert.ToString(join.ValueOf(item, listed)).Split(',').Intersect(q.Value.Split(',')).Any(v => v != ""))
                        return false;
                    continue;
                }
                JToken value = item.Property(q.Key, StringComparison.OrdinalIgnoreCase)?.Value
                    ?? (join?.Columns.ContainsKey(q.Key) == true ? join.ValueOf(item, q.Key) : null)
                    ?? (q.Key.Equals("id", StringComparison.OrdinalIgnoreCase) ? IdProperty(type, item)?.Value : null)
                    ?? join?.Defaults.Property(q.Key, StringComparison.OrdinalIgnoreCase)?.Value;
                string kept = value?.ToString() ?? "";
                if (kept != "" && kept != "0" && !kept.Equals(q.Value, StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            // a join's "range": {column: [from parameter, to parameter]}, the records whose date falls on those days or between
            foreach (var range in join?.Range ?? new Dictionary<string, string[]>())
                if (DateTime.TryParse(Convert.ToString(join.ValueOf(item, range.Key)), out DateTime day)
                    && (query.TryGetValue(range.Value[0], out string from) && DateTime.TryParse(from, out DateTime first) && day.Date < first.Date
                    || query.TryGetValue(range.Value[1], out string to) && DateTime.TryParse(to, out DateTime last) && day.Date > last.Date))
                    return false;
            // a join's "cases": the value of one parameter names the properties others select by (a list: one of its items)
            foreach (var c in join?.Cases.Where(c => query.ContainsKey(c.Key)) ?? Enumerable.Empty<KeyValuePair<string, JObject>>())
                if (c.Value[query[c.Key]] is not JObject chosen || chosen.Properties().Any(p => !(item.Property((string)p.Value, StringComparison.OrdinalIgnoreCase)?.Value.ToString() ?? "")
                    .Split(',').Contains(query.TryGetValue(p.Name, out string wanted) ? wanted : "")))
                    return false;
            return true;
        }

        /// <summary>An object's id: the property its join names, else "{type}ID", else "ID".</summary>
        public JProperty IdProperty(string type, JObject item) =>
            (JoinOfType(type)?.Id is string id ? item.Property(id, StringComparison.OrdinalIgnoreCase) : null)
            ?? item.Property(type + "ID", StringComparison.OrdinalIgnoreCase) ?? item.Property("ID", StringComparison.OrdinalIgnoreCase);

        Join JoinOfType(string type) => joins.Values.FirstOrDefault(j => j.Type.Equals(type, StringComparison.OrdinalIgnoreCase));

        /// <summary>Drops the "$type" and "$values" wrappers of TypeNameHandling.All.</summary>
        public static JToken DropTypeNames(JToken token)
        {
            if (token is JObject o)
            {
                if (o["$values"] is JArray values)
                    return DropTypeNames(values);
                o.Remove("$type");
                foreach (var p in o.Properties().ToList())
                    p.Value = DropTypeNames(p.Value);
            }
            else if (token is JArray a)
                for (int i = 0; i < a.Count; i++)
                    a[i] = DropTypeNames(a[i]);
            return token;
        }
        #endregion

        #region stored procedures
        static readonly Regex Verb = new Regex("^(retrieve|select|get|insert|update|delete|save|del|ins|upd|remove)$", RegexOptions.IgnoreCase);

        /// <summary>The table a procedure works on: its name without "dbo.", "_p" and the verb ("absent_patients_save_p" -> "absent_patients").</summary>
        public static string TableKey(string procedure)
        {
            var words = Regex.Replace(procedure.ToLowerInvariant(), @"^(dbo\.)|(_p)$", "").Split('_').ToList();
            int verb = words.FindLastIndex(w => Verb.IsMatch(w));
            if (verb < 0)
                return string.Join("_", words);
            var rest = words.Skip(verb + 1).ToList();
            if (rest.Count > 0 && (rest[0] == "for" || rest[0] == "by" || rest[0] == "with" || rest[0] == "from"))
                rest.Clear();
            return string.Join("_", words.Take(verb).Concat(rest));
        }

        /// <summary>A procedure that removes rows: its name says delete, or remove as its verb.</summary>
        public static bool IsDelete(string procedure) => Regex.IsMatch(procedure, "delete|_remove_", RegexOptions.IgnoreCase);

        public static bool IsRetrieve(string procedure)
        {
            var words = procedure.ToLowerInvariant().Split('_', '.');
            string verb = words.LastOrDefault(w => Verb.IsMatch(w));
            return verb == null || verb == "retrieve" || verb == "select" || verb == "get";
        }

        /// <summary>Whether a procedure reads: by its verb, unless a join names it among the procedures that change its records.</summary>
        public bool Reads(string procedure) =>
            IsRetrieve(procedure) && !(joins.TryGetValue(TableKey(procedure), out Join join) && join.Changes.ContainsKey(procedure));

        /// <summary>Whether a change procedure removes the records it is sent: by its name (IsDelete), or as a join's "changes" name it (null).</summary>
        public bool Deletes(string procedure) => IsDelete(procedure)
            || joins.TryGetValue(TableKey(procedure), out Join join) && join.Changes.TryGetValue(procedure, out JObject written) && written == null;

        /// <summary>The key column of the records a joined procedure changes (the column of the join's id), if any.</summary>
        public string KeyColumn(string procedure) =>
            joins.TryGetValue(TableKey(procedure), out Join join) && join.Id != null ? join.ColumnOf(join.Id) : null;

        /// <summary>Positional parameter names a seed gives for a procedure, if any.</summary>
        public string[] ParameterNames(string procedure) =>
            procedures.TryGetValue(procedure, out var p) && p["params"] is JArray names ? names.Select(n => (string)n).ToArray() : null;

        /// <summary>The tables a procedure answers: the rows kept for it, or the empty shape its caller reads.</summary>
        public DataSet Retrieve(string procedure, IDictionary<string, object> parameters)
        {
            lock (gate)
            {
                DataSet answer;
                if (joins.TryGetValue(TableKey(procedure), out Join join))
                    answer = Joined(join, procedure, parameters);
                else if (tables.TryGetValue(TableKey(procedure), out var kept))
                {
                    answer = kept.Clone();
                    var first = kept.Tables[0];
                    // as on the JSON routes, only ids select: "..id" parameters that name a column ("", 0 and -1 ask for any)
                    var ids = parameters.Where(p => p.Key.EndsWith("id", StringComparison.OrdinalIgnoreCase) && first.Columns.Contains(p.Key)
                        && !new[] { null, "", "0", "-1" }.Contains(Convert.ToString(p.Value))).ToList();
                    foreach (DataRow row in first.Rows)
                        if (ids.All(p => row[p.Key].ToString().Equals(Convert.ToString(p.Value), StringComparison.OrdinalIgnoreCase)))
                            answer.Tables[0].ImportRow(row);
                    for (int t = 1; t < kept.Tables.Count; t++)
                        foreach (DataRow row in kept.Tables[t].Rows)
                            answer.Tables[t].ImportRow(row);
                }
                else
                    answer = Shape(procedure);
                // a seed's "later" ({parameter: table}): that parameter sent other than 0 makes the procedure answer from that table on
                foreach (var later in (procedures.GetValueOrDefault(procedure)?["later"] as JObject)?.Properties() ?? Enumerable.Empty<JProperty>())
                    if (parameters.TryGetValue(later.Name.TrimStart('@'), out object sent) && !new[] { null, "", "0" }.Contains(Convert.ToString(sent)))
                        for (int t = (int)later.Value; t > 0 && answer.Tables.Count > 1; t--)
                            answer.Tables.RemoveAt(0);
                answer.AcceptChanges();
                return answer;
            }
        }

        /// <summary>The given columns of the rows kept for a table (the shared combo procedure's select; a joined
        /// table's records in the seed shape given under the table's name, if any); a column no row holds yet is an
        /// int when it names an id, else text.</summary>
        public DataSet Select(string tableName, params string[] columns)
        {
            lock (gate)
            {
                if (!tables.TryGetValue(TableKey(tableName ?? ""), out var kept) && joins.TryGetValue(TableKey(tableName ?? ""), out Join join))
                    kept = Joined(join, tableName, new Dictionary<string, object>());
                var set = new DataSet("NewDataSet");
                var table = set.Tables.Add("Table");
                foreach (string column in columns.Where(c => !string.IsNullOrEmpty(c)).Distinct())
                    table.Columns.Add(column, kept != null && kept.Tables[0].Columns.Contains(column) ? kept.Tables[0].Columns[column].DataType
                        : column.EndsWith("id", StringComparison.OrdinalIgnoreCase) ? typeof(int) : typeof(string));
                if (kept != null && table.Columns.Cast<DataColumn>().All(c => kept.Tables[0].Columns.Contains(c.ColumnName)))
                    foreach (DataRow row in kept.Tables[0].Rows)
                        table.Rows.Add(table.Columns.Cast<DataColumn>().Select(c => row[c.ColumnName]).ToArray());
                set.AcceptChanges();
                return set;
            }
        }

        /// <summary>Adds, changes or removes kept rows: the rows of a DataSet the client sends, or one row of named parameters.</summary>
        public void Change(string procedure, DataTable changes, string mode, string keyColumn)
        {
            lock (gate)
            {
                string key = TableKey(procedure);
                if (joins.TryGetValue(key, out Join join))
                {
                    ChangeJoined(join, procedure, changes, mode, keyColumn);
                    return;
                }
                if (!tables.TryGetValue(key, out var kept))
                {
                    // the first rows kept for a table take the shape of its retrieve procedure, if a seed gives one
                    string retrieve = procedures.Keys.FirstOrDefault(p => IsRetrieve(p) && TableKey(p) == key);
                    tables[key] = kept = retrieve != null ? Shape(retrieve) : Shape("");
                }
                DataTable table = kept.Tables[0];
                foreach (DataColumn column in changes.Columns)
                    if (!table.Columns.Contains(column.ColumnName))
                        table.Columns.Add(column.ColumnName, column.DataType);
                // the key: the column the caller's key parameter names, else the first id column
                string idColumn = keyColumn != null && changes.Columns.Contains(keyColumn) ? keyColumn : changes.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                    .FirstOrDefault(c => c.EndsWith("_id", StringComparison.OrdinalIgnoreCase) || c.Equals("id", StringComparison.OrdinalIgnoreCase));
                foreach (DataRow change in changes.Rows.Cast<DataRow>().ToList())
                {
                    bool deleted = change.RowState == DataRowState.Deleted || mode == "delete";
                    DataRowVersion version = change.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                    DataRow match = idColumn == null ? null : table.Rows.Cast<DataRow>()
                        .FirstOrDefault(r => r[idColumn].ToString() == change[idColumn, version].ToString() && change[idColumn, version].ToString() != "");
                    if (deleted)
                    {
                        if (match != null)
                            table.Rows.Remove(match);
                        continue;
                    }
                    if (match == null)
                    {
                        // a new row: a key of 0, less or nothing gets the next one, as an identity column would
                        if (idColumn != null && IsNumeric(changes.Columns[idColumn].DataType) && (change.IsNull(idColumn) || Convert.ToInt64(change[idColumn]) <= 0))
                        {
                            bool readOnly = changes.Columns[idColumn].ReadOnly;
                            changes.Columns[idColumn].ReadOnly = false;
                            change[idColumn] = table.Rows.Cast<DataRow>().Where(r => !r.IsNull(idColumn)).Select(r => Convert.ToInt64(r[idColumn])).DefaultIfEmpty(0).Max() + 1;
                            changes.Columns[idColumn].ReadOnly = readOnly;
                        }
                        match = table.NewRow();
                        table.Rows.Add(match);
                    }
                    foreach (DataColumn column in changes.Columns)
                        match[column.ColumnName] = change[column] is string text && text == "" && table.Columns[column.ColumnName].DataType != typeof(string) ? DBNull.Value : change[column];
                }
                table.AcceptChanges();
            }
        }

        /// <summary>The records of a join as the rows a procedure answers: its seed shape (or columns from the records'
        /// values, or from the row a record points at), filtered by the id parameters and the join's "match", "list", "range" and "none" parameters.</summary>
        DataSet Joined(Join join, string procedure, IDictionary<string, object> parameters, int index = 0)
        {
            List<JObject> records = objects.GetValueOrDefault(join.Type, new List<JObject>())
                .Select(r => join.Sum.Count + join.Last.Count == 0 ? r : Totalled(join, (JObject)r.DeepClone(), k => Convert.ToString(parameters.TryGetValue(k, out object v) ? v : null)))
                .SelectMany(r => join.Each.Count == 0 ? new[] { r } : Each(join, r).Select(e => e.Row)).ToList();
            // a parameter sent as its column's "none" asks for none of them (a new event's attendee list, 0)
            if (parameters.Any(p => join.None.Property(join.PropertyOf(p.Key), StringComparison.OrdinalIgnoreCase)?.Value.ToString() == Convert.ToString(p.Value)))
                records = new List<JObject>();
            // "from": the rows (of other procedures) a record points at, for the columns the record doesn't hold
            var from = join.From.Select(f => (Seed: f, Rows: Retrieve((string)f["procedure"], new Dictionary<string, object>()).Tables[0])).ToList();
            DataSet answer = Shape(procedure);
            DataTable table = answer.Tables[index];
            table.Rows.Clear();
            if (table.Columns.Count == 0)
                foreach (var column in records.SelectMany(r => r.Properties()).Where(p => p.Value.Type != JTokenType.Object && p.Value.Type != JTokenType.Array)
                    .GroupBy(p => join.ColumnOf(p.Name), StringComparer.OrdinalIgnoreCase))
                    table.Columns.Add(column.Key, ValueType(column.Select(p => p.Value.Type).FirstOrDefault(t => t != JTokenType.Null)));
            // a "before" parameter sent none is today, as the database takes none (the orders a dosing check lists: those due)
            parameters = parameters.ToDictionary(p => p.Key, p => join.Before.ContainsKey(p.Key) && Convert.ToString(p.Value) == "" ? DateTime.Today : p.Value, StringComparer.OrdinalIgnoreCase);
            var filters = parameters.Where(p => !new[] { null, "", "0", "-1" }.Contains(Convert.ToString(p.Value)))
                .Select(p => (Column: join.Match.GetValueOrDefault(p.Key) ?? join.Before.GetValueOrDefault(p.Key) ?? join.List.GetValueOrDefault(p.Key) ?? (p.Key.EndsWith("id", StringComparison.OrdinalIgnoreCase) ? p.Key : null), Value: Convert.ToString(p.Value), Match: join.Match.ContainsKey(p.Key), Before: join.Before.ContainsKey(p.Key)))
                .Where(f => f.Column != null && (table.Columns.Contains(f.Column) || join.Columns.ContainsKey(f.Column) || join.From.Any(s => s["columns"]?[f.Column] != null))).ToList();
            // "exclude": {flag parameter: column}, the flag sent false leaves out the records that hold a value in the column (the signed signatures)
            bool SentFalse(string name) => parameters.TryGetValue(name, out object flag) && new[] { "0", "false" }.Contains(Convert.ToString(flag)?.ToLowerInvariant());
            var excluded = join.Exclude.Where(e => SentFalse(e.Key)).Select(e => e.Value).ToList();
            // "range": the days two parameters send, as on the routes (Review Events' from and to dates)
            var range = parameters.Where(p => join.Range.Values.Any(r => r.Contains(p.Key, StringComparer.OrdinalIgnoreCase))).ToDictionary(p => p.Key, p => Convert.ToString(p.Value));
            foreach (JObject record in records.Where(r => join.Where.Properties().All(w => Convert.ToString(join.ValueOf(r, w.Name)) == w.Value.ToString()) && excluded.All(c => Convert.ToString(join.ValueOf(r, c)) == "")))
            {
                if (!filters.All(f => join.List.ContainsValue(f.Column) ? (join.ValueOf(record, f.Column)?.ToString() ?? "").Split(',').Intersect(f.Value.Split(',')).Any(v => v != "")
                    : Fits(join.ValueOf(record, f.Column) ?? JToken.FromObject(Pointed(join, from, record, f.Column) ?? DBNull.Value), f.Value, f.Match, f.Before))
                    || range.Count > 0 && !Matches(join.Type, record, range, join))
                    continue;
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                    row[column] = join.Days.TryGetValue(column.ColumnName, out string[] days) ? Days(join, record, days, parameters)
                        : Pointed(join, from, record, column.ColumnName) is object pointed
                        ? pointed : AsColumn(join.ValueOf(record, column.ColumnName) ?? join.Defaults.GetValue(column.ColumnName, StringComparison.OrdinalIgnoreCase), column.DataType);
                table.Rows.Add(row);
            }
            // "compute": {column: expression}, a column the row's others give, in ADO.NET's expression syntax (units needed: total less on hand)
            foreach (var computed in join.Compute.Where(c => table.Columns.Contains(c.Key)))
            {
                DataColumn expression = table.Columns.Add("=" + computed.Key, table.Columns[computed.Key].DataType, computed.Value);
                foreach (DataRow row in table.Rows)
                    row[computed.Key] = row[expression];
                table.Columns.Remove(expression);
            }
            // "drop": {flag parameter: expression}, the flag sent false leaves out the rows the expression selects (none needed, Include ZERO unticked)
            foreach (var drop in join.Drop.Where(d => SentFalse(d.Key)))
                foreach (DataRow row in table.Select(drop.Value))
                    table.Rows.Remove(row);
            // "detail": the joins whose records answer the procedure's later tables (a group's patients)
            for (int t = 1; index == 0 && t <= join.Detail.Count && t < answer.Tables.Count; t++)
                foreach (DataRow row in Joined(joins[join.Detail[t - 1]], procedure, parameters, t).Tables[t].Rows)
                    answer.Tables[t].ImportRow(row);
            return answer;
        }

        /// <summary>A join's "sum" and "last" ({property: "Type.property?condition&..."}): the property, the sum of that property
        /// over the kept records of the type that fit the conditions (a patient's balance, of the journal's amounts), or the last
        /// one's (none fitting: the record's own; the patient's last payment): "name=value" a record holding that value ("name=":
        /// none), "name=@parameter" the value the read is sent, a bare "name" any value.</summary>
        JObject Totalled(Join join, JObject record, Func<string, string> sent)
        {
            foreach (var total in join.Sum.Concat(join.Last))
            {
                string[] of = total.Value.Split('?')[0].Split('.', 2);
                var values = objects.GetValueOrDefault(of[0], new List<JObject>()).Where(r => total.Value.Split('?').Skip(1).SelectMany(q => q.Split('&')).All(c =>
                    {
                        string held = Convert.ToString(r.Property(c.Split('=')[0], StringComparison.OrdinalIgnoreCase)?.Value), wanted = c.Split('=').ElementAtOrDefault(1);
                        return wanted == null ? held != "" : held == (wanted.StartsWith("@") ? sent(wanted.Substring(1)) : wanted);
                    }))
                    .Select(r => Join.Value(r, of[1])).Where(v => v != null && v.Type != JTokenType.Null).ToList();
                if (join.Last.ContainsKey(total.Key) && values.Count == 0)
                    continue;
                // a dotted property is one inside another, on either side (a dose information's last dose: the last dose's date)
                JObject parent = record;
                string[] path = total.Key.Split('.');
                foreach (string name in path.Take(path.Length - 1))
                    parent = parent[name] as JObject ?? (JObject)(parent[name] = new JObject());
                parent[path.Last()] = join.Sum.ContainsKey(total.Key) ? (JToken)values.Sum(v => (decimal)v) : values.Last().DeepClone();
            }
            return record;
        }

        /// <summary>A join's "each": the items of a record's lists in turn, each with a row of the record's properties and its
        /// own, and its number among them under "#" (a titrate schedule's rows, a dose change's dates).</summary>
        static IEnumerable<(JObject Item, JObject Row)> Each(Join join, JObject record) =>
            join.Each.SelectMany(list => (Join.Value(record, list) as JArray ?? new JArray()).OfType<JObject>()).Select((item, i) =>
            {
                var row = (JObject)record.DeepClone();
                row.Merge(item);
                row["#"] = i + 1;
                return (item, row);
            });

        /// <summary>The "from"s of a join that name their columns, each with its procedure's rows.</summary>
        List<(JObject Seed, DataTable Rows)> NamedFroms(Join join) =>
            join.From.Where(f => f["columns"] is JObject).Select(f => (Seed: f, Rows: Retrieve((string)f["procedure"], new Dictionary<string, object>()).Tables[0])).ToList();

        /// <summary>A column from the row a "from" of its join points a record at (null: none gives it): the row's column the
        /// "from"'s "columns" name for it, whatever the record holds, else (none named), where the record doesn't hold it, of the
        /// same name, or of the name the join's columns give it.</summary>
        static object Pointed(Join join, List<(JObject Seed, DataTable Rows)> from, JObject record, string column)
        {
            bool held = join.ValueOf(record, column) != null;
            foreach (var (seed, rows) in from)
            {
                // one with a "count" gives, under those columns, the number of its rows the record points at (a patient's unit bottles)
                if (seed["count"] is JArray counted)
                {
                    if (counted.Any(c => (string)c == column))
                        return rows.Rows.Cast<DataRow>().Count(r => r[(string)seed["column"]].ToString() == Convert.ToString(join.ValueOf(record, (string)seed["by"])));
                    continue;
                }
                string name = seed["columns"] is JObject named ? (string)named[column] : held ? null : rows.Columns.Contains(column) ? column : join.PropertyOf(column);
                string by = Convert.ToString(join.ValueOf(record, (string)seed["by"]));
                DataRow source = rows.Rows.Cast<DataRow>().FirstOrDefault(r => r[(string)seed["column"]].ToString() == by);
                if (name != null && source != null && rows.Columns.Contains(name))
                    return source[name];
                // a record that points at several rows by a ','-separated list of them (an agency's referral types): the text of their values, ',' between
                var listed = by.Split(',').Select(b => rows.Rows.Cast<DataRow>().FirstOrDefault(r => r[(string)seed["column"]].ToString() == b)).Where(r => r != null).ToList();
                if (name != null && by.Contains(',') && listed.Count > 0 && rows.Columns.Contains(name))
                    return string.Join(",", listed.Select(r => r[name]));
            }
            return null;
        }

        /// <summary>A join's "days" ([from parameter, to parameter, the record's flags of Sunday to Saturday]): the number of days from the
        /// one to the other on whose weekday the record's flag is set (the doses a patient's dosing days call for).</summary>
        static int Days(Join join, JObject record, string[] days, IDictionary<string, object> parameters) =>
            parameters.TryGetValue(days[0], out object from) && DateTime.TryParse(Convert.ToString(from), out DateTime first)
            && parameters.TryGetValue(days[1], out object to) && DateTime.TryParse(Convert.ToString(to), out DateTime last)
                ? Enumerable.Range(0, Math.Max(0, (last.Date - first.Date).Days + 1)).Count(d => Convert.ToString(join.ValueOf(record, days[2 + (int)first.AddDays(d).DayOfWeek])) == "True") : 0;

        /// <summary>A kept value against a parameter: equal, or for a "match" parameter the start of the text (a date its day).
        /// As on the JSON routes, a value left unset fits any id; a "before" parameter's: a date on or before the value's day.</summary>
        static bool Fits(JToken kept, string wanted, bool match, bool before)
        {
            // a list (a path through a list's items: an event's attendees) fits when one of its items does; an empty one as no value
            if (kept is JArray many)
                return many.Count == 0 ? !match && !before : many.Any(k => Fits(k, wanted, match, before));
            if (kept == null || kept.Type == JTokenType.Null || kept.ToString() == "")
                return !match && !before;
            if (before)
                return DateTime.TryParse(wanted, out DateTime last) && DateTime.TryParse(kept.ToString(), out DateTime day) && day.Date <= last.Date;
            if (kept.Type == JTokenType.Date || match && DateTime.TryParse(wanted, out _) && DateTime.TryParse(kept.ToString(), out _))
                return DateTime.TryParse(wanted, out DateTime day) && DateTime.Parse(kept.ToString()).Date == day.Date;
            string text = kept.Type == JTokenType.Boolean ? kept.ToString() : kept.ToString();
            return match ? text.StartsWith(wanted.TrimEnd('%'), StringComparison.OrdinalIgnoreCase) : text.Equals(wanted, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Rows a procedure changes, kept as the join's records: each row's columns under the properties the join
        /// names, added to the record with its key (a new key written back into the row).</summary>
        void ChangeJoined(Join join, string procedure, DataTable changes, string mode, string keyColumn)
        {
            // "each": a row tells an item by its record's id and its number ("#"); the item takes what the row writes of its own properties
            if (join.Each.Count > 0)
            {
                foreach (JObject sent in changes.Rows.Cast<DataRow>().Select(r => join.ToObject(r, procedure)))
                {
                    JObject record = objects.GetValueOrDefault(join.Type, new List<JObject>()).FirstOrDefault(r => Convert.ToString(IdProperty(join.Type, r)?.Value) == Convert.ToString(sent[join.Id]));
                    JObject item = record == null ? null : Each(join, record).ElementAtOrDefault(((int?)sent["#"] ?? 0) - 1).Item;
                    foreach (JProperty written in sent.Properties().Where(p => item?.Property(p.Name, StringComparison.OrdinalIgnoreCase) != null))
                        item.Property(written.Name, StringComparison.OrdinalIgnoreCase).Value = written.Value.DeepClone();
                    // "next": {property: column}, the record's property the earliest of the column's values among its rows "where" still selects; none left, it keeps its value
                    foreach (var next in join.Next.Where(n => record != null))
                        record[next.Key] = Each(join, record).Select(e => e.Row).Where(r => join.Where.Properties().All(w => Convert.ToString(join.ValueOf(r, w.Name)) == w.Value.ToString()))
                            .Select(r => join.ValueOf(r, next.Value)).OrderBy(v => DateTime.TryParse(Convert.ToString(v), out DateTime day) ? day : DateTime.MaxValue).FirstOrDefault() ?? record[next.Key];
                }
                return;
            }
            // "ids": a parameter that names several records by a list of their ids ("12+40+"): the row changes each of them
            foreach (var ids in join.Ids.Where(i => changes.Columns.Contains(i.Key)).ToList())
            {
                var each = new DataTable(changes.TableName);
                foreach (DataColumn column in changes.Columns.Cast<DataColumn>().Where(c => c.ColumnName != ids.Key && c.ColumnName != ids.Value))
                    each.Columns.Add(column.ColumnName, column.DataType);
                each.Columns.Add(ids.Value, typeof(long));
                foreach (DataRow row in changes.Rows)
                    foreach (string id in Regex.Split(Convert.ToString(row[ids.Key]), @"\D+").Where(i => i != ""))
                        each.Rows.Add(each.Columns.Cast<DataColumn>().Select(c => c.ColumnName == ids.Value ? long.Parse(id) : row[c.ColumnName]).ToArray());
                ChangeJoined(join, procedure, each, mode, ids.Value);
                return;
            }
            // the key: the join's id column when the rows carry it (a form that sends every column as an in/out parameter
            // names no identity), else the column of the caller's key parameter, else the first id column; none for a
            // procedure whose "changes" write the record's id (a copy: each call makes a new record)
            bool copy = join.Id != null && join.Changes.GetValueOrDefault(procedure)?.Property(join.ColumnOf(join.Id), StringComparison.OrdinalIgnoreCase) != null;
            string idColumn = copy ? null : join.Id != null && changes.Columns.Contains(join.ColumnOf(join.Id)) ? join.ColumnOf(join.Id)
                : keyColumn != null && changes.Columns.Contains(keyColumn) ? keyColumn
                : changes.Columns.Cast<DataColumn>().Select(c => c.ColumnName).FirstOrDefault(c => c.EndsWith("_id", StringComparison.OrdinalIgnoreCase));
            var joined = NamedFroms(join);
            // "count": {procedure: parameter}, one that makes as many records as that parameter says (units added: a unit bottle each)
            foreach (DataRow change in changes.Rows.Cast<DataRow>().SelectMany(r => Enumerable.Repeat(r, join.Count.TryGetValue(procedure, out string count) && changes.Columns.Contains(count) ? Convert.ToInt32(r[count]) : 1)).ToList())
            {
                bool deleted = change.RowState == DataRowState.Deleted || mode == "delete";
                DataRowVersion version = change.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                object id = idColumn == null ? null : change[idColumn, version];
                if (deleted)
                {
                    // a join with a "key" tells its records by the key's properties, when the row carries them (a group's patient:
                    // the group and the patient)
                    if (join.Key.Count > 0 && join.Key.All(p => changes.Columns.Contains(join.ColumnOf(p))))
                        objects.GetValueOrDefault(join.Type, new List<JObject>()).RemoveAll(r => join.Key.All(p => Convert.ToString(r.Property(p, StringComparison.OrdinalIgnoreCase)?.Value)
                            == Convert.ToString(change[join.ColumnOf(p), version])));
                    else if (id != null && id != DBNull.Value)
                        objects.GetValueOrDefault(join.Type, new List<JObject>()).RemoveAll(r => Convert.ToString(join.ValueOf(r, idColumn)) == id.ToString());
                    continue;
                }
                JObject record = join.ToObject(change, procedure);
                if (idColumn != null && join.Id != null)
                {
                    // the row's key is the record's id (a key sent as text, as positional values are, the number it reads)
                    record.Remove(join.PropertyOf(idColumn));
                    record[join.Id] = id == DBNull.Value ? 0 : id is string text && long.TryParse(text, out long number) ? number : JToken.FromObject(id);
                }
                record = Keep(join.Type, record);
                if (idColumn != null && join.Id != null && IsNumeric(changes.Columns[idColumn].DataType))
                {
                    bool readOnly = changes.Columns[idColumn].ReadOnly;
                    changes.Columns[idColumn].ReadOnly = false;
                    change[idColumn] = AsColumn(record[join.Id], changes.Columns[idColumn].DataType);
                    changes.Columns[idColumn].ReadOnly = readOnly;
                }
                // the columns those give, written into the row kept as the database answers them (an agency's referral types, its save's output)
                foreach (DataColumn column in changes.Columns.Cast<DataColumn>().Where(c => !c.ReadOnly))
                    if (Pointed(join, joined, record, column.ColumnName) is object value && value != DBNull.Value)
                        change[column] = AsColumn(JToken.FromObject(value), column.DataType);
                // "@name": {columns} among a procedure's "changes": the record that parameter names gets those columns too ("join@name": a
                // record of that join); a parameter may name records with an amount each ("12-40;30-10": a unit's source bottles; an entry
                // of two bottles, "12,13-40", names no amount of each and changes neither); "+@name"/"-@name": the kept value with the
                // amount sent (for the parameter that names the records, the entry's) added or taken
                foreach (var other in join.Changes.GetValueOrDefault(procedure)?.Properties().Where(w => w.Value is JObject && changes.Columns.Contains(w.Name.Split('@')[1])) ?? Enumerable.Empty<JProperty>())
                foreach (Match named in Regex.Matches(Convert.ToString(change[other.Name.Split('@')[1]], CultureInfo.InvariantCulture), @"(?<![\d.,-])(\d+)(?:-([\d.]+))?(?![\d.,-])"))
                {
                    Join target = other.Name.StartsWith("@") ? join : joins[other.Name.Split('@')[0]];
                    var written = new JObject { [target.Id] = long.Parse(named.Groups[1].Value) };
                    JObject kept = objects.GetValueOrDefault(target.Type, new List<JObject>()).FirstOrDefault(r => Convert.ToString(IdProperty(target.Type, r)?.Value) == named.Groups[1].Value);
                    foreach (var w in ((JObject)other.Value).Properties())
                    {
                        Match sent = Regex.Match(w.Value.Type == JTokenType.String ? (string)w.Value : "", @"^([+-]?)@(\w+)$");
                        JToken value = !sent.Success ? w.Value : sent.Groups[2].Value != other.Name.Split('@')[1] ? JToken.FromObject(change[sent.Groups[2].Value])
                            : named.Groups[2].Success ? decimal.Parse(named.Groups[2].Value, CultureInfo.InvariantCulture) : JValue.CreateNull();
                        if (sent.Groups[1].Value != "" && value.Type != JTokenType.Null)
                            value = (decimal?)target.ValueOf(kept ?? new JObject(), w.Name) + (sent.Groups[1].Value == "-" ? -1 : 1) * (decimal)value;
                        if (value.Type != JTokenType.Null)
                            written[target.PropertyOf(w.Name)] = value;
                    }
                    Keep(target.Type, written);
                }
            }
        }

        static Type ValueType(JTokenType type) =>
            type == JTokenType.Integer ? typeof(long) : type == JTokenType.Float ? typeof(decimal) : type == JTokenType.Boolean ? typeof(bool)
            : type == JTokenType.Date ? typeof(DateTime) : typeof(string);

        /// <summary>A kept value as a column's type; what doesn't convert is DBNull.</summary>
        static object AsColumn(JToken value, Type type)
        {
            if (value == null || value.Type == JTokenType.Null || value.Type == JTokenType.Undefined || value.Type == JTokenType.Object || value.Type == JTokenType.Array)
                return DBNull.Value;
            try
            {
                if (type == typeof(string))
                    return value.Type == JTokenType.Date ? ((DateTime)value).ToString("o") : value.ToString();
                if (type == typeof(Guid))
                    return Guid.Parse(value.ToString());
                if (type == typeof(bool) && value.Type != JTokenType.Boolean)
                    return value.ToString() == "1" || value.ToString().Equals("true", StringComparison.OrdinalIgnoreCase);
                if (value.Type == JTokenType.String && value.ToString() == "")
                    return DBNull.Value;
                return value.ToObject(type);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException || e is JsonException)
            {
                return DBNull.Value;
            }
        }

        static bool IsNumeric(Type t) => t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(decimal);

        /// <summary>A DataSet of the tables a procedure's seed entry names ("tables": [{column: type}], "rows"), or one empty table.</summary>
        DataSet Shape(string procedure)
        {
            var set = new DataSet("NewDataSet");
            procedures.TryGetValue(procedure, out var seed);
            var shapes = seed?["tables"] as JArray ?? new JArray(new JObject());
            for (int t = 0; t < shapes.Count; t++)
            {
                var table = set.Tables.Add(t == 0 ? "Table" : "Table" + t);
                foreach (var column in ((JObject)shapes[t]).Properties())
                    table.Columns.Add(column.Name, ColumnType((string)column.Value));
                foreach (JObject row in (t == 0 ? seed?["rows"] : seed?["rows" + t]) as JArray ?? new JArray())
                {
                    DataRow r = table.NewRow();
                    foreach (var value in row.Properties().Where(v => v.Value.Type != JTokenType.Null))
                        r[value.Name] = value.Value.ToObject(table.Columns[value.Name].DataType);
                    table.Rows.Add(r);
                }
            }
            set.AcceptChanges();
            return set;
        }

        static Type ColumnType(string name)
        {
            switch (name)
            {
                case "int": return typeof(int);
                case "long": return typeof(long);
                case "bool": return typeof(bool);
                case "decimal": return typeof(decimal);
                case "datetime": return typeof(DateTime);
                case "guid": return typeof(Guid);
                case "bytes": return typeof(byte[]);
                default: return typeof(string);
            }
        }
        #endregion
    }

    /// <summary>One entry of seed/joins*.json: the records of one kind, kept as objects of a JSON type ("type", id property
    /// "id"), that the listed procedures read and change as rows. "columns" names the property (a dotted path for a nested
    /// one, a number in it the item of a list, a name after a list the values of its items: a row fits when one does) of a column, or a
    /// text made of properties ("{LastName}, {FirstName}": a column a view composes; "List[{Key}|...~]" of each item's); a column it
    /// doesn't name is the property of the same name. "match" names the parameters, beside the "..id" ones, that select
    /// the rows whose column (text: starting with the value; a date: on its day) fits, "before" those whose date is on or before
    /// the value's day (sent none: today's); "list" the parameters that select
    /// the rows whose column, a comma-separated list, shares an item with the value (one, or a list; on routes too: an order's type
    /// among the titrate types a route fixes). "stamp" names the property a save
    /// sets to the time of the save (the modified date the database keeps), "sets" ({property: property}) the properties a save
    /// takes from others it is sent (an event's item from its first-item dates), "apart" those the routes don't answer. "from" ({"procedure", "column", "by"}) names
    /// the rows a record points at: a column the record doesn't hold is read from the row of that procedure whose
    /// "column" equals the record's "by" column (a favorite's menu row), under the column's own name or, where that row has
    /// none, under the name "columns" gives it (a dose's patient_name from the patient list's name); a list of them is read in
    /// turn, and one with its own "columns" ({column: the row's column}) gives only those, whatever the record holds, to the records routes read too (a
    /// bottle's dose type description from the code table's row) and to the rows a procedure keeps (a save's output); a "by" that lists
    /// several rows (','-separated) gives the text of their values, ',' between (an agency's referral types). "changes" names the procedures, whatever their
    /// verb, that change the records, each with the columns it writes beside those it is sent: a value, or "@name" for the
    /// parameter of that name it is sent (null: it removes the record); one that writes the id's column makes a new record each
    /// call (a copy, a treatment plan made from a template); "@name": {columns} writes those to the record that parameter names
    /// too (a switch closes its source bottle; "join@name": the record of that join), or the records it names with an amount each
    /// ("12-40;30-10"), a value "+@name"/"-@name" the kept one with the amount sent added or taken (a transfer's bottles); "count"
    /// ({procedure: parameter}) the number of records a call makes (units added). "compose" makes the type of other kept types: each
    /// property the object of its type ("Type[]": the list of them) that the query's ids select (the dose a dosing screen
    /// reads: the patient's dose information, last dose, orders); with "read", added to each record it reads, none kept: one of
    /// its "defaults" (a patient's titrate order). "cases" lets a route's parameter choose what the others
    /// select by: {parameter: {value: {other parameter: property}}}, the records whose property (or one item of it, a
    /// comma-separated list) is the other parameter's value; a value it doesn't name selects none (a mailbox's folder: the
    /// sent items by their sender, the inbox by the list of recipients). "defaults" gives what a column answers for a record
    /// without a value for it (or holding null), "none" the value a client sends for none, kept as none (a procedure's parameter sent as it selects none); "key" the properties that together tell a record of a type without an id (its saves and
    /// deletes); "detail" the joins whose records answer a procedure's second and later tables (a group's patients, read
    /// with the groups), selected by the same parameters; "each" the list properties whose items are the rows (with the record's
    /// properties and their number, "#": an order's details), and "next" ({property: column}) what a change of one sets a property
    /// of the record to: the earliest of the column's values among its rows "where" still selects, kept as it is when none is left; "ids" the parameters that name several records by a list of
    /// their ids, whatever separates them ("12+40+"), each with the column of the id: a change sent with one changes each
    /// of those records (a case load transfer's patients). The join named
    /// "Users" holds the users the client keeps, its columns named by users.json's properties, and the sign-in reads them
    /// too.</summary>
    public class Join
    {
        // "read": the type the routes read these records as, when it is not the type saved (a list of what another route sends), selected
        // by this join's columns, "range" and "where"
        public readonly string Name, Type, Id, Stamp, StampWhen, Read, Order;
        public readonly List<string> Procedures, Key, Detail, Each;
        public readonly Dictionary<string, string> Columns, Match, Before, List, Ids, Exclude, Drop;
        public readonly Dictionary<string, JObject> Changes;
        public readonly List<JObject> From;
        // "sets": {property: property}, what a save takes from another property it is sent; "apart": properties a route's read
        // doesn't answer
        public readonly Dictionary<string, string> Sets;
        public readonly List<string> Apart;
        public readonly Dictionary<string, string> Compose;
        // "defaults": what a column answers for a record that holds no value for it (a column its saves don't write), and
        // the property of that name a route's read answers
        public readonly JObject Defaults;
        // "none": {property: value}, the value a client sends for none, kept as none (null; its default, if any)
        public readonly JObject None;
        // "cases": {parameter: {value: {other parameter: property}}}, the properties a route's parameters select by
        public readonly Dictionary<string, JObject> Cases;
        // "where": the values a record holds to be one of these rows (the problems among the preselected items); "items":
        // {property: "Type.Property"}, a list property answered with the kept records of that type whose property holds
        // the record's id (a plan's problems)
        public readonly JObject Where;
        public readonly Dictionary<string, string> Items;
        // "split": {list property: {"text", "columns", "defaults"}}, the rows a text the record holds lists (a contract's
        // items); "range": {column: [from parameter, to parameter]}, the days a query (or a procedure's parameters) selects (charges in a date range)
        public readonly Dictionary<string, JObject> Split;
        public readonly Dictionary<string, string[]> Range;
        // "count": {procedure: parameter}, the number of records a call of that procedure makes
        public readonly Dictionary<string, string> Count;
        // "sum", "last": {property: "Type.property?conditions"}, a property read as the sum of another type's kept records' values, or the last one's
        public readonly Dictionary<string, string> Sum, Last;
        // "created": the property a record's first save sets to its time; "group": the rows made of another type's list items
        // (Store.Find); "days": {column: [from parameter, to parameter, seven flags]}; "compute": {column: expression}; "drop": {flag parameter: expression}
        public readonly string Created;
        public readonly JObject Group;
        public readonly Dictionary<string, string[]> Days;
        public readonly Dictionary<string, string> Compute;
        // "next": {property: column}, what a change of an "each" item sets the record's property to (Store.ChangeJoined)
        public readonly Dictionary<string, string> Next;

        public Join(string name, JObject seed)
        {
            Name = name;
            Type = (string)seed["type"] ?? name;
            Id = (string)seed["id"];
            Stamp = seed["stamp"] is JObject when ? when.Properties().First().Name : (string)seed["stamp"];
            StampWhen = (string)(seed["stamp"] as JObject)?.Properties().First().Value;
            Read = (string)seed["read"];
            Order = (string)seed["order"];
            Changes = ((JObject)seed["changes"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => p.Value as JObject, StringComparer.OrdinalIgnoreCase);
            Procedures = (seed["procedures"] as JArray ?? new JArray()).Select(p => (string)p).Concat(Changes.Keys).ToList();
            Columns = new Dictionary<string, string>(((JObject)seed["columns"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value), StringComparer.OrdinalIgnoreCase);
            Match = new Dictionary<string, string>(((JObject)seed["match"] ?? new JObject()).Properties().ToDictionary(p => p.Name.TrimStart('@'), p => (string)p.Value), StringComparer.OrdinalIgnoreCase);
            Before = new Dictionary<string, string>(((JObject)seed["before"] ?? new JObject()).Properties().ToDictionary(p => p.Name.TrimStart('@'), p => (string)p.Value), StringComparer.OrdinalIgnoreCase);
            List = new Dictionary<string, string>(((JObject)seed["list"] ?? new JObject()).Properties().ToDictionary(p => p.Name.TrimStart('@'), p => (string)p.Value), StringComparer.OrdinalIgnoreCase);
            Ids = new Dictionary<string, string>(((JObject)seed["ids"] ?? new JObject()).Properties().ToDictionary(p => p.Name.TrimStart('@'), p => (string)p.Value), StringComparer.OrdinalIgnoreCase);
            Exclude = new Dictionary<string, string>(((JObject)seed["exclude"] ?? new JObject()).Properties().ToDictionary(p => p.Name.TrimStart('@'), p => (string)p.Value), StringComparer.OrdinalIgnoreCase);
            Drop = new Dictionary<string, string>(((JObject)seed["drop"] ?? new JObject()).Properties().ToDictionary(p => p.Name.TrimStart('@'), p => (string)p.Value), StringComparer.OrdinalIgnoreCase);
            From = (seed["from"] is JObject one ? new JArray(one) : seed["from"] as JArray ?? new JArray()).Cast<JObject>().ToList();
            Sets = ((JObject)seed["sets"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value);
            Apart = (seed["apart"] as JArray ?? new JArray()).Select(p => (string)p).ToList();
            Compose = ((JObject)seed["compose"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value);
            Defaults = (JObject)seed["defaults"] ?? new JObject();
            None = (JObject)seed["none"] ?? new JObject();
            Key = (seed["key"] as JArray ?? new JArray()).Select(p => (string)p).ToList();
            Cases = ((JObject)seed["cases"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (JObject)p.Value, StringComparer.OrdinalIgnoreCase);
            Detail = (seed["detail"] as JArray ?? new JArray()).Select(p => (string)p).ToList();
            Each = (seed["each"] as JArray ?? new JArray()).Select(p => (string)p).ToList();
            Where = (JObject)seed["where"] ?? new JObject();
            Items = ((JObject)seed["items"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value);
            Split = ((JObject)seed["split"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (JObject)p.Value);
            Range = ((JObject)seed["range"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => p.Value.Select(v => (string)v).ToArray());
            Count = ((JObject)seed["count"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value, StringComparer.OrdinalIgnoreCase);
            Sum = ((JObject)seed["sum"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value);
            Last = ((JObject)seed["last"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value);
            Created = (string)seed["created"];
            Group = (JObject)seed["group"];
            Days = ((JObject)seed["days"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => p.Value.Select(v => (string)v).ToArray(), StringComparer.OrdinalIgnoreCase);
            Compute = ((JObject)seed["compute"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value);
            Next = ((JObject)seed["next"] ?? new JObject()).Properties().ToDictionary(p => p.Name, p => (string)p.Value);
        }

        public string PropertyOf(string column) => Columns.GetValueOrDefault(column) ?? column;

        public string ColumnOf(string property) => Columns.FirstOrDefault(c => c.Value.Equals(property, StringComparison.OrdinalIgnoreCase)).Key ?? property;

        /// <summary>The value of a column in a record (names compared without case).</summary>
        public JToken ValueOf(JObject record, string column)
        {
            string property = PropertyOf(column);
            // "List[text]": the text made of each item's properties, one after another (an event's attendee list)
            if (Regex.Match(property, @"^([\w.]+)\[(.*)\]$") is Match each && each.Success)
                return string.Concat((Value(record, each.Groups[1].Value) as JArray ?? new JArray()).OfType<JObject>().Select(i => Composed(i, each.Groups[2].Value)));
            if (property.Contains('{'))
                return Composed(record, property);
            // "A|B": the values of several properties together (an order's process date and its dose changes' dates)
            if (property.Contains('|'))
                return new JArray(property.Split('|').Select(p => Value(record, p)).Where(v => v != null).SelectMany(v => v as JArray ?? new JArray(v)));
            return Value(record, property);
        }

        internal static string Composed(JObject record, string text) => Regex.Replace(text, @"\{([\w.]+)\}", m => Convert.ToString(Value(record, m.Groups[1].Value)));

        internal static JToken Value(JObject record, string path)
        {
            JToken value = record;
            foreach (string name in path.Split('.'))
                value = value is JArray items && int.TryParse(name, out int index) ? items.ElementAtOrDefault(index)
                    : value is JArray each ? new JArray(each.OfType<JObject>().Select(i => i.Property(name, StringComparison.OrdinalIgnoreCase)?.Value).Where(v => v != null))
                    : (value as JObject)?.Property(name, StringComparison.OrdinalIgnoreCase)?.Value;
            return value;
        }

        /// <summary>A row as a record: each column that holds a value under its property, and what the procedure that
        /// changes it writes beside (its "changes").</summary>
        public JObject ToObject(DataRow row, string procedure = null)
        {
            var record = new JObject();
            var values = row.Table.Columns.Cast<DataColumn>().Where(c => !row.IsNull(c) && !PropertyOf(c.ColumnName).Contains('{'))
                .Select(c => (Column: c.ColumnName, Value: JToken.FromObject(row[c])));
            if (procedure != null && Changes.TryGetValue(procedure, out JObject written) && written != null)
                foreach (var w in written.Properties().Where(w => w.Value.Type != JTokenType.Object))
                {
                    string sent = w.Value.Type == JTokenType.String && ((string)w.Value).StartsWith("@") ? ((string)w.Value).Substring(1) : null;
                    if (sent == null)
                        values = values.Append((w.Name, w.Value));
                    else if (row.Table.Columns.Contains(sent) && !row.IsNull(sent))
                        values = values.Append((w.Name, JToken.FromObject(row[sent])));
                }
            foreach (var (column, value) in values.ToList())
            {
                JObject parent = record;
                string[] path = PropertyOf(column).Split('.');
                foreach (string name in path.Take(path.Length - 1))
                    parent = (JObject)(parent[name] ?? (parent[name] = new JObject()));
                parent[path.Last()] = value;
            }
            return record;
        }
    }

    /// <summary>One JSON route of seed/routes.tsv and how it answers.</summary>
    public class Route
    {
        public string Method, Controller, Action, RequestType, Kind, AnswerType;
        public Dictionary<string, string> Fixed = new Dictionary<string, string>();

        public Reply Reply(Store store, string action, JToken posted, Dictionary<string, string> query)
        {
            foreach (var value in Fixed.Where(f => query.GetValueOrDefault(f.Key, "") == ""))
                query[value.Key] = value.Value;
            string verb = action.ToLowerInvariant();
            bool delete = verb.StartsWith("delete") || verb.StartsWith("remove") || verb.Contains("delete");
            bool save = !delete && (verb.StartsWith("save") || verb.StartsWith("update") || verb.StartsWith("insert") || verb.StartsWith("add") || verb.Contains("save")
                || verb.StartsWith("accept") || verb.StartsWith("receive") || verb.StartsWith("change") || verb.StartsWith("create") || verb.StartsWith("dose"));
            string type = RequestType != "" ? RequestType : Regex.Replace(action, "^(delete|remove|save|update|insert|add)", "", RegexOptions.IgnoreCase);
            // "Type.member": the member of the posted object that is kept (a DTO that carries the record and the user)
            if (type.Contains('.'))
            {
                posted = (posted as JObject)?.Property(type.Substring(type.IndexOf('.') + 1), StringComparison.OrdinalIgnoreCase)?.Value ?? posted;
                type = type.Substring(0, type.IndexOf('.'));
            }

            if (delete)
            {
                store.Remove(type, posted as JObject, query);
                return Empty(true);
            }
            if (!delete && Method == "GET" && RequestType != "" && store.IsJoined(RequestType))
            {
                // a GET that names a joined request type sends a change as its query (the record's id and the new values)
                store.KeepQuery(RequestType, query, save);
                return Empty(true);
            }
            // a List<T> serialized by its fields ([JsonObject(MemberSerialization.Fields)]) posts its items under _items
            if (posted is JObject fields && fields["_items"] is JArray listed)
                posted = new JArray(listed.Take((int?)fields["_size"] ?? listed.Count));
            save = save || posted != null && store.IsReadAsAnother(type);
            if (save && posted is JObject || save && posted is JArray)
            {
                var kept = (posted is JArray many ? many.Children<JObject>().ToList() : new List<JObject> { (JObject)posted }).Select(o => store.Keep(type, o)).ToList();
                if (Kind == "object" && AnswerType == (RequestType.Contains('.') ? type : RequestType))
                    return Json(kept.Last());
                if (Kind == "list")
                    return Json(new JArray(kept));
                if (Kind == "number")
                {
                    // an empty list saved keeps none
                    var id = kept.Count > 0 ? store.IdProperty(type, kept.Last()) : null;
                    return new Reply { Text = id?.Value.Type == JTokenType.Integer ? id.Value.ToString() : "1" };
                }
                // "json": the answer given, "{id}" in it the id of the record kept (a save's output parameters)
                if (Kind == "json")
                    return new Reply { Text = AnswerType.Replace("{id}", Convert.ToString(store.IdProperty(type, kept.Last())?.Value)) };
                return Empty(true);
            }
            if (save)
                return Empty(true);
            // a read posted with an object (a search by example): its values select as a query's do
            if (posted is JObject example)
                foreach (var p in example.Properties().Where(p => p.Value is JValue && !query.ContainsKey(p.Name)))
                    query[p.Name] = p.Value.ToString();
            if (Kind == "fieldslist")
            {
                // UserGroupSecurityAccessCollection, a List<T> serialized by its fields ([JsonObject(MemberSerialization.Fields)]):
                // the list's _items/_size and the backing fields of its own properties, which say whose entries the checks read
                // (Json.NET makes such an object without running its constructor, so every field comes from here)
                var items = store.Find(AnswerType, query);
                return Json(new JObject
                {
                    ["<ModifiedBy>k__BackingField"] = 0,
                    ["<IsSystem>k__BackingField"] = string.Equals(query.GetValueOrDefault("isSystem"), "true", StringComparison.OrdinalIgnoreCase),
                    ["<UserID>k__BackingField"] = int.TryParse(query.GetValueOrDefault("userOrGroupId"), out int user) ? user : 0,
                    ["<Level>k__BackingField"] = int.TryParse(query.GetValueOrDefault("groupLevelType"), out int level) ? level : 0,
                    ["CLASS_NAME"] = AnswerType + "Collection",
                    ["_items"] = new JArray(items),
                    ["_size"] = items.Count,
                    ["_version"] = 0
                });
            }
            if (Kind == "list" && AnswerType != "")
                return Json(new JArray(store.Find(AnswerType, query)));
            // "first": the first kept object the query selects, in the order its list answers them (a queue's next entry)
            if (Kind == "first" && AnswerType != "")
                return Json(store.Find(AnswerType, query).FirstOrDefault() ?? new JObject());
            // "count" ("Type,Type"): how many kept objects of each type the query selects (the doses and waiting queue entries)
            if (Kind == "count")
                return Json(new JArray(AnswerType.Split(',').Select(t => store.Find(t, query).Count)));
            if (Kind == "page")
            {
                // "Type>Items,Count": one page of the kept objects the query selects (pageNumber from 1, a pageSize of 0: all)
                // under Items, the number of them all under Count
                string[] paged = AnswerType.Split('>', ',');
                var found = store.Find(paged[0], query);
                int size = int.TryParse(query.GetValueOrDefault("pageSize"), out int s) ? s : 0, number = int.TryParse(query.GetValueOrDefault("pageNumber"), out int n) ? n : 1;
                return Json(new JObject { [paged[1]] = new JArray(size > 0 ? found.Skip((number - 1) * size).Take(size) : found), [paged[2]] = found.Count });
            }
            if (Kind == "dataset" && AnswerType != "")
                return Json(new JObject { ["Table"] = new JArray(store.Find(AnswerType, query)) });
            if (Kind == "bool" && AnswerType != "")
                // whether a kept object of the answer type has the ids the query names
                return new Reply { Text = store.Find(AnswerType, query).Count > 0 ? "true" : "false" };
            // one object asked for by ids that are all 0 or -1 (none chosen, e.g. a patient ID of 0) is the empty one, or one
            // kept without those ids (a seed's answer for none chosen)
            var ids = query.Where(q => q.Key.EndsWith("id", StringComparison.OrdinalIgnoreCase)).Select(q => q.Value).ToList();
            if ((Kind == "object" || Kind == "object?") && AnswerType != "" && ids.Count > 0 && ids.All(v => v == "0" || v == "-1"))
            {
                var none = store.Find(AnswerType, query).LastOrDefault(o => query.Keys.Where(k => k.EndsWith("id", StringComparison.OrdinalIgnoreCase))
                    .All(k => new[] { null, "", "0" }.Contains(o.Property(k, StringComparison.OrdinalIgnoreCase)?.Value.ToString())));
                if (none != null)
                    return Json(none);
            }
            if ((Kind == "object" || Kind == "object?") && AnswerType != "" && !(ids.Count > 0 && ids.All(v => v == "0" || v == "-1")))
            {
                // "object?": null when none is kept, where the client tests the answer for null
                var found = store.Find(AnswerType, query);
                return Json(found.Count > 0 ? found.Last() : Kind == "object?" ? JValue.CreateNull() : new JObject());
            }
            if (Kind == "field")
            {
                // "Type.Property": that property of the kept object the query selects (null when none is kept; "Type.Property[]",
                // a list: empty)
                string[] field = AnswerType.Split('.');
                JToken none = field[1].EndsWith("[]") ? new JArray() : JValue.CreateNull();
                var found = store.Find(field[0], query);
                return Json(found.Count > 0 ? found.Last().Property(field[1].TrimEnd('[', ']'), StringComparison.OrdinalIgnoreCase)?.Value ?? none : none);
            }
            return Empty(false);
        }

        /// <summary>The empty answer of the type the client reads (a string route: the text its answer type gives, the client's
        /// own word for none); "done" answers a successful change.</summary>
        Reply Empty(bool done)
        {
            switch (Kind)
            {
                case "number": return new Reply { Text = done ? "1" : "0" };
                // a result code: 0 when the change was made (what the scheduler's routes answer)
                case "code": return new Reply { Text = "0" };
                // "json": the answer type column holds the answer itself (a fixed value, e.g. counts the client shows)
                case "json": return new Reply { Text = AnswerType };
                case "bool": return new Reply { Text = done ? "true" : "false" };
                case "string": return new Reply { Text = JsonConvert.ToString(AnswerType) };
                case "guid": return new Reply { Text = "\"" + Guid.Empty + "\"" };
                case "null": return new Reply { Text = "null" };
                case "dataset": return new Reply { Text = "{\"Table\":[]}" };
                case "list": return new Reply { Text = "[]" };
                case "object": return new Reply { Text = "{}" };
                case "text": return new Reply { Text = "", IsJson = false };
                default: return new Reply();
            }
        }

        static Reply Json(JToken value) => new Reply { Text = value.ToString(Formatting.None) };
    }
}

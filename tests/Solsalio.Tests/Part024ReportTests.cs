/*
 * Loads report parameter lists through ReportParameters, whose constructor fetches the rows of
 * common_parameter_retrieve_p from the DataEnd fixture. DataEnd is an HttpListener on a free
 * loopback port. BaseURL on MasterAuthTokenSingleton points at it, so remote data calls arrive
 * there. Tests put a DataTable under the procedure name in DataEnd.Rows, under the same lock the
 * server thread reads with, and then build the object under test. The tests check positional and
 * keyed lookup, defaults for DBNull cells, and how duplicate or out-of-range sequences surface as
 * TortaraException. One test also drives the internal ReportParameterPreferences screen through
 * reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Tortara.Framework.Compression;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.UtilClasses;
using Tortara.Framework.WebAPI.Core.Shared;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// A report's parameter list as Tortara.Framework.Report ReportParameters builds it from the rows of
    /// common_parameter_retrieve_p, answered here by an in-process end on 127.0.0.1 that plays
    /// the data service.
    /// </summary>
    public class Part024ReportTests : IClassFixture<Part024ReportTests.DataEnd>
    {
        /// <summary>
        /// Answers api/RemoteDataAccess/GetData with the rows set for the procedure asked for (and
        /// GetOutputParameterValues with the parameters set for it), and keeps the request each
        /// procedure last came with, while this class's tests run (the start test's server takes
        /// the same address after it).
        /// </summary>
        public sealed class DataEnd : IDisposable
        {
            /// <summary>
            /// Maps a procedure name to the table served for it; Serve hands out a copy, so the
            /// stored table can be served again.
            /// </summary>
            public readonly Dictionary<string, DataTable> Rows = new Dictionary<string, DataTable>();
            /// <summary>
            /// When a procedure has an entry here, Serve answers with this list as JSON instead of
            /// an XML DataSet.
            /// </summary>
            public readonly Dictionary<string, List<NetSqlParameter>> Outputs = new Dictionary<string, List<NetSqlParameter>>();
            /// <summary>
            /// Each request body overwrites the previous one for its procedure.
            /// </summary>
            public readonly Dictionary<string, string> Requests = new Dictionary<string, string>();
            private readonly HttpListener listener = new HttpListener();

            public DataEnd()
            {
                // Port 0 lets the OS choose a free port; the probe is stopped again at once so the
                // HttpListener can bind that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                // The XML client is one per base address: its address, as it keeps it, is the one the calls go to.
                MasterAuthTokenSingleton.Instance.BaseURL = url;
                // The prefix has to match the client's stored address exactly, including its
                // trailing "/", which HttpListener prefixes also require.
                url = HttpClientHelper.GetHttpClientXml(url).BaseAddress.ToString();
                MasterAuthTokenSingleton.Instance.BaseURL = url;
                listener.Prefixes.Add(url);
                listener.Start();
                // A background thread does not keep the test process alive after the tests finish.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        // GetContext blocks until a request arrives; Dispose closes the listener,
                        // which makes the call throw and ends the loop.
                        context = listener.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        // closed
                        return;
                    }
                    Stream body = context.Request.InputStream;
                    // Bodies the client sent gzip-compressed are inflated before they are read as
                    // text.
                    if ((context.Request.Headers["Content-Encoding"] ?? "").Contains("gzip"))
                        body = CompressionService.DeCompress(body);
                    string request = new StreamReader(body).ReadToEnd();
                    // Takes the procedure name from the XML request; with no StoredProcedure
                    // element the name is the empty string.
                    string procedure = Regex.Match(request, "<StoredProcedure>([^<]*)</StoredProcedure>").Groups[1].Value;
                    var set = new DataSet("NewDataSet");
                    List<NetSqlParameter> outputs;
                    // Rows is also the lock for Outputs and Requests, and Load and the preferences
                    // test take it when they write.
                    lock (Rows)
                    {
                        Requests[procedure] = request;
                        if (!Outputs.TryGetValue(procedure, out outputs))
                            set.Tables.Add(Rows[procedure].Copy());
                    }
                    if (outputs != null)
                    {
                        context.Response.ContentType = "application/json";
                        byte[] json = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(outputs));
                        context.Response.OutputStream.Write(json, 0, json.Length);
                    }
                    else
                    {
                        context.Response.ContentType = "application/xml";
                        // The DataSet is named "NewDataSet" and carries the copied table, which
                        // keeps its name "Table".
                        new XmlSerializer(typeof(DataSet)).Serialize(context.Response.OutputStream, set);
                    }
                    // Closing the response sends it and frees the listener for the next
                    // GetContext.
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                // This stops listening, so the Serve loop leaves through its catch.
                listener.Close();
            }
        }

        private readonly DataEnd end;

        public Part024ReportTests(DataEnd end)
        {
            this.end = end;
        }

        /// <summary>
        /// The order of the columns matches the positional values in every row array the tests
        /// pass.
        /// </summary>
        private static readonly string[] Columns = { "fill_control", "width", "height", "control_type", "param_sequence", "location", "data_type",
            "parameter_label", "display_param", "required", "proc_name", "value_column", "display_column", "table_name", "search_criteria", "default_value", "sort_by" };

        private static DataTable ParameterRows(params object[][] rows)
        {
            var table = new DataTable("Table");
            foreach (string column in Columns)
                table.Columns.Add(column, column == "fill_control" || column == "display_param" || column == "required" ? typeof(bool)
                    : column == "width" || column == "height" || column == "param_sequence" || column == "location" ? typeof(int) : typeof(string));
            foreach (object[] row in rows)
                table.Rows.Add(row.Select(v => v ?? DBNull.Value).ToArray());
            return table;
        }

        private ReportParameters Load(int reportId, DataTable rows)
        {
            // The lock keeps this write from overlapping Serve's read of the same dictionary.
            lock (end.Rows)
                end.Rows["common_parameter_retrieve_p"] = rows;
            // The constructor makes the remote call itself, so any load failure surfaces here.
            return new ReportParameters("server", reportId);
        }

        [Fact]
        public void AReportsParametersComeInServerOrderKeyedBySequenceWithDefaultsForEmptyColumns()
        {
            // The first row fills every column with sequence 2; the second leaves everything but
            // sequence 5 as DBNull.
            var parameters = Load(7, ParameterRows(
                new object[] { true, 120, 20, "combo", 2, 1, "int", "Clinic", true, true, "clinic_combo_p", "clinic_id", "clinic_name", "clinic", "", "1", "clinic_name" },
                new object[] { null, null, null, null, 5, null, null, null, null, null, null, null, null, null, null, null, null }));

            Assert.Equal(2, parameters.Count);
            ReportParameter clinic = parameters[0];
            // The key is the param_sequence as text, so index 0 and key "2" reach the same object.
            Assert.Same(clinic, parameters["2"]);
            Assert.Equal("combo", clinic.ControlType);
            Assert.Equal("clinic_combo_p", clinic.ProcName);
            Assert.True(clinic.Required);

            ReportParameter empty = parameters["5"];
            Assert.Same(empty, parameters[1]);
            // DBNull flags read as false, DBNull numbers as 0, and the string fields below as
            // empty strings rather than null.
            Assert.False(empty.FillControl || empty.DisplayParameter || empty.Required);
            Assert.Equal(0, empty.Width + empty.Height + empty.Location);
            Assert.All(new[] { empty.ControlType, empty.DataType, empty.ParameterLabel, empty.ProcName, empty.ValueColumn,
                empty.DisplayColumn, empty.TableName, empty.SearchCriteria, empty.DefaultValue, empty.SortByColumn }, Assert.Empty);

            Assert.True(parameters.Contains("5"));
            Assert.Equal(1, parameters.IndexOf("5"));
            Assert.False(parameters.Contains("1"));
            Assert.Equal(-1, parameters.IndexOf("1"));
            // An unknown key returns null instead of throwing.
            Assert.Null(parameters["1"]);
        }

        [Fact]
        public void SettingByKeyReplacesOnlyTheKeyedEntry()
        {
            var parameters = Load(8, ParameterRows(new object[] { false, 1, 1, "text", 3, 0, "string", "Name", true, false, "", "", "", "", "", "", "" }));
            ReportParameter added = parameters[0];
            var other = new ReportParameter();

            // Setting by key changes only the keyed lookup: position 0 keeps the old object, and
            // "3" no longer maps to any position.
            parameters["3"] = other;

            Assert.Same(other, parameters["3"]);
            Assert.Same(added, parameters[0]);
            Assert.Equal(-1, parameters.IndexOf("3"));
        }

        [Theory]
        [InlineData(4, 4)]
        [InlineData(null, null)]
        public void TwoRowsOnOneSequenceFailTheLoadThroughAdd(int? first, int? second)
        {
            // Two sequences of 4, or two DBNull sequences, give the same key; the keyed Add then
            // throws ArgumentException, which reaches the test wrapped as a TortaraException.
            var ex = Assert.Throws<TortaraException>(() => Load(9, ParameterRows(
                new object[] { false, 1, 1, "text", first, 0, "string", "A", true, false, "", "", "", "", "", "", "" },
                new object[] { false, 1, 1, "text", second, 0, "string", "B", true, false, "", "", "", "", "", "", "" })));

            Assert.IsType<ArgumentException>(ex.InnerException);
            Assert.Equal(new[] { "Add", "ReportParameters" }, ex.CallStack.Frames.Select(f => f.SourceMethod));
        }

        [Fact]
        public void ASequenceOutsideShortRangeFailsTheLoadInTheRowMapping()
        {
            // 40000 is above short.MaxValue (32767), so converting the sequence overflows inside
            // CreateReportParameter, before any Add.
            var ex = Assert.Throws<TortaraException>(() => Load(10, ParameterRows(
                new object[] { false, 1, 1, "text", 40000, 0, "string", "A", true, false, "", "", "", "", "", "", "" })));

            Assert.IsType<OverflowException>(ex.InnerException);
            Assert.Equal(new[] { "CreateReportParameter", "ReportParameters" }, ex.CallStack.Frames.Select(f => f.SourceMethod));
        }

        [Fact]
        public void ADateDefaultSavedAsNullOpensOnTheNullChoiceAndTheDefaultsSaveAgain()
        {
            // Report Preferences' Default Parameters (ReportParameterPreferences), on a date whose default was saved as Null
            lock (end.Rows)
            {
                // The default_value cell is DBNull, and the empty save table gives saveData's call
                // to report_save_default_parameters_p an answer.
                end.Rows["common_parameter_retrieve_p"] = ParameterRows(
                    new object[] { false, 150, 21, "Tortara.Framework.Controls.NJanusCalendar", 0, 0, "DateTime", "Census Date:", true, true, "", "", "", "", "", null, "" });
                end.Rows["report_save_default_parameters_p"] = new DataTable("Table");
            }
            // The type is not public, so it is reached by name through the ReportParameters
            // assembly.
            Type type = typeof(ReportParameters).Assembly.GetType("Tortara.Framework.Report.ReportParameterPreferences");
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            using (var popup = new Tortara.Framework.Forms.PopupDialog())
            {
                var screen = (Tortara.Framework.Forms.SdiChildDoc)Activator.CreateInstance(type);
                popup.Controls.Add(screen);
                // The App argument is created with no constructor run, so none of its fields are
                // set.
                screen.Display(11, "Daily Census", FormatterServices.GetUninitializedObject(typeof(Tortara.Framework.Common.Forms.App)));

                // The first control in the private controlArray is the one built for the date
                // parameter.
                var date = (ComboBox)((Control[])type.GetField("controlArray", own).GetValue(screen))[0];
                Assert.Equal("Null", date.SelectedItem);
                // Invoke wraps any exception from saveData in TargetInvocationException, which
                // would fail the test, so a normal return shows the defaults saved.
                type.GetMethod("saveData", own).Invoke(screen, null);
            }
        }
    }
}

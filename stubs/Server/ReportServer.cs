// Stand-in for the report server (its execution web service, ReportExecution2005.asmx), which the client reaches
// through the ReportServer preference (a path on this server: "/ReportServer"). It is not the report server: it lays
// out no report and reads no data. Its reports are those of seed/reports.json (a report path and the parameters it
// declares: the shared ones, then its own); LoadReport answers them, SetExecutionParameters keeps the values sent,
// and Render answers a document built from those values: the report's name and one "Name: value" line per parameter
// that has a value, as a one-page PDF for "PDF", as plain text for any other format; a page asked past the first is
// empty. An unknown report path is answered with the SOAP fault the service gives for it. Calls are SOAP 1.1
// envelopes (what the client's BasicHttpBinding sends); headers and body elements are read by local name. Replies
// close their connection: Mono's HTTP client, reusing a kept-alive connection for the next call, at times never sent it.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace Solsalio.ServerStandIn
{
    public class ReportServer
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Rs = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";

        readonly Dictionary<string, JArray> reports = new Dictionary<string, JArray>(StringComparer.OrdinalIgnoreCase);
        readonly ConcurrentDictionary<string, (string Report, Dictionary<string, string> Values)> executions = new ConcurrentDictionary<string, (string, Dictionary<string, string>)>();

        public ReportServer(string seedFolder)
        {
            string file = Path.Combine(seedFolder, "reports.json");
            if (!File.Exists(file))
                return;
            JObject seed = JObject.Parse(File.ReadAllText(file));
            foreach (var report in ((JObject)seed["reports"]).Properties())
                reports[report.Name] = new JArray(((JArray)seed["parameters"]).Concat((JArray)report.Value));
        }

        public async Task Answer(HttpContext ctx, string body)
        {
            XElement envelope = XElement.Parse(body);
            XElement call = envelope.Element(Soap + "Body").Elements().First();
            string id = Text(envelope.Element(Soap + "Header"), "ExecutionID");
            XElement answer;
            switch (call.Name.LocalName)
            {
                case "ListRenderingExtensions":
                    answer = Reply(call, null, new XElement(Rs + "Extensions", new[] { "PDF", "CSV" }.Select(name =>
                        new XElement(Rs + "Extension", new XElement(Rs + "ExtensionType", "Render"), new XElement(Rs + "Name", name),
                            new XElement(Rs + "LocalizedName", name), new XElement(Rs + "Visible", "true"), new XElement(Rs + "IsModelGenerationSupported", "false")))));
                    break;
                case "LoadReport":
                    {
                        string report = Text(call, "Report");
                        if (report == null || !reports.ContainsKey(report))
                        {
                            await Fault(ctx, "The item '" + report + "' cannot be found. (rsItemNotFound)");
                            return;
                        }
                        id = Guid.NewGuid().ToString("N");
                        executions[id] = (report, new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
                        answer = Reply(call, id, Info(report));
                        break;
                    }
                default:
                    {
                        if (id == null || !executions.TryGetValue(id, out var execution))
                        {
                            await Fault(ctx, "The report execution " + id + " has expired or cannot be found. (rsExecutionNotFound)");
                            return;
                        }
                        if (call.Name.LocalName == "SetExecutionParameters")
                            foreach (XElement value in call.Descendants().Where(e => e.Name.LocalName == "ParameterValue"))
                                execution.Values[Text(value, "Name")] = Text(value, "Value");
                        if (call.Name.LocalName != "Render")
                        {
                            answer = Reply(call, null, Info(execution.Report));
                            break;
                        }
                        bool pdf = string.Equals(Text(call, "Format"), "PDF", StringComparison.OrdinalIgnoreCase);
                        var lines = new List<string> { execution.Report.Substring(execution.Report.LastIndexOf('/') + 1) };
                        lines.AddRange(execution.Values.Where(v => !string.IsNullOrEmpty(v.Value)).Select(v => v.Key + ": " + v.Value));
                        // its documents are one page: a page asked past it (DeviceInfo's StartPage, as the old print path asks page
                        // after page until an empty one) is empty
                        bool past = int.TryParse(Regex.Match(Text(call, "DeviceInfo") ?? "", @"<StartPage>\s*(\d+)").Groups[1].Value, out int start) && start > 1;
                        byte[] document = past ? new byte[0] : pdf ? Pdf(lines) : Encoding.UTF8.GetBytes(string.Join("\r\n", lines));
                        answer = Reply(call, null, new XElement(Rs + "Result", Convert.ToBase64String(document)), new XElement(Rs + "Extension", pdf ? "pdf" : "txt"),
                            new XElement(Rs + "MimeType", pdf ? "application/pdf" : "text/plain"), new XElement(Rs + "Encoding", pdf ? "" : "utf-8"),
                            new XElement(Rs + "Warnings"), new XElement(Rs + "StreamIds"));
                        break;
                    }
            }
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.Headers["Connection"] = "close";
            await ctx.Response.WriteAsync(answer.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>The execution info of a report: the parameters it declares.</summary>
        XElement Info(string report) =>
            new XElement(Rs + "executionInfo", new XElement(Rs + "Parameters", reports[report].Select(p =>
                new XElement(Rs + "ReportParameter", new XElement(Rs + "Name", (string)p["Name"]), new XElement(Rs + "Type", (string)p["Type"] ?? "String")))));

        /// <summary>The response envelope of a call: the server info header (and a new execution's header), the body members.</summary>
        static XElement Reply(XElement call, string executionID, params XElement[] members)
        {
            var header = new XElement(Soap + "Header", new XElement(Rs + "ServerInfoHeader", new XElement(Rs + "ReportServerVersionNumber", "stand-in")));
            if (executionID != null)
                header.AddFirst(new XElement(Rs + "ExecutionHeader", new XElement(Rs + "ExecutionID", executionID)));
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap.NamespaceName), header,
                new XElement(Soap + "Body", new XElement(Rs + (call.Name.LocalName + "Response"), members)));
        }

        static Task Fault(HttpContext ctx, string message)
        {
            ctx.Response.StatusCode = 500;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            return ctx.Response.WriteAsync(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap.NamespaceName), new XElement(Soap + "Body",
                new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", message)))).ToString(SaveOptions.DisableFormatting));
        }

        static string Text(XElement parent, string name) => parent?.Descendants().FirstOrDefault(e => e.Name.LocalName == name)?.Value;

        /// <summary>A one-page Letter PDF with the lines in Helvetica, the first as the title.</summary>
        static byte[] Pdf(List<string> lines)
        {
            static string Escape(string s) => new string(s.Select(c => c < 32 || c > 126 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var content = new StringBuilder("BT /F1 16 Tf 72 720 Td (" + Escape(lines[0]) + ") Tj /F1 11 Tf 0 -28 Td 16 TL");
            foreach (string line in lines.Skip(1))
                content.Append(" (" + Escape(line) + ") Tj T*");
            content.Append(" ET");
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}

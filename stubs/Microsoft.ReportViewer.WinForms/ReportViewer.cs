// Stand-in for the Microsoft ReportViewer WinForms control (Microsoft.Reporting.WinForms),
// written from the project's callers (Tortara.Framework.Report PrintPreview, PrintReport; Tortara.Framework.Common/Tortara.Framework.Common.Forms App). The report
// server (remote processing) is a host that is not rebuilt (the server stand-in answers for it):
// ServerReport calls its execution web service (SOAP, ReportExecution2005.asmx under
// ReportServerUrl) to learn the report's parameters and to render the report with the values
// set; credentials are kept, not sent. LocalReport reads its RDLC file's parameters and data set
// names and keeps the data sources and parameter values it is given. The viewer does not lay a
// report out: for a remote report it shows the lines the server renders for it (as text, the
// "CSV" format), for a local one an empty page, and reports the rendering complete.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public enum DisplayMode
    {
        Normal,
        PrintLayout
    }

    public enum ZoomMode
    {
        PageWidth,
        Percent
    }

    public enum ParameterDataType
    {
        Boolean,
        DateTime,
        Integer,
        Float,
        String
    }

    public enum ParameterState
    {
        HasValidValue,
        MissingValidValue
    }

    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class RenderingCompleteEventArgs : EventArgs
    {
        internal RenderingCompleteEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public class ReportViewer : UserControl
    {
        private readonly ServerReport serverReport = new ServerReport();
        private LocalReport localReport = new LocalReport();

        public event RenderingCompleteEventHandler RenderingComplete;

        public ReportViewer()
        {
            BackColor = SystemColors.ControlDark;
        }

        public ServerReport ServerReport
        {
            get { return serverReport; }
        }

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        public ProcessingMode ProcessingMode { get; set; }

        public DisplayMode DisplayMode { get; private set; }

        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; } = 100;

        public bool DocumentMapCollapsed { get; set; }

        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
            Invalidate();
        }

        /// <summary>The lines shown: those the server rendered for a remote report, or its error.</summary>
        public IList<string> RenderedLines { get; private set; } = new string[0];

        /// <summary>Processes the report again: a remote report is rendered on the server (its lines shown); a local
        /// one is not laid out. As in the control, processing runs after the caller's own work (it is posted to the
        /// UI thread once the viewer has a window); completion is reported with the error, if any.</summary>
        public void RefreshReport()
        {
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)Process);
            else
                Process();
        }

        private void Process()
        {
            Exception error = null;
            if (ProcessingMode == ProcessingMode.Remote && serverReport.ReportServerUrl != null && !string.IsNullOrEmpty(serverReport.ReportPath))
            {
                try
                {
                    RenderedLines = Encoding.UTF8.GetString(serverReport.Render("CSV", null, out _, out _, out _, out _, out _)).Split(new[] { "\r\n" }, StringSplitOptions.None);
                }
                catch (Exception e)
                {
                    error = e;
                    RenderedLines = new[] { e.Message };
                }
            }
            Invalidate();
            RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs(error));
        }

        public void CancelRendering(int millisecondsTimeout)
        {
        }

        /// <summary>Clears the shown report.</summary>
        public void Clear()
        {
            Invalidate();
        }

        /// <summary>Starts again with a new, empty local report.</summary>
        public void Reset()
        {
            localReport.Dispose();
            localReport = new LocalReport();
            ProcessingMode = ProcessingMode.Local;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // An empty page where the report would stand.
            int width = Math.Max(0, ClientSize.Width - 40);
            int height = Math.Max(0, ClientSize.Height - 40);
            if (DisplayMode == DisplayMode.PrintLayout)
                width = Math.Min(width, height * 85 / 110);
            e.Graphics.FillRectangle(Brushes.White, new Rectangle(20, 20, width, height));
            for (int i = 0; i < RenderedLines.Count; i++)
                e.Graphics.DrawString(RenderedLines[i], i == 0 ? new Font(Font.FontFamily, 14, FontStyle.Bold) : Font, Brushes.Black, 40, 40 + i * 22);
        }
    }

    public class ReportServerCredentials
    {
        public ICredentials NetworkCredentials { get; set; }
    }

    public class DataSourceCredentials
    {
        public string Name { get; set; }

        public string UserId { get; set; }

        public string Password { get; set; }
    }

    public class Warning
    {
        public string Message { get; internal set; }
    }

    /// <summary>A report processed on the report server, through its execution web service.</summary>
    public class ServerReport
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Rs = "http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices";
        private readonly List<DataSourceCredentials> dataSourceCredentials = new List<DataSourceCredentials>();
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public Uri ReportServerUrl { get; set; }

        public string ReportPath { get; set; }

        public ReportServerCredentials ReportServerCredentials { get; } = new ReportServerCredentials();

        public void SetDataSourceCredentials(IEnumerable<DataSourceCredentials> credentials)
        {
            dataSourceCredentials.Clear();
            dataSourceCredentials.AddRange(credentials);
        }

        /// <summary>The report's parameters as the server defines them, with the values set here.</summary>
        public ReportParameterInfoCollection GetParameters()
        {
            XElement info = Call("LoadReport", null, new XElement(Rs + "Report", ReportPath), new XElement(Rs + "HistoryID"));
            List<ReportParameterInfo> result = new List<ReportParameterInfo>();
            foreach (XElement parameter in info.Descendants(Rs + "ReportParameter"))
            {
                string name = (string)parameter.Element(Rs + "Name");
                ParameterDataType type;
                if (!Enum.TryParse((string)parameter.Element(Rs + "Type"), out type))
                    type = ParameterDataType.String;
                result.Add(new ReportParameterInfo(name, type, true, parameters.FirstOrDefault(p => p.Name == name)?.Values ?? new List<string>()));
            }
            return new ReportParameterInfoCollection(result);
        }

        public void SetParameters(IEnumerable<ReportParameter> values)
        {
            foreach (ReportParameter value in values)
            {
                parameters.RemoveAll(p => p.Name == value.Name);
                parameters.Add(value);
            }
        }

        /// <summary>The report rendered on the server in the given format, with the parameter values set.</summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            XElement loaded = Call("LoadReport", null, new XElement(Rs + "Report", ReportPath), new XElement(Rs + "HistoryID"));
            string execution = (string)loaded.Descendants(Rs + "ExecutionID").First();
            Call("SetExecutionParameters", execution, new XElement(Rs + "Parameters", parameters.SelectMany(p => p.Values.DefaultIfEmpty(null).Select(v =>
                new XElement(Rs + "ParameterValue", new XElement(Rs + "Name", p.Name), v == null ? null : new XElement(Rs + "Value", v))))), new XElement(Rs + "ParameterLanguage", "en-us"));
            XElement rendered = Call("Render", execution, new XElement(Rs + "Format", format), new XElement(Rs + "DeviceInfo", deviceInfo));
            mimeType = (string)rendered.Descendants(Rs + "MimeType").FirstOrDefault() ?? string.Empty;
            encoding = (string)rendered.Descendants(Rs + "Encoding").FirstOrDefault() ?? string.Empty;
            fileNameExtension = (string)rendered.Descendants(Rs + "Extension").FirstOrDefault() ?? string.Empty;
            streams = new string[0];
            warnings = new Warning[0];
            return Convert.FromBase64String((string)rendered.Descendants(Rs + "Result").First());
        }

        /// <summary>One call of the execution web service: its answer envelope, or the server's fault as an exception.</summary>
        private XElement Call(string operation, string executionID, params XElement[] members)
        {
            XElement envelope = new XElement(Soap + "Envelope",
                new XElement(Soap + "Header", executionID == null ? null : new XElement(Rs + "ExecutionHeader", new XElement(Rs + "ExecutionID", executionID))),
                new XElement(Soap + "Body", new XElement(Rs + operation, members)));
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"" + Rs.NamespaceName + "/" + operation + "\"";
                try
                {
                    return XElement.Parse(client.UploadString(new Uri(ReportServerUrl.ToString().TrimEnd('/') + "/ReportExecution2005.asmx"), envelope.ToString()));
                }
                catch (WebException e) when (e.Response != null)
                {
                    string fault;
                    using (StreamReader reader = new StreamReader(e.Response.GetResponseStream()))
                        fault = reader.ReadToEnd();
                    throw new Exception((string)XElement.Parse(fault).Descendants("faultstring").FirstOrDefault() ?? e.Message, e);
                }
            }
        }
    }

    /// <summary>A report processed in the client from an RDLC file.</summary>
    public class LocalReport : IDisposable
    {
        private readonly Dictionary<string, ReportParameter> values = new Dictionary<string, ReportParameter>();

        public event SubreportProcessingEventHandler SubreportProcessing;

        public string ReportPath { get; set; }

        public bool EnableExternalImages { get; set; }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
                values[parameter.Name] = parameter;
        }

        /// <summary>The RDLC file's parameters, with the values set or else their default values.</summary>
        public ReportParameterInfoCollection GetParameters()
        {
            List<ReportParameterInfo> result = new List<ReportParameterInfo>();
            XElement root = Definition();
            XNamespace ns = root.Name.Namespace;
            foreach (XElement parameter in root.Descendants(ns + "ReportParameter"))
            {
                string name = (string)parameter.Attribute("Name");
                ParameterDataType type;
                if (!Enum.TryParse((string)parameter.Element(ns + "DataType"), true, out type))
                    type = ParameterDataType.String;
                bool nullable = string.Equals((string)parameter.Element(ns + "Nullable"), "true", StringComparison.OrdinalIgnoreCase);
                List<string> current;
                ReportParameter set;
                if (values.TryGetValue(name, out set))
                    current = set.Values.ToList();
                else
                    current = parameter.Element(ns + "DefaultValue")?.Element(ns + "Values")?.Elements(ns + "Value").Select(v => (string)v).ToList() ?? new List<string>();
                result.Add(new ReportParameterInfo(name, type, nullable, current));
            }
            return new ReportParameterInfoCollection(result);
        }

        /// <summary>The names of the RDLC file's data sets, which the data sources must carry.</summary>
        public IList<string> GetDataSourceNames()
        {
            XElement root = Definition();
            XNamespace ns = root.Name.Namespace;
            XElement dataSets = root.Element(ns + "DataSets");
            return dataSets == null ? new List<string>() : dataSets.Elements(ns + "DataSet").Select(d => (string)d.Attribute("Name")).ToList();
        }

        private XElement Definition()
        {
            if (string.IsNullOrEmpty(ReportPath))
                throw new InvalidOperationException("The report definition has not been specified.");
            return XDocument.Load(ReportPath).Root;
        }

        public void Dispose()
        {
            DataSources.Clear();
            values.Clear();
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        /// <summary>The data: a DataTable, DataView or other list.</summary>
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportParameter
    {
        public ReportParameter(string name)
        {
            Name = name;
        }

        public ReportParameter(string name, string value)
            : this(name)
        {
            Values.Add(value);
        }

        public string Name { get; set; }

        public List<string> Values { get; } = new List<string>();
    }

    public class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, ParameterDataType dataType, bool nullable, IList<string> values)
        {
            Name = name;
            DataType = dataType;
            Nullable = nullable;
            Values = new ReadOnlyCollection<string>(values);
        }

        public string Name { get; }

        public ParameterDataType DataType { get; }

        public bool Nullable { get; }

        public IList<string> Values { get; }

        /// <summary>MissingValidValue when the parameter has no value and may not be null.</summary>
        public ParameterState State
        {
            get { return Values.Count == 0 && !Nullable ? ParameterState.MissingValidValue : ParameterState.HasValidValue; }
        }
    }

    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> parameters)
            : base(parameters)
        {
        }

        public ReportParameterInfo this[string name]
        {
            get { return this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        internal SubreportProcessingEventArgs(string reportPath, ReportParameterInfoCollection parameters, IList<string> dataSourceNames)
        {
            ReportPath = reportPath;
            Parameters = parameters;
            DataSourceNames = dataSourceNames;
        }

        public string ReportPath { get; }

        public ReportParameterInfoCollection Parameters { get; }

        public IList<string> DataSourceNames { get; }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }
}

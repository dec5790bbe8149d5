// Stand-in for the Microsoft ReportViewer WinForms control (Microsoft.Reporting.WinForms),
// written from the project's callers (024 PrintPreview, PrintReport; 009/028 App). The report
// server (remote processing) is a host that is not rebuilt: ServerReport is a plain stand-in
// that reaches no server, so it offers no parameters and renders no pages (empty output), and
// the code's own paths for that run. LocalReport reads its RDLC file's parameters and data set
// names and keeps the data sources and parameter values it is given; the viewer does not lay
// the report out, it shows an empty page and reports the rendering complete.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Net;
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

        /// <summary>Processes the report again; the stand-in lays nothing out and reports completion.</summary>
        public void RefreshReport()
        {
            Invalidate();
            RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs(null));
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

    /// <summary>A report processed on the report server (no server is reached: no parameters, no pages).</summary>
    public class ServerReport
    {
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

        /// <summary>The report's parameters as the server defines them: none, with no server.</summary>
        public ReportParameterInfoCollection GetParameters()
        {
            return new ReportParameterInfoCollection(new List<ReportParameterInfo>());
        }

        public void SetParameters(IEnumerable<ReportParameter> values)
        {
            foreach (ReportParameter value in values)
            {
                parameters.RemoveAll(p => p.Name == value.Name);
                parameters.Add(value);
            }
        }

        /// <summary>The report rendered in the given format: no output (an empty array), with no server.</summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = string.Empty;
            encoding = string.Empty;
            fileNameExtension = string.Empty;
            streams = new string[0];
            warnings = new Warning[0];
            return new byte[0];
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

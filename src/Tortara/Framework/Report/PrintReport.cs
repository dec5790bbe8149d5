/*
 * Renders a report on a remote report server into one EMF image per page, then prints those pages.
 * Construction reads its settings from a positional argument array: report id, type, title, report
 * path, sort, margins, page size and orientation. It then renders at once, so RenderedReport and
 * m_numberOfPages are filled before Print is ever called. Type 2 renders through RenderReport and
 * every other type through RenderSheetLabelsReport. Printing for type 1 draws each page over the
 * whole page bounds, while other types replay metafile records page by page. Further helpers build
 * parameters, header nodes and a signature table for a local report.
 */
using Microsoft.Reporting.WinForms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using System.Net;
using Tortara.Framework.WebAPI.Shared;
using System.Linq;
using Tortara.Framework.Cryptography;
using Preference = Tortara.Framework.WebAPI.Core.Shared.Preferences.Preference;
using ReportParameterInfo = Tortara.Framework.WebAPI.Shared.ReportParameterInfo;
namespace Tortara.Framework.Report
{
    // Tortara.Framework.App (src/Tortara/Framework/Resource) would otherwise take the name App inside this namespace.
    using App = Tortara.Framework.Common.Forms.App;
    // The report viewer's parameters, not this namespace's ReportParameter (a report's parameter definition).
    using ViewerReportParameter = Microsoft.Reporting.WinForms.ReportParameter;
    // Both Common namespaces are imported; GetServerShortName is Tortara.Framework.Common's.
    using CommonMethods = Tortara.Framework.Common.CommonMethods;
    /// <summary>
    /// Holds all state for one report job: settings from Init, the rendered pages, and the page
    /// counters used while printing. Construct it first, then call Print, then call Dispose once.
    /// </summary>
    public class PrintReport : IDisposable
    {
        #region Fields
        /// <summary>
        /// Pushed onto the call stack of every TortaraException raised here, paired with the method
        /// name.
        /// </summary>
        private const string CLASS_NAME = "PrintReport";
        private const int margin = 25;

        /// <summary>
        /// Set from arguments[1]. It picks the argument layout in Init, the renderer in LoadReport
        /// (2 uses RenderReport, every other value uses the label-sheet renderer) and the print
        /// path in PrintThread (1 draws whole pages from m_streams).
        /// </summary>
        private int _reportType;
        private int _reportColumns;

        //renderedreport vars
        int m_currentPageIndex;
        /// <summary>
        /// One stream per rendered page for type 1 printing, read at m_currentPageIndex.
        /// CreateStream also appends to it, so the list must be assigned before CreateStream runs.
        /// </summary>
        IList<Stream> m_streams;
        /// <summary>
        /// Subtracted from the table count in SubreportEventHandler to set how many tables may be
        /// renamed to subreport data source names.
        /// </summary>
        int _reportMasterDataSourceCount;
        private int _reportId;
        private string _reportTitle;
        private int _reportSignatureCount;
        private DataSet _dsReportParams;
        private DataSet _dsReport;
        private DataTable _dtReportMaster;
        private DataSet _dsReportSignatures;
        /// <summary>
        /// Stays null until the first Signature subreport request. SubreportEventHandler tests for
        /// null to decide whether to build it.
        /// </summary>
        private DataTable _dtSignatures = null;
        /// <summary>
        /// Master-row column names copied into key_id_1, key_id_2 and so on.
        /// CreateSignatureDataTable reads its length, so it must be set before that method runs.
        /// </summary>
        private string[] _SigGroupFields;
        private string _reportAssemblyName;
        private string _reportAssemblyName2;
        private string _defaultSortByValue;
        private int _defaultOrder;
        /// <summary>
        /// True only while Init runs. It is cleared after LoadReport succeeds and stays true if
        /// Init throws.
        /// </summary>
        private bool _loadingForm = false;
        /// <summary>
        /// Running index into _dsReport.Tables, shared by all subreport events. Nothing in this
        /// class sets it back to 0.
        /// </summary>
        private int _reportDataSourceIndex = 0;
        private string _reportRoot;
        private string _reportTempFile;
        private string _reportFileName;
        private string _reportPath;
        private string _reportHeaderPath;
        private string _reportSigPath;
        private string _reportSignaturePath;
        private bool _reportPageHeader = false;

        /// <summary>
        /// AppendHeader loads _headerRdlc and copies two of its nodes under the "Report" root of
        /// _rdlc, so _rdlc must already hold a report definition.
        /// </summary>
        private XmlDocument _rdlc = new XmlDocument();
        private XmlDocument _headerRdlc = new XmlDocument();
        private string _RptTitle;
        private string _RptClinicName;
        private string _RptAddress1;
        private string _RptAddress2;
        private string _RptCity;
        private string _RptState;
        private string _RptZip;
        private string _RptPhone1;
        private string _RptPhone2;
        private string _RptFax;
        private string _RptWeb;
        private string _RptEmail;
        private string _userParameter1 = "";
        private string _userParameter2 = "";
        private string _userParameter3 = "";
        private string _RptOther1;
        private string _RptOther2;
        private string _RptOther3;
        private string _RptOther4;
        private bool _Print = false;
        /// <summary>
        /// Each signature label starts as a single space. LoadReportParameters replaces only the
        /// ones whose display_sequence is 1 to 6.
        /// </summary>
        private string _RptSigLabel1 = " ";
        private string _RptSigLabel2 = " ";
        private string _RptSigLabel3 = " ";
        private string _RptSigLabel4 = " ";
        private string _RptSigLabel5 = " ";
        private string _RptSigLabel6 = " ";
        private string _server;
        /// <summary>
        /// Local report rebuilt by every Init call. SetReportParameters sends parameters to it and
        /// Dispose disposes it.
        /// </summary>
        private LocalReport _report;

        /// <summary>
        /// LoadReport fills these three from encrypted preferences 366 and 367 and plain preference
        /// 368.
        /// </summary>
        public string ReportingUserName { get; set; }
        public string ReportingPassword { get; set; }
        public string ReportingDomain { get; set; }
        /// <summary>
        /// Parameter list from arguments[4] for types 2 and 3. SetRemoteParameters sends it to the
        /// server, by name or by position.
        /// </summary>
        private List<ReportParameterInfo> _reportParms;
        private DataView _dsTable0DataView;
        //Report Size and Margins
        private bool _needLandScape;
        /// <summary>
        /// Page size and margins are in inches. The render methods write them with an "in" suffix,
        /// and PrintThread multiplies the margins by 100.
        /// </summary>
        private float _reportWidth;
        private float _reportHeight;
        private float _reportMTop;
        private float _reportMBottom;
        private float _reportMLeft;
        private float _reportMRight;
        /// <summary>
        /// Computed once in Init. It is put in front of the ReportServer preference when that
        /// preference is not a full http or https URL.
        /// </summary>
        private string shortServerName;
        #endregion
        /// <summary>
        /// Builds the job and renders it before returning, so constructing can take as long as the
        /// server takes to render every page. Any failure comes out as a TortaraException.
        /// </summary>
        public PrintReport(string server, App appObject, params object[] arguments)
        {
            // Errors from the constructor record the class name in place of a method name.
            var method = CLASS_NAME;

            try
            {
                // Must be set before Init, because Init, LoadReport and both renderers read
                // preferences through _appObject.
                _appObject = appObject;
                IsLabel = false;
                // The one-at-a-time preference takes effect only for multi-page label jobs in
                // PrintThread.
                printOneAtATime = appObject.Preferences.GetBoolPreference(361);
                // Type 1 keeps this viewer, type 2 replaces it only when it is null, and type 3
                // always replaces it.
                ReportViewer1 = appObject.ReportViewer;
                Init(server, arguments);
            }
            catch (TortaraException ne)
            {
                // An existing TortaraException gets this frame pushed and is rethrown. Other
                // exceptions are wrapped with an empty message, with the SqlException case kept
                // apart.
                ne.CallStack.Push(CLASS_NAME, method);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, method, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, method, ex);
            }
        }
        /// <summary>
        /// Positions 0 to 3 are id, type, title and report path for every type. The array must have
        /// at least four entries even when they are null, because each is indexed before its null
        /// check. After the fields are read the report is loaded and rendered.
        /// </summary>
        public void Init(string server, params object[] arguments)
        {
            string method = "Init";

            try
            {
                // A fresh local report for each call. Only SetReportParameters and the subreport
                // handler work with it.
                _report = new LocalReport();
                _server = server;
                // The short name prefixes the ReportServer preference whenever that preference is
                // not a full URL.
                shortServerName = CommonMethods.GetServerShortName(server);
                _loadingForm = true;
                // A null entry leaves the field at its earlier value, which is the type default on
                // a first call.
                if (arguments[0] != null)
                {
                    _reportId = Convert.ToInt32(arguments[0]);
                }
                if (arguments[1] != null)
                {
                    _reportType = Convert.ToInt32(arguments[1]);
                }
                if (arguments[2] != null)
                {
                    _reportTitle = Convert.ToString(arguments[2]);
                }
                if (arguments[3] != null)
                {
                    _reportAssemblyName = Convert.ToString(arguments[3]);
                    // Both fields get the same path. Only _reportFileName is read later, as the
                    // server ReportPath.
                    _reportAssemblyName2 = _reportAssemblyName;

                    // The path sent to the report server as ServerReport.ReportPath by both render
                    // methods.
                    _reportFileName = _reportAssemblyName;
                }

                // Each report type takes its margins, size and landscape flag from different
                // argument positions: 8 to 14 for type 1, 5 to 11 for types 2 and 3.
                switch (_reportType)
                {
                    // Full type 1 layout: 4 sort column, 5 sort order, 6 signature count, 7
                    // DataSet, 8 to 14 margins, size and landscape, and optionally 15 to 17 user
                    // parameters. Once the array is longer than 4, positions 5 to 14 are indexed
                    // directly, so it needs at least 15 entries.
                    case 1:
                        // Type 1 callers may pass only the first four arguments. The extra values
                        // from index 4 onward are read only when more are supplied.
                        if (arguments.Length > 4) //is null if not embedded report have extra params
                        {
                            if (arguments[4] != null)
                            {
                                // A column name for the DataView sort. ApplyDefaultSort treats "",
                                // " " and "(All)" as no sort.
                                _defaultSortByValue = Convert.ToString(arguments[4]);
                            }
                            if (arguments[5] != null)
                            {
                                // The order is forced to 0 when the sort value in arguments[4] is
                                // empty, whatever arguments[5] holds.
                                _defaultOrder = (Convert.ToString(arguments[4]) == "") ? 0 : Convert.ToInt32(arguments[5]);
                            }
                            if (arguments[6] != null)
                            {
                                // A count above 0 makes SetReportParameters send the six signature
                                // labels as well.
                                _reportSignatureCount = Convert.ToInt32(arguments[6]);
                            }
                            if (arguments[7] != null)
                            {
                                // Table 0 becomes the master table. CreateSignatureDataTable
                                // builds one signature row for each of its rows.
                                _dsReport = (DataSet)arguments[7];
                                _dtReportMaster = _dsReport.Tables[0];

                            }
                            if (arguments[8] != null) { _reportMTop = (float)Convert.ToDouble(arguments[8]); }
                            if (arguments[9] != null) { _reportMBottom = (float)Convert.ToDouble(arguments[9]); }
                            if (arguments[10] != null) { _reportMLeft = (float)Convert.ToDouble(arguments[10]); }
                            if (arguments[11] != null) { _reportMRight = (float)Convert.ToDouble(arguments[11]); }
                            if (arguments[12] != null) { _reportWidth = (float)Convert.ToDouble(arguments[12]); }
                            if (arguments[13] != null) { _reportHeight = (float)Convert.ToDouble(arguments[13]); }
                            // An unboxing cast, so a value that is not a boxed bool throws
                            // InvalidCastException, which is wrapped as TortaraException.
                            if (arguments[14] != null) { _needLandScape = (bool)arguments[14]; }
                            // Positions 15 to 17 are optional together. When present, all three
                            // must be indexable.
                            if (arguments.Length > 15)
                            {
                                if (arguments[15] != null)
                                {
                                    // Direct casts, so a non-string value throws.
                                    // LoadReportParameters later copies these into RptOther1 to
                                    // RptOther3.
                                    _userParameter1 = (string)arguments[15];
                                }
                                if (arguments[16] != null)
                                {
                                    _userParameter2 = (string)arguments[16];
                                }
                                if (arguments[17] != null)
                                {
                                    _userParameter3 = (string)arguments[17];
                                }
                            }
                        }
                        // The preference text is added straight onto the startup path with no
                        // separator, so it must supply any leading separator itself.
                        _reportRoot = Application.StartupPath + _appObject.Preferences.GetPreference("526");
                        if (_dsReport != null)
                        {
                            // The sort is applied only when a DataSet came in at position 7.
                            ApplyDefaultSort();
                        }
                        break;
                    case 2:
                        // Type 2 reuses the viewer from the application object when one exists.
                        if (ReportViewer1 == null)
                        {
                            ReportViewer1 = new ReportViewer();
                        }
                        // Index 16 is read at once, so any list passed here needs at least 17
                        // entries.
                        if (arguments[4] != null) { _reportParms = (List<ReportParameterInfo>)arguments[4]; _RptOther3 = _reportParms[16].ToString(); }
                        // Type 2 takes its root from ClientSettings. Types 1 and 3 take it from
                        // preference 526.
                        _reportRoot = Application.StartupPath + ClientSettings.ReportRoot;
                        if (arguments[5] != null) { _reportMTop = (float)Convert.ToDouble(arguments[5]); }      //top
                        if (arguments[6] != null) { _reportMBottom = (float)Convert.ToDouble(arguments[6]); }   //bottom
                        if (arguments[7] != null) { _reportMLeft = (float)Convert.ToDouble(arguments[7]); }      //left
                        if (arguments[8] != null) { _reportMRight = (float)Convert.ToDouble(arguments[8]); }     //right
                        if (arguments[9] != null) { _reportWidth = (float)Convert.ToDouble(arguments[9]); }      //width
                        if (arguments[10] != null) { _reportHeight = (float)Convert.ToDouble(arguments[10]); }   //height
                        if (arguments[11] != null) { _needLandScape = (bool)arguments[11]; }//needlandscape
                        break;
                    case 3:
                        // Type 3 always gets its own viewer, so it never shares the application's
                        // viewer state.
                        ReportViewer1 = new ReportViewer();
                        if (arguments[4] != null) { _reportParms = (List<ReportParameterInfo>)arguments[4]; }
                        _reportRoot = Application.StartupPath + _appObject.Preferences.GetPreference("526");
                        if (arguments[5] != null) { _reportMTop = (float)Convert.ToDouble(arguments[5]); }      //top
                        if (arguments[6] != null) { _reportMBottom = (float)Convert.ToDouble(arguments[6]); }   //bottom
                        if (arguments[7] != null) { _reportMLeft = (float)Convert.ToDouble(arguments[7]); }      //left
                        if (arguments[8] != null) { _reportMRight = (float)Convert.ToDouble(arguments[8]); }     //right
                        if (arguments[9] != null) { _reportWidth = (float)Convert.ToDouble(arguments[9]); }      //width
                        if (arguments[10] != null) { _reportHeight = (float)Convert.ToDouble(arguments[10]); }   //height
                        if (arguments[11] != null) { _needLandScape = (bool)arguments[11]; }//needlandscape
                        break;
                }
                // Renders whatever the type. A type other than 1, 2 or 3 skips the switch, keeps
                // zero margins and size, and goes down the label-sheet path.
                LoadReport(server);

                // Skipped when an exception is thrown, so the flag stays true after a failed Init.
                _loadingForm = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, method);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, method, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, method, ex);
            }
        }
        // Methods
        #region "Class Methods"
        #region Method ApplyDefaultSort()
        /// <summary>
        /// Sets the default sort and sort order to the dataset which is populated in it's report page.
        /// </summary>
        private void ApplyDefaultSort()
        {
            // Applies only to table 0's DefaultView. The separate DataView made below keeps its
            // own unsorted view.
            const string METHOD_NAME = "ApplyDefaultSort";

            try
            {
                //get the name of the Datatable to set the sort.
                _dsTable0DataView = new DataView(_dsReport.Tables[0]);

                // Every table is still in the DataSet, but only table 0 is sorted.
                var tableCount = _dsReport.Tables.Count;
                var defaultSortOrder = "";
                var defaultOrderSortByValue = "";

                // define the sort order
                if (_defaultOrder == 1)
                {
                    // The leading space lets the order join straight onto the column name. Sort
                    // "LastName" with order 2 gives "LastName DESC". An order other than 1 or 2
                    // gives just "LastName", which DataView sorts ascending.
                    defaultSortOrder = " ASC";
                }
                else if (_defaultOrder == 2)
                {
                    defaultSortOrder = " DESC";
                }

                // define the data table and column to sorted by.
                if (_defaultSortByValue == "" || _defaultSortByValue == " " || _defaultSortByValue == "(All)")
                {
                    // Clearing both makes Sort an empty string, which removes any sort that table
                    // 0's view held.
                    defaultOrderSortByValue = "";
                    defaultSortOrder = "";
                }
                else
                {
                    defaultOrderSortByValue = _defaultSortByValue;
                }

                // apply the sorts and sort order.
                _dsReport.Tables[0].DefaultView.Sort = defaultOrderSortByValue + defaultSortOrder;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion
        #region "Method LoadReportSignatureData()"

        /// <summary>
        /// RetrieveSignatureDataSet returns true or throws, so a successful fetch is always
        /// followed by building the table.
        /// </summary>
        private void LoadReportSignatureData()
        {
            const string METHOD_NAME = "LoadReportSignatureData()";

            try
            {
                if (RetrieveSignatureDataSet())
                {
                    CreateSignatureDataTable();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion
        #region "Method CreateSignatureDataTable()"

        /// <summary>
        /// Fills _dtSignatures with one row for each master row, built from the signature info rows
        /// fetched for this report. _dsReportSignatures, _dtReportMaster and _SigGroupFields must
        /// all be set first. The target table must have a SigName column for every info row and a
        /// key_id column for every group field, or the row indexer throws.
        /// </summary>
        private void CreateSignatureDataTable()
        {
            string METHOD_NAME = "CreateSignatureDataTable()";
            int K = 0;

            try
            {
                string strParm, strValue;
                // Both are disposed when the block ends, though _dtSignatures still points at the
                // typed DataSet's first table.
                using (DataTable dtSigInfoRows = _dsReportSignatures.Tables[0])
                using (dsRptSignatures ds = new dsRptSignatures())
                {
                    // The table comes from the typed signature DataSet, which gives it the SigName
                    // and key_id columns.
                    _dtSignatures = ds.Tables[0];

                    foreach (DataRow dr in _dtReportMaster.Rows)
                    {
                        DataRow newRow = _dtSignatures.NewRow();
                        K = 0;
                        foreach (DataRow drr in dtSigInfoRows.Rows)
                        {
                            // K restarts for each master row, so the nth signature info row always
                            // fills SigName n.
                            K += 1;
                            strParm = "SigName" + K.ToString();
                            // A type of "2" reads the value from the master row's column named in
                            // column 3. Any other type uses the text in column 3 as it is.
                            switch (drr[0].ToString())
                            {
                                case "2":
                                    // Column 3 holds a master column name here. With drr[3] =
                                    // "provider_name" as the first info row, SigName1 gets
                                    // dr["provider_name"] as text.
                                    strValue = drr[3].ToString();
                                    newRow[strParm] = dr[strValue].ToString();
                                    break;
                                default:
                                    strValue = drr[3].ToString();
                                    newRow[strParm] = drr[3].ToString();
                                    break;
                            }
                        }
                        // Each group field fills key_id_1, key_id_2 and so on from the master
                        // row's column of the same name.
                        for (int Cnt = 0; Cnt < _SigGroupFields.GetLength(0); Cnt++)
                        {
                            string key_id = "key_id_" + (Cnt + 1).ToString();
                            newRow[key_id] = dr[_SigGroupFields[Cnt].ToString()];
                        }
                        // The row is added only after every SigName and key_id column is set for
                        // this master row.
                        _dtSignatures.Rows.Add(newRow);
                    }
                }
            }
            catch (TortaraException ne)
            {
                // Only TortaraException is caught here. Any other exception leaves the method
                // unwrapped and is wrapped by the caller.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
        }

        #endregion
        #region "Method RetrieveSignatureDataSet()"

        /// <summary>
        /// Fetches the signature display info for _reportId into _dsReportSignatures. It returns
        /// true on success and throws on failure, so it never returns false.
        /// </summary>
        private bool RetrieveSignatureDataSet()
        {
            string METHOD_NAME = "RetrieveSignatureDataSet()";

            try
            {
                object[] parms = new object[1];
                parms[0] = _reportId;

                // .Result blocks the calling thread until the service answers. A failure inside
                // the task arrives as AggregateException and is wrapped by the general catch.
                _dsReportSignatures = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("report_signature_display_info_retreive_p", false, parms)).Result;
                return true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion
        #region "Method UnregisterAllEvents()"

        /// <summary>
        /// Removal matches by target and method, so a new delegate over SubreportEventHandler
        /// detaches the one that was attached, if any.
        /// </summary>
        private void UnregisterAllEvents()
        {
            string method = "UnregisterAllEvents";

            try
            {
                // Dispose calls this after _report has already been disposed.
                _report.SubreportProcessing -= new SubreportProcessingEventHandler(SubreportEventHandler);

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, method);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, method, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, method, ex);
            }
        }

        #endregion
        #region "Method LoadReportParameters()"
        /// <summary>
        /// Fills the values sent by SetReportParameters: the title, the site address and contact
        /// fields from the application object, the three user parameters, and signature labels
        /// looked up by display_sequence. It overwrites _RptOther3 with _userParameter3, replacing
        /// any value Init took from the parameter list.
        /// </summary>
        private void LoadReportParameters()
        {
            string METHOD_NAME = "LoadReportParameters()";
            string strValue = "";
            int intKey = 0;

            try
            {

                _RptTitle = _reportTitle;
                _RptClinicName = _appObject.SiteName;
                _RptAddress1 = _appObject.SiteStreet1;
                _RptAddress2 = _appObject.SiteStreet2;
                _RptCity = _appObject.SiteCity;
                _RptState = _appObject.SiteState;
                _RptZip = _appObject.SiteZip;
                _RptPhone1 = _appObject.SitePhone;
                // Second phone, web and email have no source here and are always sent empty.
                _RptPhone2 = "";
                _RptFax = _appObject.SiteFax;
                _RptWeb = "";
                _RptEmail = "";
                _RptOther1 = _userParameter1;
                _RptOther2 = _userParameter2;
                _RptOther3 = _userParameter3;
                _RptOther4 = "";

                // The fetch throws rather than returning false, so this branch runs on every
                // successful fetch.
                if (RetrieveSignatureDataSet())
                {
                    if (_dsReportSignatures.Tables[0].Rows.Count > 0)
                    {
                        for (int r = 0; r < _dsReportSignatures.Tables[0].Rows.Count; r++)
                        {
                            // The text stored as a signature label, chosen by that row's
                            // display_sequence.
                            strValue = _dsReportSignatures.Tables[0].Rows[r]["value_member"].ToString();
                            // Only display_sequence values from 1 to 6 set a label. Others are
                            // skipped, and unset labels keep the single space they started with.
                            intKey = Convert.ToInt16(_dsReportSignatures.Tables[0].Rows[r]["display_sequence"]);
                            // When two rows share a sequence number, the later row's value wins.
                            switch (intKey)
                            {
                                case 1:
                                    _RptSigLabel1 = strValue;
                                    break;
                                case 2:
                                    _RptSigLabel2 = strValue;
                                    break;
                                case 3:
                                    _RptSigLabel3 = strValue;
                                    break;
                                case 4:
                                    _RptSigLabel4 = strValue;
                                    break;
                                case 5:
                                    _RptSigLabel5 = strValue;
                                    break;
                                case 6:
                                    _RptSigLabel6 = strValue;
                                    break;
                            }
                        }
                    }
                }

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion
        #region "Method SubreportEventHandler()"
        /// <summary>
        /// Called by the local report for each subreport. Signature subreports get the shared
        /// signature table. Any other subreport gets tables from _dsReport matched to its data
        /// source names. Errors are shown to the user instead of thrown, so processing goes on with
        /// whatever sources were already added.
        /// </summary>
        private void SubreportEventHandler(object sender, SubreportProcessingEventArgs e)
        {
            const string METHOD_NAME = "SubreportEventHandler()";

            try
            {
                if (e.ReportPath == "Signature")
                {
                    // Signature data is built only on the first request and then reused for every
                    // later Signature subreport.
                    if (_dtSignatures == null)
                    {
                        // Indexing e.Parameters[0].Values[0] needs the Signature subreport to pass
                        // at least one parameter with a value. Otherwise the indexer throws and
                        // the error is shown.
                        int intSubRptParmsCount = e.Parameters.Count;
                        string ReportId = e.Parameters[0].Name.ToString();
                        string message = e.Parameters[0].Values[0].ToString();
                        int intSubRptDataSourcesCount = e.DataSourceNames.Count;
                        LoadReportSignatureData();
                    }
                    // The Signature subreport always gets its first data source bound to the
                    // shared signature table.
                    e.DataSources.Add(new ReportDataSource(e.DataSourceNames[0], _dtSignatures));
                }
                else
                {
                    for (int i = 0; i < e.DataSourceNames.Count; i++)
                    {
                        // Tables are renamed in order to the data source names the subreport asks
                        // for, while the running index stays within the table count less
                        // _reportMasterDataSourceCount. After that, lookups depend on the names
                        // already given.
                        if (_reportDataSourceIndex <= (_dsReport.Tables.Count - _reportMasterDataSourceCount))
                        {
                            // With 3 tables and _reportMasterDataSourceCount of 1, indexes 0, 1
                            // and 2 pass the test (each is at most 2). After three renames the
                            // index is 3 and later names must match tables renamed earlier.
                            _dsReport.Tables[_reportDataSourceIndex].TableName = e.DataSourceNames[i];
                            _reportDataSourceIndex += 1;
                        }
                        // The lookup is by table name, so an unmatched name passes a null table to
                        // the data source.
                        e.DataSources.Add(new ReportDataSource(e.DataSourceNames[i], _dsReport.Tables[e.DataSourceNames[i]]));
                    }
                }


            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion
        #region "Method AppendHeader()"
        /// <summary>
        /// Loads the header definition from _reportHeaderPath and appends copies of two of its root
        /// children to the "Report" element of _rdlc. Errors are shown, not thrown, so a failed
        /// header leaves _reportPageHeader false.
        /// </summary>
        private void AppendHeader()
        {
            string METHOD_NAME = "AppendHeader()";

            try
            {
                //Load the header page.
                XmlTextReader XmlRdrHdr = new XmlTextReader(_reportHeaderPath);
                // Loads the whole header file into _headerRdlc, replacing any earlier contents.
                _headerRdlc.Load(XmlRdrHdr);
                XmlRdrHdr.Close();

                //Get root node
                XmlElement rootNode = _rdlc["Report"];

                //Get Report second child node [header Image] and append to _rdlc report
                XmlNode headerImageNode = _headerRdlc["Report"].ChildNodes[7];
                // ImportNode makes a deep copy owned by _rdlc. Appending the node from the other
                // document directly would throw.
                XmlNode headerImageNode1 = _rdlc.ImportNode(headerImageNode, true);
                rootNode.AppendChild(headerImageNode1);

                //Get Report last child node [header Textboxes] and append to _rdlc report
                XmlNode headerTxtboxesNode = _headerRdlc["Report"].ChildNodes[10];
                XmlNode headerTxtboxesNode1 = _rdlc.ImportNode(headerTxtboxesNode, true);
                rootNode.AppendChild(headerTxtboxesNode1);

                // Set only when both nodes were appended.
                _reportPageHeader = true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion
        #region "Method SetReportParameters()"
        /// <summary>
        /// Sends the values held in the _Rpt fields to the local report. Call LoadReportParameters
        /// first, or the address fields go out null. RptOther4 carries the signature count, not
        /// _RptOther4.
        /// </summary>
        private void SetReportParameters()
        {
            string METHOD_NAME = "SetReportParameters()";

            try
            {
                ViewerReportParameter p1 = new ViewerReportParameter("RptTitle", _RptTitle);    //Report Title
                ViewerReportParameter p2 = new ViewerReportParameter("RptClinicName", _RptClinicName);
                ViewerReportParameter p3 = new ViewerReportParameter("RptAddress1", _RptAddress1);
                ViewerReportParameter p4 = new ViewerReportParameter("RptAddress2", _RptAddress2);
                ViewerReportParameter p5 = new ViewerReportParameter("RptCity", _RptCity);
                ViewerReportParameter p6 = new ViewerReportParameter("RptState", _RptState);
                ViewerReportParameter p7 = new ViewerReportParameter("RptZip", _RptZip);
                ViewerReportParameter p8 = new ViewerReportParameter("RptPhone1", _RptPhone1);
                ViewerReportParameter p9 = new ViewerReportParameter("RptFax", _RptFax);
                ViewerReportParameter Param12 = new ViewerReportParameter("rptDefaultSort", _defaultSortByValue);
                ViewerReportParameter Param13 = new ViewerReportParameter("rptDefaultSortOrder", _defaultOrder.ToString());
                // The only use of the signature count here: as text in RptOther4, and as the
                // switch below.
                ViewerReportParameter p13 = new ViewerReportParameter("RptOther4", _reportSignatureCount.ToString());
                ViewerReportParameter p23 = new ViewerReportParameter("RptOther1", _RptOther1);
                ViewerReportParameter p24 = new ViewerReportParameter("RptOther2", _RptOther2);
                ViewerReportParameter p25 = new ViewerReportParameter("RptOther3", _RptOther3);

                if (_reportSignatureCount > 0)
                {
                    ViewerReportParameter p16 = new ViewerReportParameter("RptSigLabel1", _RptSigLabel1.ToString());
                    ViewerReportParameter p17 = new ViewerReportParameter("RptSigLabel2", _RptSigLabel2.ToString());
                    ViewerReportParameter p18 = new ViewerReportParameter("RptSigLabel3", _RptSigLabel3.ToString());
                    ViewerReportParameter p19 = new ViewerReportParameter("RptSigLabel4", _RptSigLabel4.ToString());
                    ViewerReportParameter p20 = new ViewerReportParameter("RptSigLabel5", _RptSigLabel5.ToString());
                    ViewerReportParameter p21 = new ViewerReportParameter("RptSigLabel6", _RptSigLabel6.ToString());
                    // Nineteen parameters: the thirteen common ones and then RptSigLabel1 to
                    // RptSigLabel6.
                    ViewerReportParameter[] Params = new ViewerReportParameter[] { p1, p2, p3, p4, p5, p6, p7, p8, p9, p23, p24, p25, p13, p16, p17, p18, p19, p20, p21 };

                    _report.SetParameters(Params);
                }
                else
                {
                    // Thirteen parameters, with no signature labels.
                    ViewerReportParameter[] Params = new ViewerReportParameter[] { p1, p2, p3, p4, p5, p6, p7, p8, p9, p23, p24, p25, p13 };
                    _report.SetParameters(Params);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion
        #region "Method GetSheetLabelColums(string server)"
        /// <summary>
        /// Asks the data service how many label columns report _reportId uses. The label renderer
        /// adds that number to CurrentPage to set each request's EndPage.
        /// </summary>
        private int GetSheetLabelColums(string server)
        {
            string METHOD_NAME = "GetSheetLabelColums";

            try
            {
                // The using disposes the DataSet once the count is read.
                using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("rpt_sheet_label_columns_retrieve_p", false, _reportId)).Result)
                {
                    // Takes the column count from the first row, so an empty result throws.
                    return Convert.ToInt32(ds.Tables[0].Rows[0]["columns"]);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }

        }
        #endregion
        #region "Method LoadReport(string server)"

        /// <summary>
        /// Reads the reporting credentials from preferences, applies them to the viewer, then
        /// renders all pages. A failure here makes the constructor throw.
        /// </summary>
        private void LoadReport(string server)
        {
            string METHOD_NAME = "LoadReport()";

            try
            {
                if (_appObject.Preferences.GetPreference(366) != null && !_appObject.Preferences.GetPreference(366).Equals(""))
                {
                    // Preference 366 is stored encrypted and decrypted with the application's key.
                    // An empty or missing value gives an empty user name.
                    ReportingUserName = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), _appObject.Preferences.GetPreference(366));
                }
                else
                {
                    ReportingUserName = "";
                }
                if (_appObject.Preferences.GetPreference(367) != null && !_appObject.Preferences.GetPreference(367).Equals(""))
                {
                    ReportingPassword = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), _appObject.Preferences.GetPreference(367));
                }
                else
                {
                    ReportingPassword = "";
                }
                // The domain is read as stored, without decryption.
                ReportingDomain = _appObject.Preferences.GetPreference(368);
                // Network credentials are set only when user name, password and domain are all
                // non-empty.
                if (ReportingUserName.Length > 0 && ReportingPassword.Length > 0 && ReportingDomain.Length > 0)
                {
                    NetworkCredential myCredentials = new NetworkCredential(ReportingUserName, ReportingPassword, ReportingDomain);
                    // Needs ReportViewer1 to be non-null by this point.
                    ReportViewer1.ServerReport.ReportServerCredentials.NetworkCredentials = myCredentials;
                }
                // Only type 2 goes through RenderReport. Every other type is rendered as a label
                // sheet, with the column count fetched first.
                if (_reportType == 2)
                {
                    RenderReport();
                }
                else
                {
                    // The column count is fetched before rendering, so a failed lookup stops the
                    // label render from starting.
                    RenderSheetLabelsReport(GetSheetLabelColums(server));
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region "Method CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)"
        /// <summary>
        /// Has the signature of the local report's stream callback. All five arguments are ignored
        /// and each call returns a new empty MemoryStream.
        /// </summary>
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            string METHOD_NAME = "CreateStream";

            try
            {
                Stream stream = new MemoryStream();
                // Every stream handed out is tracked so that Dispose can close it.
                m_streams.Add(stream);

                return stream;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }

        }
        #endregion
        #region "Method Print(object sender, PrintPageEventArgs ev)"
        /// <summary>
        /// Called by PrintDocument once per page until HasMorePages is false. Type 1 walks
        /// m_streams by m_currentPageIndex. Other types walk RenderedReport from
        /// m_currentPrintingPage to m_lastPrintingPage. Errors are shown rather than thrown.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            string METHOD_NAME = "PrintPage";

            try
            {
                // Just print the rest of the pages
                if (_reportType == 1)
                {
                    // Each MemoryStream in m_streams starts at position 0, so the metafile reads
                    // the whole page.
                    using (var PageToPrint = new Metafile(m_streams[m_currentPageIndex]))
                    {
                        // PageBounds is the full sheet, so the image fills the page and the
                        // margins set on PrnDoc do not shrink it.
                        ev.Graphics.DrawImage(PageToPrint, ev.PageBounds);
                        m_currentPageIndex++;
                        // With 3 streams, the calls draw indexes 0, 1 and 2. After the third the
                        // index is 3 and printing stops.
                        ev.HasMorePages = m_currentPageIndex < m_streams.Count;
                    }
                }
                else
                {
                    // Other types play one page from RenderedReport and keep going until
                    // m_currentPrintingPage passes m_lastPrintingPage.
                    ev.HasMorePages = false;
                    // Check for more pages
                    if (m_currentPrintingPage <= m_lastPrintingPage)
                    {
                        // When MoveToPage returns false nothing is drawn and HasMorePages stays
                        // false, which ends the job.
                        if (MoveToPage(m_currentPrintingPage))
                        {
                            ReportDrawPage(ev.Graphics);
                            // With pages 1 to 3 the calls draw pages 1, 2 and 3. After the third
                            // the counter is 4, above 3, so the job ends.
                            if (++m_currentPrintingPage <= m_lastPrintingPage)
                            {
                                ev.HasMorePages = true;
                            }
                        }
                    }
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        #endregion

        /// <summary>
        /// Read from preference 361 in the constructor.
        /// </summary>
        private bool printOneAtATime;
        #region "Method PrintThread(object data)"

        /// <summary>
        /// Set to false in the constructor and not changed in this class. While false,
        /// one-at-a-time printing never applies and every rendered page is audited.
        /// </summary>
        private bool IsLabel;

        /// <summary>
        /// Prints RenderedReport on the printer named by data. It takes an object so it fits a
        /// thread start delegate, but Print calls it directly on the caller's thread. Type 1 prints
        /// from m_streams. Other types print from RenderedReport as one job, or as one job per
        /// page.
        /// </summary>
        public void PrintThread(object data)
        {
            string METHOD_NAME = "PrintThread";
            // Used only by the non-type-1 paths, where it becomes PrnDoc.PrinterSettings.
            PrinterSettings PrinterSetting = new PrinterSettings();
            using (PrintDocument PrnDoc = new PrintDocument())
            {

                try
                {
                    // A null data argument throws here and is wrapped as TortaraException.
                    string printerName = data.ToString();

                    if (_reportType == 1)
                    {
                        PrnDoc.PrinterSettings.PrinterName = printerName;
                        // Only a message is shown. Execution goes on to set up and call Print
                        // below.
                        if (!PrnDoc.PrinterSettings.IsValid)
                        {
                            MessageBox.Show(String.Format("Can't find printer \"{0}\".", printerName), "Print Error");
                        }
                        PrnDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                        if (_needLandScape)
                            PrnDoc.DefaultPageSettings.Landscape = true;
                        else
                            PrnDoc.DefaultPageSettings.Landscape = false;
                        // Margins are held in inches and converted to hundredths of an inch here.
                        // A value of 0.25 becomes 25.
                        PrnDoc.DefaultPageSettings.Margins.Top = (int)(_reportMTop * 100);
                        PrnDoc.DefaultPageSettings.Margins.Bottom = (int)(_reportMBottom * 100);
                        PrnDoc.DefaultPageSettings.Margins.Left = (int)(_reportMLeft * 100);
                        PrnDoc.DefaultPageSettings.Margins.Right = (int)(_reportMRight * 100);
                        PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Top = (int)(_reportMTop * 100);
                        PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Bottom = (int)(_reportMBottom * 100);
                        PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Left = (int)(_reportMLeft * 100);
                        PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Right = (int)(_reportMRight * 100);
                        // Rebuilds m_streams from RenderedReport on every print, so pages can be
                        // printed again. Streams from an earlier list are not closed here.
                        m_streams = RenderedReport.Select(b => (Stream)new MemoryStream(b)).ToList();
                        // Starts PrintPage at the first page of the new list.
                        m_currentPageIndex = 0;
                        // Print raises PrintPage repeatedly on this thread and returns after the
                        // last page.
                        PrnDoc.Print();
                    }
                    else
                    {

                        // m_numberOfPages comes from the last render. It caps the range and sets
                        // the last page printed.
                        PrinterSetting.MaximumPage = m_numberOfPages;
                        PrinterSetting.MinimumPage = 1;
                        // Pages go out as one job unless one-at-a-time is on, there is more than
                        // one page and the job is labels. In that case each page is its own job.
                        if (!(printOneAtATime && m_numberOfPages > 1 && IsLabel))
                        {
                            PrinterSetting.PrintRange = PrintRange.SomePages;
                            PrinterSetting.FromPage = 1;
                            PrinterSetting.ToPage = m_numberOfPages;
                            PrinterSetting.PrinterName = printerName;
                            if (_needLandScape)
                            {
                                PrinterSetting.DefaultPageSettings.Landscape = true;
                                PrnDoc.PrinterSettings.DefaultPageSettings.Landscape = true;
                            }
                            else
                            {
                                PrinterSetting.DefaultPageSettings.Landscape = false;
                            }
                            PrinterSetting.DefaultPageSettings.Margins.Top = (int)(_reportMTop * 100);
                            PrinterSetting.DefaultPageSettings.Margins.Bottom = (int)(_reportMBottom * 100);
                            PrinterSetting.DefaultPageSettings.Margins.Left = (int)(_reportMLeft * 100);
                            PrinterSetting.DefaultPageSettings.Margins.Right = (int)(_reportMRight * 100);

                            // Pages are counted from 1 and the range is inclusive, so a 3-page
                            // report prints pages 1 to 3.
                            m_currentPrintingPage = 1;
                            m_lastPrintingPage = m_numberOfPages;
                            // Assigning PrinterSettings replaces the document's settings object,
                            // so the margins are written again afterwards onto that same object.
                            PrnDoc.PrinterSettings = PrinterSetting;
                            PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Top = (int)(_reportMTop * 100);
                            PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Bottom = (int)(_reportMBottom * 100);
                            PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Left = (int)(_reportMLeft * 100);
                            PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Right = (int)(_reportMRight * 100);
                            PrnDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                            PrnDoc.Print();
                        }
                        else
                        {
                            // Selection range with FromPage and ToPage set to the single page for
                            // each pass.
                            PrinterSetting.MaximumPage = m_numberOfPages;
                            PrinterSetting.MinimumPage = 1;
                            PrinterSetting.PrintRange = PrintRange.Selection;
                            // Attached once before the loop, so each job raises PrintPage for its
                            // one page without extra handlers piling up.
                            PrnDoc.PrintPage += new PrintPageEventHandler(PrintPage);

                            // Each pass narrows the page range to a single page i, then prints
                            // that page as a separate job.
                            for (int i = 1; i <= m_numberOfPages; i++)
                            {
                                PrinterSetting.FromPage = i;
                                PrinterSetting.ToPage = i;
                                PrinterSetting.PrinterName = printerName;
                                if (_needLandScape)
                                {
                                    PrinterSetting.DefaultPageSettings.Landscape = true;
                                    PrnDoc.PrinterSettings.DefaultPageSettings.Landscape = true;
                                }
                                else
                                {
                                    PrinterSetting.DefaultPageSettings.Landscape = false;
                                }
                                PrinterSetting.DefaultPageSettings.Margins.Top = (int)(_reportMTop * 100);
                                PrinterSetting.DefaultPageSettings.Margins.Bottom = (int)(_reportMBottom * 100);
                                PrinterSetting.DefaultPageSettings.Margins.Left = (int)(_reportMLeft * 100);
                                PrinterSetting.DefaultPageSettings.Margins.Right = (int)(_reportMRight * 100);

                                // With 3 pages the loop sends three jobs, each with first and last
                                // page equal to i, so PrintPage draws one page and stops.
                                m_currentPrintingPage = i;
                                m_lastPrintingPage = i;
                                // The same PrinterSettings object is assigned again on each pass,
                                // with its page range already moved to page i.
                                PrnDoc.PrinterSettings = PrinterSetting;
                                PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Top = (int)(_reportMTop * 100);
                                PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Bottom = (int)(_reportMBottom * 100);
                                PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Left = (int)(_reportMLeft * 100);
                                PrnDoc.PrinterSettings.DefaultPageSettings.Margins.Right = (int)(_reportMRight * 100);
                                PrnDoc.Print();
                            }
                        }
                    }
                    PrinterSetting = null;
                    return;
                }
                catch (TortaraException ne)
                {
                    ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    throw ne;
                }
                catch (SqlException sqlEx)
                {
                    throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
                }
                catch (Exception ex)
                {
                    throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                }
                finally
                {
                    // The handler is removed before disposal so no further PrintPage call reaches
                    // this instance.
                    PrnDoc.PrintPage -= new PrintPageEventHandler(PrintPage);
                    PrnDoc.Dispose();
                }
            }
        }
        #endregion
        #region "Method Print(string printerPath)"
        /// <summary>
        /// Prints synchronously on the calling thread. It returns true when printing finishes and
        /// throws a TortaraException on any failure, so it never returns false.
        /// </summary>
        public bool Print(string printerPath)
        {
            string METHOD_NAME = "Print";

            try
            {
                PrintThread(printerPath);
                return true;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion
        #endregion
        #region Clean Up
        #region Method Dispose()
        /// <summary>
        /// Closes the page streams, disposes the DataSets, tables and views, then the current
        /// metafile and the local report, and finally clears and resets the viewer. The DataSet
        /// passed to Init at position 7 is disposed here too, so the caller must not rely on it
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            const string METHOD_NAME = "Dispose";

            try
            {
                //1.Close the streams
                if (m_streams != null)
                {
                    // These are the streams CreateStream collected. They are closed before the
                    // list is dropped.
                    foreach (Stream stream in m_streams)
                        stream.Close();
                    // Dropping the list means a later print builds a fresh list from
                    // RenderedReport.
                    m_streams = null;
                }



                //2.Set the datasets to null
                if (_dsReportParams != null) { _dsReportParams.Dispose(); }
                // _dsReport comes from the caller's argument, so disposing it affects the caller's
                // object as well.
                if (_dsReport != null) { _dsReport.Dispose(); }
                if (_dtReportMaster != null) { _dtReportMaster.Dispose(); }
                if (_dsReportSignatures != null) { _dsReportSignatures.Dispose(); }
                if (_dtSignatures != null) { _dtSignatures.Dispose(); }
                if (_dsTable0DataView != null)
                { _dsTable0DataView.Dispose(); }

                // Clears the rendered pages, so printing after Dispose has nothing to print.
                m_renderedReport = null;
                m_delegate = null;

                // The page stream and metafile hold the page last loaded by MoveToPage.
                if (m_currentPageStream != null) { m_currentPageStream.Dispose(); }
                if (m_metafile != null) { m_metafile.Dispose(); }
                if (_report != null) { _report.Dispose(); }

                _reportParms = null;

                //3.unregister events
                UnregisterAllEvents();

                // Cleared before the viewer reset. Nothing after this point reads preferences.
                _appObject = null;

                // ReportViewer1 is cleared and then dropped. A second Dispose call would fault
                // here.
                ReportViewer1.Clear();                      //clears the report variable.
                // Reset follows Clear to put the viewer back to its initial state before the
                // reference is dropped.
                ReportViewer1.Reset();
                ReportViewer1 = null;
                ReportThread = null;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion
        #endregion
        #region Renderedreport
        //renderedreport vars
        private byte[][] m_renderedReport;
        /// <summary>
        /// Set only while ReportDrawPage plays a page and cleared straight afterwards.
        /// </summary>
        Graphics.EnumerateMetafileProc m_delegate;
        /// <summary>
        /// Holds the bytes of the page MoveToPage last loaded. It is kept in a field for as long as
        /// m_metafile is built on it.
        /// </summary>
        MemoryStream m_currentPageStream;
        /// <summary>
        /// The metafile for the current page. MoveToPage disposes the previous one before making a
        /// new one.
        /// </summary>
        Metafile m_metafile = null;
        /// <summary>
        /// Set by the render methods to the number of pages stored in RenderedReport.
        /// </summary>
        int m_numberOfPages;
        /// <summary>
        /// First and last page of the current print job, counted from 1 and inclusive. PrintPage
        /// moves the first one on as it draws.
        /// </summary>
        int m_currentPrintingPage;
        int m_lastPrintingPage;

        Thread ReportThread;
        private ReportViewer ReportViewer1;
        private App _appObject;

        /// <summary>
        /// One EMF byte array per page, with index 0 holding page 1. The public setter lets a
        /// caller replace the pages before printing.
        /// </summary>
        public byte[][] RenderedReport
        {
            get { return m_renderedReport; }
            set { m_renderedReport = value; }
        }

        /// <summary>
        /// Renders the server report one page per request until the server returns an empty result.
        /// It stores the pages in RenderedReport, sets m_numberOfPages and returns the same array.
        /// Each stored page writes one audit row unless IsLabel is set. Timings go to the console.
        /// </summary>
        public byte[][] RenderReport()
        {
            string METHOD_NAME = "RenderReport";
            string deviceInfo = null;
            byte[] pageContents = null;
            string mimeType = null;
            string encoding = null;
            string fileNameExtension = null;
            Warning[] warnings = null;
            string[] streamids = null;
            byte[][] byte_array = null;
            int CurrentPage = 0;
            // Left empty unless preference 439 gives a positive DPI.
            string PrintDpi = "";

            /* EMF will generate a Enhanced Metafile (EMF) format */

            if (_appObject.Preferences.GetIntPreference(439) > 0)
            {
                // With preference 439 at 300, this gives
                // <PrintDpiX>300</PrintDpiX><PrintDpiY>300</PrintDpiY>, applied to both axes.
                PrintDpi = "<PrintDpiX>" + _appObject.Preferences.GetIntPreference(439) + "</PrintDpiX>" +
                           "<PrintDpiY>" + _appObject.Preferences.GetIntPreference(439) + "</PrintDpiY>";
            }

            // The first request starts at page 1. Size and margins are given in inches from the
            // configured values.
            deviceInfo = "<DeviceInfo>" +
                     "  <OutputFormat>EMF</OutputFormat>" +
                     "  <StartPage>" + (CurrentPage + 1).ToString() + "</StartPage>" +
                     PrintDpi +
                     "  <PageWidth>" + _reportWidth.ToString() + "in</PageWidth>" +
                     "  <PageHeight>" + _reportHeight.ToString() + "in</PageHeight>" +
                     "  <MarginTop>" + _reportMTop.ToString() + "in</MarginTop>" +
                     "  <MarginLeft>" + _reportMLeft.ToString() + "in</MarginLeft>" +
                     "  <MarginRight>" + _reportMRight.ToString() + "in</MarginRight>" +
                     "  <MarginBottom>" + _reportMBottom.ToString() + "in</MarginBottom>" +
                     "</DeviceInfo>";

            mimeType = "";
            encoding = "";
            // These starting values are replaced by the out arguments of each Render call.
            fileNameExtension = ".emf";


            try
            {

                // Remote mode makes the viewer's ServerReport do the rendering, not the local
                // report.
                ReportViewer1.ProcessingMode = ProcessingMode.Remote;
                // A value not starting with "http:" or "https:" is treated as a path to join onto
                // the short server name.
                string Server = _appObject.Preferences.GetPreference("ReportServer");
                // Full http or https URLs are used as they are. Anything else gets the short
                // server name put in front.
                if (Server.StartsWith("http:") || Server.StartsWith("https:"))
                {
                    ReportViewer1.ServerReport.ReportServerUrl = new Uri(Server);
                    ReportViewer1.ServerReport.ReportPath = _reportFileName;
                    // Single throws unless exactly one preference has this name, compared without
                    // regard to case. The value must be AES-encrypted text that DecryptStringAES
                    // accepts.
                    string userName = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(_appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBUserForReporting".ToLower()).Single().PreferenceValue);
                    string password = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(_appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBPasswordForReporting".ToLower()).Single().PreferenceValue);
                    // The credentials apply to the data source named "CommonDataSource", decrypted
                    // from reporting preferences that must each appear exactly once.
                    ReportViewer1.ServerReport.SetDataSourceCredentials(new[] { new DataSourceCredentials { Name = "CommonDataSource", UserId = userName, Password = password } });
                }
                else
                {
                    // The joined text must form an absolute URI, or the Uri constructor throws and
                    // the render fails.
                    ReportViewer1.ServerReport.ReportServerUrl = new Uri(shortServerName + Server);
                    ReportViewer1.ServerReport.ReportPath = _reportFileName;
                    string userName = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(_appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBUserForReporting".ToLower()).Single().PreferenceValue);
                    string password = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(_appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBPasswordForReporting".ToLower()).Single().PreferenceValue);
                    ReportViewer1.ServerReport.SetDataSourceCredentials(new[] { new DataSourceCredentials { Name = "CommonDataSource", UserId = userName, Password = password } });
                }
                Stopwatch stopwatch = Stopwatch.StartNew();
                // The server's parameter list is fetched first so SetRemoteParameters can pair the
                // dynamic values with it by position.
                SetRemoteParameters(ReportViewer1.ServerReport.GetParameters());
                long elapsed = stopwatch.ElapsedMilliseconds;
                Console.WriteLine(string.Format("SetRemoteParameters took {0}ms", elapsed));
                // Reset stops the stopwatch and sets it to zero, so the next Start times only the
                // render call.
                stopwatch.Reset();
                // Runs after the parameters are set, so the refresh uses the new values.
                ReportViewer1.RefreshReport();

                // Starts with zero pages, so a first empty render leaves an empty, non-null array.
                byte_array = new byte[0][];
                stopwatch.Start();
                // "IMAGE" with OutputFormat EMF returns one page, starting at StartPage, as a byte
                // array.
                pageContents = ReportViewer1.ServerReport.Render("IMAGE",
                deviceInfo, out mimeType,
                out encoding, out fileNameExtension,
                out streamids, out warnings);
                stopwatch.Stop();
                Console.WriteLine(string.Format("Render Page 1 took {0}ms", stopwatch.ElapsedMilliseconds));
                stopwatch.Reset();

                // The server returns an empty byte array once StartPage is past the last page,
                // which ends the loop. Each pass stores the page just rendered and then asks for
                // the next one, so after three pages CurrentPage is 3 and byte_array holds indexes
                // 0 to 2.
                while (pageContents.Length != 0)
                {
                    // Grows the array by one slot for each page, copying the pages already stored.
                    Array.Resize(ref byte_array, CurrentPage + 1);
                    byte_array[CurrentPage] = pageContents;
                    // The pre-increment moves CurrentPage to the index of the next slot, and the
                    // page number sent is one more than that. After page 1 is stored CurrentPage
                    // becomes 1 and StartPage becomes 2.
                    deviceInfo = "<DeviceInfo>" +
                         "  <OutputFormat>EMF</OutputFormat>" + PrintDpi +
                         "  <StartPage>" + (++CurrentPage + 1).ToString() + "</StartPage>" +
                         "  <PageWidth>" + _reportWidth.ToString() + "in</PageWidth>" +
                         "  <PageHeight>" + _reportHeight.ToString() + "in</PageHeight>" +
                         "  <MarginTop>" + _reportMTop.ToString() + "in</MarginTop>" +
                         "  <MarginLeft>" + _reportMLeft.ToString() + "in</MarginLeft>" +
                         "  <MarginRight>" + _reportMRight.ToString() + "in</MarginRight>" +
                         "  <MarginBottom>" + _reportMBottom.ToString() + "in</MarginBottom>" +
                         "</DeviceInfo>";
                    // One audit row is written for every rendered page, not once per report. Label
                    // sheets are never audited.
                    if (!IsLabel)
                    {
                        // Runs after the next page's settings are built and before that page is
                        // requested.
                        AuditRunReport();
                    }
                    stopwatch.Start();
                    pageContents = ReportViewer1.ServerReport.Render(
                       "IMAGE", deviceInfo, out mimeType,
                       out encoding, out fileNameExtension,
                       out streamids, out warnings);
                    stopwatch.Stop();
                    // CurrentPage + 1 is the page number just requested.
                    Console.WriteLine(string.Format("Render Page {0} took {1}ms", CurrentPage + 1, stopwatch.ElapsedMilliseconds));
                    stopwatch.Reset();
                }
                // Equals the count of non-empty pages returned, and 0 if the first render came
                // back empty. PrintThread uses it as both MaximumPage and ToPage.
                m_numberOfPages = CurrentPage;
                // Stored only once the loop ends. A failed render leaves RenderedReport as it was
                // before this call.
                RenderedReport = byte_array;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            // Reached only on success, because every catch above throws.
            return byte_array;
        }

        /// <summary>
        /// Saves one "Run Reports" audit row through the data service, blocking until it returns.
        /// _RptOther3 must be non-null. SetRemoteParameters runs before any page is rendered and
        /// sets it to a value or to "".
        /// </summary>
        private void AuditRunReport()
        {
            string METHOD_NAME = "AuditRunReport";
            try
            {
                // The service result is stored in ds but not read.
                DataSet ds = new DataSet();
                // Records a "Run Reports" audit against this report id and the current RptOther3
                // value.
                ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_audit_save_p", false, 1, 91,
                                                   1, "Run Reports", null, _reportId, _reportId.ToString(),
                                                   null, null, _RptOther3.ToString(), null, null, _appObject.UserID.ToString())).Result;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Renders the label sheet the same way as RenderReport, with three differences. The first
        /// request sets neither StartPage nor EndPage, later requests add an EndPage
        /// NumberOfColumns pages after StartPage, and no audit rows or timings are written. It also
        /// stores the pages in RenderedReport and sets m_numberOfPages.
        /// </summary>
        public byte[][] RenderSheetLabelsReport(int NumberOfColumns)
        {
            string METHOD_NAME = "RenderReport";
            string deviceInfo = null;
            byte[] pageContents = null;
            string mimeType = null;
            string encoding = null;
            string fileNameExtension = null;
            Warning[] warnings = null;
            string[] streamids = null;
            byte[][] byte_array = null;
            int CurrentPage = 0;
            string PrintDpi = "";

            if (_appObject.Preferences.GetIntPreference(439) > 0)
            {
                PrintDpi = "<PrintDpiX>" + _appObject.Preferences.GetIntPreference(439) + "</PrintDpiX>" +
                           "<PrintDpiY>" + _appObject.Preferences.GetIntPreference(439) + "</PrintDpiY>";
            }

            // With no StartPage or EndPage, the server picks the first page returned.
            deviceInfo = "<DeviceInfo>" +
                     "  <OutputFormat>EMF</OutputFormat>" +
                     PrintDpi +
                     "  <PageWidth>" + _reportWidth.ToString() + "in</PageWidth>" +
                     "  <PageHeight>" + _reportHeight.ToString() + "in</PageHeight>" +
                     "  <MarginTop>" + _reportMTop.ToString() + "in</MarginTop>" +
                     "  <MarginLeft>" + _reportMLeft.ToString() + "in</MarginLeft>" +
                     "  <MarginRight>" + _reportMRight.ToString() + "in</MarginRight>" +
                     "  <MarginBottom>" + _reportMBottom.ToString() + "in</MarginBottom>" +
                     "</DeviceInfo>";

            mimeType = "";
            encoding = "";
            fileNameExtension = ".emf";

            try
            {
                ReportViewer1.ProcessingMode = ProcessingMode.Remote;
                string Server = _appObject.Preferences.GetPreference("ReportServer");
                if (Server.StartsWith("http:") || Server.StartsWith("https:"))
                {
                    ReportViewer1.ServerReport.ReportServerUrl = new Uri(Server);
                    ReportViewer1.ServerReport.ReportPath = _reportFileName;
                    string userName = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(_appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBUserForReporting".ToLower()).Single().PreferenceValue);
                    string password = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(_appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBPasswordForReporting".ToLower()).Single().PreferenceValue);
                    ReportViewer1.ServerReport.SetDataSourceCredentials(new[] { new DataSourceCredentials { Name = "CommonDataSource", UserId = userName, Password = password } });
                }
                else
                {
                    ReportViewer1.ServerReport.ReportServerUrl = new Uri(shortServerName + Server);
                    ReportViewer1.ServerReport.ReportPath = _reportFileName;
                    string userName = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(_appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBUserForReporting".ToLower()).Single().PreferenceValue);
                    string password = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(_appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBPasswordForReporting".ToLower()).Single().PreferenceValue);
                    ReportViewer1.ServerReport.SetDataSourceCredentials(new[] { new DataSourceCredentials { Name = "CommonDataSource", UserId = userName, Password = password } });
                }

                // The same parameter pairing as RenderReport, done before the refresh and the
                // first render.
                SetRemoteParameters(ReportViewer1.ServerReport.GetParameters());
                ReportViewer1.RefreshReport();

                // Starts empty, so a first empty render gives zero pages.
                byte_array = new byte[0][];

                pageContents = ReportViewer1.ServerReport.Render("IMAGE",
                deviceInfo, out mimeType,
                out encoding, out fileNameExtension,
                out streamids, out warnings);

                // Same loop shape as RenderReport: it stops at the first empty render and appends
                // each page as it arrives.
                while (pageContents.Length != 0)
                {
                    Array.Resize(ref byte_array, CurrentPage + 1);
                    byte_array[CurrentPage] = pageContents;
                    // EndPage is CurrentPage + NumberOfColumns after the increment. With 3
                    // columns, after the first page StartPage is 2 and EndPage is 4.
                    deviceInfo = "<DeviceInfo>" +
                         "  <OutputFormat>EMF</OutputFormat>" + PrintDpi +
                         "  <StartPage>" + (++CurrentPage + 1).ToString() + "</StartPage>" +
                         "  <EndPage>" + (CurrentPage + NumberOfColumns).ToString() + "</EndPage>" +
                         "  <PageWidth>" + _reportWidth.ToString() + "in</PageWidth>" +
                         "  <PageHeight>" + _reportHeight.ToString() + "in</PageHeight>" +
                         "  <MarginTop>" + _reportMTop.ToString() + "in</MarginTop>" +
                         "  <MarginLeft>" + _reportMLeft.ToString() + "in</MarginLeft>" +
                         "  <MarginRight>" + _reportMRight.ToString() + "in</MarginRight>" +
                         "  <MarginBottom>" + _reportMBottom.ToString() + "in</MarginBottom>" +
                         "</DeviceInfo>";

                    pageContents = ReportViewer1.ServerReport.Render(
                       "IMAGE", deviceInfo, out mimeType,
                       out encoding, out fileNameExtension,
                       out streamids, out warnings);
                }
                // The number of non-empty results stored, which PrintThread uses as the last page.
                m_numberOfPages = CurrentPage;
                RenderedReport = byte_array;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            return byte_array;
        }

        private void checkLandscape()
        {
        }

        private void getPageSizes()
        {
        }

        #region SetRemoteParameters()
        /// <summary>
        /// Builds the server report's parameter values from _reportParms. Entries not named
        /// "dynamicparam..." are sent under their own names. Dynamic entries are paired in order
        /// with the server's parameters whose names do not start with "rpt". Then everything is
        /// sent in one call and _RptOther3 is refreshed for auditing.
        /// </summary>
        private void SetRemoteParameters(ReportParameterInfoCollection RemoteReportParms)
        {
            string METHOD_NAME = "SetRemoteParameters()";
            try
            {
                // Collects every value sent. Named entries come first and the positional ones
                // follow.
                List<ViewerReportParameter> p = new List<ViewerReportParameter>();
                List<Microsoft.Reporting.WinForms.ReportParameterInfo> RemoteReportParms2 = new List<Microsoft.Reporting.WinForms.ReportParameterInfo>();

                //removes all params whose names start with rpt, because those are internal
                RemoteReportParms2 = RemoteReportParms.Where(r => !r.Name.ToLower().StartsWith("rpt")).ToList();

                // Dynamic entries, kept in the order they appear in _reportParms, since that order
                // decides the pairing.
                List<ReportParameterInfo> _reportParams = new List<ReportParameterInfo>();
                // Entries named "dynamicparam..." are held back for matching by position. Every
                // other entry is sent under its own name.
                foreach (ReportParameterInfo r in _reportParms ?? new List<ReportParameterInfo>())
                {
                    // The prefix test ignores case, so "DynamicParam1" counts as dynamic.
                    if (!r.ParameterName.ToLower().StartsWith("dynamicparam"))
                    {
                        if (r.ParameterName.ToLower() == "rptother3")
                        {
                            // RptOther3 always takes the value at index 16, whatever entry carries
                            // that name, so the list needs at least 17 entries whenever it is
                            // present.
                            p.Add(new ViewerReportParameter(r.ParameterName, _reportParms[16].ParameterValue.ToString()));
                        }
                        else
                        {
                            // A null value is sent as DBNull.Value.ToString(), which is an empty
                            // string, not as a missing value.
                            p.Add(new ViewerReportParameter(r.ParameterName, r.ParameterValue != null ? r.ParameterValue.ToString() : DBNull.Value.ToString()));
                        }
                    }
                    else
                    {
                        _reportParams.Add(r);
                    }
                }

                // count pairs the nth remaining server parameter with the nth dynamic entry. If
                // there are fewer dynamic entries than server parameters, the indexer throws.
                int count = 0;
                // With server parameters Count (Integer), Amount (Float) and RptTitle, and dynamic
                // values "5" and null: RptTitle was filtered out, Count gets "5", and Amount gets
                // "0".
                foreach (var parm in RemoteReportParms2)
                {
                    string value = "";
                    // Only the data type decides how a missing value is sent. The dynamic entry's
                    // own name plays no part in the pairing.
                    switch (parm.DataType)
                    {
                        case ParameterDataType.Float:
                            // A missing Float value is sent as "0". The other handled types send a
                            // parameter with no value instead.
                            value = (_reportParams[count].ParameterValue != DBNull.Value && _reportParams[count].ParameterValue != null) ? ((object)_reportParams[count].ParameterValue).ToString() : "0";
                            break;
                        case ParameterDataType.Boolean:
                        case ParameterDataType.DateTime:
                        case ParameterDataType.Integer:
                        case ParameterDataType.String:
                            {
                                // DBNull and null both count as missing, and the parameter is then
                                // sent with no value.
                                value = (_reportParams[count].ParameterValue != DBNull.Value && _reportParams[count].ParameterValue != null) ? ((object)_reportParams[count].ParameterValue).ToString() : null;
                                break;
                            }
                        default:
                            break;
                    }
                    if (value != null)
                    {
                        p.Add(new ViewerReportParameter(parm.Name, value));
                    }
                    else
                    {
                        // A ReportParameter given only a name carries no value. Data types not
                        // handled above always fall through to here.
                        p.Add(new ViewerReportParameter(parm.Name));
                    }
                    count++;
                }



                // One call sends the named and positional values together.
                ReportViewer1.ServerReport.SetParameters(p);
                // RptOther3 is refreshed from index 16 after the parameters are sent, so the
                // per-page audit calls read this value.
                if (_reportParms != null && _reportParms.Count >= 17)
                    _RptOther3 = _reportParms[16].ParameterValue.ToString();
                else
                    _RptOther3 = "";
                
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }

            catch (SqlException sqlEx)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        /// <summary>
        /// Plays the metafile that MoveToPage loaded onto g, one record at a time through
        /// MetafileCallback. It returns without drawing when no page is loaded or the page stream
        /// is empty.
        /// </summary>
        private void ReportDrawPage(Graphics g)
        {
            if (m_currentPageStream == null || m_currentPageStream.Length == 0 || m_metafile == null)
                return;

            // Locks this instance so a page is never played while m_delegate is being swapped.
            lock (this)
            {
                // The metafile's own Width and Height set the target rectangle at the origin, so
                // this path does not scale to the page bounds the way the type 1 path does.
                int width = m_metafile.Width;
                int height = m_metafile.Height;

                // Set up the delegate that is passed to the Metafile.EnumerateMetafile method.
                // Set the metafile delegate.
                m_delegate = new Graphics.EnumerateMetafileProc(MetafileCallback);


                // Set up the points (corners) of the parallelogram (rectangle) that is the
                // destination area for the display image or printed page for the
                // metafile to be drawn.
                Point[] destPoints =
				  {
					  new Point(0, 0),
					  new Point(width, 0),
					  new Point(0, height)
				  };

                // Play the metafile using the EnumerateMetafile method.
                // The three points define three corners of the parallelogram.
                // The fourth point is inferred from the first three points.
                g.EnumerateMetafile(m_metafile, destPoints, m_delegate);

                // Cleared inside the lock once EnumerateMetafile returns, so the delegate lives
                // only while the page is played.
                m_delegate = null;
            }
        }

        /// <summary>
        /// Loads RenderedReport[m_currentPrintingPage - 1] into m_currentPageStream and m_metafile.
        /// It returns false when that slot is null. An index past the array's end throws, and
        /// PrintPage shows the error.
        /// </summary>
        private bool MoveToPage(int page)
        {
            // This looks up the page through m_currentPrintingPage, which is 1-based, not through
            // the argument passed in.
            if (RenderedReport[m_currentPrintingPage - 1] == null)
                return false;

            // A new stream over the stored page bytes, so the stored array is not changed by
            // reading it.
            m_currentPageStream = new MemoryStream(RenderedReport[m_currentPrintingPage - 1]);
            m_currentPageStream.Position = 0;
            // The previous page's metafile is disposed before the next one replaces it.
            // m_currentPageStream is simply replaced.
            if (m_metafile != null)
            {
                m_metafile.Dispose();
                m_metafile = null;
            }
            // The metafile is built from the stream, which stays in m_currentPageStream while this
            // page is current.
            m_metafile = new Metafile(m_currentPageStream);

            return true;
        }

        /// <summary>
        /// Called by EnumerateMetafile for each record. It copies the record's data into managed
        /// memory and replays it through the current metafile onto the target graphics.
        /// </summary>
        private bool MetafileCallback(EmfPlusRecordType recordType, int flags, int dataSize, IntPtr data, PlayRecordCallback callbackData)
        {
            byte[] dataArray = null;
            // A record with no data is played with a null array.
            if (data != IntPtr.Zero)
            {
                // Copy the metafile data to the data array.
                dataArray = new byte[dataSize];
                // Copies dataSize bytes from the record's unmanaged buffer. The buffer is only
                // valid during this callback.
                System.Runtime.InteropServices.Marshal.Copy(data, dataArray, 0, dataSize);
            }

            m_metafile.PlayRecord(recordType, flags, dataSize, dataArray);

            // Returning true lets the enumeration go on to the next record. Returning false would
            // stop the page part-way.
            return true;
        }
        #endregion
    }
}

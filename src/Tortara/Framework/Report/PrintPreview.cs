using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using Microsoft.Reporting.WinForms;
using System.Xml;

using Tortara.Framework.Cryptography;
using Tortara.Framework.Report;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Shared;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using SqlConnection = Microsoft.Data.SqlClient.SqlConnection;
using SqlCommand = Microsoft.Data.SqlClient.SqlCommand;
using SqlParameter = Microsoft.Data.SqlClient.SqlParameter;
using SqlDataAdapter = Microsoft.Data.SqlClient.SqlDataAdapter;



namespace Tortara.Framework.Report
{
    // The report viewer's parameters, not this namespace's ReportParameter (a report's parameter definition).
    using ViewerReportParameter = Microsoft.Reporting.WinForms.ReportParameter;
    /// <summary>
    /// Local and remote report container.
    /// Implements the [Microsoft.Reporting.WinForms] reportviewer
    /// component for displaying both local and remote reports.
    /// </summary>
    /// 
    public partial class PrintPreview : Tortara.Framework.Forms.SdiChildDoc
    {
        /// <summary>
        /// Passed with each method name to every framework exception and call-stack push, so error
        /// reports name this class.
        /// </summary>
        private const string CLASS_NAME = "PrintPreview";
        private const int margin = 25;
        /// <summary>
        /// Holds the local report definition loaded from _reportPath; AppendHeader adds imported
        /// header nodes to it before RenderLocalReport saves it as the temp file the viewer
        /// actually loads.
        /// </summary>
        XmlDocument _rdlc = new XmlDocument();
        /// <summary>
        /// Only a source of nodes: AppendHeader loads the header fragment into it and copies two of
        /// its children into _rdlc.
        /// </summary>
        XmlDocument _headerRdlc = new XmlDocument();
        /// <summary>
        /// Set in Display from a stored preference and read only by RenderRemoteReport to choose
        /// between print layout and normal display.
        /// </summary>
        bool PrintPreviewMode = false;

        // Reporting
        private int _reportId = 0;
        /// <summary>
        /// Used as the RptTitle parameter, as the default description when saving, and as the saved
        /// document's name with slashes trimmed from both ends.
        /// </summary>
        private string _reportTitle = "";
        /// <summary>
        /// Comes from argument 6 for local reports; it picks the Fragments\sigN.rdlc copied as the
        /// signature subreport, decides whether the six label parameters are sent, and is sent as
        /// RptOther4.
        /// </summary>
        private int _reportSignatureCount = 0;

        // Datasets
        private DataSet _dsReportParams = null;
        /// <summary>
        /// Caller-supplied data for local reports; its tables are bound to the main report by
        /// position and renamed for subreports by SubreportEventHandler.
        /// </summary>
        private DataSet _dsReport = null;
        /// <summary>
        /// Table 0 of _dsReport; CreateSignatureDataTable builds one signature row for each of its
        /// rows.
        /// </summary>
        private DataTable _dtReportMaster = null;
        /// <summary>
        /// Replaced on each RetrieveSignatureDataSet call; LoadReportParameters reads value_member
        /// and display_sequence from it, and CreateSignatureDataTable reads columns 0 and 3 by
        /// position.
        /// </summary>
        private DataSet _dsReportSignatures = null;
        private DataSet _dsReportInfo = null;
        /// <summary>
        /// Stays null until the first Signature subreport request builds it; after that the same
        /// table is handed to every Signature instance.
        /// </summary>
        private DataTable _dtSignatures = null;

        // Report Paramaters
        private int _reportType = 0;
        /// <summary>
        /// Parameter list for remote reports, from ReportInfo or argument 4; SetRemoteParameters
        /// splits it into entries passed by name and entries matched by position.
        /// </summary>
        private List<WebAPI.Shared.ReportParameterInfo> _reportParms = null;

        // Report Signatures
        private string[] _SigGroupFields;

        // Local Report 
        private string _reportAssemblyName = null;
        private string _reportAssemblyName2;
        /// <summary>
        /// Column name that ApplyDefaultSort puts into table 0's sort expression; an empty value, a
        /// single space or "(All)" means no sort.
        /// </summary>
        private string _defaultSortByValue;
        /// <summary>
        /// 1 adds " ASC" and 2 adds " DESC" to the sort; any other value adds no direction.
        /// </summary>
        private int _defaultOrder = 0;
        /// <summary>
        /// True only while Display is loading the report.
        /// </summary>
        private bool _loadingForm = false;
        /// <summary>
        /// Next table index to bind; the master loop in RenderLocalReport and the subreport handler
        /// both advance it, and each local render resets it to 0.
        /// </summary>
        private int _reportDataSourceIndex = 0;
        /// <summary>
        /// Number of tables bound by the main report, set after the master loop;
        /// SubreportEventHandler uses it to bound how far it renames tables.
        /// </summary>
        private int _reportMasterDataSourceCount = 0;
        /// <summary>
        /// Startup folder plus the value of preference "526"; every local path is built by plain
        /// string joining onto it, so it has to end with a path separator.
        /// </summary>
        private string _reportRoot = "";
        /// <summary>
        /// Name of the temp report file relative to _reportRoot; created and deleted within
        /// RenderLocalReport.
        /// </summary>
        private string _reportTempFile = "";
        /// <summary>
        /// For local reports, a file name under _reportRoot ending in ".rdlc"; for remote reports,
        /// the report's path on the server.
        /// </summary>
        private string _reportFileName = "";
        private string _reportPath = "";
        private string _reportHeaderPath = "";
        private string _reportSigPath = "";
        /// <summary>
        /// Fixed destination the chosen signature fragment is copied to before each local render.
        /// </summary>
        private string _reportSignaturePath = "";
        private bool _reportPageHeader = false;

        //Report Header and Signature Parameters
        private string _RptTitle;
        /// <summary>
        /// These header fields are filled from the application's site settings in
        /// LoadReportParameters and sent by SetReportParameters.
        /// </summary>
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
        private string _RptOther1;
        private string _RptOther2;
        /// <summary>
        /// Set by SetRemoteParameters from the 17th parameter entry and written into the audit row
        /// by AuditRunReport.
        /// </summary>
        private string _RptOther3;
        private string _RptOther4;
        /// <summary>
        /// Label slots that are not filled from signature data keep a single space.
        /// </summary>
        private string _RptSigLabel1 = " ";
        private string _RptSigLabel2 = " ";
        private string _RptSigLabel3 = " ";
        private string _RptSigLabel4 = " ";
        private string _RptSigLabel5 = " ";
        private string _RptSigLabel6 = " ";
        
        //Threading and Wait Screen
        private System.Threading.Thread _newThread;
        /// <summary>
        /// Created by StartWaitPopup; RenderingComplete, Close and CancelClosePrompt each close it
        /// after checking it still exists.
        /// </summary>
        private BaseWaitingForm wait;
        private bool _renderCompleat;

        // Remote reporting
        public string ReportingUserName { get; set; }
        public string ReportingPassword { get; set; }
        public string ReportingDomain { get; set; }
        /// <summary>
        /// An empty value makes RenderRemoteReport fall back to the "ReportServer" preference.
        /// </summary>
        private string _reportServer = "";

        // Reports
        private ReportInfo rptInfo;

        private int _docAssociationTypeId = 2; // report_id
        private int _docTypeId = 10006; // generic clinic document template
        /// <summary>
        /// Shows the save button on the ReportInfo path and makes RenderRemoteReport produce PDF
        /// bytes for saving.
        /// </summary>
        private bool _signable = false;
        /// <summary>
        /// Null unless a signable remote report was rendered; btnSave_Click sends it as the
        /// document's raw data.
        /// </summary>
        private byte[] byteViewer;

        /// <summary>
        /// Read from preferences in Display; btnSave_Click reads the same preferences again into
        /// locals with these names.
        /// </summary>
        private string documentSQLInstanceName = "";
        private string CurrentDocumentDBName = "";
        private bool _Print = false;

        public PrintPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Event handlers in this class push their frame and show the error rather than rethrow, so
        /// a failure here leaves the window open.
        /// </summary>
        private void PrintPreview_Load(object sender, EventArgs e)
        {
            string meth = "PrintPreview_Load";
            try
            {
                this.ReportViewer1.RefreshReport();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                // SQL and other exceptions are wrapped in a new framework exception with an empty
                // message before being shown.
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex));

            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex));
            }
        }

        /// <summary>
        /// Reads document storage preferences, raises the lock event, parses either a ReportInfo or
        /// positional arguments, then opens the wait form and loads the report. arguments[0] is
        /// read unconditionally, so an empty array throws, and Display rethrows every error to its
        /// caller.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string meth = "Display()";
            try
            {
                documentSQLInstanceName = base.SdiParent.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                CurrentDocumentDBName = base.SdiParent.appObject.Preferences.GetPreference("CurrentDocumentDBName");

                // This stored flag picks PrintLayout or Normal display for remote reports.
                PrintPreviewMode = base.SdiParent.appObject.Preferences.GetBoolPreference(289);
                args = arguments;
                LockDocEventArgs lockDocEventArgs = null;
                lockDocEventArgs = new LockDocEventArgs(DateTime.Now.ToShortTimeString(), base.SdiParent.appObject.UserID);
                // A lock-document event with the current time and user is raised before the report
                // loads.
                base.SdiParent.OnSystemLockDoc(null, lockDocEventArgs);
                _loadingForm = true;
                // Used by RenderRemoteReport as a prefix when the report server value is not an
                // absolute http or https URL.
                shortServerName = CommonMethods.GetServerShortName(SdiParent.Server);
                // The save button starts hidden; only the ReportInfo path shows it, for signable
                // reports, and the positional path can only disable it further.
                btnSave.Enabled = false;
                btnSave.Visible = false;
                this.Show();

                // Two calling forms: a ReportInfo object, or positional arguments.
                if (arguments[0] is ReportInfo)
                {
                    // The ReportInfo is kept in rptInfo, which RenderRemoteReport and
                    // btnSave_Click read later; the positional path leaves rptInfo null.
                    rptInfo = (ReportInfo)arguments[0];
                    _reportId = rptInfo.reportId;
                    _reportTitle = Convert.ToString(rptInfo.reportTitle);
                    _reportAssemblyName = Convert.ToString(rptInfo.reportAssemblyName);
                    _reportAssemblyName2 = Convert.ToString(rptInfo.reportAssemblyName);
                    _reportFileName = _reportAssemblyName;
                    _reportType = rptInfo.reportType;
                    _reportParms = rptInfo.reportParameters;
                    _signable = rptInfo.signable;
                    if (_signable)
                    {
                        btnSave.Enabled = true;
                        btnSave.Visible = true;
                    }
                    // Both conditions must hold; a remote ReportInfo without corporate parameters
                    // leaves server, credentials and domain unset here, so RenderRemoteReport
                    // falls back to preferences for them.
                    if (rptInfo.remoteReport && rptInfo.remoteCorpReportParams != null)
                    {
                        _reportServer = rptInfo.remoteCorpReportParams.remoteReportUrl;
                        // The decryption key is fetched from the current server for each of the
                        // two values.
                        ReportingUserName = CryptoService.Decrypt(Remote.Client.RemoteServices.GetEncryptionKey(base.SdiParent.Server), rptInfo.remoteCorpReportParams.remoteReportUser);
                        ReportingPassword = CryptoService.Decrypt(Remote.Client.RemoteServices.GetEncryptionKey(base.SdiParent.Server), rptInfo.remoteCorpReportParams.remoteReportPassword);
                        ReportingDomain = rptInfo.remoteCorpReportParams.remoteReportDomain;
                    }
                    
                    _reportRoot = Application.StartupPath + base.SdiParent.appObject.Preferences.GetPreference("526");
                }
                else
                {
                    // Positional arguments: 0 id, 1 type, 2 title, 3 file name. For type 1: 4 sort
                    // field, 5 order, 6 signature count, 7 dataset, 9 print flag. For type 2: 4
                    // parameters, 5 server, 6 encrypted user, 7 encrypted password, 8 domain.
                    _reportId = Convert.ToInt32(arguments[0]);


                    // When more than one argument is given, indexes 2 and 3 are read as well, so
                    // at least four arguments must be passed; two or three throw an index
                    // exception that Display wraps and rethrows.
                    if (arguments.Length > 1)
                    {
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
                            _reportAssemblyName2 = _reportAssemblyName;
                            _reportFileName = _reportAssemblyName;
                        }
                    }

                    // Types other than 1 and 2 skip argument parsing here, and LoadReport then
                    // treats them as remote reports.
                    switch (_reportType)
                    {
                        case 1:
                            // Inside this branch indexes 5, 6 and 7 are read without further
                            // length checks, so a type-1 call with more than four arguments must
                            // pass at least eight; index 8 is not read for this type.
                            if (arguments.Length > 4)
                            {
                                if (arguments[4] != null)
                                {
                                    _defaultSortByValue = Convert.ToString(arguments[4]);
                                }

                                if (arguments[5] != null)
                                {
                                    _defaultOrder = Convert.ToString(arguments[4]) == "" ? 0 : Convert.ToInt32(arguments[5]);
                                }

                                if (arguments[6] != null)
                                {
                                    _reportSignatureCount = Convert.ToInt32(arguments[6]);
                                }

                                // Table 0 becomes the master table, the table the signature rows
                                // are built from.
                                if (arguments[7] != null)
                                {
                                    _dsReport = (DataSet)arguments[7];
                                    _dtReportMaster = _dsReport.Tables[0];
                                }

                                if (arguments.Length > 9)
                                {
                                    if (arguments[9] != null)
                                    {
                                        _Print = true;
                                    }
                                }


                                // The first row of table 0 must have a boolean "signable" column;
                                // a DBNull value there fails the cast and throws.
                                if (!((bool)_dsReport.Tables[0].Rows[0]["signable"]))
                                {
                                    // The button is already hidden on this path, so this only
                                    // changes its enabled state.
                                    btnSave.Enabled = false;
                                }
                            }

                            _reportRoot = Application.StartupPath + base.SdiParent.appObject.Preferences.GetPreference("526");

                            // ApplyDefaultSort reads _dsReport, so a type-1 call that does not
                            // pass the dataset at index 7 throws here.
                            ApplyDefaultSort();
                            break;
                        case 2:
                            // Index 4 is read without a length check, so a type-2 call needs at
                            // least five arguments; indexes 5 to 8 are optional and leave their
                            // fields unset when absent.
                            if (arguments[4] != null)
                            {
                                _reportParms = (List<WebAPI.Shared.ReportParameterInfo>)arguments[4];

                            }

                            if (arguments.Length > 5)
                            {
                                _reportServer = (string)arguments[5];
                            }

                            if (arguments.Length > 6)
                            {
                                // Positional credentials are decrypted with the same
                                // server-fetched key as on the ReportInfo path; RenderRemoteReport
                                // replaces only values that are still null.
                                ReportingUserName = Tortara.Framework.Cryptography.CryptoService.Decrypt(Remote.Client.RemoteServices.GetEncryptionKey(base.SdiParent.Server), (string)arguments[6]);
                            }
                            if (arguments.Length > 7)
                            {
                                ReportingPassword = Tortara.Framework.Cryptography.CryptoService.Decrypt(Remote.Client.RemoteServices.GetEncryptionKey(base.SdiParent.Server), (string)arguments[7]);
                            }

                            if (arguments.Length > 8)
                            {
                                ReportingDomain = (string)arguments[8];
                            }
                            // RenderRemoteReport does not use the report root; the server path
                            // comes from _reportFileName alone.
                            _reportRoot = Application.StartupPath + base.SdiParent.appObject.Preferences.GetPreference("526");

                            break;
                    }
                }

                // The wait form is shown before loading, and ReportViewer1_RenderingComplete
                // closes it.
                StartWaitPopup();


                // LoadReport runs on this thread, so the wait form opened just before stays open
                // through the service calls, file work and parameter queries it makes.
                LoadReport();


                _loadingForm = false;
                // Attached after LoadReport returns; the handler closes the wait form on the first
                // RenderingComplete it receives.
                this.ReportViewer1.RenderingComplete += new Microsoft.Reporting.WinForms.RenderingCompleteEventHandler(ReportViewer1_RenderingComplete);

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                // Errors in Display go back to the caller: the framework exception gets this frame
                // pushed on its call stack before it is rethrown.
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }

        }

        private void ReportViewer1_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            string meth = "ReportViewer1_RenderingComplete";
            try
            {
                // RenderingComplete fires on every render, so the flag makes sure the wait form is
                // closed only once.
                if (!_renderCompleat)
                {
                    _renderCompleat = true;
                    // wait is assigned by StartWaitPopup before LoadReport; IsDisposed skips a
                    // wait form that is already gone.
                    if (!wait.IsDisposed)
                    {
                        wait.CloseForm();
                    }
                    
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex));

            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex));
            }
        }

        /// <summary>
        /// Each call replaces wait with a new form; a form opened by an earlier call is no longer
        /// reachable through this field.
        /// </summary>
        private void StartWaitPopup()
        {
            string meth = "StartWaitPopup";
            try
            {
                wait = new BaseWaitingForm("Waiting on report...");
                wait.ShowForm();

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {

                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);

            }

        }

        /// <summary>
        /// The wait form is closed before the base class closes the document identified by key.
        /// </summary>
        public override void Close(string key)
        {
            string meth = "Close";

            try
            {

                // wait is null when the window closes before Display has run.
                if (wait != null && !wait.IsDisposed)
                {
                    wait.CloseForm();
                }

                base.Close(key);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }

        /// <summary>
        /// The wait form is closed before the base prompt runs, whatever the prompt returns, so a
        /// cancelled close keeps this window but not the wait form.
        /// </summary>
        public override bool CancelClosePrompt()
        {
            string meth = "CancelClosePrompt";
            try
            {

                if (wait != null && !wait.IsDisposed)
                {
                    wait.CloseForm();
                }
                return base.CancelClosePrompt();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }
      
        /// <summary>
        /// Turns _defaultSortByValue and _defaultOrder into a sort string on table 0's DefaultView,
        /// the view RenderLocalReport binds to the master data sources.
        /// </summary>
        private void ApplyDefaultSort()
        {
            string meth = "ApplyDefaultSort";
            try
            {
                _dsTable0DataView = new DataView(_dsReport.Tables[0]);
                int childreportscount = _dsReport.Tables.Count;

                string sortby = "";
                string asdsc = "";

                if (_defaultOrder == 1)
                {
                    asdsc = " ASC";
                }
                else if (_defaultOrder == 2)
                {
                    asdsc = " DESC";
                }
                // An empty string, a single space or "(All)" means no sort, and the order is
                // ignored. For example, "Name" with order 2 gives "Name DESC". Orders other than 1
                // or 2 add no direction.
                if (_defaultSortByValue == "" || _defaultSortByValue == " " || _defaultSortByValue == "(All)")
                {
                    sortby = "";
                    asdsc = "";
                }
                else
                {
                    // The value goes straight into a DataView sort expression, so it must name a
                    // column of table 0, or setting Sort throws and Display fails.
                    sortby = _defaultSortByValue;
                }
                
                // The DefaultView is what the local data sources bind to, so this sort decides row
                // order in the report.
                _dsReport.Tables[0].DefaultView.Sort = sortby + asdsc;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }

        /// <summary>
        /// RetrieveSignatureDataSet either returns true or throws, so the table is built whenever
        /// retrieval succeeds.
        /// </summary>
        private void LoadReportSignatureData()
        {
            string meth = "LoadReportSignatureData()";

            try
            {
                if (RetrieveSignatureDataSet())
                {
                    CreateSignatureDataTable();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }

        }

        /// <summary>
        /// Builds _dtSignatures with one row per master row: SigName columns hold signature values
        /// and key_id columns copy the master row's grouping field values. Only the framework
        /// exception is caught here; other exceptions reach LoadReportSignatureData, which wraps
        /// them.
        /// </summary>
        private void CreateSignatureDataTable()
        {

            string meth = "CreateSignatureDataTable()";
            int reportdrs1 = 0;
            try
            {

                const string NEW_DATA_COLNAME_PREFIX = "SigName";
                string sigInputType;
                string sigName;
                string colVal2 = "";

                DataTable dt;
                // Each signature info row is read by position: column 0 holds the value kind and
                // column 3 the literal text or a master field name.
                dt = _dsReportSignatures.Tables[0];

                // The typed dataset supplies the schema, so its first table must have a SigName
                // column for each signature info row and a key_id column for each grouping field;
                // a missing column throws.
                dsRptSignatures dts = new dsRptSignatures();
                _dtSignatures = dts.Tables[0];

                // For example, 10 master rows and 3 signature info rows give 10 signature rows,
                // each with SigName1 to SigName3 filled.
                foreach (DataRow dr in _dtReportMaster.Rows)
                {
                    DataRow dr2 = _dtSignatures.NewRow();
                    // The counter restarts for each master row, so every row fills its columns
                    // from SigName1.
                    reportdrs1 = 0;
                    foreach (DataRow dr1 in dt.Rows)
                    {
                        reportdrs1 = reportdrs1 + 1;
                        // Columns are named SigName1..n following the row order of the signature
                        // info; for example, the third row fills SigName3.
                        sigName = NEW_DATA_COLNAME_PREFIX + reportdrs1.ToString();

                        // Column 0 gives the kind of value. "2" means column 3 names a master-row
                        // field whose value is copied; any other kind copies the text of column 3
                        // as is.
                        switch (dr1[0].ToString())
                        {
                            case "1": // hardcoded
                                colVal2 = dr1[3].ToString();
                                dr2[sigName] = dr1[3].ToString();
                                break;
                            case "2": // dynamic
                                colVal2 = dr1[3].ToString();
                                // A field named in column 3 that is missing from the master table
                                // throws, and the whole signature table is not built.
                                dr2[sigName] = dr[colVal2].ToString();

                                break;
                            default:
                                colVal2 = dr1[3].ToString();
                                dr2[sigName] = dr1[3].ToString();
                                break;
                        }


                    }

                    // For a one-dimensional array, GetLength(0) equals Length, so there is one key
                    // column per grouping field.
                    for (int k = 0; k < _SigGroupFields.GetLength(0); k++)
                    {
                        // Split does not trim, so the master table must contain each grouping
                        // field name exactly as written in the list, including any spaces after
                        // the commas.
                        string _appendKeyField = "key_id_" + (k + 1).ToString();
                        dr2[_appendKeyField] = dr[_SigGroupFields[k].ToString()];
                    }
                    // Rows are added in table 0's stored row order, not in the order of its sorted
                    // DefaultView.
                    _dtSignatures.Rows.Add(dr2);
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
        }


        /// <summary>
        /// Calls the signature display procedure with the report id as its only argument.
        /// LoadReportParameters and LoadReportSignatureData both call this, so a local report with
        /// a signature subreport fetches the data twice and keeps the later result.
        /// </summary>
        private bool RetrieveSignatureDataSet()
        {
            string meth = "RetrieveSignatureDataSet()";
            try
            {
                object[] parms = new object[1] { _reportId };
                // Task.Run(...).Result blocks the calling thread until the call returns. A failure
                // arrives wrapped in an AggregateException and is handled by the general catch.
                _dsReportSignatures = Task.Run(() => WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("report_signature_display_info_retreive_p", false, parms)).Result;
                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }

        /// <summary>
        /// Fetches the report definition for _reportId into _dsReportInfo, passing null and false
        /// around the id; like RetrieveSignatureDataSet it returns true or throws.
        /// </summary>
        private bool RetrieveReportInfo()
        {
            string meth = "RetrieveReportInfo()";
            try
            {
                object[] parms = new object[3] { null, _reportId, false };
                _dsReportInfo = Task.Run(() => WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, parms)).Result;
                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }
        
        /// <summary>
        /// Fills the header fields from the application's site settings and the six signature label
        /// slots from the signature info. RenderLocalReport calls it first so that
        /// SetReportParameters can send these fields later.
        /// </summary>
        private void LoadReportParameters()
        {
            string meth = "LoadReportParameters()";
            string _fieldName = "";
            int _display = 0;
            try
            {
                
                //Report Header
                _RptTitle = _reportTitle;
                _RptClinicName = base.SdiParent.appObject.SiteName;
                _RptAddress1 = base.SdiParent.appObject.SiteStreet1;
                _RptAddress2 = base.SdiParent.appObject.SiteStreet2;
                _RptCity = base.SdiParent.appObject.SiteCity;
                _RptState = base.SdiParent.appObject.SiteState;
                _RptZip = base.SdiParent.appObject.SiteZip;
                _RptPhone1 = base.SdiParent.appObject.SitePhone;
                // The fields set to empty strings here are not among those SetReportParameters
                // sends.
                _RptPhone2 = "";
                _RptFax = base.SdiParent.appObject.SiteFax;
                _RptWeb = "";
                _RptEmail = "";
                _RptOther1 = "";
                _RptOther2 = "";
                _RptOther3 = "";
                _RptOther4 = "";
                //Get Report Signature Information
                if (RetrieveSignatureDataSet())
                {
                    // With no signature rows every label slot keeps its single-space default.
                    if (_dsReportSignatures.Tables[0].Rows.Count > 0)
                    {
                        // display_sequence 1 to 6 chooses the label slot, and other values are
                        // ignored. A later row with the same sequence overwrites an earlier one.
                        for (int i = 0; i < _dsReportSignatures.Tables[0].Rows.Count; i++)
                        {
                            _fieldName = _dsReportSignatures.Tables[0].Rows[i]["value_member"].ToString();
                            // A DBNull display_sequence fails Convert.ToInt16, and the exception
                            // stops the local load.
                            _display = Convert.ToInt16(_dsReportSignatures.Tables[0].Rows[i]["display_sequence"]);

                            switch (_display)
                            {
                                case 1:
                                    _RptSigLabel1 = _fieldName;
                                    break;
                                case 2:
                                    _RptSigLabel2 = _fieldName;
                                    break;
                                case 3:
                                    _RptSigLabel3 = _fieldName;
                                    break;
                                case 4:
                                    _RptSigLabel4 = _fieldName;
                                    break;
                                case 5:
                                    _RptSigLabel5 = _fieldName;
                                    break;
                                case 6:
                                    _RptSigLabel6 = _fieldName;
                                    break;
                                default:
                                    break;

                            }
                        }
                    }
                }


            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }

        }

        /// <summary>
        /// The local viewer calls this for each subreport instance it processes. Errors are shown
        /// rather than thrown, so a failure leaves that instance without the data sources not yet
        /// added while the rest of the report goes on.
        /// </summary>
        private void SubreportEventHandler(object sender, SubreportProcessingEventArgs e)
        {
            string meth = "SubreportEventHandler()";
            try
            {
                // Every instance of the "Signature" subreport gets the same signature table. It is
                // built on the first request and reused for all later instances, so it holds one
                // row for each master row rather than one per call.
                if (e.ReportPath == "Signature")
                {
                    // LoadReportSignatureData is reached only while _dtSignatures is still null,
                    // that is, on the first Signature request.
                    if (_dtSignatures == null)
                    {
                        int reportParameterCount = e.Parameters.Count;
                        string _key = e.Parameters[0].Name.ToString();
                        // The Signature subreport must pass at least one parameter with a value;
                        // otherwise this indexing throws, the error is shown, and no data source
                        // is added for that instance.
                        string _keyvalue = e.Parameters[0].Values[0].ToString();
                        int currentDataset = e.DataSourceNames.Count;
                        LoadReportSignatureData();
                    }
                    // The signature table is bound to the subreport's first data source name only;
                    // any further names get nothing.
                    e.DataSources.Add(new ReportDataSource(e.DataSourceNames[0], _dtSignatures));
                }
                else
                {
                    // Each requested name is looked up as a table name; when renaming has stopped
                    // and no table carries the name, the lookup returns null and that null is what
                    // gets bound.
                    for (int dsCount = 0; dsCount < e.DataSourceNames.Count; dsCount++)
                    {
                        // Tables are renamed in the order subreports ask for their data sources,
                        // so table order in the dataset must follow subreport request order.
                        // Renaming stops once the index passes table count minus the master source
                        // count; for example, with 5 tables and 2 master sources, indexes 0 to 3
                        // can still be renamed.
                        if (_reportDataSourceIndex <= _dsReport.Tables.Count - _reportMasterDataSourceCount)
                        {
                            // The index continues after the master tables, so with two master
                            // sources the first subreport data source renames table 2.
                            _dsReport.Tables[_reportDataSourceIndex].TableName = e.DataSourceNames[dsCount];
                            _reportDataSourceIndex++;
                        }

                        // The table is looked up by the data source name, so a subreport instance
                        // processed again reuses the table renamed on its first request instead of
                        // taking a new one.
                        e.DataSources.Add(new ReportDataSource(e.DataSourceNames[dsCount], _dsReport.Tables[e.DataSourceNames[dsCount]]));
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex));

            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex));
            }
        }

        /// <summary>
        /// Merges the page header fragment into _rdlc. Errors are shown rather than thrown, so a
        /// missing or malformed fragment leaves the report without all of the header and
        /// RenderLocalReport carries on.
        /// </summary>
        private void AppendHeader()
        {
            string meth = "AppendHeader()";
            try
            {
                // load the report header fragment
                XmlTextReader xmlTextReaderhdr = new XmlTextReader(_reportHeaderPath);
                // Loading replaces whatever _headerRdlc held from an earlier call.
                _headerRdlc.Load(xmlTextReaderhdr);
                xmlTextReaderhdr.Close();
                // The report's root element must be named Report; otherwise this lookup returns
                // null and the append below throws.
                XmlElement root = _rdlc["Report"];
                // The children of the header fragment's Report element are taken by position, 7
                // and 10. Reordering or adding elements in Header.rdlc changes which nodes get
                // appended.
                XmlNode childNode = _headerRdlc["Report"].ChildNodes[7];
                // Nodes from another XmlDocument must be imported before they can be appended to
                // this one.
                XmlNode newChildNode = _rdlc.ImportNode(childNode, true);
                root.AppendChild(newChildNode);
                XmlNode childNode1 = _headerRdlc["Report"].ChildNodes[10];
                XmlNode newChildNode1 = _rdlc.ImportNode(childNode1, true);
                root.AppendChild(newChildNode1);
                // Set only after both nodes were appended.
                _reportPageHeader = true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex));

            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex));
            }
        }
        
        /// <summary>
        /// Sends the header values and the signature count to the local report, plus the six
        /// signature labels when the count is above zero, in a single SetParameters call.
        /// </summary>
        private void SetReportParameters()
        {
            string meth = "SetReportParameters()";
            try
            {
                
                ViewerReportParameter rptParameter_0 = new ViewerReportParameter("RptTitle", _RptTitle);
                ViewerReportParameter rptParameter_1 = new ViewerReportParameter("RptClinicName", _RptClinicName);
                ViewerReportParameter rptParameter_2 = new ViewerReportParameter("RptAddress1", _RptAddress1);
                ViewerReportParameter rptParameter_3 = new ViewerReportParameter("RptAddress2", _RptAddress2);
                ViewerReportParameter rptParameter_4 = new ViewerReportParameter("RptCity", _RptCity);
                ViewerReportParameter rptParameter_5 = new ViewerReportParameter("RptState", _RptState);
                ViewerReportParameter rptParameter_6 = new ViewerReportParameter("RptZip", _RptZip);
                ViewerReportParameter rptParameter_7 = new ViewerReportParameter("RptPhone1", _RptPhone1);
                ViewerReportParameter rptParameter_8 = new ViewerReportParameter("RptFax", _RptFax);
                ViewerReportParameter rptParameter_9 = new ViewerReportParameter("rptDefaultSort", _defaultSortByValue);
                ViewerReportParameter rptParameter_10 = new ViewerReportParameter("rptDefaultSortOrder", _defaultOrder.ToString());
                // The signature count is sent as text; for example, a count of 3 is sent as "3".
                ViewerReportParameter rptParameter_11 = new ViewerReportParameter("RptOther4", _reportSignatureCount.ToString());

                // Report Signature Parameters
                if (_reportSignatureCount > 0)
                {
                    // Slots that LoadReportParameters did not fill are sent as a single space.
                    ViewerReportParameter rptParameter_sig1 = new ViewerReportParameter("RptSigLabel1", _RptSigLabel1.ToString());
                    ViewerReportParameter rptParameter_sig2 = new ViewerReportParameter("RptSigLabel2", _RptSigLabel2.ToString());
                    ViewerReportParameter rptParameter_sig3 = new ViewerReportParameter("RptSigLabel3", _RptSigLabel3.ToString());
                    ViewerReportParameter rptParameter_sig4 = new ViewerReportParameter("RptSigLabel4", _RptSigLabel4.ToString());
                    ViewerReportParameter rptParameter_sig5 = new ViewerReportParameter("RptSigLabel5", _RptSigLabel5.ToString());
                    ViewerReportParameter rptParameter_sig6 = new ViewerReportParameter("RptSigLabel6", _RptSigLabel6.ToString());

                    ReportViewer1.LocalReport.SetParameters(new ViewerReportParameter[] { rptParameter_0, rptParameter_1, rptParameter_2,
                                                                            rptParameter_3, rptParameter_4, rptParameter_5,
                                                                            rptParameter_6, rptParameter_7, rptParameter_8,
                                                                            rptParameter_11, rptParameter_sig1, rptParameter_sig2,
                                                                            rptParameter_sig3, rptParameter_sig4, rptParameter_sig5,
                                                                            rptParameter_sig6 });
                }
                else
                {
                    ReportViewer1.LocalReport.SetParameters(new ViewerReportParameter[] { rptParameter_0, rptParameter_1, rptParameter_2,
                                                                    rptParameter_3, rptParameter_4, rptParameter_5,
                                                                    rptParameter_6, rptParameter_7, rptParameter_8,
                                                                    rptParameter_11 });
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }

        /// <summary>
        /// Builds the local report in a fixed order: labels are loaded, the RDLC XML is loaded and
        /// given the header, saved as a temp copy that the viewer is pointed at, parameters are
        /// set, the signature fragment is swapped in and master data sources are bound. The XML
        /// must be loaded before the header is appended and saved before ReportPath is set.
        /// </summary>
        private void RenderLocalReport()
        {
            string meth = "RenderLocalReport()";
            try
            {

                // Must run before SetReportParameters, which sends the fields this fills.
                LoadReportParameters();
                this.ReportViewer1.Refresh();

                // Reset so that each load binds master sources again starting at table 0.
                _reportDataSourceIndex = 0;
                // The two parts are joined directly, so the file is found only when _reportRoot
                // ends with a path separator.
                _reportPath = _reportRoot + _reportFileName;

                // Load replaces any XML left in _rdlc from an earlier render, so a header appended
                // before is not carried over.
                _rdlc.Load(_reportPath);

                // This viewer is never shown; it only reads parameter metadata from the file on
                // disk.
                ReportViewer tempReportViewer = new ReportViewer();
                tempReportViewer.ProcessingMode = ProcessingMode.Local;
                tempReportViewer.LocalReport.ReportPath = _reportPath;
                // The same collection is read again later for RptSigGroupingFields, which
                // therefore has to exist in every local report, even one with no other parameters.
                ReportParameterInfoCollection rptInfo = tempReportViewer.LocalReport.GetParameters();

                // Determine if page header will be used
                if (rptInfo.Count > 0)
                {
                    // Parameter defaults are read from a throwaway viewer pointed at the
                    // unmodified file. A report that has parameters but no RptPgHdrActive throws
                    // here.
                    if (Convert.ToBoolean(rptInfo["RptPgHdrActive"].Values[0]))
                    {
                        string headerInd = rptInfo["RptPgHdrActive"].Values[0].ToString();
                        if (headerInd == "True" | headerInd != null)
                        {
                            // The header fragment is expected in a Fragments folder under the same
                            // report root.
                            _reportHeaderPath = _reportRoot + @"Fragments\Header.rdlc";
                            AppendHeader();
                        }
                    }
                }

                // Use a temp file when required to append report header fragment to the base report
                string Guid = System.Guid.NewGuid().ToString("B");
                // The last five characters (".rdlc") are replaced by a braced GUID and ".tmp". For
                // example, "Sales.rdlc" becomes "Sales{…}.tmp". A file name shorter than five
                // characters throws here.
                _reportTempFile = _reportFileName.Substring(0, _reportFileName.Length - 5) + Guid + ".tmp";
                // The viewer loads the definition from a path, so the XML with the appended header
                // has to be written to disk first. The GUID keeps concurrent previews of the same
                // report from overwriting each other's temp file.
                _rdlc.Save(_reportRoot + _reportTempFile);
                // From here the viewer reads the patched temp copy, not the original file.
                ReportViewer1.LocalReport.ReportPath = _reportRoot + _reportTempFile;
                // Lets the report show images it references from outside the report definition.
                ReportViewer1.LocalReport.EnableExternalImages = true;
                // Parameters are set after ReportPath so they apply to the patched definition.
                SetReportParameters();
                // Clearing drops sources left from an earlier load before the master tables are
                // bound again.
                ReportViewer1.LocalReport.DataSources.Clear();
                // The RptSigGroupingFields default value is a comma list. Entry k copies its
                // master field into column key_id_{k+1}; for example, "a,b" fills key_id_1 from a
                // and key_id_2 from b.
                _SigGroupFields = rptInfo["RptSigGroupingFields"].Values[0].Split(',');

                //determine signature dataset to use

                _reportSigPath = _reportRoot + @"Fragments\sig" + _reportSignatureCount.ToString() + ".rdlc";
                // Every signature count copies to this one path, and the third argument allows an
                // existing copy to be overwritten.
                _reportSignaturePath = _reportRoot + @"clinic\Signature.rdlc";
                // The "Signature" subreport resolves to clinic\Signature.rdlc, which is
                // overwritten with the fragment that matches the signature count. For example, a
                // count of 3 copies Fragments\sig3.rdlc. The target file is shared by every
                // preview that uses this report root.
                File.Copy(_reportSigPath, _reportSignaturePath, true);

                // SubreportEventHandler supplies subreport data, including the signature table it
                // builds on first request.
                ReportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(SubreportEventHandler);


                // These are the main report's data set names; subreport data sources arrive
                // separately through SubreportEventHandler.
                IList<string> subDSNames = ReportViewer1.LocalReport.GetDataSourceNames();
                // Master data sources are bound to tables 0..n-1 by position, so the dataset's
                // table order must match the order of GetDataSourceNames. Binding DefaultView
                // makes the sort set in ApplyDefaultSort take effect.
                for (int dsCount = 0; dsCount < subDSNames.Count; dsCount++)
                {
                    // A report declaring more data sets than the dataset has tables indexes past
                    // the last table and the load fails.
                    this.ReportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource(subDSNames[dsCount], _dsReport.Tables[_reportDataSourceIndex].DefaultView));
                    _reportDataSourceIndex++;
                }

                // Records how many tables the main report used; the subreport handler uses this to
                // bound its renaming.
                _reportMasterDataSourceCount = _reportDataSourceIndex;

                // Local reports always open in print layout at 100% zoom; PrintPreviewMode affects
                // only remote reports.
                this.ReportViewer1.DocumentMapCollapsed = true;
                ReportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
                ReportViewer1.ZoomMode = ZoomMode.Percent;
                ReportViewer1.ZoomPercent = 100;

                // The temp file is removed at the end of setup. An exception thrown before this
                // line leaves it in the report root.
                File.Delete(_reportRoot + _reportTempFile);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }

        }
        
        /// <summary>
        /// Builds the server report's parameter list from _reportParms and the server's own
        /// parameter definitions. Entries not named dynamicparam pass through by name; the rest are
        /// matched by position to the server's non-rpt parameters and converted by their data type.
        /// For example, with server parameters A (String), RptX and B (Float) and entries Foo,
        /// dynamicparam1 = "x" and dynamicparam2 = null, the list sent is Foo, A = "x" and B = "0".
        /// </summary>
        private void SetRemoteParameters(ReportParameterInfoCollection RemoteReportParms)
        {
            string meth = "SetRemoteParameters()";
            try
            {
                // Named entries are added first, then one entry per non-rpt server parameter in
                // server order.
                List<ViewerReportParameter> calcParms = new List<ViewerReportParameter>();
                // Server parameters whose names start with "rpt" (any case) are left out of the
                // positional matching below.
                List<Microsoft.Reporting.WinForms.ReportParameterInfo> repParms = RemoteReportParms.Where(r => !r.Name.ToLower().StartsWith("rpt")).ToList();
                List<WebAPI.Shared.ReportParameterInfo> dynamicParms = new List<WebAPI.Shared.ReportParameterInfo>();
                
                // Entries named "dynamicparam…" are kept in order for positional matching; all
                // other entries are passed by their own names.
                foreach (WebAPI.Shared.ReportParameterInfo dp in _reportParms ?? new List<WebAPI.Shared.ReportParameterInfo>())
                {
                    if (!dp.ParameterName.ToLower().StartsWith("dynamicparam"))
                    {
                        // A null value becomes DBNull's string form, which is an empty string.
                        calcParms.Add(new ViewerReportParameter(dp.ParameterName, dp.ParameterValue != null ? dp.ParameterValue.ToString() : System.DBNull.Value.ToString()));
                    }
                    else
                    {
                        dynamicParms.Add(dp);
                    }
                }

                // d pairs the nth non-rpt server parameter with the nth dynamic entry, so both
                // lists must be in the same order. Fewer dynamic entries than server parameters
                // throws an out-of-range exception.
                int d = 0;
                // Positional matching follows the server's parameter order after rpt parameters
                // are removed.
                foreach (Microsoft.Reporting.WinForms.ReportParameterInfo rpif in repParms)
                {
                    string s = "";
                    switch ((rpif.DataType))
                    {
                        case ParameterDataType.Float:
                            // A null or DBNull float value is sent as "0".
                            s = dynamicParms[d].ParameterValue != System.DBNull.Value && dynamicParms[d].ParameterValue != null ? dynamicParms[d].ParameterValue.ToString() : "0";
                            break;
                        case ParameterDataType.Boolean:
                        case ParameterDataType.DateTime:
                        case ParameterDataType.Integer:
                        case ParameterDataType.String:
                            // A nullable boolean whose state is MissingValidValue is sent as
                            // "False" whatever value was given.
                            if (rpif.State == ParameterState.MissingValidValue && rpif.Nullable && rpif.DataType == ParameterDataType.Boolean)
                            {
                                s = bool.FalseString;
                            }
                            else
                            {
                                // A null here becomes a parameter without a value below, unlike
                                // the Float case, which substitutes "0".
                                s = dynamicParms[d].ParameterValue != System.DBNull.Value && dynamicParms[d].ParameterValue != null ? dynamicParms[d].ParameterValue.ToString() : null;
                            }
                            break;
                    }

                    // A null value produces a parameter with no value set.
                    if (s != null)
                    {
                        calcParms.Add(new ViewerReportParameter(rpif.Name, s));
                    }
                    else
                    {
                        // This constructor gives the parameter a name and no value.
                        calcParms.Add(new ViewerReportParameter(rpif.Name));
                    }
                    d += 1;

                }
                // Named and positional parameters go to the server in a single call.
                ReportViewer1.ServerReport.SetParameters(calcParms);
                // The 17th entry (index 16) is kept as _RptOther3 and written to the audit record.
                // With 16 or fewer entries an empty string is written.
                if (_reportParms != null && _reportParms.Count >= 17)
                {
                    // A null ParameterValue at index 16 throws here, although the loops above
                    // accept nulls.
                    _RptOther3 = _reportParms[16].ParameterValue.ToString();
                }
                else
                {
                    _RptOther3 = "";
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }

        }

        /// <summary>
        /// Configures the viewer for a server report: URL, network credentials, report path and
        /// data source credentials first, then parameters, the audit row and, when signable, a PDF
        /// render. GetParameters queries the server, so it comes after the URL, credentials and
        /// path are set.
        /// </summary>
        private void RenderRemoteReport()
        {
            string meth = "RenderRemoteReport()";
            string userName = "";
            string password = "";

            try
            {

                // backwards check, should have already been set when opening from folder view
                if (_reportServer.Length == 0)
                    _reportServer = base.SdiParent.appObject.Preferences.GetPreference("ReportServer");


                // Remote mode is set before any ServerReport property below is configured.
                ReportViewer1.ProcessingMode = ProcessingMode.Remote;

                // Corporate parameters override the URL. Otherwise an absolute http or https value
                // is used as is, and anything else is prefixed with the short server name.
                if (rptInfo != null && rptInfo.remoteCorpReportParams != null)
                {
                    // On the corporate path the URL comes straight from ReportInfo, and
                    // _reportServer, which Display set from the same field, is not used.
                    ReportViewer1.ServerReport.ReportServerUrl = new Uri(rptInfo.remoteCorpReportParams.remoteReportUrl);
                }
                else
                {
                    if (_reportServer.StartsWith("http:") || (_reportServer.StartsWith("https:")))
                    {
                        ReportViewer1.ServerReport.ReportServerUrl = new Uri(_reportServer);
                    }
                    else
                    {
                        // The two strings are joined with nothing between them, so one of them has
                        // to supply any separator, and the result must parse as an absolute URI or
                        // the Uri constructor throws.
                        ReportViewer1.ServerReport.ReportServerUrl = new Uri(shortServerName + _reportServer);
                    }
                }

                // Stored preferences supply user name, password and domain only when they were not
                // passed in; anything still missing becomes empty.
                if (ReportingUserName == null && base.SdiParent.appObject.Preferences.GetPreference(366) != null && !base.SdiParent.appObject.Preferences.GetPreference(366).Equals(""))
                {
                    // Preference values are decrypted with the local key from
                    // CryptoService.GetEncryptionKey, whereas values passed to Display were
                    // decrypted with the server's key.
                    ReportingUserName = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), base.SdiParent.appObject.Preferences.GetPreference(366));
                }

                // An empty or missing preference is skipped above, so the name stays null and
                // becomes empty here.
                if (ReportingUserName == null)
                {
                    ReportingUserName = "";
                }

                if (ReportingPassword == null && base.SdiParent.appObject.Preferences.GetPreference(367) != null && !base.SdiParent.appObject.Preferences.GetPreference(367).Equals(""))
                {
                    ReportingPassword = CryptoService.Decrypt(CryptoService.GetEncryptionKey(), base.SdiParent.appObject.Preferences.GetPreference(367));
                }

                if (ReportingPassword == null)
                {
                    ReportingPassword = "";
                }

                if (ReportingDomain == null)
                {
                    // The domain preference is used as stored, without decryption.
                    ReportingDomain = base.SdiParent.appObject.Preferences.GetPreference(368);
                }
                if (ReportingDomain == null)
                {
                    ReportingDomain = "";
                }

                if (rptInfo != null && rptInfo.remoteCorpReportParams != null)
                {
                    // This credential is built again from ReportInfo, decrypting user and password
                    // with the local key; ReportingUserName and ReportingPassword are not used on
                    // this path.
                    System.Net.NetworkCredential rptNetworkUser = new System.Net.NetworkCredential(Tortara.Framework.Cryptography.CryptoService.Decrypt(CryptoService.GetEncryptionKey(), rptInfo.remoteCorpReportParams.remoteReportUser), Tortara.Framework.Cryptography.CryptoService.Decrypt(CryptoService.GetEncryptionKey(), rptInfo.remoteCorpReportParams.remoteReportPassword), rptInfo.remoteCorpReportParams.remoteReportDomain);

                    ReportViewer1.ServerReport.ReportServerCredentials.NetworkCredentials = rptNetworkUser;
                }
                else if (ReportingUserName.Length > 0 && ReportingPassword.Length > 0 && ReportingDomain.Length > 0)
                {
                    // All three values must be non-empty; otherwise no network credential is set
                    // here and the viewer keeps the credentials it already had.
                    System.Net.NetworkCredential rptNetworkUser = new System.Net.NetworkCredential(ReportingUserName, ReportingPassword, ReportingDomain);
                    ReportViewer1.ServerReport.ReportServerCredentials.NetworkCredentials = rptNetworkUser;
                }

                // For remote reports the file name argument is the report's path on the server.
                ReportViewer1.ServerReport.ReportPath = _reportFileName;

                userName = "";
                password = "";


                userName = "";
                password = "";

                // Corporate database credentials are used as given; when one is blank, the
                // matching preference is decrypted with DecryptStringAES instead.
                if (rptInfo != null && rptInfo.remoteCorpReportParams != null)
                {
                    if (!string.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteDatabaseUserName))
                    {
                        userName = rptInfo.remoteCorpReportParams.remoteDatabaseUserName;
                    }
                    else
                    {
                        // Single throws when the preference is absent or appears more than once.
                        userName = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(base.SdiParent.appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBUserForReporting".ToLower()).Single().PreferenceValue);
                    }
                    if (!string.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteDatabasePassword))
                    {
                        password = rptInfo.remoteCorpReportParams.remoteDatabasePassword;
                    }
                    else
                    {
                        password = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(base.SdiParent.appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBPasswordForReporting".ToLower()).Single().PreferenceValue);
                    }
                }
                else
                {
                    // Outside the corporate path both preferences must exist exactly once, or
                    // Single throws and the load fails.
                    userName = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(base.SdiParent.appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBUserForReporting".ToLower()).Single().PreferenceValue);
                    password = Tortara.Framework.Cryptography.CryptoService.DecryptStringAES(base.SdiParent.appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DBPasswordForReporting".ToLower()).Single().PreferenceValue);
                }


                if (rptInfo != null && rptInfo.remoteCorpReportParams != null)
                {
                    // On the corporate path, data source credentials are set only when database
                    // name, user, password and instance are all present.
                    if (!string.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteDatabaseName) && !string.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteDatabasePassword) && !string.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteDatabaseUserName) && !string.IsNullOrWhiteSpace(rptInfo.remoteCorpReportParams.remoteSqlInstanceName))
                    {
                        // Credentials are matched to the server report's data source by the name
                        // CommonDataSource.
                        this.ReportViewer1.ServerReport.SetDataSourceCredentials(new DataSourceCredentials[] {
                        new DataSourceCredentials() { Name = "CommonDataSource" , UserId = userName, Password = password},
                        }
                    );
                    }
                }
                else
                {
                    this.ReportViewer1.ServerReport.SetDataSourceCredentials(new DataSourceCredentials[] {
                        new DataSourceCredentials() { Name = "CommonDataSource" , UserId = userName, Password = password},
                        }
                    );
                }

                Stopwatch sw = Stopwatch.StartNew();
                // GetParameters asks the server for the report's parameter definitions, using the
                // path and credentials set above.
                SetRemoteParameters(ReportViewer1.ServerReport.GetParameters());
                sw.Stop();
                // Timings go to the console only and do not affect the report.
                Console.WriteLine($"SetRemoteParameters took {sw.ElapsedMilliseconds}ms");
                sw.Reset();

                // The audit row is written after parameters are set and before any render. An
                // audit failure propagates and stops the load.
                AuditRunReport();

                if (_signable)
                {
                    // The stopwatch was reset after the parameter timing, so this measures only
                    // the PDF render.
                    sw.Start();
                    string mimeType; string encoding; string extension;
                    Warning[] warnings; string[] streamIds;
                    // PDF bytes are produced only for signable remote reports; btnSave_Click saves
                    // these bytes as the document content.
                    byteViewer = (byte[])ReportViewer1.ServerReport.Render("PDF", null, out mimeType, out encoding, out extension, out streamIds, out warnings);
                    sw.Stop();
                    Console.WriteLine($"ReportViewer1 Render took {sw.ElapsedMilliseconds}ms");
                }


                // Both modes fit the page width; only the layout differs.
                if (PrintPreviewMode)
                {
                    ReportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
                    ReportViewer1.ZoomMode = ZoomMode.PageWidth;
                }
                else
                {
                    ReportViewer1.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.Normal);
                    ReportViewer1.ZoomMode = ZoomMode.PageWidth;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }


        /// <summary>
        /// Writes one audit row for this run through the remote data service; the returned data is
        /// not read. _RptOther3 must not be null because ToString is called on it, and
        /// SetRemoteParameters assigns it just before this call.
        /// </summary>
        private void AuditRunReport()
        {

            string meth = "AuditRunReport";
            try
            {
                DataSet auditResult = new DataSet();
                auditResult = Task.Run(() => WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("common_audit_save_p", false, new object[] { 1, 90, 1, "Run Reports",
                null, _reportId, _reportId.ToString(), null, null, _RptOther3.ToString(), null, null, SdiParent.appObject.UserID.ToString()})).Result;

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
            
        }

        /// <summary>
        /// Holds Display's arguments as passed.
        /// </summary>
        private object[] args;
        private DataView _dsTable0DataView;
        /// <summary>
        /// Set in Display from the current server name.
        /// </summary>
        private string shortServerName;
        private DataSet dsFiltered;

        /// <summary>
        /// Type 1 is the only local type; 0, 2 and any other value take the remote path, including
        /// a type left at 0 when positional arguments carry no type.
        /// </summary>
        private void LoadReport()
        {
            string meth = "LoadReport()";
            try
            {
                switch (_reportType)
                {

                    case 1: // local
                        RenderLocalReport();
                        break;
                    default: // networked
                        RenderRemoteReport();
                        break;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }
      

        /// <summary>
        /// Saves the PDF bytes from the last signable remote render as a document, after an
        /// optional patient association and a description prompt. Errors are shown, not thrown.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string meth = "btnSave_Click";
            try
            {
                bool saveReport = false;
                // determine if patient or clinic document
                if ((rptInfo != null) && (rptInfo.patientReport && (!rptInfo.remoteReport)))
                {
                    DialogResult result = MessageBox.Show("This report seems to be associated with patient " + rptInfo.patientDisplayId.ToString() + ". Would you like to link this saved report as this patients document? (Clicking NO will link the report as a clinic document)", "Associate with patient?", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                    {
                        // Yes keeps the patient id from ReportInfo on the saved document.
                        _docAssociationTypeId = 1; // patient
                        _docTypeId = 10007; // generic patient document template
                        saveReport = true;
                    }
                    else if (result == DialogResult.No)
                    {
                        _docAssociationTypeId = 2; // report_id
                        _docTypeId = 10006; // generic clinic document template
                        // Choosing No clears the patient link on the shared ReportInfo, so later
                        // saves from this window are also saved as clinic documents.
                        rptInfo.patientReport = false;
                        rptInfo.patientId = 0;
                        rptInfo.patientDisplayId = "";
                        saveReport = true;
                    }
                }
                else
                {
                    saveReport = true;
                }

                if (saveReport)
                {
                    // prompt for document description
                    var inputValue = new BaseTextInputForm("Description: ", "Please Enter a description for this document", this._reportTitle.ToString());
                    inputValue.ShowDialog();
                    // Any result other than OK skips saving; OK with an empty description still
                    // saves.
                    if (inputValue.DialogResult == DialogResult.OK)
                    {
                        string documentDescription = inputValue.InputValue;
                        int pkid = 0;
                        int pkidToSolsalio = 0;
                        string documentSQLInstanceName = base.SdiParent.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                        string CurrentDocumentDBName = base.SdiParent.appObject.Preferences.GetPreference("CurrentDocumentDBName");
                        // The size limit is used only by the size check after the save.
                        double linkDocumentDatabaseLimitInMB = base.SdiParent.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");
                        // Task.Run(...).Result blocks the window's thread until the service
                        // returns; a failure arrives as an AggregateException and is shown by the
                        // general catch.
                        pkidToSolsalio = Task.Run(() =>
                        {
                            // save to Solsalio Patient Chart
                            string serverName = base.SdiParent.appObject.Server;
                            // Trim('/') removes slashes only at the ends of the title, so
                            // "/Sales/Monthly/" becomes "Sales/Monthly". RawData is null when no
                            // PDF was rendered.
                            var document = new WebAPI.Shared.DocumentManagement.Document
                            {
                                Id = 0, RawData = this.byteViewer, Name = this._reportTitle.ToString().Trim('/'),
                                PatientId = rptInfo.patientId, MimeType = ".pdf", Secure = false,
                                LinkedById = base.SdiParent.appObject.UserID, TypeId = _docTypeId, SubtypeId = rptInfo.documentSubtypeId,
                                Active = true, Deleted = false, StorageDatabaseName = CurrentDocumentDBName, SQLInstanceName = documentSQLInstanceName,
                                UserId = base.SdiParent.appObject.UserID, AssociationTypeId = _docAssociationTypeId, Description = documentDescription
                            };
                            return WebAPI.Client.ServiceWrappers.DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(serverName, document, null);

                        }).Result;

                        // This call sends a document with the same field values; its result
                        // becomes pkid, which the relationship update, the size check and the
                        // success test all use.
                        pkid = Task.Run(() =>
                        {
                            string serverName = base.SdiParent.appObject.Server;
                            var document = new WebAPI.Shared.DocumentManagement.Document
                            {
                                Id = 0, RawData = this.byteViewer, Name = this._reportTitle.ToString().Trim('/'),
                                PatientId = rptInfo.patientId, MimeType = ".pdf", Secure = false,
                                LinkedById = base.SdiParent.appObject.UserID, TypeId = _docTypeId, SubtypeId = rptInfo.documentSubtypeId,
                                Active = true, Deleted = false, StorageDatabaseName = CurrentDocumentDBName, SQLInstanceName = documentSQLInstanceName,
                                UserId = base.SdiParent.appObject.UserID, AssociationTypeId = _docAssociationTypeId, Description = documentDescription
                            };
                            return WebAPI.Client.ServiceWrappers.DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(serverName, document, null);
                        }).Result;
                        // The two identifiers returned above are passed as document id and
                        // template id, in that order.
                        UpdateDocumentRelationships(pkid, pkidToSolsalio);
                        // calling from here since document saving is already taking place in the provider
                        var docCheckSize = new Common.Forms.Document(base.SdiParent.Server, pkid, documentSQLInstanceName, CurrentDocumentDBName, linkDocumentDatabaseLimitInMB, base.SdiParent.appObject.UserID);
                        // The check object is built from pkid and the document storage preferences
                        // read above.
                        docCheckSize.Save();
                        // A negative id is reported as a failed save.
                        if (pkid >= 0)
                        {
                            // After a No answer patientReport is already false, so the clinic
                            // message is shown.
                            if (rptInfo.patientReport)
                            {
                                MessageBox.Show("Report: " + rptInfo.reportTitle.ToString() + " has been successfully saved and is now available in the document manager linked under patient: " + rptInfo.patientDisplayId.ToString(), "Report Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            else
                            {
                                MessageBox.Show("Report: " + rptInfo.reportTitle.ToString() + " has been successfully saved and is now available in the document manager linked as a clinic document", "Report Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Report was not saved, Please try again or contact Solsalio Support for assistance", "Report Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("No description was entered for this document and it was not saved or linked. Please save and link the document again and provide a description", "Document Not Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                Tortara.Framework.Common.Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex));

            }
            catch (System.Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex));
            }
        }

        /// <summary>
        /// Records the link between the two saved ids through the remote data service; the returned
        /// data is not read.
        /// </summary>
        private void UpdateDocumentRelationships(int documentId, int templateId)
        {

            string meth = "UpdateDocumentRelationships";
            try
            {
                DataSet updateResult = new DataSet();
                updateResult = Task.Run(() => WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("document_relationship_save_p", false, new object[] { documentId, templateId, 1 })).Result;

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, meth);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, sex);

            }
            catch (System.Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, meth, ex);
            }
        }

        /// <summary>
        /// CancelRendering runs before the disposing check, so it runs on every Dispose call,
        /// including one with disposing false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // A timeout of -1 waits for rendering to stop before the viewer is disposed.
            this.ReportViewer1.CancelRendering(-1);

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

    }

}

/*
 * Lists completed assessments fetched through ASAMHelper for a date range, lets the user narrow
 * them by assessment type and patient ID, and for the selected one saves reports, assessment data
 * and scores locally or opens them for viewing. Display and RefreshScreen share one pipeline:
 * SetControls builds the service credentials, LoadListAndCombos loads the type list, RetrieveData
 * fetches the assessments with the locally saved keys and document mappings, MapData turns those
 * into per-row present flags and document ids, and FilterGrid narrows the list and binds it. The
 * current grid row, held in _currentRow, drives SetButtonState and every action handler. Each Get
 * action saves through ASAMHelper and then calls RefreshScreen so flags and buttons match what was
 * saved, while View actions open a viewer document through MainSDIForm.ShowDoc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using static Tortara.Framework.Common.Forms.Grid;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Users;
using Tortara.Framework.WebAPI.Shared.Classes.Users;
using Xceed.Grid;
using Janus.Windows.CalendarCombo;
using System.Threading.Tasks;
using Tortara.Framework.Report;
using Solsalio.Integration.ASAM_Continuum;
using Solsalio.Integration.ASAM_Continuum.Models;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using CommonMethods = Tortara.Framework.Common.CommonMethods;
using App = Tortara.Framework.Common.Forms.App;
using Document = Tortara.Framework.WebAPI.Shared.DocumentManagement.Document;
using ImageViewer = Tortara.Framework.Common.Forms.Grid.ImageViewer;

namespace Solsalio.Client
{
    public partial class ASAMAssessmentManager : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Class name pushed with the method name onto every wrapped or rethrown TortaraException's
        /// call stack. It is a public, non-constant field, so anything that reassigns it changes
        /// what later errors report.
        /// </summary>
        public string CLASS_NAME = "ASAMAssessmentManager";
        private int? _prevPatientID = null;
        /// <summary>
        /// Assessment types behind the type combo and behind MapData's display-name lookup.
        /// LoadListAndCombos puts an (All) entry with an empty WellKnownName first, which
        /// FilterGrid treats as no type filter. The list is only rebuilt when the service returns
        /// at least one type, so an empty answer keeps the previous contents.
        /// </summary>
        private List<AssessmentTypeModel> _assessmentTypes = new List<AssessmentTypeModel>();
        /// <summary>
        /// The grid's current data row as of the last rebind or position change, or null when there
        /// is none. SetButtonState, LoadCurrentAssessment and the action handlers read key and flag
        /// cells from it, so it has to be reread after every rebind, which Display, RefreshScreen
        /// and cm_PositionChanged do.
        /// </summary>
        private Xceed.Grid.DataRow _currentRow = null;
        private bool isTab = false;
        /// <summary>
        /// True while Display runs. It keeps RefreshScreen from reloading and keeps
        /// cm_PositionChanged from reacting to the binding Display performs itself; Display sets it
        /// false as its last step.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Set by the Refresh button and never cleared in this class. Once true, SetControls stops
        /// resetting the date range, so dates the user picked survive every later refresh,
        /// including those triggered by opening a document.
        /// </summary>
        private bool needsRefresh = false;
        protected CurrencyManager cm;
        protected DataRowView currentRowView = null;
        /// <summary>
        /// Identity and credentials passed to every ASAMHelper call that reaches the assessment
        /// service; SetControls rebuilds it on each call.
        /// </summary>
        private UserModel _user;
        /// <summary>
        /// Service base address, read from the ASAMUrl preference in SetControls and passed next to
        /// _user on each service call.
        /// </summary>
        private string _baseUrl;
        /// <summary>
        /// Assessments from the service after MapData has set their flags and names. FilterGrid
        /// narrows this same list in place and binds it, so after a bind it holds exactly the rows
        /// the grid shows.
        /// </summary>
        private List<CompletedAssessmentModel> _completedAssessments;
        /// <summary>
        /// Mappings loaded by RetrieveData: Item1 is an assessment key, Item2 the detail report
        /// document id and Item3 the narrative report document id. MapData reads 0 in either id as
        /// no report of that kind.
        /// </summary>
        private List<Tuple<Guid, int, int>> _asamDocIdTuple;
        /// <summary>
        /// Keys of assessments whose data, score summary and score detail have already been saved,
        /// one list each; MapData turns membership in each list into the matching present flag.
        /// </summary>
        private List<Guid> _savedAssessments;
        private List<Guid> _savedScoreSummaries;
        private List<Guid> _savedScoreDetail;
        /// <summary>
        /// Binding source shared by every rebind. BindGrid creates it once and swaps its
        /// DataSource, detaching cm_PositionChanged while it does.
        /// </summary>
        private BindingSource bs;
        /// <summary>
        /// Cell viewers for the three saved-data flag columns and the two report flag columns.
        /// InitCellImageViewer replaces the placeholders InitForm creates, and InitGrid runs
        /// afterwards so the columns get the replacements.
        /// </summary>
        private ImageViewer cellImageDataViewer;
        private ImageViewer cellImageReportViewer;

        /// <summary>
        /// Set false in InitForm; nothing in this class sets it true.
        /// </summary>
        protected virtual bool DocumentTypesLoaded { get; private set; }


        #region "Constructor"
        // Constructor
        public ASAMAssessmentManager()
        {
            // Builds the designer controls only; loading waits for Display, which casts SdiParent
            // to MainForm and so needs the form already hosted.
            InitializeComponent();
        }
        #endregion

        #region "Init"
        /// <summary>
        /// Prepares the grid: cell viewers first, then columns, because InitGrid assigns the
        /// viewers to its columns. Only Display calls it, so RefreshScreen rebinds data without
        /// rebuilding columns.
        /// </summary>
        private void InitForm()
        {
            string sCurrentMethod = "InitForm";
            try
            {
                IsPatientAware = true;
                Cursor = Cursors.WaitCursor;
                // Placeholders so the viewer fields are never null; InitCellImageViewer overwrites
                // both immediately after.
                cellImageDataViewer = new ImageViewer(0, 0);
                cellImageReportViewer = new ImageViewer(0, 0);
                InitCellImageViewer();
                InitGrid();
                DocumentTypesLoaded = false;
            }
            catch (TortaraException NetaExc)
            {
                // Exceptions are handled the same way throughout. A TortaraException gets this
                // method pushed onto its call stack and is rethrown; anything else is wrapped with
                // the class and method name. Only event handlers call Error.Show, so each failure
                // is shown once.
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region "UI Tasks"



        /// <summary>
        /// Enables toolbar items from the current row's present flags, its patient ID, its type and
        /// the user's add and edit permissions. Convert.ToInt32 reads a null flag cell as 0, so a
        /// missing flag counts as absent.
        /// </summary>
        private void SetButtonState()
        {
            string sCurrentMethod = "SetButtonState";
            try
            {
                // With no current row only Get Data, View Data and View Summary are disabled;
                // Create New keeps whatever state it had before.
                var isNewRow = _currentRow == null;
                if (!isNewRow)
                {
                    // Add permission governs Create New and edit permission governs the whole Get
                    // Data menu, both checked against this form's SecurityObjectID.
                    var allowAdd = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(Convert.ToInt16(1), SecurityObjectID);
                    var allowEdit = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(Convert.ToInt16(1), SecurityObjectID);
                    btnGetData.Enabled = allowEdit;
                    btnCreateNew.Enabled = allowAdd;
                    btnViewData.Enabled = true;
                    // A row whose PatientProviderId is null can neither fetch nor open reports,
                    // whatever its flags say.
                    var noPatientProvId = _currentRow.Cells["PatientProviderId"].Value == null;
                    var detailReportPresent = Convert.ToInt32(_currentRow.Cells["DetailReportPresent"].Value) > 0;
                    var narrativeReportPresent = Convert.ToInt32(_currentRow.Cells["NarrativeReportPresent"].Value) > 0;
                    var assessmentDataPresent = Convert.ToInt32(_currentRow.Cells["AssessmentDataPresent"].Value) > 0;
                    var scoreSummmaryPresent = Convert.ToInt32(_currentRow.Cells["ScoreSummaryPresent"].Value) > 0;
                    var scoreDetailPresent = Convert.ToInt32(_currentRow.Cells["ScoreDetailPresent"].Value) > 0;
                    // string.Format turns a null Type into an empty string so the comparison
                    // cannot throw; only the exact ComprehensiveAssessment type enables the
                    // narrative and score detail Get items.
                    var isComprehensive = string.Format("{0}", _currentRow.Cells["Type"].Value) == "ComprehensiveAssessment";

                    // isNewRow is false inside this branch, so the outcome rests on the flag and
                    // the patient ID. Example: DetailReportPresent 1 with a patient ID disables
                    // Get Detail Report and enables View Detail Report; flag 0 with a patient ID
                    // does the reverse; a null patient ID disables both.
                    if (isNewRow || detailReportPresent || noPatientProvId)
                    {
                        btnGetReport.Enabled = false;
                        btnViewDetailReport.Enabled = detailReportPresent && (!noPatientProvId && !isNewRow);
                    }
                    else
                    {
                        btnGetReport.Enabled = true;
                        btnViewDetailReport.Enabled = false;
                    }

                    // Same rule as the detail report, but fetching a narrative report also needs a
                    // comprehensive assessment: a triage row with no narrative report gets neither
                    // item enabled.
                    if (isNewRow || narrativeReportPresent || noPatientProvId)
                    {
                        btnGetNarrativeReport.Enabled = false;
                        btnViewNarrativeReport.Enabled = narrativeReportPresent && (!noPatientProvId && !isNewRow);
                    }
                    else
                    {
                        btnGetNarrativeReport.Enabled = isComprehensive;
                        btnViewNarrativeReport.Enabled = false;
                    }

                    // Each View item for saved data needs its present flag and a patient ID. The
                    // matching Get items stay enabled even when data exists, because their
                    // handlers ask before overwriting.
                    if (assessmentDataPresent)
                    {
                        btnViewAssessmentData.Enabled = assessmentDataPresent && (!noPatientProvId && !isNewRow);
                    }
                    else
                    {
                        btnViewAssessmentData.Enabled = false;
                    }

                    if (scoreSummmaryPresent)
                    {
                        btnViewScoreSummary.Enabled = scoreSummmaryPresent && (!noPatientProvId && !isNewRow);
                    }
                    else
                    {
                        btnViewScoreSummary.Enabled = false;
                    }

                    if (scoreDetailPresent)
                    {
                        btnViewScoreDetail.Enabled = scoreDetailPresent && (!noPatientProvId && !isNewRow);
                    }
                    else
                    {
                        btnViewScoreDetail.Enabled = false;
                    }

                    // Score detail can be fetched again for any comprehensive row whether or not
                    // it is saved; btnGetScoreDetail_Click prompts before overwriting.
                    btnGetScoreDetail.Enabled = isComprehensive;
                    btnViewSummary.Enabled = true;
                }
                else
                {
                    btnGetData.Enabled = false;
                    btnViewData.Enabled = false;
                    btnViewSummary.Enabled = false;
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        /// <summary>
        /// Fetches completed assessments between the two calendar dates and, when the service
        /// returns a list, the local lookups MapData needs. A null list leaves the lookups and the
        /// bound grid as they were, since FilterGrid does nothing on null.
        /// </summary>
        private void RetrieveData()
        {
            string sCurrentMethod = "RetrieveData";
            try
            {
                // Each service call runs through Task.Run and then blocks on Result. The async
                // work then continues on a thread-pool thread instead of posting back to the
                // blocked UI thread, so this wait cannot deadlock on the Windows Forms
                // synchronization context. The screen still freezes until every call returns, and
                // any failure arrives wrapped in an AggregateException. The catch below then wraps
                // that in a TortaraException.
                _completedAssessments = Task.Run(() => ASAMHelper.ASAMGetOrgAssessments(_user, _baseUrl, (DateTime)dteFromDate.BindableValue, (DateTime)dteToDate.BindableValue, true)).Result;
                // The four lookups are reloaded together and only with a non-null result, so the
                // flags MapData computes always come from one consistent read of the local store.
                if (_completedAssessments != null)
                {
                    _asamDocIdTuple = Task.Run(() => ASAMHelper.GetAssessmentDocMappings()).Result;
                    _savedAssessments = Task.Run(() => ASAMHelper.GetSavedAssessmentGuids()).Result;
                    _savedScoreSummaries = Task.Run(() => ASAMHelper.GetSavedScoreSummaryGuids()).Result;
                    _savedScoreDetail = Task.Run(() => ASAMHelper.GetSavedScoreDetailGuids()).Result;

                    // MapData needs _assessmentTypes already loaded, which is why
                    // LoadListAndCombos runs before this method in Display and RefreshScreen.
                    _completedAssessments = MapData(_completedAssessments);
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets each assessment's present flags, document ids and display name by matching its
        /// AssessmentKey against the lookups from RetrieveData. The objects passed in are changed
        /// in place and returned in a new list in the same order.
        /// </summary>
        private List<CompletedAssessmentModel> MapData(List<CompletedAssessmentModel> assessments)
        {
            string sCurrentMethod = "MapData";
            try
            {
                var orgAssessments = new List<CompletedAssessmentModel>();

                foreach (var assessment in assessments)
                {
                    // Maps the service's type name to its display name; with no matching type
                    // FirstOrDefault gives null and the Assessment Type cell is blank. An
                    // assessment with an empty Type would match the (All) entry.
                    var assessmentDisplayName = _assessmentTypes.Where(displayName => displayName.WellKnownName == assessment.Type).Select(displayName => displayName.DisplayName);
                    // When several mappings share a key, FirstOrDefault below takes the first.
                    // Example: a mapping (key, 0, 57) gives DetailReportPresent 0 and
                    // NarrativeReportPresent 1 with ReportNarrativeDocId 57.
                    var docId = _asamDocIdTuple.Where(docment_id => docment_id.Item1 == assessment.AssessmentKey).Select(docment_id => docment_id.Item2);
                    var docNarId = _asamDocIdTuple.Where(docment_id => docment_id.Item1 == assessment.AssessmentKey).Select(docment_id => docment_id.Item3);
                    var present = _savedAssessments.Where(saved => saved == assessment.AssessmentKey);
                    var scorePresent = _savedScoreSummaries.Where(score => score == assessment.AssessmentKey);
                    var detailPresent = _savedScoreDetail.Where(detail => detail == assessment.AssessmentKey);

                    // FirstOrDefault on ints returns 0 with no match, so 0 covers both no mapping
                    // and a mapping without a detail document. The document id property is left
                    // untouched when the report is absent.
                    if (docId.FirstOrDefault() != 0)
                    {
                        assessment.DetailReportPresent = 1;
                        assessment.ReportDetailDocId = docId.FirstOrDefault();
                    }
                    else
                    {
                        assessment.DetailReportPresent = 0;
                    }

                    if (docNarId.FirstOrDefault() != 0)
                    {
                        assessment.NarrativeReportPresent = 1;
                        assessment.ReportNarrativeDocId = docNarId.FirstOrDefault();
                    }
                    else
                    {
                        assessment.NarrativeReportPresent = 0;
                    }


                    // A Guid sequence yields Guid.Empty when nothing matches, so any other value
                    // means the key is in the saved list.
                    if (present.FirstOrDefault() != Guid.Empty)
                    {
                        assessment.AssessmentDataPresent = 1;
                    }
                    else
                    {
                        assessment.AssessmentDataPresent = 0;
                    }

                    if (scorePresent.FirstOrDefault() != Guid.Empty)
                    {
                        assessment.ScoreSummaryPresent = 1;
                    }
                    else
                    {
                        assessment.ScoreSummaryPresent = 0;
                    }

                    if (detailPresent.FirstOrDefault() != Guid.Empty)
                    {
                        assessment.ScoreDetailPresent = 1;
                    }
                    else
                    {
                        assessment.ScoreDetailPresent = 0;
                    }

                    // Set last; the Assessment Type column, the viewer titles and GetReport's
                    // default description and document name all come from this value.
                    assessment.AssessmentName = assessmentDisplayName.FirstOrDefault();
                    orgAssessments.Add(assessment);
                }

                return orgAssessments;
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region "Controls Binding"
        /// <summary>
        /// Loads and shows the screen. Order matters: SetControls builds _user and _baseUrl for the
        /// next two calls, LoadListAndCombos fills the types MapData uses inside RetrieveData,
        /// InitForm creates columns before FilterGrid binds, and CaptureGridEvents then wires the
        /// new template cells. The arguments are not read.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string sCurrentMethod = "Display";
            try
            {
                // Keeps RefreshScreen and cm_PositionChanged idle during setup; the position
                // change raised by binding is therefore ignored and the current row is read
                // explicitly below.
                isLoading = true;
                MainSDIForm = (MainForm)SdiParent;
                SetControls();
                LoadListAndCombos();
                RetrieveData();
                InitForm();
                FilterGrid();
                CaptureGridEvents();
                // Read here because cm_PositionChanged skipped the update while isLoading was
                // true.
                _currentRow = (Xceed.Grid.DataRow)grdAssessments.CurrentRow;
                Show();
                SetButtonState();
                // Highlights the first row in sorted order when there is one; with an empty grid
                // nothing is selected and the row actions stay as SetButtonState left them.
                if (grdAssessments.DataRows.Count > 0)
                {
                    var row = grdAssessments.GetSortedDataRows(false);
                    grdAssessments.SelectedRows.Add(row[0]);
                }
                // Passes the title given to the AssessmentName column in InitGrid, so renaming
                // that title means changing both places.
                this.grdAssessments.ResizeGridColumns("Assessment Type");
                isLoading = false;
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }

        }

        /// <summary>
        /// Same sequence as the string overload, and equally ignores its arguments; a change to one
        /// should be mirrored in the other.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string sCurrentMethod = "Display";
            try
            {
                isLoading = true;
                MainSDIForm = (MainForm)SdiParent;
                SetControls();
                LoadListAndCombos();
                RetrieveData();

                InitForm();
                FilterGrid();

                CaptureGridEvents();
                _currentRow = (Xceed.Grid.DataRow)grdAssessments.CurrentRow;

                Show();
                SetButtonState();
                if (grdAssessments.DataRows.Count > 0)
                {
                    var row = grdAssessments.GetSortedDataRows(false);
                    grdAssessments.SelectedRows.Add(row[0]);
                }
                this.grdAssessments.ResizeGridColumns("Assessment Type");
                isLoading = false;
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }
        /// <summary>
        /// Refreshes the filter defaults and the service credentials. It runs on every Display and
        /// on RefreshScreen when NeedsPatientRefresh is set.
        /// </summary>
        private void SetControls()
        {
            string sCurrentMethod = "SetControls";
            try
            {
                // Dates reset only until the Refresh button has been used. Example: a
                // DefaultDateRangeForDocumentManager value of 30 puts the from date 30 days before
                // today and the to date at midnight starting tomorrow, so all of today falls
                // inside the range.
                if (!needsRefresh)
                {
                    this.dteFromDate.Value = DateTime.Today.AddDays(-((App)MainSDIForm.appObject).Preferences.GetIntPreference("DefaultDateRangeForDocumentManager"));
                    this.dteToDate.Value = DateTime.Today.AddDays(1);
                }
                // The patient filter returns to the application's current client on every call,
                // replacing any ID typed in or picked with the search button.
                this.txtPatientId.Text = ((App)MainSDIForm.appObject).currentClientDisplayID;
                // RetrieveUserModel reads MainSDIForm, so Display assigns MainSDIForm before
                // calling this method.
                _user = RetrieveUserModel();
                _baseUrl = ((App)MainSDIForm.appObject).Preferences.GetPreference("ASAMUrl");
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        /// <summary>
        /// Clear current selection and get all data available as per 
        /// filters applied.
        /// </summary>
        public override void RefreshScreen()
        {
            string sCurrentMethod = "RefreshScreen";
            try
            {
                // NeedsPatientRefresh is a base-class flag; the document openers set it before
                // calling here, so opening a report also resets the patient filter, the
                // credentials and, until Refresh has been used, the dates.
                if (NeedsPatientRefresh)
                {
                    SetControls();
                }
                if (!isLoading)
                {
                    // Outside of Display this reruns the load, fetch and filter steps without
                    // rebuilding columns, then sets the buttons for whichever row is current after
                    // the rebind.
                    base.RefreshScreen();
                    LoadListAndCombos();
                    RetrieveData();
                    FilterGrid();
                    _currentRow = (Xceed.Grid.DataRow)grdAssessments.CurrentRow;
                    SetButtonState();
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        /// <summary>
        /// Narrows _completedAssessments by the chosen type and the patient ID text, then binds it.
        /// The list is replaced rather than copied, so a wider filter only takes effect after
        /// RetrieveData refetches; each caller here fetches first.
        /// </summary>
        private void FilterGrid()
        {
            var sCurrentMethod = "BindControls()";
            try
            {
                if (_completedAssessments != null)
                {
                    // SelectedValue is the chosen entry's WellKnownName; (All) and no selection
                    // both give an empty string and skip the type filter.
                    string assessTypeName = (this.cboAssessType.SelectedValue ?? "").ToString();
                    string patientDisplayId = (this.txtPatientId.Text).ToString();
                    if (assessTypeName != "")
                    {
                        // Example: choosing the entry whose WellKnownName is
                        // ComprehensiveAssessment keeps only rows with exactly that Type.
                        _completedAssessments = _completedAssessments.Where(assessments => assessments.Type == assessTypeName).ToList();
                    }

                    // The comparison is ordinal and case-sensitive against PatientProviderId, and
                    // the text box upper-cases what is typed. An empty box keeps every patient.
                    if (patientDisplayId != "")
                    {
                        _completedAssessments = _completedAssessments.Where(assessments => assessments.PatientProviderId == patientDisplayId).ToList();
                    }

                    // Binding runs even when the filters remove every row, which leaves an empty
                    // grid.
                    BindGrid();
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }


        /// <summary>
        /// Handles the CurrentChanged event of the binding source.
        /// Updates the button state for the current row.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cm_PositionChanged(object sender, EventArgs e)
        {
            string sMethod = "cm_PositionChanged()";
            try
            {
                // This overload is the event handler, so it ends errors with Error.Show; the work
                // happens in the parameterless overload, which rethrows.
                cm_PositionChanged();
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(this.CLASS_NAME, sMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", this.CLASS_NAME, sMethod, SqlExc));
            }
            catch (System.Exception orExc)
            {
                Error.Show(new TortaraException("", this.CLASS_NAME, sMethod, orExc));
            }
        }
        #endregion

        #region "Load DropDowns or Lists"
        /// <summary>
        /// Fetches assessment types and rebuilds the combo source with (All) first. It is public
        /// but depends on _user and _baseUrl from SetControls.
        /// </summary>
        public void LoadListAndCombos()
        {
            string sCurrentMethod = "LoadListAndCombos()";
            try
            {
                // Like RetrieveData, this blocks on Task.Run(...).Result, so the screen does not
                // respond until the type list arrives.
                var assessmentTypes = Task.Run(() => ASAMHelper.ASAMGetAssessmentTypes(_user, _baseUrl)).Result;
                if (assessmentTypes.Count > 0)
                {
                    this._assessmentTypes.Clear();
                    // The empty WellKnownName of this entry is what FilterGrid reads as no type
                    // filter.
                    AssessmentTypeModel all = new AssessmentTypeModel() { DisplayName = "(All)", WellKnownName = string.Empty };
                    this._assessmentTypes.Add(all);
                    this._assessmentTypes.AddRange(assessmentTypes);
                    // The same list instance is rebound each time; DisplayMember shows the
                    // friendly name and ValueMember makes SelectedValue the service type name that
                    // FilterGrid compares.
                    this.cboAssessType.DataSource = this._assessmentTypes;
                    this.cboAssessType.DisplayMember = "DisplayName";
                    this.cboAssessType.ValueMember = "WellKnownName";
                }
                else
                {
                    // Loading continues after this message; on a first load the type list is then
                    // empty and MapData leaves every AssessmentName null.
                    MessageBox.Show($"Unable to pull assessment type list. Please check user has valid email. If issue persists contact your supervisor about this site's configuration settings.", "Error", MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }

        }
        #endregion


        /// <summary>
        /// Builds the identity sent with service calls from site preferences (EHR id, organization
        /// id, API key) and the signed-in user's profile, whose display ID becomes Username and
        /// whose email address becomes Email.
        /// </summary>
        private UserModel RetrieveUserModel()
        {
            string sCurrentMethod = "RetrieveUserModel";
            try
            {
                
                var userProfile = Task.Run(() => UserProfileServiceWrapper.GetSolsalioUserProfile(((App)MainSDIForm.appObject).UserID)).Result;

                return new UserModel() 
                { 
                    EhrId = ((App)MainSDIForm.appObject).Preferences.GetPreference("ASAMEhrId"),
                    OrganizationId = ((App)MainSDIForm.appObject).Preferences.GetPreference("OrganizationID"),
                    ApiKey = ((App)MainSDIForm.appObject).Preferences.GetPreference("ASAMApiKey"),
                    UserId = ((App)MainSDIForm.appObject).UserID.ToString(),
                    Username = userProfile.DisplayID,
                    Email = userProfile.EmailAddress
                };
            }
            catch (TortaraException Exc)
            {
                Exc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw Exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        #region "Init Grid"
        /// <summary>
        /// Initializes the assessment grid columns and assigns the cell viewers.
        /// </summary>
        private void InitGrid()
        {
            string sCurrentMethod = "InitGrid";
            try
            {
                // Clearing bindings, rows and columns first lets this run on a grid that already
                // has a layout and data.
                this.groupByRow1.Visible = false;
                this.grdAssessments.DataBindings.Clear();
                this.grdAssessments.DataRows.Clear();
                this.grdAssessments.Columns.Clear();

                // Each field name must match a CompletedAssessmentModel property for binding, and
                // the same names are used to read cells in SetButtonState, LoadCurrentAssessment,
                // CaptureGridEvents and the viewers.
                var assessmentKey = new Xceed.Grid.DataBoundColumn("AssessmentKey");
                var compTimeStamp = new Xceed.Grid.DataBoundColumn("CompletedTimeStamp");
                var patientKey = new Xceed.Grid.DataBoundColumn("PatientKey");
                var patientProviderId = new Xceed.Grid.DataBoundColumn("PatientProviderId");
                var type = new Xceed.Grid.DataBoundColumn("Type");
                var assessmentName = new Xceed.Grid.DataBoundColumn("AssessmentName");
                var detailReportPresent = new Xceed.Grid.DataBoundColumn("DetailReportPresent");
                var narrativeReportPresent = new Xceed.Grid.DataBoundColumn("NarrativeReportPresent");
                var reportDetailDocId = new Xceed.Grid.DataBoundColumn("ReportDetailDocId");
                var reportNarrativeDocId = new Xceed.Grid.DataBoundColumn("ReportNarrativeDocId");
                var assessmentDataPresent = new Xceed.Grid.DataBoundColumn("AssessmentDataPresent");
                var scoreSummaryPresent = new Xceed.Grid.DataBoundColumn("ScoreSummaryPresent");
                var scoreDetailPresent = new Xceed.Grid.DataBoundColumn("ScoreDetailPresent");


                // Hidden columns still carry the keys, Type and document ids that handlers read
                // from the row, so removing one breaks those reads even though the user never sees
                // it.
                assessmentKey.Visible = false;
                compTimeStamp.Visible = true;
                compTimeStamp.Title = "Completed On";

                patientKey.Visible = false;

                patientProviderId.Visible = true;
                patientProviderId.Title = "Patient ID";

                type.Visible = false;

                assessmentName.Visible = true;
                assessmentName.Title = "Assessment Type";

                detailReportPresent.Visible = true;
                detailReportPresent.Title = "Detail Report";
                // The two report flag columns use the report viewer and the three saved-data flag
                // columns use the data viewer, both produced by InitCellImageViewer.
                detailReportPresent.CellViewer = cellImageReportViewer;

                narrativeReportPresent.Visible = true;
                narrativeReportPresent.Title = "Narrative Report";
                narrativeReportPresent.CellViewer = cellImageReportViewer;

                reportDetailDocId.Visible = false;
                reportNarrativeDocId.Visible = false;

                assessmentDataPresent.Visible = true;
                assessmentDataPresent.Title = "Assessment";
                assessmentDataPresent.CellViewer = cellImageDataViewer;

                scoreSummaryPresent.Visible = true;
                scoreSummaryPresent.Title = "Score Summary";
                scoreSummaryPresent.CellViewer = cellImageDataViewer;

                scoreDetailPresent.Visible = true;
                scoreDetailPresent.Title = "Score Detail";
                scoreDetailPresent.CellViewer = cellImageDataViewer;

                // Columns are added with the flag and document id columns first and the
                // identifying columns last.
                grdAssessments.Columns.Add(detailReportPresent);
                grdAssessments.Columns.Add(narrativeReportPresent);
                grdAssessments.Columns.Add(reportDetailDocId);
                grdAssessments.Columns.Add(reportNarrativeDocId);
                grdAssessments.Columns.Add(assessmentDataPresent);
                grdAssessments.Columns.Add(scoreSummaryPresent);
                grdAssessments.Columns.Add(scoreDetailPresent);
                grdAssessments.Columns.Add(assessmentKey);
                grdAssessments.Columns.Add(compTimeStamp);
                grdAssessments.Columns.Add(patientKey);
                grdAssessments.Columns.Add(patientProviderId);
                grdAssessments.Columns.Add(type);
                grdAssessments.Columns.Add(assessmentName);

            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        private void BindGrid()
        {
            string sCurrentMethod = "BindGrid";
            try
            {
                // Created once and kept, so later binds reuse the same source object.
                if (bs == null)
                {
                    bs = new BindingSource();
                }

                // Detaching before the swap keeps the rebind from calling cm_PositionChanged
                // midway, and removing before adding leaves one subscription however often this
                // runs; removing a handler that is not attached does nothing.
                bs.CurrentChanged -= new EventHandler(cm_PositionChanged);
                this.grdAssessments.DataBindings.Clear();
                bs.DataSource = _completedAssessments;
                grdAssessments.DataSource = bs;
                bs.CurrentChanged += new EventHandler(cm_PositionChanged);
                // Called once directly so the buttons follow the new current row even if the swap
                // raised no CurrentChanged; during Display it returns at once because isLoading is
                // true.
                cm_PositionChanged();
                grdAssessments.Refresh();
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        /// <summary>
        /// Updates _currentRow and the buttons when the binding source's current item moves. It
        /// does nothing while loading or when the grid is empty, in which case _currentRow keeps
        /// its old value until a caller rereads CurrentRow.
        /// </summary>
        public void cm_PositionChanged()
        {
            string sCurrentMethod = "cm_PositionChanged";
            try
            {
                if (!isLoading && grdAssessments.DataRows.Count > 0)
                {
                    // Clears any selected rows, such as the first row Display selects, before
                    // taking the current row.
                    grdAssessments.SelectedRows.Clear();
                    //	get current row view
                    _currentRow = (Xceed.Grid.DataRow)grdAssessments.CurrentRow;
                    SetButtonState();
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }
        #endregion

        #region "Close Form"

        /// <summary>
        /// Closes the form to which the current form has been anchored.
        /// </summary>
        private void CloseForm()
        {
            string sCurrentMethod = "Close";
            try
            {
                // Inside a PopupDialog the dialog itself closes; otherwise the base Close is given
                // the Tag string, so Tag must have been set when the form was opened or ToString
                // throws and btnClose_Click shows the error.
                if (ParentForm.GetType() == typeof(PopupDialog))
                {
                    ParentForm.Close();
                }
                else
                {
                    Close(Tag.ToString());
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }
        #endregion


        #region "Grid Events"
        /// <summary>
        /// Handles the DoubleClick event of the grid.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void grdDocuments_DoubleClick(object sender, EventArgs e)
        {
        }
        #endregion
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnRefresh_Click";
            try
            {
                // Set first so SetControls keeps the dates the user chose; it stays set for the
                // life of the form.
                needsRefresh = true;
                // RefreshScreen already reloads and filters when not loading; the two calls after
                // it fetch and filter again from the same dates, and the grid ends up bound to
                // that last result.
                RefreshScreen();
                RetrieveData();
                // isLoading is false by now, so the BindGrid call inside FilterGrid updates
                // _currentRow and the buttons through cm_PositionChanged.
                FilterGrid();
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }
        private void grdDocuments_GridRowChanged(object sender, EventArgs e)
        {
            string sCurrentMethod = "grdDocuments_GridRowChanged";
            try
            {
                SetButtonState();
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void InitCellImageViewer()
        {
            string sCurrentMethod = "InitCellImageViewer";
            try
            {
                // Both viewers come from shared factory methods; the report viewer serves the two
                // report columns and the data viewer the three saved-data columns.
                cellImageReportViewer = Solsalio.Common.Forms.Common.ASAMReportDataCellViewer();
                cellImageDataViewer = Solsalio.Common.Forms.Common.ASAMAssessmentDataCellViewer();
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnClose_Click";
            try
            {
                CloseForm();
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnCreateNew_Click";
            try
            {
                // Opens the assessment screen in the main window; this grid is not refreshed
                // afterwards, so new assessments appear on the next refresh.
                ASAMAssessments assessments = new ASAMAssessments();
                assessments.Display(MainSDIForm);
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void btnFindPatient_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnFindPatient_Click";
            try
            {
                PatientSearch docSearchForm = new PatientSearch(MainSDIForm);
                int cId = docSearchForm.Display();

                // A result of 0 or less means nothing was chosen, and the box is left as it was.
                if (cId > 0)
                {
                    // The id is widened to long for the display ID lookup, whose result replaces
                    // the box text; the grid is not refiltered until the next refresh.
                    long patientId = Int64.Parse(cId.ToString());
                    var patientName = Solsalio.Common.Common.GetClientDisplayId(this.SdiParent.Server, patientId);
                    this.txtPatientId.Text = patientName.ToString();
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnReport_Click";
            try
            {
                // false selects the detail report; the narrative menu item calls the same method
                // with true.
                GetReport(false);
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        /// <summary>
        /// Pulls the selected assessment's detail or narrative PDF from the service, asks for a
        /// description, stores it as a patient document and maps the new document to the
        /// assessment. It reports its own errors through Error.Show, so the calling click handlers'
        /// catch blocks receive nothing from it.
        /// </summary>
        private void GetReport(bool narrative) 
        {
            string sCurrentMethod = "btnReport_Click";
            try
            {
                // With no current row the method does nothing.
                if (_currentRow != null)
                {
                    // Only keys, type, name, time and patient ID come from the row; the present
                    // flags are not checked here because SetButtonState already gates the menu
                    // item.
                    var completedAssessment = LoadCurrentAssessment();
                    // Storage location preferences written into the new document record.
                    var documentSqlInstanceName = this.SdiParent.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                    var currentDocumentDBName = this.SdiParent.appObject.Preferences.GetPreference("CurrentDocumentDBName");
                    var sizeLimit = this.SdiParent.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");

                    // The row's patient key is resolved to a local patient id; 0 or less means no
                    // local patient, and the user is told to contact support instead of pulling
                    // the report.
                    var patientId = Task.Run(() => ASAMHelper.GetPatientIdFromGuid(completedAssessment.PatientKey)).Result;
                    if (patientId > 0)
                    {
                        // The narrative flag goes through to the service call, so this one path
                        // fetches either report.
                        var pdfBits = Task.Run(() => ASAMHelper.ASAMPullAssessReport(_user, _baseUrl, completedAssessment.Type, completedAssessment.PatientKey, completedAssessment.AssessmentKey, narrative)).Result;
                        var defaultDescription = completedAssessment.AssessmentName;
                        // Example: an assessment named X gets the default description X Narrative
                        // for the narrative report and plain X for the detail report.
                        if (narrative)
                        {
                            defaultDescription = defaultDescription + " Narrative";
                        }
                        BaseTextInputForm baseTextInputForm = new BaseTextInputForm("Description: ", "Please Enter a description for this document", defaultDescription);
                        baseTextInputForm.ShowDialog();
                        // Any result other than OK drops the pulled PDF without saving or
                        // refreshing.
                        if (baseTextInputForm.DialogResult == DialogResult.OK)
                        {
                            var docSubtype = Task.Run(() => ASAMHelper.CheckForDocSubtype(completedAssessment)).Result;
                            // The display ID is written into both the document record and its
                            // name.
                            var patientDisplayID = CommonMethods.GetClientDisplayId(this.MainSDIForm.Server, patientId);
                            var documentDescription = baseTextInputForm.InputValue;

                            // Saves the PDF bytes with the entered description; SubtypeId is the
                            // only id looked up, the type, storage and association ids are passed
                            // as written. The name joins the assessment name, patient display ID
                            // and the parts of the current time with underscores and no zero
                            // padding, so hour 9, minute 5, second 7 ends in _9_5_7.
                            var returnValue = Task.Run(async () => await DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(
                                this.MainSDIForm.Server,
                                new Document
                                {
                                    Active = true,
                                    AssociationTypeId = 1,
                                    CreateDate = DateTime.Now,
                                    Deleted = false,
                                    Description = documentDescription,
                                    LinkedById = ((App)MainSDIForm.appObject).UserID,
                                    MimeType = ".pdf",
                                    PatientDisplayId = patientDisplayID,
                                    RawData = pdfBits,
                                    PatientId = patientId,
                                    Secure = false,
                                    SQLInstanceName = documentSqlInstanceName,
                                    StorageDatabaseName = currentDocumentDBName,
                                    StorageTypeId = 2,
                                    SubtypeId = docSubtype,
                                    TypeId = 10007,
                                    UserId = ((App)MainSDIForm.appObject).UserID,
                                    Name = completedAssessment.AssessmentName + "_" + patientDisplayID + "_" + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Day.ToString()
                                        + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString()
                                }, null)
                            ).Result;
                            // Records the returned document id against the assessment key, as
                            // detail or narrative by the flag; only a positive id earns the
                            // success message.
                            var documentId = Task.Run(() => ASAMHelper.MapAssessmentToDocument(completedAssessment.AssessmentKey, returnValue, narrative)).Result;
                            if (documentId > 0)
                            {
                                MessageBox.Show("Report successfully pulled from ASAM.", "Report Pulled");
                            }
                            // Refreshing reruns MapData, so the row's report flag turns on, Get
                            // for that report disables and View enables.
                            RefreshScreen();
                            Cursor = Cursors.Default;
                        }
                    }
                    else
                    {
                        MessageBox.Show($"This patient doesn't appear to be in your clinics system. Please contact support.", "Patient Unavailable");
                    }
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        #region Report/View Doc
        /// <summary>
        /// Attaches double-click handlers to the five flag cells so a double-click does what the
        /// matching View menu item does. Each handler is removed before being added, so repeated
        /// calls leave one subscription.
        /// </summary>
        private void CaptureGridEvents()
        {
            string sCurrentMethod = "CaptureGridEvents";
            try
            {
                // Cells are found by FieldName on DataRowTemplate, the template the grid's data
                // rows are made from, so InitGrid must have added the columns first.
                foreach (DataCell cell in grdAssessments.DataRowTemplate.Cells)
                {
                    if (cell.FieldName == "DetailReportPresent")
                    {
                        cell.DoubleClick -= new EventHandler(OpenDetailDocument);
                        cell.DoubleClick += new EventHandler(OpenDetailDocument);
                    }
                    if (cell.FieldName == "NarrativeReportPresent")
                    {
                        cell.DoubleClick -= new EventHandler(OpenNarrativeDocument);
                        cell.DoubleClick += new EventHandler(OpenNarrativeDocument);
                    }
                    if (cell.FieldName == "AssessmentDataPresent")
                    {
                        cell.DoubleClick -= new EventHandler(ViewAssessmentData);
                        cell.DoubleClick += new EventHandler(ViewAssessmentData);
                    }
                    if (cell.FieldName == "ScoreSummaryPresent")
                    {
                        cell.DoubleClick -= new EventHandler(ViewScore);
                        cell.DoubleClick += new EventHandler(ViewScore);
                    }
                    if (cell.FieldName == "ScoreDetailPresent")
                    {
                        cell.DoubleClick -= new EventHandler(ViewScoreDetail);
                        cell.DoubleClick += new EventHandler(ViewScoreDetail);
                    }
                }

            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        private void OpenDetailDocument(object sender, EventArgs e)
        {
            string sCurrentMethod = "OpenDetailDocument";
            try
            {
                // Reads the grid's CurrentRow rather than _currentRow; a null flag converts to 0
                // and only exactly 1 opens the document, which also guards double-clicks on empty
                // flag cells.
                var present = Convert.ToInt32(((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["DetailReportPresent"].Value);
                if (present == 1)
                {
                    var docId = Convert.ToInt32(((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["ReportDetailDocId"].Value);
                    string assessmentType = ((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["AssessmentName"].Value.ToString();


                    string title = "Document (READ ONLY) - " + assessmentType + " - " + ((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["PatientProviderId"].Value.ToString();
                    // Opens the PDF viewer on the stored document id; the patient id passed is the
                    // form's PatientID, not one read from the row.
                    MainSDIForm.ShowDoc("Solsalio.Client.PDFViewer", title, "", "0", false, new Object[] { "3", PatientID.ToString(), docId });
                    // Setting NeedsPatientRefresh makes the RefreshScreen call run SetControls
                    // too, so the patient filter returns to the current client before the list
                    // reloads.
                    NeedsPatientRefresh = true;
                    RefreshScreen();
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void OpenNarrativeDocument(object sender, EventArgs e)
        {
            string sCurrentMethod = "OpenDocument";
            try
            {
                // Same steps as OpenDetailDocument, using the narrative flag and document id and
                // adding Narrative to the title.
                var present = Convert.ToInt32(((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["NarrativeReportPresent"].Value);
                if (present == 1)
                {
                    var docId = Convert.ToInt32(((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["ReportNarrativeDocId"].Value);
                    string assessmentType = ((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["AssessmentName"].Value.ToString();


                    string title = "Document (READ ONLY) - " + assessmentType + " - Narrative - " + ((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["PatientProviderId"].Value.ToString();
                    MainSDIForm.ShowDoc("Solsalio.Client.PDFViewer", title, "", "0", false, new Object[] { "3", PatientID.ToString(), docId });
                    NeedsPatientRefresh = true;
                    RefreshScreen();
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void btnOpenReport_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnOpenReport_Click";
            try
            {
                // OpenDetailDocument shows its own errors, so the rethrow paths here only see
                // failures outside that call.
                if (_currentRow != null)
                {
                    OpenDetailDocument(sender, e);
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }
        #endregion

        #region "Assessment Data"
        /// <summary>
        /// Saves the selected assessment's data through ASAMHelper, asking first when data is
        /// already saved for it.
        /// </summary>
        private void btnGetData_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnGetData_Click";
            try
            {
                if (_currentRow != null)
                {
                    var completedAssessment = LoadCurrentAssessment();
                    var patientId = Task.Run(() => ASAMHelper.GetPatientIdFromGuid(completedAssessment.PatientKey)).Result;
                    if (patientId > 0)
                    {
                        // The wait cursor stays on through the save and the refresh below.
                        this.Cursor = Cursors.WaitCursor;
                        // An empty string means nothing is saved for this key; any other value
                        // leads to the overwrite prompt.
                        var currentJson = Task.Run(() => ASAMHelper.GetSavedAssessmentJson(completedAssessment.AssessmentKey)).Result;
                        if (currentJson == "")
                        {
                            var returnValue = Task.Run(() => ASAMHelper.GetAssessmentData(_user, _baseUrl, completedAssessment.Type, completedAssessment.PatientKey, completedAssessment.AssessmentKey, patientId)).Result;
                            // A positive return means the save succeeded; any other value ends
                            // without a message.
                            if (returnValue > 0)
                            {
                                MessageBox.Show("Assessment Data successfully saved", "Data Saved", MessageBoxButtons.OK);
                            }
                        }
                        else
                        {
                            // No leaves the saved data unchanged; Yes runs the same fetch-and-save
                            // as the first-save path.
                            switch (MessageBox.Show($"This patient already has data saved for this assessment. Would you like to overwrite it?", "Data Already Saved", MessageBoxButtons.YesNo))
                            {
                                case DialogResult.No:
                                    break;
                                case DialogResult.Yes:
                                    var returnValue = Task.Run(() => ASAMHelper.GetAssessmentData(_user, _baseUrl, completedAssessment.Type, completedAssessment.PatientKey, completedAssessment.AssessmentKey, patientId)).Result;
                                    if (returnValue > 0)
                                    {
                                        MessageBox.Show("Assessment Data successfully saved", "Data Saved", MessageBoxButtons.OK);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show($"This patient doesn't appear to be in your clinics system. Please contact support.", "Patient Unavailable");
                    }
                    // The refresh runs whether or not anything was saved, including when the
                    // patient was not found, so the present flags reflect the store after every
                    // click.
                    RefreshScreen();
                    this.Cursor = Cursors.Default;
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        /// <summary>
        /// Copies the identifying cells of _currentRow into a new model; callers must ensure
        /// _currentRow is not null. Guid.Parse fails on a missing or malformed key and the cast
        /// fails unless the timestamp cell holds a DateTime, either way surfacing as a wrapped
        /// TortaraException.
        /// </summary>
        private CompletedAssessmentModel LoadCurrentAssessment()
        {
            string sCurrentMethod = "LoadCurrentAssessment";
            try
            {
                var patientKey = Guid.Parse(_currentRow.Cells["PatientKey"].Value.ToString());
                var assessType = _currentRow.Cells["Type"].Value.ToString();
                var assessName = _currentRow.Cells["AssessmentName"].Value.ToString();
                var assessKey = Guid.Parse(_currentRow.Cells["AssessmentKey"].Value.ToString());
                var completedOn = (DateTime)_currentRow.Cells["CompletedTimeStamp"].Value;
                // Interpolation turns a null patient ID into an empty string instead of throwing.
                var patientProvId = $"{_currentRow.Cells["PatientProviderId"].Value}";

                return new CompletedAssessmentModel()
                {
                    PatientKey = patientKey,
                    Type = assessType,
                    AssessmentName = assessName,
                    AssessmentKey = assessKey,
                    CompletedTimeStamp = completedOn,
                    PatientProviderId = patientProvId
                };
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        private void btnViewData_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnViewData_Click";
            try
            {
                // ViewAssessmentData shows its own errors, so the rethrow paths here only see
                // failures outside that call.
                ViewAssessmentData(sender, e);
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        private void ViewAssessmentData(object sender, EventArgs e)
        {
            string sCurrentMethod = "ViewAssessmentData";
            try
            {
                // Checked here as well because double-clicking the Assessment cell calls this
                // directly, where the menu's enabled state does not apply. The unboxing cast needs
                // the cell to hold an int.
                if (_currentRow != null && (int)_currentRow.Cells["AssessmentDataPresent"].Value > 0)
                {
                    var completedAssessment = LoadCurrentAssessment();
                    // The local patient id is not used in the viewer address; the lookup only
                    // confirms the patient exists locally before anything opens.
                    var patientId = Task.Run(() => ASAMHelper.GetPatientIdFromGuid(completedAssessment.PatientKey)).Result;
                    if (patientId > 0)
                    {
                        var requestUrl = "";
                        // Only the exact ComprehensiveAssessment type uses the comprehensive page;
                        // every other type goes to the triage page.
                        if (completedAssessment.Type == "ComprehensiveAssessment")
                        {
                            // TrimEnd removes any trailing slash from Server so the path joins
                            // with a single slash.
                            requestUrl = $"{this.MainSDIForm.Server.TrimEnd('/')}/ASAMViewer/ViewASAMCompJSON?asamKey={completedAssessment.AssessmentKey}";
                            MainSDIForm.ShowDoc("Solsalio.Client.ASAMWebView2", "ASAM Comprehensive Assessment Data - " + ((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["PatientProviderId"].Value.ToString(), null, "1248", true, false, true, new string[] { requestUrl });
                        }
                        else
                        {
                            requestUrl = $"{this.MainSDIForm.Server.TrimEnd('/')}/ASAMViewer/ViewASAMTriageJSON?asamKey={completedAssessment.AssessmentKey}";
                            MainSDIForm.ShowDoc("Solsalio.Client.ASAMWebView2", "ASAM Triage Assessment Data - " + ((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["PatientProviderId"].Value.ToString(), null, "1248", true, false, true, new string[] { requestUrl });
                        }
                    }
                    else
                    {
                        MessageBox.Show($"This patient doesn't appear to be in your clinics system. Please contact support.", "Patient Unavailable");
                    }
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }
        #endregion

        #region "Assessment Summary"
        private void btnAssessSummary_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnAssessSummary_Click";
            try
            {
                // There is no null check on _currentRow here; SetButtonState disables View Summary
                // whenever there is no current row.
                var completedAssessment = LoadCurrentAssessment();
                // As in the View handlers, the local patient id only confirms the patient exists;
                // the summary fetched next supplies the values sent to the viewer.
                var patientId = Task.Run(() => ASAMHelper.GetPatientIdFromGuid(completedAssessment.PatientKey)).Result;
                if (patientId > 0)
                {
                    // Unlike the other View handlers, this fetches the summary from the service
                    // each time and sends its patient id, names and start and end timestamps to
                    // the viewer in the query string.
                    var summary = Task.Run(() => ASAMHelper.GetAssessmentSummary(_user, _baseUrl, completedAssessment.Type, completedAssessment.PatientKey, completedAssessment.AssessmentKey)).Result;
                    var requestUrl = this.MainSDIForm.Server.TrimEnd('/') + $"/ASAMViewer/ViewASAMSummaryJSON?patientID={summary.PatientId}" +
                        $"&patientFirstName={summary.PatientFirstName}&patientLastName={summary.PatientLastName}" +
                        $"&assessStart={summary.CreatedTimestamp}&assessEnd={summary.CompletedTimestamp}";

                    MainSDIForm.ShowDoc("Solsalio.Client.ASAMWebView2", "Asam Continuum Summary", null, "1248", true, false, true, new string[] { requestUrl });
                }
                else
                {
                    MessageBox.Show($"This patient doesn't appear to be in your clinics system. Please contact support.", "Patient Unavailable");
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }
        #endregion

        #region "Score Summary"
        private void btnScoreSummary_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnScoreSummary_Click";
            try
            {
                if (_currentRow != null)
                {
                    var completedAssessment = LoadCurrentAssessment();
                    var patientId = Task.Run(() => ASAMHelper.GetPatientIdFromGuid(completedAssessment.PatientKey)).Result;
                    if (patientId > 0)
                    {
                        // The wait cursor is set only after the patient check and is reset after
                        // the refresh.
                        this.Cursor = Cursors.WaitCursor;
                        // Same save-or-overwrite flow as btnGetData_Click, using the saved score
                        // summary JSON and GetScoreSummaryData; an empty string means nothing is
                        // saved.
                        var currentJson = Task.Run(() => ASAMHelper.GetSavedScoreSummaryJson(completedAssessment.AssessmentKey)).Result;
                        if (currentJson == "")
                        {
                            var returnValue = Task.Run(() => ASAMHelper.GetScoreSummaryData(_user, _baseUrl, completedAssessment.Type, completedAssessment.PatientKey, completedAssessment.AssessmentKey, patientId)).Result;
                            if (returnValue > 0)
                            {
                                MessageBox.Show("Assessment Score successfully saved", "Score Saved", MessageBoxButtons.OK);
                            }
                        }
                        else
                        {
                            switch (MessageBox.Show($"This patient already has score data saved for this assessment. Would you like to overwrite it?", "Score Already Saved", MessageBoxButtons.YesNo))
                            {
                                case DialogResult.No:
                                    break;
                                case DialogResult.Yes:
                                    // Yes repeats the first-save call; a return of 0 or less shows
                                    // no message.
                                    var returnValue = Task.Run(() => ASAMHelper.GetScoreSummaryData(_user, _baseUrl, completedAssessment.Type, completedAssessment.PatientKey, completedAssessment.AssessmentKey, patientId)).Result;
                                    if (returnValue > 0)
                                    {
                                        MessageBox.Show("Assessment Score successfully saved", "Score Saved", MessageBoxButtons.OK);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show($"This patient doesn't appear to be in your clinics system. Please contact support.", "Patient Unavailable");
                    }
                    RefreshScreen();
                    this.Cursor = Cursors.Default;
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void btnViewScore_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnViewScore_Click";
            try
            {
                // ViewScore shows its own errors, so the rethrow paths here only see failures
                // outside that call.
                ViewScore(sender, e);
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        private void ViewScore(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnViewScore_Click";
            try
            {
                // Checked here too because double-clicking the Score Summary cell calls this
                // directly; the unboxing cast needs the cell to hold an int.
                if (_currentRow != null && (int)_currentRow.Cells["ScoreSummaryPresent"].Value > 0)
                {
                    var completedAssessment = LoadCurrentAssessment();
                    var patientId = Task.Run(() => ASAMHelper.GetPatientIdFromGuid(completedAssessment.PatientKey)).Result;
                    if (patientId > 0)
                    {
                        var requestUrl = "";
                        // Comprehensive assessments use the comprehensive score summary page;
                        // every other type uses the triage page.
                        if (completedAssessment.Type == "ComprehensiveAssessment")
                        {
                            requestUrl = $"{this.MainSDIForm.Server.TrimEnd('/')}/ASAMViewer/ViewASAMCompScoreSummaryJSON?asamKey={completedAssessment.AssessmentKey}";
                        }
                        else
                        {
                            requestUrl = $"{this.MainSDIForm.Server.TrimEnd('/')}/ASAMViewer/ViewASAMTriageScoreSummaryJSON?asamKey={completedAssessment.AssessmentKey}";
                        }

                        MainSDIForm.ShowDoc("Solsalio.Client.ASAMWebView2", "Asam Continuum Score Summary - " + ((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["PatientProviderId"].Value.ToString(), null, "1248", true, false, true, new string[] { requestUrl });
                    }
                    else
                    {
                        MessageBox.Show($"This patient doesn't appear to be in your clinics system. Please contact support.", "Patient Unavailable");
                    }
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }
        #endregion

        #region "Score Detail"
        private void btnGetScoreDetail_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnGetScoreDetail_Click";
            try
            {
                if (_currentRow != null)
                {
                    var completedAssessment = LoadCurrentAssessment();
                    var patientId = Task.Run(() => ASAMHelper.GetPatientIdFromGuid(completedAssessment.PatientKey)).Result;
                    if (patientId > 0)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        // Same save-or-overwrite flow with the saved score detail and
                        // GetScoreDetailData; the menu item is enabled only for comprehensive
                        // rows.
                        var currentJson = Task.Run(() => ASAMHelper.GetSavedScoreDetailJSON(completedAssessment.AssessmentKey)).Result;
                        if (currentJson == "")
                        {
                            var returnValue = Task.Run(() => ASAMHelper.GetScoreDetailData(_user, _baseUrl, completedAssessment.Type, completedAssessment.PatientKey, completedAssessment.AssessmentKey, patientId)).Result;
                            if (returnValue > 0)
                            {
                                MessageBox.Show("Assessment Score successfully saved", "Score Saved", MessageBoxButtons.OK);
                            }
                        }
                        else
                        {
                            switch (MessageBox.Show($"This patient already has score data saved for this assessment. Would you like to overwrite it?", "Score Already Saved", MessageBoxButtons.YesNo))
                            {
                                case DialogResult.No:
                                    break;
                                case DialogResult.Yes:
                                    var returnValue = Task.Run(() => ASAMHelper.GetScoreDetailData(_user, _baseUrl, completedAssessment.Type, completedAssessment.PatientKey, completedAssessment.AssessmentKey, patientId)).Result;
                                    if (returnValue > 0)
                                    {
                                        MessageBox.Show("Assessment Score successfully saved", "Score Saved", MessageBoxButtons.OK);
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show($"This patient doesn't appear to be in your clinics system. Please contact support.", "Patient Unavailable");
                    }
                    RefreshScreen();
                    this.Cursor = Cursors.Default;
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void btnViewScoreDetail_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnViewScoreDetail_Click";
            try
            {
                // ViewScoreDetail shows its own errors, so the rethrow paths here only see
                // failures outside that call.
                ViewScoreDetail(sender, e);
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }

        private void ViewScoreDetail(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnViewScore_Click";
            try
            {
                // Checked here because double-clicking the Score Detail cell calls this directly,
                // bypassing the menu's enabled state.
                if (_currentRow != null && (int)_currentRow.Cells["ScoreDetailPresent"].Value > 0)
                {
                    var completedAssessment = LoadCurrentAssessment();
                    var patientId = Task.Run(() => ASAMHelper.GetPatientIdFromGuid(completedAssessment.PatientKey)).Result;
                    if (patientId > 0)
                    {
                        // One viewer page serves score detail for every type, unlike the data and
                        // score summary views, which pick a page by type.
                        var requestUrl = $"{this.MainSDIForm.Server.TrimEnd('/')}/ASAMViewer/ViewASAMScoreDetailJSON?asamKey={completedAssessment.AssessmentKey}";
                        MainSDIForm.ShowDoc("Solsalio.Client.ASAMWebView2", "Asam Continuum Score Detail - " + ((CellRow)(Xceed.Grid.DataRow)(this.grdAssessments.CurrentRow)).Cells["PatientProviderId"].Value.ToString(), null, "1248", true, false, true, new string[] { requestUrl });
                    }
                    else
                    {
                        MessageBox.Show($"This patient doesn't appear to be in your clinics system. Please contact support.", "Patient Unavailable");
                    }
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }
        #endregion

        private void btnGetNarrativeReport_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnGetNarrativeReport_Click";
            try
            {
                // true makes GetReport pull and save the narrative report instead of the detail
                // report.
                GetReport(true);
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                Error.Show(NetaExc);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc));
            }
            catch (System.Exception Exc)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sCurrentMethod, Exc));
            }
        }

        private void btnViewNarrativeReport_Click(object sender, EventArgs e)
        {
            string sCurrentMethod = "btnOpenReport_Click";
            try
            {
                if (_currentRow != null)
                {
                    // OpenNarrativeDocument shows its own errors, so failures reaching these
                    // catches come from outside that call.
                    OpenNarrativeDocument(sender, e);
                }
            }
            catch (TortaraException NetaExc)
            {
                NetaExc.CallStack.Push(CLASS_NAME, sCurrentMethod);
                throw NetaExc;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlExc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, SqlExc);
            }
            catch (System.Exception Exc)
            {
                throw new TortaraException("", CLASS_NAME, sCurrentMethod, Exc);
            }
        }
    }
}

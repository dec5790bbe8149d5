using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.COWS;
using Tortara.Framework.WebAPI.Shared.Classes.COWS;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Xceed.Grid;
using App = Tortara.Framework.Common.Forms.App;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Patient-aware screen for entering and reviewing COWS assessments. The grid lists the
    /// patient's saved assessments, and the panel below it shows the eleven scored answers, the
    /// reason, and the date and time of the row selected in the grid. Assessments with a Signed
    /// value from 1 to 4 count as signed: changing or deleting one needs extra permission and voids
    /// its signatures.
    /// </summary>
    public class COWS : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Pushed with each routine name onto a TortaraException call stack, or passed when another
        /// exception is wrapped, so an error report names this class and the method that failed.
        /// </summary>
        private const string CLASS_NAME = "COWS";
        /// <summary>
        /// View, Add or Update. setFormState and SetButtonState read it to lock either the grid or
        /// the detail panel, SaveData reads it to decide whether signatures are voided, and
        /// CancelAddorEdit reads it to choose which row to select again.
        /// </summary>
        private FormModes currentMode = FormModes.View;
        private bool isDirty;
        /// <summary>
        /// Sits between _patientAssessments and the grid. Its Current item is the assessment the
        /// panel shows and the one SaveData, DeleteRow and EditRow act on. It is created once and
        /// kept across refreshes; only its DataSource is swapped.
        /// </summary>
        private BindingSource bs;
        /// <summary>
        /// Holds the questions and their responses. ApplyTemplate reads it to label the panel and
        /// fill each response combo, and RefreshScreen fetches it again before reapplying it.
        /// </summary>
        private COWSAssessmentTemplate _template;
        /// <summary>
        /// The current patient's assessments as the service returned them. bs binds to this list,
        /// and RetrievePatientData replaces it on each load or refresh.
        /// </summary>
        private List<PatientCOWSAssessment> _patientAssessments;
        private CodeTable ctCodeTables;
        /// <summary>
        /// Draws the Signed column as an image. InitCellImageViewer picks the variant from the
        /// permission, and InitGrid then assigns it to that column, so the two must run in that
        /// order.
        /// </summary>
        private Tortara.Framework.Common.Forms.Grid.ImageViewer cellImageViewer;
        /// <summary>
        /// Set only by the Yes answer in SaveData's signed-row prompt and cleared at the start of
        /// each EditRow. SaveData voids signatures only when this is set and the mode is Update.
        /// </summary>
        private bool bVoidSignatures;
        private bool isLoading = true;
        /// <summary>
        /// Read once in InitForm. It decides both which Signed-cell viewer is used and whether
        /// clicking that cell opens the signature manager.
        /// </summary>
        private bool _hasEditSigningPermission = false;

        /// <summary>
        /// Builds only the designer layout. The grid columns, data and bindings wait for Display,
        /// because bs stays null until BindControls runs.
        /// </summary>
        public COWS()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Entry point used with object arguments. In batch signing they arrive as patient id,
        /// optional assessment id and host form. For example, {42, 7, mainForm} becomes {42, 7},
        /// PatientID becomes 42, and InitForm later selects assessment 7.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            var RoutineName = "Display";
            try
            {
                // if we're batch signing, the last parameter is the main form
                if (LoadedForBatchSigning)
                {
                    // In batch signing, the caller passes the main form as the last argument. It
                    // is taken off so that arguments[0] is the patient id.
                    MainSDIForm = (MainForm)arguments[arguments.Length - 1];

                    // remove the last parameter from the array
                    var newArg = new object[arguments.Length - 1];
                    // Copies every element except the last and keeps their order, so the patient
                    // id stays at index 0 and an assessment id stays at index 1.
                    for (int i = 0; i < (arguments.Length - 1); i++)
                        newArg[i] = arguments[i];

                    arguments = newArg;

                    // force the PatientAware bit to false to avoid the framework's handling of this bit
                    IsPatientAware = false;

                    // set the patient id for patient aware forms
                    PatientID = Convert.ToInt32(arguments[0]);

                }

                // InitForm gets the trimmed array in batch signing, or the caller's array
                // unchanged otherwise.
                InitForm(arguments);

                if (LoadedForBatchSigning)
                {
                    // Must follow InitForm. The View-mode setFormState and SetButtonState calls
                    // made during InitForm, including those raised by the first binding, enable
                    // the grid and the New, Edit and Delete buttons, and this call turns them off
                    // again.
                    ConfigureControlsForBatchSigning();
                }
            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries the frames of the routines below. This
                // routine adds its own frame and passes the exception on.
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                // SQL errors are wrapped in a new TortaraException with an empty message, which
                // records this class and routine and is given the original exception.
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// String overload. It skips the batch-signing unpacking and hands the arguments straight
        /// to InitForm, so no host form is removed from the array.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            const string RoutineName = "Display";
            try
            {
                // A string array converts to object[] through array covariance, so the same array
                // is passed without copying.
                object[] objArguments = arguments;
                InitForm(objArguments);
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        private void InitForm(object[] arguments)
        {
            const string RoutineName = "InitForm";
            try
            {
                // In batch signing this repeats the false set in Display. Otherwise the form is
                // marked patient aware.
                IsPatientAware = !LoadedForBatchSigning;
                // Stays 0 unless a batch-signing caller passes an assessment id as the second
                // argument.
                int hdrID = 0;
                // This permission is read before InitCellImageViewer and InitGrid, which both
                // depend on it.
                _hasEditSigningPermission = ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 52);
                InitCellImageViewer();
                // Adds the columns and assigns cellImageViewer to Signed, so it has to follow
                // InitCellImageViewer.
                InitGrid();
                // The template must be loaded before LoadListsAndCombos, because ApplyTemplate
                // reads the questions from it.
                RetrieveTemplate();
                // Loads the list that BindControls binds later. It uses PatientID in batch signing
                // and the main form's current patient otherwise.
                RetrievePatientData();
                LoadListsAndCombos();
                // The mode is still View at this point, so the grid is enabled, the panel is
                // locked and Save is hidden.
                setFormState();
                SetButtonState();
                // Clears any grid rows and combo selections before the first bind.
                ClearDetails();
                // Binding comes last. It raises the first mapping into the panel, which needs the
                // grid columns, the template combos and the reason list to be ready.
                BindControls();
                grdDetails.Focus();

                // In batch signing, the second argument is the id of the assessment to select.
                if (arguments.Length >= 2 && LoadedForBatchSigning)
                {
                    hdrID = Convert.ToInt32(arguments[1]);
                    // Runs after BindControls because it searches the bound grid rows for the id.
                    SelectSpecificCOWS(hdrID);
                }
                isLoading = false;
                Cursor = Cursors.Default;
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Fetches every assessment for one patient and replaces _patientAssessments. The grid does
        /// not change until BindControls binds the new list.
        /// </summary>
        private void RetrievePatientData()
        {
            const string RoutineName = "RetrievePatientData";
            try
            {
                Cursor = Cursors.WaitCursor;

                int patient_id;
                if (LoadedForBatchSigning)
                    patient_id = PatientID;
                else
                    patient_id = MainSDIForm.CurrentPatientID;

                // The lambda captures patient_id, which is chosen above. The UI thread blocks on
                // .Result until the pool thread returns the list.
                _patientAssessments = System.Threading.Tasks.Task.Run(() => COWSServiceWrapper.GetPatientCOWS(MainSDIForm.Server, patient_id)).Result;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            finally
            {
                // The cursor is reset even when the call fails.
                Cursor = Cursors.Default;
            }

        }
        /// <summary>
        /// Fetches the question template and replaces _template. ApplyTemplate must run afterwards
        /// for the panel to show the new questions and responses.
        /// </summary>
        private void RetrieveTemplate()
        {
            const string RoutineName = "RetrieveTemplate";
            try
            {
                Cursor = Cursors.WaitCursor;
                // The call takes only the server and no patient, so the template is not tied to
                // the patient shown.
                _template = System.Threading.Tasks.Task.Run(() => COWSServiceWrapper.GetCOWSAssessmentTemplate(MainSDIForm.Server)).Result;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Runs on load through LoadListsAndCombos and again in RefreshScreen. Each run rebinds the
        /// DataSource of every combo, so a row has to be mapped into the panel afterwards, as
        /// RefreshScreen does through BindControls.
        /// </summary>
        private void ApplyTemplate()
        {
            const string RoutineName = "ApplyTemplate";
            try
            {
                Cursor = Cursors.WaitCursor;
                // i counts the combos seen so far. It is also the question index for the next
                // label and for the combo that follows it.
                int i = 0;
                // The template question index only moves forward on a combo. Because of that, each
                // label and the combo after it both use question i. This depends on pnlCOWS
                // holding label/combo pairs in question order, as InitializeComponent adds them.
                // Adding another control to the panel would shift every mapping after it.
                foreach (Control setCouttree in pnlCOWS.Controls)
                {
                    // A label whose question has no direction shows only "n. Question". Otherwise
                    // it shows "n. Question: Direction", where n is the 1-based position. For
                    // example, question index 0 becomes "1. ...".
                    if (setCouttree is NLabel)
                        if (_template.Questions[i].Direction != "")
                            (setCouttree as NLabel).Text = string.Format("{0}. ", (i + 1)) + _template.Questions[i].Question + ": " + _template.Questions[i].Direction;
                        else
                            (setCouttree as NLabel).Text = string.Format("{0}. ", (i + 1)) + _template.Questions[i].Question;
                    else if (setCouttree is NStandardCombo)
                    {
                        (setCouttree as NStandardCombo).ValueMember = "Id";
                        (setCouttree as NStandardCombo).DisplayMember = "FullResponse";
                        (setCouttree as NStandardCombo).DataSource = _template.Questions[i].Responses;
                        // A template with fewer questions than the panel has combos throws here.
                        // The exception is then wrapped and rethrown.
                        i++;
                    }

                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

        }
        /// <summary>
        /// Builds the response list that SaveData stores on the assessment, one item per combo in
        /// panel order. For example, if the first combo shows a response with Id 14 and
        /// ResponseScore 2, the first item is QuestionId 1, ResponseId 14, Score 2.
        /// </summary>
        private List<COWSResponseItem> GenerateCOWS()
        {
            const string RoutineName = "GenerateCOWS";
            try
            {
                List<COWSResponseItem> _cows = new List<COWSResponseItem>();
                // QuestionId is the combo's 1-based position in the panel, not an id from the
                // template. The first combo saves as question 1 and the eleventh as question 11.
                int i = 1;
                // Only combos produce items, so labels never advance the question number.
                foreach (Control c in pnlCOWS.Controls)
                {
                    if (c is NStandardCombo)
                    {
                        COWSResponseItem cows = new COWSResponseItem();
                        NStandardCombo r = c as NStandardCombo;
                        cows.QuestionId = i;
                        // The cast requires a selection in every combo. ValidateDetails runs
                        // before this in SaveData, and every response combo is marked Required.
                        cows.ResponseId = (int)r.SelectedValue;
                        // Each item's score comes from the chosen response. GetScoreTotal later
                        // works from this list.
                        cows.Score = ((COWSResponse)r.SelectedItem).ResponseScore;
                        _cows.Add(cows);
                        i++;
                    }
                }
                // The list has one item for each combo in pnlCOWS, which is eleven with the
                // designer layout.
                return _cows;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Binds _patientAssessments to the grid through bs and maps the current row into the
        /// panel. It can be called again after a refresh, because bs is reused and only its
        /// DataSource changes.
        /// </summary>
        private void BindControls()
        {
            const string RoutineName = "BindControls";
            try
            {
                if (bs == null)
                {
                    bs = new BindingSource();
                }
                // Assigning a new list resets bs, so Current becomes that list's first item, or
                // null when the list is empty.
                bs.DataSource = _patientAssessments;
                // The handler is removed before it is added again because RefreshScreen calls
                // BindControls again. Otherwise each refresh would add one more BSCurrentChanged
                // call for every row change.
                bs.CurrentChanged -= new System.EventHandler(this.bs_CurrentChanged);
                // Clears any bindings on the grid control itself. The rows come from DataSource,
                // not from control bindings.
                grdDetails.DataBindings.Clear();
                grdDetails.DataSource = bs;
                bs.CurrentChanged += new System.EventHandler(this.bs_CurrentChanged);
                // The panel is mapped directly once, because setting a new DataSource does not
                // reliably raise CurrentChanged for the first row.
                BSCurrentChanged();
                grdDetails.Refresh();
                // SetSeverityCellColor parses a colour for every row, so it is skipped when there
                // are no rows.
                if (grdDetails.DataRows.Count >= 1)
                {
                    SetSeverityCellColor();
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Defines the grid's thirteen columns, each bound by property name to
        /// PatientCOWSAssessment. Visible columns are ordered by VisibleIndex, from Signed at 0 to
        /// Modified Date at 6, not by the order they are added.
        /// </summary>
        private void InitGrid()
        {
            const string RoutineName = "InitGrid";

            // Only the COWS Date column uses this format provider. Modified Date keeps the grid's
            // default format.
            System.Globalization.DateTimeFormatInfo theDateTimeInfo =
             new System.Globalization.DateTimeFormatInfo();
            // The short date pattern includes the time, so the COWS Date column shows the time of
            // the assessment as well as the date.
            theDateTimeInfo.ShortDatePattern = "M/d/yyyy h:mm:ss tt";
            try
            {
                //Define columns
                DataBoundColumn colId = new DataBoundColumn("Id");
                DataBoundColumn cColDate = new DataBoundColumn("COWSDate");
                DataBoundColumn cColModifiedDate = new DataBoundColumn("ModifiedDate");
                DataBoundColumn cColModifiedByName = new DataBoundColumn("ModifiedByName");
                DataBoundColumn cColModifiedByID = new DataBoundColumn("ModifiedById");
                DataBoundColumn cColReason = new DataBoundColumn("ReasonId");
                DataBoundColumn cColReason_Desc = new DataBoundColumn("ReasonDescription");
                DataBoundColumn cColScoreTotal = new DataBoundColumn("ScoreTotal");
                DataBoundColumn cColSeverityID = new DataBoundColumn("WithdrawalSeverityId");
                DataBoundColumn cColSeverity = new DataBoundColumn("WithdrawalSeverity");
                // The field name "WithrdawalSeverityHexValue" is spelled as in
                // PatientCOWSAssessment and must match it exactly for the binding to work.
                DataBoundColumn cColSevHex = new DataBoundColumn("WithrdawalSeverityHexValue");
                DataBoundColumn cColPatientId = new DataBoundColumn("PatientId");
                DataBoundColumn cColSigned = new DataBoundColumn("Signed");

                //Set up column properties
                cColDate.Visible = true;
                cColDate.VisibleIndex = 1;
                cColDate.Title = "COWS Date";
                cColDate.FormatProvider = theDateTimeInfo;
                cColDate.Width = 125;

                cColModifiedByName.Visible = true;
                cColModifiedByName.VisibleIndex = 2;
                cColModifiedByName.Width = 150;
                cColModifiedByName.Title = "User Name";

                cColReason_Desc.Visible = true;
                cColReason_Desc.VisibleIndex = 3;
                cColReason_Desc.Title = "Reason";

                cColScoreTotal.Visible = true;
                cColScoreTotal.VisibleIndex = 4;
                cColScoreTotal.Title = "Score Total";

                cColSeverity.Visible = true;
                cColSeverity.VisibleIndex = 5;
                cColSeverity.Width = 120;
                cColSeverity.Title = "Withdrawal Severity";

                cColModifiedDate.Visible = true;
                cColModifiedDate.VisibleIndex = 6;
                cColModifiedDate.Title = "Modified Date";

                cColSigned.Visible = true;
                // Signed is shown first even though it is added to the grid last.
                cColSigned.VisibleIndex = 0;
                cColSigned.Width = 50;
                cColSigned.Title = "Signed";
                cColSigned.HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;

                // Hidden columns still hold values. SelectSpecificCOWS and ManageSignatures read
                // the Id cell, and SetSeverityCellColor reads this colour column.
                cColSevHex.Visible = false;
                cColPatientId.Visible = false;
                colId.Visible = false;
                cColReason.Visible = false;
                cColSeverityID.Visible = false;
                cColModifiedByID.Visible = false;

                //Add columns to the grid
                grdDetails.Columns.Add(colId);
                grdDetails.Columns.Add(cColDate);
                grdDetails.Columns.Add(cColModifiedDate);
                grdDetails.Columns.Add(cColModifiedByName);
                grdDetails.Columns.Add(cColReason);
                grdDetails.Columns.Add(cColReason_Desc);
                grdDetails.Columns.Add(cColScoreTotal);
                grdDetails.Columns.Add(cColSeverity);
                grdDetails.Columns.Add(cColPatientId);
                grdDetails.Columns.Add(cColSevHex);
                grdDetails.Columns.Add(cColSeverityID);
                grdDetails.Columns.Add(cColModifiedByID);
                grdDetails.Columns.Add(cColSigned);

                // set sign column image viewer
                grdDetails.Columns["Signed"].CellViewer = cellImageViewer;
                // Runs after all the columns are added, so the data row template has a cell for
                // each field, including Signed.
                CaptureGridEvents();
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Paints each row's Withdrawal Severity cell with the colour stored in the hidden hex
        /// column. For example, "FFA500" parses to 16753920, and FromArgb with alpha 255 gives
        /// opaque orange.
        /// </summary>
        private void SetSeverityCellColor()
        {
            const string RoutineName = "SetSeverityCellColor";

            try
            {
                // Rows are painted in grid order. A value that cannot be parsed stops the loop,
                // and the rows after it are left unpainted.
                foreach (DataRow dr in grdDetails.DataRows)
                {
                    // The severity colour is stored as a hex string and parsed in base 16. For
                    // example, "FF0000" gives 0xFF0000. A null or non-hex value throws and is
                    // wrapped.
                    int ccolor = Convert.ToInt32(dr.Cells["WithrdawalSeverityHexValue"].Value.ToString(), 16);
                    // The parsed value has no alpha byte (0xFF0000 has alpha 0), so alpha 255 is
                    // forced here. Without it the colour would be fully transparent.
                    Color cellcolor = Color.FromArgb(255, Color.FromArgb(ccolor));
                    // Cell colours are not kept by binding. Callers reapply them after every
                    // rebind, save or cancel.
                    grdDetails.DataRows[dr.Index].Cells["WithdrawalSeverity"].BackColor = cellcolor;
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }

        /// <summary>
        /// Capture Grid Events.
        /// </summary>
        protected void CaptureGridEvents()
        {
            const string RoutineName = "CaptureGridEvents()";

            try
            {
                // Handlers are attached to the template's cells, which the grid uses for each data
                // row, so they also reach rows bound later.
                foreach (Xceed.Grid.DataCell dc in grdDetails.DataRowTemplate.Cells)
                {
                    // Clicking the Signed cell opens signature management only for users with COWS
                    // edit-signing permission. Double-clicking any cell starts an edit when the
                    // Edit button is enabled.
                    if (dc.FieldName == "Signed" && _hasEditSigningPermission)
                    {
                        // Set dataCell click events for the new/updated dataCell
                        dc.Click -= new EventHandler(this.ManageSignatures);
                        // Removing the handler first keeps one subscription per cell even if this
                        // method runs more than once.
                        dc.Click += new EventHandler(this.ManageSignatures);
                    }

                    // Set dataCell double click events for the new/updated dataCell
                    dc.DoubleClick -= new EventHandler(this.btnEdit_Click);
                    // The sender passed to btnEdit_Click here is the cell, and btnEdit_Click never
                    // reads it.
                    dc.DoubleClick += new EventHandler(this.btnEdit_Click);
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }

        //triggers anything that affects the form set up i.e. related to Add, Edit, and View grid events
        private void setFormState()
        {
            // Applies currentMode to the grid, the detail group and column sorting. It leaves the
            // buttons alone; SetButtonState handles those.
            const string RoutineName = "setFormState";
            try
            {
                // The designer adds columnManagerRow1 as the only fixed header row, so index 0 is
                // that row.
                Xceed.Grid.ColumnManagerRow cmRow = new Xceed.Grid.ColumnManagerRow();
                // The first fixed header row is the column manager row. Sorting is turned off
                // while adding or editing so the current row does not move under the editor.
                if (grdDetails.FixedHeaderRows[0] != null)
                    cmRow = (Xceed.Grid.ColumnManagerRow)grdDetails.FixedHeaderRows[0];

                switch (currentMode)
                {
                    case FormModes.View:
                        grdDetails.Enabled = true;
                        // In View mode the detail controls are locked and the grid is usable. In
                        // Add or Update mode it is the other way round.
                        CommonMethods.LockControls(grpCOWS, true);
                        if (cmRow != null) cmRow.AllowSort = true;
                        break;

                    case FormModes.Add:
                    case FormModes.Update:
                        // With the grid disabled, the user cannot move to another row while the
                        // panel holds unsaved values.
                        grdDetails.Enabled = false;
                        CommonMethods.LockControls(grpCOWS, false);
                        if (cmRow != null) cmRow.AllowSort = false;
                        break;
                    default:
                        break;
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Sets Save, Cancel and the New, Edit and Delete buttons for the current mode. In View
        /// mode, Cancel closes the form; in Add or Update it discards the changes, which matches
        /// the two branches of btnCancel_Click.
        /// </summary>
        private void SetButtonState()
        {
            const string RoutineName = "SetButtonState";

            try
            {
                switch (currentMode)
                {
                    case FormModes.View:
                        btnSave.Visible = false;
                        btnSave.Enabled = false;
                        btnCancel.Text = "&Close";
                        EnableAddEditDelete(true);
                        break;
                    case FormModes.Add:
                    case FormModes.Update:
                        btnSave.Visible = true;
                        btnSave.Enabled = true;
                        btnCancel.Text = "&Cancel";
                        EnableAddEditDelete(false);
                        break;
                    default:
                        break;
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Passing false disables all three buttons. Passing true enables each one only when its
        /// own conditions hold.
        /// </summary>
        private void EnableAddEditDelete(bool enable)
        {
            const string RoutineName = "EnableAddEditDelete";
            try
            {
                // New is available only when a patient is selected and the user has add
                // permission. Edit and Delete also need at least one row.
                btnNew.Enabled = enable && MainSDIForm.CurrentPatientID != 0 && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission((short)1, base.SecurityObjectID);
                if (enable)
                {
                    // For example, a user with add and edit permission but no delete permission,
                    // on a patient with two assessments, gets New and Edit enabled and Delete
                    // disabled.
                    btnEdit.Enabled = MainSDIForm.CurrentPatientID != 0 && grdDetails.DataRows.Count > 0 && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission((short)1, base.SecurityObjectID);
                    btnDelete.Enabled = MainSDIForm.CurrentPatientID != 0 && grdDetails.DataRows.Count > 0 && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasDeletePermission((short)1, base.SecurityObjectID);
                }
                else
                {
                    btnEdit.Enabled = false;
                    btnDelete.Enabled = false;
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Fills the eleven question combos from the template, then the reason combo from the
        /// cows_reasons_t table using its id and description columns.
        /// </summary>
        private void LoadListsAndCombos()
        {
            const string RoutineName = "LoadListsAndCombos";
            try
            {
                // fill up the dynamic comboboxes
                ApplyTemplate();

                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "cows_reasons_t", cboReason, null);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// With no current item, as on an empty list, the panel is left as it is.
        /// </summary>
        private void BSCurrentChanged()
        {
            const string RoutineName = "BSCurrentChanged";

            try
            {
                if (bs.Current != null)
                {
                    // Combos are cleared first because MapControlValues skips them for a new row.
                    // A new row then shows empty answers instead of the previous row's answers.
                    ResetCombos();
                    MapControlValues();
                    SetButtonState();
                    setFormState();


                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Copies the current assessment into the panel: the response combos for saved rows, then
        /// the reason, date and time for every row.
        /// </summary>
        private void MapControlValues()
        {
            const string RoutineName = "MapControlValues";
            try
            {
                Cursor = Cursors.WaitCursor;
                // Casting a null Current gives a null assessment rather than an error, and the
                // check below then skips the mapping.
                PatientCOWSAssessment assessment = (PatientCOWSAssessment)bs.Current;
                int i = 0;

                if (bs.Current != null)
                {
                    foreach (Control c in pnlCOWS.Controls)
                    {
                        // New rows (Id 0) keep the combos as ResetCombos left them. Saved rows
                        // index the assessment's COWS list by combo position, so that list must be
                        // in the same question order as the panel.
                        if (c is NStandardCombo && assessment.Id != 0)
                        {
                            (c as NStandardCombo).SelectedValue = assessment.COWS[i].ResponseId;
                            i++;
                        }

                    }
                    cboReason.SelectedValue = assessment.ReasonId;
                    // The date and the time controls are both filled from the one COWSDate value.
                    // SaveData later splits it back into a date part and a time part.
                    dteCOWSDate.BindableValue = Convert.ToDateTime(assessment.COWSDate.ToString());
                    timeCOWSTime.BindableValue = Convert.ToDateTime(assessment.COWSDate.ToString());
                }
                Cursor = Cursors.Default;
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Sets every response combo and the reason combo to index -1, meaning no selection, and
        /// leaves their lists in place, so a new row starts with every answer unset.
        /// </summary>
        private void ResetCombos()
        {
            const string RoutineName = "ResetCombos";

            try
            {
                //Set all the dynamic comboboxes to reset
                foreach (Control c in pnlCOWS.Controls)
                {
                    if (c is NStandardCombo)
                    {
                        (c as NStandardCombo).SelectedIndex = -1;
                    }
                }
                cboReason.SelectedIndex = -1;
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Undoes an add or an update and returns to View mode. For example, cancelling an edit on
        /// the third row selects index 2 again.
        /// </summary>
        private void CancelAddorEdit()
        {
            const string RoutineName = "CancelAddorEdit";
            try
            {
                // Labels marked by a failed validation get their normal colour back.
                CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                this.lblRequired.Visible = false;

                // Discards the pending edit on the current item, including a row just added with
                // AddNew.
                this.bs.CancelEdit();
                // The current row's index is taken before the selection is cleared, so the same
                // row can be selected again after an update is cancelled.
                int idx = grdDetails.DataRows.IndexOf((DataRow)grdDetails.CurrentRow);
                grdDetails.SelectedRows.Clear();
                if (grdDetails.DataRows.Count > 0 && currentMode == FormModes.Update)
                {
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[idx]);
                    grdDetails.CurrentRow = grdDetails.DataRows[idx];
                }
                else if (grdDetails.DataRows.Count > 0 && currentMode == FormModes.Add)
                {
                    // Cancelling an add selects the last row, the position where the discarded new
                    // row was.
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[grdDetails.DataRows.Count - 1]);
                    grdDetails.CurrentRow = grdDetails.DataRows[grdDetails.DataRows.Count - 1];
                }

                // The mode changes to View before setFormState, so the grid is enabled again and
                // the panel is locked.
                this.currentMode = FormModes.View;
                this.setFormState();
                // The bindings are reset after CancelEdit so the grid shows the restored values.
                this.bs.ResetBindings(false);
                this.isDirty = false;
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        

        #region Button Events
        /// <summary>
        /// Button handlers are the top of the call chain. They show the error with Error.Show
        /// instead of rethrowing, so a failed delete leaves the form open.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            const string RoutineName = "btnDelete_Click";

            try
            {
                DeleteRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
        }
        /// <summary>
        /// Starts an add. The button can be clicked only after EnableAddEditDelete's patient and
        /// permission checks have enabled it.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            const string RoutineName = "btnNew_Click";

            try
            {
                NewRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
        }
        /// <summary>
        /// This handler is also wired to double-click on every grid cell, and the Enabled check
        /// makes a double-click obey the same permission and mode rules as the button.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            const string RoutineName = "btnEdit_Click";

            try
            {
                if (btnEdit.Enabled)
                    EditRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
        }
        /// <summary>
        /// Works as Close in View mode. With no Tag, the parent form is closed; otherwise the Tag
        /// text is passed to the base Close overload.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            const string RoutineName = "btnCancel_Click";

            try
            {
                if (currentMode == FormModes.View)
                {
                    if (base.Tag == null)
                        base.ParentForm.Close();
                    else
                        this.Close(base.Tag.ToString());
                }
                else
                {
                    this.CancelAddorEdit();
                    // Runs after CancelAddorEdit has set View mode, so Save is hidden and the
                    // button reads Close again.
                    this.SetButtonState();
                    // Bindings were reset during the cancel, so the severity colours are painted
                    // again, and the panel is mapped back to the current row.
                    this.SetSeverityCellColor();
                    this.MapControlValues();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
        }
        /// <summary>
        /// A false result, from failed validation or a declined signed-save prompt, keeps the form
        /// in its edit mode so the user can go on.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            const string RoutineName = "btnSave_Click";

            try
            {
                if (SaveData())
                {
                    currentMode = FormModes.View;
                    setFormState();
                    SetButtonState();
                    // SaveData's ResetCurrentItem refreshed the row, so the severity colour the
                    // server returned is painted here.
                    SetSeverityCellColor();
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                Error.Show(ex);
            }

            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
        }
        #endregion
        /// <summary>
        /// Event wrapper around BSCurrentChanged. It shows errors instead of rethrowing because
        /// binding raises it and no caller of this form catches them.
        /// </summary>
        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            const string RoutineName = "bs_CurrentChanged";
            try
            {
                BSCurrentChanged();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, RoutineName, ex));
            }
        }
        /// <summary>
        /// Validates the panel, confirms a signed save, fills the current assessment from the
        /// panel, sends it to the service and copies back the server's values. It returns true only
        /// after the service call succeeds; failures throw and reach btnSave_Click.
        /// </summary>
        private bool SaveData()
        {
            const string RoutineName = "SaveData";
            try
            {
                Cursor = Cursors.WaitCursor;
                bool success = false;
                if (ValidateDetails())
                {
                    DateTime cowsDateTime;
                    // Signed values 1 to 4 count as signed in this class. ManageSignatures treats
                    // -1 as a row that has not been saved yet.
                    int sign = ((PatientCOWSAssessment)bs.Current).Signed;

                    // For example, Signed 2 shows the prompt, while Signed 0, 5 or -1 does not.
                    if (sign > 0 && sign < 5)
                    {
                        // Answering No cancels the save and keeps the form in edit mode. Answering
                        // Yes marks the signatures to be voided once the save has gone through.
                        if (MessageBox.Show("This COWS assessment is signed so, if you save the assessment, it will need ALL required signatures again.  Do you want to continue to save the changes?", "Save Signed Note?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            bVoidSignatures = true;
                        else
                            return false;
                    }
                    // Seconds are dropped. For example, a date of 3/7 with a time of 14:35:42 is
                    // stored as 3/7 14:35:00.
                    TimeSpan time = new TimeSpan(((DateTime)timeCOWSTime.BindableValue).Hour, ((DateTime)timeCOWSTime.BindableValue).Minute, 0);
                    cowsDateTime = ((DateTime)dteCOWSDate.BindableValue).Date + time;

                    ((PatientCOWSAssessment)bs.Current).COWS = GenerateCOWS();
                    ((PatientCOWSAssessment)bs.Current).COWSDate = cowsDateTime;
                    ((PatientCOWSAssessment)bs.Current).ModifiedDate = DateTime.Now;
                    ((PatientCOWSAssessment)bs.Current).ModifiedById = ((App)MainSDIForm.appObject).UserID;
                    ((PatientCOWSAssessment)bs.Current).ModifiedByName = ((App)MainSDIForm.appObject).UserName;
                    ((PatientCOWSAssessment)bs.Current).ScoreTotal = ((PatientCOWSAssessment)bs.Current).GetScoreTotal();
                    ((PatientCOWSAssessment)bs.Current).ReasonId = (int)cboReason.SelectedValue;
                    ((PatientCOWSAssessment)bs.Current).ReasonDescription = cboReason.GetItemText(cboReason.SelectedItem);
                    ((PatientCOWSAssessment)bs.Current).PatientId = PatientID;

                    PatientCOWSAssessment patient_hdr = new PatientCOWSAssessment();

                    // The service call runs on a pool thread, and the UI thread waits on it. A
                    // failure comes back as an AggregateException and is wrapped by the general
                    // catch.
                    patient_hdr = System.Threading.Tasks.Task.Run(() => COWSServiceWrapper.SavePatientCOWS(MainSDIForm.Server, (PatientCOWSAssessment)bs.Current)).Result;

                    ((PatientCOWSAssessment)bs.Current).Id = patient_hdr.Id;
                    ((PatientCOWSAssessment)bs.Current).ScoreTotal = patient_hdr.ScoreTotal;
                    ((PatientCOWSAssessment)bs.Current).WithdrawalSeverity = patient_hdr.WithdrawalSeverity;
                    ((PatientCOWSAssessment)bs.Current).WithrdawalSeverityHexValue = patient_hdr.WithrdawalSeverityHexValue;
                    // the grid shows the values the server answered (the severity's color is read from its row)
                    bs.ResetCurrentItem();

                    success = true;
                    // Signatures are voided only after a successful update, not after an add.
                    // bVoidSignatures is cleared in EditRow, so a Yes from an earlier edit does
                    // not carry over.
                    if (currentMode == FormModes.Update && bVoidSignatures)
                    {
                        // Signed is set to 0 locally so the grid shows the row as unsigned without
                        // a reload.
                        DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)SignatureObjectTypes.COWS, 0, ((PatientCOWSAssessment)bs.Current).Id, ((App)MainSDIForm.appObject).UserID);
                        ((PatientCOWSAssessment)bs.Current).Signed = 0;
                    }
                }
                // False here means validation failed. A declined prompt returns false earlier.
                return success;
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            finally
            {
                // The finally block resets the cursor on every exit, including the early return
                // when a signed save is declined.
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Shows a single message covering all missing fields, rather than one message per field.
        /// </summary>
        private bool ValidateDetails()
        {
            const string RoutineName = "ValidateDetails";

            try
            {
                Cursor = Cursors.WaitCursor;
                // assume everything will pass
                lblRequired.Visible = false;
                // Earlier highlights are cleared before ResetLabel marks the current failures, so
                // a field corrected since the last try loses its colour.
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);

                // add a bit of logic to recolor the asterisk label
                bool isFormValid = !CommonMethods.ResetLabel(pnlDetails, Color.Firebrick);


                // if we find something we need to fix
                if (!isFormValid)
                    MessageBox.Show("One or more required fields are missing or invalid. Update the highlighted fields and try again.", "Required Items");
                // Returns the inverse of ResetLabel's result, since ResetLabel reports true when
                // it marked at least one field.
                return isFormValid;
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Deletes the current assessment after a permission check for signed rows and a
        /// confirmation. The service delete and the signature void come before the removal from bs,
        /// so the grid keeps the row if either service call throws.
        /// </summary>
        private void DeleteRow()
        {
            const string RoutineName = "DeleteRow";

            try
            {
                Cursor = Cursors.WaitCursor;
                // With no current row, as after the last row is deleted, the method does nothing.
                if (bs.Current != null)
                {
                    // Only values 1 to 4 count as signed here, so 0 and -1 both take the unsigned
                    // path.
                    int sign = ((PatientCOWSAssessment)bs.Current).Signed;

                    // A signed row cannot be deleted without the signed-object delete permission.
                    // Unsigned rows only need the confirmation.
                    if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 23) && (sign > 0 && sign < 5))
                    {
                        MessageBox.Show("This COWS Assessment is signed and you do not currently have permission to delete signed objects.", "Cannot Delete Signed Objects", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        DialogResult res;
                        // The confirmation wording depends on whether the row is signed. Both
                        // versions need Yes to go on.
                        if (sign > 0 && sign < 5)
                            res = MessageBox.Show("Assessment is signed, are you sure you'd like to delete it and remove the associated signature?", "Please confirm delete.", MessageBoxButtons.YesNo);
                        else
                            res = MessageBox.Show("Are you sure you'd like to delete this COWS assessment?", "Please confirm delete.", MessageBoxButtons.YesNo);

                        if (res == DialogResult.Yes)
                        {
                            // get the row if we are working with patient COWS records
                            PatientCOWSAssessment cows = (PatientCOWSAssessment)bs.Current;
                            // The id is read before the removal below, because bs.Current changes
                            // once the row is gone.
                            int hdrID = cows.Id;

                            // The server row is deleted before its signatures are voided. The grid
                            // row is removed only after both calls return.
                            int ret = System.Threading.Tasks.Task.Run(() => COWSServiceWrapper.DeletePatientCOWS(MainSDIForm.Server, hdrID)).Result;

                            // The signatures for this Id are voided on every delete, whether or
                            // not the row was signed.
                            DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, (int)SignatureObjectTypes.COWS, 0, ((PatientCOWSAssessment)bs.Current).Id, ((App)MainSDIForm.appObject).UserID);

                            // The removal is wrapped in BeginInit/EndInit so the grid handles it
                            // as one change while the current row shifts.
                            grdDetails.BeginInit();
                            bs.RemoveCurrent();
                            grdDetails.EndInit();

                            // When the last row is deleted, the panel is cleared, because no
                            // current row is left to map into it.
                            if (grdDetails.DataRows.Count == 0)
                            {
                                ClearDetails();
                            }

                            currentMode = FormModes.View;
                            this.setFormState();
                            // SetButtonState checks the row count again, so Edit and Delete turn
                            // off after the last row is deleted.
                            SetButtonState();
                            grdDetails.Focus();
                        }
                    }
                }
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Switches to Update mode for the current row after the signed-row checks. Nothing is
        /// saved until btnSave_Click.
        /// </summary>
        private void EditRow()
        {
            const string RoutineName = "EditRow";

            try
            {
                int sign = ((PatientCOWSAssessment)bs.Current).Signed;
                bVoidSignatures = false;
                // Editing a signed row is checked against the wastSignedObjectDelete permission.
                // Without it the edit is refused before any prompt is shown.
                if (!((App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission(7, 23) && (sign > 0 && sign < 5))
                {
                    MessageBox.Show("This COWS Assessment is signed and you do not currently have permission to edit signed objects.", "Cannot Edit Signed Objects", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Declining here leaves the form in View mode with nothing changed.
                if ((sign > 0 && sign < 5) && (MessageBox.Show("This COWS Assessment is signed so, if you edit and then save the note, it will need ALL required signatures again.  Do you want to continue with your Edit?", "Edit Signed Note?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No))
                {
                    return;
                }
                isDirty = true;
                currentMode = FormModes.Update;
                setFormState();
                SetButtonState();
                // Maps the row again, so the panel shows the stored values as editing starts.
                MapControlValues();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Starts an add: it locks the grid, unlocks the panel, appends a blank assessment and
        /// selects it. The mode is set before AddNew, so the CurrentChanged raised by the new row
        /// keeps the panel unlocked.
        /// </summary>
        private void NewRow()
        {
            const string RoutineName = "NewRow";
            try
            {
                isDirty = true;
                currentMode = FormModes.Add;
                setFormState();
                SetButtonState();
                // AddNew makes the new blank row current, so bs.Position is the index of its grid
                // row, which is then selected.
                bs.AddNew();
                bs.Position = bs.Count - 1; // .NET's AddNew makes the new item current, Mono's leaves the position
                // For example, with three saved rows the new row is at Position 3, so the fourth
                // grid row is selected.
                int idx = bs.Position;
                grdDetails.SelectedRows.Clear();
                grdDetails.SelectedRows.Add(grdDetails.DataRows[idx]);
                // Replaces the date that the row change just mapped from the blank assessment.
                dteCOWSDate.BindableValue = DateTime.Today;
                // The time control is set from a string, unlike the date control. Only its hour
                // and minute are read back in SaveData.
                timeCOWSTime.Time = DateTime.Now.ToString();
                Cursor = Cursors.Default;
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        /// <summary>
        /// Empties the grid rows and the panel's combo selections. It is called before rebinding,
        /// and when no patient or no row is left.
        /// </summary>
        protected void ClearDetails()
        {
            const string RoutineName = "ClearDetails";
            try
            {
                // Only the rows shown in the grid are cleared. _patientAssessments is not touched,
                // so BindControls can bind it again.
                grdDetails.DataRows.Clear();

                ResetCombos();
            }

            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }

            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }

        /// <summary>
        /// Also called from ManageSignatures after the signature dialog, with NeedsPatientRefresh
        /// set so that the reload branch runs.
        /// </summary>
        public override void RefreshScreen()
        {
            const string RoutineName = "RefreshScreen";
            try
            {
                // While IsLocked is true, none of the refresh below runs, including the handling
                // for no patient selected.
                if (!IsLocked)
                {
                    // Data is reloaded only when a patient is selected and a refresh is flagged.
                    // With no patient selected, the form goes back to View mode with an empty
                    // grid.
                    if (NeedsPatientRefresh == true && MainSDIForm.CurrentPatientID != 0)
                    {
                        isLoading = true;
                        base.RefreshScreen();
                        RetrievePatientData();
                        // The template is fetched and applied again before BindControls, so the
                        // combos have their response lists before the current row is mapped into
                        // them.
                        RetrieveTemplate();
                        ApplyTemplate();
                        ClearDetails();
                        // Call this to force bs.current to set again to cur record
                        BindControls();
                        setFormState();
                        SetButtonState();
                        isLoading = false;
                    }
                    else if (MainSDIForm.CurrentPatientID == 0)
                    {
                        isLoading = true;
                        // An add or edit in progress is dropped by switching to View, and the grid
                        // is then emptied.
                        currentMode = FormModes.View;
                        base.RefreshScreen();
                        SetButtonState();
                        setFormState();
                        ClearDetails();
                        isLoading = false;
                    }

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }
        public void ConfigureControlsForBatchSigning()
        {
            // The batch-signing view is read-only. The grid and all editing buttons are disabled,
            // and Cancel is hidden so the batch host controls closing.
            grdDetails.Enabled = false;
            btnCancel.Visible = false;
            btnDelete.Enabled = false;
            btnEdit.Enabled = false;
            btnNew.Enabled = false;
        }
        /// <summary>
        /// Compares each row's hidden Id cell with hdrID and stops at the first match. For example,
        /// hdrID 7 among rows with Ids 3, 7 and 9 selects the second row.
        /// </summary>
        private void SelectSpecificCOWS(int hdrID)
        {
            const string RoutineName = "SelectSpecificCOWS";
            try
            {
                // Ids of 0 or less select nothing. An id missing from the grid leaves no row
                // selected.
                if (hdrID > 0)
                {
                    grdDetails.SelectedRows.Clear();
                    foreach (DataRow dr in grdDetails.DataRows)
                    {
                        if (Convert.ToInt32(dr.Cells["Id"].Value) == hdrID)
                        {
                            grdDetails.SelectedRows.Add(dr);
                            grdDetails.CurrentRow = dr;
                            break;
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }

        }
        /// <summary>
        /// Opens the signature manager for the clicked row, keyed by the COWS object type, subtype
        /// 0 and the row's Id.
        /// </summary>
        void ManageSignatures(object sender, EventArgs e)
        {
            const string RoutineName = "ManageSignatures";
            try
            {
                // only open the sign dialog if we are on a existing
                // patient note, we cannot sign a new note that has
                // not been saved.
                if ((int)((DataRow)grdDetails.CurrentRow).Cells["Signed"].Value != -1)
                {
                    // show the sign dialog
                    object[] objects = new object[1];
                    objects[0] = new SignableEntity
                    {
                        SignatureObjectType = Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.COWS,
                        ObjectSubtypeId = 0,
                        KeyId = Convert.ToInt32(((DataRow)grdDetails.CurrentRow).Cells["Id"].Value),
                    };

                    SdiParent.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0, objects);
                    // The signature status may have changed in the dialog, so a full patient
                    // refresh is forced afterwards.
                    NeedsPatientRefresh = true;
                    RefreshScreen();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }

        private void InitCellImageViewer()
        {
            const string RoutineName = "InitCellImageViewer";
            try
            {
                // Users with edit-signing permission get the viewer variant that allows editing
                // signatures. This matches the Signed-cell click handler set in CaptureGridEvents.
                if (_hasEditSigningPermission)
                    cellImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewerWithEdit();
                else
                    cellImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewer();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, RoutineName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, RoutineName, ex);
            }
        }

        private void pnlCOWS_Paint(object sender, PaintEventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container for components. Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NPanel pnlBottom;
        /// <summary>
        /// ValidateDetails and CancelAddorEdit mark and restore the required-field labels inside
        /// this panel.
        /// </summary>
        protected NNicePanel pnlDetails;
        private NPanel pnlButtons;
        protected NButton btnDelete;
        protected NButton btnEdit;
        protected NButton btnNew;
        protected NLabel lblRequired;
        protected NButton btnSave;
        protected NButton btnCancel;
        private NPanel pnlGrd;
        protected NGrid grdDetails;
        protected Xceed.Grid.DataRow dataRowTemplate1;
        protected Xceed.Grid.ColumnManagerRow columnManagerRow1;
        /// <summary>
        /// setFormState locks and unlocks this group as a whole, which covers the date, time,
        /// reason and every answer.
        /// </summary>
        private NGroupBox grpCOWS;
        private NPanel pnlCOWS;
        private NStandardCombo cboResponseBox11;
        private NLabel lblQuestion11;
        private NStandardCombo cboResponseBox10;
        private NLabel lblQuestion10;
        private NStandardCombo cboResponseBox8;
        private NLabel lblQuestion8;
        private NStandardCombo cboResponseBox9;
        private NLabel lblQuestion9;
        private NStandardCombo cboResponseBox7;
        private NLabel lblQuestion7;
        private NStandardCombo cboResponseBox6;
        private NLabel lblQuestion6;
        private NStandardCombo cboResponseBox5;
        private NLabel lblQuestion5;
        private NStandardCombo cboResponseBox4;
        private NLabel lblQuestion4;
        private NStandardCombo cboResponseBox3;
        private NLabel lblQuestion3;
        private NStandardCombo cboResponseBox2;
        private NLabel lblQuestion2;
        private NStandardCombo cboResponseBox1;
        private NLabel lblQuestion1;
        private NStandardCombo cboReason;
        private NLabel lblReason;
        private NJanusCalendar dteCOWSDate;
        private NLabel lblDate;
        private NTimeControl timeCOWSTime;
        private NLabel lblTime;

        /// <summary>
        /// Releases the designer components only when disposing is true, then lets the base form
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. pnlCOWS receives its labels and combos as pairs from
        /// question 1 to question 11, and ApplyTemplate, GenerateCOWS and MapControlValues walk
        /// them in that order. The Required flag is set on all eleven response combos, the reason
        /// combo, the date and the time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.pnlBottom = new NPanel();
            this.lblRequired = new NLabel();
            this.btnSave = new NButton();
            this.btnCancel = new NButton();
            this.pnlDetails = new NNicePanel();
            this.grpCOWS = new NGroupBox();
            this.dteCOWSDate = new NJanusCalendar();
            this.lblDate = new NLabel();
            this.cboReason = new NStandardCombo();
            this.lblReason = new NLabel();
            this.pnlCOWS = new NPanel();
            this.lblQuestion1 = new NLabel();
            this.cboResponseBox1 = new NStandardCombo();
            this.lblQuestion2 = new NLabel();
            this.cboResponseBox2 = new NStandardCombo();
            this.lblQuestion3 = new NLabel();
            this.cboResponseBox3 = new NStandardCombo();
            this.lblQuestion4 = new NLabel();
            this.cboResponseBox4 = new NStandardCombo();
            this.lblQuestion5 = new NLabel();
            this.cboResponseBox5 = new NStandardCombo();
            this.lblQuestion6 = new NLabel();
            this.cboResponseBox6 = new NStandardCombo();
            this.lblQuestion7 = new NLabel();
            this.cboResponseBox7 = new NStandardCombo();
            this.lblQuestion8 = new NLabel();
            this.cboResponseBox8 = new NStandardCombo();
            this.lblQuestion9 = new NLabel();
            this.cboResponseBox9 = new NStandardCombo();
            this.lblQuestion10 = new NLabel();
            this.cboResponseBox10 = new NStandardCombo();
            this.lblQuestion11 = new NLabel();
            this.cboResponseBox11 = new NStandardCombo();
            this.pnlButtons = new NPanel();
            this.btnDelete = new NButton();
            this.btnEdit = new NButton();
            this.btnNew = new NButton();
            this.pnlGrd = new NPanel();
            this.grdDetails = new NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.timeCOWSTime = new NTimeControl();
            this.lblTime = new NLabel();
            this.pnlMain.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.grpCOWS.SuspendLayout();
            this.pnlCOWS.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlGrd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlGrd);
            this.pnlMain.Controls.Add(this.pnlButtons);
            this.pnlMain.Controls.Add(this.pnlBottom);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.btnSave);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.pnlDetails);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 130);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(784, 360);
            this.pnlBottom.TabIndex = 0;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(3, 331);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 52;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonFunction = NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(616, 327);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 53;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonFunction = NButton.ButtonType.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(696, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 54;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlDetails
            // 
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = System.Drawing.ContentAlignment.BottomRight;
            containerImage1.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(0));
            containerImage1.Image = null;
            containerImage1.Size = ((PureComponents.NicePanel.ContainerImageSize)(0));
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.grpCOWS);
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(0));
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = System.Drawing.Color.Black;
            headerImage2.ClipArt = ((PureComponents.NicePanel.ImageClipArt)(31));
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new System.Drawing.Point(8, 3);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new System.Drawing.Size(768, 318);
            containerStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(162)))), ((int)(((byte)(231)))));
            containerStyle1.BaseColor = System.Drawing.Color.Transparent;
            containerStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            containerStyle1.BorderStyle = ((PureComponents.NicePanel.BorderStyle)(2));
            containerStyle1.CaptionAlign = ((PureComponents.NicePanel.CaptionAlign)(0));
            containerStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(117)))), ((int)(((byte)(214)))));
            containerStyle1.FillStyle = ((PureComponents.NicePanel.FillStyle)(1));
            containerStyle1.FlashItemBackColor = System.Drawing.Color.Red;
            containerStyle1.FocusItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            containerStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = System.Drawing.Color.Black;
            containerStyle1.Shape = ((PureComponents.NicePanel.Shape)(1));
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle1.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle1.FillStyle = ((PureComponents.NicePanel.FillStyle)(2));
            panelHeaderStyle1.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle1.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle1.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(198)))), ((int)(((byte)(237)))));
            panelHeaderStyle1.Size = ((PureComponents.NicePanel.PanelHeaderSize)(16));
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(145)))), ((int)(((byte)(215)))));
            panelHeaderStyle2.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(191)))), ((int)(((byte)(227)))));
            panelHeaderStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(9)))), ((int)(((byte)(42)))), ((int)(((byte)(127)))));
            panelHeaderStyle2.FillStyle = ((PureComponents.NicePanel.FillStyle)(1));
            panelHeaderStyle2.FlashBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(122)))), ((int)(((byte)(1)))));
            panelHeaderStyle2.FlashFadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(215)))), ((int)(((byte)(159)))));
            panelHeaderStyle2.FlashForeColor = System.Drawing.Color.White;
            panelHeaderStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            panelHeaderStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(230)))), ((int)(((byte)(251)))));
            panelHeaderStyle2.Size = ((PureComponents.NicePanel.PanelHeaderSize)(24));
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 8;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // grpCOWS
            // 
            this.grpCOWS.AssociatedLabel = null;
            this.grpCOWS.CanGrowHorizontally = false;
            this.grpCOWS.CanGrowVertically = false;
            this.grpCOWS.Controls.Add(this.timeCOWSTime);
            this.grpCOWS.Controls.Add(this.lblTime);
            this.grpCOWS.Controls.Add(this.dteCOWSDate);
            this.grpCOWS.Controls.Add(this.lblDate);
            this.grpCOWS.Controls.Add(this.cboReason);
            this.grpCOWS.Controls.Add(this.lblReason);
            this.grpCOWS.Controls.Add(this.pnlCOWS);
            this.grpCOWS.FixedHeight = 0D;
            this.grpCOWS.FixedWidth = 0D;
            this.grpCOWS.HeightFactor = 1D;
            this.grpCOWS.Location = new System.Drawing.Point(4, 4);
            this.grpCOWS.Name = "grpCOWS";
            this.grpCOWS.Required = false;
            this.grpCOWS.Size = new System.Drawing.Size(759, 311);
            this.grpCOWS.TabIndex = 0;
            this.grpCOWS.TabStop = false;
            this.grpCOWS.Text = "COWS:";
            this.grpCOWS.WidthFactor = 1D;
            // 
            // dteCOWSDate
            // 
            this.dteCOWSDate.AssociatedLabel = this.lblDate;
            this.dteCOWSDate.BindableValue = new System.DateTime(2022, 3, 7, 0, 0, 0, 0);
            this.dteCOWSDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dteCOWSDate.DropDownCalendar.Name = "";
            this.dteCOWSDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dteCOWSDate.DropDownCalendar.TabIndex = 0;
            this.dteCOWSDate.EditStyle = ((Janus.Windows.CalendarCombo.EditStyle)(1));
            this.dteCOWSDate.IsDirty = false;
            this.dteCOWSDate.Location = new System.Drawing.Point(463, 17);
            this.dteCOWSDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteCOWSDate.Name = "dteCOWSDate";
            this.dteCOWSDate.Nullable = true;
            this.dteCOWSDate.Required = true;
            this.dteCOWSDate.Size = new System.Drawing.Size(84, 20);
            this.dteCOWSDate.TabIndex = 4;
            this.dteCOWSDate.Value = new System.DateTime(2022, 3, 7, 0, 0, 0, 0);
            // 
            // lblDate
            // 
            this.lblDate.AssociatedLabel = null;
            this.lblDate.AutoSize = true;
            this.lblDate.IsDataLabel = false;
            this.lblDate.Location = new System.Drawing.Point(424, 20);
            this.lblDate.Name = "lblDate";
            this.lblDate.Required = false;
            this.lblDate.Size = new System.Drawing.Size(33, 13);
            this.lblDate.TabIndex = 3;
            this.lblDate.Text = "Date:";
            // 
            // cboReason
            // 
            this.cboReason.AssociatedLabel = this.lblReason;
            this.cboReason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReason.FormattingEnabled = true;
            this.cboReason.IsDirty = false;
            this.cboReason.Location = new System.Drawing.Point(139, 17);
            this.cboReason.Name = "cboReason";
            this.cboReason.Required = true;
            this.cboReason.Size = new System.Drawing.Size(261, 21);
            this.cboReason.TabIndex = 2;
            // 
            // lblReason
            // 
            this.lblReason.AssociatedLabel = null;
            this.lblReason.AutoSize = true;
            this.lblReason.IsDataLabel = false;
            this.lblReason.Location = new System.Drawing.Point(9, 20);
            this.lblReason.Name = "lblReason";
            this.lblReason.Required = false;
            this.lblReason.Size = new System.Drawing.Size(124, 13);
            this.lblReason.TabIndex = 1;
            this.lblReason.Text = "Reason For Assessment:";
            // 
            // pnlCOWS
            // 
            this.pnlCOWS.AssociatedLabel = null;
            this.pnlCOWS.AutoScroll = true;
            this.pnlCOWS.AutoScrollMargin = new System.Drawing.Size(0, 10);
            this.pnlCOWS.BackColor = System.Drawing.Color.Transparent;
            this.pnlCOWS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCOWS.CanGrowHorizontally = false;
            this.pnlCOWS.CanGrowVertically = false;
            this.pnlCOWS.Controls.Add(this.lblQuestion1);
            this.pnlCOWS.Controls.Add(this.cboResponseBox1);
            this.pnlCOWS.Controls.Add(this.lblQuestion2);
            this.pnlCOWS.Controls.Add(this.cboResponseBox2);
            this.pnlCOWS.Controls.Add(this.lblQuestion3);
            this.pnlCOWS.Controls.Add(this.cboResponseBox3);
            this.pnlCOWS.Controls.Add(this.lblQuestion4);
            this.pnlCOWS.Controls.Add(this.cboResponseBox4);
            this.pnlCOWS.Controls.Add(this.lblQuestion5);
            this.pnlCOWS.Controls.Add(this.cboResponseBox5);
            this.pnlCOWS.Controls.Add(this.lblQuestion6);
            this.pnlCOWS.Controls.Add(this.cboResponseBox6);
            this.pnlCOWS.Controls.Add(this.lblQuestion7);
            this.pnlCOWS.Controls.Add(this.cboResponseBox7);
            this.pnlCOWS.Controls.Add(this.lblQuestion8);
            this.pnlCOWS.Controls.Add(this.cboResponseBox8);
            this.pnlCOWS.Controls.Add(this.lblQuestion9);
            this.pnlCOWS.Controls.Add(this.cboResponseBox9);
            this.pnlCOWS.Controls.Add(this.lblQuestion10);
            this.pnlCOWS.Controls.Add(this.cboResponseBox10);
            this.pnlCOWS.Controls.Add(this.lblQuestion11);
            this.pnlCOWS.Controls.Add(this.cboResponseBox11);
            this.pnlCOWS.FixedHeight = 0D;
            this.pnlCOWS.FixedWidth = 0D;
            this.pnlCOWS.HeightFactor = 1D;
            this.pnlCOWS.Location = new System.Drawing.Point(3, 54);
            this.pnlCOWS.Name = "pnlCOWS";
            this.pnlCOWS.Required = false;
            this.pnlCOWS.Size = new System.Drawing.Size(753, 254);
            this.pnlCOWS.TabIndex = 0;
            this.pnlCOWS.WidthFactor = 1D;
            this.pnlCOWS.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlCOWS_Paint);
            // 
            // lblQuestion1
            // 
            this.lblQuestion1.AssociatedLabel = null;
            this.lblQuestion1.AutoSize = true;
            this.lblQuestion1.IsDataLabel = false;
            this.lblQuestion1.Location = new System.Drawing.Point(3, 6);
            this.lblQuestion1.Name = "lblQuestion1";
            this.lblQuestion1.Required = false;
            this.lblQuestion1.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion1.TabIndex = 0;
            this.lblQuestion1.Text = "nLabel1";
            // 
            // cboResponseBox1
            // 
            this.cboResponseBox1.AssociatedLabel = this.lblQuestion1;
            this.cboResponseBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox1.FormattingEnabled = true;
            this.cboResponseBox1.IsDirty = false;
            this.cboResponseBox1.Location = new System.Drawing.Point(6, 22);
            this.cboResponseBox1.Name = "cboResponseBox1";
            this.cboResponseBox1.Required = true;
            this.cboResponseBox1.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox1.TabIndex = 1;
            // 
            // lblQuestion2
            // 
            this.lblQuestion2.AssociatedLabel = null;
            this.lblQuestion2.AutoSize = true;
            this.lblQuestion2.IsDataLabel = false;
            this.lblQuestion2.Location = new System.Drawing.Point(3, 46);
            this.lblQuestion2.Name = "lblQuestion2";
            this.lblQuestion2.Required = false;
            this.lblQuestion2.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion2.TabIndex = 2;
            this.lblQuestion2.Text = "nLabel2";
            // 
            // cboResponseBox2
            // 
            this.cboResponseBox2.AssociatedLabel = this.lblQuestion2;
            this.cboResponseBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox2.FormattingEnabled = true;
            this.cboResponseBox2.IsDirty = false;
            this.cboResponseBox2.Location = new System.Drawing.Point(6, 62);
            this.cboResponseBox2.Name = "cboResponseBox2";
            this.cboResponseBox2.Required = true;
            this.cboResponseBox2.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox2.TabIndex = 3;
            // 
            // lblQuestion3
            // 
            this.lblQuestion3.AssociatedLabel = null;
            this.lblQuestion3.AutoSize = true;
            this.lblQuestion3.IsDataLabel = false;
            this.lblQuestion3.Location = new System.Drawing.Point(3, 86);
            this.lblQuestion3.Name = "lblQuestion3";
            this.lblQuestion3.Required = false;
            this.lblQuestion3.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion3.TabIndex = 4;
            this.lblQuestion3.Text = "nLabel3";
            // 
            // cboResponseBox3
            // 
            this.cboResponseBox3.AssociatedLabel = this.lblQuestion3;
            this.cboResponseBox3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox3.FormattingEnabled = true;
            this.cboResponseBox3.IsDirty = false;
            this.cboResponseBox3.Location = new System.Drawing.Point(6, 102);
            this.cboResponseBox3.Name = "cboResponseBox3";
            this.cboResponseBox3.Required = true;
            this.cboResponseBox3.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox3.TabIndex = 5;
            // 
            // lblQuestion4
            // 
            this.lblQuestion4.AssociatedLabel = null;
            this.lblQuestion4.AutoSize = true;
            this.lblQuestion4.IsDataLabel = false;
            this.lblQuestion4.Location = new System.Drawing.Point(3, 126);
            this.lblQuestion4.Name = "lblQuestion4";
            this.lblQuestion4.Required = false;
            this.lblQuestion4.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion4.TabIndex = 6;
            this.lblQuestion4.Text = "nLabel4";
            // 
            // cboResponseBox4
            // 
            this.cboResponseBox4.AssociatedLabel = this.lblQuestion4;
            this.cboResponseBox4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox4.FormattingEnabled = true;
            this.cboResponseBox4.IsDirty = false;
            this.cboResponseBox4.Location = new System.Drawing.Point(6, 142);
            this.cboResponseBox4.Name = "cboResponseBox4";
            this.cboResponseBox4.Required = true;
            this.cboResponseBox4.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox4.TabIndex = 7;
            // 
            // lblQuestion5
            // 
            this.lblQuestion5.AssociatedLabel = null;
            this.lblQuestion5.AutoSize = true;
            this.lblQuestion5.IsDataLabel = false;
            this.lblQuestion5.Location = new System.Drawing.Point(3, 166);
            this.lblQuestion5.Name = "lblQuestion5";
            this.lblQuestion5.Required = false;
            this.lblQuestion5.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion5.TabIndex = 8;
            this.lblQuestion5.Text = "nLabel5";
            // 
            // cboResponseBox5
            // 
            this.cboResponseBox5.AssociatedLabel = this.lblQuestion5;
            this.cboResponseBox5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox5.FormattingEnabled = true;
            this.cboResponseBox5.IsDirty = false;
            this.cboResponseBox5.Location = new System.Drawing.Point(6, 182);
            this.cboResponseBox5.Name = "cboResponseBox5";
            this.cboResponseBox5.Required = true;
            this.cboResponseBox5.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox5.TabIndex = 9;
            // 
            // lblQuestion6
            // 
            this.lblQuestion6.AssociatedLabel = null;
            this.lblQuestion6.AutoSize = true;
            this.lblQuestion6.IsDataLabel = false;
            this.lblQuestion6.Location = new System.Drawing.Point(3, 206);
            this.lblQuestion6.Name = "lblQuestion6";
            this.lblQuestion6.Required = false;
            this.lblQuestion6.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion6.TabIndex = 10;
            this.lblQuestion6.Text = "nLabel7";
            // 
            // cboResponseBox6
            // 
            this.cboResponseBox6.AssociatedLabel = this.lblQuestion6;
            this.cboResponseBox6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox6.FormattingEnabled = true;
            this.cboResponseBox6.IsDirty = false;
            this.cboResponseBox6.Location = new System.Drawing.Point(6, 222);
            this.cboResponseBox6.Name = "cboResponseBox6";
            this.cboResponseBox6.Required = true;
            this.cboResponseBox6.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox6.TabIndex = 11;
            // 
            // lblQuestion7
            // 
            this.lblQuestion7.AssociatedLabel = null;
            this.lblQuestion7.AutoSize = true;
            this.lblQuestion7.IsDataLabel = false;
            this.lblQuestion7.Location = new System.Drawing.Point(3, 246);
            this.lblQuestion7.Name = "lblQuestion7";
            this.lblQuestion7.Required = false;
            this.lblQuestion7.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion7.TabIndex = 12;
            this.lblQuestion7.Text = "nLabel6";
            // 
            // cboResponseBox7
            // 
            this.cboResponseBox7.AssociatedLabel = this.lblQuestion7;
            this.cboResponseBox7.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox7.FormattingEnabled = true;
            this.cboResponseBox7.IsDirty = false;
            this.cboResponseBox7.Location = new System.Drawing.Point(6, 262);
            this.cboResponseBox7.Name = "cboResponseBox7";
            this.cboResponseBox7.Required = true;
            this.cboResponseBox7.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox7.TabIndex = 13;
            // 
            // lblQuestion8
            // 
            this.lblQuestion8.AssociatedLabel = null;
            this.lblQuestion8.AutoSize = true;
            this.lblQuestion8.IsDataLabel = false;
            this.lblQuestion8.Location = new System.Drawing.Point(3, 286);
            this.lblQuestion8.Name = "lblQuestion8";
            this.lblQuestion8.Required = false;
            this.lblQuestion8.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion8.TabIndex = 14;
            this.lblQuestion8.Text = "nLabel8";
            // 
            // cboResponseBox8
            // 
            this.cboResponseBox8.AssociatedLabel = this.lblQuestion8;
            this.cboResponseBox8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox8.FormattingEnabled = true;
            this.cboResponseBox8.IsDirty = false;
            this.cboResponseBox8.Location = new System.Drawing.Point(6, 302);
            this.cboResponseBox8.Name = "cboResponseBox8";
            this.cboResponseBox8.Required = true;
            this.cboResponseBox8.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox8.TabIndex = 17;
            // 
            // lblQuestion9
            // 
            this.lblQuestion9.AssociatedLabel = null;
            this.lblQuestion9.AutoSize = true;
            this.lblQuestion9.IsDataLabel = false;
            this.lblQuestion9.Location = new System.Drawing.Point(3, 323);
            this.lblQuestion9.Name = "lblQuestion9";
            this.lblQuestion9.Required = false;
            this.lblQuestion9.Size = new System.Drawing.Size(45, 13);
            this.lblQuestion9.TabIndex = 16;
            this.lblQuestion9.Text = "nLabel9";
            // 
            // cboResponseBox9
            // 
            this.cboResponseBox9.AssociatedLabel = this.lblQuestion9;
            this.cboResponseBox9.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox9.FormattingEnabled = true;
            this.cboResponseBox9.IsDirty = false;
            this.cboResponseBox9.Location = new System.Drawing.Point(6, 339);
            this.cboResponseBox9.Name = "cboResponseBox9";
            this.cboResponseBox9.Required = true;
            this.cboResponseBox9.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox9.TabIndex = 15;
            // 
            // lblQuestion10
            // 
            this.lblQuestion10.AssociatedLabel = null;
            this.lblQuestion10.AutoSize = true;
            this.lblQuestion10.IsDataLabel = false;
            this.lblQuestion10.Location = new System.Drawing.Point(3, 366);
            this.lblQuestion10.Name = "lblQuestion10";
            this.lblQuestion10.Required = false;
            this.lblQuestion10.Size = new System.Drawing.Size(51, 13);
            this.lblQuestion10.TabIndex = 18;
            this.lblQuestion10.Text = "nLabel10";
            // 
            // cboResponseBox10
            // 
            this.cboResponseBox10.AssociatedLabel = this.lblQuestion10;
            this.cboResponseBox10.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox10.FormattingEnabled = true;
            this.cboResponseBox10.IsDirty = false;
            this.cboResponseBox10.Location = new System.Drawing.Point(6, 382);
            this.cboResponseBox10.Name = "cboResponseBox10";
            this.cboResponseBox10.Required = true;
            this.cboResponseBox10.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox10.TabIndex = 19;
            // 
            // lblQuestion11
            // 
            this.lblQuestion11.AssociatedLabel = null;
            this.lblQuestion11.AutoSize = true;
            this.lblQuestion11.IsDataLabel = false;
            this.lblQuestion11.Location = new System.Drawing.Point(3, 408);
            this.lblQuestion11.Name = "lblQuestion11";
            this.lblQuestion11.Required = false;
            this.lblQuestion11.Size = new System.Drawing.Size(51, 13);
            this.lblQuestion11.TabIndex = 20;
            this.lblQuestion11.Text = "nLabel11";
            // 
            // cboResponseBox11
            // 
            this.cboResponseBox11.AssociatedLabel = this.lblQuestion11;
            this.cboResponseBox11.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboResponseBox11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboResponseBox11.FormattingEnabled = true;
            this.cboResponseBox11.IsDirty = false;
            this.cboResponseBox11.Location = new System.Drawing.Point(6, 424);
            this.cboResponseBox11.Name = "cboResponseBox11";
            this.cboResponseBox11.Required = true;
            this.cboResponseBox11.Size = new System.Drawing.Size(416, 21);
            this.cboResponseBox11.TabIndex = 21;
            // 
            // pnlButtons
            // 
            this.pnlButtons.AssociatedLabel = null;
            this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.CanGrowHorizontally = false;
            this.pnlButtons.CanGrowVertically = false;
            this.pnlButtons.Controls.Add(this.btnDelete);
            this.pnlButtons.Controls.Add(this.btnEdit);
            this.pnlButtons.Controls.Add(this.btnNew);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FixedHeight = 0D;
            this.pnlButtons.FixedWidth = 0D;
            this.pnlButtons.HeightFactor = 1D;
            this.pnlButtons.Location = new System.Drawing.Point(0, 100);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Required = false;
            this.pnlButtons.Size = new System.Drawing.Size(784, 30);
            this.pnlButtons.TabIndex = 1;
            this.pnlButtons.WidthFactor = 1D;
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDelete.ButtonFunction = NButton.ButtonType.Delete;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDelete.Location = new System.Drawing.Point(168, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.BackColor = System.Drawing.Color.Transparent;
            this.btnEdit.ButtonFunction = NButton.ButtonType.Edit;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(88, 4);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 7;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.AssociatedLabel = null;
            this.btnNew.AssociatedMenuName = null;
            this.btnNew.BackColor = System.Drawing.Color.Transparent;
            this.btnNew.ButtonFunction = NButton.ButtonType.New;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNew.Location = new System.Drawing.Point(8, 4);
            this.btnNew.Name = "btnNew";
            this.btnNew.Required = false;
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 6;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlGrd
            // 
            this.pnlGrd.AssociatedLabel = null;
            this.pnlGrd.BackColor = System.Drawing.Color.Transparent;
            this.pnlGrd.CanGrowHorizontally = false;
            this.pnlGrd.CanGrowVertically = false;
            this.pnlGrd.Controls.Add(this.grdDetails);
            this.pnlGrd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrd.FixedHeight = 0D;
            this.pnlGrd.FixedWidth = 0D;
            this.pnlGrd.HeightFactor = 1D;
            this.pnlGrd.Location = new System.Drawing.Point(0, 0);
            this.pnlGrd.Name = "pnlGrd";
            this.pnlGrd.Required = false;
            this.pnlGrd.Size = new System.Drawing.Size(784, 100);
            this.pnlGrd.TabIndex = 2;
            this.pnlGrd.WidthFactor = 1D;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowCellNavigation = false;
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdDetails.DataRowTemplate = this.dataRowTemplate1;
            this.grdDetails.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdDetails.GridLineBackColor = System.Drawing.Color.White;
            this.grdDetails.GridLineColor = System.Drawing.Color.LightSteelBlue;
            this.grdDetails.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.grdDetails.Location = new System.Drawing.Point(8, 22);
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.ReadOnly = true;
            this.grdDetails.RowSelectorPane.Visible = false;
            this.grdDetails.SelectionBackColor = System.Drawing.Color.SteelBlue;
            this.grdDetails.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.grdDetails.Size = new System.Drawing.Size(768, 78);
            this.grdDetails.TabIndex = 2;
            this.grdDetails.Title = "";
            this.grdDetails.TreeLineColor = System.Drawing.Color.Gray;
            this.grdDetails.UIStyle = ((Xceed.UI.UIStyle)(1));
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.BackColor = System.Drawing.Color.WhiteSmoke;
            // 
            // timeCOWSTime
            // 
            this.timeCOWSTime.AssociatedLabel = this.lblTime;
            this.timeCOWSTime.BindableValue = new System.DateTime(2022, 3, 15, 0, 0, 0, 0);
            this.timeCOWSTime.CustomFormat = "hh\':\'mm tt";
            this.timeCOWSTime.DateFormat = ((Janus.Windows.CalendarCombo.DateFormat)(4));
            this.timeCOWSTime.DropDownCalendar.Location = new System.Drawing.Point(15, 35);
            this.timeCOWSTime.DropDownCalendar.Margin = new System.Windows.Forms.Padding(0);
            this.timeCOWSTime.DropDownCalendar.Name = "";
            this.timeCOWSTime.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.timeCOWSTime.DropDownCalendar.TabIndex = 0;
            this.timeCOWSTime.EditStyle = ((Janus.Windows.CalendarCombo.EditStyle)(1));
            this.timeCOWSTime.IsDirty = false;
            this.timeCOWSTime.Location = new System.Drawing.Point(604, 17);
            this.timeCOWSTime.Name = "timeCOWSTime";
            this.timeCOWSTime.Nullable = true;
            this.timeCOWSTime.Required = true;
            this.timeCOWSTime.ShowDropDown = false;
            this.timeCOWSTime.Size = new System.Drawing.Size(84, 20);
            this.timeCOWSTime.TabIndex = 72;
            this.timeCOWSTime.TabStop = false;
            this.timeCOWSTime.Time = "12:00 AM";
            // 
            // lblTime
            // 
            this.lblTime.AssociatedLabel = null;
            this.lblTime.IsDataLabel = false;
            this.lblTime.Location = new System.Drawing.Point(561, 20);
            this.lblTime.Name = "lblTime";
            this.lblTime.Required = false;
            this.lblTime.Size = new System.Drawing.Size(37, 16);
            this.lblTime.TabIndex = 73;
            this.lblTime.Text = "Time:";
            // 
            // COWS
            // 
            this.Name = "COWS";
            this.pnlMain.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.grpCOWS.ResumeLayout(false);
            this.grpCOWS.PerformLayout();
            this.pnlCOWS.ResumeLayout(false);
            this.pnlCOWS.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlGrd.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

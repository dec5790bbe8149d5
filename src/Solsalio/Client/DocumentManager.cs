/*
 * Drives a WinForms screen that lists linked documents, filtered by association, type, subtype,
 * date range and expiration status, and shows how full the document database is. InitForm reads
 * preferences, checks the document database size, then sets up the image viewer, combos and grid.
 * RefreshDocList later calls RetrieveData to run the document_manager_retrieve_p stored procedure
 * through the remote data service, then rebinds the grid, selects the first sorted row and
 * recalculates the buttons. Patient context flows through the PatientID and PreviousPatientID
 * setters, which raise NeedsPatientRefresh when the patient changes; RefreshDocList clears that
 * flag after reloading. Button state is decided in two passes: SetButtonState applies object-level
 * permissions, then CheckDocumentForSecurity narrows them for the current row. Every service call
 * is started with Task.Run and then blocked on with Wait, so the UI thread waits until it returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using static Tortara.Framework.Common.Forms.Grid;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;

using Xceed.Grid;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;
using Janus.Windows.GridEX;
using Solsalio.Integration.Forms;
using Telerik.WinControls.UI;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Client;

namespace Solsalio.Client
{
    /// <summary>
    /// Screen for searching and managing linked documents.
    /// </summary>
    public partial class DocumentManager : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private const int BS_HDR_DOCUMENT = 13;
        /// <summary>
        /// Pushed, together with each method's procedure name, onto TortaraException call stacks,
        /// so error reports show which method on this form a failure passed through.
        /// </summary>
        public string CLASS_NAME = "DocumentManager";
        /// <summary>
        /// Backing field for PreviousPatientID. After each PatientID assignment it holds the value
        /// just assigned, or null when that value is zero or negative.
        /// </summary>
        private int? _prevPatientID = null;
        /// <summary>
        /// When true, RefreshDocList forces the association filter to value 1 before reloading.
        /// </summary>
        private bool isTab;
        /// <summary>
        /// One of the two flags that let RefreshDocList reload. It is reset to false whenever
        /// RefreshDocList gets past its loading check.
        /// </summary>
        private bool needsRefresh;
        /// <summary>
        /// Result of the last document_manager_retrieve_p call; its first table is what the
        /// currency manager is taken from. It keeps its old contents whenever a retrieval is
        /// skipped.
        /// </summary>
        private DataSet dsMain;
        /// <summary>
        /// Currency manager for dsMain's first table, taken again from the BindingContext in
        /// RetrieveData each time the data set has tables.
        /// </summary>
        protected CurrencyManager cm;
        /// <summary>
        /// Row whose cells CheckDocumentForSecurity reads. It must be set before that method runs,
        /// or the cell access throws and the error is wrapped.
        /// </summary>
        private Xceed.Grid.DataRow _currentRow;
        protected DataRowView currentRowView;

        public override int PatientID
        {
            get { return base.PatientID; }
            set
            {
                // PreviousPatientID is assigned before base.PatientID because its setter compares
                // against PatientID, which still returns the old value at this point. Example:
                // with current patient 5, assigning 7 compares 7 != 5, so NeedsPatientRefresh
                // becomes true. Assigning 5 gives false, and 0 or -1 become null, which also gives
                // false.
                PreviousPatientID = value <= 0 ? null : new int?(value);
                base.PatientID = value;
            }
        }

        /// <summary>
        /// Stores the patient that was being shown prior to the current patient. Used to determine if the patient context has changed. Defaults to null, meaning that the
        /// context has not changed, because at the time of implementation no patient contexts needed.
        /// 
        /// If you need to retain the patient ID on this doc betwen lock mode or anythign else add it to this class like the private field ahd override it here.
        /// </summary>
        protected virtual int? PreviousPatientID
        {
            get { return _prevPatientID; }
            set
            {
                // A null value never requests a refresh. Any other value requests one only when it
                // differs from the PatientID in effect at this moment.
                NeedsPatientRefresh = value.HasValue && value.Value != PatientID;

                _prevPatientID = value;
            }
        }

        /// <summary>
        /// should we give the user a warning before retrieving data because we are about to perform a long operation?
        /// flipped to false if they get the warning once.
        /// </summary>
        protected virtual bool PromptForLongOperation { get; set; } = true;

        /// <summary>
        /// Both are read from numbered preferences in InitForm.
        /// </summary>
        private string linkedDocumentLocation = "";
        private string linkedDocumentPath = "";

        /// <summary>
        /// Starts true, and while it is true RefreshDocList does nothing. RetrieveData also sets it
        /// briefly while it empties the result table.
        /// </summary>
        private bool isLoading = true;
        private string filePath = "";
        private string fileName = "";
        private string fileDirectory = "";
        private string docName = "";
        private string docMIMEType = "";
        private string docDescription = "";

        /// <summary>
        /// Document database name and SQL instance. InitDBSizeUsage queries the database size only
        /// when both are non-empty.
        /// </summary>
        private string documentSQLInstanceName = "";
        private string CurrentDocumentDBName = "";
        /// <summary>
        /// When true, RetrieveData always queries: it ignores the association, type and subtype
        /// combos, passes association 1, and maps a zero PatientID to -1.
        /// </summary>
        private bool dailyActivityMode = false;
        /// <summary>
        /// Object id passed to every object-level permission check on this form, that is, each
        /// access, add, edit and delete check whose first argument is 1. It starts at 0.
        /// </summary>
        private int securityObjectID = 0;
        private ImageViewer cellImageViewer;

        private int patientID = 0;
        private int docAssociationType = 0;
        bool isSecure = false;
        int linkedBy = 0;
        int docType = 0;
        int docSubtype = 0;
        object expirationDate = null;
        bool storeDocumentsInDB = false;
        bool storeDocumentsInAzure = false;
        bool _hasEditSigningPermission = false;
        /// <summary>
        /// Divisor for the usage percentage in InitDBSizeUsage.
        /// </summary>
        double documentDBMaxSize = 0;

        private System.ComponentModel.IContainer components;
        private NPanel pnlButtons;
        private NButton btnViewDoc;
        private NButton btnLinkDoc;
        private NButton btnDeleteDoc;
        private NPanel pnlSearch;
        private NPanel pnlDetails;
        private NPanel pnlGrid;
        private NCheckBox chkShowColumnGroup;
        private NButton btnDownload;
        private FolderBrowserDialog fldSaveLoc;
        private NLabel lblFromDate;
        private NGroupBox grpDocumentInfo;
        private NLabel lblDocumentTypeVal;
        private NLabel lblDocumentType;
        private NLabel dlblDescription;
        private NLabel lblDocDesc;
        private NLabel dlblLinkedBy;
        private NLabel dlblMimeType;
        private NLabel dlblDocAssociationType;
        private NLabel dlblDocumentName;
        private NLabel lblMimeType;
        private NLabel lblLinkedBy;
        private NLabel lblDocType;
        private NLabel lblDocName;
        private NGrid grdDocuments;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private NLabel lblCboDocType;
        private NStandardCombo cboDocType;
        private NLabel lblCboDocAssociation;
        private NStandardCombo cboDocAssociationType;
        private NLabel lblToDate;
        private NJanusCalendar dteToDate;
        private NJanusCalendar dteFromDate;
        private NButton btnRefresh;
        private NButton btnClose;
        private NLabel lblCboDocSubtype;
        private NStandardCombo cboDocSubtype;
        private NLabel dlblDocumentSubtype;
        private NLabel lblDocumentSubtype;
        private NButton btnFillForm;
        private NButton btnEdit;
        private NLabel lblDBUsage;
        private NLabel lblDBLabel;
        private RadProgressBar barDBSize;
        private NButton btnExpirationDate;
        private NLabel dlblExpirationDate;
        private NLabel lblExpirationDate;
        private NStandardCombo cboExpirationStatus;
        private NLabel nLabel1;

        /// <summary>
        /// Are the document types loaded into the drop down list?
        /// </summary>
        protected virtual bool DocumentTypesLoaded { get; private set; }

        #region Form Initialization

        #region Constructors
        /// <summary>
        /// Only builds the designer controls; InitForm is not called here.
        /// </summary>
        public DocumentManager()
        {
            InitializeComponent();
        }

        #endregion Constructors

        /// <summary>
        /// Preferences and the database size check run before the lists, combos and grid are set
        /// up, and the wait cursor is restored in finally even if a step throws. Failures always
        /// leave as a TortaraException. An existing one gets this class and procedure pushed onto
        /// its call stack and is rethrown, while SQL and other exceptions are wrapped with an empty
        /// message; every method below follows the same pattern.
        /// </summary>
        private void InitForm()
        {
            string procedureName = "InitForm";

            try
            {
                lblDBLabel.Visible = false;
                IsPatientAware = true;

                //check to see if the user has access to edit the signed documents
                this.Cursor = Cursors.WaitCursor;
                _hasEditSigningPermission = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(7, 52);
                cellImageViewer = new ImageViewer(0, 0);
                InitCellImageViewer();
                linkedDocumentLocation = MainSDIForm.appObject.Preferences.GetPreference(239);
                linkedDocumentPath = MainSDIForm.appObject.Preferences.GetPreference(249);

                LookupDocPreferences();
                InitDBSizeUsage();
                InitDocumentManagementService();
                LoadListAndCombos();
                InitGrid();

                CaptureGridEvents();

                DocumentTypesLoaded = false;
            }
            catch (TortaraException nae)
            {
                nae.CallStack.Push(CLASS_NAME, procedureName);
                throw nae;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies five named preferences into fields. InitDBSizeUsage calls this again, so the
        /// fields are re-read right before the size check uses them.
        /// </summary>
        private void LookupDocPreferences()
        {
            string procedureName = "LookupDocPreferences";
            try
            {
                documentSQLInstanceName = MainSDIForm.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                CurrentDocumentDBName = MainSDIForm.appObject.Preferences.GetPreference("CurrentDocumentDBName");
                storeDocumentsInDB = MainSDIForm.appObject.Preferences.GetBoolPreference("StoreLinkDocumentsInDB");
                storeDocumentsInAzure = MainSDIForm.appObject.Preferences.GetBoolPreference("UseAzureForDocumentStorage");
                documentDBMaxSize = MainSDIForm.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");
            }
            catch (TortaraException nae)
            {
                nae.CallStack.Push(CLASS_NAME, procedureName);
                throw nae;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
        }

        private void InitDocumentManagementService()
        {
        }

        /// <summary>
        /// After the base handling, any nonzero patient re-arms the long-operation prompt, so a
        /// later retrieval without a patient warns again. A switch to patient 0 leaves the prompt
        /// state unchanged.
        /// </summary>
        protected override void PatientChangedListener(object sender, EventArgs e)
        {
            base.PatientChangedListener(sender, e);
            if(PatientID != 0)
            {
                PromptForLongOperation = true;
            }
        }

        /// <summary>
        /// Shows database usage only when it needs attention: the bar and both labels are hidden
        /// first and made visible only at 85 percent or more. An exception thrown inside either
        /// task comes out of Wait as an AggregateException, so it is handled by the general
        /// Exception catch rather than the SqlException one.
        /// </summary>
        private void InitDBSizeUsage()
        {
            string procedureName = "InitDBSizeUsage";
            try
            {
                LookupDocPreferences();

                Task<bool> task2 = Task.Run(() => DocumentManagementServiceWrapper.DoesCurrentDocDBExist(MainSDIForm.Server));
                task2.Wait();

                if (task2.Result)
                {
                    if (CurrentDocumentDBName.Length > 0 && documentSQLInstanceName.Length > 0)
                    {
                        barDBSize.Visible = false;
                        lblDBLabel.Visible = false;
                        lblDBUsage.Visible = false;
                        Task<double> task3 = Task.Run(() => DocumentManagementServiceWrapper.CurrentDocumentDBSize(MainSDIForm.Server, CurrentDocumentDBName, documentSQLInstanceName));
                        task3.Wait();
                        // Example: a size of 850 against a limit of 1000 gives 85, shown as 85% in
                        // yellow. A size of 1200 against 1000 gives 120, which is clamped to 100
                        // below and shown in red with a warning.
                        double diskUsedPercent = (task3.Result / documentDBMaxSize) * 100;

                        if (diskUsedPercent > 100)
                        {
                            diskUsedPercent = 100;
                        }

                        barDBSize.Minimum = 0;
                        barDBSize.Maximum = 100;
                        // The cast truncates for the bar, while Convert.ToInt32 rounds for the
                        // label. So 94.6 draws the bar at 94 but the label reads 95%, even though
                        // the color stays yellow.
                        barDBSize.Value1 = (int)diskUsedPercent;
                        lblDBUsage.Text = Convert.ToInt32(diskUsedPercent).ToString() + "%";

                        ProgressIndicatorElement indi = barDBSize.ProgressBarElement.IndicatorElement1;
                        indi.GradientAngle = 180;
                        indi.NumberOfColors = 1;
                        indi.GradientPercentage = 0.33505f;
                        indi.GradientPercentage2 = 0.689f;
                        indi.ZIndex = -100;

                        // Below 85 the indicator is green and stays hidden. From 85 up to but not
                        // including 95 it is yellow. At 95 and above it is red, and a message box
                        // appears each time this method runs.
                        if (diskUsedPercent < 85)
                        {
                            indi.BackColor = System.Drawing.Color.Green;
                        }
                        else if (diskUsedPercent >= 85 && diskUsedPercent < 95)
                        {
                            indi.BackColor = System.Drawing.Color.Yellow;
                            barDBSize.Visible = true;
                            lblDBLabel.Visible = true;
                            lblDBUsage.Visible = true;
                        }
                        else
                        {
                            indi.BackColor = System.Drawing.Color.Red;
                            barDBSize.Visible = true;
                            lblDBLabel.Visible = true;
                            lblDBUsage.Visible = true;
                            MessageBox.Show("The current document database is approaching its max size limit. You should contact solsalio support", "Document DB Warning");
                        }
                    }
                    else
                    {
                        // Reached when either name preference is empty. The usage bar and
                        // percentage stay hidden, and the header label's text and color are set to
                        // an error.
                        lblDBUsage.Visible = false;
                        barDBSize.Visible = false;
                        lblDBLabel.Text = "Current DocDB is Invalid. Please Contact Support.";
                        lblDBLabel.ForeColor = System.Drawing.Color.Firebrick;
                    }
                }
                else
                {
                    // Reached when the service reports that the current document database does not
                    // exist.
                    lblDBUsage.Visible = false;
                    barDBSize.Visible = false;
                    lblDBLabel.Text = "Current DocDB is Invalid. Please Contact Support.";
                    lblDBLabel.ForeColor = System.Drawing.Color.Firebrick;
                }
            }
            catch (TortaraException nae)
            {
                nae.CallStack.Push(CLASS_NAME, procedureName);
                throw nae;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
        }

        #endregion Form Initialization

        #region Common Methods

        /// <summary>
        /// Reloads only when the form is not loading, not locked, and either needsRefresh or
        /// NeedsPatientRefresh is set. Otherwise it only clears the details for an empty grid and
        /// recalculates the buttons.
        /// </summary>
        public void RefreshDocList(bool dataRequiresManualRefresh = false)
        {
            string procedureName = "RefreshDocList";
            try
            {
                if (!isLoading)
                {
                    //If this form is locked (not shown), don't process
                    if (!IsLocked)
                    {
                        if (needsRefresh || NeedsPatientRefresh)
                        {
                            needsRefresh = false;

                            if (isTab)//if this form id being pulled up on a tab we want the association type to be set to patient
                            {
                                cboDocAssociationType.SelectedValue = 1;
                            }

                            // Assigning PatientID runs the setter, which can set
                            // NeedsPatientRefresh again. The flag is cleared below after the
                            // reload, so the next call does not reload for the same patient.
                            PatientID = MainSDIForm.CurrentPatientID;
                            // RetrieveData replaces dsMain and the currency manager before
                            // BindGrid is called.
                            RetrieveData();
                            BindGrid();

                            //Select first row
                            if (grdDocuments.DataRows.Count > 0)
                            {
                                grdDocuments.SelectedRows.Clear();
                                // Uses the first row in the grid's current sort order rather than
                                // the first row of the table, so the selected document is the one
                                // shown at the top.
                                Xceed.Grid.Collections.ReadOnlyDataRowList sortedRows = grdDocuments.GetSortedDataRows(false);
                                grdDocuments.SelectedRows.Add(sortedRows[0]);
                            }

                            NeedsPatientRefresh = false;
                            BindControls();
                            SetButtonState();
                            base.RefreshScreen();
                        }
                    }

                    // Runs even when the form is locked or no reload was needed.
                    if (grdDocuments.DataRows.Count == 0)
                    {
                        ClearDetails();
                    }

                    SetButtonState();
                    needsRefresh = false;
                }

            }
            catch (TortaraException nae)
            {
                nae.CallStack.Push(CLASS_NAME, procedureName);
                throw nae;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
        }

        /// <summary>
        /// Narrows the view, download and delete buttons for _currentRow, overwriting what
        /// SetButtonState set for them. Association type 2 first requires HasAccessPermission(7,
        /// 12) for any access. After that, and for every other type, a secure document linked by a
        /// different user also requires HasAccessPermission(7, 11). Otherwise the buttons follow
        /// the object-level permissions on securityObjectID.
        /// </summary>
        private void CheckDocumentForSecurity()
        {
            string procedureName = "CheckDocumentForSecurity";
            try
            {
                // The cell value is unboxed directly to int, so it must hold an int; a null or any
                // other type throws.
                if ((int)_currentRow.Cells["document_association_type_id"].Value == 2)
                {
                    btnViewDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(7, 12);
                    if (MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(7, 12))
                    {
                        // Linker display ids are compared as strings, so a secure document that
                        // the current user linked always takes the plain permission path.
                        if (Convert.ToBoolean(_currentRow.Cells["is_secure"].Value) && _currentRow.Cells["linked_by_display_id"].Value.ToString() != MainSDIForm.appObject.UserDisplayID.ToString())
                        {
                            //operation 11 is read secure
                            if (MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(7, 11))
                            {
                                btnViewDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                                btnDownload.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                                btnDeleteDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, securityObjectID);
                            }
                            else
                            {
                                btnViewDoc.Enabled = false;
                                btnDownload.Enabled = false;
                                btnDeleteDoc.Enabled = false;
                            }
                        }
                        else
                        {
                            btnViewDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                            btnDownload.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                            btnDeleteDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, securityObjectID);
                        }
                    }
                    else
                    {
                        btnViewDoc.Enabled = false;
                        btnDownload.Enabled = false;
                        btnDeleteDoc.Enabled = false;
                    }
                }
                else//its a specialty document association
                {
                    if (Convert.ToBoolean(_currentRow.Cells["is_secure"].Value) && _currentRow.Cells["linked_by_display_id"].Value.ToString() != MainSDIForm.appObject.UserDisplayID.ToString())
                    {
                        //operation 11 is read secure
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(7, 11))
                        {
                            btnViewDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                            btnDownload.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                            btnDeleteDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, securityObjectID);
                        }
                        else
                        {
                            btnViewDoc.Enabled = false;
                            btnDownload.Enabled = false;
                            btnDeleteDoc.Enabled = false;
                        }
                    }
                    else
                    {
                        btnViewDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                        btnDownload.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                        btnDeleteDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, securityObjectID);
                    }
                }
            }
            catch (TortaraException nae)
            {
                nae.CallStack.Push(CLASS_NAME, procedureName);
                throw nae;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
        }

        /// <summary>
        /// With no rows, only linking can be enabled. With rows, the buttons start from
        /// object-level permissions, and CheckDocumentForSecurity then adjusts view, download and
        /// delete for the current row, so that call must stay last. Fill Form depends only on
        /// whether a positive PatientID is set.
        /// </summary>
        private void SetButtonState()
        {
            string procedureName = "SetButtonState()";

            try
            {
                if (grdDocuments.DataRows.Count == 0)
                {
                    btnDownload.Enabled = false;
                    btnDeleteDoc.Enabled = false;
                    btnViewDoc.Enabled = false;
                    btnLinkDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, securityObjectID);
                    btnEdit.Visible = false;
                    btnEdit.Enabled = false;
                    btnExpirationDate.Enabled = false;
                    if (PatientID > 0)
                    {
                        btnFillForm.Enabled = true;
                    }
                    else
                    {
                        btnFillForm.Enabled = false;
                    }

                }
                else
                {
                    btnDownload.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                    btnDeleteDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(1, securityObjectID);
                    btnLinkDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission(1, securityObjectID);
                    btnViewDoc.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission(1, securityObjectID);
                    btnExpirationDate.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, securityObjectID);

                    if (PatientID > 0)
                    {
                        btnFillForm.Enabled = true;
                    }
                    else
                    {
                        btnFillForm.Enabled = false;
                    }

                    if (grdDocuments.DataRows.Count > 0)
                    {
                        // The cast assumes the grid's current row is a data row, and the type cell
                        // is unboxed to int. The edit button appears only for document_type_id
                        // 10005, and only for users with edit permission.
                        Xceed.Grid.DataRow currRow = (Xceed.Grid.DataRow)grdDocuments.CurrentRow;

                        if ((int)currRow.Cells["document_type_id"].Value == 10005)
                        {
                            btnEdit.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, securityObjectID);
                            btnEdit.Visible = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, securityObjectID);
                        }
                        else
                        {
                            btnEdit.Enabled = false;
                            btnEdit.Visible = false;
                        }
                    }
                    else
                    {
                        btnEdit.Enabled = false;
                        btnEdit.Visible = false;
                        btnExpirationDate.Enabled = false;
                    }


                    CheckDocumentForSecurity();//Security for making the buttons visible or not
                }
            }
            catch (TortaraException nae)
            {
                nae.CallStack.Push(CLASS_NAME, procedureName);
                throw nae;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
        }

        /// <summary>
        /// Reads signed_status from the first row of the first table returned for the document.
        /// Values 1 through 4 count as signed; 0, negatives and anything above 4 do not. An empty
        /// result or a DBNull status throws, and the error arrives wrapped in a TortaraException.
        /// </summary>
        private bool DocumentIsSigned(int documentId)
        {
            string procedureName = "DocumentIsSigned";

            try
            {
                DataSet ds = new DataSet();

                Task<DataSet> task = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, documentId));
                task.Wait();
                ds = task.Result;

                int signedStatus = Convert.ToInt32(ds.Tables[0].Rows[0]["signed_status"]);

                if (signedStatus > 0 && signedStatus <= 4)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (TortaraException nae)
            {
                nae.CallStack.Push(CLASS_NAME, procedureName);
                throw nae;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
        }

        #endregion Common Methods

        #region Refresh Screen
        /// <summary>
        /// Refreshes search results based on selected parameters
        /// </summary>
        /// <returns></returns>
        private void RetrieveData(bool requiresManualRefresh = false)
        {
            // There are three paths. Daily activity mode always queries. Otherwise, a manual
            // refresh request skips the query and keeps dsMain. Otherwise, whether the query runs
            // depends on the association filter, the patient and PromptForLongOperation. Whatever
            // dsMain ends up holding, the currency manager is then re-hooked to its first table.
            string procedureName = "RetrieveData";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (dailyActivityMode && PatientID == 0)
                {
                    // The value -1 goes through the PatientID setter, which treats it as no
                    // patient, so NeedsPatientRefresh becomes false.
                    PatientID = -1;
                }

                // Filter values are read from the controls here, on the UI thread. The lambdas
                // below only capture these locals while they run on the thread pool.
                object docType = cboDocType.SelectedValue;
                object subtype = cboDocSubtype.SelectedValue;
                DateTime fromDate = dteFromDate.Value;
                DateTime toDate = dteToDate.Value;
                object expriationStatus = cboExpirationStatus.SelectedValue;

                if (dailyActivityMode)
                {
                    //document manager info
                    Task<DataSet> task = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_manager_retrieve_p", false, PatientID, MainSDIForm.appObject.UserID, 1, null, null, fromDate, toDate, MainSDIForm.appObject.UserID, expriationStatus));
                    task.Wait();
                    dsMain = task.Result;
                }
                else if(!requiresManualRefresh)
                {
                    int? assocType = null;
                    if (cboDocAssociationType.SelectedValue != System.DBNull.Value)
                    {
                        assocType = Convert.ToInt32(cboDocAssociationType.SelectedValue);
                    }

                    bool retrieveData = true;
                    // A DBNull selection, meaning no association is chosen, is treated the same as
                    // association 1.
                    if (assocType == null || assocType == 1) //this is a patient association type
                    {
                        // This warning checks MainSDIForm.CurrentPatientID, while the fetch
                        // condition below uses this form's PatientID. The two can differ until
                        // RefreshDocList copies one into the other.
                        if (MainSDIForm.CurrentPatientID == 0 && PromptForLongOperation)
                        {
                            if (MessageBox.Show("You have selected the patient document association however you have no patient selected." + Environment.NewLine + "This operation could take some time. Do you wish to continue?", "Warning" , MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                retrieveData = true;
                            }
                            else
                            {
                                retrieveData = false;
                            }
                        }
                    }

                    if(retrieveData)
                    {
                        // Fetches for a positive patient, or for patient 0 only while the prompt
                        // is armed. PromptForLongOperation is cleared here and re-armed by
                        // PatientChangedListener. Example: PatientID 0 with the prompt already
                        // used skips the fetch and leaves dsMain unchanged, and a negative
                        // PatientID also skips it.
                        if (PatientID > 0 || (PatientID == 0 && PromptForLongOperation))
                        {
                            PromptForLongOperation = false;

                            //document manager info
                            Task<DataSet> task = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_manager_retrieve_p", false, PatientID, MainSDIForm.appObject.UserID, assocType, docType, subtype, fromDate, toDate, MainSDIForm.appObject.UserID, expriationStatus));
                            task.Wait();
                            dsMain = task.Result;
                        }
                    }
                    else
                    {
                        // When the warning is declined, the previous results are emptied and the
                        // grid's data bindings are removed rather than left on screen.
                        if (dsMain != null && dsMain.Tables.Count > 0)
                        {
                            isLoading = true;// to ensure no unwanted/unnecessary events are fired
                            grdDocuments.DataBindings.Clear();
                            dsMain.Tables[0].Rows.Clear();
                            isLoading = false;
                        }
                    }
                    

                }

                if (dsMain != null)
                {
                    if (dsMain.Tables.Count > 0)
                    {
                        // The currency manager is replaced only when there is a table; with no
                        // tables, cm keeps its earlier value.
                        cm = (CurrencyManager)this.BindingContext[dsMain.Tables[0]];
                    }

                    if (cm != null)
                    {
                        // Removing the handler before adding it keeps a single cm_PositionChanged
                        // subscription when the same manager is returned on repeated refreshes.
                        // Removing a handler that is not attached does nothing.
                        cm.PositionChanged -= new EventHandler(cm_PositionChanged);
                        cm.PositionChanged += new EventHandler(cm_PositionChanged);
                    }
                }
            }
            catch (TortaraException nae)
            {
                nae.CallStack.Push(CLASS_NAME, procedureName);
                throw nae;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion
    }
}

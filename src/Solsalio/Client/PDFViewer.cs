/*
 * Hosts a PDF form inside a child document window, in one of four modes set by the first display
 * argument: filling a new form from a template, editing a saved document, viewing a saved
 * document, or showing a PDF that is not a stored document. That last case covers a file path or,
 * through the object overload, an in-memory report stream. Display picks the mode, loads the PDF
 * into pdfDocument, sets which buttons show, and locks the document for the stream case and for
 * New and Edit. Clicks and imports set the dirty flag that CloseForm and the save and complete
 * paths check. SaveDocumentAndData exports the form as FDF into the Document object and saves it,
 * then stores each field as XML element data and the expiration date through stored procedures.
 * UpdateCompletionStatus and SetCompleteButtonState keep completion, signatures, billing charges
 * and button states in step, while Save PDF and Save And Link write or link the in-memory stream.
 */
using Solsalio.Integration;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Tortara.Framework.Common.Forms;
using Solsalio.Client.Extensions;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Forms.Extensions;
using O2S.Components.PDFRender4NET;
using O2S.Components.PDFRender4NET.Printing;
using O2S.Components.PDFView4NET;
using O2S.Components.PDFView4NET.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client {
    /// <summary>
    /// Summary description for PDFViewer.
    /// </summary>
    public partial class PDFViewer : PriroNixChildDoc, ISolsalioForm {
        #region Declarations and Members

        /// <summary>
        /// Passed to the billing calls in UpdateCompletionStatus, both when creating or deleting
        /// charges and when checking for claims before an uncomplete.
        /// </summary>
        private const int BS_HDR_DOCUMENT = 13;

        // Properties
        private int currentPatient;
        /// <summary>
        /// In New mode this holds the template ID from the third string argument; Edit and View set
        /// it to 0.
        /// </summary>
        private int originalDocumentID;
        /// <summary>
        /// ID of the saved document. It is 0 for a new form until its first save, when
        /// SaveDocumentAndData copies _doc.Id here; the element-data and completion stored
        /// procedures are keyed on it.
        /// </summary>
        private int finalizedDocumentID;
        /// <summary>
        /// This field and the next two are read from user preferences in Display and handed to
        /// every Document constructed by this form.
        /// </summary>
        private string documentSqlInstanceName;
        private string currentDocumentDBName;
        private double documentDBMaxSize;
        /// <summary>
        /// Comes from the AutoCompletePDF preference. When true, saving marks the document complete
        /// and the Complete buttons stay hidden; when false, completion is a separate user step
        /// through those buttons.
        /// </summary>
        private bool autoComplete;
        /// <summary>
        /// Set by SetDirty on any page-view click or data import, and cleared after a successful
        /// save. CloseForm prompts only when it is set, and UpdateCompletionStatus will not
        /// complete while it is set without first saving.
        /// </summary>
        private bool dirty;
        /// <summary>
        /// Report details passed as the third argument of the object overload. Save And Link reads
        /// the report's title, patient and subtype from it.
        /// </summary>
        private Tortara.Framework.Report.ReportInfo rptInfo;
        /// <summary>
        /// Set by the object-argument Display overload, and from the file in the string overload's
        /// nonDocumentPDF mode. Print reads it in nonDocumentPDF mode,
        /// and Save PDF and Save And Link read it as well. Dispose releases it, so the caller must
        /// not reuse the stream after handing it over.
        /// </summary>
        private MemoryStream documentStream;

        /// <summary>
        /// Pushed with each method name onto the TortaraException call stack by every catch block
        /// in the class.
        /// </summary>
        public string CLASS_NAME = "PDFViewer";

        /// <summary>
        /// The values match the integer passed as the first display argument, e.g. "3" selects View
        /// and "4" selects nonDocumentPDF.
        /// </summary>
        private enum FormMode { New = 1, Edit = 2, View = 3, nonDocumentPDF = 4 }
        /// <summary>
        /// Set by Display. SaveDocumentAndData moves New to Edit after the first save, so later
        /// saves update the same stored document instead of creating another.
        /// </summary>
        private FormMode currentMode;

        /// <summary>
        /// Chooses the branch in UpdateCompletionStatus; the stored procedure receives 0 for
        /// Complete and 1 for Uncomplete.
        /// </summary>
        private enum CompletionStatus { Complete = 1, Uncomplete = 2 }

        // Private Instance variables...
        Document _doc;

        /// <summary>
        /// Filled from the fourth string argument when one is passed, and copied to the new
        /// Document's Description in New mode.
        /// </summary>
        private string documentDescription = "";
        private Solsalio.Common.Forms.CustomDocumentInfo docInfo = new Solsalio.Common.Forms.CustomDocumentInfo();

        private string TempFillInFileName { get; set; }
        private string TempFinalizedFileName { get; set; }
        private string TempWorkingPDFFileName { get; set; }

        /// <summary>
        /// Gives subclasses access to the same Document instance held in _doc.
        /// </summary>
        protected Document CurrentDocument {
            get { return _doc; }
            set { _doc = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the designer controls only; no PDF is loaded and no preference is read until one
        /// of the Display overloads runs.
        /// </summary>
        public PDFViewer() {
            this.InitializeComponent();
        }
        #endregion

        #region Public Methods & View Event Handlers

        /// <summary>
        /// Display (used to open pdf that has been imported from scanned documents)
        /// </summary> 
        public override void Display(params object[] arguments) {
            string CURRENT_METHOD = "Display";
            try {
                // A MemoryStream in the second argument selects the report-stream path; any other
                // value is turned into strings and forwarded to the string overload. A null second
                // argument throws here, and the exception is rethrown as an unclassified
                // TortaraException.
                if (arguments[1].GetType() == typeof(System.IO.MemoryStream)) {
                    // The first argument is converted through Int16 to FormMode, so 4 gives
                    // nonDocumentPDF. Only the Complete-button check below reads this mode on the
                    // stream path.
                    currentMode = (FormMode)Convert.ToInt16(arguments[0]);
                    documentSqlInstanceName = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetPreference("DocumentSqlInstanceName");
                    currentDocumentDBName = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetPreference("CurrentDocumentDBName");
                    documentDBMaxSize = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");
                    autoComplete = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("AutoCompletePDF");
                    // The page view shows one continuous column and uses WinForms controls for
                    // form fields; the string overload sets the same two options.
                    pdfPageView.PageDisplayLayout = O2S.Components.PDFView4NET.PDFPageDisplayLayout.OneColumn;
                    pdfPageView.UseWinFormsControlsForFormFields = true;
                    lblLastSaved.Visible = false;
                    // The expiration date is disabled here and hidden below; no Document is
                    // created on this path, so there is nothing to store a date on.
                    dteExpirationDate.Enabled = false;
                    pdfPageView.HighlightFormFields = false;
                    // An optional third argument carries the report details that Save And Link
                    // reads.
                    if (arguments.Length > 2) {
                        rptInfo = (Tortara.Framework.Report.ReportInfo)arguments[2];
                    }
                    // Gets a stream to the document based on the arguments[1](memorystream)
                    this.documentStream = (MemoryStream)arguments[1];
                    // The viewer and documentStream share this one stream object. Save PDF's
                    // WriteTo and Save And Link's ToArray read the whole buffer whatever position
                    // Load leaves it at.
                    pdfDocument.Load((MemoryStream)arguments[1]);

                    // Sets Display form specifics...
                    this.PrepareViewDocument();
                    // The save, import and expiration controls are hidden, and the two
                    // stream-based toolbar buttons are shown and enabled instead.
                    btnImport.Visible = false;
                    btnSave.Visible = false;
                    btnSaveAndClose.Visible = false;
                    lblExpirationDate.Visible = false;
                    dteExpirationDate.Visible = false;
                    btnSavePDF.Enabled = true;
                    btnSavePDF.Visible = true;
                    btnSaveAndLink.Enabled = true;
                    btnSaveAndLink.Visible = true;

                    // The Complete buttons appear only when the preference leaves completion
                    // manual and the mode argument is not nonDocumentPDF.
                    if (!autoComplete && currentMode != FormMode.nonDocumentPDF) {
                        btnComplete.Visible = true;
                        btnSaveComplete.Visible = true;
                    }
                    // wrap parms into a event args object, and pass to MainForm Lock Method
                    LockDocEventArgs lockArgs = null;
                    // The lock records the current short time and the user ID and is raised on the
                    // SDI parent with a null sender.
                    lockArgs = new LockDocEventArgs(System.DateTime.Now.ToShortTimeString(), this.SdiParent.appObject.UserID);
                    this.SdiParent.OnSystemLockDoc(null, lockArgs);
                }
                else {
                    // On the string path both stream toolbar buttons are disabled and hidden. This
                    // includes nonDocumentPDF mode, where documentStream is filled but is used
                    // only for printing.
                    btnSavePDF.Enabled = false;
                    btnSavePDF.Visible = false;
                    // For batch signing the caller appends the MainForm as the last argument. It
                    // is stored as MainSDIForm and dropped, so the remaining arguments line up
                    // with the normal layout; e.g. {"2", "42", "7", form} becomes {"2", "42",
                    // "7"}.
                    if (LoadedForBatchSigning) {
                        this.MainSDIForm = (MainForm)arguments[arguments.Length - 1];
                        object[] temp = new object[arguments.Length - 1];
                        for (int i = 0; i < arguments.Length - 1; i++)
                            temp[i] = arguments[i];
                        arguments = temp;
                    }
                    btnSaveAndLink.Enabled = false;
                    btnSaveAndLink.Visible = false;
                    // Forwards arguments 0 and 1 as strings always, argument 2 when at least three
                    // are left, and argument 3 only when exactly four are left. Missing ones
                    // become empty strings, so the string overload always receives four values.
                    Display(arguments[0].ToString(), arguments[1].ToString(), ((arguments.Length >= 3) ? arguments[2].ToString() : string.Empty), ((arguments.Length == 4) ? arguments[3].ToString() : string.Empty));
                }
            }
            catch (TortaraException tortaraException) {
                // A TortaraException keeps its type and gains this frame; SQL errors and any other
                // exception are wrapped with an error code and rethrown to the caller.
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Display (used to open pdf that has been opened from templates or PDF form library or if the PDF arguments are length greater then 1)
        /// </summary> 
        public override void Display(params string[] arguments) {
            string CURRENT_METHOD = "Display";
            try {
                // Preferences are read on every call before the argument check, so an empty
                // argument list still configures the viewer and shows the form.
                this.documentSqlInstanceName = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetPreference("DocumentSqlInstanceName");
                this.currentDocumentDBName = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetPreference("CurrentDocumentDBName");
                this.documentDBMaxSize = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");
                this.autoComplete = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference("AutoCompletePDF");
                pdfPageView.PageDisplayLayout = O2S.Components.PDFView4NET.PDFPageDisplayLayout.OneColumn;
                pdfPageView.UseWinFormsControlsForFormFields = true;
                lblLastSaved.Visible = false;           
                // With no arguments currentMode keeps its default of 0, which matches no case, so
                // no PDF is loaded.
                if (arguments.Length != 0) {                    
                    // Argument layout: 0 is the mode, 1 the patient ID or a file path, 2 the
                    // template or document ID, and 3 an optional description. For example
                    // "1","42","7","Intake" opens template 7 as a new form for patient 42 with the
                    // description Intake.
                    currentMode = (FormMode)Convert.ToInt16(arguments[0]);
                    if (arguments.Length > 3) {
                        documentDescription = arguments[3];
                    }

                    // Save is shown for every mode at first; View hides it again.
                    btnSave.Visible = true;

                    switch (currentMode) {
                        case FormMode.New:
                            // The manual Complete and Save/Complete buttons are offered only when
                            // the preference leaves completion to the user.
                            if (!autoComplete) {
                                btnComplete.Visible = true;
                                btnSaveComplete.Visible = true;
                            }
                            pdfPageView.HighlightFormFields = true;
                            // Uses the second argument when one was passed, otherwise the SDI
                            // form's current patient.
                            currentPatient = (arguments.Length > 1) ? Convert.ToInt32(arguments[1]) : MainSDIForm.CurrentPatientID;
                            originalDocumentID = Convert.ToInt32(arguments[2]);
                            finalizedDocumentID = 0;

                            this.Cursor = Cursors.WaitCursor;
                            // A Document built with ID 0 is not yet stored. Its patient, template,
                            // type and description are set before the template is opened.
                            _doc = new Document(MainSDIForm.Server, 0, documentSqlInstanceName, currentDocumentDBName, documentDBMaxSize, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID);
                            _doc.PatientId = currentPatient;
                            _doc.TemplateId = originalDocumentID;
                            _doc.TypeId = 10005;
                            _doc.Description = documentDescription;

                            // The template PDF is loaded into the viewer, then the mime type, name
                            // and subtype are read from _doc.Template after it has been opened.
                            pdfDocument.Load(_doc.OpenTemplate());
                            _doc.MimeType = _doc.Template.MimeType;
                            _doc.Name = _doc.Template.DocumentName;
                            _doc.AssociationTypeId = 1;
                            _doc.SubtypeId = _doc.Template.DocumentSubtypeId;

                            // Task.Run(...).Result blocks the UI thread until the stored procedure
                            // returns, and a failure arrives as an AggregateException that the
                            // general catch wraps. The default expiration lookup is keyed on
                            // document type and subtype.
                            DataSet auto_ExpirationDateDs = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_auto_expiration_date_retrieve_p", false, new object[] { _doc.TypeId, _doc.SubtypeId })).Result;
                            // The date is cleared and the buttons set before the lookup result is
                            // applied, so a missing default leaves the date empty. In New mode
                            // SetCompleteButtonState enables Save/Complete and disables Complete.
                            dteExpirationDate.BindableValue = null;
                            SetCompleteButtonState();
                            if (auto_ExpirationDateDs.Tables[0].Rows.Count > 0) {
                                dteExpirationDate.BindableValue = auto_ExpirationDateDs.Tables[0].Rows[0][0];
                            }
                            dteExpirationDate.Enabled = true;
                            // Fills text fields from the patient's lookup values and sets the
                            // generated document name.
                            this.PrepareNewDocument();
                            lblLastSaved.Text = "This document has not yet been saved";
                            MainSDIForm.Lock_Click(); // Lock it; this requires the object to be the Active Form
                            break;
                        case FormMode.Edit:
                            if (!autoComplete) {
                                btnComplete.Visible = true;
                                btnSaveComplete.Visible = true;
                            }
                            pdfPageView.HighlightFormFields = true;
                            currentPatient = (arguments.Length > 1) ? Convert.ToInt32(arguments[1]) : MainSDIForm.CurrentPatientID;
                            originalDocumentID = 0;
                            // In Edit mode the third argument is the saved document's ID, not a
                            // template ID.
                            finalizedDocumentID = Convert.ToInt32(arguments[2]);

                            this.Cursor = Cursors.WaitCursor;
                            _doc = new Document(MainSDIForm.Server, finalizedDocumentID, documentSqlInstanceName, currentDocumentDBName, documentDBMaxSize, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID);

                            // Open returns the stored PDF, and the expiration lookup uses the same
                            // document ID.
                            pdfDocument.Load(_doc.Open());
                            DataSet expirationDateDs = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_expiration_date_retrieve_p", false, new object[] { finalizedDocumentID })).Result;
                            dteExpirationDate.BindableValue = null;
                            SetCompleteButtonState();
                            if (expirationDateDs.Tables[0].Rows.Count > 0) {
                                dteExpirationDate.BindableValue = expirationDateDs.Tables[0].Rows[0][0];
                            }
                            MainSDIForm.Lock_Click(); // Lock it; this requires the object to be the Active Form
                            // The label text is set here but stays hidden, because Display hid it
                            // at the start, until SetDirty makes it visible.
                            dirty = false;
                            lblLastSaved.Text = "This document has been edited and has not yet been saved";
                            break;
                        case FormMode.View:
                            // View disables the date, turns off highlighting and hides every save,
                            // import and complete button; after loading, PrepareViewDocument makes
                            // all fields read-only.
                            dteExpirationDate.Enabled = false;
                            pdfPageView.HighlightFormFields = false;
                            currentPatient = (arguments.Length > 1) ? Convert.ToInt32(arguments[1]) : MainSDIForm.CurrentPatientID;
                            originalDocumentID = 0;
                            finalizedDocumentID = Convert.ToInt32(arguments[2]);

                            btnSave.Visible = false;
                            btnSaveAndClose.Visible = false;
                            btnImport.Visible = false;
                            btnSaveComplete.Visible = false;
                            btnComplete.Visible = false;

                            _doc = new Document(MainSDIForm.Server, finalizedDocumentID, documentSqlInstanceName, currentDocumentDBName, documentDBMaxSize, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID);

                            // View loads with GetFromDatabase instead of Open, and it neither
                            // locks the document nor calls SetCompleteButtonState.
                            pdfDocument.Load(_doc.GetFromDatabase());
                            expirationDateDs = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_expiration_date_retrieve_p", false, new object[] { finalizedDocumentID })).Result;

                            dteExpirationDate.BindableValue = null;
                            if (expirationDateDs.Tables[0].Rows.Count > 0) {
                                dteExpirationDate.BindableValue = expirationDateDs.Tables[0].Rows[0][0];
                            }

                            this.PrepareViewDocument();
                            break;
                        case FormMode.nonDocumentPDF:
                            dteExpirationDate.Enabled = false;
                            pdfPageView.HighlightFormFields = false;

                            btnComplete.Visible = false;
                            btnSaveComplete.Visible = false;
                            
                            // Here the second argument is a file path. Its bytes are copied into
                            // documentStream for printing, while the viewer loads the file by
                            // path. No Document is created, so _doc stays null in this mode.
                            this.documentStream = new MemoryStream(File.ReadAllBytes(arguments[1]));
                            pdfDocument.Load(arguments[1]);
                            this.PrepareViewDocument();
                            break;
                    }
                }
                // In batch signing the Close button is hidden for every mode.
                if (LoadedForBatchSigning) {
                    btnClose.Visible = false;
                }

                // Import is disabled unless the user holds the security permission checked here,
                // whatever the mode.
                if (!((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 47)) {
                    btnImport.Enabled = false;
                }

                // The form is shown only after loading succeeds. An exception skips Show, and the
                // finally block still restores the cursor.
                this.Show();
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
            finally {
                this.Cursor = Cursors.Default;
            }            
        }
        #endregion

        #region Private PDF Library Methods

        /// <summary>
        /// Private method that prepares PDF documents in template and print only mode
        /// </summary>
        private void PrepareViewDocument() {
            string CURRENT_METHOD = "PrepareViewDocument";
            try {
                // The null check lets a PDF without a form pass. Each field is then locked so the
                // viewer's WinForms field controls cannot change its value.
                if (pdfDocument.Form.Fields != null) {
                    foreach (PDFField field in pdfDocument.Form.Fields) {
                        field.ReadOnly = true;
                    }
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Private method that prepares PDF documents from PDF template form library
        /// </summary>
        private void PrepareNewDocument() {
            string CURRENT_METHOD = "PrepareNewDocument";
            try {
                // Retrieve the look up fields information to pre-populate fields
                DataSet templateFields = _doc.Template.RetrieveLookupFields(_doc.PatientId);
                if (pdfDocument.Form.Fields != null) {
                    foreach (PDFField field in pdfDocument.Form.Fields) {
                        DataView templateFieldDv = templateFields.Tables[0].DefaultView;
                        // Single quotes are doubled for DataView filter syntax, so a field named
                        // O'Brien filters on 'O''Brien'. A null field name becomes an empty
                        // string.
                        templateFieldDv.RowFilter = "document_field_name = '" + (field.Name ?? string.Empty).Replace("'", "''") + "'";
                        // Only the first matching row is used, and only text fields receive its
                        // lookup_value; other field types keep their template value.
                        if (templateFieldDv.Count > 0) {
                            if (field.Type == PDFFieldType.Text)
                                field.Value = templateFieldDv[0]["lookup_value"].ToString();                            
                        }
                    }
                    // Builds the name from the template name, the patient and the current time
                    // without zero padding. For example, template Consent and patient 42 at
                    // 9:05:03 gives Consent_PT_42_<year>_<month>_<day>_9_5_3. DateTime.Now is read
                    // separately for each part, and this runs only when the form has fields.
                    _doc.Name = _doc.Template.DocumentName.ToString() + "_PT_" + currentPatient.ToString() + "_" + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Day.ToString() + "_" + DateTime.Now.Hour.ToString() + "_" + DateTime.Now.Minute.ToString() + "_" + DateTime.Now.Second.ToString();
                }

               
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }
       
        /// <summary>
        /// Private method to perform the steps of saving the People PDF Template to this user and to the current client database
        /// </summary>
        private bool SaveDocumentAndData() {
            string CURRENT_METHOD = "SaveDocumentAndData";
            bool returnVal;
            try {
                // Nothing is saved unless every required field has a value; the else branch tells
                // the user and turns on red highlighting.
                if (ValidateRequiredPDFFields(pdfDocument)) {
                    // Only a stored document, with an ID above 0, can carry signatures, so a new
                    // form skips the signature check.
                    if (_doc.Id > 0) {
                        if (DocumentIsSigned(_doc.Id)) {
                            // Prompt to make sure it's okay to void the signatures....
                            if (!((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)7, 22)) {
                                MessageBox.Show("This object is currently signed.  You do not have permission to 'Un-sign' objects that have already been signed.", "No Permission to Un-sign objects", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return false;
                            }
                            else {
                                DialogResult result = MessageBox.Show("This document is signed so, if you save the document, it will need ALL required signatures again.  Do you want to continue to save the changes?", "Save Signed Note?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (result == DialogResult.No) {
                                    // user cancelled saving....
                                    this.Cursor = Cursors.Default;
                                    return false;
                                }
                            }
                            // Signatures are voided before the content is saved, so the saved
                            // document needs all its required signatures again.
                            Tortara.Framework.Common.DigitalSigning.VoidSignatures(MainSDIForm.Server, 0, 7, Convert.ToInt32(_doc.TypeId), Convert.ToInt32(_doc.Id), ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, false);
                        }
                    }
                    // With manual completion, saving a completed document that has unsaved edits
                    // asks first. Yes uncompletes it, while No lets the save go ahead and keeps
                    // the completed status.
                    if (!autoComplete) {
                        if (_doc.CompletedOn != DateTime.MinValue && _doc.CompletedBy != 0 && dirty) {
                            DialogResult result = MessageBox.Show("Saving this document will void its complete status. Proceed?", "Document is completed", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            if (result == DialogResult.Yes) {
                                UpdateCompletionStatus(CompletionStatus.Uncomplete);
                            }
                        }
                    }
                    // The FDF export is written to this stream and assigned to _doc before Save.
                    // Save must run inside the using block, because the stream is disposed at its
                    // end. Empty values are left out of the export.
                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                        // Save the Document (PDF Template)                        
                        pdfDocument.Form.ExportData(stream, PDFFormDataFormat.FDF, PDFExportDataOptions.IgnoreEmptyValues, "document_name");					
                        
                        _doc.FdfStream = stream;
                        
                        _doc.Save();

                        // After the first save of a new form, the new ID is taken, a fresh
                        // Document is built from that ID and saved again, and the mode moves to
                        // Edit. Later saves then take the existing-document path, and the element
                        // data below is keyed on a real ID.
                        if (currentMode == FormMode.New) {
                            finalizedDocumentID = _doc.Id;
                            _doc = new Document(MainSDIForm.Server, finalizedDocumentID, documentSqlInstanceName, currentDocumentDBName, documentDBMaxSize, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID);
                            _doc.Save();
                            currentMode = FormMode.Edit;
                        }
                        // The field values are stored as XML element data under
                        // finalizedDocumentID. A null expiration date is sent as DBNull so the
                        // stored procedure receives a database null.
                        XmlDocument xDoc = SaveUserElementData(pdfDocument);
                        var expDate = dteExpirationDate.BindableValue ?? DBNull.Value;

                        // Both returned DataSets are disposed straight away; these calls are made
                        // only for their effect on the database.
                        using (DataSet documents_save_element_data_p = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("documents_save_element_data_p", false, new object[] { finalizedDocumentID, xDoc.InnerXml })).Result) {
                        }
                        using (DataSet documents_update_expiration_date_p = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("documents_update_expiration_date_p", false, new object[] { _doc.Id, expDate })).Result) {
                        }

                        // The status label turns black and shows the save time, and the buttons
                        // are refreshed to match the completion state.
                        lblLastSaved.ForeColor = Color.Black;
                        lblLastSaved.Text = "Document last saved: " + DateTime.Now.ToString();
                        SetCompleteButtonState();
                    }
                    returnVal = true;
                }
                else {
                    MessageBox.Show("One or more fields are required to be completed before you can save this document.  Please fill in all the required fields before saving.", "Required Fields", MessageBoxButtons.OK);
                    HighlightAllRequiredFields();
                    returnVal = false;
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
            return returnVal;
        }

        /// <summary>
        /// Private method to determine if the document is signed
        /// </summary>
        /// <param name="documentId">The ID of the current document.</param>
        /// <returns></returns>
        private bool DocumentIsSigned(int documentId) {
            string CURRENT_METHOD = "DocumentIsSigned";
            try {
                DataSet ds = new DataSet();
                // Reads the document's information row. An empty result throws when Rows[0] is
                // indexed, and the exception is wrapped as an unclassified error.
                using (DataSet documents_save_element_data_p = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_information_retrieve_p", false, new object[] { documentId })).Result) {
                    ds = documents_save_element_data_p;
                }

                int signedStatus = Convert.ToInt32(ds.Tables[0].Rows[0]["signed_status"]);

                // Status values 1 through 4 count as signed; 0, negatives and 5 or more do not.
                // For example, 3 gives true and 5 gives false.
                if (signedStatus > 0 && signedStatus < 5)
                    return true;
                return false;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Private method to check that every required field of the PDF form has a value
        /// (an unchecked check box has none)
        /// </summary>
        /// <param name="pdfDoc">PDF Document whose form fields are checked</param>
        /// <returns>False when a required field is empty</returns>
        private bool ValidateRequiredPDFFields(PDFDocument pdfDoc) {
            string CURRENT_METHOD = "ValidateRequiredPDFFields";
            try {
                // A form without fields passes. Convert.ToString turns a null value into an empty
                // string and Trim makes whitespace-only values count as empty, so the first empty
                // required field ends the check with false.
                if (pdfDoc.Form.Fields != null) {
                    foreach (PDFField field in pdfDoc.Form.Fields) {
                        if (field.Required && Convert.ToString(field.Value).Trim().Length == 0)
                            return false;
                    }
                }
                return true;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Private method to save the PDF labels of errors returned from validation and the respective PDF Field.Name attribute in elements
        ///   table with an Element Type ID of PDFDOCUMENT
        /// </summary>
        /// <param name="pdfDoc">PDF Document to iterate through pages in</param>
        public XmlDocument SaveUserElementData(PDFDocument pdfDoc) {
            string CURRENT_METHOD = "SaveUserElementData";
            try {
                // Builds a root element named document with one child element per field, walking
                // pages in order and each page's fields in order.
                XmlDocument doc = new XmlDocument();
                XmlElement elemDoc = doc.CreateElement("document");
                doc.AppendChild(elemDoc);
                // Get the number of fields
                for (int pageNum = 0; pageNum < pdfDoc.Pages.Count; pageNum++) {
                    for (int i = 0; i < pdfDoc.Pages[pageNum].Fields.Count; i++) {
                        PDFField field = pdfDoc.Pages[pageNum].Fields[i];
                        XmlElement elemTempField = doc.CreateElement("element");
                        // for each field get their TabOrder and Name.                   
                        int tabIndex = 0;
                        // Tab order comes from the field's first widget, or 0 when the field has
                        // no widget.
                        if (field.Widgets.Count > 0)
                            tabIndex = field.Widgets[0].TabOrder;
                        string sValue = field.Value.ToString();
                        switch (field.Type) {
                            // continue inside the switch moves the inner loop on to the next
                            // field, so push buttons are never written.
                            case PDFFieldType.Button:
                                continue;
                            case PDFFieldType.Checkbox:
                                // An empty check box value is stored as No.
                                if (sValue == string.Empty)
                                    sValue = "No";
                                break;
                            case PDFFieldType.DropDownList:
                                // For drop-down lists and list boxes, a non-empty selected value
                                // replaces the field's plain value.
                                PDFDropDownListField dropDownList = (PDFDropDownListField)field;
                                if (dropDownList.SelectedValue.ToString() != "")
                                    sValue = dropDownList.SelectedValue.ToString();
                                foreach (PDFListItem item in dropDownList.Items) {
                                    if ((item.Value == sValue) && (sValue == null))
                                        sValue = item.Name;
                                }
                                break;
                            case PDFFieldType.ListBox:
                                PDFListBoxField listBox = (PDFListBoxField)field;
                                if (listBox.SelectedValue.ToString() != "")
                                    sValue = listBox.SelectedValue.ToString();
                                foreach (PDFListItem item in listBox.Items) {
                                    if ((item.Value == sValue) && (sValue == null))
                                        sValue = item.Name;
                                }
                                break;
                        }
                        // Each element carries the name, value, tab order and a 1-based page
                        // number. For example, a text field FirstName with value Ann and tab order
                        // 3 on the first page gets name FirstName, value Ann, tabOrder 3 and
                        // pageNumber 1.
                        elemTempField.SetAttribute("name", field.Name);
                        elemTempField.SetAttribute("value", sValue);
                        elemTempField.SetAttribute("tabOrder", tabIndex.ToString());
                        int pageNumber = pageNum + 1;
                        elemTempField.SetAttribute("pageNumber", pageNumber.ToString());
                        elemDoc.AppendChild(elemTempField);
                    }
                }
                return doc;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }       
        #endregion

        #region Private Forms/Form Behavior Methods        

        /// <summary>
        /// Removes all highlighting from the PDFViewer
        /// </summary>
        private void RemoveHighlighting() {
            string CURRENT_METHOD = "RemoveHighlighting";
            try {
                // Setting the required-field color to Empty turns off the red marking that
                // HighlightAllRequiredFields applies.
                pdfPageView.RequiredFormFieldHighlightColor = System.Drawing.Color.Empty;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Highlights all required fields in PDFViewer to highlight colour
        /// </summary>
        private void HighlightAllRequiredFields() {
            string CURRENT_METHOD = "HighlightAllRequiredFields";
            try {
                // Required fields turn red and the view repaints at once; SaveDocumentAndData
                // calls this after a failed required-field check.
                pdfPageView.RequiredFormFieldHighlightColor = System.Drawing.Color.Red;
                pdfPageView.Refresh();
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Handles btnClose click event
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "btnClose_Click";
            try {
                // Like the other click handlers, this shows errors in the framework's error dialog
                // instead of rethrowing them.
                this.CloseForm();
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Closes the form if the user chooses to yes
        /// </summary>
        /// <returns>closes form (true), cancels close (false)</returns>
        public override bool CancelClosePrompt() {
            string CURRENT_METHOD = "CancelClosePrompt";
            try {
                // Delegates to CloseForm, which may ask about unsaved changes; this method returns
                // true whatever the user answers there.
                this.CloseForm();
                return true;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// A method to close the form (prompt for close if any changes made without saving and release objects)
        /// </summary>
        public bool CloseForm() {
            string CURRENT_METHOD = "CloseForm";
            bool bClose = true;
            try {
                // View and nonDocumentPDF never prompt. Other modes ask only when dirty is set,
                // and No keeps the form open and returns false.
                if (currentMode != FormMode.View && currentMode != FormMode.nonDocumentPDF) {
                    if (dirty) {
                        DialogResult result = MessageBox.Show("Do you want to close this Document without Saving?", "Close without Saving?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No) {
                            bClose = false;
                        }
                    }
                }
                if (bClose) {
                    // Lock_Click is the same call Display uses to lock, so it is made here only
                    // while the form is locked.
                    if (this.IsLocked) {
                        MainSDIForm.Lock_Click();
                    }
                    // The PDF document is closed and disposed before the window goes away. The
                    // form then closes its PopupDialog parent, or closes itself through the base
                    // method with its Tag when it has one.
                    pdfDocument.Close();
                    pdfDocument.Dispose();
                    if (this.ParentForm.GetType() == typeof(PopupDialog)) {
                        this.ParentForm.Close();
                    }
                    else {
                        if (Tag != null) {
                            base.Close(this.Tag.ToString());
                        }
                    }
                    // The Document is disposed last; in nonDocumentPDF mode _doc is null and this
                    // step is skipped.
                    if (_doc != null)
                        if (!_doc.Equals(null))
                            _doc.Dispose();
                }
                return bClose;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Handles tsbtnSinglePage (tool bar) click event
        /// </summary>
        private void tsbtnSinglePage_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnSinglePage_Click";
            try {
                // Shows one page at a time; the designer leaves this button hidden.
                pdfPageView.PageDisplayLayout = O2S.Components.PDFView4NET.PDFPageDisplayLayout.SinglePage;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles tsbtnOneColumn (tool bar) click event
        /// </summary>
        private void tsbtnOneColumn_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnOneColumn_Click";
            try {
                // Restores the one-column layout that Display sets at load.
                pdfPageView.PageDisplayLayout = O2S.Components.PDFView4NET.PDFPageDisplayLayout.OneColumn;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles tsbtnTwoColumn (tool bar) click event
        /// </summary>
        private void tsbtnTwoColumn_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnTwoColumn_Click";
            try {
                pdfPageView.PageDisplayLayout = O2S.Components.PDFView4NET.PDFPageDisplayLayout.TwoColumn;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles tsbtnActualSize (tool bar) click event
        /// </summary>
        private void tsbtnActualSize_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnActualSize_Click";
            try {
                // A zoom of 100 shows the page at its actual size.
                pdfPageView.Zoom = 100;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles tsbtnFitWidth (tool bar) click event
        /// </summary>
        private void tsbtnFitWidth_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnFitWidth_Click";
            try {
                // Fit-width zoom scales the page to the control's width.
                pdfPageView.ZoomMode = O2S.Components.PDFView4NET.PDFZoomMode.FitWidth;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles tsbtnFitHeight (tool bar) click event
        /// </summary>
        private void tsbtnFitHeight_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnFitHeight_Click";
            try {
                // The designer leaves this button and Fit Visible hidden.
                pdfPageView.ZoomMode = O2S.Components.PDFView4NET.PDFZoomMode.FitHeight;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles tsbtnFitVisible (tool bar) click event
        /// </summary>
        private void tsbtnFitVisible_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnFitVisible_Click";
            try {
                pdfPageView.ZoomMode = O2S.Components.PDFView4NET.PDFZoomMode.FitVisible;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles btnSave click event
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "btnSave_Click";
            try {
                // CheckUncomplete runs before the save, so a document completed automatically is
                // uncompleted, with signatures voided and charges removed, before its content
                // changes.
                this.Cursor = Cursors.WaitCursor;
                CheckUncomplete();
                if (SaveDocumentAndData()) {
                    // After a good save, dirty is cleared only for a document that is not
                    // completed. With autoComplete on, the document is then completed again, which
                    // can recreate charges.
                    if (_doc.CompletedOn == DateTime.MinValue && _doc.CompletedBy == 0) {
                        dirty = false;
                        if (autoComplete) {
                            UpdateCompletionStatus(CompletionStatus.Complete);
                        }
                    }
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Checks to see whether the document is marked as completed
        /// if so, the document will revert to uncompleted
        /// </summary>
        private void CheckUncomplete() {
            string CURRENT_METHOD = "CheckUncomplete";
            try {
                // Acts only in autoComplete mode; with manual completion, SaveDocumentAndData asks
                // the user instead.
                if (autoComplete) {
                    if (_doc.CompletedOn != DateTime.MinValue && _doc.CompletedBy != 0) {
                        UpdateCompletionStatus(CompletionStatus.Uncomplete);
                    }                    
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles tsbtnToggleFormFieldHighlight (tool bar) click event
        /// </summary>
        private void tsbtnToggleFormFieldHighlight_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnToggleFormFieldHighlight_Click";
            try {
                // Flips the field highlighting that Display turns on for New and Edit and off for
                // View.
                pdfPageView.HighlightFormFields = !(pdfPageView.HighlightFormFields);
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles tsbtnPrintPDF (tool bar) click event
        /// </summary>
        private void tsbtnPrintPDF_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "tsbtnPrintPDF_Click";
            try {
                PDFFile pdfFile;
                // nonDocumentPDF prints from the kept stream; other modes print the PDF returned
                // by _doc.Open.
                if (currentMode == FormMode.nonDocumentPDF) {
                    pdfFile = PDFFile.Open(documentStream);
                }
                else {
                    pdfFile = PDFFile.Open(_doc.Open());
                }
                System.Drawing.Printing.PrinterSettings printerSettings = new System.Drawing.Printing.PrinterSettings();
                PDFPrintSettings pdfPrintSettings = new PDFPrintSettings(printerSettings);
                // Pages are scaled to fit the paper. Only the printer name chosen in the dialog is
                // copied into the settings, and Cancel skips printing but still disposes the file.
                pdfPrintSettings.PageScaling = PageScaling.FitPage;
                PrintDialog oPrintDialog = new PrintDialog();
                if (oPrintDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    printerSettings.PrinterName = oPrintDialog.PrinterSettings.PrinterName;
                    pdfFile.Print(pdfPrintSettings);
                }
                pdfFile.Dispose();
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Handles btnSaveAndClose click event
        /// </summary>
        private void btnSaveAndClose_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "btnSaveAndClose_Click";
            try {
                this.Cursor = Cursors.WaitCursor;
                // Follows the same order as Save: uncomplete, then save. The window closes only
                // when the saved document is not completed, so a document that is still completed
                // stays open after saving.
                CheckUncomplete();
                if (SaveDocumentAndData()) {
                    if (_doc.CompletedOn == DateTime.MinValue && _doc.CompletedBy == 0) {
                        if (this.IsLocked) {
                            MainSDIForm.Lock_Click();   // Unlock it; this requires the object to be the Active Form
                        }
                        dirty = false;
                        if (autoComplete) {
                            UpdateCompletionStatus(CompletionStatus.Complete);
                        }
                        // Mirrors CloseForm's teardown without the unsaved-changes prompt, closing
                        // the PDF, then the window, then disposing the Document.
                        pdfDocument.Close();
                        if (this.ParentForm.GetType() == typeof(PopupDialog)) {
                            this.ParentForm.Close();
                        }
                        else {
                            if (Tag != null) {
                                base.Close(this.Tag.ToString());
                            }
                        }
                        if (!_doc.Equals(null))
                            _doc.Dispose();
                    }                    
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// This pnlBottom_MouseEnter method will execute to ensure whichever text box focus is on, upon a mouse move/ enter into the bottom panel,
        /// the textbox focus is lost so the user will not see the text box highlighted in the data panel as the user moves to click buttons.
        /// </summary>
        private void pnlBottom_MouseEnter(object sender, EventArgs e) {
            string CURRENT_METHOD = "pnlBottom_MouseEnter";
            try {
                pnlBottom.Focus();
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }
        #endregion

        #region PDFViewer Methods Currently implemented

        /// <summary>
        /// When users mouse click anywhere in pdfpageview, the flag dirty will be set to 
        /// true and notify users that there are unsaved changes.
        /// </summary>
        private void pdfPageView_MouseClick(object sender, MouseEventArgs e) {
            string CURRENT_METHOD = "MouseClick_Enter";
            try {
                // Any click in the page marks the form dirty, including one that changes nothing
                // or happens in View mode; CloseForm ignores the flag in View and nonDocumentPDF.
                SetDirty();
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        private void SetDirty() {
            string CURRENT_METHOD = "SetDirty";
            try {
                // The label keeps the text set by Display or the last save, now shown in red.
                dirty = true;
                lblLastSaved.ForeColor = Color.Red;
                lblLastSaved.Visible = true;
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Handles btnImport click event
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "btnImport_Click";
            try {
                ImportPDFData();
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        /// <summary>
        /// Import Data method.
        /// </summary>
        private void ImportPDFData() {
            string CURRENT_METHOD = "ImportPDFData";
            try {
                // A form without fields gets a message, and no chooser is opened.
                if (pdfDocument.Form.Fields.Count == 0) {
                    MessageBox.Show("There are no editable fields in this document to import data into.");
                }
                else {
                    // The chooser opens for the document's patient and the user's site. A null
                    // DocumentID means nothing was chosen, and nothing changes.
                    DocumentSelectDialog dsd = new DocumentSelectDialog(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, MainSDIForm.Server, _doc.PatientId, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID, 10004);
                    dsd.ShowDialog();
                    if (dsd.DocumentID != null) {
                        UseWaitCursor = true;
                        // The form is marked dirty before any value is written, so an import
                        // counts as an unsaved change even when no names match.
                        SetDirty();
                        int docID = dsd.DocumentID.Value;                        
                        // Reads back the element_name and element_value rows stored by
                        // SaveUserElementData for the chosen document.
                        DataSet dsDocData = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("documents_get_element_data_p", false, new object[] { docID })).Result;                        
                        // Every field is compared with every row by exact name. A field named in
                        // several rows ends with the last row's value, and unmatched fields keep
                        // their current value.
                        for (int pdfEleCounter = 0; pdfEleCounter < pdfDocument.Form.Fields.Count; pdfEleCounter++) {
                            foreach (DataRow row in dsDocData.Tables[0].Rows) {
                                if (pdfDocument.Form.Fields[pdfEleCounter].Name == (string)row["element_name"]) {
                                    PDFField field = pdfDocument.Form.Fields[pdfEleCounter];
                                    switch (field.Type) {
                                        case PDFFieldType.DropDownList:
                                            // For list fields, the stored value is matched against
                                            // each item's Name, and the matching item's Value is
                                            // written; when no item matches, the field is
                                            // unchanged.
                                            PDFDropDownListField dropDown = (PDFDropDownListField)field;
                                            foreach (PDFListItem item in dropDown.Items) {
                                                if (item.Name.ToString() == row["element_value"].ToString())
                                                    pdfDocument.Form.Fields[pdfEleCounter].Value = item.Value;
                                            }
                                            break;
                                        case PDFFieldType.ListBox:
                                            PDFListBoxField listBox = (PDFListBoxField)field;
                                            foreach (PDFListItem item in listBox.Items) {
                                                if (item.Name.ToString() == row["element_value"].ToString())
                                                    pdfDocument.Form.Fields[pdfEleCounter].Value = item.Value;
                                            }
                                            break;
                                        default:
                                            // Every other field type gets the raw column value.
                                            pdfDocument.Form.Fields[pdfEleCounter].Value = row["element_value"];
                                            break;
                                    }
                                }
                            }
                        }
                        UseWaitCursor = false;
                        MessageBox.Show("Data Import Has Completed.");
                    }
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        #endregion

        #region Methods for PDF Viewer saving elements and linking documents
        private void btnSavePDF_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "btnSavePDF_Click";
            try {
                // Writes the stream's full contents whatever its position, since
                // MemoryStream.WriteTo copies the whole buffer.
                using (var saveFileDialog = new SaveFileDialog()) {
                    saveFileDialog.AddExtension = true;
                    saveFileDialog.Filter = "PDF Documents (*.pdf) | *.pdf";
                    saveFileDialog.DefaultExt = ".pdf";
                    if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        string fileName = saveFileDialog.FileName;
                        // An existing file is opened and truncated to 0 so a longer old file
                        // leaves no trailing bytes, while a new name uses CreateNew. For example,
                        // overwriting a 200 KB file with a 150 KB report leaves exactly 150 KB.
                        if (System.IO.File.Exists(fileName)) {
                            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite)) {
                                fs.SetLength(0);
                                documentStream.WriteTo(fs);
                                fs.Flush();
                                fs.Close();
                                MessageBox.Show("File Saved Successfully", "File Saved");
                            }
                        }
                        else {
                            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.CreateNew)) {
                                documentStream.WriteTo(fs);
                                fs.Flush();
                                fs.Close();
                                MessageBox.Show("File Saved Successfully", "File Saved");
                            }
                        }
                    }
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        private void btnSaveAndLink_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "btnSaveAndLink_Click";
            try {               
                // The storage names come from the SDI parent's preferences and are captured by the
                // link calls below.
                string documentSQLInstanceName = this.SdiParent.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                string CurrentDocumentDBName = this.SdiParent.appObject.Preferences.GetPreference("CurrentDocumentDBName");                                

                bool ready = false;
                // These defaults apply when the report is not a local patient report, or when the
                // user picks the clinic option.
                int _docAssociationTypeId = 2;
                int _docTypeId = 10006;
                // Only a local patient report asks where to link. Yes switches to the patient
                // association and type; No keeps the clinic values and clears the patient details
                // in rptInfo; Cancel leaves ready false, so nothing happens.
                if (rptInfo.patientReport && rptInfo.remoteReport == false) {
                    DialogResult messageBoxResult = MessageBox.Show("This report seems to be associated with patient " + rptInfo.patientDisplayId.ToString() + ". Would you like to link this saved report as this patients document? "
                        + "(Clicking NO will link the report as a clinic document)",
                        "Associate with patient?", MessageBoxButtons.YesNoCancel);

                    if (messageBoxResult == DialogResult.Yes) {
                        _docAssociationTypeId = 1;
                        _docTypeId = 10007;
                        ready = true;
                    }
                    else if (messageBoxResult == DialogResult.No) {
                        _docTypeId = 10006;
                        rptInfo.patientReport = false;
                        rptInfo.patientId = 0;
                        rptInfo.patientDisplayId = "";
                        ready = true;
                    } 
                }
                else {
                    ready = true;
                }

                if (ready) {
                    // The report title is offered as the default description. Any result other
                    // than OK skips saving and shows the message in the final else.
                    BaseTextInputForm description = new BaseTextInputForm("Description: ", "Please Enter a description for this document", rptInfo.reportTitle.ToString());
                    description.ShowDialog();
                    if (description.DialogResult == System.Windows.Forms.DialogResult.OK) {
                        string documentDescription = description.InputValue;

                        int savedDocID;
                        string documentSQLInstanceName2 = this.SdiParent.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                        string CurrentDocumentDBName2 = this.SdiParent.appObject.Preferences.GetPreference("CurrentDocumentDBName");
                        double documentDBMaxSize = this.SdiParent.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");
                        
                        // Each Task.Run builds a Document from the whole stream and blocks on the
                        // link service. Leading and trailing slashes are trimmed from the report
                        // title, so /Daily Census/ becomes Daily Census.
                        int templateId = Task.Run(() => {

                            string server = SdiParent.appObject.Server;
                            Tortara.Framework.WebAPI.Shared.DocumentManagement.Document doc = new Tortara.Framework.WebAPI.Shared.DocumentManagement.Document {
                                Id = 0,
                                RawData = documentStream.ToArray(),
                                Name = rptInfo.reportTitle.ToString().Trim('/'),
                                PatientId = rptInfo.patientId,
                                MimeType = ".pdf",
                                Secure = false,
                                LinkedById = SdiParent.appObject.UserID,
                                TypeId = _docTypeId,
                                SubtypeId = rptInfo.documentSubtypeId,
                                Active = true,
                                Deleted = false,
                                StorageDatabaseName = CurrentDocumentDBName,
                                SQLInstanceName = documentSQLInstanceName,
                                UserId = SdiParent.appObject.UserID,
                                AssociationTypeId = _docAssociationTypeId,
                                Description = documentDescription
                            };

                            return Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(server, doc, null);
                        }).Result;

                        // A second, identical link call runs next. Its result becomes savedDocID,
                        // used for the relationship, the Document save and the success check,
                        // while the first result is passed as templateId.
                        savedDocID = Task.Run(() => {

                            string server = SdiParent.appObject.Server;
                            Tortara.Framework.WebAPI.Shared.DocumentManagement.Document doc = new Tortara.Framework.WebAPI.Shared.DocumentManagement.Document {
                                Id = 0,
                                RawData = documentStream.ToArray(),
                                Name = rptInfo.reportTitle.ToString().Trim('/'),
                                PatientId = rptInfo.patientId,
                                MimeType = ".pdf",
                                Secure = false,
                                LinkedById = SdiParent.appObject.UserID,
                                TypeId = _docTypeId,
                                SubtypeId = rptInfo.documentSubtypeId,
                                Active = true,
                                Deleted = false,
                                StorageDatabaseName = CurrentDocumentDBName,
                                SQLInstanceName = documentSQLInstanceName,
                                UserId = SdiParent.appObject.UserID,
                                AssociationTypeId = _docAssociationTypeId,
                                Description = documentDescription
                            };                            

                            return Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(server, doc, null);
                        }).Result;

                         
                        // Create the document relationship
                        UpdateDocumentRelationships(savedDocID, templateId);

                        // create temp saved doc
                        Document savedDocument = new Document(SdiParent.Server, savedDocID, documentSQLInstanceName2, CurrentDocumentDBName2, documentDBMaxSize, SdiParent.appObject.UserID);
                        // The saved document is reopened by ID with the preference values read
                        // again, and saved once more.
                        savedDocument.Save();

                        // Any ID of 0 or more counts as success. The message names the patient
                        // when the report is linked to one; the relationship and the save have
                        // already run before this check.
                        if (savedDocID >= 0) {
                            if (rptInfo.patientReport) {
                                MessageBox.Show("Report: " + rptInfo.reportTitle.ToString() + " has been successfully saved and is now available in the document manager linked under patient: " + rptInfo.patientDisplayId.ToString(), "Report Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            else {
                                MessageBox.Show("Report: " + rptInfo.reportTitle.ToString() + " has been successfully saved and is now available in the document manager linked as a clinic document", "Report Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else {
                            MessageBox.Show("Report was not saved, Please try again or contact Solsalio Support for assistance", "Report Save Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else {
                        MessageBox.Show("No description was entered for this document and it was not saved or linked. Please save and link the document again and provide a description", "Document Not Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }                
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
        }

        private void UpdateDocumentRelationships(int documentId, int templateId) {
            string CURRENT_METHOD = "UpdateDocumentRelationships";
            try {
                DataSet ds = new DataSet();
                // Links documentId to templateId with a fixed 1 as the third parameter; the result
                // set is not read.
                using (DataSet document_relationship_save_p = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_relationship_save_p", false, new object[] { documentId, templateId, 1 })).Result) {
                    ds = document_relationship_save_p;
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }

        }
        #endregion

        private void UpdateCompletionStatus(CompletionStatus status) {
            string CURRENT_METHOD = "UpdateCompletionStatus";
            try {
                // The finally block sets the cursor back to Default, which also ends any wait
                // cursor a caller such as Save/Complete set.
                this.Cursor = Cursors.WaitCursor;                
                switch (status) {
                    case CompletionStatus.Complete:
                        // A dirty form must be saved first. Yes clears dirty, saves and, if that
                        // works, calls this method again, which then takes the else branch; No
                        // leaves the status unchanged.
                        if (dirty) {
                            DialogResult saveCheck = MessageBox.Show("Document must be saved before it can be completed. Would you like to save and complete this document?", "Document not saved", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (saveCheck == DialogResult.Yes) {
                                dirty = false;
                                if (SaveDocumentAndData()) {
                                    UpdateCompletionStatus(CompletionStatus.Complete);
                                }
                            }
                        }
                        else {                            
                            // The stored procedure's third parameter is 0 here and 1 for
                            // Uncomplete. The in-memory CompletedBy and CompletedOn are updated to
                            // match, so later checks see the new state.
                            DataSet document_set_complete_status_p = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_set_complete_status_p", false, new object[] { finalizedDocumentID, SdiParent.appObject.UserID, 0 })).Result;

                            _doc.CompletedBy = SdiParent.appObject.UserID;
                            _doc.CompletedOn = DateTime.Now;
                            // Charges are created only when both a billing episode and its payer
                            // exist with non-zero natural IDs.
                            var episode = _doc.GetBillingEpisode(MainSDIForm.Server);
                            var payer = episode?.GetBillingPayer(MainSDIForm.Server);
                            if (episode is not null && episode.NaturalId != 0 && payer is not null && payer.NaturalId != 0) {
                                _doc.CreateCharges(MainSDIForm.Server, BS_HDR_DOCUMENT, episode, payer, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID);
                            }
                            // The confirmation appears only for manual completion; completion
                            // after an automatic save is silent.
                            if (!autoComplete) {
                                MessageBox.Show("Document has been completed!", "Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            SetCompleteButtonState();
                        }
                        break;
                    case CompletionStatus.Uncomplete:
                        // Uncomplete is refused while claims exist. Otherwise the status is reset,
                        // signatures voided and charges deleted under the same episode and payer
                        // rule, and the completed fields go back to MinValue and 0, which the rest
                        // of the form reads as not completed.
                        if (_doc.CompletedDocumentHasClaims(MainSDIForm.Server, BS_HDR_DOCUMENT)) {
                            MessageBox.Show("Warning: document has claims against it and cannot be set to uncomplete until claims have been removed.", "Uncomplete Document", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else {
                            DataSet ds = new DataSet();
                            using (DataSet document_set_complete_status_p = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_set_complete_status_p", false, new object[] { finalizedDocumentID, SdiParent.appObject.UserID, 1 })).Result) {
                                ds = document_set_complete_status_p;
                            }
                            _doc.VoidSignatures(MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID);
                            var episode = _doc.GetBillingEpisode(MainSDIForm.Server);
                            var payer = episode?.GetBillingPayer(MainSDIForm.Server);
                            if (episode is not null && episode.NaturalId != 0 && payer is not null && payer.NaturalId != 0) {
                                _doc.DeleteCharges(MainSDIForm.Server, BS_HDR_DOCUMENT, episode, payer, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID);
                            }
                            _doc.CompletedBy = 0;
                            _doc.CompletedOn = DateTime.MinValue;
                            SetCompleteButtonState();
                        }
                        break;
                }
                return;
            }
            catch (TortaraException tortaraException) {
                // Errors are shown here rather than rethrown, so callers such as btnSave_Click
                // carry on as though the update finished.
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        public void SetCompleteButtonState() {
            string CURRENT_METHOD = "SetCompleteButtonState";
            try {
                // The permission check reads _doc before any mode test, so this method needs a
                // loaded Document. Display calls it only for New and Edit; the save and completion
                // paths call it afterwards.
                bool hasUncompletePermission = _doc.HasPermissionToUncompleteDocument(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection);
                if (!autoComplete) {
                    // In New mode Complete stays disabled until a first save, and Save/Complete
                    // saves and completes in one step.
                    if (currentMode == FormMode.New) {
                        btnComplete.Enabled = false;
                        btnSaveComplete.Enabled = true;
                    }
                    else if (currentMode == FormMode.nonDocumentPDF) {
                        btnComplete.Visible = false;
                        btnSaveComplete.Visible = false;
                    }
                    else {
                        // A completed document blocks saving: Save, Save & Close and Save/Complete
                        // are disabled, and Complete becomes Uncomplete, enabled only for users
                        // with the uncomplete permission.
                        if (_doc.CompletedOn != DateTime.MinValue && _doc.CompletedBy != 0) {
                            // RemoveClickEvent is called before each lambda is attached; the
                            // lambda decides which status change the button requests.
                            btnComplete.RemoveClickEvent();
                            btnComplete.Text = "Uncomplete";
                            btnComplete.Click += (sender, e) => { UpdateCompletionStatus(CompletionStatus.Uncomplete); };
                            btnSaveComplete.Enabled = false;
                            btnSave.Enabled = false;
                            btnSaveAndClose.Enabled = false;
                            if (hasUncompletePermission) {
                                btnComplete.Enabled = true;
                            }
                            else {
                                btnComplete.Enabled = false;
                            }
                        }
                        else {
                            btnComplete.RemoveClickEvent();
                            btnComplete.Text = "Complete";
                            btnComplete.Click += (sender, e) => { UpdateCompletionStatus(CompletionStatus.Complete); };
                            btnComplete.Enabled = true;
                            btnSaveComplete.Enabled = true;
                            btnSave.Enabled = true;
                            btnSaveAndClose.Enabled = true;
                        }
                    }
                }
                else {
                    // With autoComplete on, Display never shows the Complete buttons; this branch
                    // hides them again for nonDocumentPDF and enables both save buttons.
                    if (currentMode == FormMode.nonDocumentPDF) {
                        btnComplete.Visible = false;
                        btnSaveComplete.Visible = false;
                    }
                    btnSave.Enabled = true;
                    btnSaveAndClose.Enabled = true;
                    return;
                }


            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        /// <summary>
        /// Unlike the other click handlers, this one rethrows. UpdateCompletionStatus shows its own
        /// errors, though, so little reaches this catch, and SetCompleteButtonState also attaches
        /// its own lambda to this button.
        /// </summary>
        private void btnComplete_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "btnComplete_Click";
            try {
                UpdateCompletionStatus(CompletionStatus.Complete);
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                throw tortaraException;
            }
            catch (SqlException sqlException) {
                throw new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException);
            }
            catch (Exception ex) {
                throw new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex);
            }
        }

        private void btnSaveComplete_Click(object sender, EventArgs e) {
            string CURRENT_METHOD = "btnSaveComplete_Click";
            try {
                this.Cursor = Cursors.WaitCursor;
                // Saves first; only a successful save clears dirty and completes, so the Complete
                // branch does not ask to save again. Unlike Save, this handler runs no
                // CheckUncomplete.
                if (SaveDocumentAndData()) {
                    dirty = false;
                    UpdateCompletionStatus(CompletionStatus.Complete);
                }
            }
            catch (TortaraException tortaraException) {
                tortaraException.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Tortara.Framework.Common.Error.Show(tortaraException);
            }
            catch (SqlException sqlException) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.SQLSTATEMENT, CLASS_NAME, CURRENT_METHOD, sqlException));
            }
            catch (Exception ex) {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCodes.UNCLASSIFIED_WARNING, CLASS_NAME, CURRENT_METHOD, ex));
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

    }
}

/*
 * Modal Windows Forms dialog that gathers what an import needs. The user picks a source (PDF or
 * CCD), then a file or an existing document, and can opt to link the result to the patient with a
 * document type and subtype. The constructor stores the server, user, site and default ids, then
 * calls Initialize, which builds the controls, picks the first source and fills the type combo
 * from a stored procedure. Choosing a type reloads the subtype combo, and each combo handler
 * writes its selection back through DocType or DocSubtype. Import closes with OK only after
 * ValidateDetails passes. Private helpers wrap and rethrow errors as TortaraException, while event
 * handlers show them with Error.Show.
 */
using System;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Dialog that collects the import source, the file and an optional patient link with document
    /// type and subtype. After a DialogResult of OK, the choices are exposed through FilePath,
    /// FileName, DocType, DocSubtype, LinkImported and importOption.
    /// </summary>
    public class ImportFileDialog : Form
    {
        // Member fields
        private int _userId;
        /// <summary>
        /// Connection target passed to both FillBoundCombo calls and to DocumentSelectDialog. It
        /// stays null unless the six-argument constructor is used.
        /// </summary>
        private string _server;
        /// <summary>
        /// Used only when opening DocumentSelectDialog, alongside _userId and _server.
        /// </summary>
        private int _siteId;
        /// <summary>
        /// Starts empty rather than null, so FilePath returns "" until a file is chosen.
        /// </summary>
        private string _filePath = "";
        private bool _linkImported;
        private int _docType;
        private int _docSubtype;
        /// <summary>
        /// Fallback used by cboDocumentType_SelectedIndexChanged whenever the type combo has no
        /// selection. It is also applied once through DocType in the constructor.
        /// </summary>
        private int _defaultDocType;
        /// <summary>
        /// Fallback for the subtype combo, used the same way as _defaultDocType but for subtypes.
        /// </summary>
        private int _defaultDocSubtype;
        /// <summary>
        /// Replaced by a source-specific filter as soon as Initialize selects the first source.
        /// </summary>
        private string _openDialogFilter = "All Files (*.*)|*.*|PDF|*.pdf|CCD|*.ccd|XML|*.xml";
        /// <summary>
        /// Filled only through DocumentName, which btnChooseDocument_Click sets from the document
        /// selection dialog.
        /// </summary>
        private string _documentName;
        /// <summary>
        /// Passed with each method name into every TortaraException raised or rethrown here, so
        /// error call stacks show where a failure passed through.
        /// </summary>
        private const string CLASS_NAME = "ImportPdfDialog";

        private System.ComponentModel.IContainer components;
        private NStandardCombo cboSource;
        private NLabel lblSource;
        private NButton btnImport;
        private NButton btnCancel;
        private NLabel lblRequired;
        private NButton btnChooseDocument;
        private NSimpleTextBox txtDocumentName;
        private NLabel lblDocument;
        private NGroupBox grpLinkedDocProperties;
        private NLabel lblFilePath;
        private NButton btnSelectFile;
        private NSimpleTextBox txtFilePath;
        private NGroupBox grpFileProperties;
        private NCheckBox chkLinkToPatient;
        private NStandardCombo cboDocumentType;
        private NStandardCombo cboDocumentSubtype;
        private NLabel lblDocType;
        private NLabel lblDocSubtype;
        private NGroupBox grpLinkDocument;

        // Properties
        /// <summary>
        /// Gets or sets the select file's friendly name.
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Gets or sets whether or not to link the imported document
        /// to the current patient.
        /// </summary>
        public bool LinkImported
        {
            get { return _linkImported; }
            set
            {
                // Assigning Checked raises CheckedChanged only when the value differs from the
                // box's current state. That handler then enables or disables the type combos and,
                // when unchecked, clears their selections.
                _linkImported = value;
                chkLinkToPatient.Checked = _linkImported;
            }
        }
        /// <summary>
        /// Gets or sets the select file's path.
        /// </summary>
        public string FilePath
        {
            get { return this._filePath; }
            set 
            { 
                _filePath = value;
                // ValidateDetails checks txtFilePath.Text, not _filePath, so the box has to be
                // kept in step with the field.
                txtFilePath.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the document name string for the linked document
        /// to be imported.
        /// </summary>
        public string DocumentName
        {
            get { return this._documentName; }
            set 
            { 
                _documentName = value;
                // The text box is disabled in InitializeComponent, so this setter is the only way
                // its text changes.
                txtDocumentName.Text = value;
            }
        }
        /// <summary>
        /// Gets or sets the document type id for the linked document
        /// to be imported.
        /// </summary>
        public int DocType
        {
            get { return this._docType; }
            set 
            { 
                _docType = value;
                if (_docType != 0)
                {
                    // Selecting a value fires cboDocumentType_SelectedIndexChanged, which assigns
                    // DocType again. That second assignment selects the value already selected, so
                    // the index does not change and the loop ends. Zero is treated as no type and
                    // leaves the combo as it is.
                    cboDocumentType.SelectedValue = _docType;
                }
            }
        }
        /// <summary>
        /// Gets or sets the document subtype id for the linked document
        /// to be imported.
        /// </summary>
        public int DocSubtype
        {
            get { return this._docSubtype; }
            set
            {
                _docSubtype = value;
                if (_docSubtype != 0)
                {
                    // A nonzero id can only be matched against the subtypes loaded for the current
                    // type. Zero leaves the combo untouched.
                    cboDocumentSubtype.SelectedValue = _docSubtype;
                }
            }
        }
        /// <summary>
        /// Get or sets the file import option.
        /// </summary>
        public MethEnumerators.FileImportOptions importOption { get; set; }
        /// <summary>
        /// Gets or sets the document id for the linked document 
        /// to be imported.
        /// </summary>
        public int DocumentId { get; set; }

        // Constructor
        public ImportFileDialog()
        {
            // With this constructor, the default ids stay zero and DocType, DocSubtype and
            // LinkImported are not applied. The type handler's fallback is therefore 0.
            Initialize();
        }
        public ImportFileDialog(string server, int userId, int siteId, bool linkImported, int defaultDocType, int defaultDocSubtype)
        {
            const string methodName = "ImportFileDialog";
            try
            {
                _server = server;
                _userId = userId;
                _siteId = siteId;
                _defaultDocType = defaultDocType;
                _defaultDocSubtype = defaultDocSubtype;
                // Initialize fills the type combo from _server, so the fields must be set first.
                // DocType then has to come before DocSubtype, because selecting a type reloads the
                // subtype list that DocSubtype selects from.
                Initialize();
                // For example, with a default type of 3, the setter selects value 3. The type
                // handler then loads the subtypes for type 3, so the next line can find its
                // subtype in that list.
                DocType = _defaultDocType;
                DocSubtype = _defaultDocSubtype;
                LinkImported = linkImported;
            }
            catch (TortaraException exTortara)
            {
                // A TortaraException already carries a call stack, so this frame is pushed onto
                // it before rethrowing. Any other exception is wrapped with this class and method
                // name.
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                throw exTortara;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        // Methods
        private void Initialize()
        {
            InitializeComponent();
            // Each item carries the enum member as its Value, which cboSource_SelectedIndexChanged
            // casts back to set importOption.
            NComboBoxItem opt1 = new NComboBoxItem("Import From PDF", MethEnumerators.FileImportOptions.FromPDF);
            NComboBoxItem opt2 = new NComboBoxItem("Import From CCD", MethEnumerators.FileImportOptions.FromCCD);

            cboSource.Items.Add(opt1);
            cboSource.Items.Add(opt2);

            // Selecting the first item runs cboSource_SelectedIndexChanged, which sets
            // importOption, replaces the open-file filter and updates the property groups.
            cboSource.SelectedIndex = 0;

            // With the parameterless constructor, _server is still null at this point.
            object[] ptrsParams = { 1, 0 };
            // The procedure's rows are shown by description, and their id becomes the combo's
            // SelectedValue, which the type handler and the DocType setter read and write.
            CommonMethods.FillBoundCombo(cboDocumentType, _server,
                "document_types_retrieve_p", "description", "id", false, ptrsParams);
        }
        private bool ValidateDetails()
        {
            const string methodName = "ValidateDetails";
            try
            {
                bool isOk = true;
                // Every highlight is reset first so a field that has since been filled loses its
                // red label. All fields are checked rather than stopping at the first failure, so
                // each missing one is marked.
                lblRequired.Visible = false;
                lblFilePath.ForeColor = System.Drawing.Color.Empty;
                lblDocType.ForeColor = System.Drawing.Color.Empty;
                lblDocSubtype.ForeColor = System.Drawing.Color.Empty;

                // The file path is required whatever the source or link setting. For example, an
                // empty path with the link box checked and no type selected marks both labels,
                // shows lblRequired and returns false.
                if (txtFilePath.Text.Length == 0)
                {
                    isOk = false;
                    lblRequired.Visible = true;
                    lblFilePath.ForeColor = System.Drawing.Color.Firebrick;
                }

                // Type and subtype are required only when the import is linked to the patient.
                if (LinkImported)
                {
                    // SelectedValue is null whenever the combo has no item selected.
                    if (cboDocumentType.SelectedValue == null)
                    {
                        isOk = false;
                        lblDocType.ForeColor = System.Drawing.Color.Firebrick;
                        lblRequired.Visible = true;
                    }

                    if (cboDocumentSubtype.SelectedValue == null)
                    {
                        isOk = false;
                        lblDocSubtype.ForeColor = System.Drawing.Color.Firebrick;
                        lblRequired.Visible = true;
                    }
                }

                // False keeps btnImport_Click from closing the dialog. The labels set above stay
                // marked until the next call.
                return isOk;
            }
            catch (TortaraException exTortara)
            {
                // Rethrown rather than shown, so the calling handler's own catch blocks display
                // the error with this frame included.
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                throw exTortara;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        // Button and link event handlers
        private void btnImport_Click(object sender, EventArgs e)
        {
            const string methodName = "btnImport_Click";
            try 
            {
                // When this passes, the caller reads DocType and DocSubtype as the combo handlers
                // last set them, and FilePath and FileName as the browse button last set them.
                if (ValidateDetails())
                {
                    // Only a successful validation closes the dialog with OK. Otherwise it stays
                    // open with the missing fields marked.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (TortaraException exTortara)
            {
                // Errors are shown here rather than thrown, as this handler is the outermost frame
                // for the click.
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exTortara);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            const string methodName = "btnCancel_Click";
            try
            {
                // Cancel tells the caller not to use any of the exposed values.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (TortaraException exTortara)
            {
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exTortara);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // The filter is whatever cboSource_SelectedIndexChanged last set. With CCD chosen, for
            // example, the first entry lists both .ccd and .xml files. This handler has no catch
            // blocks, so an error here is not wrapped the way the other handlers wrap theirs.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = _openDialogFilter;

            // Cancelling the file dialog leaves FilePath, FileName and the text box as they were.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The setter also copies the path into txtFilePath, which ValidateDetails checks.
                FilePath = ofd.FileName;
                // SafeFileName holds the file name without its directory.
                FileName = ofd.SafeFileName;
                // Refreshes the required-field marking right away. The result is not needed here
                // because the dialog stays open either way.
                ValidateDetails();
            }
        }
        private void UpdateForm()
        {
            const string methodName = "UpdateForm";
            try
            {
                // Both property groups sit at the same location on the form, so visibility alone
                // decides which one shows. FromCCD matches neither branch and leaves the groups as
                // the previous choice set them.
                if (importOption == MethEnumerators.FileImportOptions.FromPDF)
                {
                    grpFileProperties.Visible = true;
                    grpLinkedDocProperties.Visible = false;
                }
                else if (importOption == MethEnumerators.FileImportOptions.FromDocument)
                {
                    grpFileProperties.Visible = false;
                    grpLinkedDocProperties.Visible = true;
                }
            }
            catch (TortaraException exTortara)
            {
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                throw exTortara;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                // Rethrown as a TortaraException so that cboSource_SelectedIndexChanged, which
                // calls this method, shows it through Error.Show.
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        private void cboSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string methodName = "cboSource_SelectedIndexChanged";
            try
            {
                // Item values are the boxed enum members added in Initialize. The switch has no
                // default, so any other option keeps the previous filter.
                importOption = (MethEnumerators.FileImportOptions)((NComboBoxItem)cboSource.SelectedItem).Value;
                switch (importOption)
                {
                    case MethEnumerators.FileImportOptions.FromPDF:
                        _openDialogFilter = "PDF|*.pdf|All Files (*.*)|*.*";
                        break;
                    case MethEnumerators.FileImportOptions.FromCCD:
                        // One filter entry covers both .ccd and .xml files.
                        _openDialogFilter = "CCD|*.ccd;*.xml|All Files (*.*)|*.*";
                        break;
                }
                // Runs after importOption is set, because UpdateForm chooses the visible group
                // from it.
                UpdateForm();
            }
            catch (TortaraException exTortara)
            {
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exTortara);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void btnChooseDocument_Click(object sender, EventArgs e)
        {
            const string methodName = "btnChooseDocument_Click";
            try
            {
                // Passes the user, server and site stored by the constructor. The other two
                // arguments are fixed values.
                DocumentSelectDialog docSelDlg = new DocumentSelectDialog(_userId, _server, 0, _siteId, 1);
                // The result of ShowDialog is ignored. Whether a document was picked is judged
                // only from DocumentID below.
                docSelDlg.ShowDialog();
                // Id and name are copied only when the selection dialog returns a document id.
                // Otherwise the previous choice stays.
                if (docSelDlg.DocumentID != null)
                {
                    // Value is read only after the null check, so a nullable with no value is
                    // never dereferenced.
                    DocumentId = docSelDlg.DocumentID.Value;
                    DocumentName = docSelDlg.DocumentName;
                }
            }
            catch (TortaraException exTortara)
            {
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exTortara);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void chkLinkToPatient_CheckedChanged(object sender, EventArgs e)
        {
            const string methodName = "chkLinkToPatient_CheckedChanged";
            try
            {
                // Writes the field instead of LinkImported, whose setter would assign Checked back
                // to the box.
                _linkImported = chkLinkToPatient.Checked;
                // The combos are enabled exactly when the link is requested, which matches the
                // case in which ValidateDetails requires their values.
                if (chkLinkToPatient.Checked)
                {
                    cboDocumentType.Enabled = true;
                    cboDocumentSubtype.Enabled = true;
                }
                else
                {
                    cboDocumentType.Enabled = false;
                    cboDocumentSubtype.Enabled = false;
                    // When something was selected, clearing the selections also runs both
                    // SelectedIndexChanged handlers, which fall back to the default type and
                    // subtype.
                    cboDocumentType.SelectedItem = null;
                    cboDocumentSubtype.SelectedItem = null;
                }
            }
            catch (TortaraException exTortara)
            {
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exTortara);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void cboDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string methodName = "cboDocumentType_SelectedIndexChanged";
            try 
	        {	
                // The data source must be cleared before Items.Clear, because a bound ComboBox
                // does not allow changes to its Items collection while DataSource is set.
                cboDocumentSubtype.DataSource = null;
                cboDocumentSubtype.Items.Clear();
                // An empty selection, as after unchecking the link box, falls back to the
                // constructor default. With a default of 3, DocType becomes 3 and the subtypes for
                // type 3 are loaded.
                int docId = (int?)(cboDocumentType.SelectedValue) ?? _defaultDocType;
                // Writing through DocType keeps the field in step and, for a nonzero id, reselects
                // the same item in the type combo.
                DocType = docId;

                object[] ptrsParams = { docId };
                if (ptrsParams[0] != null)
                {
                    // Subtypes are requested with the chosen type id as the sole parameter. They
                    // are shown by description, with id as the value read by the subtype handler.
                    CommonMethods.FillBoundCombo(cboDocumentSubtype, _server,
                        "document_subtypes_retrieve_p", "description", "id", false, ptrsParams);
                }
	        }
	        catch (TortaraException exTortara)
	        {
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exTortara);
	        }
	        catch (Microsoft.Data.SqlClient.SqlException sqlEx)
	        {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
	        }
	        catch (Exception ex)
	        {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
	        }
        }

        private void cboDocumentSubtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string methodName = "cboDocumentSubtype_SelectedIndexChanged";
            try 
	        {	        
                // With no subtype selected, DocSubtype falls back to the constructor default. With
                // the parameterless constructor that default is 0, and the setter then leaves the
                // combo alone.
                int docId = (int?)(cboDocumentSubtype.SelectedValue) ?? _defaultDocSubtype;
                // The DocSubtype setter selects this id in the combo again. That does not change
                // the index, so the handler is not re-entered.
                DocSubtype = docId;
	        }
	        catch (TortaraException exTortara)
	        {
                exTortara.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(exTortara);
	        }
	        catch (Microsoft.Data.SqlClient.SqlException sqlEx)
	        {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
	        }
	        catch (Exception ex)
	        {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
	        }
        }

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base form dispose itself
        /// and its child controls.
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
        /// Creates, places and wires every control. Because the eight event handlers are attached
        /// here, any selection made afterwards, starting with the one in Initialize, runs them.
        /// Both text boxes are created disabled, so the path and document name change only through
        /// the browse buttons. lblRequired starts hidden and in Firebrick, the same colour
        /// ValidateDetails uses for missing fields. grpFileProperties and grpLinkedDocProperties
        /// share one location and size, and UpdateForm toggles which of them is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboSource = new NStandardCombo();
            this.lblSource = new NLabel();
            this.btnImport = new NButton();
            this.btnCancel = new NButton();
            this.lblRequired = new NLabel();
            this.btnChooseDocument = new NButton();
            this.txtDocumentName = new NSimpleTextBox();
            this.lblDocument = new NLabel();
            this.grpLinkedDocProperties = new NGroupBox();
            this.lblFilePath = new NLabel();
            this.btnSelectFile = new NButton();
            this.txtFilePath = new NSimpleTextBox();
            this.grpFileProperties = new NGroupBox();
            this.chkLinkToPatient = new NCheckBox();
            this.cboDocumentType = new NStandardCombo();
            this.cboDocumentSubtype = new NStandardCombo();
            this.lblDocType = new NLabel();
            this.lblDocSubtype = new NLabel();
            this.grpLinkDocument = new NGroupBox();
            this.grpLinkedDocProperties.SuspendLayout();
            this.grpFileProperties.SuspendLayout();
            this.grpLinkDocument.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboSource
            // 
            this.cboSource.AssociatedLabel = null;
            this.cboSource.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboSource.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSource.FormattingEnabled = true;
            this.cboSource.IsDirty = false;
            this.cboSource.Location = new System.Drawing.Point(62, 16);
            this.cboSource.Name = "cboSource";
            this.cboSource.Required = false;
            this.cboSource.Size = new System.Drawing.Size(198, 21);
            this.cboSource.TabIndex = 1;
            this.cboSource.SelectedIndexChanged += new EventHandler(this.cboSource_SelectedIndexChanged);
            // 
            // lblSource
            // 
            this.lblSource.AssociatedLabel = null;
            this.lblSource.AutoSize = true;
            this.lblSource.IsDataLabel = false;
            this.lblSource.Location = new System.Drawing.Point(12, 19);
            this.lblSource.Name = "lblSource";
            this.lblSource.Required = false;
            this.lblSource.Size = new System.Drawing.Size(44, 13);
            this.lblSource.TabIndex = 1;
            this.lblSource.Text = "Source:";
            // 
            // btnImport
            // 
            this.btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnImport.AssociatedLabel = null;
            this.btnImport.AssociatedMenuName = null;
            this.btnImport.ButtonFunction = NButton.ButtonType.None;
            this.btnImport.FlatStyle = FlatStyle.System;
            this.btnImport.Location = new System.Drawing.Point(185, 246);
            this.btnImport.Name = "btnImport";
            this.btnImport.Required = false;
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 80;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = NButton.ButtonType.None;
            this.btnCancel.FlatStyle = FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(104, 246);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 70;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(12, 256);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(80, 13);
            this.lblRequired.TabIndex = 7;
            this.lblRequired.Text = "Required Fields";
            this.lblRequired.Visible = false;
            // 
            // btnChooseDocument
            // 
            this.btnChooseDocument.AssociatedLabel = null;
            this.btnChooseDocument.AssociatedMenuName = null;
            this.btnChooseDocument.ButtonFunction = NButton.ButtonType.None;
            this.btnChooseDocument.FlatStyle = FlatStyle.System;
            this.btnChooseDocument.Location = new System.Drawing.Point(206, 21);
            this.btnChooseDocument.Name = "btnChooseDocument";
            this.btnChooseDocument.Required = false;
            this.btnChooseDocument.Size = new System.Drawing.Size(21, 21);
            this.btnChooseDocument.TabIndex = 0;
            this.btnChooseDocument.Text = "...";
            this.btnChooseDocument.UseVisualStyleBackColor = true;
            this.btnChooseDocument.Click += new EventHandler(this.btnChooseDocument_Click);
            // 
            // txtDocumentName
            // 
            this.txtDocumentName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtDocumentName.AssociatedLabel = null;
            this.txtDocumentName.Enabled = false;
            this.txtDocumentName.HiddenText = "";
            this.txtDocumentName.IsDirty = false;
            this.txtDocumentName.Location = new System.Drawing.Point(74, 22);
            this.txtDocumentName.Name = "txtDocumentName";
            this.txtDocumentName.Required = false;
            this.txtDocumentName.ShowCutCopyPasteContextMenu = false;
            this.txtDocumentName.Size = new System.Drawing.Size(127, 19);
            this.txtDocumentName.TabIndex = 1;
            this.txtDocumentName.TextBoxType = NSimpleTextBox.Type.Text;
            this.txtDocumentName.UnderlineYOffset = 0;
            // 
            // lblDocument
            // 
            this.lblDocument.AssociatedLabel = null;
            this.lblDocument.AutoSize = true;
            this.lblDocument.IsDataLabel = false;
            this.lblDocument.Location = new System.Drawing.Point(9, 24);
            this.lblDocument.Name = "lblDocument";
            this.lblDocument.Required = false;
            this.lblDocument.Size = new System.Drawing.Size(59, 13);
            this.lblDocument.TabIndex = 2;
            this.lblDocument.Text = "Document:";
            // 
            // grpLinkedDocProperties
            // 
            this.grpLinkedDocProperties.AssociatedLabel = null;
            this.grpLinkedDocProperties.CanGrowHorizontally = false;
            this.grpLinkedDocProperties.CanGrowVertically = false;
            this.grpLinkedDocProperties.Controls.Add(this.lblDocument);
            this.grpLinkedDocProperties.Controls.Add(this.txtDocumentName);
            this.grpLinkedDocProperties.Controls.Add(this.btnChooseDocument);
            this.grpLinkedDocProperties.FixedHeight = 0d;
            this.grpLinkedDocProperties.FixedWidth = 0d;
            this.grpLinkedDocProperties.HeightFactor = 1d;
            this.grpLinkedDocProperties.Location = new System.Drawing.Point(15, 43);
            this.grpLinkedDocProperties.Name = "grpLinkedDocProperties";
            this.grpLinkedDocProperties.Required = false;
            this.grpLinkedDocProperties.Size = new System.Drawing.Size(245, 65);
            this.grpLinkedDocProperties.TabIndex = 8;
            this.grpLinkedDocProperties.TabStop = false;
            this.grpLinkedDocProperties.Text = "Properties";
            this.grpLinkedDocProperties.WidthFactor = 1d;
            // 
            // lblFilePath
            // 
            this.lblFilePath.AssociatedLabel = null;
            this.lblFilePath.AutoSize = true;
            this.lblFilePath.IsDataLabel = false;
            this.lblFilePath.Location = new System.Drawing.Point(6, 29);
            this.lblFilePath.Name = "lblFilePath";
            this.lblFilePath.Required = false;
            this.lblFilePath.Size = new System.Drawing.Size(26, 13);
            this.lblFilePath.TabIndex = 3;
            this.lblFilePath.Text = "File:";
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.AssociatedLabel = null;
            this.btnSelectFile.AssociatedMenuName = null;
            this.btnSelectFile.ButtonFunction = NButton.ButtonType.None;
            this.btnSelectFile.FlatStyle = FlatStyle.System;
            this.btnSelectFile.Location = new System.Drawing.Point(206, 25);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Required = false;
            this.btnSelectFile.Size = new System.Drawing.Size(21, 21);
            this.btnSelectFile.TabIndex = 30;
            this.btnSelectFile.Text = "...";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new EventHandler(this.btnSelectFile_Click);
            // 
            // txtFilePath
            // 
            this.txtFilePath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtFilePath.AssociatedLabel = null;
            this.txtFilePath.Enabled = false;
            this.txtFilePath.HiddenText = "";
            this.txtFilePath.IsDirty = false;
            this.txtFilePath.Location = new System.Drawing.Point(38, 26);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Required = false;
            this.txtFilePath.ShowCutCopyPasteContextMenu = false;
            this.txtFilePath.Size = new System.Drawing.Size(163, 19);
            this.txtFilePath.TabIndex = 20;
            this.txtFilePath.TextBoxType = NSimpleTextBox.Type.Text;
            this.txtFilePath.UnderlineYOffset = 0;
            // 
            // grpFileProperties
            // 
            this.grpFileProperties.AssociatedLabel = null;
            this.grpFileProperties.CanGrowHorizontally = false;
            this.grpFileProperties.CanGrowVertically = false;
            this.grpFileProperties.Controls.Add(this.txtFilePath);
            this.grpFileProperties.Controls.Add(this.btnSelectFile);
            this.grpFileProperties.Controls.Add(this.lblFilePath);
            this.grpFileProperties.FixedHeight = 0d;
            this.grpFileProperties.FixedWidth = 0d;
            this.grpFileProperties.HeightFactor = 1d;
            this.grpFileProperties.Location = new System.Drawing.Point(15, 43);
            this.grpFileProperties.Name = "grpFileProperties";
            this.grpFileProperties.Required = false;
            this.grpFileProperties.Size = new System.Drawing.Size(245, 65);
            this.grpFileProperties.TabIndex = 6;
            this.grpFileProperties.TabStop = false;
            this.grpFileProperties.Text = "Properties";
            this.grpFileProperties.WidthFactor = 1d;
            // 
            // chkLinkToPatient
            // 
            this.chkLinkToPatient.AssociatedLabel = null;
            this.chkLinkToPatient.AutoSize = true;
            this.chkLinkToPatient.IsDirty = false;
            this.chkLinkToPatient.Location = new System.Drawing.Point(10, 19);
            this.chkLinkToPatient.Name = "chkLinkToPatient";
            this.chkLinkToPatient.Required = false;
            this.chkLinkToPatient.Size = new System.Drawing.Size(155, 17);
            this.chkLinkToPatient.TabIndex = 40;
            this.chkLinkToPatient.Text = "Link To Patient After Import";
            this.chkLinkToPatient.UseVisualStyleBackColor = true;
            this.chkLinkToPatient.CheckedChanged += new EventHandler(this.chkLinkToPatient_CheckedChanged);
            // 
            // cboDocumentType
            // 
            this.cboDocumentType.AssociatedLabel = null;
            this.cboDocumentType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboDocumentType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDocumentType.FormattingEnabled = true;
            this.cboDocumentType.IsDirty = false;
            this.cboDocumentType.Location = new System.Drawing.Point(113, 48);
            this.cboDocumentType.Name = "cboDocumentType";
            this.cboDocumentType.Required = false;
            this.cboDocumentType.Size = new System.Drawing.Size(120, 21);
            this.cboDocumentType.TabIndex = 50;
            this.cboDocumentType.SelectedIndexChanged += new EventHandler(this.cboDocumentType_SelectedIndexChanged);
            // 
            // cboDocumentSubtype
            // 
            this.cboDocumentSubtype.AssociatedLabel = null;
            this.cboDocumentSubtype.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboDocumentSubtype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDocumentSubtype.FormattingEnabled = true;
            this.cboDocumentSubtype.IsDirty = false;
            this.cboDocumentSubtype.Location = new System.Drawing.Point(113, 79);
            this.cboDocumentSubtype.Name = "cboDocumentSubtype";
            this.cboDocumentSubtype.Required = false;
            this.cboDocumentSubtype.Size = new System.Drawing.Size(120, 21);
            this.cboDocumentSubtype.TabIndex = 60;
            this.cboDocumentSubtype.SelectedIndexChanged += new EventHandler(this.cboDocumentSubtype_SelectedIndexChanged);
            // 
            // lblDocType
            // 
            this.lblDocType.AssociatedLabel = null;
            this.lblDocType.AutoSize = true;
            this.lblDocType.IsDataLabel = false;
            this.lblDocType.Location = new System.Drawing.Point(6, 51);
            this.lblDocType.Name = "lblDocType";
            this.lblDocType.Required = false;
            this.lblDocType.Size = new System.Drawing.Size(86, 13);
            this.lblDocType.TabIndex = 7;
            this.lblDocType.Text = "Document Type:";
            // 
            // lblDocSubtype
            // 
            this.lblDocSubtype.AssociatedLabel = null;
            this.lblDocSubtype.AutoSize = true;
            this.lblDocSubtype.IsDataLabel = false;
            this.lblDocSubtype.Location = new System.Drawing.Point(6, 82);
            this.lblDocSubtype.Name = "lblDocSubtype";
            this.lblDocSubtype.Required = false;
            this.lblDocSubtype.Size = new System.Drawing.Size(101, 13);
            this.lblDocSubtype.TabIndex = 8;
            this.lblDocSubtype.Text = "Document Subtype:";
            // 
            // grpLinkDocument
            // 
            this.grpLinkDocument.AssociatedLabel = null;
            this.grpLinkDocument.CanGrowHorizontally = false;
            this.grpLinkDocument.CanGrowVertically = false;
            this.grpLinkDocument.Controls.Add(this.lblDocSubtype);
            this.grpLinkDocument.Controls.Add(this.chkLinkToPatient);
            this.grpLinkDocument.Controls.Add(this.cboDocumentSubtype);
            this.grpLinkDocument.Controls.Add(this.lblDocType);
            this.grpLinkDocument.Controls.Add(this.cboDocumentType);
            this.grpLinkDocument.FixedHeight = 0d;
            this.grpLinkDocument.FixedWidth = 0d;
            this.grpLinkDocument.HeightFactor = 1d;
            this.grpLinkDocument.Location = new System.Drawing.Point(15, 114);
            this.grpLinkDocument.Name = "grpLinkDocument";
            this.grpLinkDocument.Required = false;
            this.grpLinkDocument.Size = new System.Drawing.Size(245, 125);
            this.grpLinkDocument.TabIndex = 9;
            this.grpLinkDocument.TabStop = false;
            this.grpLinkDocument.Text = "Link Imported Document";
            this.grpLinkDocument.WidthFactor = 1d;
            // 
            // ImportFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 278);
            this.Controls.Add(this.grpLinkDocument);
            this.Controls.Add(this.grpFileProperties);
            this.Controls.Add(this.grpLinkedDocProperties);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.cboSource);
            this.Name = "ImportFileDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Import";
            this.grpLinkedDocProperties.ResumeLayout(false);
            this.grpLinkedDocProperties.PerformLayout();
            this.grpFileProperties.ResumeLayout(false);
            this.grpFileProperties.PerformLayout();
            this.grpLinkDocument.ResumeLayout(false);
            this.grpLinkDocument.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

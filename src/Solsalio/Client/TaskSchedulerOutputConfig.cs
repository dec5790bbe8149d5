/*
 * Edits one scheduled task's output settings in a modal Windows Forms dialog, for one of three
 * destinations: a linked document, SMTP email recipients with an attachment password, or a
 * file-system directory and file name. The constructor reads OutputTypeID and removes the two tab
 * pages that do not apply. It then runs the matching loader, which fills combos from the database
 * or pulls recipients from the task scheduler service, and copies stored values into the controls.
 * The isLoading flag stays true for that whole pass, so two of the combo change handlers stay
 * quiet. Save validates only the active type, then writes the controls back into the settings
 * object the form was given, where the opener reads them.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.Cryptography;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.TaskScheduler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// The form holds controls for all three output types, but only one tab is left after
    /// construction. The other controls still exist and btnSave_Click still reads them, so their
    /// current or designer values flow into the unused settings fields.
    /// </summary>
    public class TaskSchedulerOutputConfig : Form
    {

        #region Properties and Fields

        private NTabControl TabMain;
        private TabPage tabPgSMTP;
        private NLabel lblMIMEType;
        private NLabel lblPassword;
        private NLabel nLabel1;
        private NButton btnMoveBack;
        private NButton btnMoveAllBack;
        private NButton btnMoveAllForward;
        private NButton btnMoveForward;
        private NGroupBox grpSelected;
        private NGroupBox grpApproved;
        private NStandardCombo cboDocAssociationType;
        private NLabel lblDocAssociationType;
        private NStandardCombo cboDocSubtype;
        private NStandardCombo cboDocType;
        private NLabel lblDocType;
        private NCheckBox chkDocSecure;
        private IContainer components;
        private NLabel lblCboDocSubtype;
        private NCheckBox chkExpirableDocument;
        private NButton btnClose;
        private NButton btnSave;
        private NGroupBox grpDocInfo;
        private NSimpleTextBox txtDocDesc;
        private NLabel lblDocDesc;
        private NListBox lstSelectedEmail;
        private Label lblExpirationDate;
        private NStandardCombo cboEmailTypeFilter;
        private NJanusCalendar dteExpirationDate;
        private NListBox lstValidEmail;
        /// <summary>
        /// Public so the opener can read the edited values after the form closes. It is never null
        /// after the constructor, because a null argument is replaced by a new default instance.
        /// </summary>
        public ScheduledTaskOutputSettings _outputSettings { get; set; }
        private NSimpleTextBox txtMIMEType;
        /// <summary>
        /// Used as the form's Name in InitializeComponent and as the class name in every exception
        /// frame.
        /// </summary>
        private const string CLASS_NAME = "TaskSchedulerOutputConfig";
        public MainForm MainSDIForm { get; set; }
        private NSimpleTextBox txtPassword;
        private TabPage tabPageLinkedDoc;
        /// <summary>
        /// Starts true so that selection changes raised while the constructor loads controls are
        /// ignored by cboDocType_SelectedIndexChanged and cboEmailTypeFilter_SelectedIndexChanged.
        /// cboDocAssociationType_SelectedIndexChanged does not check this flag.
        /// </summary>
        private bool isLoading = true;
        private TabPage tabPageFileSystem;
        private NGroupBox grpFileSystemInfo;
        private NSimpleTextBox txtDirectory;
        private NLabel lblDownloadFileName;
        private NSimpleTextBox txtDownloadFileName;
        private NLabel lblSaveTo;
        private NCheckBox chkTimeStampFilename;
        private NCheckBox chkAddGuidToFileName;
        /// <summary>
        /// Every recipient the service returned, of every email type. The list boxes and
        /// _selectedEmailList hold instances taken from this list, so moves between them pass the
        /// same objects around.
        /// </summary>
        private List<ScheduledTaskOutputEmail> _fullEmailList = new List<ScheduledTaskOutputEmail>();
        private List<ScheduledTaskOutputEmail> _availibleEmailList = new List<ScheduledTaskOutputEmail>();
        /// <summary>
        /// Recipients chosen for email output. ValidateDetails requires at least one, and
        /// btnSave_Click hands this list object itself to SMTPEmailList.
        /// </summary>
        private List<ScheduledTaskOutputEmail> _selectedEmailList = new List<ScheduledTaskOutputEmail>();
        /// <summary>
        /// Decides which document association types the linked-document combo offers; see
        /// LoadForLinkedDocType.
        /// </summary>
        private CommonEnumerators.ScheduledTaskTypes _scheduledTaskType;
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because every later step touches controls it
        /// creates. A null outputSettings becomes a fresh instance, and its OutputTypeID then picks
        /// the tab just as a stored one would. Any failure in ConfigureScreenForOutputType leaves
        /// the constructor as a TortaraException, so no form is returned to the caller.
        /// </summary>
        public TaskSchedulerOutputConfig(ScheduledTaskOutputSettings outputSettings, MainForm mainSdiForm, CommonEnumerators.ScheduledTaskTypes taskType)
        {
            InitializeComponent();

            this.MainSDIForm = mainSdiForm;
            this._outputSettings = (outputSettings == null ? new ScheduledTaskOutputSettings() : outputSettings);
            this._scheduledTaskType = taskType;
            ConfigureScreenForOutputType();
            // Cleared only after every loader has run. From here on, a user change to the document
            // type refills the subtypes, and a change to the email filter rebuilds the available
            // list.
            isLoading = false;
        }

        #endregion

        #region Screen Handlers

        /// <summary>
        /// Shows the tab for the stored output type by removing the other two pages, then runs that
        /// type's loader. An OutputTypeID that matches none of the three cases leaves all three
        /// tabs in place and loads nothing.
        /// </summary>
        private void ConfigureScreenForOutputType()
        {
            const string _functionName = "ConfigureScreenForOutputType";

            try
            {
                // Check what the output type is. depending on that, show the relevant screen
                switch ((CommonEnumerators.ScheduledTaskOutputTypes)_outputSettings.OutputTypeID)
                {
                    // Removing pages instead of hiding them means the user cannot reach the other
                    // types' controls, although those controls remain and are still read on save.
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuLinkedDocument:
                        
                        // Make the Linked document screen show
                        this.TabMain.SelectedTab = this.tabPageLinkedDoc;

                        // Remove the inappropriate tabs
                        this.TabMain.TabPages.Remove(tabPgSMTP);
                        this.TabMain.TabPages.Remove(tabPageFileSystem);

                        LoadForLinkedDocType();
                        break;
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuSMTPEmail:
                        // Make the SMTP email screen show
                        this.TabMain.SelectedTab = this.tabPgSMTP;

                        // Remove the inappropriate tabs
                        this.TabMain.TabPages.Remove(tabPageLinkedDoc);
                        this.TabMain.TabPages.Remove(tabPageFileSystem);

                        LoadForSMTPType();
                        break;
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuFileSystem:
                        // Make the File System screen show
                        this.TabMain.SelectedTab = this.tabPageFileSystem;

                        // Remove the inappropriate tabs
                        this.TabMain.TabPages.Remove(tabPageLinkedDoc);
                        this.TabMain.TabPages.Remove(tabPgSMTP);

                        LoadForFileSystemType();
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SQL errors and any other error are wrapped the same way, so callers only ever
                // see TortaraException. A TortaraException that is already wrapped just gets
                // this frame pushed onto its call stack.
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        /// <summary>
        /// File-system output needs no lookups, so loading only copies the stored directory, the
        /// file name and the two filename flags into the controls.
        /// </summary>
        private void LoadForFileSystemType()
        {
            const string _functionName = "LoadForFileSystemType";

            try
            {
                BindForFileSystemMode();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        private void BindForFileSystemMode()
        {
            const string _functionName = "BindForFileSystemMode";

            try
            {
                // A null Directory or FileName shows as an empty box, because a WinForms text box
                // turns null Text into an empty string.
                this.txtDirectory.Text = _outputSettings.Directory;
                this.txtDownloadFileName.Text = _outputSettings.FileName;
                this.chkTimeStampFilename.Checked = _outputSettings.AppendTimeStampToFilename;
                this.chkAddGuidToFileName.Checked = _outputSettings.AppendGUIDToFilename;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        /// <summary>
        /// The filter combo is set up first because LoadAvailibleGrid reads its selected item. The
        /// recipient lists are built only after that.
        /// </summary>
        private void LoadForSMTPType()
        {
            const string _functionName = "LoadForSMTPType";

            try
            {
                // Setup filter for email types.
                KeyValuePair<string, int> user = new KeyValuePair<string, int>("User", 1);
                KeyValuePair<string, int> external = new KeyValuePair<string, int>("External", 2);
                KeyValuePair<string, int> patient = new KeyValuePair<string, int>("Patient", 3);
                // Items go in as User, Patient, External, so index 0 is User with value 1. The
                // values 1, 2 and 3 are what LoadAvailibleGrid, MoveBack and btnMoveAllBack_Click
                // compare against each recipient's EmailTypeID.
                this.cboEmailTypeFilter.Items.Add(user);
                this.cboEmailTypeFilter.Items.Add(patient);
                this.cboEmailTypeFilter.Items.Add(external);
                this.cboEmailTypeFilter.DisplayMember = "Key";
                this.cboEmailTypeFilter.ValueMember = "Value";

                this.lstSelectedEmail.DisplayMember = "DisplayText";
                this.lstSelectedEmail.ValueMember = "ID";

                // Select the user filter as the default to load grids
                this.cboEmailTypeFilter.SelectedIndex = 0;

                // Decrypt and display the password in the textbox
                if (_outputSettings.Password != null && _outputSettings.Password.Length > 0)
                {
                    // btnSave_Click stores the password AES-encrypted. It is decrypted here so the
                    // user edits plain text. A null or empty stored value leaves the box empty.
                    this.txtPassword.Text = CryptoService.DecryptStringAES(_outputSettings.Password);
                }

                // Load our potential email recipient lists. Availible = users to select from. Selected = users the are already setup
                LoadFullEmailList();
                // LoadSelectedGrid must follow LoadFullEmailList, because it looks recipients up
                // in _fullEmailList. It must also come before LoadAvailibleGrid, which drops
                // entries already shown in lstSelectedEmail.
                LoadSelectedGrid();
                LoadAvailibleGrid();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        /// <summary>
        /// Runs once per form, when the email tab loads. Whatever the service returns for
        /// MainSDIForm.Server becomes the only pool that both list boxes ever draw from.
        /// </summary>
        private void LoadFullEmailList()
        {
            const string _functionName = "LoadFullEmailList";

            try
            {
                // Load our full list of available emails from the service. We are going to filter locally for performance
                this._fullEmailList = Task.Run(() =>
                {
                    // Result blocks the UI thread until the service call finishes. A failure
                    // inside the task arrives as an AggregateException, so it is handled by the
                    // general Exception branch, not the TortaraException one.
                    return TaskSchedulerServiceWrapper.GetOutputValidEmailList(MainSDIForm.Server);
                }).Result;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        /// <summary>
        /// Rebuilds the chosen recipients from the stored SMTPEmailList by matching EmailAddress
        /// and OwnerID against _fullEmailList. It adds the matching full-list instance, not the
        /// stored one. A stored recipient with no match is skipped, so it is neither shown nor
        /// written back, because Save replaces SMTPEmailList with _selectedEmailList. A null
        /// SMTPEmailList leaves both lists empty.
        /// </summary>
        private void LoadSelectedGrid()
        {
            const string _functionName = "LoadSelectedGrid";

            try
            {
                // Filter our list of available email recipients to only the ones we know about
                if (_outputSettings.SMTPEmailList != null)
                {
                    foreach (ScheduledTaskOutputEmail email in _outputSettings.SMTPEmailList)
                    {
                        // SingleOrDefault returns null when nothing matches. It throws
                        // InvalidOperationException when two full-list entries share an address
                        // and owner, and that leaves this method through the general catch as a
                        // TortaraException.
                        ScheduledTaskOutputEmail emailFilter = this._fullEmailList.Where(e => e.EmailAddress == email.EmailAddress && e.OwnerID == email.OwnerID).SingleOrDefault();
                        if (emailFilter != null)
                        {
                            this.lstSelectedEmail.Items.Add(emailFilter);
                            _selectedEmailList.Add(emailFilter);
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        /// <summary>
        /// Fills three cascading combos in dependency order: association types, then document types
        /// for the chosen association, then subtypes for the chosen type. At each level it selects
        /// the stored ID when that ID is above zero, and the first entry otherwise.
        /// </summary>
        private void LoadForLinkedDocType()
        {
            const string _functionName = "LoadForLinkedDocType";

            try
            {
                // Bind document association type, default is 'Document'
                object[] parms = new object[2];

                // Only patient-specific tasks may link their output to the patient (id 1)
                if (_scheduledTaskType == CommonEnumerators.ScheduledTaskTypes.enuPatientReports)
                {
                    // Patient-specific tasks exclude association id 5. Every other task type also
                    // excludes id 1.
                    CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "document_association_types_t", cboDocAssociationType, "id <> 5", false, false, "id");
                }
                else
                {
                    CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "document_association_types_t", cboDocAssociationType, "id <> 5 AND id <> 1", false, false, "id");
                }
                // A stored association ID above zero selects that entry; zero or less falls back
                // to the first entry. Either way, parms[0] carries the association ID for
                // document_types_retrieve_p and parms[1] is 0. Example: stored ID 3 gives parms
                // {3, 0}.
                if (_outputSettings.DocumentAssociationTypeID > 0)
                {
                    cboDocAssociationType.SelectedValue = _outputSettings.DocumentAssociationTypeID;
                    parms[0] = _outputSettings.DocumentAssociationTypeID;
                    parms[1] = 0;
                }
                else
                {
                    // The first document association type is document
                    cboDocAssociationType.SelectedIndex = 0;
                    // SelectedIndex 0 throws if the filter left the combo empty. If this changes
                    // the selection, cboDocAssociationType_SelectedIndexChanged also runs, because
                    // isLoading does not hold it back, and it refills cboDocType by itself.
                    parms[0] = cboDocAssociationType.SelectedValue;
                    parms[1] = 0;
                }

                // Bind document type, the parameters depend on the association type
                CommonMethods.FillBoundCombo(cboDocType, MainSDIForm.Server, "document_types_retrieve_p", "description", "id", false, parms);

                // Bind document subtype. the parameters depend on the document type
                object[] parms2 = new object[1];
                if (_outputSettings.DocumentTypeID > 0)
                {
                    cboDocType.SelectedValue = _outputSettings.DocumentTypeID;
                    parms2[0] = _outputSettings.DocumentTypeID;
                }
                else
                {
                    cboDocType.SelectedIndex = 0;
                    parms2[0] = cboDocType.SelectedValue;
                }
                CommonMethods.FillBoundCombo(cboDocSubtype, MainSDIForm.Server, "document_subtypes_retrieve_p", "description", "id", false, true, parms2);
                if (_outputSettings.DocumentSubtypeID > 0)
                {
                    cboDocSubtype.SelectedValue = _outputSettings.DocumentSubtypeID;
                }
                if (_outputSettings.DocumentAssociationTypeID > 0)
                {
                    cboDocAssociationType.SelectedValue = _outputSettings.DocumentAssociationTypeID;
                }
                BindForLinkedDocumentMode();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        /// <summary>
        /// Copies the stored linked-document values into the controls. It runs after
        /// LoadForLinkedDocType has filled the combos, because SelectedValue can only pick an entry
        /// that is already in a combo's list. This also makes the stored IDs win over the index-0
        /// defaults chosen during the fill.
        /// </summary>
        private void BindForLinkedDocumentMode()
        {
            const string _functionName = "BindForLinkedDocumentMode";

            try
            {
                // Bind controls to values
                this.chkDocSecure.Checked = _outputSettings.DocumentSecure;
                this.chkExpirableDocument.Checked = _outputSettings.DocumentExpires;
                this.cboDocAssociationType.SelectedValue = _outputSettings.DocumentAssociationTypeID;
                this.cboDocType.SelectedValue = _outputSettings.DocumentTypeID;
                this.cboDocSubtype.SelectedValue = _outputSettings.DocumentSubtypeID;
                // The date 1900-01-01 works as the "no date" marker. Save writes that value when
                // the calendar is empty. Any stored date after it is shown, and the marker or
                // anything earlier clears the calendar. The designer default of 1800-01-01 therefore always
                // loads as blank.
                if (_outputSettings.DocumentExpiresOn > Convert.ToDateTime("01/01/1900"))
                {
                    this.dteExpirationDate.BindableValue = _outputSettings.DocumentExpiresOn;
                }
                else
                {
                    this.dteExpirationDate.BindableValue = null;
                    this.dteExpirationDate.Text = "";
                }
                this.txtDocDesc.Text = _outputSettings.DocumentDescription;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the controls for all three tabs and wires their events; the constructor later
        /// removes two of the tab pages. txtMIMEType is read-only and shows .pdf, and txtPassword
        /// accepts at most 50 characters. The calendar is nullable, with 1800-01-01 as its minimum
        /// and default. Double-clicking either list box moves its highlighted item across.
        /// </summary>
        private void InitializeComponent()
        {
            btnSave = new NButton();
            btnClose = new NButton();
            TabMain = new NTabControl();
            tabPgSMTP = new TabPage();
            txtMIMEType = new NSimpleTextBox();
            lblMIMEType = new NLabel();
            lblPassword = new NLabel();
            btnMoveBack = new NButton();
            btnMoveAllBack = new NButton();
            btnMoveAllForward = new NButton();
            btnMoveForward = new NButton();
            grpSelected = new NGroupBox();
            lstSelectedEmail = new NListBox();
            grpApproved = new NGroupBox();
            nLabel1 = new NLabel();
            lstValidEmail = new NListBox();
            tabPageLinkedDoc = new TabPage();
            grpDocInfo = new NGroupBox();
            chkExpirableDocument = new NCheckBox();
            dteExpirationDate = new NJanusCalendar();
            lblExpirationDate = new Label();
            lblCboDocSubtype = new NLabel();
            cboDocSubtype = new NStandardCombo();
            cboDocType = new NStandardCombo();
            lblDocType = new NLabel();
            txtDocDesc = new NSimpleTextBox();
            lblDocDesc = new NLabel();
            chkDocSecure = new NCheckBox();
            cboDocAssociationType = new NStandardCombo();
            lblDocAssociationType = new NLabel();
            cboEmailTypeFilter = new NStandardCombo();
            txtPassword = new NSimpleTextBox();
            tabPageFileSystem = new TabPage();
            grpFileSystemInfo = new NGroupBox();
            chkAddGuidToFileName = new NCheckBox();
            chkTimeStampFilename = new NCheckBox();
            txtDirectory = new NSimpleTextBox();
            lblDownloadFileName = new NLabel();
            txtDownloadFileName = new NSimpleTextBox();
            lblSaveTo = new NLabel();
            TabMain.SuspendLayout();
            tabPgSMTP.SuspendLayout();
            grpSelected.SuspendLayout();
            grpApproved.SuspendLayout();
            tabPageLinkedDoc.SuspendLayout();
            grpDocInfo.SuspendLayout();
            tabPageFileSystem.SuspendLayout();
            grpFileSystemInfo.SuspendLayout();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.AssociatedLabel = null;
            btnSave.AssociatedMenuName = null;
            btnSave.ButtonFunction = NButton.ButtonType.Function;
            btnSave.FlatStyle = FlatStyle.System;
            btnSave.Location = new Point(539, 423);
            btnSave.Name = "btnSave";
            btnSave.Required = false;
            btnSave.Size = new Size(75, 23);
            btnSave.TabIndex = 2;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // btnClose
            // 
            btnClose.AssociatedLabel = null;
            btnClose.AssociatedMenuName = null;
            btnClose.ButtonFunction = NButton.ButtonType.Function;
            btnClose.FlatStyle = FlatStyle.System;
            btnClose.Location = new Point(620, 423);
            btnClose.Name = "btnClose";
            btnClose.Required = false;
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 1;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // TabMain
            // 
            TabMain.Controls.Add(tabPgSMTP);
            TabMain.Controls.Add(tabPageLinkedDoc);
            TabMain.Controls.Add(tabPageFileSystem);
            TabMain.Location = new Point(2, 5);
            TabMain.Name = "TabMain";
            TabMain.SelectedIndex = 0;
            TabMain.Size = new Size(709, 416);
            TabMain.TabIndex = 0;
            // 
            // tabPgSMTP
            // 
            tabPgSMTP.Controls.Add(txtPassword);
            tabPgSMTP.Controls.Add(lblPassword);
            tabPgSMTP.Controls.Add(btnMoveBack);
            tabPgSMTP.Controls.Add(btnMoveAllBack);
            tabPgSMTP.Controls.Add(btnMoveAllForward);
            tabPgSMTP.Controls.Add(btnMoveForward);
            tabPgSMTP.Controls.Add(grpSelected);
            tabPgSMTP.Controls.Add(grpApproved);
            tabPgSMTP.Location = new Point(4, 22);
            tabPgSMTP.Name = "tabPgSMTP";
            tabPgSMTP.Padding = new Padding(3);
            tabPgSMTP.Size = new Size(701, 390);
            tabPgSMTP.TabIndex = 0;
            tabPgSMTP.Text = "SMTP Email";
            tabPgSMTP.UseVisualStyleBackColor = true;
            // 
            // txtMIMEType
            // 
            txtMIMEType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtMIMEType.AssociatedLabel = null;
            txtMIMEType.HiddenText = "";
            txtMIMEType.IsDirty = false;
            txtMIMEType.Location = new Point(125, 70);
            txtMIMEType.Name = "txtMIMEType";
            txtMIMEType.ReadOnly = true;
            txtMIMEType.Required = false;
            txtMIMEType.ShowCutCopyPasteContextMenu = false;
            txtMIMEType.Size = new Size(546, 20);
            txtMIMEType.TabIndex = 5;
            txtMIMEType.Text = ".pdf";
            txtMIMEType.TextBoxType = NSimpleTextBox.Type.Normal;
            txtMIMEType.UnderlineYOffset = 0;
            // 
            // lblMIMEType
            // 
            lblMIMEType.AssociatedLabel = null;
            lblMIMEType.AutoSize = true;
            lblMIMEType.IsDataLabel = false;
            lblMIMEType.Location = new Point(6, 73);
            lblMIMEType.Name = "lblMIMEType";
            lblMIMEType.Required = false;
            lblMIMEType.Size = new Size(75, 13);
            lblMIMEType.TabIndex = 0;
            lblMIMEType.Text = "File Extension:";
            // 
            // lblPassword
            // 
            lblPassword.AssociatedLabel = null;
            lblPassword.AutoSize = true;
            lblPassword.IsDataLabel = false;
            lblPassword.Location = new Point(13, 363);
            lblPassword.Name = "lblPassword";
            lblPassword.Required = false;
            lblPassword.Size = new Size(116, 13);
            lblPassword.TabIndex = 3;
            lblPassword.Text = "Attachment Password:";
            // 
            // btnMoveBack
            // 
            btnMoveBack.AssociatedLabel = null;
            btnMoveBack.AssociatedMenuName = null;
            btnMoveBack.ButtonFunction = NButton.ButtonType.Function;
            btnMoveBack.FlatStyle = FlatStyle.System;
            btnMoveBack.Location = new Point(326, 206);
            btnMoveBack.Name = "btnMoveBack";
            btnMoveBack.Required = false;
            btnMoveBack.Size = new Size(48, 23);
            btnMoveBack.TabIndex = 5;
            btnMoveBack.Text = "<";
            btnMoveBack.UseVisualStyleBackColor = true;
            btnMoveBack.Click += btnMoveBack_Click;
            // 
            // btnMoveAllBack
            // 
            btnMoveAllBack.AssociatedLabel = null;
            btnMoveAllBack.AssociatedMenuName = null;
            btnMoveAllBack.ButtonFunction = NButton.ButtonType.Function;
            btnMoveAllBack.FlatStyle = FlatStyle.System;
            btnMoveAllBack.Location = new Point(326, 177);
            btnMoveAllBack.Name = "btnMoveAllBack";
            btnMoveAllBack.Required = false;
            btnMoveAllBack.Size = new Size(48, 23);
            btnMoveAllBack.TabIndex = 4;
            btnMoveAllBack.Text = "<<";
            btnMoveAllBack.UseVisualStyleBackColor = true;
            btnMoveAllBack.Click += btnMoveAllBack_Click;
            // 
            // btnMoveAllForward
            // 
            btnMoveAllForward.AssociatedLabel = null;
            btnMoveAllForward.AssociatedMenuName = null;
            btnMoveAllForward.ButtonFunction = NButton.ButtonType.Function;
            btnMoveAllForward.FlatStyle = FlatStyle.System;
            btnMoveAllForward.Location = new Point(327, 91);
            btnMoveAllForward.Name = "btnMoveAllForward";
            btnMoveAllForward.Required = false;
            btnMoveAllForward.Size = new Size(48, 23);
            btnMoveAllForward.TabIndex = 3;
            btnMoveAllForward.Text = ">>";
            btnMoveAllForward.UseVisualStyleBackColor = true;
            btnMoveAllForward.Click += btnMoveAllForward_Click;
            // 
            // btnMoveForward
            // 
            btnMoveForward.AssociatedLabel = null;
            btnMoveForward.AssociatedMenuName = null;
            btnMoveForward.ButtonFunction = NButton.ButtonType.Function;
            btnMoveForward.FlatStyle = FlatStyle.System;
            btnMoveForward.Location = new Point(327, 62);
            btnMoveForward.Name = "btnMoveForward";
            btnMoveForward.Required = false;
            btnMoveForward.Size = new Size(48, 23);
            btnMoveForward.TabIndex = 2;
            btnMoveForward.Text = ">";
            btnMoveForward.UseVisualStyleBackColor = true;
            btnMoveForward.Click += btnMoveForward_Click;
            // 
            // grpSelected
            // 
            grpSelected.AssociatedLabel = null;
            grpSelected.CanGrowHorizontally = false;
            grpSelected.CanGrowVertically = false;
            grpSelected.Controls.Add(lstSelectedEmail);
            grpSelected.FixedHeight = 0D;
            grpSelected.FixedWidth = 0D;
            grpSelected.HeightFactor = 1D;
            grpSelected.Location = new Point(381, 12);
            grpSelected.Name = "grpSelected";
            grpSelected.Required = false;
            grpSelected.Size = new Size(314, 342);
            grpSelected.TabIndex = 1;
            grpSelected.TabStop = false;
            grpSelected.Text = "Selected Addresses";
            grpSelected.WidthFactor = 1D;
            // 
            // lstSelectedEmail
            // 
            lstSelectedEmail.AssociatedLabel = null;
            lstSelectedEmail.Delimiter = ",";
            lstSelectedEmail.FormattingEnabled = true;
            lstSelectedEmail.IsDirty = false;
            lstSelectedEmail.Location = new Point(6, 50);
            lstSelectedEmail.Name = "lstSelectedEmail";
            lstSelectedEmail.Required = false;
            lstSelectedEmail.SelectedIndicesList = "";
            lstSelectedEmail.Size = new Size(302, 277);
            lstSelectedEmail.TabIndex = 3;
            lstSelectedEmail.DoubleClick += lstSelectedEmail_Click;
            // 
            // grpApproved
            // 
            grpApproved.AssociatedLabel = null;
            grpApproved.CanGrowHorizontally = false;
            grpApproved.CanGrowVertically = false;
            grpApproved.Controls.Add(cboEmailTypeFilter);
            grpApproved.Controls.Add(nLabel1);
            grpApproved.Controls.Add(lstValidEmail);
            grpApproved.FixedHeight = 0D;
            grpApproved.FixedWidth = 0D;
            grpApproved.HeightFactor = 1D;
            grpApproved.Location = new Point(6, 6);
            grpApproved.Name = "grpApproved";
            grpApproved.Required = false;
            grpApproved.Size = new Size(314, 348);
            grpApproved.TabIndex = 0;
            grpApproved.TabStop = false;
            grpApproved.Text = "Valid Email Addresses";
            grpApproved.WidthFactor = 1D;
            // 
            // lstValidEmail
            // 
            lstValidEmail.AssociatedLabel = null;
            lstValidEmail.Delimiter = ",";
            lstValidEmail.FormattingEnabled = true;
            lstValidEmail.IsDirty = false;
            lstValidEmail.Location = new Point(6, 58);
            lstValidEmail.Name = "lstValidEmail";
            lstValidEmail.Required = false;
            lstValidEmail.SelectedIndicesList = "";
            lstValidEmail.Size = new Size(302, 277);
            lstValidEmail.TabIndex = 0;
            lstValidEmail.DoubleClick += lstValidEmail_Click;
            // 
            // tabPageLinkedDoc
            // 
            tabPageLinkedDoc.Controls.Add(grpDocInfo);
            tabPageLinkedDoc.Location = new Point(4, 22);
            tabPageLinkedDoc.Name = "tabPageLinkedDoc";
            tabPageLinkedDoc.Padding = new Padding(3);
            tabPageLinkedDoc.Size = new Size(701, 390);
            tabPageLinkedDoc.TabIndex = 1;
            tabPageLinkedDoc.Text = "Linked Document";
            tabPageLinkedDoc.UseVisualStyleBackColor = true;
            // 
            // grpDocInfo
            // 
            grpDocInfo.AssociatedLabel = null;
            grpDocInfo.CanGrowHorizontally = false;
            grpDocInfo.CanGrowVertically = false;
            grpDocInfo.Controls.Add(chkExpirableDocument);
            grpDocInfo.Controls.Add(dteExpirationDate);
            grpDocInfo.Controls.Add(lblExpirationDate);
            grpDocInfo.Controls.Add(lblCboDocSubtype);
            grpDocInfo.Controls.Add(cboDocSubtype);
            grpDocInfo.Controls.Add(cboDocType);
            grpDocInfo.Controls.Add(lblDocType);
            grpDocInfo.Controls.Add(txtDocDesc);
            grpDocInfo.Controls.Add(chkDocSecure);
            grpDocInfo.Controls.Add(txtMIMEType);
            grpDocInfo.Controls.Add(cboDocAssociationType);
            grpDocInfo.Controls.Add(lblDocDesc);
            grpDocInfo.Controls.Add(lblMIMEType);
            grpDocInfo.Controls.Add(lblDocAssociationType);
            grpDocInfo.FixedHeight = 0D;
            grpDocInfo.FixedWidth = 0D;
            grpDocInfo.HeightFactor = 1D;
            grpDocInfo.Location = new Point(6, 6);
            grpDocInfo.Name = "grpDocInfo";
            grpDocInfo.Required = false;
            grpDocInfo.Size = new Size(683, 380);
            grpDocInfo.TabIndex = 1;
            grpDocInfo.TabStop = false;
            grpDocInfo.Text = "Document Information:";
            grpDocInfo.WidthFactor = 1D;
            // 
            // chkExpirableDocument
            // 
            chkExpirableDocument.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkExpirableDocument.AssociatedLabel = null;
            chkExpirableDocument.IsDirty = false;
            chkExpirableDocument.Location = new Point(314, 13);
            chkExpirableDocument.Name = "chkExpirableDocument";
            chkExpirableDocument.Required = false;
            chkExpirableDocument.Size = new Size(366, 24);
            chkExpirableDocument.TabIndex = 1;
            chkExpirableDocument.Text = "Expirable Document";
            chkExpirableDocument.UseVisualStyleBackColor = true;
            // 
            // dteExpirationDate
            // 
            dteExpirationDate.AssociatedLabel = null;
            dteExpirationDate.BindableValue = new DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteExpirationDate.DropDownCalendar.Location = new Point(0, 0);
            dteExpirationDate.DropDownCalendar.Name = "";
            dteExpirationDate.DropDownCalendar.Size = new Size(166, 169);
            dteExpirationDate.DropDownCalendar.TabIndex = 0;
            dteExpirationDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.DropDown;
            dteExpirationDate.IsDirty = false;
            dteExpirationDate.Location = new Point(125, 150);
            dteExpirationDate.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteExpirationDate.Name = "dteExpirationDate";
            dteExpirationDate.Nullable = true;
            dteExpirationDate.Required = false;
            dteExpirationDate.Size = new Size(84, 20);
            dteExpirationDate.TabIndex = 8;
            dteExpirationDate.Value = new DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // lblExpirationDate
            // 
            lblExpirationDate.AutoSize = true;
            lblExpirationDate.Location = new Point(6, 153);
            lblExpirationDate.Name = "lblExpirationDate";
            lblExpirationDate.Size = new Size(61, 13);
            lblExpirationDate.TabIndex = 0;
            lblExpirationDate.Text = "Expires On:";
            // 
            // lblCboDocSubtype
            // 
            lblCboDocSubtype.AssociatedLabel = null;
            lblCboDocSubtype.AutoSize = true;
            lblCboDocSubtype.IsDataLabel = false;
            lblCboDocSubtype.Location = new Point(6, 126);
            lblCboDocSubtype.Name = "lblCboDocSubtype";
            lblCboDocSubtype.Required = false;
            lblCboDocSubtype.Size = new Size(101, 13);
            lblCboDocSubtype.TabIndex = 0;
            lblCboDocSubtype.Text = "Document Subtype:";
            // 
            // cboDocSubtype
            // 
            cboDocSubtype.AssociatedLabel = lblCboDocSubtype;
            cboDocSubtype.DrawMode = DrawMode.OwnerDrawFixed;
            cboDocSubtype.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDocSubtype.FormattingEnabled = true;
            cboDocSubtype.IsDirty = false;
            cboDocSubtype.Location = new Point(125, 123);
            cboDocSubtype.Name = "cboDocSubtype";
            cboDocSubtype.Required = false;
            cboDocSubtype.Size = new Size(546, 21);
            cboDocSubtype.TabIndex = 7;
            // 
            // cboDocType
            // 
            cboDocType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboDocType.AssociatedLabel = lblDocType;
            cboDocType.DrawMode = DrawMode.OwnerDrawFixed;
            cboDocType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDocType.FormattingEnabled = true;
            cboDocType.IsDirty = false;
            cboDocType.Location = new Point(125, 95);
            cboDocType.Name = "cboDocType";
            cboDocType.Required = false;
            cboDocType.Size = new Size(546, 21);
            cboDocType.TabIndex = 6;
            cboDocType.SelectedIndexChanged += cboDocType_SelectedIndexChanged;
            // 
            // lblDocType
            // 
            lblDocType.AssociatedLabel = null;
            lblDocType.AutoSize = true;
            lblDocType.IsDataLabel = false;
            lblDocType.Location = new Point(6, 98);
            lblDocType.Name = "lblDocType";
            lblDocType.Required = false;
            lblDocType.Size = new Size(86, 13);
            lblDocType.TabIndex = 0;
            lblDocType.Text = "Document Type:";
            // 
            // txtDocDesc
            // 
            txtDocDesc.AcceptsReturn = true;
            txtDocDesc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtDocDesc.AssociatedLabel = lblDocDesc;
            txtDocDesc.HiddenText = "";
            txtDocDesc.IsDirty = false;
            txtDocDesc.Location = new Point(9, 200);
            txtDocDesc.Multiline = true;
            txtDocDesc.Name = "txtDocDesc";
            txtDocDesc.Required = false;
            txtDocDesc.ShowCutCopyPasteContextMenu = false;
            txtDocDesc.Size = new Size(662, 174);
            txtDocDesc.TabIndex = 9;
            txtDocDesc.TextBoxType = NSimpleTextBox.Type.Normal;
            txtDocDesc.UnderlineYOffset = 0;
            // 
            // lblDocDesc
            // 
            lblDocDesc.AssociatedLabel = null;
            lblDocDesc.AutoSize = true;
            lblDocDesc.IsDataLabel = false;
            lblDocDesc.Location = new Point(7, 184);
            lblDocDesc.Name = "lblDocDesc";
            lblDocDesc.Required = false;
            lblDocDesc.Size = new Size(115, 13);
            lblDocDesc.TabIndex = 0;
            lblDocDesc.Text = "Document Description:";
            // 
            // chkDocSecure
            // 
            chkDocSecure.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkDocSecure.AssociatedLabel = null;
            chkDocSecure.IsDirty = false;
            chkDocSecure.Location = new Point(125, 17);
            chkDocSecure.Name = "chkDocSecure";
            chkDocSecure.Required = false;
            chkDocSecure.Size = new Size(402, 17);
            chkDocSecure.TabIndex = 0;
            chkDocSecure.Text = "Mark this document secure";
            chkDocSecure.UseVisualStyleBackColor = true;
            // 
            // cboDocAssociationType
            // 
            cboDocAssociationType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cboDocAssociationType.AssociatedLabel = null;
            cboDocAssociationType.DrawMode = DrawMode.OwnerDrawFixed;
            cboDocAssociationType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDocAssociationType.FormattingEnabled = true;
            cboDocAssociationType.IsDirty = false;
            cboDocAssociationType.Location = new Point(125, 43);
            cboDocAssociationType.Name = "cboDocAssociationType";
            cboDocAssociationType.Required = false;
            cboDocAssociationType.Size = new Size(546, 21);
            cboDocAssociationType.TabIndex = 4;
            cboDocAssociationType.SelectedIndexChanged += cboDocAssociationType_SelectedIndexChanged;
            // 
            // lblDocAssociationType
            // 
            lblDocAssociationType.AssociatedLabel = null;
            lblDocAssociationType.AutoSize = true;
            lblDocAssociationType.IsDataLabel = false;
            lblDocAssociationType.Location = new Point(6, 46);
            lblDocAssociationType.Name = "lblDocAssociationType";
            lblDocAssociationType.Required = false;
            lblDocAssociationType.Size = new Size(116, 13);
            lblDocAssociationType.TabIndex = 0;
            lblDocAssociationType.Text = "Document Association:";
            // 
            // cboEmailTypeFilter
            // 
            cboEmailTypeFilter.AssociatedLabel = null;
            cboEmailTypeFilter.DrawMode = DrawMode.OwnerDrawFixed;
            cboEmailTypeFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            cboEmailTypeFilter.FormattingEnabled = true;
            cboEmailTypeFilter.IsDirty = false;
            cboEmailTypeFilter.Location = new Point(75, 17);
            cboEmailTypeFilter.Name = "cboEmailTypeFilter";
            cboEmailTypeFilter.Required = false;
            cboEmailTypeFilter.Size = new Size(233, 21);
            cboEmailTypeFilter.TabIndex = 2;
            cboEmailTypeFilter.SelectedIndexChanged += cboEmailTypeFilter_SelectedIndexChanged;
            // 
            // nLabel1
            // 
            nLabel1.AssociatedLabel = null;
            nLabel1.AutoSize = true;
            nLabel1.IsDataLabel = false;
            nLabel1.Location = new Point(7, 20);
            nLabel1.Name = "nLabel1";
            nLabel1.Required = false;
            nLabel1.Size = new Size(62, 13);
            nLabel1.TabIndex = 1;
            nLabel1.Text = "Email Type:";
            // 
            // txtPassword
            // 
            txtPassword.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtPassword.AssociatedLabel = lblPassword;
            txtPassword.HiddenText = "";
            txtPassword.IsDirty = false;
            txtPassword.Location = new Point(135, 360);
            txtPassword.MaxLength = 50;
            txtPassword.Name = "txtPassword";
            txtPassword.Required = false;
            txtPassword.ShowCutCopyPasteContextMenu = false;
            txtPassword.Size = new Size(179, 19);
            txtPassword.TabIndex = 7;
            txtPassword.TextBoxType = NSimpleTextBox.Type.Normal;
            txtPassword.UnderlineYOffset = 0;
            // 
            // tabPageFileSystem
            // 
            tabPageFileSystem.Controls.Add(grpFileSystemInfo);
            tabPageFileSystem.Location = new Point(4, 22);
            tabPageFileSystem.Name = "tabPageFileSystem";
            tabPageFileSystem.Size = new Size(701, 390);
            tabPageFileSystem.TabIndex = 2;
            tabPageFileSystem.Text = "File System";
            tabPageFileSystem.UseVisualStyleBackColor = true;
            // 
            // grpFileSystemInfo
            // 
            grpFileSystemInfo.AssociatedLabel = null;
            grpFileSystemInfo.CanGrowHorizontally = false;
            grpFileSystemInfo.CanGrowVertically = false;
            grpFileSystemInfo.Controls.Add(chkAddGuidToFileName);
            grpFileSystemInfo.Controls.Add(chkTimeStampFilename);
            grpFileSystemInfo.Controls.Add(txtDirectory);
            grpFileSystemInfo.Controls.Add(lblDownloadFileName);
            grpFileSystemInfo.Controls.Add(txtDownloadFileName);
            grpFileSystemInfo.Controls.Add(lblSaveTo);
            grpFileSystemInfo.FixedHeight = 0D;
            grpFileSystemInfo.FixedWidth = 0D;
            grpFileSystemInfo.HeightFactor = 1D;
            grpFileSystemInfo.Location = new Point(6, 6);
            grpFileSystemInfo.Name = "grpFileSystemInfo";
            grpFileSystemInfo.Required = false;
            grpFileSystemInfo.Size = new Size(683, 380);
            grpFileSystemInfo.TabIndex = 0;
            grpFileSystemInfo.TabStop = false;
            grpFileSystemInfo.Text = "File System Configuration";
            grpFileSystemInfo.WidthFactor = 1D;
            // 
            // chkAddGuidToFileName
            // 
            chkAddGuidToFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkAddGuidToFileName.AssociatedLabel = null;
            chkAddGuidToFileName.IsDirty = false;
            chkAddGuidToFileName.Location = new Point(80, 123);
            chkAddGuidToFileName.Name = "chkAddGuidToFileName";
            chkAddGuidToFileName.Required = false;
            chkAddGuidToFileName.Size = new Size(366, 24);
            chkAddGuidToFileName.TabIndex = 13;
            chkAddGuidToFileName.Text = "Add GUID to the filename";
            chkAddGuidToFileName.UseVisualStyleBackColor = true;
            // 
            // chkTimeStampFilename
            // 
            chkTimeStampFilename.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkTimeStampFilename.AssociatedLabel = null;
            chkTimeStampFilename.IsDirty = false;
            chkTimeStampFilename.Location = new Point(80, 93);
            chkTimeStampFilename.Name = "chkTimeStampFilename";
            chkTimeStampFilename.Required = false;
            chkTimeStampFilename.Size = new Size(366, 24);
            chkTimeStampFilename.TabIndex = 12;
            chkTimeStampFilename.Text = "Time-stamp the filename ";
            chkTimeStampFilename.UseVisualStyleBackColor = true;
            // 
            // txtDirectory
            // 
            txtDirectory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtDirectory.AssociatedLabel = lblSaveTo;
            txtDirectory.HiddenText = "";
            txtDirectory.IsDirty = false;
            txtDirectory.Location = new Point(80, 42);
            txtDirectory.Name = "txtDirectory";
            txtDirectory.Required = false;
            txtDirectory.ShowCutCopyPasteContextMenu = false;
            txtDirectory.Size = new Size(597, 19);
            txtDirectory.TabIndex = 9;
            txtDirectory.TextBoxType = NSimpleTextBox.Type.Normal;
            txtDirectory.UnderlineYOffset = 0;
            // 
            // lblDownloadFileName
            // 
            lblDownloadFileName.AssociatedLabel = null;
            lblDownloadFileName.AutoSize = true;
            lblDownloadFileName.IsDataLabel = false;
            lblDownloadFileName.Location = new Point(17, 71);
            lblDownloadFileName.Name = "lblDownloadFileName";
            lblDownloadFileName.Required = false;
            lblDownloadFileName.Size = new Size(57, 13);
            lblDownloadFileName.TabIndex = 10;
            lblDownloadFileName.Text = "File Name:";
            // 
            // txtDownloadFileName
            // 
            txtDownloadFileName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtDownloadFileName.AssociatedLabel = lblDownloadFileName;
            txtDownloadFileName.HiddenText = "";
            txtDownloadFileName.IsDirty = false;
            txtDownloadFileName.Location = new Point(80, 68);
            txtDownloadFileName.Name = "txtDownloadFileName";
            txtDownloadFileName.Required = false;
            txtDownloadFileName.ShowCutCopyPasteContextMenu = false;
            txtDownloadFileName.Size = new Size(597, 19);
            txtDownloadFileName.TabIndex = 11;
            txtDownloadFileName.TextBoxType = NSimpleTextBox.Type.Normal;
            txtDownloadFileName.UnderlineYOffset = 0;
            // 
            // lblSaveTo
            // 
            lblSaveTo.AssociatedLabel = null;
            lblSaveTo.AutoSize = true;
            lblSaveTo.IsDataLabel = false;
            lblSaveTo.Location = new Point(17, 45);
            lblSaveTo.Name = "lblSaveTo";
            lblSaveTo.Required = false;
            lblSaveTo.Size = new Size(51, 13);
            lblSaveTo.TabIndex = 8;
            lblSaveTo.Text = "Save To:";
            // 
            // TaskSchedulerOutputConfig
            // 
            ClientSize = new Size(714, 448);
            Controls.Add(btnSave);
            Controls.Add(btnClose);
            Controls.Add(TabMain);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = CLASS_NAME;
            StartPosition = FormStartPosition.CenterParent;
            TabMain.ResumeLayout(false);
            tabPgSMTP.ResumeLayout(false);
            tabPgSMTP.PerformLayout();
            grpSelected.ResumeLayout(false);
            grpApproved.ResumeLayout(false);
            grpApproved.PerformLayout();
            tabPageLinkedDoc.ResumeLayout(false);
            grpDocInfo.ResumeLayout(false);
            grpDocInfo.PerformLayout();
            tabPageFileSystem.ResumeLayout(false);
            grpFileSystemInfo.ResumeLayout(false);
            grpFileSystemInfo.PerformLayout();
            ResumeLayout(false);

        }

        #endregion

        #region Button Click Methods

        /// <summary>
        /// Closes without touching _outputSettings, so the opener sees the values it passed in.
        /// Event handlers are the outermost frame, so errors are shown with Error.Show, while the
        /// private helpers wrap and rethrow them.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            const string _functionName = "btnClose_Click";

            try
            {
                Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        /// <summary>
        /// Checks only the fields the active output type needs, and returns false after telling the
        /// user what is missing. An output type outside the three cases passes. It throws instead
        /// of showing errors itself, leaving that to btnSave_Click.
        /// </summary>
        private bool ValidateDetails()
        {
            const string _functionName = "ValidateDetails";
            try
            {
                switch ((CommonEnumerators.ScheduledTaskOutputTypes)_outputSettings.OutputTypeID)
                {
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuLinkedDocument:
                        // Labels are restored first so that highlights from an earlier failed
                        // check do not linger. The Required flags are set here rather than in the
                        // designer, and a true result from ResetLabel over grpDocInfo is treated
                        // as a missing field.
                        CommonMethods.RestoreLabels(grpDocInfo, Color.Empty);
                        cboDocAssociationType.Required = true;
                        txtMIMEType.Required = true;
                        cboDocType.Required = true;
                        cboDocSubtype.Required = true;

                        // Expires On is only required if checkbox 'Expires' is checked
                        if (chkExpirableDocument.Checked)
                        {
                            // Example: with Expirable Document ticked and no date picked, the
                            // calendar counts as a missing required field. With it unticked, an
                            // empty date passes and Save stores the 1900 marker.
                            dteExpirationDate.Required = true;
                        }

                        if (CommonMethods.ResetLabel(grpDocInfo, Color.Firebrick))
                        {
                            MessageBox.Show("One or more required fields are missing.", "Required fields missing");
                            return false;
                        }

                        break;
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuSMTPEmail:
                        // At least one selected email recipient is requied
                        if (this._selectedEmailList.Count == 0)
                        {
                            MessageBox.Show("You have not selected an email recipient. Please select one from the availible list.", "Please select an email recipient");
                            return false;
                        }

                        // a password is required if attaching a PDF to retain patient health info privacy
                        if (this.txtPassword.Text.Length == 0)
                        {
                            MessageBox.Show("You must provide a password to secure the resulting pdf for email.", "Password Required");
                            return false;
                        }
                        break;
                    case CommonEnumerators.ScheduledTaskOutputTypes.enuFileSystem:
                        // Uses the same restore-then-check pattern as the linked-document case,
                        // over grpFileSystemInfo, with the save directory and the file name as the
                        // required fields.
                        CommonMethods.RestoreLabels(grpFileSystemInfo, Color.Empty);
                        this.txtDownloadFileName.Required = true;
                        this.txtDirectory.Required = true;

                        if (CommonMethods.ResetLabel(grpFileSystemInfo, Color.Firebrick))
                        {
                            MessageBox.Show("One or more required fields are missing.", "Required fields missing");
                            return false;
                        }
                        break;
                }
                return true;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        /// <summary>
        /// Runs ValidateDetails and, only when it passes, writes every field back into
        /// _outputSettings and closes. A failed check leaves the form open and the settings
        /// untouched. All fields are written whatever the output type. For an SMTP task, for
        /// example, the document combos were never filled, so Convert.ToInt32 of their null
        /// SelectedValue stores 0 for all three document IDs.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            const string _functionName = "btnSave_Click";

            try
            {
                // Verify what we are setting up is valid
                if (ValidateDetails())
                {
                    // Update our object for the output. Parent that opened this form can retreive the information and save it. 
                    _outputSettings.DocumentAssociationTypeID = Convert.ToInt32(cboDocAssociationType.SelectedValue);
                    _outputSettings.DocumentDescription = txtDocDesc.Text;
                    _outputSettings.DocumentExpires = chkExpirableDocument.Checked;
                    // An empty calendar is stored as the 1900 marker, which
                    // BindForLinkedDocumentMode reads back as blank. The string 01/01/1900 parses
                    // to the same date whether the culture puts the day or the month first.
                    _outputSettings.DocumentExpiresOn = (dteExpirationDate.BindableValue != DBNull.Value ? Convert.ToDateTime(dteExpirationDate.BindableValue) : DateTime.Parse("01/01/1900"));
                    _outputSettings.DocumentSecure = chkDocSecure.Checked;
                    _outputSettings.DocumentSubtypeID = Convert.ToInt32(cboDocSubtype.SelectedValue);
                    _outputSettings.DocumentTypeID = Convert.ToInt32(cboDocType.SelectedValue);
                    // txtMIMEType is read-only and nothing here changes its designer text, so
                    // FileExtension is written as .pdf.
                    _outputSettings.FileExtension = txtMIMEType.Text;
                    // The form's own list object is handed over, so the caller receives the
                    // recipients that were moved into the selected list.
                    _outputSettings.SMTPEmailList = this._selectedEmailList;

                    // If the user typed in an encryption password, encrypt it before saving to the object for storage
                    _outputSettings.Password = (this.txtPassword.Text.Length > 0 ? CryptoService.EncryptStringAES(this.txtPassword.Text) : null);
                    _outputSettings.Directory = txtDirectory.Text;
                    _outputSettings.FileName = this.txtDownloadFileName.Text;
                    _outputSettings.AppendTimeStampToFilename = this.chkTimeStampFilename.Checked;
                    _outputSettings.AppendGUIDToFilename = this.chkAddGuidToFileName.Checked;
                    Close();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Refills cboDocType from document_types_retrieve_p for the newly chosen association. With
        /// no selection, or a DBNull value, it asks for association 0. It has no isLoading check,
        /// so it also runs during LoadForLinkedDocType whenever that changes the association
        /// selection.
        /// </summary>
        private void cboDocAssociationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string _functionName = "cboDocAssociationType_SelectedIndexChanged";

            try
            {
                // Bind document type information.
                object[] parms = new object[2];

                if (cboDocAssociationType.SelectedValue == null || cboDocAssociationType.SelectedValue == DBNull.Value)
                {
                    parms[0] = 0;
                    parms[1] = 0;
                }
                else
                {
                    parms[0] = cboDocAssociationType.SelectedValue;
                    parms[1] = 0;
                }
                CommonMethods.FillBoundCombo(cboDocType, MainSDIForm.Server, "document_types_retrieve_p", "description", "id",
                    false, true, parms);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        /// <summary>
        /// Refills cboDocSubtype for the new document type once loading has ended. During load,
        /// LoadForLinkedDocType fills the subtypes itself, so this fill is skipped there.
        /// </summary>
        private void cboDocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string _functionName = "cboDocType_SelectedIndexChanged";

            try
            {
                if (isLoading == false)
                {
                    // The subtype procedure takes the type ID as its only parameter, the same
                    // shape as parms2 in LoadForLinkedDocType.
                    CommonMethods.FillBoundCombo(cboDocSubtype, MainSDIForm.Server, "document_subtypes_retrieve_p", "description", "id", false, true, new object[] { cboDocType.SelectedValue });
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        /// <summary>
        /// Skipped during load because LoadForSMTPType selects index 0 before the recipient lists
        /// exist. It calls LoadAvailibleGrid itself once they do.
        /// </summary>
        private void cboEmailTypeFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            const string _functionName = "cboEmailTypeFilter_SelectedIndexChanged";

            try
            {
                if (isLoading == false)
                {
                    LoadAvailibleGrid();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        /// <summary>
        /// Rebuilds lstValidEmail from _fullEmailList on every call. It keeps entries whose
        /// EmailTypeID equals the selected filter value, then drops any whose address and owner
        /// match an entry in lstSelectedEmail. It needs cboEmailTypeFilter to have a selection,
        /// because a null SelectedItem cannot be unboxed to KeyValuePair.
        /// </summary>
        private void LoadAvailibleGrid()
        {
            const string _functionName = "LoadAvailibleGrid";

            try
            {
                // Clear our grid of available email recipients and filter on the recipient type
                this.lstValidEmail.Items.Clear();
                this.lstValidEmail.DisplayMember = "DisplayText";
                this.lstValidEmail.ValueMember = "ID";
                int typeFilter = ((KeyValuePair<string, int>)this.cboEmailTypeFilter.SelectedItem).Value;

                // First change the datasource of our left grid to the availible list filtered by the dropdown
                foreach (ScheduledTaskOutputEmail _email in this._fullEmailList)
                {
                    if (_email.EmailTypeID == typeFilter)
                    {
                        this.lstValidEmail.Items.Add(_email);
                    }
                }

                // Now remove anything already in our selected list
                foreach (ScheduledTaskOutputEmail _selectedEmail in this.lstSelectedEmail.Items)
                {
                    // The i-- after RemoveAt re-checks the item that shifted into slot i. Example:
                    // valid entries [a, b, c] with b already in lstSelectedEmail. b is removed at
                    // i = 1, i drops to 0, the loop raises it back to 1, and c is still tested.
                    for(int i=0; i<this.lstValidEmail.Items.Count; i++)
                    {
                        if (((ScheduledTaskOutputEmail)this.lstValidEmail.Items[i]).EmailAddress == _selectedEmail.EmailAddress 
                            && ((ScheduledTaskOutputEmail)this.lstValidEmail.Items[i]).OwnerID == _selectedEmail.OwnerID)
                        {
                            this.lstValidEmail.Items.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }


        #endregion

        #region Email Selector Buttons

        private void btnMoveForward_Click(object sender, EventArgs e)
        {
            const string _functionName = "btnMoveForward_Click";

            try
            {
                MoveForward();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        /// <summary>
        /// Moves the one highlighted recipient from the available list to the selected list, in
        /// both the list boxes and the backing lists. With nothing highlighted it does nothing. The
        /// &gt; button and a double-click on lstValidEmail both use it.
        /// </summary>
        private void MoveForward()
        {
            const string _functionName = "MoveForward";

            try
            {
                if (this.lstValidEmail.SelectedItem != null)
                {
                    // Get viewmodel for selected items
                    ScheduledTaskOutputEmail item = (ScheduledTaskOutputEmail)this.lstValidEmail.SelectedItem;
                    this.lstValidEmail.Items.Remove(item);          // remove from valid recipients  
                    this.lstSelectedEmail.Items.Add(item);          // add to selected recipients

                    // Add to and remove from our complete list
                    this._availibleEmailList.Remove(item);
                    this._selectedEmailList.Add(item);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        /// <summary>
        /// Moves only the recipients currently shown, which are those of the selected email type;
        /// other types stay where they are. Items are gathered in moveItems and removed after the
        /// loop, because removing from lstValidEmail.Items while enumerating it would change the
        /// collection being iterated.
        /// </summary>
        private void btnMoveAllForward_Click(object sender, EventArgs e)
        {
            const string _functionName = "btnMoveAllForward_Click";

            try
            {
                List<ScheduledTaskOutputEmail> moveItems = new List<ScheduledTaskOutputEmail>();
                foreach (ScheduledTaskOutputEmail item in this.lstValidEmail.Items)
                {
                    moveItems.Add(item);          // remove from valid recipients
                    ScheduledTaskOutputEmail recipient = item;
                    this.lstSelectedEmail.Items.Add(item);          // Add to selected recipients

                    // Add to and remove from our complete list
                    this._availibleEmailList.Remove(recipient);
                    this._selectedEmailList.Add(recipient);
                }

                // Remove everything moved from the valid list
                foreach (ScheduledTaskOutputEmail item in moveItems)
                {
                    this.lstValidEmail.Items.Remove(item);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        /// <summary>
        /// Empties the whole selected list, but only recipients of the currently filtered type
        /// reappear in lstValidEmail straight away. Example: with the User filter active, a Patient
        /// recipient moved back stays hidden. It shows again when the filter switches to Patient
        /// and LoadAvailibleGrid rebuilds the list from _fullEmailList.
        /// </summary>
        private void btnMoveAllBack_Click(object sender, EventArgs e)
        {
            const string _functionName = "btnMoveAllBack_Click";

            try
            {
                // filter for when we move back
                int typeFilter = ((KeyValuePair<string, int>)this.cboEmailTypeFilter.SelectedItem).Value;

                List<ScheduledTaskOutputEmail> moveItems = new List<ScheduledTaskOutputEmail>();

                // Move everything to the valid list
                foreach (ScheduledTaskOutputEmail item in this.lstSelectedEmail.Items)
                {
                    moveItems.Add(item);          // remove from selected recipients
                    ScheduledTaskOutputEmail recipient = item;
                    if (recipient.EmailTypeID == typeFilter)
                    {
                        this.lstValidEmail.Items.Add(item);          // Add to valid recipients
                    }

                    // Add to and remove from our complete list
                    this._availibleEmailList.Add(recipient);
                    this._selectedEmailList.Remove(recipient);
                }

                // Removal waits until enumeration of lstSelectedEmail.Items has finished, for the
                // same reason as in btnMoveAllForward_Click.
                foreach (ScheduledTaskOutputEmail item in moveItems)
                {
                    this.lstSelectedEmail.Items.Remove(item);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        private void btnMoveBack_Click(object sender, EventArgs e)
        {
            const string _functionName = "btnMoveBack_Click";

            try
            {
                MoveBack();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        /// <summary>
        /// Moves the highlighted recipient out of the selected list. It is added to lstValidEmail
        /// only when its type matches the current filter; otherwise it reappears when that type is
        /// chosen. The &lt; button and a double-click on lstSelectedEmail both use it.
        /// </summary>
        private void MoveBack()
        {
            const string _functionName = "MoveBack";

            try
            {
                // if there is a selected item move it back to the previous set grid
                if (this.lstSelectedEmail.SelectedItem != null)
                {
                    ScheduledTaskOutputEmail item = (ScheduledTaskOutputEmail)this.lstSelectedEmail.SelectedItem;
                    this.lstSelectedEmail.Items.Remove(item);

                    // Conditionally add to availible list if type filter matches
                    int typeFilter = ((KeyValuePair<string, int>)this.cboEmailTypeFilter.SelectedItem).Value;

                    // Add to and remove from our complete list
                    this._selectedEmailList.Remove(item);

                    if (item.EmailTypeID == typeFilter)
                    {
                        this.lstValidEmail.Items.Add(item);
                        this._availibleEmailList.Add(item);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, _functionName, ex);
            }
        }

        private void btnAddCustom_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Despite its name, this is wired to DoubleClick in InitializeComponent, so a double-click
        /// moves the highlighted recipient back.
        /// </summary>
        private void lstSelectedEmail_Click(object sender, EventArgs e)
        {
            const string _functionName = "lstSelectedEmail_Click";

            try
            {
                MoveBack();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        /// <summary>
        /// Wired to DoubleClick as well, so a double-click moves the highlighted available
        /// recipient into the selected list.
        /// </summary>
        private void lstValidEmail_Click(object sender, EventArgs e)
        {
            const string _functionName = "lstValidEmail_Click";

            try
            {
                MoveForward();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, _functionName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, _functionName, ex));
            }
        }

        #endregion
    }
}

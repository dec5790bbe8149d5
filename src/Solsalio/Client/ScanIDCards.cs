/*
 * Scans a card with a business-card reader, shows the image, and saves it as a patient document
 * through the document management web service. On construction the form takes the main form's
 * application object and reads document-storage preferences from it. It then waits for the list of
 * ID type to document type/subtype mappings and fills the ID type combo from a code table. Scan
 * Now opens a scanner session for the chosen side and orientation, shows the image and keeps its
 * encoded bytes. Save checks the inputs, finds the mapping for the chosen ID type, sends a
 * Document carrying those bytes and then clears the form for the next card. Closing the mapping
 * dialog refetches the mappings, and Dispose frees the image and deletes a temp file.
 */
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// Between a scan and a save, the scan lives in two places: the picture box holds the Image and
    /// _currentImageBytes holds its encoded bytes. Every path that clears one also clears the
    /// other, except Dispose.
    /// </summary>
    public class ScanIDCards : Form
    {
        /// <summary>
        /// InitializeComponent must run first, because InitForm sets a tooltip on
        /// btnDisplayMappings and binds cboIDType, and both are null until the designer code
        /// creates them.
        /// </summary>
        public ScanIDCards(MainForm mainForm)
        {
            InitializeComponent();
            InitForm(mainForm);
        }

        /// <summary>
        /// Everything here goes through the main form, so _mainSdiForm is assigned before the
        /// preference reads, the mapping fetch and the combo load.
        /// </summary>
        void InitForm(MainForm mainForm)
        {
            var toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.btnDisplayMappings, "Display ID Type to Document Type / Subtype Mappings");

            _mainSdiForm = mainForm;

            _ctCodeTables = _mainSdiForm.appObject.CodeTables;

            // These two preference values are copied into the SQLInstanceName and
            // StorageDatabaseName of every Document built in btnSave_Click.
            this.documentSQLInstanceName = this._mainSdiForm.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
            this.CurrentDocumentDBName = this._mainSdiForm.appObject.Preferences.GetPreference("CurrentDocumentDBName");
            this.storeDocumentsInDB = this._mainSdiForm.appObject.Preferences.GetBoolPreference("StoreLinkDocumentsInDB");
            this.storeDocumentsInAzure = this._mainSdiForm.appObject.Preferences.GetBoolPreference("UseAzureForDocumentStorage");
            this.documentDBMaxSize = this._mainSdiForm.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");

            // Blocks the UI thread until the service answers; a service failure surfaces from the
            // constructor as an AggregateException, so the form is never shown.
            _IDTypeMappings = Task.Run(async () => { return await DocumentManagementServiceWrapper.GetIDTypeToDocumentTypeMappings(_mainSdiForm.Server); }).Result;

            // The combo is bound last, after the mappings have loaded, so a failed mapping fetch
            // stops construction before any binding happens.
            LoadListAndCombos();
        }

        /// <summary>
        /// The bare throw rethrows unchanged, so a binding failure leaves the constructor and the
        /// caller must handle it.
        /// </summary>
        void LoadListAndCombos()
        {
            try
            {
                // Fills the ID type combo from the IDTypes code table; its SelectedValue is the
                // key matched against IDType in the mappings at save time.
                _ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboIDType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctIDTypes);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Designer layout. Save starts disabled and Single Sided starts checked; that checked
        /// state is what the scan and calibrate handlers fall back to.
        /// </summary>
        private void InitializeComponent()
        {
            this.nLabel1 = new NLabel();
            this.nLabel2 = new NLabel();
            this.cboIDType = new NStandardCombo();
            this.txtDescription = new NSimpleTextBox();
            this.btnClose = new NButton();
            this.btnSave = new NButton();
            this.btnScanNow = new NButton();
            this.imgScannedImage = new System.Windows.Forms.PictureBox();
            this.btnDisplayMappings = new NButton();
            this.nGroupBox1 = new NGroupBox();
            this.rdoDSH = new NRadioButton();
            this.rdoDSV = new NRadioButton();
            this.rdoSS = new NRadioButton();
            this.btnCalibrate = new NButton();
            ((System.ComponentModel.ISupportInitialize)(this.imgScannedImage)).BeginInit();
            this.nGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(13, 24);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(48, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "ID Type:";
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(13, 51);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(63, 13);
            this.nLabel2.TabIndex = 1;
            this.nLabel2.Text = "Description:";
            // 
            // cboIDType
            // 
            this.cboIDType.AssociatedLabel = null;
            this.cboIDType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboIDType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIDType.FormattingEnabled = true;
            this.cboIDType.IsDirty = false;
            this.cboIDType.Location = new System.Drawing.Point(77, 24);
            this.cboIDType.Name = "cboIDType";
            this.cboIDType.Required = false;
            this.cboIDType.Size = new System.Drawing.Size(162, 21);
            this.cboIDType.TabIndex = 2;
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.AssociatedLabel = null;
            this.txtDescription.HiddenText = "";
            this.txtDescription.IsDirty = false;
            this.txtDescription.Location = new System.Drawing.Point(77, 51);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = false;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(162, 195);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.TextBoxType = NSimpleTextBox.Type.MultiLine;
            this.txtDescription.UnderlineYOffset = 0;
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = NButton.ButtonType.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(560, 352);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = NButton.ButtonType.None;
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(479, 352);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnScanNow
            // 
            this.btnScanNow.AssociatedLabel = null;
            this.btnScanNow.AssociatedMenuName = null;
            this.btnScanNow.ButtonFunction = NButton.ButtonType.None;
            this.btnScanNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnScanNow.Location = new System.Drawing.Point(77, 352);
            this.btnScanNow.Name = "btnScanNow";
            this.btnScanNow.Required = false;
            this.btnScanNow.Size = new System.Drawing.Size(81, 23);
            this.btnScanNow.TabIndex = 7;
            this.btnScanNow.Text = "Scan Now";
            this.btnScanNow.UseVisualStyleBackColor = true;
            this.btnScanNow.Click += new System.EventHandler(this.btnScanNow_Click);
            // 
            // imgScannedImage
            // 
            this.imgScannedImage.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.imgScannedImage.Location = new System.Drawing.Point(245, 24);
            this.imgScannedImage.Name = "imgScannedImage";
            this.imgScannedImage.Size = new System.Drawing.Size(390, 322);
            this.imgScannedImage.TabIndex = 4;
            this.imgScannedImage.TabStop = false;
            // 
            // btnDisplayMappings
            // 
            this.btnDisplayMappings.AssociatedLabel = null;
            this.btnDisplayMappings.AssociatedMenuName = null;
            this.btnDisplayMappings.ButtonFunction = NButton.ButtonType.None;
            this.btnDisplayMappings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDisplayMappings.Location = new System.Drawing.Point(164, 352);
            this.btnDisplayMappings.Name = "btnDisplayMappings";
            this.btnDisplayMappings.Required = false;
            this.btnDisplayMappings.Size = new System.Drawing.Size(109, 23);
            this.btnDisplayMappings.TabIndex = 8;
            this.btnDisplayMappings.Text = "Display ID Mappings";
            this.btnDisplayMappings.UseVisualStyleBackColor = true;
            this.btnDisplayMappings.Click += new System.EventHandler(this.btnDisplayMappings_Click);
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.rdoDSH);
            this.nGroupBox1.Controls.Add(this.rdoDSV);
            this.nGroupBox1.Controls.Add(this.rdoSS);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(77, 252);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(162, 94);
            this.nGroupBox1.TabIndex = 9;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Scan Type";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // rdoDSH
            // 
            this.rdoDSH.AssociatedLabel = null;
            this.rdoDSH.AutoSize = true;
            this.rdoDSH.IsDirty = false;
            this.rdoDSH.Location = new System.Drawing.Point(6, 65);
            this.rdoDSH.Name = "rdoDSH";
            this.rdoDSH.Required = false;
            this.rdoDSH.Size = new System.Drawing.Size(145, 17);
            this.rdoDSH.TabIndex = 2;
            this.rdoDSH.Text = "Double Sided - Horizontal";
            this.rdoDSH.UseVisualStyleBackColor = true;
            // 
            // rdoDSV
            // 
            this.rdoDSV.AssociatedLabel = null;
            this.rdoDSV.AutoSize = true;
            this.rdoDSV.IsDirty = false;
            this.rdoDSV.Location = new System.Drawing.Point(6, 42);
            this.rdoDSV.Name = "rdoDSV";
            this.rdoDSV.Required = false;
            this.rdoDSV.Size = new System.Drawing.Size(133, 17);
            this.rdoDSV.TabIndex = 1;
            this.rdoDSV.Text = "Double Sided - Vertical";
            this.rdoDSV.UseVisualStyleBackColor = true;
            // 
            // rdoSS
            // 
            this.rdoSS.AssociatedLabel = null;
            this.rdoSS.AutoSize = true;
            this.rdoSS.Checked = true;
            this.rdoSS.IsDirty = false;
            this.rdoSS.Location = new System.Drawing.Point(6, 19);
            this.rdoSS.Name = "rdoSS";
            this.rdoSS.Required = false;
            this.rdoSS.Size = new System.Drawing.Size(84, 17);
            this.rdoSS.TabIndex = 0;
            this.rdoSS.TabStop = true;
            this.rdoSS.Text = "Single Sided";
            this.rdoSS.UseVisualStyleBackColor = true;
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.AssociatedLabel = null;
            this.btnCalibrate.AssociatedMenuName = null;
            this.btnCalibrate.ButtonFunction = NButton.ButtonType.None;
            this.btnCalibrate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCalibrate.Location = new System.Drawing.Point(279, 352);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Required = false;
            this.btnCalibrate.Size = new System.Drawing.Size(28, 23);
            this.btnCalibrate.TabIndex = 10;
            this.btnCalibrate.Text = "...";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.BtnCalibrate_Click);
            // 
            // ScanIDCards
            // 
            this.ClientSize = new System.Drawing.Size(647, 381);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.nGroupBox1);
            this.Controls.Add(this.btnDisplayMappings);
            this.Controls.Add(this.btnScanNow);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.imgScannedImage);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.cboIDType);
            this.Controls.Add(this.nLabel2);
            this.Controls.Add(this.nLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = ScanIDCards.CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scan ID Card";
            ((System.ComponentModel.ISupportInitialize)(this.imgScannedImage)).EndInit();
            this.nGroupBox1.ResumeLayout(false);
            this.nGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Errors are shown to the user here, not rethrown. If a scan fails after the old image was
        /// cleared, the box stays empty, but _currentImageBytes still holds the previous scan's
        /// bytes.
        /// </summary>
        private void btnScanNow_Click(object sender, EventArgs e)
        {
            const string METHODNAME = "btnScanNow_Click";

            try
            {
                // The previous image is disposed before scanning so a failed scan leaves an empty
                // box rather than a stale card with a disposed image.
                if (imgScannedImage.Image != null)
                {
                    imgScannedImage.Image.Dispose();
                    imgScannedImage.Image = null;
                }

                // Single sided is the fallback when neither double-sided option is checked; the
                // same choice is repeated in BtnCalibrate_Click and the two must stay in step.
                BizCardScanOutputType scanOutputTypeSelected = BizCardScanOutputType.SingleSided;

                if (rdoDSV.Checked)
                {
                    scanOutputTypeSelected = BizCardScanOutputType.VerticalDoubleSided;
                }
                else if (rdoDSH.Checked)
                {
                    scanOutputTypeSelected = BizCardScanOutputType.HorizontalDoubleSided;
                }

                Image scannedDocument;

                // Each click opens a new scanner session for the reader type in the client
                // settings, and the using block disposes it even if ScanDocument throws.
                using (ScanCore testScan = new ScanCore(GetBizCardReaderType(), scanOutputTypeSelected))
                {
                    scannedDocument = testScan.ScanDocument();
                }

                // Bytes are taken from the image's own RawFormat, so the stored data keeps
                // whatever encoding the scanner returned even though the file name and MimeType
                // below say .jpg.
                _currentImageBytes = imageToByteArray(scannedDocument);

                imgScannedImage.SizeMode = PictureBoxSizeMode.StretchImage;
                // The picture box keeps this Image and disposes it on the next scan, on reset and
                // in Dispose, so it must not be disposed here; the bytes above are taken first
                // while the image is still valid.
                imgScannedImage.Image = scannedDocument;

                // Save starts disabled in the designer and is enabled only here, after a scan
                // succeeds; ResetForNewScan leaves it enabled, so btnSave_Click still checks for
                // null bytes.
                btnSave.Enabled = true;

            }
            catch (TortaraException ex)
            {
                // A TortaraException gets this class and method pushed onto its call stack. SQL
                // and other exceptions are wrapped in a new TortaraException with the same names.
                // All three cases end in Error.Show. The other handlers in this form use the same
                // pattern.
                ex.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHODNAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHODNAME, ex));
            }
        }

        /// <summary>
        /// Returns false after telling the user what is missing. The caller then does nothing more,
        /// and the scan and typed text stay as they are.
        /// </summary>
        bool ValidateDetails()
        {
            const string METHODNAME = "validateDetails";

            try
            {
                // SelectedIndex below zero means no ID type is chosen; a description of only
                // whitespace counts as empty.
                if (cboIDType.SelectedIndex < 0 || string.IsNullOrWhiteSpace(txtDescription.Text))
                {
                    MessageBox.Show("Please provide both an ID Type and a Description for the scanned card", "Required Fields");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHODNAME);
                // Exceptions are rethrown as TortaraException, so btnSave_Click's handlers report
                // them and do not crash the form.
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHODNAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHODNAME, ex);
            }
        }

        /// <summary>
        /// Encodes the image into a memory stream and returns a copy of its buffer. The image must
        /// still be undisposed when this is called.
        /// </summary>
        public static byte[] imageToByteArray(System.Drawing.Image image)
        {
            using (var ms = new MemoryStream())
            {
                image.Save(ms, image.RawFormat);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Flow: check that a scan exists, validate the combo and description, look up the mapping,
        /// build and send the Document, confirm, then reset. Each early exit shows a message and
        /// changes no state.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            const string METHODNAME = "btnSave_Click";

            try
            {
                // Null both before the first scan and after a successful save, since
                // ResetForNewScan clears it.
                if (_currentImageBytes != null)
                {
                    if (ValidateDetails())
                    {
                        // The name is built from the patient display ID and the combo text, so two
                        // saves of the same ID type for one patient get the same file name.
                        string fileName = _mainSdiForm.CurrentDisplayID + "-" + cboIDType.Text + ".jpg";

                        int docSubtypeToSave = 0;
                        int docTypeToSave = 0;

                        // Find Type and SubType Map that aligns with current ID Type.
                        var IDTypeMapping = _IDTypeMappings.Where(m => m.IDType == Convert.ToInt32(cboIDType.SelectedValue)).SingleOrDefault();

                        // With no mapping the scan and typed description are kept, so the user can
                        // add a mapping and press Save again without rescanning.
                        if (IDTypeMapping != null)
                        {
                            docTypeToSave = IDTypeMapping.DocumentTypeID;

                            // A null subtype is saved as 0, and a mapping with no subtype still
                            // saves with its document type.
                            if (IDTypeMapping.DocumentSubtypeID != null)
                            {
                                docSubtypeToSave = (int)IDTypeMapping.DocumentSubtypeID;
                            }

                            // The fields come from the form inputs, the scanned bytes, the current
                            // patient and user on the main form, and the storage names read in
                            // InitForm. CreateDate is local time, and the same user ID fills both
                            // LinkedById and UserId.
                            Tortara.Framework.WebAPI.Shared.DocumentManagement.Document d = new Tortara.Framework.WebAPI.Shared.DocumentManagement.Document
                            {
                                Active = true,
                                AssociationTypeId = 1, // Associated with a Patient.
                                CreateDate = DateTime.Now,
                                Deleted = false,
                                Description = txtDescription.Text,
                                DirectoryPath = "",
                                FileName = fileName,
                                LinkedById = _mainSdiForm.appObject.UserID,
                                MimeType = ".jpg",
                                Name = fileName,
                                PatientDisplayId = _mainSdiForm.CurrentDisplayID,
                                RawData = _currentImageBytes,
                                PatientId = _mainSdiForm.CurrentPatientID,
                                Secure = false,
                                SQLInstanceName = this.documentSQLInstanceName,
                                StorageDatabaseName = this.CurrentDocumentDBName,
                                StorageTypeId = 2,
                                SubtypeId = docSubtypeToSave,
                                TypeId = docTypeToSave,
                                UserId = _mainSdiForm.appObject.UserID
                            };

                            // Blocks until the service has stored the document; any failure
                            // reaches the catch blocks before the success message or the reset, so
                            // the scan stays on screen for a retry.
                            var results = Task.Run(async () => { return await DocumentManagementServiceWrapper.LinkDocumentsToSolsalioAndSaveInDB(_mainSdiForm.Server, d, null); }).Result;

                            MessageBox.Show("Card Scanned Successfully.", "Success");

                            // The ID type selection is kept and only the image, bytes and
                            // description are cleared, so the next card of the same type needs
                            // only a new description.
                            ResetForNewScan();
                        }

                        else
                        {
                            MessageBox.Show("No Mapping exists for the currently selected ID type. Please add one using the ... button below", "No Mapping Found");
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Please scan an image before saving.");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHODNAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHODNAME, ex));
            }
        }

        /// <summary>
        /// The ID type selection and Save's enabled state are left alone here. This runs after the
        /// success message, so if it throws, an error appears even though the document has already
        /// been sent.
        /// </summary>
        private void ResetForNewScan()
        {
            const string METHODNAME = "ResetForNewScan";

            try
            {
                if (imgScannedImage.Image != null)
                {
                    imgScannedImage.Image.Dispose();
                    imgScannedImage.Image = null;
                }

                _currentImageBytes = null;

                txtDescription.Text = "";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHODNAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHODNAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHODNAME, ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            const string METHODNAME = "btnClose_Click";

            try
            {
                // For a modeless form, Close also disposes the form, which runs the Dispose
                // override below.
                this.Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHODNAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHODNAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHODNAME, ex));
            }
        }

        /// <summary>
        /// Chooses the output type the same way as btnScanNow_Click and opens a session only to
        /// calibrate; the shown image and stored bytes are untouched. This handler has no error
        /// display of its own, so any exception propagates out of the click handler.
        /// </summary>
        private void BtnCalibrate_Click(object sender, EventArgs e)
        {
            try
            {
                BizCardScanOutputType scanOutputTypeSelected = BizCardScanOutputType.SingleSided;

                if (rdoDSV.Checked)
                {
                    scanOutputTypeSelected = BizCardScanOutputType.VerticalDoubleSided;
                }
                else if (rdoDSH.Checked)
                {
                    scanOutputTypeSelected = BizCardScanOutputType.HorizontalDoubleSided;
                }

                using (ScanCore testScan = new ScanCore(GetBizCardReaderType(), scanOutputTypeSelected))
                {
                    testScan.CalibrateScanner();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The setting is read on every call, so a change applies to the next scan or calibration.
        /// String switch matching is case-sensitive, so "dpx1210" falls to the default and selects
        /// BCR901.
        /// </summary>
        private static SupportedScanners GetBizCardReaderType()
        {
            try
            {
                // Any unrecognised or unset setting value falls back to the BCR901 reader.
                switch (ClientSettings.IDCardScannerType)
                {
                    case "DPX1210":
                        return SupportedScanners.DPX1210;
                    case "BCR901":
                        return SupportedScanners.BCR901;
                    default:
                        return SupportedScanners.BCR901;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The mapping dialog is modal and is disposed by the using block. The refetch blocks the
        /// UI thread just like the one in InitForm, and a failure is rethrown from the click
        /// handler.
        /// </summary>
        private void btnDisplayMappings_Click(object sender, EventArgs e)
        {
            try
            {
                using (IDTypeToDocumentTypeSubtypeMappingForm idmForm = new IDTypeToDocumentTypeSubtypeMappingForm(_mainSdiForm))
                {
                    idmForm.ShowDialog();

                    // Reloaded after the mapping dialog closes so mappings added or changed there
                    // apply to the next save without reopening this form.
                    _IDTypeMappings = Task.Run(async () => { return await DocumentManagementServiceWrapper.GetIDTypeToDocumentTypeMappings(_mainSdiForm.Server); }).Result;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The image is disposed here but the picture box keeps its reference; base.Dispose
                // runs afterwards and disposes the controls.
                if (imgScannedImage.Image != null) imgScannedImage.Image.Dispose();

                // The temp file is deleted from the process's current directory, which depends on
                // where the application was started; File.Delete does not throw when the file is
                // absent.
                string imageToClear = Directory.GetCurrentDirectory() + "\\tempScannedImage.jpg";
                if (!string.IsNullOrWhiteSpace(imageToClear))
                {
                    File.Delete(imageToClear);
                }

                // This sits inside the try, so if an earlier step throws, base.Dispose is skipped
                // and the exception is swallowed by the empty catch.
                base.Dispose(disposing);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Used as the form's Name and as the class entry pushed onto error call stacks.
        /// </summary>
        public const string CLASS_NAME = "ScanIDCards";
        private NLabel nLabel1;
        private NLabel nLabel2;
        private NStandardCombo cboIDType;
        private NSimpleTextBox txtDescription;
        private PictureBox imgScannedImage;
        private NButton btnClose;
        private NButton btnSave;
        private NButton btnScanNow;
        /// <summary>
        /// Encoded bytes of the last shown scan. btnScanNow_Click sets them, ResetForNewScan clears
        /// them, and btnSave_Click sends them.
        /// </summary>
        private byte[] _currentImageBytes;

        /// <summary>
        /// Supplies the server, preferences, user ID, code tables and current patient display ID
        /// and ID for every call in this form.
        /// </summary>
        MainForm _mainSdiForm;
        private NButton btnDisplayMappings;
        /// <summary>
        /// Code tables from the application object; only used to fill the ID type combo.
        /// </summary>
        CodeTable _ctCodeTables;
        private string documentSQLInstanceName;
        private string CurrentDocumentDBName;
        private bool storeDocumentsInDB;
        private bool storeDocumentsInAzure;
        private double documentDBMaxSize;
        private NGroupBox nGroupBox1;
        private NRadioButton rdoDSH;
        private NRadioButton rdoDSV;
        private NRadioButton rdoSS;
        private NButton btnCalibrate;
        /// <summary>
        /// Filled in InitForm and replaced after the mapping dialog closes. btnSave_Click searches
        /// it by IDType to get the DocumentTypeID and an optional DocumentSubtypeID.
        /// </summary>
        private List<IDTypeToDocTypeSubtypeMapping> _IDTypeMappings;
    }

}

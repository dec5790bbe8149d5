/*
 * Collects export settings in a modal Windows Forms dialog, with two destinations: the Document
 * Manager (file name, description and subtype) or Download (a directory and file name on disk).
 * The constructor fills the subtype list from the server, prefills from the template, then loads
 * the destination combo. Selecting the Download item there raises the selection handler, which
 * sets _currentMode and calls SetFormState. _currentMode is the shared state that decides which
 * group box is visible, which fields ValidateDetails checks and which properties btnExport_Click
 * fills before closing with OK. Setup errors reach the caller as TortaraException, while errors in
 * the event handlers are shown with Error.Show.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared.DataExport;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

#endregion

namespace Solsalio.Client
{
    /// <summary>
    /// Modal dialog that collects export choices. The public properties hold the result only after
    /// Export succeeds, when DialogResult is OK.
    /// </summary>
    public class DataExportDialog : Form
    {
        #region Private Declarations

        /// <summary>
        /// The mode decides which group box is visible, which fields ValidateDetails checks and
        /// which public properties btnExport_Click fills.
        /// </summary>
        private enum FormModes
        {
            DocumentManager,
            Download
        }

        /// <summary>
        /// Export template from the constructor; InitControls reads its OutputOptions and Name, so
        /// a null template makes setup fail and the constructor rethrows it as a TortaraException.
        /// </summary>
        Source template;
        /// <summary>
        /// Read by SetFormState, ValidateDetails and btnExport_Click, and written only in
        /// cboDestination_SelectedIndexChanged.
        /// </summary>
        FormModes _currentMode;
        #endregion

        #region Public Properties

        /// <summary>
        /// In Document Manager mode, Export sets FileName, Description and DocumentSubtypeId. In
        /// Download mode it sets FileName and FileDirectory. The other properties keep their
        /// earlier values, so callers should branch on SaveToDisk.
        /// </summary>
        public string FileName { get; set; }
        public string Description { get; set; }
        public int DocumentSubtypeId { get; set; }
        public string FileDirectory { get; set; }
        /// <summary>
        /// True after a Download export and false after a Document Manager export; if the dialog is
        /// cancelled it keeps its default of false.
        /// </summary>
        public bool SaveToDisk { get; set; }

        #endregion

        /// <summary>
        /// Server identifier passed to FillBoundCombo when the subtype list is loaded.
        /// </summary>
        private string remoteServer = "";
        /// <summary>
        /// Combined with each method's FUNCTION_NAME to label pushed call-stack frames and wrapped
        /// exceptions.
        /// </summary>
        string CLASS_NAME = "DataExportDialog";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Tortara.Framework.Controls.NLabel lblDocumentSubtype;
        private Tortara.Framework.Controls.NStandardCombo cboDocumentSubtype;
        private Tortara.Framework.Controls.NLabel lblValidationErrors;
        private Tortara.Framework.Controls.NButton btnExport;
        private Tortara.Framework.Controls.NGroupBox grpDataOptions;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NSimpleTextBox txtFileName;
        private Tortara.Framework.Controls.NLabel lblFileName;
        private Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NLabel lblDescription;
        private Tortara.Framework.Controls.NSimpleTextBox txtDescription;
        private Tortara.Framework.Controls.NLabel lblDestination;
        private Tortara.Framework.Controls.NStandardCombo cboDestination;
        private Tortara.Framework.Controls.NGroupBox grpFileOptions;
        private Tortara.Framework.Controls.NLabel lblDownloadFileName;
        private Tortara.Framework.Controls.NSimpleTextBox txtDownloadFileName;
        private Tortara.Framework.Controls.NLabel lblSaveTo;
        private Tortara.Framework.Controls.NButton btnBrowse;
        private Tortara.Framework.Controls.NSimpleTextBox txtDirectory;
        private Tortara.Framework.Controls.NLabel lblDirectoryInvalid;
        private Tortara.Framework.Controls.NLabel lblInvalidFileName;

        /// <summary>
        /// InitializeComponent is not called here, so this instance has no controls. Only the
        /// two-argument constructor produces a usable dialog.
        /// </summary>
        public DataExportDialog()
        {
        }

        /// <summary>
        /// Builds a ready dialog in one step; any failure during setup, including the subtype load
        /// from the server, comes out as a TortaraException instead of a partly built form.
        /// </summary>
        public DataExportDialog(string sdiServer, Source tpl)
        {
            string FUNCTION_NAME = "CustomerProfileForm";

            try
            {
                // remoteServer and template must be assigned before InitControls, which reads
                // both. InitializeComponent must also run first, because it creates the controls
                // and wires the destination handler.
                remoteServer = sdiServer;
                template = tpl;
                InitializeComponent();
                InitControls();
                SetFormState();

            }
            catch (TortaraException ex)
            {
                // Framework exceptions get this frame added to their call stack. Any other
                // exception is wrapped so callers see a single exception type.
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        private void InitControls()
        {
            string FUNCTION_NAME = "LoadData";

            try
            {
                // Loads subtypes from the stored procedure on remoteServer, with "description" as
                // the shown text and "id" as the value; the remaining arguments go to
                // FillBoundCombo as they stand. It runs before the default is applied below, so
                // the value being selected is already in the list.
                CommonMethods.FillBoundCombo(cboDocumentSubtype, remoteServer, "document_subtypes_retrieve_p", "description", "id", false, true, true, 9000);

                // With no OutputOptions, the subtype stays at the combo's initial selection and
                // the file name is not prefilled from the template.
                if (template.OutputOptions != null)
                {
                    // A DefaultDocumentSubtypeId of zero means no default subtype is preselected.
                    if (template.OutputOptions.DefaultDocumentSubtypeId != 0)
                    {
                        cboDocumentSubtype.SelectedValue = template.OutputOptions.DefaultDocumentSubtypeId;
                    }

                    // Only the Document Manager file name is prefilled from the template; the
                    // download file name field starts empty.
                    txtFileName.Text = template.Name;
                }

                // Each item pairs the value string that cboDestination_SelectedIndexChanged
                // compares with the text shown to the user.
                List<NComboBoxItem> cboItems = new List<Tortara.Framework.Common.NComboBoxItem>();

                cboItems.Add(new NComboBoxItem { Value = "documentManager", Text = "Document Manager" });
                cboItems.Add(new NComboBoxItem { Value = "saveToDisk", Text = "Download" });
                
                foreach (NComboBoxItem item in cboItems)
                {
                    cboDestination.Items.Add(item);
                }

                // Index 1 is the "saveToDisk" item because of the add order above. Selecting it
                // runs cboDestination_SelectedIndexChanged, which switches to Download mode, so
                // the dialog opens on the file options. _currentMode otherwise starts as
                // DocumentManager, the first enum value.
                cboDestination.SelectedItem = cboDestination.Items[1];
                // The designer leaves the "Required Fields" label visible, so it is hidden here
                // until a validation failure shows it again.
                lblRequired.Visible = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// Called once from the constructor and again on each destination change. It only toggles
        /// visibility and the button caption, so text typed in either group survives a switch of
        /// mode.
        /// </summary>
        private void SetFormState()
        {
            // Both group boxes sit in the same area of the form, so exactly one is shown for each
            // mode.
            switch (_currentMode)
            {
                case FormModes.DocumentManager:
                    grpDataOptions.Visible = true;
                    grpFileOptions.Visible = false;
                    // One button and one click handler serve both modes; only the caption differs.
                    btnExport.Text = "Export";
                    break;
                case FormModes.Download:
                    grpDataOptions.Visible = false;
                    grpFileOptions.Visible = true;
                    btnExport.Text = "Save";
                    break;
            }
        }

        /// <summary>
        /// Callers pass only non-empty text. Indexing an empty string would throw here and come
        /// back wrapped. Every check runs, and any one failure makes the result false. For example,
        /// "ab" is too short, "0report" starts with the digit zero, and "a&lt;b.csv" contains an
        /// invalid path character.
        /// </summary>
        private bool ValidateFileNames(string fileName)
        {
            string FUNCTION_NAME = "ValidateFileNames";

            try
            {
                bool retVal = true;

                // Fewer than three characters fails, so "ab" is rejected and "abc" passes this
                // check.
                if (fileName.Length < 3)
                {
                    retVal = false;
                }

                // Only a leading zero is rejected; other leading digits pass, so "1report" is
                // accepted.
                if (fileName.ToCharArray()[0] == '0')
                {
                    retVal = false;
                }

                // Escaping makes each invalid path character match literally inside the character
                // class.
                Regex containsABadCharacter = new Regex("[" + Regex.Escape(new string(Path.GetInvalidPathChars())) + "]");

                if (containsABadCharacter.IsMatch(fileName))
                {
                    retVal = false;
                }

                return retVal;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// Returns true only when every field needed for the current mode passes. It also updates
        /// the error labels as it goes, and in Download mode the directory and file name checks are
        /// independent, so both errors can show at once.
        /// </summary>
        private bool ValidateDetails()
        {
            string FUNCTION_NAME = "ValidateDetails";

            try
            {
                bool retVal = true;

                // Every highlight and message is cleared first, so a field fixed since the last
                // attempt no longer shows an error.
                lblRequired.ForeColor = System.Drawing.Color.Empty;
                lblFileName.ForeColor = System.Drawing.Color.Empty;
                lblDocumentSubtype.ForeColor = System.Drawing.Color.Empty;
                lblRequired.Visible = false;

                lblDownloadFileName.ForeColor = System.Drawing.Color.Empty;
                lblSaveTo.ForeColor = System.Drawing.Color.Empty;
                lblDirectoryInvalid.Visible = false;
                lblInvalidFileName.Visible = false;
                // The message text is restored each time, in case something else changed it.
                lblInvalidFileName.Text = "Invalid File Name";

                if (_currentMode == FormModes.DocumentManager)
                {
                    // An empty name is flagged without calling ValidateFileNames, which requires
                    // at least one character.
                    if (txtFileName.Text == String.Empty)
                    {
                        retVal = false;
                        lblFileName.ForeColor = System.Drawing.Color.Firebrick;
                    }
                    else if (!ValidateFileNames(txtFileName.Text))
                    {
                        retVal = false;
                        lblFileName.ForeColor = System.Drawing.Color.Firebrick;
                    }

                    // This check guarantees that the (int) cast in btnExport_Click never sees
                    // DBNull. Description is optional and is not checked.
                    if (cboDocumentSubtype.SelectedValue == System.DBNull.Value)
                    {
                        retVal = false;
                        lblDocumentSubtype.ForeColor = System.Drawing.Color.Firebrick;
                    }
                }
                else if (_currentMode == FormModes.Download)
                {
                    if(txtDirectory.Text == String.Empty)
                    {
                        retVal = false;
                        lblSaveTo.ForeColor = System.Drawing.Color.Firebrick;
                    }
                    else if (!Directory.Exists(txtDirectory.Text))
                    {
                        retVal = false;
                        lblSaveTo.ForeColor = System.Drawing.Color.Firebrick;
                        lblDirectoryInvalid.Visible = true;
                    }

                    if (txtDownloadFileName.Text == String.Empty)
                    {
                        retVal = false;
                        lblDownloadFileName.ForeColor = System.Drawing.Color.Firebrick;
                    }
                    else if (!ValidateFileNames(txtDownloadFileName.Text))
                    {
                        retVal = false;
                        lblDownloadFileName.ForeColor = System.Drawing.Color.Firebrick;
                        // Only Download mode shows the Invalid File Name message; in Document
                        // Manager mode a bad name only turns its label red.
                        lblInvalidFileName.Visible = true;
                    }
                }
               
                // The "Required Fields" label appears for any failure, including a badly formed
                // name or a missing directory, not only for empty fields.
                if (!retVal)
                {
                    lblRequired.Visible = true;
                    lblRequired.ForeColor = System.Drawing.Color.Firebrick;
                }

                return retVal;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex);
            }
        }

        /// <summary>
        /// Exceptions here are shown with Error.Show and not rethrown, so the dialog stays open
        /// after an error and the properties keep their earlier values.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "btnExport_Click";

            try
            {
                // When validation fails, the dialog stays open with the faulty fields highlighted.
                // Nothing is copied to the properties.
                if(ValidateDetails())
                {
                    if(_currentMode == FormModes.DocumentManager)
                    {
                        FileName = txtFileName.Text;
                        Description = txtDescription.Text;
                        DocumentSubtypeId = (int)cboDocumentSubtype.SelectedValue;
                        SaveToDisk = false;
                    }
                    else
                    {
                        FileName = txtDownloadFileName.Text;
                        FileDirectory = txtDirectory.Text;
                        SaveToDisk = true;
                    }

                    // Callers read the properties only when ShowDialog returns OK; Cancel sets
                    // DialogResult.Cancel through btnCancel and copies nothing.
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Also runs during InitControls when the Download item is selected. Because this handler
        /// shows errors itself, a failure there does not reach the constructor's catch blocks.
        /// </summary>
        private void cboDestination_SelectedIndexChanged(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "cboDestination_SelectedIndexChanged";

            try
            {
                // A null selection is ignored. An unrecognised value keeps the current mode, but
                // the form state is still refreshed.
                if (cboDestination.SelectedItem != null)
                {
                    NComboBoxItem selectedRow = (NComboBoxItem)cboDestination.SelectedItem;

                    // Matches the Value strings added in InitControls, so changing either side
                    // means changing both.
                    if (selectedRow.Value.ToString() == "documentManager")
                    {
                        _currentMode = FormModes.DocumentManager;
                    }
                    else if (selectedRow.Value.ToString() == "saveToDisk")
                    {
                        _currentMode = FormModes.Download;
                    }

                    SetFormState();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string FUNCTION_NAME = "btnBrowse_Click";

            try
            {
                // The using block disposes the file dialog once the chosen path has been read.
                using (var saveDialog = new SaveFileDialog())
                {
                    saveDialog.Title = "Select Export Path and Filename";
                    saveDialog.Filter = "All Files (*.*)|*.*";

                    // The chosen path is split into directory and file name. Cancelling the file
                    // dialog leaves both fields unchanged.
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // For example, a chosen path of C:\Exports\report.csv gives C:\Exports as
                        // the directory and report.csv as the file name; both are checked again by
                        // ValidateDetails on export.
                        txtDirectory.Text = Path.GetDirectoryName(saveDialog.FileName);
                        txtDownloadFileName.Text = Path.GetFileName(saveDialog.FileName);
                    }
                }

                // Focus moves to Export whether or not a file was picked, so Enter confirms
                // through AcceptButton.
                btnExport.Select();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, FUNCTION_NAME, ex));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer code creates no components container, so only the base Form disposal
            // normally runs here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls created in InitializeComponent.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExportDialog));
            this.txtFileName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblFileName = new Tortara.Framework.Controls.NLabel();
            this.lblDocumentSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDocumentSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.lblValidationErrors = new Tortara.Framework.Controls.NLabel();
            this.btnExport = new Tortara.Framework.Controls.NButton();
            this.grpDataOptions = new Tortara.Framework.Controls.NGroupBox();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.lblDestination = new Tortara.Framework.Controls.NLabel();
            this.cboDestination = new Tortara.Framework.Controls.NStandardCombo();
            this.grpFileOptions = new Tortara.Framework.Controls.NGroupBox();
            this.lblInvalidFileName = new Tortara.Framework.Controls.NLabel();
            this.lblDirectoryInvalid = new Tortara.Framework.Controls.NLabel();
            this.txtDirectory = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDownloadFileName = new Tortara.Framework.Controls.NLabel();
            this.txtDownloadFileName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSaveTo = new Tortara.Framework.Controls.NLabel();
            this.btnBrowse = new Tortara.Framework.Controls.NButton();
            this.grpDataOptions.SuspendLayout();
            this.grpFileOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFileName.AssociatedLabel = null;
            this.txtFileName.HiddenText = "";
            this.txtFileName.IsDirty = false;
            this.txtFileName.Location = new System.Drawing.Point(114, 12);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Required = false;
            this.txtFileName.ShowCutCopyPasteContextMenu = false;
            this.txtFileName.Size = new System.Drawing.Size(139, 19);
            this.txtFileName.TabIndex = 4;
            this.txtFileName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
            this.txtFileName.UnderlineYOffset = 0;
            // 
            // lblFileName
            // 
            this.lblFileName.AssociatedLabel = null;
            this.lblFileName.AutoSize = true;
            this.lblFileName.IsDataLabel = false;
            this.lblFileName.Location = new System.Drawing.Point(7, 19);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Required = false;
            this.lblFileName.Size = new System.Drawing.Size(57, 13);
            this.lblFileName.TabIndex = 15;
            this.lblFileName.Text = "File Name:";
            // 
            // lblDocumentSubtype
            // 
            this.lblDocumentSubtype.AssociatedLabel = null;
            this.lblDocumentSubtype.AutoSize = true;
            this.lblDocumentSubtype.IsDataLabel = false;
            this.lblDocumentSubtype.Location = new System.Drawing.Point(7, 116);
            this.lblDocumentSubtype.Name = "lblDocumentSubtype";
            this.lblDocumentSubtype.Required = false;
            this.lblDocumentSubtype.Size = new System.Drawing.Size(101, 13);
            this.lblDocumentSubtype.TabIndex = 14;
            this.lblDocumentSubtype.Text = "Document Subtype:";
            // 
            // cboDocumentSubtype
            // 
            this.cboDocumentSubtype.AssociatedLabel = null;
            this.cboDocumentSubtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDocumentSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocumentSubtype.FormattingEnabled = true;
            this.cboDocumentSubtype.IsDirty = false;
            this.cboDocumentSubtype.Location = new System.Drawing.Point(114, 113);
            this.cboDocumentSubtype.Name = "cboDocumentSubtype";
            this.cboDocumentSubtype.Required = false;
            this.cboDocumentSubtype.Size = new System.Drawing.Size(139, 21);
            this.cboDocumentSubtype.TabIndex = 6;
            // 
            // lblValidationErrors
            // 
            this.lblValidationErrors.AssociatedLabel = null;
            this.lblValidationErrors.AutoSize = true;
            this.lblValidationErrors.ForeColor = System.Drawing.Color.Firebrick;
            this.lblValidationErrors.IsDataLabel = false;
            this.lblValidationErrors.Location = new System.Drawing.Point(12, 311);
            this.lblValidationErrors.Name = "lblValidationErrors";
            this.lblValidationErrors.Required = false;
            this.lblValidationErrors.Size = new System.Drawing.Size(0, 13);
            this.lblValidationErrors.TabIndex = 21;
            // 
            // btnExport
            // 
            this.btnExport.AssociatedLabel = null;
            this.btnExport.AssociatedMenuName = null;
            this.btnExport.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveButton;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnExport.Location = new System.Drawing.Point(128, 191);
            this.btnExport.Name = "btnExport";
            this.btnExport.Required = false;
            this.btnExport.Size = new System.Drawing.Size(70, 23);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // grpDataOptions
            // 
            this.grpDataOptions.AssociatedLabel = null;
            this.grpDataOptions.CanGrowHorizontally = false;
            this.grpDataOptions.CanGrowVertically = false;
            this.grpDataOptions.Controls.Add(this.lblDescription);
            this.grpDataOptions.Controls.Add(this.txtDescription);
            this.grpDataOptions.Controls.Add(this.cboDocumentSubtype);
            this.grpDataOptions.Controls.Add(this.lblDocumentSubtype);
            this.grpDataOptions.Controls.Add(this.lblFileName);
            this.grpDataOptions.Controls.Add(this.txtFileName);
            this.grpDataOptions.FixedHeight = 0D;
            this.grpDataOptions.FixedWidth = 0D;
            this.grpDataOptions.HeightFactor = 1D;
            this.grpDataOptions.Location = new System.Drawing.Point(12, 45);
            this.grpDataOptions.Name = "grpDataOptions";
            this.grpDataOptions.Required = false;
            this.grpDataOptions.Size = new System.Drawing.Size(262, 138);
            this.grpDataOptions.TabIndex = 0;
            this.grpDataOptions.TabStop = false;
            this.grpDataOptions.Text = "Data Options";
            this.grpDataOptions.WidthFactor = 1D;
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.IsDataLabel = false;
            this.lblDescription.Location = new System.Drawing.Point(10, 45);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 17;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.AssociatedLabel = null;
            this.txtDescription.HiddenText = "";
            this.txtDescription.IsDirty = false;
            this.txtDescription.Location = new System.Drawing.Point(114, 41);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = false;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(139, 59);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
            this.txtDescription.UnderlineYOffset = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SaveButton;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(206, 191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(19, 196);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(80, 13);
            this.lblRequired.TabIndex = 22;
            this.lblRequired.Text = "Required Fields";
            // 
            // lblDestination
            // 
            this.lblDestination.AssociatedLabel = null;
            this.lblDestination.AutoSize = true;
            this.lblDestination.IsDataLabel = false;
            this.lblDestination.Location = new System.Drawing.Point(19, 15);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Required = false;
            this.lblDestination.Size = new System.Drawing.Size(63, 13);
            this.lblDestination.TabIndex = 24;
            this.lblDestination.Text = "Destination:";
            // 
            // cboDestination
            // 
            this.cboDestination.AssociatedLabel = null;
            this.cboDestination.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDestination.FormattingEnabled = true;
            this.cboDestination.IsDirty = false;
            this.cboDestination.Location = new System.Drawing.Point(105, 12);
            this.cboDestination.Name = "cboDestination";
            this.cboDestination.Required = false;
            this.cboDestination.Size = new System.Drawing.Size(160, 21);
            this.cboDestination.TabIndex = 0;
            this.cboDestination.SelectedIndexChanged += new System.EventHandler(this.cboDestination_SelectedIndexChanged);
            // 
            // grpFileOptions
            // 
            this.grpFileOptions.AssociatedLabel = null;
            this.grpFileOptions.CanGrowHorizontally = false;
            this.grpFileOptions.CanGrowVertically = false;
            this.grpFileOptions.Controls.Add(this.lblInvalidFileName);
            this.grpFileOptions.Controls.Add(this.lblDirectoryInvalid);
            this.grpFileOptions.Controls.Add(this.txtDirectory);
            this.grpFileOptions.Controls.Add(this.lblDownloadFileName);
            this.grpFileOptions.Controls.Add(this.txtDownloadFileName);
            this.grpFileOptions.Controls.Add(this.lblSaveTo);
            this.grpFileOptions.Controls.Add(this.btnBrowse);
            this.grpFileOptions.FixedHeight = 0D;
            this.grpFileOptions.FixedWidth = 0D;
            this.grpFileOptions.HeightFactor = 1D;
            this.grpFileOptions.Location = new System.Drawing.Point(13, 37);
            this.grpFileOptions.Name = "grpFileOptions";
            this.grpFileOptions.Required = false;
            this.grpFileOptions.Size = new System.Drawing.Size(262, 146);
            this.grpFileOptions.TabIndex = 0;
            this.grpFileOptions.TabStop = false;
            this.grpFileOptions.Text = "File Options";
            this.grpFileOptions.WidthFactor = 1D;
            // 
            // lblInvalidFileName
            // 
            this.lblInvalidFileName.AssociatedLabel = null;
            this.lblInvalidFileName.AutoSize = true;
            this.lblInvalidFileName.ForeColor = System.Drawing.Color.Firebrick;
            this.lblInvalidFileName.IsDataLabel = false;
            this.lblInvalidFileName.Location = new System.Drawing.Point(166, 83);
            this.lblInvalidFileName.Name = "lblInvalidFileName";
            this.lblInvalidFileName.Required = false;
            this.lblInvalidFileName.Size = new System.Drawing.Size(88, 13);
            this.lblInvalidFileName.TabIndex = 7;
            this.lblInvalidFileName.Text = "Invalid File Name";
            this.lblInvalidFileName.Visible = false;
            // 
            // lblDirectoryInvalid
            // 
            this.lblDirectoryInvalid.AssociatedLabel = null;
            this.lblDirectoryInvalid.AutoSize = true;
            this.lblDirectoryInvalid.ForeColor = System.Drawing.Color.Firebrick;
            this.lblDirectoryInvalid.IsDataLabel = false;
            this.lblDirectoryInvalid.Location = new System.Drawing.Point(171, 41);
            this.lblDirectoryInvalid.Name = "lblDirectoryInvalid";
            this.lblDirectoryInvalid.Required = false;
            this.lblDirectoryInvalid.Size = new System.Drawing.Size(83, 13);
            this.lblDirectoryInvalid.TabIndex = 6;
            this.lblDirectoryInvalid.Text = "Invalid Directory";
            this.lblDirectoryInvalid.Visible = false;
            // 
            // txtDirectory
            // 
            this.txtDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDirectory.AssociatedLabel = null;
            this.txtDirectory.HiddenText = "";
            this.txtDirectory.IsDirty = false;
            this.txtDirectory.Location = new System.Drawing.Point(73, 18);
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.Required = false;
            this.txtDirectory.ShowCutCopyPasteContextMenu = false;
            this.txtDirectory.Size = new System.Drawing.Size(152, 19);
            this.txtDirectory.TabIndex = 2;
            this.txtDirectory.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
            this.txtDirectory.UnderlineYOffset = 0;
            // 
            // lblDownloadFileName
            // 
            this.lblDownloadFileName.AssociatedLabel = null;
            this.lblDownloadFileName.AutoSize = true;
            this.lblDownloadFileName.IsDataLabel = false;
            this.lblDownloadFileName.Location = new System.Drawing.Point(10, 64);
            this.lblDownloadFileName.Name = "lblDownloadFileName";
            this.lblDownloadFileName.Required = false;
            this.lblDownloadFileName.Size = new System.Drawing.Size(57, 13);
            this.lblDownloadFileName.TabIndex = 4;
            this.lblDownloadFileName.Text = "File Name:";
            // 
            // txtDownloadFileName
            // 
            this.txtDownloadFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDownloadFileName.AssociatedLabel = null;
            this.txtDownloadFileName.HiddenText = "";
            this.txtDownloadFileName.IsDirty = false;
            this.txtDownloadFileName.Location = new System.Drawing.Point(73, 61);
            this.txtDownloadFileName.Name = "txtDownloadFileName";
            this.txtDownloadFileName.Required = false;
            this.txtDownloadFileName.ShowCutCopyPasteContextMenu = false;
            this.txtDownloadFileName.Size = new System.Drawing.Size(177, 19);
            this.txtDownloadFileName.TabIndex = 4;
            this.txtDownloadFileName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
            this.txtDownloadFileName.UnderlineYOffset = 0;
            // 
            // lblSaveTo
            // 
            this.lblSaveTo.AssociatedLabel = null;
            this.lblSaveTo.AutoSize = true;
            this.lblSaveTo.IsDataLabel = false;
            this.lblSaveTo.Location = new System.Drawing.Point(10, 21);
            this.lblSaveTo.Name = "lblSaveTo";
            this.lblSaveTo.Required = false;
            this.lblSaveTo.Size = new System.Drawing.Size(51, 13);
            this.lblSaveTo.TabIndex = 1;
            this.lblSaveTo.Text = "Save To:";
            // 
            // btnBrowse
            // 
            this.btnBrowse.AssociatedLabel = null;
            this.btnBrowse.AssociatedMenuName = null;
            this.btnBrowse.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NormalButton;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Location = new System.Drawing.Point(228, 18);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Required = false;
            this.btnBrowse.Size = new System.Drawing.Size(23, 20);
            this.btnBrowse.TabIndex = 3;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // DataExportDialog
            // 
            this.AcceptButton = this.btnExport;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 226);
            this.Controls.Add(this.lblDestination);
            this.Controls.Add(this.cboDestination);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.lblValidationErrors);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.grpFileOptions);
            this.Controls.Add(this.grpDataOptions);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataExportDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Export Data";
            this.grpDataOptions.ResumeLayout(false);
            this.grpDataOptions.PerformLayout();
            this.grpFileOptions.ResumeLayout(false);
            this.grpFileOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

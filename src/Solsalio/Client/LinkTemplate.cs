/*
 * A modal dialog that lets a user pick a PDF form template, shows its file name without the
 * extension, collects a description and a subtype, and hands these back through public properties
 * and fields. The caller runs Display, which fills the subtype combo from the database and then
 * shows the dialog. The file dialog's FileOk handler fills the name box and the path fields, and
 * the name box's TextChanged handler turns the Attach button on or off. The dialog's result comes
 * from the two buttons' DialogResult settings. Errors get a TortaraException call-stack frame:
 * Display and LoadListAndCombos rethrow them, and the event handlers show them.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for LinkTemplate.
	/// </summary>
	public class LinkTemplate : Form
    {
        private System.ComponentModel.IContainer components;
		private Tortara.Framework.Controls.NGroupBox grpDocInfo;
        private Tortara.Framework.Controls.NLabel lblDocName;
        private Tortara.Framework.Controls.NLabel lblDocDesc;
		private Tortara.Framework.Controls.NSimpleTextBox txtDocName;
		private Tortara.Framework.Controls.NButton btnAttach;
		private Tortara.Framework.Controls.NButton btnBrowse;
		private Tortara.Framework.Controls.NSimpleTextBox txtDocDesc;
        private System.Windows.Forms.OpenFileDialog fldOpen;
        private Tortara.Framework.Controls.NButton btnCancel;
		private Tortara.Framework.Controls.NLabel lblCboDocSubtype;
		private Tortara.Framework.Controls.NStandardCombo cboDocSubtype;
        private Tortara.Framework.Controls.NLabel lblRequiredFields;
        private string docMimeType;
        /// <summary>
        /// True from construction until Display has filled the combo once.
        /// cboDocType_SelectedIndexChanged refills the combo only after this turns false.
        /// </summary>
        private bool isLoading = true;
        /// <summary>
        /// Set by Display. Both combo fills read its Server, so calling the public
        /// LoadListAndCombos before Display fails on a null reference, which then surfaces wrapped
        /// in a TortaraException.
        /// </summary>
        public MainForm MainSDIForm;
        /// <summary>
        /// This string is pushed as the class name in every call-stack frame and wrapped exception
        /// raised by this class.
        /// </summary>
        public string CLASS_NAME = "LinkDocument";
        /// <summary>
        /// Full path of the chosen file, set in fldOpen_FileOk. It stays an empty string if the
        /// user never confirms a file.
        /// </summary>
        public string filePath = "";
        /// <summary>
        /// File name with its extension, for example "Intake.pdf". It is set together with filePath
        /// and is otherwise empty.
        /// </summary>
        public string fileName = "";

		public LinkTemplate()
		{
			//
			// Required for Windows Form Designer support
			//

            InitializeComponent();
            // Holds the extension with its dot, not a MIME type. fldOpen_FileOk trims this many
            // characters off the picked file name, so changing it changes what is cut.
            docMimeType = ".pdf";
		}


        /// <summary>
        /// Reads and writes the read-only name box directly. Setting it raises TextChanged, so an
        /// empty value disables Attach and any other value enables it.
        /// </summary>
        public virtual string docName
        {
            get
            {
                return txtDocName.Text;
            }
            set
            {
                txtDocName.Text = value;
            }
        }

        /// <summary>
        /// Wraps the multiline description box. The box accepts Return, so Enter adds a new line
        /// there instead of pressing the accept button.
        /// </summary>
        public virtual string docDesc
        {
            get
            {
                return txtDocDesc.Text;
            }
            set
            {
               
                txtDocDesc.Text = value;
            }
        }


        /// <summary>
        /// Exposes the extension string whose length fldOpen_FileOk trims. Setting ".docx" before a
        /// file is picked would trim 5 characters instead of 4.
        /// </summary>
        public virtual string docMIMEType
        {
            get
            {

                return docMimeType;
                
            }
            set
            {
                docMimeType = value;
            }
        }
        public virtual int docSubtype
        {
            get
            {
                // Returns 0 when nothing is selected or the selected row's id is a database null.
                if (cboDocSubtype.SelectedValue == null || cboDocSubtype.SelectedValue == DBNull.Value)
                {
                    return 0;
                }
                // The cast only works if the bound "id" column holds a boxed int. Any other type
                // throws InvalidCastException.
                return (int)cboDocSubtype.SelectedValue;
            }

            set
            {
                cboDocSubtype.SelectedValue = value;
            }
        }

        /// <summary>
        /// Attach stays disabled until a template name exists. Errors are rethrown to the caller
        /// with this frame added, not shown here.
        /// </summary>
        public DialogResult Display(MainForm mainForm)
        {
            // Recorded in the call-stack frame pushed or wrapped by the catch blocks below.
            string methodName = "Display";
            try
            {
                MainSDIForm = mainForm;
                // txtDocName is read-only, so only the file picker or the docName setter can fill
                // it. Either one re-enables this button through txtDocName_TextChanged.
                btnAttach.Enabled = false;
                LoadListAndCombos();
                // Cleared only after the first fill, so the SelectedIndexChanged handler does not
                // refill the combo while the dialog is loading.
                isLoading = false;
                // Blocks until the dialog closes. It returns OK through btnAttach, or Cancel
                // through btnCancel, the Escape key or the window's close box.
                return ShowDialog();
            }
            catch (TortaraException ne)
            {
                // Framework exceptions keep their own message and gain this frame. Other
                // exceptions are wrapped below.
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqlE)
            {
                // The empty message leaves the detail to the inner exception. This catch builds
                // the same wrapper as the general catch below it.
                throw new TortaraException("", CLASS_NAME, methodName, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }
 

        public void LoadListAndCombos()
        {
            string methodName = "LoadCombo()";
			
            try
            {
                // Binds "description" as the shown text and "id" as the value read by docSubtype.
                CommonMethods.FillBoundCombo(cboDocSubtype, MainSDIForm.Server, "document_subtypes_form_template_retrieve_p", "description", "id", false, true, 10004);
                
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlE);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, methodName, e);
            }
        }

        #region Event Handlers
 
        /// <summary>
        /// Opens the PDF-filtered file picker. If the user cancels, FileOk is not raised, so the
        /// name, fileName and filePath keep their earlier values.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnBrowse_Click";

            try
            {
                // The path is captured in fldOpen_FileOk, not from this call's result.
                fldOpen.ShowDialog();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Errors in event handlers are shown here instead of rethrown, so they do not escape into
        /// the message loop.
        /// </summary>
        private void fldOpen_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string methodName = "fldOpen_FileOk";

            try
            {
                string fileAndExt="";
                // Position just after the last backslash, which is the start of the bare file
                // name.
                int index = 0;

                // With no backslash, LastIndexOf gives -1, so the index becomes 0 and the whole
                // name is kept.
                index = fldOpen.FileName.LastIndexOf('\\') + 1;
                fileAndExt = fldOpen.FileName.Substring(index);
               
                // For example, "C:\Forms\Intake.pdf" gives "Intake.pdf", and dropping 4 characters
                // gives "Intake". A name shorter than the extension makes Substring throw, which
                // is reported below.
                txtDocName.Text = fileAndExt.Substring(0, fileAndExt.Length - docMimeType.Length);

                // Unlike the displayed name, this keeps the extension, e.g. "Intake.pdf". filePath
                // keeps the full path.
                fileName = fldOpen.FileName.Substring(fldOpen.FileName.LastIndexOf('\\') + 1);
                // The string is taken as returned by the file dialog, including the drive and
                // folders.
                filePath = fldOpen.FileName.ToString();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// The dialog returns OK through btnAttach's DialogResult. The Close called here is this
        /// class's own method below.
        /// </summary>
        private void btnAttach_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnAttach_Click";

            try
            {
                // This reassigns the text boxes to themselves through the properties, so callers
                // read the same values after the dialog returns.
                docName = txtDocName.Text.ToString();
                docDesc = txtDocDesc.Text.ToString();
                // This calls LinkTemplate.Close, not Form.Close. The dialog closes because
                // btnAttach's DialogResult is OK.
                Close();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

		/// <summary>
		/// Declared with new, so it hides Form.Close instead of overriding it. Calls made through a
		/// LinkTemplate reference reach this body, while calls made through a Form reference still
		/// reach Form.Close.
		/// </summary>
		public new void Close()
        {
            
        }
        #endregion

        /// <summary>
        /// The dialog returns Cancel through btnCancel's DialogResult and CancelButton, not through
        /// Close.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string methodName = "btnCancel_Click";

            try
            {
                // Like the call in btnAttach_Click, this goes to the hiding Close above. The
                // Cancel result comes from the button's settings.
                Close();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        /// <summary>
        /// Runs for picker fills and for docName assignments alike. It only compares the length
        /// with zero, so a name made of spaces still counts as filled.
        /// </summary>
        private void txtDocName_TextChanged(object sender, EventArgs e)
        {
            string methodName = "txtDocName_TextChanged";

            try
            {
                // Any non-empty name enables linking. The description and subtype are not checked
                // here.
                if (txtDocName.Text.Length > 0)
                {
                    btnAttach.Enabled = true;
                }
                else
                {
                    btnAttach.Enabled = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void cboDocType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Left empty, so frames pushed or wrapped from this handler carry no method name.
            string methodName = "";

            try
            {
                // Skipped during Display's initial load, which has already filled the combo.
                if (!isLoading)
                {
                    // Repeats LoadListAndCombos' fill with the same procedure, columns and
                    // arguments, so the subtype list is fetched from the server again.
                    CommonMethods.FillBoundCombo(cboDocSubtype, MainSDIForm.Server, "document_subtypes_form_template_retrieve_p", "description", "id", false, true, 10004);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ne);
            }
            catch (SqlException sqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlE));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // True when Dispose is called directly, so the designer container is released only on
            // that path.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base form always runs its own cleanup, whichever path called this method.
            base.Dispose( disposing );
        }
        #endregion Dispose

		#region InitializeComponent

        /// <summary>
        /// Sets the behavior the logic above relies on. btnAttach returns OK and is the
        /// AcceptButton, and btnCancel returns Cancel and is the CancelButton. txtDocName is
        /// read-only with TextChanged wired, and fldOpen lists only *.pdf files with FileOk wired.
        /// The dialog has a fixed border, no minimize or maximize box, and opens centered on the
        /// screen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LinkTemplate));
            this.grpDocInfo = new Tortara.Framework.Controls.NGroupBox();
            this.lblCboDocSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDocSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnAttach = new Tortara.Framework.Controls.NButton();
            this.btnBrowse = new Tortara.Framework.Controls.NButton();
            this.txtDocDesc = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDocDesc = new Tortara.Framework.Controls.NLabel();
            this.txtDocName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDocName = new Tortara.Framework.Controls.NLabel();
            this.fldOpen = new System.Windows.Forms.OpenFileDialog();
            this.lblRequiredFields = new Tortara.Framework.Controls.NLabel();
            this.grpDocInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDocInfo
            // 
            this.grpDocInfo.AssociatedLabel = null;
            this.grpDocInfo.CanGrowHorizontally = false;
            this.grpDocInfo.CanGrowVertically = false;
            this.grpDocInfo.Controls.Add(this.lblRequiredFields);
            this.grpDocInfo.Controls.Add(this.lblCboDocSubtype);
            this.grpDocInfo.Controls.Add(this.cboDocSubtype);
            this.grpDocInfo.Controls.Add(this.btnCancel);
            this.grpDocInfo.Controls.Add(this.btnAttach);
            this.grpDocInfo.Controls.Add(this.btnBrowse);
            this.grpDocInfo.Controls.Add(this.txtDocDesc);
            this.grpDocInfo.Controls.Add(this.txtDocName);
            this.grpDocInfo.Controls.Add(this.lblDocDesc);
            this.grpDocInfo.Controls.Add(this.lblDocName);
            this.grpDocInfo.FixedHeight = 0;
            this.grpDocInfo.FixedWidth = 0;
            this.grpDocInfo.HeightFactor = 1;
            this.grpDocInfo.Location = new System.Drawing.Point(12, 7);
            this.grpDocInfo.Name = "grpDocInfo";
            this.grpDocInfo.Required = false;
            this.grpDocInfo.Size = new System.Drawing.Size(443, 226);
            this.grpDocInfo.TabIndex = 0;
            this.grpDocInfo.TabStop = false;
            this.grpDocInfo.Text = "Document Information:";
            this.grpDocInfo.WidthFactor = 1;
            // 
            // lblCboDocSubtype
            // 
            this.lblCboDocSubtype.AssociatedLabel = null;
            this.lblCboDocSubtype.AutoSize = true;
            this.lblCboDocSubtype.IsDataLabel = false;
            this.lblCboDocSubtype.Location = new System.Drawing.Point(6, 50);
            this.lblCboDocSubtype.Name = "lblCboDocSubtype";
            this.lblCboDocSubtype.Required = false;
            this.lblCboDocSubtype.Size = new System.Drawing.Size(101, 13);
            this.lblCboDocSubtype.TabIndex = 11;
            this.lblCboDocSubtype.Text = "Document Subtype:";
            // 
            // cboDocSubtype
            // 
            this.cboDocSubtype.AssociatedLabel = this.lblCboDocSubtype;
            this.cboDocSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocSubtype.FormattingEnabled = true;
            this.cboDocSubtype.IsDirty = false;
            this.cboDocSubtype.Location = new System.Drawing.Point(125, 47);
            this.cboDocSubtype.Name = "cboDocSubtype";
            this.cboDocSubtype.Required = true;
            this.cboDocSubtype.Size = new System.Drawing.Size(306, 21);
            this.cboDocSubtype.TabIndex = 10;
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(337, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(94, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAttach
            // 
            this.btnAttach.AssociatedLabel = null;
            this.btnAttach.AssociatedMenuName = null;
            this.btnAttach.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnAttach.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAttach.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAttach.Location = new System.Drawing.Point(202, 190);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Required = false;
            this.btnAttach.Size = new System.Drawing.Size(129, 23);
            this.btnAttach.TabIndex = 5;
            this.btnAttach.Text = "Link Form Template";
            this.btnAttach.UseVisualStyleBackColor = true;
            this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
            // 
            // btnBrowse
            // 
            this.btnBrowse.AssociatedLabel = null;
            this.btnBrowse.AssociatedMenuName = null;
            this.btnBrowse.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Location = new System.Drawing.Point(355, 18);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Required = false;
            this.btnBrowse.Size = new System.Drawing.Size(76, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtDocDesc
            // 
            this.txtDocDesc.AcceptsReturn = true;
            this.txtDocDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocDesc.AssociatedLabel = this.lblDocDesc;
            this.txtDocDesc.HiddenText = "";
            this.txtDocDesc.IsDirty = false;
            this.txtDocDesc.Location = new System.Drawing.Point(9, 98);
            this.txtDocDesc.Multiline = true;
            this.txtDocDesc.Name = "txtDocDesc";
            this.txtDocDesc.Required = true;
            this.txtDocDesc.ShowCutCopyPasteContextMenu = false;
            this.txtDocDesc.Size = new System.Drawing.Size(422, 86);
            this.txtDocDesc.TabIndex = 4;
            this.txtDocDesc.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphanumericAll;
            this.txtDocDesc.UnderlineYOffset = 0;
            // 
            // lblDocDesc
            // 
            this.lblDocDesc.AssociatedLabel = null;
            this.lblDocDesc.AutoSize = true;
            this.lblDocDesc.IsDataLabel = false;
            this.lblDocDesc.Location = new System.Drawing.Point(6, 82);
            this.lblDocDesc.Name = "lblDocDesc";
            this.lblDocDesc.Required = false;
            this.lblDocDesc.Size = new System.Drawing.Size(136, 13);
            this.lblDocDesc.TabIndex = 3;
            this.lblDocDesc.Text = "Form Template Description:";
            // 
            // txtDocName
            // 
            this.txtDocName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDocName.AssociatedLabel = this.lblDocName;
            this.txtDocName.HiddenText = "";
            this.txtDocName.IsDirty = false;
            this.txtDocName.Location = new System.Drawing.Point(125, 20);
            this.txtDocName.Name = "txtDocName";
            this.txtDocName.ReadOnly = true;
            this.txtDocName.Required = true;
            this.txtDocName.ShowCutCopyPasteContextMenu = false;
            this.txtDocName.Size = new System.Drawing.Size(229, 19);
            this.txtDocName.TabIndex = 5;
            this.txtDocName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphanumericAll;
            this.txtDocName.UnderlineYOffset = 0;
            this.txtDocName.TextChanged += new System.EventHandler(this.txtDocName_TextChanged);
            // 
            // lblDocName
            // 
            this.lblDocName.AssociatedLabel = null;
            this.lblDocName.AutoSize = true;
            this.lblDocName.IsDataLabel = false;
            this.lblDocName.Location = new System.Drawing.Point(6, 23);
            this.lblDocName.Name = "lblDocName";
            this.lblDocName.Required = false;
            this.lblDocName.Size = new System.Drawing.Size(111, 13);
            this.lblDocName.TabIndex = 0;
            this.lblDocName.Text = "Form Template Name:";
            // 
            // fldOpen
            // 
            this.fldOpen.FileName = "Desktop";
            this.fldOpen.Filter = "PDF Templates|*.pdf";
            this.fldOpen.FileOk += new System.ComponentModel.CancelEventHandler(this.fldOpen_FileOk);
            // 
            // lblRequiredFields
            // 
            this.lblRequiredFields.AssociatedLabel = null;
            this.lblRequiredFields.AutoSize = true;
            this.lblRequiredFields.IsDataLabel = false;
            this.lblRequiredFields.Location = new System.Drawing.Point(15, 190);
            this.lblRequiredFields.Name = "lblRequiredFields";
            this.lblRequiredFields.Required = false;
            this.lblRequiredFields.Size = new System.Drawing.Size(80, 13);
            this.lblRequiredFields.TabIndex = 12;
            this.lblRequiredFields.Text = "Required Fields";
            this.lblRequiredFields.Visible = false;
            // 
            // LinkTemplate
            // 
            this.AcceptButton = this.btnAttach;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(467, 250);
            this.Controls.Add(this.grpDocInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LinkTemplate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Link Form Template";
            this.grpDocInfo.ResumeLayout(false);
            this.grpDocInfo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
    }
}

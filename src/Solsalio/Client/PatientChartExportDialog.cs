/*
 * Collects the export choices: two radio buttons pick the export form, and a checkbox controls
 * whether the masked password box can be used. ToggleControls keeps the label and box enabled in
 * step with the checkbox, once at construction and again on each change.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;

namespace Solsalio.Client
{
    /// <summary>
    /// Asks how PatientChart's export is made: one PDF of the whole chart or a zip of its
    /// documents, and whether the file is protected by a password. PatientChart reads ExportMode,
    /// UsePassword and Password after the dialog closes and exports only on OK.
    /// </summary>
    public class PatientChartExportDialog : Form
    {
        private const string CLASS_NAME = "PatientChartExportDialog";

        private NGroupBox grpExportMode;
        private NRadioButton rdoFullPDF;
        private NRadioButton rdoZipDirectory;
        private NCheckBox chkUsePassword;
        private NLabel lblPassword;
        private NSimpleTextBox txtPassword;
        private NButton btnOK;
        private NButton btnCancel;

        public PatientChartExportDialog()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the controls, and since the
            // checkbox starts unticked the password box opens disabled.
            ToggleControls();
        }

        /// <summary>
        /// The chosen form of the export.
        /// </summary>
        public ChartExportMode ExportMode
        {
            // Zip is chosen only when its button is checked, and otherwise FullPDF, which
            // InitializeComponent checks by default.
            get { return rdoZipDirectory.Checked ? ChartExportMode.ZipDirectory : ChartExportMode.FullPDF; }
        }

        /// <summary>
        /// Whether the exported file is to be protected by Password.
        /// </summary>
        public bool UsePassword
        {
            get { return chkUsePassword.Checked; }
        }

        public string Password
        {
            // The text is returned whatever UsePassword says, and may be empty.
            get { return txtPassword.Text; }
        }

        /// <summary>
        /// The password can be typed only while its box is ticked.
        /// </summary>
        private void ToggleControls()
        {
            txtPassword.Enabled = chkUsePassword.Checked;
            lblPassword.Enabled = chkUsePassword.Checked;
        }

        private void chkUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            ToggleControls();
        }

        private void InitializeComponent()
        {
            this.grpExportMode = new NGroupBox();
            this.rdoFullPDF = new NRadioButton();
            this.rdoZipDirectory = new NRadioButton();
            this.chkUsePassword = new NCheckBox();
            this.lblPassword = new NLabel();
            this.txtPassword = new NSimpleTextBox();
            this.btnOK = new NButton();
            this.btnCancel = new NButton();
            this.grpExportMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpExportMode
            // 
            this.grpExportMode.Controls.Add(this.rdoFullPDF);
            this.grpExportMode.Controls.Add(this.rdoZipDirectory);
            this.grpExportMode.Location = new System.Drawing.Point(12, 12);
            this.grpExportMode.Name = "grpExportMode";
            this.grpExportMode.Size = new System.Drawing.Size(296, 76);
            this.grpExportMode.TabIndex = 0;
            this.grpExportMode.Text = "Export As";
            // 
            // rdoFullPDF
            // 
            this.rdoFullPDF.Checked = true;
            this.rdoFullPDF.Location = new System.Drawing.Point(12, 20);
            this.rdoFullPDF.Name = "rdoFullPDF";
            this.rdoFullPDF.Size = new System.Drawing.Size(270, 22);
            this.rdoFullPDF.TabIndex = 0;
            this.rdoFullPDF.TabStop = true;
            this.rdoFullPDF.Text = "One PDF of the whole chart";
            // 
            // rdoZipDirectory
            // 
            this.rdoZipDirectory.Location = new System.Drawing.Point(12, 46);
            this.rdoZipDirectory.Name = "rdoZipDirectory";
            this.rdoZipDirectory.Size = new System.Drawing.Size(270, 22);
            this.rdoZipDirectory.TabIndex = 1;
            this.rdoZipDirectory.Text = "A zip file of the chart's documents";
            // 
            // chkUsePassword
            // 
            this.chkUsePassword.Location = new System.Drawing.Point(12, 96);
            this.chkUsePassword.Name = "chkUsePassword";
            this.chkUsePassword.Size = new System.Drawing.Size(296, 22);
            this.chkUsePassword.TabIndex = 1;
            this.chkUsePassword.Text = "Protect the export with a password";
            this.chkUsePassword.CheckedChanged += new System.EventHandler(this.chkUsePassword_CheckedChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(12, 126);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(80, 20);
            this.lblPassword.Text = "Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(96, 124);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(212, 20);
            this.txtPassword.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(152, 160);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 26);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Export";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(233, 160);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            // 
            // PatientChartExportDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 198);
            this.Controls.Add(this.grpExportMode);
            this.Controls.Add(this.chkUsePassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export Patient Chart";
            this.grpExportMode.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

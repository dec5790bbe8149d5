/*
 * Shows a modal dialog that lets the user send an export either to a processing queue chosen from
 * a combo box or to a file path typed or picked with a save dialog. The parameterised constructor
 * chains to the parameterless one, which builds the controls and wires events before any queue
 * manager exists. It then stores the manager and filter, sets the radio buttons and calls
 * BindControls again, which fills the combo. ShowDialog wraps the modal result, and only the value
 * for the checked radio button, in an ExportQueueSelectionFormResult.
 */
#region dependencies

using Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#endregion

namespace Tortara.Framework.Forms
{
    public class ExportQueueSelectionForm : Form
    {
        #region Private Member Variables

        /// <summary>
        /// Raw flag only; the EnableQueue getter also requires a queue manager and an unlocked
        /// selection before it reports true.
        /// </summary>
        private bool _enableQueue;

        private System.ComponentModel.IContainer components;
        private Framework.Controls.NStandardCombo cboOutputQueue;
        private Framework.Controls.NLabel lblOutputQueue;
        private Framework.Controls.NLabel lblFileName;
        private TextBox txtOutputFilename;
        private Button btnBrowse;
        private RadioButton radQueue;
        private RadioButton radFile;
        private Framework.Controls.NButton btnExport;
        private Framework.Controls.NButton btnCancel;
        private SaveFileDialog sfdSaveFileDialog;

        #endregion Private Member Variables

        #region Public Member Properties

        public bool EnableQueue
        {
            get
            {
                // The parameterless constructor sets this flag to true, but with no QueueManager
                // the getter still returns false, so the combo stays disabled. A locked selection
                // also forces false, which keeps the user on the preset queue.
                return _enableQueue &&
                        QueueManager != null &&
                        !SelectedQueueLocked;
            }
            protected set
            {
                _enableQueue = value;
            }
        }

        protected RadioButton QueueRadioButton
        {
            get
            {
                return radQueue;
            }
        }

        protected RadioButton FileRadioButton
        {
            get
            {
                return radFile;
            }
        }

        private Button FormCancelButton
        {
            get
            {
                return btnCancel;
            }
        }

        private Button FormExportButton
        {
            get
            {
                return btnExport;
            }
        }

        public bool EnableSaveToDisk { get; protected set; }

        #endregion Public Member Properties

        #region Protected Member Properties

        protected virtual IProcessingQueueMgr QueueManager { get; private set; }

        protected virtual ProcessingQueueType QueueType { get; private set; }

        protected Framework.Controls.NStandardCombo OutputQueueComboBox
        {
            get
            {
                return cboOutputQueue;
            }
        }

        protected TextBox OutputFilenameTextBox
        {
            get
            {
                return txtOutputFilename;
            }
        }

        protected Button OutputFilenameBrowseFileButton
        {
            get
            {
                return btnBrowse;
            }
        }

        protected SaveFileDialog OutputFileDialog
        {
            get
            {
                return sfdSaveFileDialog;
            }
        }

        #endregion Protected Member Properties

        #region Private Member Properties

        /// <summary>
        /// Filled from the constructor's default queue, and again from the combo's selected item
        /// when Export is clicked with the queue option checked.
        /// </summary>
        private ProcessingQueue SelectedQueue { get; set; }

        private string OutputFilename { get; set; }

        protected bool SelectedQueueLocked { get; private set; }

        #endregion Private Member Properties

        #region Constructors

        public ExportQueueSelectionForm()
        {
            EnableQueue = true;
            EnableSaveToDisk = true;

            // Controls must exist before CancelButton, AcceptButton and the event wiring can refer
            // to them.
            InitializeComponent();

            // Bind the escape and enter keys
            CancelButton = FormCancelButton;
            AcceptButton = FormExportButton;

            // QueueManager is still null when this runs, so nothing is bound yet; the chaining
            // constructor calls it again once the manager is set.
            BindControls();
            WireControls();
        }

        public ExportQueueSelectionForm(IProcessingQueueMgr processingQueueMgr,
                                        ProcessingQueueType queueFilter,
                                        ProcessingQueue defaultQueue,
                                        bool enableQueue,
                                        bool enableDisk,
                                        bool lockQueueSelection = false,
                                        string exportQueueOptionText = null)
            : this()
        {
            if (processingQueueMgr == null) throw new ArgumentNullException(nameof(processingQueueMgr));

            QueueManager = processingQueueMgr;
            QueueType = queueFilter;

            EnableQueue = enableQueue;
            EnableSaveToDisk = enableDisk;
            QueueRadioButton.Enabled = enableQueue;
            FileRadioButton.Enabled = enableDisk;

            // Exactly one option is pre-checked only when exactly one is enabled; with both
            // enabled neither starts checked. Checking the queue button here already fires the
            // CheckedChanged handler wired by this(), which updates the flags and control states.
            QueueRadioButton.Checked = enableQueue && !enableDisk;
            FileRadioButton.Checked = !enableQueue && enableDisk;

            if (enableQueue)
            {
                // The default queue and lock only matter when queue export is allowed; otherwise
                // SelectedQueue stays null.
                SelectedQueue = defaultQueue;
                SelectedQueueLocked = lockQueueSelection;
            }

            if (!string.IsNullOrWhiteSpace(exportQueueOptionText))
            {
                QueueRadioButton.Text = exportQueueOptionText;
            }

            // Second call, now with QueueManager set, so the combo is filled and the default queue
            // selected before availability is applied.
            BindControls();
            ToggleControlAvailability();
        }

        #endregion Constructors

        #region Protected Member Methods

        protected virtual void WireControls()
        {
            // Toggle things around when clicking a radio button
            QueueRadioButton.CheckedChanged += (sender, e) =>
            {
                FileRadioButton.Checked = !QueueRadioButton.Checked;
                EnableSaveToDisk = FileRadioButton.Checked;

                EnableQueue = QueueRadioButton.Checked;

                ToggleControlAvailability();
            };

            // Giving the buttons DialogResult values makes either click end the modal loop with
            // that result once its Click handlers have run.
            CancelButton.DialogResult = DialogResult.Cancel;
            AcceptButton.DialogResult = DialogResult.OK;

            FormCancelButton.Click += (sender, e) =>
            {
                Close();
            };
            // Runs before the modal dialog returns, so the chosen queue or file name is captured
            // in time for ShowDialog to read it.
            FormExportButton.Click += (sender, e) =>
            {
                if (QueueRadioButton.Checked)
                {
                    // SelectedItem is null when nothing is selected, and the as-cast yields null
                    // for anything that is not a ProcessingQueue.
                    SelectedQueue = OutputQueueComboBox.SelectedItem as ProcessingQueue;
                }
                else
                {
                    // Taken as typed, even when empty; the result's SelectionValid is where an
                    // empty choice is judged.
                    OutputFilename = OutputFilenameTextBox.Text;
                }
            };

            OutputFilenameBrowseFileButton.Click += (sender, e) =>
            {
                OutputFileDialog.DefaultExt = "txt";
                // Three filter pairs; AddExtension together with DefaultExt appends .txt when the
                // user types a name with no extension.
                OutputFileDialog.Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
                OutputFileDialog.AddExtension = true;
                OutputFileDialog.RestoreDirectory = true;
                OutputFileDialog.InitialDirectory = "/";

                if (OutputFileDialog.ShowDialog() == DialogResult.OK)
                {
                    OutputFilenameTextBox.Text = OutputFileDialog.FileName;
                }
            };
        }

        protected virtual void BindControls()
        {
            if (QueueManager != null)
            {
                var queues = QueueManager
                                .GetProcessingQueues(QueueType,
                                                     true);

                // With no queues returned, queue export is switched off so the empty combo stays
                // disabled.
                if (queues.Any())
                {
                    foreach (var queue in queues)
                    {
                        OutputQueueComboBox.Items.Add(queue);
                    }

                    // Items are whole ProcessingQueue objects; DisplayMember makes the combo show
                    // their Name property.
                    OutputQueueComboBox.DisplayMember = "Name";
                    OutputQueueComboBox.ValueMember = "ProcessingQueueId";

                    if (SelectedQueue != null)
                    {
                        OutputQueueComboBox.SelectedItem = SelectedQueue;

                        if (SelectedQueueLocked)
                        {
                            // Do not allow a different queue selected, export to queue should only allow one queue to send the file to.
                            EnableQueue = false;
                        }
                    }
                }
                else
                {
                    EnableQueue = false;
                }
            }
        }

        protected virtual void ToggleControlAvailability()
        {
            OutputQueueComboBox.Enabled = EnableQueue;
            OutputFilenameTextBox.Enabled = EnableSaveToDisk;
            OutputFilenameBrowseFileButton.Enabled = EnableSaveToDisk;
        }
        #endregion Protected Member Methods

        #region Public Member Methods

        public ExportQueueSelectionFormResult ShowDialog()
        {
            // base.ShowDialog runs first because arguments are evaluated left to right, so the
            // radio states are read after the dialog closes.
            return new ExportQueueSelectionFormResult(
                base.ShowDialog(),
                QueueRadioButton.Checked ? SelectedQueue : null,
                FileRadioButton.Checked ? OutputFilename : null);
        }

        #endregion Public Member Methods

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cboOutputQueue = new Framework.Controls.NStandardCombo();
            lblOutputQueue = new Framework.Controls.NLabel();
            lblFileName = new Framework.Controls.NLabel();
            txtOutputFilename = new TextBox();
            btnBrowse = new Button();
            radQueue = new RadioButton();
            radFile = new RadioButton();
            btnExport = new Framework.Controls.NButton();
            btnCancel = new Framework.Controls.NButton();
            sfdSaveFileDialog = new SaveFileDialog();
            SuspendLayout();
            // 
            // cboOutputQueue
            // 
            cboOutputQueue.AssociatedLabel = null;
            cboOutputQueue.DrawMode = DrawMode.OwnerDrawFixed;
            cboOutputQueue.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOutputQueue.FormattingEnabled = true;
            cboOutputQueue.IsDirty = false;
            cboOutputQueue.Location = new Point(95, 12);
            cboOutputQueue.Name = "cboOutputQueue";
            cboOutputQueue.Required = false;
            cboOutputQueue.Size = new Size(303, 21);
            cboOutputQueue.TabIndex = 0;
            // 
            // lblOutputQueue
            // 
            lblOutputQueue.AssociatedLabel = null;
            lblOutputQueue.AutoSize = true;
            lblOutputQueue.IsDataLabel = false;
            lblOutputQueue.Location = new Point(12, 15);
            lblOutputQueue.Name = "lblOutputQueue";
            lblOutputQueue.Required = false;
            lblOutputQueue.Size = new Size(77, 13);
            lblOutputQueue.TabIndex = 1;
            lblOutputQueue.Text = "Output Queue:";
            // 
            // lblFileName
            // 
            lblFileName.AssociatedLabel = null;
            lblFileName.AutoSize = true;
            lblFileName.IsDataLabel = false;
            lblFileName.Location = new Point(12, 46);
            lblFileName.Name = "lblFileName";
            lblFileName.Required = false;
            lblFileName.Size = new Size(26, 13);
            lblFileName.TabIndex = 2;
            lblFileName.Text = "File:";
            // 
            // txtOutputFilename
            // 
            txtOutputFilename.Location = new Point(95, 43);
            txtOutputFilename.Name = "txtOutputFilename";
            txtOutputFilename.Size = new Size(222, 20);
            txtOutputFilename.TabIndex = 3;
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new Point(323, 41);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(75, 23);
            btnBrowse.TabIndex = 4;
            btnBrowse.Text = "Browse...";
            btnBrowse.UseVisualStyleBackColor = true;
            // 
            // radQueue
            // 
            radQueue.AutoSize = true;
            radQueue.Location = new Point(157, 82);
            radQueue.Name = "radQueue";
            radQueue.Size = new Size(137, 17);
            radQueue.TabIndex = 5;
            radQueue.TabStop = true;
            radQueue.Text = "Export to Output Queue";
            radQueue.UseVisualStyleBackColor = true;
            // 
            // radFile
            // 
            radFile.AutoSize = true;
            radFile.Location = new Point(157, 106);
            radFile.Name = "radFile";
            radFile.Size = new Size(86, 17);
            radFile.TabIndex = 6;
            radFile.TabStop = true;
            radFile.Text = "Export to File";
            radFile.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            btnExport.AssociatedLabel = null;
            btnExport.AssociatedMenuName = null;
            btnExport.ButtonFunction = default(Framework.Controls.NButton.ButtonType);
            btnExport.FlatStyle = FlatStyle.System;
            btnExport.Location = new Point(138, 134);
            btnExport.Name = "btnExport";
            btnExport.Required = false;
            btnExport.Size = new Size(75, 23);
            btnExport.TabIndex = 7;
            btnExport.Text = "Export";
            btnExport.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            btnCancel.AssociatedLabel = null;
            btnCancel.AssociatedMenuName = null;
            btnCancel.ButtonFunction = default(Framework.Controls.NButton.ButtonType);
            btnCancel.FlatStyle = FlatStyle.System;
            btnCancel.Location = new Point(219, 134);
            btnCancel.Name = "btnCancel";
            btnCancel.Required = false;
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // ExportQueueSelectionForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(410, 169);
            Controls.Add(btnCancel);
            Controls.Add(btnExport);
            Controls.Add(radFile);
            Controls.Add(radQueue);
            Controls.Add(btnBrowse);
            Controls.Add(txtOutputFilename);
            Controls.Add(lblFileName);
            Controls.Add(lblOutputQueue);
            Controls.Add(cboOutputQueue);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "ExportQueueSelectionForm";
            Text = "Export File";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Windows Form Designer generated code

        #region Member Structures

        public struct ExportQueueSelectionFormResult
        {
            /// <summary>
            /// Chaining to this() zero-initialises the struct so its auto-properties can be
            /// assigned inside the constructor.
            /// </summary>
            public ExportQueueSelectionFormResult(
                DialogResult result,
                ProcessingQueue selectedQueue,
                string fileName)
                : this()
            {
                DialogResult = result;

                // Don't return selections if the form was cancelled.
                if (result != DialogResult.Cancel)
                {
                    SelectedQueue = selectedQueue;
                    Filename = fileName;
                }
            }

            public ProcessingQueue SelectedQueue { get; private set; }

            public string Filename { get; private set; }

            public DialogResult DialogResult { get; private set; }

            public bool SelectionValid
            {
                get
                {
                    // Example traces: queue only, file only, or both give true; neither with
                    // Cancel gives true; neither with OK gives false, which is the only false
                    // outcome.
                    return ((SelectedQueue == null && !string.IsNullOrWhiteSpace(Filename))
                    || (SelectedQueue != null && string.IsNullOrWhiteSpace(Filename))
                    || (SelectedQueue != null && !string.IsNullOrWhiteSpace(Filename))
                    || (SelectedQueue == null && string.IsNullOrWhiteSpace(Filename) && DialogResult == DialogResult.Cancel));
                }

            }
        }

        #endregion Member Structures
    }
}

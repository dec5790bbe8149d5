/*
 * Shows a fixed-size modal dialog that lists boolean label options for each label type, reading
 * and writing them through stored procedures on a remote data service. Display takes the host
 * form, binds the type combo from its code tables, maps the ten designer panels into panelArray,
 * hooks the selection handler, applies save permission and opens the dialog. Each selection clears
 * the panels, fetches the option rows for the new type and builds one checkbox per checkbox row,
 * pairing controlArray[i] with panelArray[i]. A user edit reveals the Save button, which acts as
 * the pending-changes flag. SaveData then writes every loaded checkbox back, from the Save button,
 * a type switch or Close.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;
using System.Reflection;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;

namespace Solsalio.Client
{
    /// <summary>
    /// Label Preferences
    /// </summary>
    internal class LabelPreferences : System.Windows.Forms.Form
    {
        private NGroupBox grpLabelPreferences;
        private NPanel nPanel8;
        private NLabel nLabel8;
        private NPanel nPanel7;
        private NLabel nLabel7;
        private NPanel nPanel6;
        private NLabel nLabel6;
        private NPanel nPanel5;
        private NLabel nLabel5;
        private NPanel nPanel4;
        private NLabel nLabel4;
        private NPanel nPanel3;
        private NLabel nLabel3;
        private NPanel nPanel2;
        private NLabel nLabel2;
        private NPanel nPanel1;
        /// <summary>
        /// Set in Display from the host form's application object. LoadCombos binds the type list
        /// from it, so it must be assigned first.
        /// </summary>
        private global::Tortara.Framework.Common.CodeTable ctCodeTables;
        private NLabel nLabel1;
        private NButton btnSave;
        /// <summary>
        /// Backs MainSDIForm and stays null until Display runs. applySecurity and the close and
        /// selection handlers read its security collection, so none of them can work before
        /// Display.
        /// </summary>
        private MainForm _mainForm;
        /// <summary>
        /// Reset to 0 in Display and incremented once per checkbox built in CreateControls.
        /// ClearControls leaves it unchanged, so it counts checkboxes built since the dialog
        /// opened, not those shown now.
        /// </summary>
        private int contCount;
        private NButton btnClose;
        /// <summary>
        /// Passed with each method's CLASS_METHOD into every TortaraException and call stack frame,
        /// so reported errors name this class.
        /// </summary>
        private String CLASS_NAME = "LabelPreferences";
        private NPanel nPanel10;
        private NLabel nLabel10;
        private NPanel nPanel9;
        private NLabel nLabel9;
        /// <summary>
        /// Slot i holds the checkbox built from result row i, or null when that row built no
        /// control. SaveData and ClearControls skip null slots, and the length of 10 matches
        /// panelArray.
        /// </summary>
        private System.Windows.Forms.Control[] controlArray = new System.Windows.Forms.Control[10];
        /// <summary>
        /// Filled by Display in screen order. CreateControls and ClearControls index it directly,
        /// so they need Display to have run first.
        /// </summary>
        private NPanel[] panelArray = new NPanel[10];
        private NStandardCombo cboPreferences;
        /// <summary>
        /// Replaced on each RetrieveData call. CreateControls reads only its first table, one row
        /// per option, using the columns control_type, id, label_pref_value and
        /// label_pref_description.
        /// </summary>
        private System.Data.DataSet ds = new System.Data.DataSet();
        private string ServerName = "";
        private String paramLabel = "";
        private String Value;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// True from the start of RetrieveData until CreateControls has finished. While it is true,
        /// checkbox changes are not marked dirty and the selection handler skips its save prompt.
        /// </summary>
        private bool bIsLoading;

        /// <summary>
        /// Main Constructor
        /// </summary>
        public LabelPreferences()
        {
            // Builds only the designer controls. The host form, code tables and panel mapping are
            // set later by Display, which must be called before the dialog can be used.
            InitializeComponent();
        }

        /// <summary>
        /// Stores the server name. Nothing shown in this class reads it.
        /// </summary>
        public LabelPreferences(string serverName)
        {
            InitializeComponent();
            ServerName = "";
            ServerName = serverName;

        }

        /// <summary>
        /// Set only by Display in this class, by casting the SdiForm it receives.
        /// </summary>
        protected MainForm MainSDIForm
        {
            set { _mainForm = value; }
            get { return _mainForm; }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Form Designer support - do not modify the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelPreferences));
            this.grpLabelPreferences = new Tortara.Framework.Controls.NGroupBox();
            this.nPanel10 = new Tortara.Framework.Controls.NPanel();
            this.nLabel10 = new Tortara.Framework.Controls.NLabel();
            this.nPanel9 = new Tortara.Framework.Controls.NPanel();
            this.nLabel9 = new Tortara.Framework.Controls.NLabel();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.nPanel8 = new Tortara.Framework.Controls.NPanel();
            this.nLabel8 = new Tortara.Framework.Controls.NLabel();
            this.nPanel4 = new Tortara.Framework.Controls.NPanel();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.nPanel7 = new Tortara.Framework.Controls.NPanel();
            this.nLabel7 = new Tortara.Framework.Controls.NLabel();
            this.nPanel6 = new Tortara.Framework.Controls.NPanel();
            this.nLabel6 = new Tortara.Framework.Controls.NLabel();
            this.nPanel5 = new Tortara.Framework.Controls.NPanel();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.nPanel3 = new Tortara.Framework.Controls.NPanel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.nPanel2 = new Tortara.Framework.Controls.NPanel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.cboPreferences = new Tortara.Framework.Controls.NStandardCombo();
            this.label1 = new System.Windows.Forms.Label();
            this.grpLabelPreferences.SuspendLayout();
            this.nPanel10.SuspendLayout();
            this.nPanel9.SuspendLayout();
            this.nPanel8.SuspendLayout();
            this.nPanel4.SuspendLayout();
            this.nPanel7.SuspendLayout();
            this.nPanel6.SuspendLayout();
            this.nPanel5.SuspendLayout();
            this.nPanel3.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.nPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLabelPreferences
            // 
            this.grpLabelPreferences.AssociatedLabel = null;
            this.grpLabelPreferences.CanGrowHorizontally = false;
            this.grpLabelPreferences.CanGrowVertically = false;
            this.grpLabelPreferences.Controls.Add(this.nPanel10);
            this.grpLabelPreferences.Controls.Add(this.nPanel9);
            this.grpLabelPreferences.Controls.Add(this.btnClose);
            this.grpLabelPreferences.Controls.Add(this.btnSave);
            this.grpLabelPreferences.Controls.Add(this.nPanel8);
            this.grpLabelPreferences.Controls.Add(this.nPanel4);
            this.grpLabelPreferences.Controls.Add(this.nPanel7);
            this.grpLabelPreferences.Controls.Add(this.nPanel6);
            this.grpLabelPreferences.Controls.Add(this.nPanel5);
            this.grpLabelPreferences.Controls.Add(this.nPanel3);
            this.grpLabelPreferences.Controls.Add(this.nPanel2);
            this.grpLabelPreferences.Controls.Add(this.nPanel1);
            this.grpLabelPreferences.FixedHeight = 0D;
            this.grpLabelPreferences.FixedWidth = 0D;
            this.grpLabelPreferences.HeightFactor = 1D;
            this.grpLabelPreferences.Location = new System.Drawing.Point(12, 39);
            this.grpLabelPreferences.Name = "grpLabelPreferences";
            this.grpLabelPreferences.Required = false;
            this.grpLabelPreferences.Size = new System.Drawing.Size(368, 357);
            this.grpLabelPreferences.TabIndex = 0;
            this.grpLabelPreferences.TabStop = false;
            this.grpLabelPreferences.Text = "Preference Types:";
            this.grpLabelPreferences.WidthFactor = 1D;
            // 
            // nPanel10
            // 
            this.nPanel10.BackColor = System.Drawing.Color.Transparent;
            this.nPanel10.CanGrowHorizontally = false;
            this.nPanel10.CanGrowVertically = false;
            this.nPanel10.Controls.Add(this.nLabel10);
            this.nPanel10.FixedHeight = 0D;
            this.nPanel10.FixedWidth = 0D;
            this.nPanel10.HeightFactor = 1D;
            this.nPanel10.Location = new System.Drawing.Point(12, 298);
            this.nPanel10.Name = "nPanel10";
            this.nPanel10.Size = new System.Drawing.Size(350, 25);
            this.nPanel10.TabIndex = 43;
            this.nPanel10.WidthFactor = 1D;
            // 
            // nLabel10
            // 
            this.nLabel10.AssociatedLabel = null;
            this.nLabel10.AutoSize = true;
            this.nLabel10.IsDataLabel = false;
            this.nLabel10.Location = new System.Drawing.Point(10, 5);
            this.nLabel10.Name = "nLabel10";
            this.nLabel10.Required = false;
            this.nLabel10.Size = new System.Drawing.Size(0, 13);
            this.nLabel10.TabIndex = 10;
            // 
            // nPanel9
            // 
            this.nPanel9.BackColor = System.Drawing.Color.Transparent;
            this.nPanel9.CanGrowHorizontally = false;
            this.nPanel9.CanGrowVertically = false;
            this.nPanel9.Controls.Add(this.nLabel9);
            this.nPanel9.FixedHeight = 0D;
            this.nPanel9.FixedWidth = 0D;
            this.nPanel9.HeightFactor = 1D;
            this.nPanel9.Location = new System.Drawing.Point(12, 267);
            this.nPanel9.Name = "nPanel9";
            this.nPanel9.Size = new System.Drawing.Size(350, 25);
            this.nPanel9.TabIndex = 42;
            this.nPanel9.WidthFactor = 1D;
            // 
            // nLabel9
            // 
            this.nLabel9.AssociatedLabel = null;
            this.nLabel9.AutoSize = true;
            this.nLabel9.IsDataLabel = false;
            this.nLabel9.Location = new System.Drawing.Point(10, 5);
            this.nLabel9.Name = "nLabel9";
            this.nLabel9.Required = false;
            this.nLabel9.Size = new System.Drawing.Size(0, 13);
            this.nLabel9.TabIndex = 10;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Exit;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(287, 328);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 41;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.Enabled = false;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(202, 328);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 40;
            this.btnSave.Text = "&Save";
            this.btnSave.Visible = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // nPanel8
            // 
            this.nPanel8.BackColor = System.Drawing.Color.Transparent;
            this.nPanel8.CanGrowHorizontally = false;
            this.nPanel8.CanGrowVertically = false;
            this.nPanel8.Controls.Add(this.nLabel8);
            this.nPanel8.FixedHeight = 0D;
            this.nPanel8.FixedWidth = 0D;
            this.nPanel8.HeightFactor = 1D;
            this.nPanel8.Location = new System.Drawing.Point(12, 236);
            this.nPanel8.Name = "nPanel8";
            this.nPanel8.Size = new System.Drawing.Size(350, 25);
            this.nPanel8.TabIndex = 38;
            this.nPanel8.WidthFactor = 1D;
            // 
            // nLabel8
            // 
            this.nLabel8.AssociatedLabel = null;
            this.nLabel8.AutoSize = true;
            this.nLabel8.IsDataLabel = false;
            this.nLabel8.Location = new System.Drawing.Point(10, 5);
            this.nLabel8.Name = "nLabel8";
            this.nLabel8.Required = false;
            this.nLabel8.Size = new System.Drawing.Size(0, 13);
            this.nLabel8.TabIndex = 10;
            // 
            // nPanel4
            // 
            this.nPanel4.BackColor = System.Drawing.Color.Transparent;
            this.nPanel4.CanGrowHorizontally = false;
            this.nPanel4.CanGrowVertically = false;
            this.nPanel4.Controls.Add(this.nLabel4);
            this.nPanel4.FixedHeight = 0D;
            this.nPanel4.FixedWidth = 0D;
            this.nPanel4.HeightFactor = 1D;
            this.nPanel4.Location = new System.Drawing.Point(12, 112);
            this.nPanel4.Name = "nPanel4";
            this.nPanel4.Size = new System.Drawing.Size(350, 25);
            this.nPanel4.TabIndex = 34;
            this.nPanel4.WidthFactor = 1D;
            // 
            // nLabel4
            // 
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.AutoSize = true;
            this.nLabel4.IsDataLabel = false;
            this.nLabel4.Location = new System.Drawing.Point(10, 5);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(0, 13);
            this.nLabel4.TabIndex = 10;
            // 
            // nPanel7
            // 
            this.nPanel7.BackColor = System.Drawing.Color.Transparent;
            this.nPanel7.CanGrowHorizontally = false;
            this.nPanel7.CanGrowVertically = false;
            this.nPanel7.Controls.Add(this.nLabel7);
            this.nPanel7.FixedHeight = 0D;
            this.nPanel7.FixedWidth = 0D;
            this.nPanel7.HeightFactor = 1D;
            this.nPanel7.Location = new System.Drawing.Point(12, 205);
            this.nPanel7.Name = "nPanel7";
            this.nPanel7.Size = new System.Drawing.Size(350, 25);
            this.nPanel7.TabIndex = 37;
            this.nPanel7.WidthFactor = 1D;
            // 
            // nLabel7
            // 
            this.nLabel7.AssociatedLabel = null;
            this.nLabel7.AutoSize = true;
            this.nLabel7.IsDataLabel = false;
            this.nLabel7.Location = new System.Drawing.Point(10, 5);
            this.nLabel7.Name = "nLabel7";
            this.nLabel7.Required = false;
            this.nLabel7.Size = new System.Drawing.Size(0, 13);
            this.nLabel7.TabIndex = 10;
            // 
            // nPanel6
            // 
            this.nPanel6.BackColor = System.Drawing.Color.Transparent;
            this.nPanel6.CanGrowHorizontally = false;
            this.nPanel6.CanGrowVertically = false;
            this.nPanel6.Controls.Add(this.nLabel6);
            this.nPanel6.FixedHeight = 0D;
            this.nPanel6.FixedWidth = 0D;
            this.nPanel6.HeightFactor = 1D;
            this.nPanel6.Location = new System.Drawing.Point(12, 174);
            this.nPanel6.Name = "nPanel6";
            this.nPanel6.Size = new System.Drawing.Size(350, 25);
            this.nPanel6.TabIndex = 36;
            this.nPanel6.WidthFactor = 1D;
            // 
            // nLabel6
            // 
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.AutoSize = true;
            this.nLabel6.IsDataLabel = false;
            this.nLabel6.Location = new System.Drawing.Point(10, 5);
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            this.nLabel6.Size = new System.Drawing.Size(0, 13);
            this.nLabel6.TabIndex = 10;
            // 
            // nPanel5
            // 
            this.nPanel5.BackColor = System.Drawing.Color.Transparent;
            this.nPanel5.CanGrowHorizontally = false;
            this.nPanel5.CanGrowVertically = false;
            this.nPanel5.Controls.Add(this.nLabel5);
            this.nPanel5.FixedHeight = 0D;
            this.nPanel5.FixedWidth = 0D;
            this.nPanel5.HeightFactor = 1D;
            this.nPanel5.Location = new System.Drawing.Point(12, 143);
            this.nPanel5.Name = "nPanel5";
            this.nPanel5.Size = new System.Drawing.Size(350, 25);
            this.nPanel5.TabIndex = 35;
            this.nPanel5.WidthFactor = 1D;
            // 
            // nLabel5
            // 
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.AutoSize = true;
            this.nLabel5.IsDataLabel = false;
            this.nLabel5.Location = new System.Drawing.Point(10, 5);
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            this.nLabel5.Size = new System.Drawing.Size(0, 13);
            this.nLabel5.TabIndex = 10;
            // 
            // nPanel3
            // 
            this.nPanel3.BackColor = System.Drawing.Color.Transparent;
            this.nPanel3.CanGrowHorizontally = false;
            this.nPanel3.CanGrowVertically = false;
            this.nPanel3.Controls.Add(this.nLabel3);
            this.nPanel3.FixedHeight = 0D;
            this.nPanel3.FixedWidth = 0D;
            this.nPanel3.HeightFactor = 1D;
            this.nPanel3.Location = new System.Drawing.Point(12, 81);
            this.nPanel3.Name = "nPanel3";
            this.nPanel3.Size = new System.Drawing.Size(350, 25);
            this.nPanel3.TabIndex = 33;
            this.nPanel3.WidthFactor = 1D;
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.AutoSize = true;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(10, 5);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(0, 13);
            this.nLabel3.TabIndex = 10;
            // 
            // nPanel2
            // 
            this.nPanel2.BackColor = System.Drawing.Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.nLabel2);
            this.nPanel2.FixedHeight = 0D;
            this.nPanel2.FixedWidth = 0D;
            this.nPanel2.HeightFactor = 1D;
            this.nPanel2.Location = new System.Drawing.Point(12, 50);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Size = new System.Drawing.Size(350, 25);
            this.nPanel2.TabIndex = 32;
            this.nPanel2.WidthFactor = 1D;
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.AutoSize = true;
            this.nLabel2.IsDataLabel = false;
            this.nLabel2.Location = new System.Drawing.Point(10, 5);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(0, 13);
            this.nLabel2.TabIndex = 10;
            // 
            // nPanel1
            // 
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.nLabel1);
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(12, 19);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Size = new System.Drawing.Size(350, 25);
            this.nPanel1.TabIndex = 31;
            this.nPanel1.WidthFactor = 1D;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(10, 5);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(0, 13);
            this.nLabel1.TabIndex = 11;
            // 
            // cboPreferences
            // 
            this.cboPreferences.AssociatedLabel = null;
            this.cboPreferences.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPreferences.FormattingEnabled = true;
            this.cboPreferences.IsDirty = false;
            this.cboPreferences.Location = new System.Drawing.Point(87, 6);
            this.cboPreferences.Name = "cboPreferences";
            this.cboPreferences.Required = false;
            this.cboPreferences.Size = new System.Drawing.Size(210, 21);
            this.cboPreferences.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Label Type:";
            // 
            // LabelPreferences
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(394, 424);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboPreferences);
            this.Controls.Add(this.grpLabelPreferences);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(400, 450);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 450);
            this.Name = "LabelPreferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Label Preferences";
            this.grpLabelPreferences.ResumeLayout(false);
            this.nPanel10.ResumeLayout(false);
            this.nPanel10.PerformLayout();
            this.nPanel9.ResumeLayout(false);
            this.nPanel9.PerformLayout();
            this.nPanel8.ResumeLayout(false);
            this.nPanel8.PerformLayout();
            this.nPanel4.ResumeLayout(false);
            this.nPanel4.PerformLayout();
            this.nPanel7.ResumeLayout(false);
            this.nPanel7.PerformLayout();
            this.nPanel6.ResumeLayout(false);
            this.nPanel6.PerformLayout();
            this.nPanel5.ResumeLayout(false);
            this.nPanel5.PerformLayout();
            this.nPanel3.ResumeLayout(false);
            this.nPanel3.PerformLayout();
            this.nPanel2.ResumeLayout(false);
            this.nPanel2.PerformLayout();
            this.nPanel1.ResumeLayout(false);
            this.nPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes controls and variables and shows the dialog
        /// </summary>
        public void Display(SdiForm SDIForm)
        {
            // Name recorded in the error frame if any step below fails.
            string CLASS_METHOD = "Display()";

            try
            {
                // If SDIForm is not a MainForm, the cast throws InvalidCastException, which the
                // general catch below reports through Error.Show.
                MainSDIForm = (MainForm)SDIForm;
                // Read before LoadCombos, which binds the type combo from these code tables.
                ctCodeTables = MainSDIForm.appObject.CodeTables;
                // Resets the checkbox count each time the dialog is displayed.
                contCount = 0;
                // Panels are mapped in screen order. nPanel1 sits at Y 19 and each next panel 31
                // pixels lower, up to nPanel10 at Y 298, so result row i appears in the i-th row
                // from the top.
                panelArray[0] = nPanel1;
                panelArray[1] = nPanel2;
                panelArray[2] = nPanel3;
                panelArray[3] = nPanel4;
                panelArray[4] = nPanel5;
                panelArray[5] = nPanel6;
                panelArray[6] = nPanel7;
                panelArray[7] = nPanel8;
                panelArray[8] = nPanel9;
                panelArray[9] = nPanel10;
                // Must run after ctCodeTables is assigned above, or there is no code table to bind
                // the combo from.
                LoadCombos();
                // Attached only after LoadCombos, so binding the code table and resetting
                // SelectedIndex to -1 do not trigger a reload before the form is shown.
                cboPreferences.SelectedIndexChanged += new EventHandler(cboPreferences_SelectedIndexChanged);
                // Must follow the MainSDIForm assignment, because it reads the security collection
                // through it.
                applySecurity();
                // Modal call. Display returns only after the dialog closes.
                ShowDialog();
            }
            catch (TortaraException NexcepX)
            {
                // TortaraException already carries context, so only this frame is added to its
                // stack. Other exceptions are wrapped below with the class and method name. Helper
                // methods rethrow, while event handlers and Display report through Error.Show.
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(NexcepX);
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                Error.Show(NexcepX);
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                Error.Show(NexcepX);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// applySecurity Method
        /// </summary>		
        private void applySecurity()
        {
            string CLASS_METHOD = "applySecurity";
            // The same HasSavePermission(1, 130) call also appears in the selection and close
            // handlers, so a change to the permission check has to be made in all three places.
            try
            {
                // Save permission only enables the button. Visibility is controlled separately by
                // the dirty state, and the designer starts the button hidden and disabled.
                btnSave.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(1, 130);

            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw NexcepX;
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                throw NexcepX;
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                throw NexcepX;
            }
        }           

        /// <summary>
        /// Loads the option rows for the selected label type and rebuilds the checkboxes.
        /// </summary>
        private void RetrieveData()
        {
            string CLASS_METHOD = "RetrieveData";
            try
            {
                // Stays true while CreateControls sets Checked from stored values, so
                // NCheckBox_CheckStateChanged does not treat loaded values as user edits.
                bIsLoading = true;
                // A new parameter list is built for every call, so no parameter carries over from
                // an earlier selection.
                ArrayList arrayParameters = new ArrayList();

                // Convert.ToInt32 turns a null SelectedValue into 0, so with no type selected the
                // procedure is still called, with a label type id of 0.
                arrayParameters.Add(global::Tortara.Framework.Common.CommonMethods.CreateParamObject("@label_pref_type_id", SqlDbType.Int, 10,
                    ParameterDirection.Input, Convert.ToInt32(cboPreferences.SelectedValue)));

                // Blocks the UI thread until the remote call finishes. The `as` cast leaves ds
                // null if the result is not a DataSet, and CreateControls then fails on
                // ds.Tables[0].
                ds = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("label_preference_retreive_p", false, arrayParameters)).Result as System.Data.DataSet;
                // Must run after ds is assigned, since it reads the rows from ds.Tables[0].
                CreateControls();
                // Reached only when loading succeeds. On an exception the catch blocks below
                // rethrow without resetting the flag.
                bIsLoading = false;
            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw NexcepX;
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                throw NexcepX;
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                throw NexcepX;
            }
        }

        /// <summary>
        /// Builds one checkbox per returned row inside the fixed designer panels, in row order.
        /// </summary>
        private void CreateControls()
        {
            string CLASS_METHOD = "CreateControls";
            try
            {
                // Row i uses slot i of both controlArray and panelArray, and both hold 10 entries.
                // An eleventh row throws IndexOutOfRangeException, which is wrapped and rethrown.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // The controls are built into this program's one assembly, the one that holds NCheckBox.
                    System.Reflection.Assembly loadAssembly = typeof(NCheckBox).Assembly;
                    // Only rows whose control_type is exactly this type name get a control. Any
                    // other row leaves slot i empty and its panel blank, and contCount does not
                    // count it.
                    if (ds.Tables[0].Rows[i]["control_type"].ToString() == "Tortara.Framework.Controls.NCheckBox")
                    {
                        // The type name was just matched, so this creates an NCheckBox through its
                        // parameterless constructor. The cast to Control lets the slot hold it.
                        controlArray[i] = (System.Windows.Forms.Control)loadAssembly.CreateInstance(ds.Tables[0].Rows[i]["control_type"].ToString());
                        controlArray[i].Tag = "NCheckBox";
                        // Name carries the row id as text. SaveData converts it back with
                        // Convert.ToInt32 for @id, so the id must stay numeric.
                        controlArray[i].Name = ds.Tables[0].Rows[i]["id"].ToString();
                        ((NCheckBox)controlArray[i]).CheckStateChanged += new EventHandler(NCheckBox_CheckStateChanged);
                        // label_pref_value must read as "True" or "False" in any case, otherwise
                        // Convert.ToBoolean throws FormatException.
                        if (Convert.ToBoolean(ds.Tables[0].Rows[i]["label_pref_value"].ToString()))
                        {
                            ((NCheckBox)controlArray[i]).Checked = true;
                        }
                        else
                        {
                            ((NCheckBox)controlArray[i]).Checked = false;
                        }
                        // A 200-by-20 control placed at X 250 ends at X 450, so only its first 100
                        // pixels fall inside the 350-pixel-wide panel. No caption is set on it,
                        // because the description goes in the panel's label.
                        controlArray[i].Width = 200;
                        controlArray[i].Height = 20;
                        // Declared inside the loop, so it is 30 again for every row and every
                        // checkbox gets the same Y within its panel. The panels themselves provide
                        // the vertical spacing between rows.
                        int cntr = 30;
                        // The Y offset is (30 - 20) / 2 = 5, which lines up with the label's Y of
                        // 5 inside each 25-pixel-high panel. The label sits at X 10 and the
                        // checkbox at X 250.
                        controlArray[i].Location = new System.Drawing.Point(250, (cntr - controlArray[i].Height) / 2);
                        cntr += 30;
                        controlArray[i].Visible = true;
                        // Adding the checkbox to panel i makes it show in row i. ClearControls
                        // later removes it from the same panel through panelArray[i].
                        panelArray[i].Controls.Add(controlArray[i]);
                        // Controls[0] is the panel's description label from the designer. The
                        // checkbox is added after it, so index 0 still refers to the label.
                        panelArray[i].Controls[0].Text = ds.Tables[0].Rows[i]["label_pref_description"].ToString();
                        // Counts only rows that actually built a checkbox.
                        contCount++;
                    }
                }
            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw NexcepX;
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                throw NexcepX;
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                throw NexcepX;
            }
        }

        /// <summary>
        /// Hooked to each checkbox's CheckStateChanged in CreateControls. Setting Checked from a
        /// stored true value also raises the event, which is why the bIsLoading test comes first.
        /// </summary>
        private void NCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            string CLASS_METHOD = "NCheckBox_CheckStateChanged";
            try
            {
                if (!bIsLoading)
                {
                    ((NCheckBox)sender).IsDirty = true;
                    // Showing the button marks the form as having pending changes. This state is
                    // checked before switching type and before closing.
                    btnSave.Visible = true;
                    // Permission is read again on each edit, so the Enabled state follows the
                    // current security collection.
                    applySecurity();
                }
            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(NexcepX);
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                Error.Show(NexcepX);
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                Error.Show(NexcepX);
            }
        }
        
        /// <summary>
        /// Detaches the checkboxes from their panels and empties their controlArray slots.
        /// </summary>
        private void ClearControls()
        {
            string CLASS_METHOD = "ClearControls";
            try
            {
                // Walks all 10 slots rather than the last row count, so every checkbox from the
                // previous type is removed however many rows it had.
                for (int i = 0; i < 10; i++)
                {
                    if (controlArray[i] != null)
                    {
                        controlArray[i].Text = "";
                        controlArray[i].Visible = false;
                        // Controls[0] of the panel is its designer label, the same one
                        // CreateControls fills with the description.
                        panelArray[i].Controls[0].Text = "";
                        // Taking the checkbox out of the panel frees the row for the next label
                        // type's options. The label text is blanked as well so no stale
                        // description is left showing.
                        panelArray[i].Controls.Remove(controlArray[i]);
                        // A null slot is skipped by SaveData and by the next ClearControls, and
                        // CreateControls can fill it again.
                        controlArray[i] = null;
                    }
                }
            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw NexcepX;
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                throw NexcepX;
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                throw NexcepX;
            }
        }

        /// <summary>
        /// Asks whether to save pending changes for the previous type, then loads the options for
        /// the newly selected type.
        /// </summary>
        private void cboPreferences_SelectedIndexChanged(object sender, EventArgs e)
        {
            string CLASS_METHOD = "cboPreferences_SelectedIndexChanged";
            try
            {
                if (!bIsLoading)
                {
                    // A SelectedValue of 0 or less skips the save prompt, but the controls are
                    // still cleared and reloaded below.
                    if (Convert.ToInt32(cboPreferences.SelectedValue) > 0)
                    {
                        // contCount is nonzero once any checkbox has been built since Display. The
                        // first selection after opening, when nothing has been built yet,
                        // therefore never prompts.
                        if (contCount != 0)
                        {
                            // A visible Save button is the form's only marker of unsaved checkbox
                            // changes. It is hidden again on every path here, so the next type
                            // starts clean.
                            if (btnSave.Visible)
                            {
                                // Without save permission, pending changes are dropped silently
                                // with no prompt.
                                if (MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(1, 130))
                                {
                                    if (MessageBox.Show("Do you want to Save the Changes?", "Save Changes?",
                                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                                    {
                                        // Runs before ClearControls below, so controlArray still
                                        // holds the previous type's checkboxes and their row ids.
                                        // The combo already shows the new type, but the writes go
                                        // to the previous type's rows.
                                        SaveData();
                                        // If SaveData throws, this message, the clearing and the
                                        // reload are all skipped. The old checkboxes then stay in
                                        // place under the new combo selection.
                                        MessageBox.Show("Label Preference Saved Successfully.");
                                        btnSave.Visible = false;
                                    }
                                    else
                                    {
                                        btnSave.Visible = false;
                                    }
                                }
                                else
                                {
                                    btnSave.Visible = false;
                                }
                            }
                        }
                    }
                }
                // Runs on every selection change, including while bIsLoading is true, so the
                // panels always show the currently selected type.
                ClearControls();
                // Must follow ClearControls, because CreateControls adds into the same panels and
                // slots. Without the clearing, the old checkbox would stay in each panel beside
                // the new one.
                RetrieveData();
            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(NexcepX);
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                Error.Show(NexcepX);
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                Error.Show(NexcepX);
            }
        }

        private void LoadCombos()
        {
            string CLASS_METHOD = "LoadCombos";

            try
            {
                // Binds from ctCodeTables, which Display sets just before calling this method. A
                // fresh item collection is passed on every call.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPreferences, 98);
                // Starts with no label type selected, so no options load until the user picks one.
                cboPreferences.SelectedIndex = -1;
            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw NexcepX;
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                throw NexcepX;
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                throw NexcepX;
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            string CLASS_METHOD = "btnClose_Click";
            try
            {
                // A visible Save button means an edit has not been saved since the last load or
                // save.
                if (btnSave.Visible)
                {
                    // Without save permission the dialog closes and pending edits are dropped with
                    // no prompt.
                    if (MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission(1, 130))
                    {
                        if (MessageBox.Show("Do you want to Save the Changes?", "Save Changes?",
                            MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // Unlike the Save button and the type switch, saving on close shows no
                            // success message before the form closes.
                            SaveData();
                            btnSave.Visible = false;
                            // If SaveData throws, this Close is not reached. The error is shown
                            // and the dialog stays open with the Save button still visible.
                            Close();
                        }
                        else
                        {
                            // Answering No closes without writing, and the unsaved checkbox states
                            // are discarded.
                            Close();
                        }
                    }
                    else
                    {
                        Close();
                    }
                }
                else
                {
                    Close();
                }
            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(NexcepX);
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                Error.Show(NexcepX);
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                Error.Show(NexcepX);
            }
            
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string CLASS_METHOD = "btnSave_Click";
            try
            {
                // The button is visible only after an edit and enabled only with save permission,
                // so a click reaches here only for a user allowed to save.
                SaveData();
                MessageBox.Show("Label Preference Saved Successfully.");
                // If SaveData throws, these lines are skipped and the button stays visible, so the
                // changes still count as pending.
                btnSave.Visible = false;
            }
            catch (TortaraException NexcepX)
            {
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(NexcepX);
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                Error.Show(NexcepX);
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                Error.Show(NexcepX);
            }
        }

        /// <summary>
        /// Writes every loaded checkbox state back as the text "true" or "false".
        /// </summary>
        private void SaveData()
        {
            string CLASS_METHOD = "SaveData";
            try
            {
                // Iterates all 10 slots and skips empty ones below, so the number of update calls
                // equals the number of checkboxes loaded.
                for (int i = 0; i < controlArray.Length; i++)
                {
                    // A new list per slot, so each update call carries only that checkbox's @id
                    // and @preference_value.
                    ArrayList arrayParameters = new ArrayList();
                    if (controlArray[i] != null)
                    {
                        // Compares the exact runtime type name, so a subclass of NCheckBox would
                        // not match here.
                        if (controlArray[i].GetType().ToString() == "Tortara.Framework.Controls.NCheckBox")
                        {
                            if (((NCheckBox)controlArray[i]).Checked)
                            {
                                Value = "true";
                            }
                            else
                            {
                                Value = "false";
                            }
                        }

                        // Each control is saved with its own update call, one per non-null slot.
                        // Changing one checkbox therefore writes every loaded option.
                        arrayParameters.Add(global::Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 10,
                            ParameterDirection.Input, Convert.ToInt32(controlArray[i].Name)));

                        // The state is sent as lowercase text of up to 250 characters.
                        // CreateControls reads it back with Convert.ToBoolean, which accepts
                        // either case.
                        arrayParameters.Add(global::Tortara.Framework.Common.CommonMethods.CreateParamObject("@preference_value", SqlDbType.NVarChar, 250,
                            ParameterDirection.Input, Value));

                        // Only the side effect of the stored procedure matters here. The returned
                        // DataSet is disposed without being read.
                        using (DataSet ds2 = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("label_preference_update_p", false, arrayParameters)).Result as System.Data.DataSet)
                        {
                        }
                    }
                }
            }
            catch (TortaraException NexcepX)
            {
                // Pushing this frame and rethrowing lets the calling handler show the error. A
                // failure partway through the loop leaves earlier slots already written and later
                // ones unwritten.
                NexcepX.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw NexcepX;
            }
            catch (SqlException SQLExcep)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, SQLExcep);
                throw NexcepX;
            }
            catch (Exception ex)
            {
                TortaraException NexcepX = new TortaraException(string.Empty,
                    CLASS_NAME, CLASS_METHOD, ex);
                throw NexcepX;
            }
        }
        #endregion
    }
}

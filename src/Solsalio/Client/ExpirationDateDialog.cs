/*
 * Lets the user say whether something has an expiration date and, if it does, pick that date. The
 * constructor stores the starting value, and Load ticks the checkbox when that value is present.
 * ToggleControls then enables the calendar and fills it with either the stored value or null. Save
 * copies the calendar value into ExpirationDate, sets DialogResult to OK and closes the form,
 * while Cancel closes it with DialogResult set to Cancel. The private helpers wrap any failure in
 * a TortaraException that records their name and rethrow it, and the event handlers display it.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Janus.Windows.GridEX;
using Tortara.Framework.Remote.Shared;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client
{
    public class ExpirationDateDialog : Form
    {
        #region Class and Memeber Variables

        private const string CLASS_NAME = "ExpirationDateDialog";

        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NJanusCalendar dteExpirationDate;
        private Label lblExpirationDate;
        private Tortara.Framework.Controls.NGroupBox grpExpirationDate;
        private Tortara.Framework.Controls.NCheckBox chkHasExpirationDate;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton bnClose;

        /// <summary>
        /// Holds the value passed to the constructor and is never changed afterwards, so ticking
        /// the checkbox again restores this original value rather than a date the user entered
        /// earlier.
        /// </summary>
        private object _expirationDate { get; set; }

        /// <summary>
        /// The result, which Save writes. Callers should read it only when DialogResult is OK;
        /// after Cancel it keeps whatever it held before.
        /// </summary>
        public object ExpirationDate { get; set; }
        #endregion

        #region Constructor

        public ExpirationDateDialog(object expirationDate)
            : base()
        {
            InitializeComponent();
            _expirationDate = expirationDate;
        }

        #endregion

        #region Member functions
        
        private void ExpirationDateDialog_Load(object sender, EventArgs e)
        {
            const string METHOD_NAME = "ExpirationDateDialog_Load";
            try
            {
                // A DateTime passes this test. A null, or a value whose string form is empty,
                // leaves the box unticked and the calendar empty.
                if (_expirationDate != null && _expirationDate.ToString().Length > 0)
                {
                    chkHasExpirationDate.Checked = true;
                }

                // Ticking the box above already raises CheckedChanged, which runs ToggleControls.
                // This explicit call covers the unticked case, where no event fires, so the
                // calendar's designer default is always replaced.
                ToggleControls();
            }
            catch (TortaraException netaEx)
            {
                // A TortaraException already holds the inner call stack, so only this method's
                // name is added before it is shown.
                netaEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        #region Events

        private void chkHasExpirationDate_CheckedChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "chkHasExpirationDate_CheckedChanged";
            try
            {
                ToggleControls();
            }
            catch (TortaraException netaEx)
            {
                netaEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Rethrows as TortaraException with this method on the call stack. The event handlers
        /// are the only place errors are shown.
        /// </summary>
        private void ToggleControls()
        {
            const string METHOD_NAME = "ToggleControls";
            try
            {
                dteExpirationDate.Enabled = this.chkHasExpirationDate.Checked;
                if (this.chkHasExpirationDate.Checked)
                {
                    // Takes the constructor value as it is; the calendar is set to Nullable in
                    // InitializeComponent, so a null here does not fail.
                    dteExpirationDate.BindableValue = _expirationDate;
                }
                else
                {
                    // Clearing the calendar means Save returns null whenever the box is unticked.
                    dteExpirationDate.BindableValue = null;
                }
            }
            catch (TortaraException netaEx)
            {
                netaEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netaEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";
            try
            {
                SaveAndClose();
            }
            catch (TortaraException netaEx)
            {
                netaEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void SaveAndClose()
        {
            const string METHOD_NAME = "SaveAndClose";
            try
            {
                // Reads the calendar rather than _expirationDate, so any date the user edited is
                // kept. It is null if the box was unticked.
                ExpirationDate = dteExpirationDate.BindableValue;

                DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (TortaraException netaEx)
            {
                netaEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netaEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void bnClose_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "bnClose_Click";
            try
            {
                // Set explicitly because this handler runs on a button click. Esc closes the form
                // through CancelButton.
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (TortaraException netaEx)
            {
                netaEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(netaEx);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }       

        #endregion Events

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The components container is only disposed when called from Dispose(), not during
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the Load, CheckedChanged and Click handlers. The fixed
        /// dates set on the calendar here are overwritten on Load by ToggleControls. MinDate limits
        /// entries to 1800 or later, and AcceptButton makes Enter act as Save.
        /// </summary>
        private void InitializeComponent()
        {
            dteExpirationDate = new Tortara.Framework.Controls.NJanusCalendar();
            lblExpirationDate = new System.Windows.Forms.Label();
            grpExpirationDate = new Tortara.Framework.Controls.NGroupBox();
            chkHasExpirationDate = new Tortara.Framework.Controls.NCheckBox();
            btnSave = new Tortara.Framework.Controls.NButton();
            bnClose = new Tortara.Framework.Controls.NButton();
            grpExpirationDate.SuspendLayout();
            SuspendLayout();
            // 
            // dteExpirationDate
            // 
            dteExpirationDate.AssociatedLabel = null;
            dteExpirationDate.BindableValue = new DateTime(2012, 5, 25, 0, 0, 0, 0);
            dteExpirationDate.IsDirty = false;
            // 
            // dteExpirationDate.DropDownCalendar
            // 
            dteExpirationDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            dteExpirationDate.DropDownCalendar.Name = "";
            dteExpirationDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            dteExpirationDate.DropDownCalendar.TabIndex = 0;
            dteExpirationDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Editbox;
            dteExpirationDate.Location = new System.Drawing.Point(94, 19);
            dteExpirationDate.MinDate = new DateTime(1800, 1, 1, 0, 0, 0, 0);
            dteExpirationDate.Name = "dteExpirationDate";
            dteExpirationDate.Nullable = true;
            dteExpirationDate.Required = false;
            dteExpirationDate.Size = new System.Drawing.Size(84, 20);
            dteExpirationDate.TabIndex = 1;
            dteExpirationDate.Value = new DateTime(2012, 5, 25, 0, 0, 0, 0);
            // 
            // lblExpirationDate
            // 
            lblExpirationDate.AutoSize = true;
            lblExpirationDate.Location = new System.Drawing.Point(6, 22);
            lblExpirationDate.Name = "lblExpirationDate";
            lblExpirationDate.Size = new System.Drawing.Size(82, 13);
            lblExpirationDate.TabIndex = 2;
            lblExpirationDate.Text = "Expiration Date:";
            // 
            // grpExpirationDate
            // 
            grpExpirationDate.AssociatedLabel = null;
            grpExpirationDate.CanGrowHorizontally = false;
            grpExpirationDate.CanGrowVertically = false;
            grpExpirationDate.Controls.Add(dteExpirationDate);
            grpExpirationDate.Controls.Add(lblExpirationDate);
            grpExpirationDate.FixedHeight = 0D;
            grpExpirationDate.FixedWidth = 0D;
            grpExpirationDate.HeightFactor = 1D;
            grpExpirationDate.Location = new System.Drawing.Point(10, 13);
            grpExpirationDate.Name = "grpExpirationDate";
            grpExpirationDate.Required = false;
            grpExpirationDate.Size = new System.Drawing.Size(197, 54);
            grpExpirationDate.TabIndex = 3;
            grpExpirationDate.TabStop = false;
            grpExpirationDate.WidthFactor = 1D;
            // 
            // chkHasExpirationDate
            // 
            chkHasExpirationDate.AssociatedLabel = null;
            chkHasExpirationDate.AutoSize = true;
            chkHasExpirationDate.IsDirty = false;
            chkHasExpirationDate.Location = new System.Drawing.Point(16, 12);
            chkHasExpirationDate.Name = "chkHasExpirationDate";
            chkHasExpirationDate.Required = false;
            chkHasExpirationDate.Size = new System.Drawing.Size(120, 17);
            chkHasExpirationDate.TabIndex = 4;
            chkHasExpirationDate.Text = "Has Expiration Date";
            chkHasExpirationDate.UseVisualStyleBackColor = true;
            chkHasExpirationDate.CheckedChanged += chkHasExpirationDate_CheckedChanged;
            // 
            // btnSave
            // 
            btnSave.AssociatedLabel = null;
            btnSave.AssociatedMenuName = null;
            btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Button;
            btnSave.FlatStyle = FlatStyle.System;
            btnSave.Location = new System.Drawing.Point(10, 73);
            btnSave.Name = "btnSave";
            btnSave.Required = false;
            btnSave.Size = new System.Drawing.Size(98, 23);
            btnSave.TabIndex = 5;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            // 
            // bnClose
            // 
            bnClose.AssociatedLabel = null;
            bnClose.AssociatedMenuName = null;
            bnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Button;
            bnClose.DialogResult = DialogResult.Cancel;
            bnClose.FlatStyle = FlatStyle.System;
            bnClose.Location = new System.Drawing.Point(114, 73);
            bnClose.Name = "bnClose";
            bnClose.Required = false;
            bnClose.Size = new System.Drawing.Size(93, 23);
            bnClose.TabIndex = 6;
            bnClose.Text = "Cancel";
            bnClose.UseVisualStyleBackColor = true;
            bnClose.Click += bnClose_Click;
            // 
            // ExpirationDateDialog
            // 
            AcceptButton = btnSave;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = bnClose;
            ClientSize = new System.Drawing.Size(219, 102);
            Controls.Add(bnClose);
            Controls.Add(btnSave);
            Controls.Add(chkHasExpirationDate);
            Controls.Add(grpExpirationDate);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = CLASS_NAME;
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Expiration Date";
            Load += ExpirationDateDialog_Load;
            grpExpirationDate.ResumeLayout(false);
            grpExpirationDate.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

    
        #endregion
    }
}

/*
 * A modal dialog that collects a template name and a dose type. Display stores the owning MainForm
 * and runs InitForm, which takes the code tables from the application object and binds the
 * dose-type combo. Display then presets the name and dose type and blocks in ShowDialog. OK copies
 * the text and the selected value into TemplateName and dose_type_id and closes the form, so the
 * caller reads those properties after Display returns. Failures are not shown here; they are
 * rethrown as TortaraException with this class and method pushed onto the call stack.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Tortara.Framework;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;

namespace Solsalio.Client
{
    public class TitrateDetoxTemplateCreation : System.Windows.Forms.Form
    {
        private MainForm _mainForm;
        /// <summary>
        /// Names this class in the call stack entries of every rethrown exception.
        /// </summary>
        private string CLASS_NAME = "TitrateDetoxTemplateCreation";
        private string _TemplateName = "";
        private int _dose_type_id;
        /// <summary>
        /// Set by InitForm and then used by LoadListsAndCombos, so InitForm must run before any
        /// binding.
        /// </summary>
        CodeTable ctCodeTables;
        private System.ComponentModel.IContainer components = null;
        private NLabel lblDoseTypeLabel;
        private NLabel lblTemplateNameLabel;
        private NStandardCombo cboDoseType;
        private NSimpleTextBox txtTemplateName;
        private NButton btnOK;
        
        
        /// <summary>
        /// Only builds the controls; the combo stays empty until Display runs InitForm.
        /// </summary>
        public TitrateDetoxTemplateCreation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by Display; InitForm reads appObject through it, so it is null until Display is
        /// called.
        /// </summary>
        protected MainForm MainSDIForm
        {
			set
			{
				_mainForm = value;
			}
			get
			{
				return _mainForm;
			}
        }

        public int dose_type_id
        {
            set
            {
                _dose_type_id = value;
            }
            get
            {
                return _dose_type_id;
            }
        }

        public string TemplateName
        {
            set
            {
                _TemplateName = value;
            }
            get
            {
                return _TemplateName;
            }
        }

        /// <summary>
        /// Blocks in ShowDialog until the form closes. SdiForm must be a MainForm; otherwise the
        /// cast fails and is rethrown as a TortaraException.
        /// </summary>
        public void Display(SdiForm SdiForm, String sTemplateName, int iDoseTypeID)
        {
            String METHOD_NAME = "Display";
            try
            {
                this.MainSDIForm = (MainForm)SdiForm;
                // Must come before SelectedValue is set, because the combo has no items to match
                // until it is bound.
                InitForm();

				this.txtTemplateName.Text = sTemplateName;
				this.cboDoseType.SelectedValue = iDoseTypeID;

                this.txtTemplateName.Focus();
                // Blocks until the form closes. If it is closed without OK, the properties keep
                // their earlier values, which start as an empty name and 0.
                this.ShowDialog();
            }
            catch (TortaraException nex)
            {
                // Adds this frame to the existing call stack, then passes the same exception on.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void InitForm()
        {
            string METHOD_NAME = "InitForm()";

            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Caches the application's code tables in ctCodeTables for LoadListsAndCombos.
                this.ctCodeTables = ((App)this.MainSDIForm.appObject).CodeTables;
                this.LoadListsAndCombos();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Restores the cursor whether loading succeeds or throws.
                this.Cursor = Cursors.Default;
            }
        }

        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos()";

            try
            {
                // Fills cboDoseType from code table 60 through a fresh CodeTableItemCollection.
                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDoseType, 60);
                // Clears the selection so no dose type appears chosen until Display sets one.
                this.cboDoseType.SelectedIndex = -1;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {

                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void  btnOK_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnOK_Click";
            try
            {
                this.TemplateName = this.txtTemplateName.Text;
                // A null SelectedValue converts to 0. A value outside the Int16 range throws and
                // is rethrown as a TortaraException.
                this.dose_type_id = Convert.ToInt16(this.cboDoseType.SelectedValue);
                // Closes only after both properties are set. If the conversion throws, the form
                // stays open.
                this.Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {

                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Nothing in InitializeComponent assigns components, so in practice only base.Dispose does
        /// any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and positions the controls. It makes btnOK the AcceptButton so that Enter runs
        /// btnOK_Click, and it loads the form icon from the class's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitrateDetoxTemplateCreation));
            this.lblDoseTypeLabel = new Tortara.Framework.Controls.NLabel();
            this.lblTemplateNameLabel = new Tortara.Framework.Controls.NLabel();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.txtTemplateName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.SuspendLayout();
            // 
            // lblDoseTypeLabel
            // 
            this.lblDoseTypeLabel.AssociatedLabel = null;
            this.lblDoseTypeLabel.AutoSize = true;
            this.lblDoseTypeLabel.IsDataLabel = false;
            this.lblDoseTypeLabel.Location = new System.Drawing.Point(12, 44);
            this.lblDoseTypeLabel.Name = "lblDoseTypeLabel";
            this.lblDoseTypeLabel.Required = false;
            this.lblDoseTypeLabel.Size = new System.Drawing.Size(62, 13);
            this.lblDoseTypeLabel.TabIndex = 0;
            this.lblDoseTypeLabel.Text = "Dose Type:";
            // 
            // lblTemplateNameLabel
            // 
            this.lblTemplateNameLabel.AssociatedLabel = null;
            this.lblTemplateNameLabel.AutoSize = true;
            this.lblTemplateNameLabel.IsDataLabel = false;
            this.lblTemplateNameLabel.Location = new System.Drawing.Point(12, 12);
            this.lblTemplateNameLabel.Name = "lblTemplateNameLabel";
            this.lblTemplateNameLabel.Required = false;
            this.lblTemplateNameLabel.Size = new System.Drawing.Size(85, 13);
            this.lblTemplateNameLabel.TabIndex = 1;
            this.lblTemplateNameLabel.Text = "Template Name:";
            // 
            // cboDoseType
            // 
            this.cboDoseType.AssociatedLabel = null;
            this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            this.cboDoseType.Location = new System.Drawing.Point(103, 41);
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = false;
            this.cboDoseType.Size = new System.Drawing.Size(222, 21);
            this.cboDoseType.TabIndex = 2;
            // 
            // txtTemplateName
            // 
            this.txtTemplateName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTemplateName.AssociatedLabel = null;
            this.txtTemplateName.HiddenText = "";
            this.txtTemplateName.IsDirty = false;
            this.txtTemplateName.Location = new System.Drawing.Point(103, 9);
            this.txtTemplateName.Name = "txtTemplateName";
            this.txtTemplateName.Required = false;
            this.txtTemplateName.ShowCutCopyPasteContextMenu = false;
            this.txtTemplateName.Size = new System.Drawing.Size(222, 19);
            this.txtTemplateName.TabIndex = 1;
            this.txtTemplateName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.AlphaNumeric;
            this.txtTemplateName.UnderlineYOffset = 0;
            // 
            // btnOK
            // 
            this.btnOK.AssociatedLabel = null;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Generic;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(250, 68);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // TitrateDetoxTemplateCreation
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(337, 103);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtTemplateName);
            this.Controls.Add(this.cboDoseType);
            this.Controls.Add(this.lblTemplateNameLabel);
            this.Controls.Add(this.lblDoseTypeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TitrateDetoxTemplateCreation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create New Template";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Shows a small dialog with a label, a text box and an OK button, and hands the typed text back
 * through InputValue. Each constructor builds the controls with InitializeComponent first and then
 * calls one InitForm overload, which needs those controls to exist. One overload sizes the form
 * around the label text; the other sizes it around a requested text-box size. Pressing OK, or
 * Enter since OK is the accept button, copies the text into InputValue and closes the form.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Dialog that asks the user for a single text value.
    /// </summary>
    public class BaseTextInputForm : System.Windows.Forms.Form
    {
        private const string CLASS_NAME = "BaseTextInputForm";
        /// <summary>
        /// Stays empty unless OK is clicked, so closing the dialog another way leaves whatever
        /// value was there before.
        /// </summary>
        private string _inputValue = "";
        public string InputValue { get => _inputValue; set => _inputValue = value; }
        private Tortara.Framework.Controls.NLabel lblInput;
        private Tortara.Framework.Controls.NSimpleTextBox txtInput;
        private Tortara.Framework.Controls.NButton btnOk;

        /// <summary>
        /// Starts with an empty text box.
        /// </summary>
        public BaseTextInputForm(string sNameOfInput, string sCaption)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            InitForm(sNameOfInput, sCaption, "");
        }
        public BaseTextInputForm(string sNameOfInput, string sCaption, string sInput)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            InitForm(sNameOfInput, sCaption, sInput);
        }
        /// <summary>
        /// Leaves the label without text, so only the text box and the OK button show.
        /// </summary>
        public BaseTextInputForm(string sCaption, int iWidth, int iHeight, bool bMultiLine)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            InitForm(sCaption, iWidth, iHeight, bMultiLine);
        }
        public void InitForm(string sNameOfInput, string sCaption, string sInput)
        {
            string sMethodName = "InitForm";

            try
            {
                this.lblInput.Text = sNameOfInput;
                this.txtInput.Text = sInput;
                this.Text = sCaption;
                // The label auto-sizes, so its width already reflects the text set above; the text
                // box and button are anchored right and shift right by that amount. For example, a
                // 60-pixel label widens the form by 60 pixels.
                this.Width = this.Width + this.lblInput.Width;
                this.lblInput.Focus();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
        }

        public void InitForm(string sCaption, int iWidth, int iHeight, bool bMultiLine)
        {
            string sMethodName = "InitForm";

            try
            {
                this.Text = sCaption;
                // The extra 101 and 43 pixels leave room for the OK button and the window frame.
                // For example, iWidth 200 gives a form width of 301.
                this.Width = iWidth + 101;
                this.Height = iHeight + 43;

                // Needed because resizing the form has just moved the right-anchored text box;
                // this puts it back at the left edge.
                this.txtInput.Left = 10;
                this.txtInput.Top = 8;
                this.btnOk.Top = 8;
                this.txtInput.Width = iWidth;
                this.txtInput.Height = iHeight;
                this.txtInput.Multiline = bMultiLine;
                this.txtInput.Focus();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, se);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, sMethodName, e);
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseTextInputForm));
            this.btnOk = new Tortara.Framework.Controls.NButton();
            this.lblInput = new Tortara.Framework.Controls.NLabel();
            this.txtInput = new Tortara.Framework.Controls.NSimpleTextBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOk.AssociatedLabel = null;
            this.btnOk.AssociatedMenuName = null;
            this.btnOk.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NONE;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(201, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Required = false;
            this.btnOk.Size = new System.Drawing.Size(62, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblInput
            // 
            this.lblInput.AssociatedLabel = null;
            this.lblInput.AutoSize = true;
            this.lblInput.IsDataLabel = false;
            this.lblInput.Location = new System.Drawing.Point(12, 11);
            this.lblInput.Name = "lblInput";
            this.lblInput.Required = false;
            this.lblInput.Size = new System.Drawing.Size(0, 13);
            this.lblInput.TabIndex = 1;
            // 
            // txtInput
            // 
            this.txtInput.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.txtInput.AssociatedLabel = null;
            this.txtInput.HiddenText = "";
            this.txtInput.IsDirty = false;
            this.txtInput.Location = new System.Drawing.Point(10, 8);
            this.txtInput.Name = "txtInput";
            this.txtInput.Required = false;
            this.txtInput.ShowCutCopyPasteContextMenu = false;
            this.txtInput.Size = new System.Drawing.Size(185, 19);
            this.txtInput.TabIndex = 0;
            this.txtInput.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Default;
            this.txtInput.UnderlineYOffset = 0;
            // 
            // BaseTextInputForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(275, 37);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.lblInput);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseTextInputForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            string sMethodName = "btnOk_Click";
            try
            {
                // InputValue is set only here, so the caller reads it after the dialog returns.
                InputValue = this.txtInput.Text;
                this.Close();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sMethodName);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethodName, ex));
            }
        }
    }
}

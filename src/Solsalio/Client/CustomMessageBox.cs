namespace Solsalio.Client
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Tortara.Framework.Controls;

    /// <summary>
    /// Class containing the Custom Message Box definition.
    /// </summary>
    public class CustomMessageBox : System.Windows.Forms.Form
    {
        /// <summary>
        /// The possible custom message box buttons types.
        /// </summary>
        public enum CustomMessageBoxButtons
        {
            /// <summary>
            /// Indicates a single Ok button.
            /// </summary>
            Ok,

            /// <summary>
            /// Indicates both Ok and Cancel buttons.
            /// </summary>
            OkCancel,

            /// <summary>
            /// Indicates both Continue and Cancel buttons.
            /// </summary>
            ContinueCancel,

            /// <summary>
            /// Indicates both Continue and Close buttons.
            /// </summary>
            ContinueClose
        }

        /// <summary>
        /// The possible custom message box result values.
        /// </summary>
        public enum CustomMessageBoxDialogResult
        {
            /// <summary>
            /// Indicates an Ok returned value.
            /// </summary>
            Ok,

            /// <summary>
            /// Indicates a Cancel returned value.
            /// </summary>
            Cancel,

            /// <summary>
            /// Indicates a Continue returned value.
            /// </summary>
            Continue,

            /// <summary>
            /// Indicates a Close returned value.
            /// </summary>
            Close
        }

        /// <summary>
        /// The possible custom message box text boxes states.
        /// </summary>
        public enum CustomMessageBoxTxtBoxState
        {
            /// <summary>
            /// All the characters are visible and the text box is editable.
            /// </summary>
            VisibleChar,

            /// <summary>
            /// The text box is password chared and all the characters are hidden. It is editable.
            /// </summary>
            PasswordChar,

            /// <summary>
            /// All the characters are visible but the text box is read only.
            /// </summary>
            VisibleCharReadOnly
        }

        /// <summary>
        /// nButton1 is the affirmative button (OK or Continue) and nButton2 the negative one
        /// (Cancel or Close).
        /// </summary>
        private Tortara.Framework.Controls.NButton nButton1;
        private Tortara.Framework.Controls.NButton nButton2;
        private Tortara.Framework.Controls.NLabel nlblContent;

        /// <summary>
        /// The default dialog result.
        /// </summary>
        public static DialogResult result;
        /// <summary>
        /// Holds the label and both buttons, so they lay out together inside the fixed dialog.
        /// </summary>
        private NPanel nPanel1;

        /// <summary>
        /// The returned value.
        /// </summary>
        public CustomMessageBox.CustomMessageBoxDialogResult CustomReturnValue { get; set; } = CustomMessageBox.CustomMessageBoxDialogResult.Cancel;

        /// <summary>
        /// The Constructor with text, title text box values and message box buttons type.
        /// </summary>
        /// <param name="content">The content text displayed on the message box.</param>
        /// <param name="title">The title text displayed on the message box.</param>
        /// <param name="buttonsType">The message box type.</param>
        public CustomMessageBox(string content, string title, CustomMessageBox.CustomMessageBoxButtons buttonsType)
        {
            this.InitializeComponent();
            this.nlblContent.Text = content;
            this.Text = title;
            // This static field is shared by every instance and is reset to No on each
            // construction, so a second box overwrites whatever the first one left there.
            CustomMessageBox.result = DialogResult.No;

            // Only nButton1 is shown for Ok; nButton2 stays hidden, so its Tag is never set and
            // its Click is never raised. An enum value outside these four cases leaves both
            // buttons with their designer text and no Tag.
            switch (buttonsType)
            {
                case CustomMessageBoxButtons.Ok:
                    this.nButton1.Visible = true;
                    this.nButton1.Tag = CustomMessageBoxDialogResult.Ok;
                    this.nButton1.Text = "OK";
                    // Giving the button a DialogResult closes a modal form when it is clicked,
                    // after the Click handler has stored the Tag.
                    this.nButton1.DialogResult = DialogResult.OK;
                    this.nButton2.Visible = false;
                    break;
                case CustomMessageBoxButtons.OkCancel:
                    this.nButton1.Visible = true;
                    this.nButton1.Tag = CustomMessageBoxDialogResult.Ok;
                    this.nButton1.Text = "OK";
                    this.nButton1.DialogResult = DialogResult.OK;
                    this.nButton2.Visible = true;
                    this.nButton2.Tag = CustomMessageBoxDialogResult.Cancel;
                    this.nButton2.Text = "Cancel";
                    this.nButton2.DialogResult = DialogResult.Cancel;
                    break;
                case CustomMessageBoxButtons.ContinueCancel:
                    this.nButton1.Visible = true;
                    this.nButton1.Tag = CustomMessageBoxDialogResult.Continue;
                    this.nButton1.Text = "Continue";
                    // Continue has no DialogResult of its own, so it is reported to ShowDialog as
                    // Yes.
                    this.nButton1.DialogResult = DialogResult.Yes;
                    this.nButton2.Visible = true;
                    this.nButton2.Tag = CustomMessageBoxDialogResult.Cancel;
                    this.nButton2.Text = "Cancel";
                    this.nButton2.DialogResult = DialogResult.Cancel;
                    break;
                case CustomMessageBoxButtons.ContinueClose:
                    this.nButton1.Visible = true;
                    this.nButton1.Tag = CustomMessageBoxDialogResult.Continue;
                    this.nButton1.Text = "Continue";
                    this.nButton1.DialogResult = DialogResult.Yes;
                    this.nButton2.Visible = true;
                    this.nButton2.Tag = CustomMessageBoxDialogResult.Close;
                    this.nButton2.Text = "Close";
                    this.nButton2.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        /// <summary>
        /// The label fills the panel and wraps at 240 pixels wide, while the buttons sit at fixed
        /// points near the bottom, so long content can run under them.
        /// </summary>
        private void InitializeComponent()
        {
            this.nButton1 = new Tortara.Framework.Controls.NButton();
            this.nButton2 = new Tortara.Framework.Controls.NButton();
            this.nlblContent = new Tortara.Framework.Controls.NLabel();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.nPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nButton1
            // 
            this.nButton1.AssociatedLabel = null;
            this.nButton1.AssociatedMenuName = null;
            this.nButton1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NORMAL;
            this.nButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nButton1.Location = new System.Drawing.Point(40, 153);
            this.nButton1.Name = "nButton1";
            this.nButton1.Required = false;
            this.nButton1.Size = new System.Drawing.Size(75, 23);
            this.nButton1.TabIndex = 0;
            this.nButton1.Text = "nButton1";
            this.nButton1.UseVisualStyleBackColor = true;
            this.nButton1.Click += new System.EventHandler(this.nButton1_Click);
            // 
            // nButton2
            // 
            this.nButton2.AssociatedLabel = null;
            this.nButton2.AssociatedMenuName = null;
            this.nButton2.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NORMAL;
            this.nButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nButton2.Location = new System.Drawing.Point(132, 153);
            this.nButton2.Name = "nButton2";
            this.nButton2.Required = false;
            this.nButton2.Size = new System.Drawing.Size(75, 23);
            this.nButton2.TabIndex = 1;
            this.nButton2.Text = "nButton2";
            this.nButton2.UseVisualStyleBackColor = true;
            this.nButton2.Click += new System.EventHandler(this.nButton2_Click);
            // 
            // nlblContent
            // 
            this.nlblContent.AssociatedLabel = null;
            this.nlblContent.AutoSize = true;
            this.nlblContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nlblContent.IsDataLabel = false;
            this.nlblContent.Location = new System.Drawing.Point(0, 0);
            this.nlblContent.MaximumSize = new System.Drawing.Size(240, 0);
            this.nlblContent.Name = "nlblContent";
            this.nlblContent.Padding = new System.Windows.Forms.Padding(10);
            this.nlblContent.Required = false;
            this.nlblContent.Size = new System.Drawing.Size(65, 33);
            this.nlblContent.TabIndex = 2;
            this.nlblContent.Text = "nLabel1";
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Transparent;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.Controls.Add(this.nlblContent);
            this.nPanel1.Controls.Add(this.nButton1);
            this.nPanel1.Controls.Add(this.nButton2);
            this.nPanel1.FixedHeight = ((double)(0D));
            this.nPanel1.FixedWidth = ((double)(0D));
            this.nPanel1.HeightFactor = ((double)(1D));
            this.nPanel1.Location = new System.Drawing.Point(1, 0);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(245, 179);
            this.nPanel1.TabIndex = 3;
            this.nPanel1.WidthFactor = ((double)(1D));
            // 
            // CustomMessageBox
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(247, 181);
            this.Controls.Add(this.nPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBox";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TopMost = true;
            this.nPanel1.ResumeLayout(false);
            this.nPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private void nButton1_Click(object sender, EventArgs e)
        {
            // The Tag set in the constructor decides the reported value; the cast assumes the Tag
            // is always a CustomMessageBoxDialogResult, which holds because only a visible button
            // can be clicked and every visible button gets one.
            this.CustomReturnValue = (CustomMessageBoxDialogResult)this.nButton1.Tag;
        }

        private void nButton2_Click(object sender, EventArgs e)
        {
            // Cancel and Close both map to DialogResult.Cancel, so callers must read
            // CustomReturnValue, not ShowDialog's result, to tell them apart.
            this.CustomReturnValue = (CustomMessageBoxDialogResult)this.nButton2.Tag;
        }
    }
}

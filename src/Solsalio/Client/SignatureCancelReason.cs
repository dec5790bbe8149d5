/*
 * Shows a fixed-size dialog that asks for a written reason before a signature cancellation is
 * confirmed. The constructor builds the controls and hides the required-field marker. Save runs
 * Validate, and only a non-empty reason sets DialogResult to OK, stores the text in Reason and
 * closes the form. Cancel closes with DialogResult.Cancel and leaves Reason untouched, so callers
 * should read Reason only after an OK result. Each method pushes its name onto a TortaraException
 * call stack, but only the Save handler shows the error instead of rethrowing it.
 */
#region User Namespaces
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Security.Cryptography;

    using Tortara.Framework.Controls;
    using Tortara.Framework.Common;
    using Tortara.Framework.ExceptionManagement;

#endregion  User Namespaces

namespace Solsalio.Client
{
    public class SignatureCancelReason : System.Windows.Forms.Form
    {

        #region Constructors

            public SignatureCancelReason()
            {
                string METHOD_NAME = "SignatureCancelReason";
                try
                {
                    InitializeComponent();

                    // The marker stays hidden until a failed Save, so the dialog opens with no
                    // warning showing.
                    lblRequired.Visible = false;
                }
                catch (TortaraException nEx)
                {
                    nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    throw nEx;
                }
                catch (Exception ex)
                {
                    throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                }
            }

        #endregion Constructors

        #region Methods

            /// <summary>
            /// Returns true when the reason box holds any text, and refreshes the warning state on
            /// every call.
            /// </summary>
            private bool Validate()
            {
                string METHOD_NAME = "Validate";
                try
                {
                    // Clears the previous warning first, so a second Save with text filled in
                    // removes the red highlight.
                    lblRequired.Visible = false;
                    lblReason.ForeColor = Color.Empty;

                    // Only an exact empty string fails, so a reason made only of spaces is
                    // accepted.
                    bool valid = (txtReason.Text != string.Empty);
                    if (!valid)
                    {
                        lblRequired.Visible = true;
                        lblReason.ForeColor = Color.Firebrick;
                    }

                    return valid;
                }
                catch (TortaraException nEx)
                {
                    nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    throw nEx;
                }
                catch (Exception ex)
                {
                    throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                }
            }
            
        #endregion Methods

        #region Event Handlers

            /// <summary>
            /// When validation fails, the form stays open with the warning shown so the user can
            /// type a reason.
            /// </summary>
            private void btnSave_Click(object sender, EventArgs e)
            {
                string METHOD_NAME = "btnSave_Click";
                try
                {
                    if (Validate())
                    {
                        DialogResult = DialogResult.OK;
                        // Reason is copied only on this path; after Cancel it still holds its
                        // previous value, which starts as null.
                        Reason = txtReason.Text;
                        Close();
                    }
                }
                catch (TortaraException nEx)
                {
                    nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    // Errors are shown here rather than rethrown, because nothing above this click
                    // handler would catch them.
                    Error.Show(nEx);
                }
                catch (Exception ex)
                {
                    Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
                }
            }

            /// <summary>
            /// Closes without validating, so leaving the box empty is allowed when cancelling.
            /// </summary>
            private void btnCancel_Click(object sender, EventArgs e)
            {
                string METHOD_NAME = "btnCancel_Click";
                try
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                catch (TortaraException nEx)
                {
                    nEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    throw nEx;
                }
                catch (Exception ex)
                {
                    throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
                }
            }

        #endregion Event Handlers

        #region Properties

            /// <summary>
            /// Filled from the text box only when Save passes validation.
            /// </summary>
            public string Reason { get; set; }

        #endregion Properties

        #region Cut Code
                    
            /// <summary>
            /// Releases the designer container when disposing is true, then lets the base form
            /// dispose its controls.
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
            /// Equal minimum and maximum sizes stop the user from resizing the dialog.
            /// </summary>
            private void InitializeComponent()
            {
                txtReason = new Tortara.Framework.Controls.NSimpleTextBox();
                lblReason = new Tortara.Framework.Controls.NLabel();
                btnCancel = new Tortara.Framework.Controls.NButton();
                btnSave = new Tortara.Framework.Controls.NButton();
                nLabel1 = new Tortara.Framework.Controls.NLabel();
                lblRequired = new Tortara.Framework.Controls.NLabel();
                SuspendLayout();
                // 
                // txtReason
                // 
                txtReason.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                txtReason.AssociatedLabel = null;
                txtReason.HiddenText = "";
                txtReason.IsDirty = false;
                txtReason.Location = new Point(9, 76);
                txtReason.Multiline = true;
                txtReason.Name = "txtReason";
                txtReason.Required = false;
                txtReason.ShowCutCopyPasteContextMenu = false;
                txtReason.Size = new Size(295, 85);
                txtReason.TabIndex = 0;
                txtReason.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Memo;
                txtReason.UnderlineYOffset = 0;
                // 
                // lblReason
                // 
                lblReason.AssociatedLabel = null;
                lblReason.IsDataLabel = false;
                lblReason.Location = new Point(6, 54);
                lblReason.Name = "lblReason";
                lblReason.Required = false;
                lblReason.Size = new Size(292, 19);
                lblReason.TabIndex = 1;
                lblReason.Text = "Please provide a reason for cancelling this signature.";
                // 
                // btnCancel
                // 
                btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                btnCancel.AssociatedLabel = null;
                btnCancel.AssociatedMenuName = null;
                btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
                btnCancel.FlatStyle = FlatStyle.System;
                btnCancel.Location = new Point(229, 167);
                btnCancel.Name = "btnCancel";
                btnCancel.Required = false;
                btnCancel.Size = new Size(75, 23);
                btnCancel.TabIndex = 2;
                btnCancel.Text = "Cancel";
                btnCancel.UseVisualStyleBackColor = true;
                btnCancel.Click += btnCancel_Click;
                // 
                // btnSave
                // 
                btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                btnSave.AssociatedLabel = null;
                btnSave.AssociatedMenuName = null;
                btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
                btnSave.FlatStyle = FlatStyle.System;
                btnSave.Location = new Point(148, 167);
                btnSave.Name = "btnSave";
                btnSave.Required = false;
                btnSave.Size = new Size(75, 23);
                btnSave.TabIndex = 3;
                btnSave.Text = "Save";
                btnSave.UseVisualStyleBackColor = true;
                btnSave.Click += btnSave_Click;
                // 
                // nLabel1
                // 
                nLabel1.AssociatedLabel = null;
                nLabel1.AutoSize = true;
                nLabel1.IsDataLabel = false;
                nLabel1.Location = new Point(9, 13);
                nLabel1.Name = "nLabel1";
                nLabel1.Required = false;
                nLabel1.Size = new Size(106, 13);
                nLabel1.TabIndex = 4;
                nLabel1.Text = "Confirm Cancellation:";
                // 
                // lblRequired
                // 
                lblRequired.AssociatedLabel = null;
                lblRequired.AutoSize = true;
                lblRequired.ForeColor = Color.Firebrick;
                lblRequired.IsDataLabel = false;
                lblRequired.Location = new Point(12, 167);
                lblRequired.Name = "lblRequired";
                lblRequired.Required = false;
                lblRequired.Size = new Size(80, 13);
                lblRequired.TabIndex = 5;
                lblRequired.Text = "Required Fields";
                // 
                // SignatureCancelReason
                // 
                AutoScaleDimensions = new SizeF(6F, 13F);
                AutoScaleMode = AutoScaleMode.Font;
                ClientSize = new Size(316, 195);
                Controls.Add(lblRequired);
                Controls.Add(nLabel1);
                Controls.Add(btnSave);
                Controls.Add(btnCancel);
                Controls.Add(lblReason);
                Controls.Add(txtReason);
                MaximumSize = new Size(332, 234);
                MinimumSize = new Size(332, 234);
                Name = "SignatureCancelReason";
                StartPosition = FormStartPosition.CenterScreen;
                Text = "Cancel Signing";
                ResumeLayout(false);
                PerformLayout();
            }

        #endregion Cut Code

        #region Fields

            private Tortara.Framework.Controls.NSimpleTextBox txtReason;
            private Tortara.Framework.Controls.NLabel lblReason;
            private Tortara.Framework.Controls.NButton btnCancel;
            private Tortara.Framework.Controls.NButton btnSave;
            private Tortara.Framework.Controls.NLabel nLabel1;
            private Tortara.Framework.Controls.NLabel lblRequired;

            //
            // Required designer variable.
            //
            private System.ComponentModel.IContainer components = default;

            /// <summary>
            /// Recorded in every TortaraException this form raises, alongside the method name.
            /// </summary>
            private static string CLASS_NAME = "SignatureCancelReason";
        #endregion Fields
    }
}

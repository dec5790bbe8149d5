/*
 * Shows a modal WinForms dialog that asks for one value, typed into either a free-text box or a
 * numeric box placed at almost the same spot. The caller passes a caption, a starting value, a
 * title and a numeric flag to Display, which can also mark the field required. Display stores
 * these in fields, InitForm copies them onto the controls and shows one box, then ShowDialog
 * blocks until the form closes. On OK, ValidateDetails checks the field through the CommonMethods
 * label helpers; if it passes, the text of the visible box goes into msInputValue and InputValue,
 * and mbOkPressed becomes the value Display returns. The event handlers report failures with
 * Error.Show, while the helpers and Display add a call-stack frame and rethrow.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;


namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Modal prompt for a single text or numeric value. Display returns true only when OK passed
    /// validation, and the accepted text is then also in InputValue.
    /// </summary>
    public class Input : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the starting value from Display until an accepted OK replaces it with the text of
        /// the visible box; InitForm copies it into the boxes.
        /// </summary>
        private string msInputValue;
        private string msInputCaption;
        /// <summary>
        /// Set true only by btnOk_Click after validation passes, and false by Cancel; Display
        /// returns it once ShowDialog ends.
        /// </summary>
        private bool mbOkPressed;
        /// <summary>
        /// Decides which box is shown and which box's text is accepted; the default false means the
        /// free-text box.
        /// </summary>
        private bool mbNumericInput = false;
        /// <summary>
        /// Passed with each method's own name into TortaraException and into call-stack frames, so
        /// errors show which Input method failed.
        /// </summary>
        private string CLASS_NAME = "Input";
        private Tortara.Framework.Controls.NLabel lblInput;
        private Tortara.Framework.Controls.NButton btnOk;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NSimpleTextBox txtInputValue;
        private string msTitleCaption;
        /// <summary>
        /// The designer limits this box to 0 through 2147483647 (int.MaxValue), with AllowNegative
        /// false and NumberOfDecimalDigits 1.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtNumericInput;
        
        /// <summary>
        /// InputValue gets and sets this field with no other logic, so writing either one has the
        /// same effect.
        /// </summary>
        public string _InputValue;

        public Input()
        {
            // Only the controls are built here; the captions, value and mode stay unset until
            // Display stores them.
            InitializeComponent();
        }

        /// <summary>
        /// Both boxes have TabIndex 0, and the numeric box starts hidden until InitTextboxObjects
        /// shows it. AcceptButton is btnOk, so pressing Enter runs btnOk_Click and its validation.
        /// The numeric box is already linked to lblInput here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInput = new Tortara.Framework.Controls.NLabel();
            this.btnOk = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.txtInputValue = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtNumericInput = new Tortara.Framework.Controls.NNumericTextBox();
            this.SuspendLayout();
            // 
            // lblInput
            // 
            this.lblInput.AssociatedLabel = null;
            this.lblInput.IsDataLabel = false;
            this.lblInput.Location = new System.Drawing.Point(12, 19);
            this.lblInput.Name = "lblInput";
            this.lblInput.Required = false;
            this.lblInput.Size = new System.Drawing.Size(313, 19);
            this.lblInput.TabIndex = 0;
            this.lblInput.Text = "Please Enter a Input Value :-";
            this.lblInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            this.btnOk.AssociatedLabel = null;
            this.btnOk.AssociatedMenuName = null;
            this.btnOk.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(165, 75);
            this.btnOk.Name = "btnOk";
            this.btnOk.Required = false;
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(246, 75);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtInputValue
            // 
            this.txtInputValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInputValue.AssociatedLabel = null;
            this.txtInputValue.HiddenText = "";
            this.txtInputValue.IsDirty = false;
            this.txtInputValue.Location = new System.Drawing.Point(12, 41);
            this.txtInputValue.Name = "txtInputValue";
            this.txtInputValue.Required = false;
            this.txtInputValue.ShowCutCopyPasteContextMenu = false;
            this.txtInputValue.Size = new System.Drawing.Size(309, 19);
            this.txtInputValue.TabIndex = 0;
            this.txtInputValue.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.All;
            this.txtInputValue.UnderlineYOffset = 0;
            // 
            // txtNumericInput
            // 
            this.txtNumericInput.AllowNegative = false;
            this.txtNumericInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNumericInput.AssociatedLabel = this.lblInput;
            this.txtNumericInput.ForceDecimals = false;
            this.txtNumericInput.HiddenText = "";
            this.txtNumericInput.IsDirty = false;
            this.txtNumericInput.Location = new System.Drawing.Point(15, 41);
            this.txtNumericInput.MaxValue = 2147483647;
            this.txtNumericInput.MinValue = 0;
            this.txtNumericInput.Name = "txtNumericInput";
            this.txtNumericInput.NumberOfDecimalDigits = 1;
            this.txtNumericInput.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Number;
            this.txtNumericInput.Required = false;
            this.txtNumericInput.ShowCutCopyPasteContextMenu = false;
            this.txtNumericInput.Size = new System.Drawing.Size(306, 19);
            this.txtNumericInput.TabIndex = 0;
            this.txtNumericInput.UnderlineYOffset = 0;
            this.txtNumericInput.Visible = false;
            // 
            // Input
            // 
            this.AcceptButton = this.btnOk;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(337, 112);
            this.Controls.Add(this.txtNumericInput);
            this.Controls.Add(this.txtInputValue);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Input";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Input_Load);
            this.ResumeLayout(false);

        }
     
        /// <summary>
        /// Clearing the flag makes Display return false once ShowDialog ends.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This name goes into any wrapped exception, so the error report names the handler.
            string cMethodName = "btnCancel_Click()";

            try
            {
                mbOkPressed = false;
                this.Close();
            }
            catch (TortaraException NtEx)
            {
                // Event handlers are the outermost frame, so errors are shown here rather than
                // rethrown. The helper methods below push their own frame and rethrow.
                NtEx.CallStack.Push(CLASS_NAME, cMethodName);
                Error.Show(NtEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                // A SqlException is wrapped with an empty message plus this class and method name,
                // so Error.Show always receives a TortaraException.
                Error.Show(new TortaraException("", CLASS_NAME, cMethodName, SqlEx));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, cMethodName, Ex));
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string cMethodName = "btnOk_Click()";

            try
            {
                // A failed check leaves the dialog open with the entered value intact and
                // InputValue unchanged.
                if (ValidateDetails() == true)
                {                  
                    if (mbNumericInput == true)
                    {
                        mbOkPressed = true;
                        // The numeric box is read as text, so InputValue is always a string in
                        // either mode.
                        msInputValue = txtNumericInput.Text;
                    }
                    else
                    {
                        mbOkPressed = true;
                        msInputValue = txtInputValue.Text;
                    }
                    
                    // InputValue is assigned only on an accepted OK, so after Cancel it keeps its
                    // previous value (null on a new instance).
                    InputValue = msInputValue;

                    // On a modal form, setting DialogResult to OK ends ShowDialog. btnOk gets the
                    // same value so the button and the form agree.
                    btnOk.DialogResult = DialogResult.OK;
                    this.DialogResult = DialogResult.OK;

                    this.Close();

                }
                else
                {
                    // None keeps the modal form open so the user can correct the value.
                    btnOk.DialogResult = DialogResult.None;
                    // The same fixed message appears in numeric and text mode alike, even though
                    // the failure comes from the label check.
                    MessageBox.Show("This field is required please enter a value.");
                }

         
            }
            catch (TortaraException NtEx)
            {
                NtEx.CallStack.Push(CLASS_NAME, cMethodName);
                Error.Show(NtEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, cMethodName, SqlEx));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, cMethodName, Ex));
            }
        }

        private bool ValidateDetails()
        {
            string cMethodName = "ValidateDetails";

            try
            {               
                // Labels go back to black first so highlighting from an earlier failed attempt is
                // cleared before the check runs.
                CommonMethods.RestoreLabels(this, Color.Black);
                // Valid only when ResetLabel reports false. A true result fails validation and
                // leaves the required field's label in Firebrick.
                return (!CommonMethods.ResetLabel(this, Color.Firebrick));
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NtEx)
            {
                NtEx.CallStack.Push(CLASS_NAME, cMethodName);
                // The error is rethrown so btnOk_Click can add its own frame and show it to the
                // user.
                throw NtEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                // The exception is wrapped with this class and method name so callers only need to
                // catch TortaraException.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, Ex);
            }
        }

        /// <summary>
        /// InitForm already ran in Display before ShowDialog. It runs again here, so it must remain
        /// repeatable and only reapply the stored captions and value.
        /// </summary>
        private void Input_Load(object sender, EventArgs e)
        {
            string cMethodName = "Input_Load()";

            try
            {
                InitForm();
            }
            catch (TortaraException NtEx)
            {
                NtEx.CallStack.Push(CLASS_NAME, cMethodName);
                // Load is an event, so errors are shown here, after InitForm and its helpers have
                // each pushed their frames.
                Error.Show(NtEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, cMethodName, SqlEx));
            }
            catch (Exception Ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, cMethodName, Ex));
            }
        }

        private void InitForm()
        {
            string cMethodName = "InitForm()";

            try
            {
                InitTextboxObjects();
                // The caption from Display replaces the designer's default label text.
                lblInput.Text = msInputCaption;
                // The text box always gets the value, even in numeric mode where it stays hidden;
                // the numeric box is filled only in numeric mode.
                txtInputValue.Text = msInputValue;
                if (mbNumericInput == true)
                {
                    txtNumericInput.Text = msInputValue;
                }
                // The title passed to Display becomes the window caption.
                this.Text = msTitleCaption;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NtEx)
            {
                NtEx.CallStack.Push(CLASS_NAME, cMethodName);
                throw NtEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, Ex);
            }
        }

        private void InitTextboxObjects()
        {
            string cMethodName = "InitTextboxObjects";

            try
            {                
                // Both boxes sit at the same spot, so exactly one must be visible. The flag is set
                // by Display before this runs.
                if (mbNumericInput == true)
                {
                    txtInputValue.Visible = false;
                    txtNumericInput.Visible = true;
                }
                else
                {
                    txtNumericInput.Visible = false;
                    txtInputValue.Visible = true;
                }
                

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NtEx)
            {
                NtEx.CallStack.Push(CLASS_NAME, cMethodName);
                // The error is rethrown to InitForm, which adds its frame before passing it on to
                // Display or Input_Load.
                throw NtEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, Ex);
            }
        }


        /// <summary>
        /// Only btnOk_Click assigns this in the class, after an accepted OK, so callers should read
        /// it only when Display returned true.
        /// </summary>
        public string InputValue
        {
            get
            {
                return _InputValue;
            }
            set
            {
                _InputValue = value;

            }
        }


        /// <summary>
        /// Fields are stored before InitForm because it reads them. ShowDialog blocks until the
        /// form closes, and mbOkPressed is read only after that.
        /// </summary>
        public bool Display(string psInputCaption, string psInputValue, string psTitleCaption, bool pbNumericValue)
        {
            string cMethodName = "Display()";

            try
            {
                //set global variables                     
                msInputCaption = psInputCaption;                                  
                // This starting value is also what Input_Load puts back into the boxes when the
                // form first loads.
                msInputValue = psInputValue;                                  
                msTitleCaption = psTitleCaption; 
                // The flag must be set before InitForm, because InitTextboxObjects reads it to
                // choose the visible box.
                mbNumericInput = pbNumericValue;           
                                  
                //initialize the screen                     
                InitForm();

                //show the dialog
                this.ShowDialog();                

                // Closing the window by any means other than a validated OK leaves this false on a
                // new instance.
                return mbOkPressed;

            }
            catch (TortaraException NtEx)
            {
                NtEx.CallStack.Push(CLASS_NAME, cMethodName);
                // Display's caller receives the exception with the frames already pushed by
                // InitForm, its helpers and this method.
                throw NtEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, Ex);
            }
        }

        /// <summary>
        /// Required must be set before the inner Display call, because ShowDialog blocks and
        /// ValidateDetails reads it on OK. Linking lblInput lets a failed check turn that label
        /// Firebrick.
        /// </summary>
        public bool Display(string psInputCaption, string psInputValue, string psTitleCaption, bool pbNumericValue, bool required)
        {
            string cMethodName = "Display()";

            try
            {
                // With required false, nothing is marked, so any value, including an empty one,
                // passes validation.
                if (required == true)
                {
                    // Only the box that will be visible is marked required, because
                    // ValidateDetails looks at the field whose label is linked.
                    if (pbNumericValue == true)
                    {
                        txtNumericInput.AssociatedLabel = lblInput;
                        txtNumericInput.Required = true;
                    }
                    else
                    {
                        txtInputValue.AssociatedLabel = lblInput;
                        txtInputValue.Required = true;
                    }
                }


                // The four-argument overload does the real work. Nothing in this class sets
                // Required back to false, so a field marked here stays required on this instance.
                mbOkPressed = Display(psInputCaption, psInputValue, psTitleCaption, pbNumericValue);
                return mbOkPressed;

            }
            catch (TortaraException NtEx)
            {
                NtEx.CallStack.Push(CLASS_NAME, cMethodName);
                // The frame for this overload is added on top of the one pushed by the inner
                // Display call.
                throw NtEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException SqlEx)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, cMethodName, Ex);
            }
        }

    }
}

/*
 * Gathers one blood alcohol test result in a fixed dialog and sends it to the blood alcohol test
 * service. The constructor builds the controls, then fetches the test types from the server of the
 * main form and binds them to the combo box. Save checks the required fields, builds a result
 * record from the controls and the main form's user and patient IDs, waits for the service call,
 * and then closes. The helper methods push their frame onto a TortaraException and rethrow it. The
 * Save and Cancel handlers show errors instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.DrugScreen.BloodAlcoholHistory;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Dialog that records one blood alcohol test for the patient in appObject.currentClientID. It
    /// closes only after the service call returns, so a failed save leaves it open with the values
    /// still entered.
    /// </summary>
    public class QuickBAC : Form
    {
        private NStandardCombo cboTestType;
        private NLabel lblTestType;
        private NNumericTextBox nTxtResult;
        private NLabel lblResult;
        private NSimpleTextBox txtComment;
        private NLabel lblComment;
        private NButton btnCancel;
        private NButton btnSave;
        private const string CLASS_NAME = "QuickBAC";
        /// <summary>
        /// Owner form that supplies Server for both service calls, and appObject for the user ID
        /// and current patient ID used in the saved record.
        /// </summary>
        private MainForm MainSDIForm;
        protected NLabel lblRequired;
        /// <summary>
        /// Starts false and is set to true only in SaveData, right after the service call returns.
        /// A Cancel close leaves it false.
        /// </summary>
        private bool closeForSave = false;

        /// <summary>
        /// Test types are fetched while the form is built, so a service failure throws out of the
        /// constructor as a TortaraException and the caller gets no form.
        /// </summary>
        public QuickBAC(MainForm mainForm)
        {
            // This must be assigned before InitForm, because LoadListAndCombos reads
            // MainSDIForm.Server. Without it the service call would fail on a null reference, and
            // the failure would come back wrapped in a TortaraException.
            MainSDIForm = mainForm;
            InitForm();
            nTxtResult.Focus();
        }

        private void InitForm()
        {
            const string METHOD_NAME = "InitForm";
            try
            {
                // This must run first, because LoadListAndCombos uses cboTestType and nTxtResult,
                // which stay null until the controls are created here.
                this.InitializeComponent();

                LoadListAndCombos();

                this.nTxtResult.Select();
            }
            catch (TortaraException ex)
            {
                // Adds this frame to the exception's call stack before passing it up. Any other
                // exception is wrapped with the class and method names.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SqlException and every other exception type are wrapped the same way, with the
                // class and method names.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void LoadListAndCombos()
        {
            const string METHOD_NAME = "LoadListAndCombos";
            try
            {
                // Task.Run(...).Result blocks the UI thread until the service answers. A failure
                // arrives wrapped in an AggregateException, which the general catch handles.
                List<BloodAlcoholTestType> testTypes =
                    Task.Run(() =>
                    {
                        return BloodAlcoholTestServiceWrapper.GetBloodAlcoholTestTypes(this.MainSDIForm.Server);
                    }).Result;

                // Display and value members are set before DataSource so the list binds with them
                // at once.
                this.cboTestType.DisplayMember = "Description";
                this.cboTestType.ValueMember = "ID";
                this.cboTestType.DataSource = testTypes;
                // Preselects the entry whose ID is 1.
                this.cboTestType.SelectedValue = 1;

                // Puts the cursor in the result box, so the user can type the value as soon as the
                // dialog appears.
                this.nTxtResult.Select();
            }

            catch (TortaraException a)
            {
                a.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw a;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Creates and places the controls and wires the Save, Cancel, Load and FormClosing
        /// handlers. AcceptButton makes Enter act as Save. Required is true only on the test type
        /// combo and the result box, and these are the fields ValidateDetails checks. lblRequired
        /// starts hidden and is shown only by a failed Save.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboTestType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblTestType = new Tortara.Framework.Controls.NLabel();
            this.nTxtResult = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblResult = new Tortara.Framework.Controls.NLabel();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblComment = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.SuspendLayout();
            // 
            // cboTestType
            // 
            this.cboTestType.AssociatedLabel = this.lblTestType;
            this.cboTestType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboTestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTestType.FormattingEnabled = true;
            this.cboTestType.IsDirty = false;
            this.cboTestType.Location = new System.Drawing.Point(70, 5);
            this.cboTestType.Name = "cboTestType";
            this.cboTestType.Required = true;
            this.cboTestType.Size = new System.Drawing.Size(112, 21);
            this.cboTestType.TabIndex = 11;
            // 
            // lblTestType
            // 
            this.lblTestType.AssociatedLabel = null;
            this.lblTestType.AutoSize = true;
            this.lblTestType.IsDataLabel = false;
            this.lblTestType.Location = new System.Drawing.Point(6, 8);
            this.lblTestType.Name = "lblTestType";
            this.lblTestType.Required = false;
            this.lblTestType.Size = new System.Drawing.Size(58, 13);
            this.lblTestType.TabIndex = 10;
            this.lblTestType.Text = "Test Type:";
            // 
            // nTxtResult
            // 
            this.nTxtResult.AllowNegative = false;
            this.nTxtResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nTxtResult.AssociatedLabel = this.lblResult;
            this.nTxtResult.ForceDecimals = false;
            this.nTxtResult.HiddenText = "";
            this.nTxtResult.IsDirty = false;
            this.nTxtResult.Location = new System.Drawing.Point(247, 7);
            this.nTxtResult.MaxValue = 0.999D;
            this.nTxtResult.MinValue = 0D;
            this.nTxtResult.Name = "nTxtResult";
            this.nTxtResult.NumberOfDecimalDigits = 3;
            this.nTxtResult.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.nTxtResult.Required = true;
            this.nTxtResult.ShowCutCopyPasteContextMenu = false;
            this.nTxtResult.Size = new System.Drawing.Size(50, 19);
            this.nTxtResult.TabIndex = 13;
            this.nTxtResult.UnderlineYOffset = 0;
            // 
            // lblResult
            // 
            this.lblResult.AssociatedLabel = null;
            this.lblResult.AutoSize = true;
            this.lblResult.IsDataLabel = false;
            this.lblResult.Location = new System.Drawing.Point(201, 8);
            this.lblResult.Name = "lblResult";
            this.lblResult.Required = false;
            this.lblResult.Size = new System.Drawing.Size(40, 13);
            this.lblResult.TabIndex = 12;
            this.lblResult.Text = "Result:";
            // 
            // txtComment
            // 
            this.txtComment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComment.AssociatedLabel = this.lblComment;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new System.Drawing.Point(70, 32);
            this.txtComment.MaxLength = 1000;
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(309, 133);
            this.txtComment.TabIndex = 15;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.General;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // lblComment
            // 
            this.lblComment.AssociatedLabel = null;
            this.lblComment.AutoSize = true;
            this.lblComment.IsDataLabel = false;
            this.lblComment.Location = new System.Drawing.Point(6, 32);
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(54, 13);
            this.lblComment.TabIndex = 14;
            this.lblComment.Text = "Comment:";
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(304, 171);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OtherButton;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(223, 171);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 16;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(6, 178);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 18;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // QuickBAC
            // 
            this.AcceptButton = this.btnSave;
            this.ClientSize = new System.Drawing.Size(391, 200);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtComment);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.nTxtResult);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.cboTestType);
            this.Controls.Add(this.lblTestType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QuickBAC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quick BAT";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickBAC_FormClosing);
            this.Load += new System.EventHandler(this.QuickBAC_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Errors are shown here rather than rethrown, so the dialog stays open and the user can
        /// try again.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";
            try
            {
                // SaveData turns every failure into a TortaraException, so the catch just below is
                // the one that normally runs.
                this.SaveData();
            }
            catch (TortaraException a)
            {
                a.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(a);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnCancel_Click";
            try
            {
                // Closing here leaves closeForSave false, so a cancelled dialog can be told apart
                // from a saved one.
                this.Close();
            }
            catch (TortaraException a)
            {
                a.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(a);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Runs either the validation branch or the save branch, never both. On success it ends by
        /// closing the form; on failure it leaves the form open with the values entered.
        /// </summary>
        private void SaveData(bool delete = false)
        {
            const string METHOD_NAME = "SaveData";
            // Each timestamp in the record calls DateTime.Now separately, so EntryDate,
            // ModifiedDate and TestDate can differ by a few ticks. The user and patient IDs are
            // read from appObject when Save is clicked, not when the form was built.
            BloodAlcoholTestResult tr;
            try
            {
                // Hidden first so it reappears only when this attempt fails validation.
                this.lblRequired.Visible = false;

                // The required controls are the test type and the result. The comment may be
                // empty.
                if (this.ValidateDetails())
                {

                    // The result box allows 0 to 0.999 with up to three decimals, so "0.08"
                    // becomes 0.08m. Convert.ToDecimal parses with the current culture.
                    tr = new BloodAlcoholTestResult()
                    {
                        ID = 0,
                        Comment = this.txtComment.Text,
                        Deleted = false,
                        EnteredBy = this.MainSDIForm.appObject.UserID,
                        EntryDate = DateTime.Now,
                        ModifiedBy = 0,
                        ModifiedDate = DateTime.Now,
                        PatientID = this.MainSDIForm.appObject.currentClientID,
                        ResultValue = Convert.ToDecimal(this.nTxtResult.Text),
                        TestDate = DateTime.Now,
                        TestTypeID = Convert.ToInt32(this.cboTestType.SelectedValue)
                    };

                    // If the save throws, Close below is never reached and the form stays open.
                    int newID = Task.Run(() =>
                    {
                        // Runs on a thread-pool thread while the UI thread waits. The record is
                        // sent with ID 0 and ModifiedBy 0.
                        return BloodAlcoholTestServiceWrapper.SaveBloodAlcoholTestResults(MainSDIForm.Server, tr);
                    }).Result;

                    // Set before Close so the flag is already true while the closing events run.
                    this.closeForSave = true;
                    this.Close();
                }
                else
                {
                    // The message box is modal, so the red Required Fields label appears only
                    // after the user dismisses it. No Close is reached, so the form stays open for
                    // correction.
                    MessageBox.Show("One or more Required Fields are missing. Please provide values for these fields and try again.", "Required Fields");
                    this.lblRequired.Visible = true;
                }

            }
            catch (TortaraException a)
            {
                a.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw a;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Clears earlier highlighting first. Validation passes only when ResetLabel returns false,
        /// and Firebrick matches the colour of lblRequired.
        /// </summary>
        private bool ValidateDetails()
        {
            const string METHOD_NAME = "ValidateDetails";
            try
            {
                CommonMethods.RestoreLabels(this, System.Drawing.Color.Empty);
                return !CommonMethods.ResetLabel(this, Color.Firebrick);
            }
            catch (TortaraException a)
            {
                a.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw a;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Runs on every close, whether from Save, Cancel or the title bar. It leaves e untouched,
        /// so no close is ever cancelled here.
        /// </summary>
        private void QuickBAC_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Does nothing, because the test types were already loaded in the constructor before the
        /// form could be shown.
        /// </summary>
        private void QuickBAC_Load(object sender, EventArgs e)
        {
        }
    }
}

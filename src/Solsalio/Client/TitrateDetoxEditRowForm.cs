/*
 * A small fixed dialog for editing the four dose values of one row. The constructor writes the
 * incoming values into both the numeric boxes and the Dose1 to Dose4 properties, and Save copies
 * the box text back into those properties. Both buttons carry a DialogResult, so when the form is
 * shown with ShowDialog, Save returns OK and Cancel returns Cancel. Errors in either handler are
 * wrapped in a TortaraException and shown through Error.Show instead of being propagated.
 */
using System;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;



namespace Solsalio.Client
{
    public class TitrateDetoxEditRowForm : Form
    {
        /// <summary>
        /// Used as the form's Name and as the class entry in error call stacks.
        /// </summary>
        private const String CLASS_NAME = "TitrateDetoxEditRowForm";
        private NNumericTextBox txtDose2;
        private NNumericTextBox txtDose3;
        private NNumericTextBox txtDose4;
        private NLabel lblFChangeBy1;
        private NLabel lblFChangeBy2;
        private NLabel lblFChangeBy3;
        private NLabel lblFChangeBy4;
        private NButton btnSave;
        private NButton btnCancel;
        private NNumericTextBox txtDose1;
        /// <summary>
        /// These backing fields stay 0 only until the constructor overwrites them.
        /// </summary>
        private double _dose1 = 0;
        private double _dose2 = 0;
        private double _dose3 = 0;
        private double _dose4 = 0;



        public double Dose4
        {
            get { return _dose4; }
            set { _dose4 = value; }
        }

        public double Dose3
        {
            get { return _dose3; }
            set { _dose3 = value; }
        }

        public double Dose2
        {
            get { return _dose2; }
            set { _dose2 = value; }
        }

        public double Dose1
        {
            get { return _dose1; }
            set { _dose1 = value; }
        }

        /// <summary>
        /// Filling both the boxes and the properties means a caller that reads the properties after
        /// Cancel still gets the values it passed in.
        /// </summary>
        public TitrateDetoxEditRowForm(double dose1, double dose2, double dose3, double dose4)
        {
            InitializeComponent();
            this.txtDose1.Text = dose1.ToString();
            this.txtDose2.Text = dose2.ToString();
            this.txtDose3.Text = dose3.ToString();
            this.txtDose4.Text = dose4.ToString();
            this.Dose1 = dose1;
            this.Dose2 = dose2;
            this.Dose3 = dose3;
            this.Dose4 = dose4;
        }

        private void InitializeComponent()
        {
            this.txtDose1 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose2 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose3 = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtDose4 = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblFChangeBy1 = new Tortara.Framework.Controls.NLabel();
            this.lblFChangeBy2 = new Tortara.Framework.Controls.NLabel();
            this.lblFChangeBy3 = new Tortara.Framework.Controls.NLabel();
            this.lblFChangeBy4 = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.SuspendLayout();
            // 
            // txtDose1
            // 
            this.txtDose1.AllowNegative = false;
            this.txtDose1.Anchor = AnchorStyles.None;
            this.txtDose1.AssociatedLabel = null;
            this.txtDose1.ForceDecimals = false;
            this.txtDose1.HiddenText = "";
            this.txtDose1.IsDirty = false;
            this.txtDose1.Location = new System.Drawing.Point(6, 23);
            this.txtDose1.MaxValue = 2147483647;
            this.txtDose1.MinValue = 0;
            this.txtDose1.Name = "txtDose1";
            this.txtDose1.NumberOfDecimalDigits = 2;
            this.txtDose1.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.PositiveInteger;
            this.txtDose1.Required = false;
            this.txtDose1.ShowCutCopyPasteContextMenu = false;
            this.txtDose1.Size = new System.Drawing.Size(40, 19);
            this.txtDose1.TabIndex = 0;
            this.txtDose1.UnderlineYOffset = 0;

            // 
            // txtDose2
            // 
            this.txtDose2.AllowNegative = false;
            this.txtDose2.Anchor = AnchorStyles.None;
            this.txtDose2.AssociatedLabel = null;
            this.txtDose2.ForceDecimals = false;
            this.txtDose2.HiddenText = "";
            this.txtDose2.IsDirty = false;
            this.txtDose2.Location = new System.Drawing.Point(55, 23);
            this.txtDose2.MaxValue = 2147483647;
            this.txtDose2.MinValue = 0;
            this.txtDose2.Name = "txtDose2";
            this.txtDose2.NumberOfDecimalDigits = 2;
            this.txtDose2.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.PositiveInteger;
            this.txtDose2.Required = false;
            this.txtDose2.ShowCutCopyPasteContextMenu = false;
            this.txtDose2.Size = new System.Drawing.Size(40, 19);
            this.txtDose2.TabIndex = 1;
            this.txtDose2.UnderlineYOffset = 0;
            // 
            // txtDose3
            // 
            this.txtDose3.AllowNegative = false;
            this.txtDose3.Anchor = AnchorStyles.None;
            this.txtDose3.AssociatedLabel = null;
            this.txtDose3.ForceDecimals = false;
            this.txtDose3.HiddenText = "";
            this.txtDose3.IsDirty = false;
            this.txtDose3.Location = new System.Drawing.Point(101, 23);
            this.txtDose3.MaxValue = 2147483647;
            this.txtDose3.MinValue = 0;
            this.txtDose3.Name = "txtDose3";
            this.txtDose3.NumberOfDecimalDigits = 2;
            this.txtDose3.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.PositiveInteger;
            this.txtDose3.Required = false;
            this.txtDose3.ShowCutCopyPasteContextMenu = false;
            this.txtDose3.Size = new System.Drawing.Size(40, 19);
            this.txtDose3.TabIndex = 2;
            this.txtDose3.UnderlineYOffset = 0;
            // 
            // txtDose4
            // 
            this.txtDose4.AllowNegative = false;
            this.txtDose4.Anchor = AnchorStyles.None;
            this.txtDose4.AssociatedLabel = null;
            this.txtDose4.ForceDecimals = false;
            this.txtDose4.HiddenText = "";
            this.txtDose4.IsDirty = false;
            this.txtDose4.Location = new System.Drawing.Point(147, 23);
            this.txtDose4.MaxValue = 2147483647;
            this.txtDose4.MinValue = 0;
            this.txtDose4.Name = "txtDose4";
            this.txtDose4.NumberOfDecimalDigits = 2;
            this.txtDose4.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.PositiveInteger;
            this.txtDose4.Required = false;
            this.txtDose4.ShowCutCopyPasteContextMenu = false;
            this.txtDose4.Size = new System.Drawing.Size(40, 19);
            this.txtDose4.TabIndex = 3;
            this.txtDose4.UnderlineYOffset = 0;
            // 
            // lblFChangeBy1
            // 
            this.lblFChangeBy1.AssociatedLabel = null;
            this.lblFChangeBy1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFChangeBy1.IsDataLabel = false;
            this.lblFChangeBy1.Location = new System.Drawing.Point(3, 7);
            this.lblFChangeBy1.Name = "lblFChangeBy1";
            this.lblFChangeBy1.Required = false;
            this.lblFChangeBy1.Size = new System.Drawing.Size(43, 13);
            this.lblFChangeBy1.TabIndex = 73;
            this.lblFChangeBy1.Text = "   1     ";
            // 
            // lblFChangeBy2
            // 
            this.lblFChangeBy2.AssociatedLabel = null;
            this.lblFChangeBy2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFChangeBy2.IsDataLabel = false;
            this.lblFChangeBy2.Location = new System.Drawing.Point(52, 7);
            this.lblFChangeBy2.Name = "lblFChangeBy2";
            this.lblFChangeBy2.Required = false;
            this.lblFChangeBy2.Size = new System.Drawing.Size(40, 13);
            this.lblFChangeBy2.TabIndex = 74;
            this.lblFChangeBy2.Text = "   2     ";
            // 
            // lblFChangeBy3
            // 
            this.lblFChangeBy3.AssociatedLabel = null;
            this.lblFChangeBy3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFChangeBy3.IsDataLabel = false;
            this.lblFChangeBy3.Location = new System.Drawing.Point(98, 7);
            this.lblFChangeBy3.Name = "lblFChangeBy3";
            this.lblFChangeBy3.Required = false;
            this.lblFChangeBy3.Size = new System.Drawing.Size(40, 13);
            this.lblFChangeBy3.TabIndex = 75;
            this.lblFChangeBy3.Text = "   3      ";
            // 
            // lblFChangeBy4
            // 
            this.lblFChangeBy4.AssociatedLabel = null;
            this.lblFChangeBy4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 0);
            this.lblFChangeBy4.IsDataLabel = false;
            this.lblFChangeBy4.Location = new System.Drawing.Point(144, 7);
            this.lblFChangeBy4.Name = "lblFChangeBy4";
            this.lblFChangeBy4.Required = false;
            this.lblFChangeBy4.Size = new System.Drawing.Size(40, 13);
            this.lblFChangeBy4.TabIndex = 76;
            this.lblFChangeBy4.Text = "   4    ";
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Generic;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(4, 48);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 78;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Generic;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(109, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 79;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            // 
            // TitrateDetoxEditRowForm
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(191, 71);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblFChangeBy1);
            this.Controls.Add(this.lblFChangeBy2);
            this.Controls.Add(this.lblFChangeBy3);
            this.Controls.Add(this.lblFChangeBy4);
            this.Controls.Add(this.txtDose4);
            this.Controls.Add(this.txtDose3);
            this.Controls.Add(this.txtDose2);
            this.Controls.Add(this.txtDose1); 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dose #'s (including Split Doses)";
            this.ResumeLayout(false);
        }

        private void btnCancel_Click(Object sender, EventArgs e)
        {
            String METHOD_NAME = "btnCancel_Click";
            try
            {
                this.Close();
            }
            catch (TortaraException nex)
            {
                // Adds this class and method to the existing exception's call stack before it is
                // displayed.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnSave_Click(Object sender, EventArgs e)
        {
            String METHOD_NAME = "btnSave_Click";
            try
            {
                this.Dose1 = this.txtDose1.Text.Length > 0 ? Convert.ToDouble(this.txtDose1.Text) : 0;
                this.Dose2 = this.txtDose2.Text.Length > 0 ? Convert.ToDouble(this.txtDose2.Text) : 0;
                this.Dose3 = this.txtDose3.Text.Length > 0 ? Convert.ToDouble(this.txtDose3.Text) : 0;
                this.Dose4 = this.txtDose4.Text.Length > 0 ? Convert.ToDouble(this.txtDose4.Text) : 0;
            }
            catch (TortaraException nex)
            {
                // Records this frame on the exception raised while reading the doses.
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}

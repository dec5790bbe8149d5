/*
 * A modal dialog lets the user choose which of six match criteria to use: patient last name,
 * patient first name, service start date, service end date, procedure code and modifier. Display
 * takes the caller's MatchingParamsDTO, InitForm copies its six flags into the check boxes, and
 * ShowDialog blocks until a button closes the form. Proceed writes the check box states back and
 * sets UserSpecifiedParams to true. Cancel sets it to false and leaves the six flags as they were.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Controls;
using Tortara.Framework.WPF;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;

namespace Solsalio.Client
{
	public class BillingAdvancedMatchSelect :  Form
	{
		/// <summary>
		/// Set by Display and read again after ShowDialog returns; both button handlers write the
		/// user's choice into it.
		/// </summary>
		public MatchingParamsDTO MatchingParams; 
		private System.ComponentModel.IContainer components;
		private NPanel pnlChecks;
		private NPanel pnlButtons;
		private NGroupBox grpAdvancedChecks;
		private NCheckBox chkProcMod;
		private NCheckBox chkProcCode;
		private NCheckBox chkToDate;
		private NCheckBox chkFromDate;
		private NCheckBox chkFirstName;
		private NCheckBox chkLastName;
        private NButton btnProceed;
        private NButton btnCancel;
        private string CLASS_NAME = "BillingAdvancedMatchSelect";

		public BillingAdvancedMatchSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// arguments[0] must be a MatchingParamsDTO; an empty array or another type ends in a
		/// GENERAL_ERROR TortaraException.
		/// </summary>
		public void Display(params Object[] arguments)
		{
            string method_name = "Display()";

			try
			{
                MatchingParams = (MatchingParamsDTO)arguments[0];
				
                InitForm();

                // Blocks until a handler calls Close, so the button handlers have already updated
                // MatchingParams when Display returns.
                ShowDialog();
            }
            catch (TortaraException ex)
            {
                // The existing exception is rethrown with this frame added to its call stack,
                // instead of being wrapped again.
                ex.CallStack.Push(CLASS_NAME, method_name);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(TortaraException.SQL_ERROR, CLASS_NAME, method_name, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(TortaraException.GENERAL_ERROR, CLASS_NAME, method_name, ex);
            }
        }

        private void InitForm()
        {
            string method_name = "InitForm";

			try
			{
                chkLastName.Checked = MatchingParams.PatientLastName;
                chkFirstName.Checked = MatchingParams.PatientFirstName;
                chkFromDate.Checked = MatchingParams.FromDate;
                chkToDate.Checked = MatchingParams.ToDate;
                chkProcCode.Checked = MatchingParams.ProcedureCode;
                chkProcMod.Checked = MatchingParams.Modifier;
			}
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, method_name);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(TortaraException.SQL_ERROR, CLASS_NAME, method_name, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(TortaraException.GENERAL_ERROR, CLASS_NAME, method_name, ex);
            }
            finally
            {
                // Runs on success and on failure alike, so the cursor is reset to the default
                // either way.
                this.Cursor = Cursors.Default;
            }
		}

        private void btnProceed_Click(object sender, System.EventArgs e)
        {
            // Marks the flags below as the user's own choice and not the values that came in.
            MatchingParams.UserSpecifiedParams = true;

            MatchingParams.PatientLastName = chkLastName.Checked;
            MatchingParams.PatientFirstName = chkFirstName.Checked;
            MatchingParams.FromDate = chkFromDate.Checked;
            MatchingParams.ToDate = chkToDate.Checked;
            MatchingParams.ProcedureCode = chkProcCode.Checked;
            MatchingParams.Modifier = chkProcMod.Checked;

            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Only this flag changes; the six match flags keep the values InitForm showed.
            MatchingParams.UserSpecifiedParams = false;

            this.Close();
        }

        /// <summary>
        /// The components container is released only on an explicit dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The six check boxes are stacked 24 pixels apart, from Y 20 to 140, in the same order
		/// InitForm copies the flags.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlButtons = new NPanel();
            this.btnProceed = new NButton();
            this.btnCancel = new NButton();
            this.pnlChecks = new NPanel();
			this.grpAdvancedChecks = new NGroupBox();
			this.chkProcMod = new NCheckBox();
			this.chkProcCode = new NCheckBox();
			this.chkToDate = new NCheckBox();
			this.chkFromDate = new NCheckBox();
			this.chkFirstName = new NCheckBox();
			this.chkLastName = new NCheckBox();
			this.pnlButtons.SuspendLayout();
			this.pnlChecks.SuspendLayout();
			this.grpAdvancedChecks.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlButtons
			// 
			this.pnlButtons.AssociatedLabel = null;
			this.pnlButtons.BackColor = System.Drawing.Color.Transparent;
			this.pnlButtons.CanGrowHorizontally = false;
			this.pnlButtons.CanGrowVertically = false;
			this.pnlButtons.Controls.Add(this.btnProceed);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.FixedHeight = 0;
			this.pnlButtons.FixedWidth = 0;
			this.pnlButtons.HeightFactor = 1;
			this.pnlButtons.Location = new System.Drawing.Point(1, 217);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Required = false;
			this.pnlButtons.Size = new System.Drawing.Size(303, 39);
			this.pnlButtons.TabIndex = 1;
			this.pnlButtons.WidthFactor = 1;
			// 
			// btnProceed
			// 
			this.btnProceed.AssociatedLabel = null;
			this.btnProceed.AssociatedMenuName = null;
			this.btnProceed.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NORMAL;
			this.btnProceed.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnProceed.Location = new System.Drawing.Point(136, 9);
			this.btnProceed.Name = "btnProceed";
			this.btnProceed.Required = false;
			this.btnProceed.Size = new System.Drawing.Size(75, 23);
			this.btnProceed.TabIndex = 1;
			this.btnProceed.Text = "Proceed";
			this.btnProceed.UseVisualStyleBackColor = true;
			this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.AssociatedMenuName = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NORMAL;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(217, 9);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pnlChecks
			// 
			this.pnlChecks.AssociatedLabel = null;
			this.pnlChecks.BackColor = System.Drawing.Color.Transparent;
			this.pnlChecks.CanGrowHorizontally = false;
			this.pnlChecks.CanGrowVertically = false;
			this.pnlChecks.Controls.Add(this.grpAdvancedChecks);
			this.pnlChecks.FixedHeight = 0;
			this.pnlChecks.FixedWidth = 0;
			this.pnlChecks.HeightFactor = 1;
			this.pnlChecks.Location = new System.Drawing.Point(1, 2);
			this.pnlChecks.Name = "pnlChecks";
			this.pnlChecks.Required = false;
			this.pnlChecks.Size = new System.Drawing.Size(303, 208);
			this.pnlChecks.TabIndex = 0;
			this.pnlChecks.WidthFactor = 1;
			// 
			// grpAdvancedChecks
			// 
			this.grpAdvancedChecks.AssociatedLabel = null;
			this.grpAdvancedChecks.CanGrowHorizontally = false;
			this.grpAdvancedChecks.CanGrowVertically = false;
			this.grpAdvancedChecks.Controls.Add(this.chkProcMod);
			this.grpAdvancedChecks.Controls.Add(this.chkProcCode);
			this.grpAdvancedChecks.Controls.Add(this.chkToDate);
			this.grpAdvancedChecks.Controls.Add(this.chkFromDate);
			this.grpAdvancedChecks.Controls.Add(this.chkFirstName);
			this.grpAdvancedChecks.Controls.Add(this.chkLastName);
			this.grpAdvancedChecks.FixedHeight = 0;
			this.grpAdvancedChecks.FixedWidth = 0;
			this.grpAdvancedChecks.HeightFactor = 1;
			this.grpAdvancedChecks.Location = new System.Drawing.Point(3, 0);
			this.grpAdvancedChecks.Name = "grpAdvancedChecks";
			this.grpAdvancedChecks.Required = false;
			this.grpAdvancedChecks.Size = new System.Drawing.Size(297, 205);
			this.grpAdvancedChecks.TabIndex = 0;
			this.grpAdvancedChecks.TabStop = false;
			this.grpAdvancedChecks.Text = "Advanced Match Selections...";
			this.grpAdvancedChecks.WidthFactor = 1;
			// 
			// chkProcMod
			// 
			this.chkProcMod.AssociatedLabel = null;
			this.chkProcMod.AutoSize = true;
			this.chkProcMod.IsDirty = false;
			this.chkProcMod.Location = new System.Drawing.Point(9, 140);
			this.chkProcMod.Name = "chkProcMod";
			this.chkProcMod.Required = false;
			this.chkProcMod.Size = new System.Drawing.Size(143, 17);
			this.chkProcMod.TabIndex = 5;
			this.chkProcMod.Text = "Procedure Code Modifier";
			this.chkProcMod.UseVisualStyleBackColor = true;
			// 
			// chkProcCode
			// 
			this.chkProcCode.AssociatedLabel = null;
			this.chkProcCode.AutoSize = true;
			this.chkProcCode.IsDirty = false;
			this.chkProcCode.Location = new System.Drawing.Point(9, 116);
			this.chkProcCode.Name = "chkProcCode";
			this.chkProcCode.Required = false;
			this.chkProcCode.Size = new System.Drawing.Size(103, 17);
			this.chkProcCode.TabIndex = 4;
			this.chkProcCode.Text = "Procedure Code";
			this.chkProcCode.UseVisualStyleBackColor = true;
			// 
			// chkToDate
			// 
			this.chkToDate.AssociatedLabel = null;
			this.chkToDate.AutoSize = true;
			this.chkToDate.IsDirty = false;
			this.chkToDate.Location = new System.Drawing.Point(9, 92);
			this.chkToDate.Name = "chkToDate";
			this.chkToDate.Required = false;
			this.chkToDate.Size = new System.Drawing.Size(110, 17);
			this.chkToDate.TabIndex = 3;
			this.chkToDate.Text = "Service End Date";
			this.chkToDate.UseVisualStyleBackColor = true;
			// 
			// chkFromDate
			// 
			this.chkFromDate.AssociatedLabel = null;
			this.chkFromDate.AutoSize = true;
			this.chkFromDate.IsDirty = false;
			this.chkFromDate.Location = new System.Drawing.Point(9, 68);
			this.chkFromDate.Name = "chkFromDate";
			this.chkFromDate.Required = false;
			this.chkFromDate.Size = new System.Drawing.Size(113, 17);
			this.chkFromDate.TabIndex = 2;
			this.chkFromDate.Text = "Service Start Date";
			this.chkFromDate.UseVisualStyleBackColor = true;
			// 
			// chkFirstName
			// 
			this.chkFirstName.AssociatedLabel = null;
			this.chkFirstName.AutoSize = true;
			this.chkFirstName.IsDirty = false;
			this.chkFirstName.Location = new System.Drawing.Point(9, 44);
			this.chkFirstName.Name = "chkFirstName";
			this.chkFirstName.Required = false;
			this.chkFirstName.Size = new System.Drawing.Size(112, 17);
			this.chkFirstName.TabIndex = 1;
			this.chkFirstName.Text = "Patient First Name";
			this.chkFirstName.UseVisualStyleBackColor = true;
			// 
			// chkLastName
			// 
			this.chkLastName.AssociatedLabel = null;
			this.chkLastName.AutoSize = true;
			this.chkLastName.IsDirty = false;
			this.chkLastName.Location = new System.Drawing.Point(9, 20);
			this.chkLastName.Name = "chkLastName";
			this.chkLastName.Required = false;
			this.chkLastName.Size = new System.Drawing.Size(113, 17);
			this.chkLastName.TabIndex = 0;
			this.chkLastName.Text = "Patient Last Name";
			this.chkLastName.UseVisualStyleBackColor = true;
			// 
			// BillingAdvancedMatchSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(309, 261);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.pnlChecks);
			this.Name = "BillingAdvancedMatchSelect";
			this.ShowIcon = false;
			this.Text = "Billing Advanced Match Select";
			this.pnlButtons.ResumeLayout(false);
			this.pnlChecks.ResumeLayout(false);
			this.grpAdvancedChecks.ResumeLayout(false);
			this.grpAdvancedChecks.PerformLayout();
			this.ResumeLayout(false);

		}


	}
}

/*
 * Shows a small modal form where the user picks a drug type and a dose type from code-table
 * combos, enters a whole number of units, and gets the entry handed back to the caller. Display
 * stores the owning form and the patient ID, runs InitForm to bind both combos, and then blocks in
 * ShowDialog. btnAdd_Click checks each input, copies the choices and the patient ID into the
 * shared OtherMedicationInfo, and closes; btnCancel_Click closes without writing anything. Every
 * method tags failures with CLASS_NAME and its own METHOD_NAME as a TortaraException; the button
 * handlers show them, and the other methods throw them on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;

using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;



namespace Solsalio.Client
{
	/// <summary>
	/// Modal dialog that collects one extra medication entry for the patient passed to Display.
	/// btnAdd_Click is the only place in this class that sets dispense to true, so callers should
	/// check dispense to tell an added entry from a cancel.
	/// </summary>
	public class AddAddtlMedsToday : System.Windows.Forms.Form
	{
		#region Fields
		/// <summary>
		/// Paired with each method's METHOD_NAME to tag the TortaraException raised or pushed from
		/// that method.
		/// </summary>
		string CLASS_NAME = "AddAddtlMedsToday";
		private MainForm _mainForm;
		
		System.Windows.Forms.DialogResult drButtonPressed;
		/// <summary>
		/// Created once per dialog instance. Display returns this same object whether the user adds
		/// or cancels.
		/// </summary>
		OtherMedicationInfo otherMedicationInfo = new OtherMedicationInfo();
		/// <summary>
		/// Taken from the App object behind MainSDIForm in InitForm. LoadListsAndCombos binds both
		/// combos through it, so it is null until InitForm has run.
		/// </summary>
		CodeTable ctCodeTables;
        private bool isLoading = false;
        /// <summary>
        /// Copied from Display's argument and written into the result only when Add succeeds.
        /// </summary>
        private int patientID;
        private bool requiredFieldIsNull;
        private System.ComponentModel.IContainer components = null;
        private Tortara.Framework.Controls.NStandardCombo cboDrugType;
        private Tortara.Framework.Controls.NStandardCombo cboDoseType;
        private Tortara.Framework.Controls.NNumericTextBox txtUnits;
        private Tortara.Framework.Controls.NButton btnAdd;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NLabel lblDrugType;
        private Tortara.Framework.Controls.NLabel lblDoseType;
        private Tortara.Framework.Controls.NLabel lblUnits;
        private Tortara.Framework.Controls.NLabel lblRequired;
		#endregion

		#region Constructor
		public AddAddtlMedsToday()
		{
			// Builds the controls and wires both Click handlers; Display and InitForm rely on
			// these controls already existing.
			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Holds the form passed to Display. InitForm reads its appObject to reach the code tables,
		/// so Display must set it first.
		/// </summary>
		protected MainForm MainSDIForm
		{
			get { return _mainForm; }
			set { _mainForm = value; }
		}
		#endregion

		/// <summary>
		/// Sets the caption and patient, binds the combos, then waits for the user. Any failure
		/// before or during the dialog reaches the caller as a TortaraException carrying this
		/// frame.
		/// </summary>
		public OtherMedicationInfo Display (Tortara.Framework.Forms.SdiForm SdiForm, string sFormCaption, int pPatientID)
		{
			string METHOD_NAME = "Display";
		
			try
			{
				// If SdiForm is not a MainForm, this cast throws and is wrapped by the general
				// catch below.
				MainSDIForm = (MainForm)SdiForm;

                this.patientID = pPatientID;
				this.Text = sFormCaption;

				InitForm();

	            // Blocks until Close is called, so the return below sees whatever btnAdd_Click
	            // filled in.
	            this.ShowDialog();

				// Reached after either button closes the form; btnAdd_Click is the only method
				// here that writes to this object.
				return this.otherMedicationInfo;
			} 
			catch (TortaraException ex) 
			{
				// Adds this frame to the exception's own call stack before passing it up.
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException sqlEx) 
			{
				// SQL errors get their own wrapper with an empty message plus the class and method
				// names, the same shape as the general case below.
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		private void InitForm()
		{
			string METHOD_NAME = "InitForm()";

			try
			{
				// Shown while the code tables bind; the finally block puts the default cursor
				// back.
				this.Cursor = Cursors.WaitCursor;

                // Must run before LoadListsAndCombos, which binds through ctCodeTables.
                this.ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;

                this.isLoading = true;

                this.LoadListsAndCombos();

			} 
			catch (TortaraException ex) 
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Rethrows the same instance so the pushed frame stays with it on the way up to
				// Display.
				throw ex;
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
				// Restores the cursor even when loading the lists throws.
				this.Cursor = Cursors.Default;
			}
		}

		private void LoadListsAndCombos()
		{
			string METHOD_NAME = "LoadListsAndCombos()";

            try
            {
                // Binds the drug-type combo from code table 115 through a new
                // CodeTableItemCollection; the dose-type combo below uses table 116 the same way.
                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDrugType, 115);

                // Clears the selection so that nothing is preselected; btnAdd_Click treats an
                // index below zero as no choice made.
                this.cboDrugType.SelectedIndex = -1;

                this.ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDoseType, 116);

                // Gives the dose-type combo the same cleared start, so both combos must be chosen
                // before Add accepts.
                this.cboDoseType.SelectedIndex = -1;
            }
			catch( TortaraException ex )
			{
				ex.CallStack.Push( CLASS_NAME, METHOD_NAME );
				throw ex;
			}
			catch (SqlException sqlEx) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch  (Exception ex)
			{
				throw new TortaraException( "", CLASS_NAME, METHOD_NAME, ex );
			}
		}

		/// <summary>
		/// Returns true when no required field is flagged. The flag comes from
		/// CommonMethods.ResetLabel, given Firebrick, the same colour lblRequired uses. When the
		/// flag is set, the required-fields label is shown and a message box asks the user to save
		/// again. It is virtual so a subclass can replace the check.
		/// </summary>
		protected virtual Boolean ValidateDetails()
		{
			string METHOD_NAME = "ValidateDetails()";
			
			try
			{
				this.requiredFieldIsNull = CommonMethods.ResetLabel(this, Color.Firebrick);
                this.lblRequired.Visible = this.requiredFieldIsNull;

				if (this.requiredFieldIsNull)
				{
					MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
				}

                return !this.requiredFieldIsNull;
			}
			catch (TortaraException ex) 
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ex;
			}
			catch (SqlException sqlEx) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) 
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Validates drug type, dose type and units in that order, copies the choices into
		/// otherMedicationInfo, then closes. Any conversion error is shown and the dialog stays
		/// open.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnAdd_Click()";

		    try
		    {
                // Checks run in order, one message per click. Each returns without closing, so the
                // dialog stays open for correction.
                if (this.cboDrugType.SelectedIndex < 0)
                {
                    MessageBox.Show("Please select a drug type");

                    return;
                }

                if (this.cboDoseType.SelectedIndex < 0)
                {
                    MessageBox.Show("Please select a dose type");

                    return;
                }

                // Only emptiness is checked here. The box allows no negatives and has a minimum of
                // 0, so "0" passes.
                if (this.txtUnits.Text.Length <= 0)
                {
                    MessageBox.Show("Please enter the number of units");

                    return;
                }

                // Shown during conversion; the finally block resets it whether the copy succeeds
                // or throws.
                this.Cursor = Cursors.WaitCursor;

                this.otherMedicationInfo.dispense = true;
                // Values outside the Int16 range throw, and the error is shown by the catches
                // below.
                this.otherMedicationInfo.drug_type_id = Convert.ToInt16(this.cboDrugType.SelectedValue);
                // SelectedValue comes from the bound code table; the index checks above guarantee
                // that something is selected.
                this.otherMedicationInfo.dose_type_id = Convert.ToInt16(this.cboDoseType.SelectedValue);
                // The box is a whole-number type, so text such as "12" becomes 12.0; the
                // conversion follows the current culture's number format.
                this.otherMedicationInfo.units = Convert.ToDouble(this.txtUnits.Text);
                // This is the ID stored by Display, so the entry belongs to the patient the dialog
                // was opened for.
                this.otherMedicationInfo.patient_id = patientID;

                this.Cursor = Cursors.Default;

                // Ends ShowDialog, and Display then returns the filled object.
                this.Close();
            }
			catch (TortaraException ex) 
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// An event handler has no caller to catch for it, so errors are shown here and the
				// dialog stays open.
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (SqlException sqlEx)
			{
				// Wrapped the same way as in Display, but shown rather than thrown.
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
			finally 
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Closes without touching otherMedicationInfo, so Display returns it as created. With
		/// ControlBox off, this button and Add are the form's only buttons that close it.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click";
			try 
			{
				this.Close();
			} 
			catch (TortaraException ex) 
			{
				ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Tortara.Framework.Common.Error.Show(ex);
			}
			catch (SqlException sqlEx) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex) 
			{
				Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Frees the designer container only on an explicit dispose; base.Dispose then handles the
		/// child controls and the form itself.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddAddtlMedsToday));
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDoseType = new Tortara.Framework.Controls.NLabel();
            this.txtUnits = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblUnits = new Tortara.Framework.Controls.NLabel();
            this.btnAdd = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.SuspendLayout();
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = this.lblDrugType;
            this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            this.cboDrugType.Location = new System.Drawing.Point(118, 6);
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = true;
            this.cboDrugType.Size = new System.Drawing.Size(121, 21);
            this.cboDrugType.TabIndex = 0;
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = null;
            this.lblDrugType.AutoSize = true;
            this.lblDrugType.Location = new System.Drawing.Point(12, 9);
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = false;
            this.lblDrugType.Size = new System.Drawing.Size(60, 13);
            this.lblDrugType.TabIndex = 5;
            this.lblDrugType.Text = "Drug Type:";
            // 
            // cboDoseType
            // 
            this.cboDoseType.AssociatedLabel = this.lblDoseType;
            this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            this.cboDoseType.Location = new System.Drawing.Point(118, 42);
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = true;
            this.cboDoseType.Size = new System.Drawing.Size(121, 21);
            this.cboDoseType.TabIndex = 1;
            // 
            // lblDoseType
            // 
            this.lblDoseType.AssociatedLabel = null;
            this.lblDoseType.AutoSize = true;
            this.lblDoseType.Location = new System.Drawing.Point(12, 45);
            this.lblDoseType.Name = "lblDoseType";
            this.lblDoseType.Required = false;
            this.lblDoseType.Size = new System.Drawing.Size(62, 13);
            this.lblDoseType.TabIndex = 6;
            this.lblDoseType.Text = "Dose Type:";
            // 
            // txtUnits
            // 
            this.txtUnits.AllowNegative = false;
            this.txtUnits.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtUnits.AssociatedLabel = this.lblUnits;
            this.txtUnits.ForceDecimals = false;
            this.txtUnits.HiddenText = "";
            this.txtUnits.IsDirty = false;
            this.txtUnits.Location = new System.Drawing.Point(118, 78);
            this.txtUnits.MaxValue = 2147483647D;
            this.txtUnits.MinValue = 0D;
            this.txtUnits.Name = "txtUnits";
            this.txtUnits.NumberOfDecimalDigits = 2;
            this.txtUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Whole;
            this.txtUnits.Required = true;
            this.txtUnits.ShowCutCopyPasteContextMenu = false;
            this.txtUnits.Size = new System.Drawing.Size(121, 19);
            this.txtUnits.TabIndex = 2;
            this.txtUnits.UnderlineYOffset = 0;
            // 
            // lblUnits
            // 
            this.lblUnits.AssociatedLabel = null;
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(12, 81);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Required = false;
            this.lblUnits.Size = new System.Drawing.Size(31, 13);
            this.lblUnits.TabIndex = 7;
            this.lblUnits.Text = "Units";
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Add;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(89, 113);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "&Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(170, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.Location = new System.Drawing.Point(-1, 119);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(87, 13);
            this.lblRequired.TabIndex = 20;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // AddAddtlMedsToday
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(257, 144);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.lblUnits);
            this.Controls.Add(this.lblDoseType);
            this.Controls.Add(this.lblDrugType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtUnits);
            this.Controls.Add(this.cboDoseType);
            this.Controls.Add(this.cboDrugType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAddtlMedsToday";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Additional Medications For Today";
            this.ControlBox = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }		
		#endregion
	}
}

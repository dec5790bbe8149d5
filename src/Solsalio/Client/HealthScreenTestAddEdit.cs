/*
 * Shows a modal dialog where the user picks a test type, sees that type's low and high bounds, and
 * enters one numeric result; it then records whether the result lies outside those bounds. Display
 * takes the code tables from the caller's app object, fills the combo while IsLoading keeps the
 * change handler idle, then preselects and locks the type when one was passed in, and blocks in
 * ShowDialog. Choosing a type copies its bounds into the disabled boxes and into mdblMinValue and
 * mdblMaxValue. Save checks the input, stores the value and type, sets the out-of-range flag and
 * closes, leaving the results in the TestValue, TestType and OutofRange properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Microsoft.Data.SqlClient;


namespace Solsalio.Client
{
	/// <summary>
	/// Dialog for adding or editing a health screen test result.
	/// </summary>
	internal class HealthScreenTestAddEdit : System.Windows.Forms.Form
	{
		private MainForm _mainForm = null;

        #region variables
		/// <summary>
		/// Label pushed onto, or wrapped into, every TortaraException raised in this class.
		/// </summary>
		public string CLASS_NAME = "HealthScreenAddEdit";
		#endregion 
        
        #region Controls
		private NButton btnCancel;
		private NButton btnSave;
		private NLabel lblTestType;
		private NLabel lblTestValue;
		private NLabel lblMinValue;
		private NLabel lblMaxValue;
		private NStandardCombo cboTestTypes;
		private NNumericTextBox txtMinValue;
		private NNumericTextBox txtTestValue;
		private NNumericTextBox txtMaxValue;
		#endregion
        
        #region Members
		/// <summary>
		/// True only while Display runs LoadCombos; LoadCombos binds only when it is set, and the
		/// change handler skips the bound lookup while it is set.
		/// </summary>
		private bool IsLoading = false;
		private double mdblTestValue = 0.0;
		private Int32 miTestType = 0;
		private bool mboutofRange = false;
		/// <summary>
		/// Bounds of the selected test type, written only by the change handler; they stay 0.0
		/// until a type is chosen with loading off.
		/// </summary>
		public double mdblMaxValue=0.0;
		public double mdblMinValue=0.0;
		#endregion

        #region Codetables
		private CodeTable ctCodeTables;
		#endregion
		public HealthScreenTestAddEdit()
		{			
			InitializeComponent();						
		}

        #region PorpertiesMethods
		protected MainForm MainSDIForm
		{
			get
			{
				return _mainForm;
			}
			set
			{
				_mainForm = value;
			}
		}

		public double TestValue
		{
			get
			{
				return mdblTestValue;
			}
			set
			{
				mdblTestValue = value;
			}
		}
        
		public Int32 TestType
		{
			get
			{
				return miTestType;
			}
			set
			{
				miTestType = value;
			}
		}
		public bool OutofRange
		{
			get
			{
				return mboutofRange;
			}
			set
			{
				mboutofRange = value;
			}
		}
		#endregion

        #region Display
        /// <summary>
        /// This function is used to Display the window and initilize the form.
       /// </summary>
       /// <param name="SDIForm">Form that called the window.</param>
        public void Display(SdiForm SDIForm, double pdblTestValue, Int32 piTestType)
        {
            string NAME_METHOD = "Display";
            try
            {

                // SDIForm must be a MainForm, or the cast fails and the error is rethrown as a
                // TortaraException.
                MainSDIForm = (MainForm)SDIForm;
                // LoadCombos and the change handler both read these code tables, so this
                // assignment must come before LoadCombos.
                ctCodeTables = ((App)MainSDIForm.appObject).CodeTables;


                miTestType = piTestType;
                mdblTestValue = pdblTestValue;

                // Binding and the zero preselect raise SelectedValueChanged; the flag keeps those
                // events from loading bounds for a half-bound list.
                IsLoading = true;
                LoadCombos();
                IsLoading = false;
                // InitForm runs after the flag is cleared, so preselecting the passed-in type
                // fires the change handler and loads that type's bounds.
                InitForm();
                this.ShowDialog();
            }
            catch (TortaraException f)
            {
                // Adds this method to the call stack of an existing TortaraException, or wraps any
                // other exception, and rethrows to the caller.
                f.CallStack.Push(CLASS_NAME, NAME_METHOD);
                throw f;
            }
            catch (SqlException s)
            {
                TortaraException f = new TortaraException("", CLASS_NAME, NAME_METHOD, s);
                throw f;
            }

            catch (Exception exp)
            {
                TortaraException ne = new TortaraException("", CLASS_NAME, NAME_METHOD, exp);
                throw ne;
            }

        }
        #endregion
        #region LoadCombos
        private void LoadCombos()
        {
            string NAME_METHOD = "LoadCombos";

            try
            {

                if (IsLoading)
                {

                    // Binds code table 94 to the combo; the change handler later indexes
                    // CurrentCodeTableItemCollection by SelectedIndex, relying on the combo rows
                    // and that collection sharing one order.
                    ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboTestTypes, 94);

                    // Value 0 means no type chosen, which Save rejects.
                    cboTestTypes.SelectedValue = 0;


                }

            }
            catch (TortaraException f)
            {
                f.CallStack.Push(CLASS_NAME, NAME_METHOD);
                throw f;
            }
            catch (SqlException s)
            {
                TortaraException f = new TortaraException("", CLASS_NAME, NAME_METHOD, s);
                throw f;
            }

            catch (Exception exp)
            {
                TortaraException ne = new TortaraException("", CLASS_NAME, NAME_METHOD, exp);
                throw ne;
            }

        }
        #endregion

        #region InitializeComponent
        /// <summary>
        /// This function is automatically generated be Visual Studio, It is the function that contains the controls as they are ini VS.
        /// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HealthScreenTestAddEdit));
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.lblTestType = new Tortara.Framework.Controls.NLabel();
            this.lblTestValue = new Tortara.Framework.Controls.NLabel();
            this.lblMinValue = new Tortara.Framework.Controls.NLabel();
            this.lblMaxValue = new Tortara.Framework.Controls.NLabel();
            this.cboTestTypes = new Tortara.Framework.Controls.NStandardCombo();
            this.txtMinValue = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtTestValue = new Tortara.Framework.Controls.NNumericTextBox();
            this.txtMaxValue = new Tortara.Framework.Controls.NNumericTextBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(203, 113);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.AssociatedLabel = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(122, 113);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblTestType
            // 
            this.lblTestType.AssociatedLabel = null;
            this.lblTestType.IsDataLabel = false;
            this.lblTestType.Location = new System.Drawing.Point(20, 11);
            this.lblTestType.Name = "lblTestType";
            this.lblTestType.Required = false;
            this.lblTestType.Size = new System.Drawing.Size(100, 15);
            this.lblTestType.TabIndex = 2;
            this.lblTestType.Text = "Test Type:";
            // 
            // lblTestValue
            // 
            this.lblTestValue.AssociatedLabel = null;
            this.lblTestValue.IsDataLabel = false;
            this.lblTestValue.Location = new System.Drawing.Point(20, 90);
            this.lblTestValue.Name = "lblTestValue";
            this.lblTestValue.Required = false;
            this.lblTestValue.Size = new System.Drawing.Size(100, 15);
            this.lblTestValue.TabIndex = 3;
            this.lblTestValue.Text = "Test Value:";
            // 
            // lblMinValue
            // 
            this.lblMinValue.AssociatedLabel = null;
            this.lblMinValue.IsDataLabel = false;
            this.lblMinValue.Location = new System.Drawing.Point(20, 38);
            this.lblMinValue.Name = "lblMinValue";
            this.lblMinValue.Required = false;
            this.lblMinValue.Size = new System.Drawing.Size(100, 15);
            this.lblMinValue.TabIndex = 4;
            this.lblMinValue.Text = "Test Low Value:";
            // 
            // lblMaxValue
            // 
            this.lblMaxValue.AssociatedLabel = null;
            this.lblMaxValue.IsDataLabel = false;
            this.lblMaxValue.Location = new System.Drawing.Point(20, 64);
            this.lblMaxValue.Name = "lblMaxValue";
            this.lblMaxValue.Required = false;
            this.lblMaxValue.Size = new System.Drawing.Size(100, 15);
            this.lblMaxValue.TabIndex = 5;
            this.lblMaxValue.Text = "Test High Value:";
            // 
            // cboTestTypes
            // 
            this.cboTestTypes.AssociatedLabel = null;
            this.cboTestTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTestTypes.FormattingEnabled = true;
            this.cboTestTypes.IsDirty = false;
            this.cboTestTypes.Location = new System.Drawing.Point(123, 8);
            this.cboTestTypes.Name = "cboTestTypes";
            this.cboTestTypes.Required = false;
            this.cboTestTypes.Size = new System.Drawing.Size(155, 21);
            this.cboTestTypes.TabIndex = 0;
            this.cboTestTypes.SelectedValueChanged += new System.EventHandler(this.cboTestTypes_SelectedValueChanged);
            // 
            // txtMinValue
            // 
            this.txtMinValue.AllowNegative = true;
            this.txtMinValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMinValue.AssociatedLabel = null;
            this.txtMinValue.ForceDecimals = false;
            this.txtMinValue.HiddenText = "";
            this.txtMinValue.HideSelection = false;
            this.txtMinValue.IsDirty = false;
            this.txtMinValue.Location = new System.Drawing.Point(123, 35);
            this.txtMinValue.MaxValue = 2147483647D;
            this.txtMinValue.MinValue = -2147483647D;
            this.txtMinValue.Name = "txtMinValue";
            this.txtMinValue.NumberOfDecimalDigits = 5;
            this.txtMinValue.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtMinValue.Required = false;
            this.txtMinValue.ShowCutCopyPasteContextMenu = false;
            this.txtMinValue.Size = new System.Drawing.Size(55, 20);
            this.txtMinValue.TabIndex = 1;
            this.txtMinValue.TabStop = false;
            this.txtMinValue.UnderlineYOffset = ((short)(0));
            // 
            // txtTestValue
            // 
            this.txtTestValue.AllowNegative = true;
            this.txtTestValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTestValue.AssociatedLabel = null;
            this.txtTestValue.ForceDecimals = false;
            this.txtTestValue.HiddenText = "";
            this.txtTestValue.HideSelection = false;
            this.txtTestValue.IsDirty = false;
            this.txtTestValue.Location = new System.Drawing.Point(123, 87);
            this.txtTestValue.MaxValue = 2147483647D;
            this.txtTestValue.MinValue = -2147483647D;
            this.txtTestValue.Name = "txtTestValue";
            this.txtTestValue.NumberOfDecimalDigits = 5;
            this.txtTestValue.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtTestValue.Required = false;
            this.txtTestValue.ShowCutCopyPasteContextMenu = false;
            this.txtTestValue.Size = new System.Drawing.Size(55, 20);
            this.txtTestValue.TabIndex = 3;
            this.txtTestValue.UnderlineYOffset = ((short)(0));
            // 
            // txtMaxValue
            // 
            this.txtMaxValue.AllowNegative = true;
            this.txtMaxValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMaxValue.AssociatedLabel = null;
            this.txtMaxValue.ForceDecimals = false;
            this.txtMaxValue.HiddenText = "";
            this.txtMaxValue.HideSelection = false;
            this.txtMaxValue.IsDirty = false;
            this.txtMaxValue.Location = new System.Drawing.Point(123, 61);
            this.txtMaxValue.MaxValue = 2147483647D;
            this.txtMaxValue.MinValue = -2147483647D;
            this.txtMaxValue.Name = "txtMaxValue";
            this.txtMaxValue.NumberOfDecimalDigits = 5;
            this.txtMaxValue.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Decimal;
            this.txtMaxValue.Required = false;
            this.txtMaxValue.ShowCutCopyPasteContextMenu = false;
            this.txtMaxValue.Size = new System.Drawing.Size(55, 20);
            this.txtMaxValue.TabIndex = 2;
            this.txtMaxValue.TabStop = false;
            this.txtMaxValue.UnderlineYOffset = ((short)(0));
            // 
            // HealthScreenTestAddEdit
            // 
            this.AcceptButton = this.btnSave;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 143);
            this.Controls.Add(this.txtMaxValue);
            this.Controls.Add(this.txtTestValue);
            this.Controls.Add(this.txtMinValue);
            this.Controls.Add(this.cboTestTypes);
            this.Controls.Add(this.lblMaxValue);
            this.Controls.Add(this.lblMinValue);
            this.Controls.Add(this.lblTestValue);
            this.Controls.Add(this.lblTestType);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HealthScreenTestAddEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Health Screen Test Add/Edit";
            this.ControlBox = false;
            this.ResumeLayout(false);

        }
        #endregion

        #region Logic
        /// <summary>
        /// This function is used to initilize the Data form.
        /// </summary>
		private void InitForm()
		{
			string NAME_METHOD = "InitForm";


			try
			{

                // A nonzero type means an existing result: its type is selected and locked and its
                // value shown; with 0 all fields stay blank for a new entry.
                if (TestType != 0)
                {
                    cboTestTypes.SelectedValue = TestType;                    
                    cboTestTypes.Enabled = false;
                    txtTestValue.Text = TestValue.ToString();
                    
                }


			}
			catch (TortaraException f)
			{
				f.CallStack.Push(CLASS_NAME, NAME_METHOD);
				throw f;
			}
			catch (SqlException s)
			{
				TortaraException f = new TortaraException("",CLASS_NAME,NAME_METHOD,s);
				throw f;
			}

			catch (Exception exp)
			{
				TortaraException ne = new TortaraException("",CLASS_NAME,NAME_METHOD,exp);
				throw ne;
			}

		}

		#endregion


		#region Events
        #region cboTestTypes_SelectedValueChanged

        /// <summary>
        /// This function fires whenever the selected test type changes.
        /// </summary>
        ///<param name="sender"></param>
        ///<param name="e"></param>
        private void cboTestTypes_SelectedValueChanged(object sender, System.EventArgs e)
		{
			string NAME_METHOD = "cboTestTypes_SelectedValueChanged";

			try
			{
				if(!IsLoading)
				{
					
					// The high bound comes from ExtraFieldValue and the low bound from CodeValue
					// of the item at the selected index; an item with CodeValue 60 and
					// ExtraFieldValue 100 gives the range 60 to 100.
					txtMaxValue.Text = ctCodeTables.CurrentCodeTableItemCollection[Convert.ToInt32(cboTestTypes.SelectedIndex)].ExtraFieldValue.ToString();
					txtMinValue.Text = ctCodeTables.CurrentCodeTableItemCollection[Convert.ToInt32(cboTestTypes.SelectedIndex)].CodeValue.ToString();

					txtMaxValue.Enabled = false;
					txtMinValue.Enabled = false;
					
					mdblMinValue = Convert.ToDouble(txtMinValue.Text);
					mdblMaxValue = Convert.ToDouble(txtMaxValue.Text);
					
				}
			}
			catch (TortaraException f)
			{
				// Event handlers show errors with Error.Show instead of rethrowing, so the dialog
				// stays open after a failure.
				f.CallStack.Push(CLASS_NAME, NAME_METHOD);
				Error.Show(f);
			}
			catch (SqlException s)
			{
				TortaraException f = new TortaraException("",CLASS_NAME,NAME_METHOD,s);
				Error.Show(f);
			}

			catch (Exception exp)
			{
				TortaraException ne = new TortaraException("",CLASS_NAME,NAME_METHOD,exp);
				Error.Show(ne);
			}

		}

		#endregion

		#region btnCancel_Click

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string NAME_METHOD = "btnCancel_Click";

			try
			{
				// Closing here leaves the test value, type and out-of-range fields as Display set
				// them.
				this.Close();
			}
			catch (TortaraException f)
			{
				f.CallStack.Push(CLASS_NAME, NAME_METHOD);
				Error.Show(f);
			}
			catch (SqlException s)
			{
				TortaraException f = new TortaraException("",CLASS_NAME,NAME_METHOD,s);
				Error.Show(f);
			}

			catch (Exception exp)
			{
				TortaraException ne = new TortaraException("",CLASS_NAME,NAME_METHOD,exp);
				Error.Show(ne);
			}

		}
		#endregion

		#region btnSave_Click
		/// <summary>
		/// This function fires when the save button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string NAME_METHOD = "btnSave_Click";

			try
			{
			     // Each failed check shows a message and returns without closing, so the user can
			     // correct the input.
			     if(Convert.ToInt32(cboTestTypes.SelectedValue) == 0)
			     {
				     MessageBox.Show("Please Select the Test type from the list","No Test Selected");
				     return;
			     }
			     if(txtTestValue.Text == "")
			     {
				     MessageBox.Show("Please Enter the Test Result Value","Invalid Test Value");
				     return;
			     }

				 // txtTestValue has already passed the empty check, so this converts the typed
				 // result.
				 mdblTestValue = Convert.ToDouble(txtTestValue.Text);
				 miTestType = Convert.ToInt32(cboTestTypes.SelectedValue);
			     
			     // Both bounds count as in range: with 60 to 100, the values 60 and 100 pass,
			     // while 59 and 100.5 set the flag.
			     if(mdblTestValue > mdblMaxValue || mdblTestValue < mdblMinValue)
			     {
				     mboutofRange = true;
			     }
			     else
			     {
				     mboutofRange = false;
			     }


			     // Closing ends ShowDialog in Display, and control goes back to the caller with
			     // the new values in the fields.
			     this.Close();
					
			}
			catch (TortaraException f)
			{
				f.CallStack.Push(CLASS_NAME, NAME_METHOD);
				Error.Show(f);
			}
			catch (SqlException s)
			{
				TortaraException f = new TortaraException("",CLASS_NAME,NAME_METHOD,s);
				Error.Show(f);
			}

			catch (Exception exp)
			{
				TortaraException ne = new TortaraException("",CLASS_NAME,NAME_METHOD,exp);
				Error.Show(ne);
			}

		}

		#endregion

		#endregion
		
	}
}

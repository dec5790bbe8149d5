/*
 * Shows a modal dialog that asks the user to pick one of two or three labelled options and reports
 * the pick as a number. A caller uses one of the Display overloads. Each one sets the title,
 * instructions and option captions, preselects an option, runs ShowDialog, and clears the pick
 * unless the result is OK. While the dialog is open, the radio buttons' CheckedChanged handlers
 * and the Cancel handler keep the shared optionSelection field current. Errors are pushed onto or
 * wrapped in TortaraException; Display rethrows them, while event handlers show them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Error = Tortara.Framework.Common.Error;


namespace Tortara.Framework.Forms
{
    // Description:	Provides a window with 2 or 3 options for selection.
	public class SelectOption : System.Windows.Forms.Form
	{
		#region Declarations

		/// <summary>
		/// These controls are created and laid out in InitializeComponent, and the three radio
		/// buttons sit together inside fraOptions.
		/// </summary>
		private NLabel lblInstructions;
		private NRadioButton optOption1;
		private NRadioButton optOption2;
		private NRadioButton optOption3;
		private NButton btnOK;
		private NButton btnCancel;
		private NGroupBox fraOptions;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays 0 until Display preselects an option or the user checks one.
		/// </summary>
		private int optionSelection				= 0;

		/// <summary>
		/// Recorded as the class entry whenever a frame is pushed onto an exception's call stack or
		/// a TortaraException is created in this class.
		/// </summary>
		private string CLASS_NAME = "SelectOption";
		#endregion

		#region Properties
		/// <summary>
		/// 0 after a cancel, otherwise 1 to 3 for the chosen option; with the two-option layout
		/// only 1 or 2 can be chosen.
		/// </summary>
		public int OptionSelection
		{
			get { return optionSelection; }
			// A value set before Display has no lasting effect, because every Display overload
			// overwrites optionSelection with its preselection before the dialog opens.
			set { optionSelection = value; }
		}

		#endregion

		public SelectOption()
		{
			// Also attaches the CheckedChanged and Click handlers, so checking a button from
			// Display raises the same option handlers that a user click does.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Methods
		/// <summary>
		/// Two-option layout with option 1 preselected; it returns OK or Cancel and leaves the
		/// choice in OptionSelection.
		/// </summary>
		public DialogResult Display(string title, 
			string instructions, 
			string option1Text, 
			string option2Text
			)
		{
			string METHOD_NAME = "Dislay()";
			try
			{
				// No preselection is given, so option 1 starts checked.
				return Display(title, instructions, option1Text, option2Text, 1);
			
			}
			catch(TortaraException exp)
			{
				// Framework exceptions gain this frame on their call stack; anything else is
				// wrapped so callers only ever see TortaraException.
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exp;
			}
			catch(SqlException sqlExp)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp);
			}
			catch(Exception exp)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp);
			}
		}

		public DialogResult Display(string title, 
			string instructions, 
			string option1Text, 
			string option2Text,
			int SelectedOption
			)
		{
			string METHOD_NAME = "Dislay()";
			try
			{
				// Title, instructions and captions are assigned on every call, so one instance can
				// be reused for different questions.
				this.Text = title;

				lblInstructions.Text = instructions;

				optOption1.Text = option1Text;
				optOption2.Text = option2Text;
				
				
				//hide option 3
				optOption3.Visible = false;
			
				// Only 1 and 2 are honoured here; any other value, including 3, preselects option
				// 1 because option 3 is hidden.
				switch (SelectedOption) 
				{
					case 1:
						optOption1.Checked = true;
						// optionSelection is set here as well as Checked because CheckedChanged
						// does not fire when the button is already checked, e.g. when the same
						// instance is shown again with the same preselection.
						optionSelection=1;
					break;
					case 2:
						optOption2.Checked = true;
						optionSelection=2;
						break;
					default:
						optOption1.Checked = true;
						optionSelection=1;
						break;
				}

				// Returns OK or Cancel from the buttons' DialogResult; read OptionSelection
				// afterwards for the choice itself.
				DialogResult result = ShowDialog();
				// Any result other than OK resets the pick here, including closing from the title
				// bar, which does not run btnCancel_Click. For example, preselect 2 and close the
				// window, and OptionSelection reads 0.
				if (result != DialogResult.OK)
					optionSelection = 0;
				return result;
			}
			catch(TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exp;
			}
			catch(SqlException sqlExp)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp);
			}
			catch(Exception exp)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp);
			}
		}

		/// <summary>
		/// Three-option layout with option 1 preselected; it delegates to the overload below.
		/// </summary>
		public DialogResult Display(string title, 
			string instructions, 
			string option1Text, 
			string option2Text,
			string option3Text)
		{
			string METHOD_NAME = "Dislay()";
			try
			{
				return Display(title, instructions, option1Text, option2Text, option3Text, 1);
			}
			catch(TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exp;
			}
			catch(SqlException sqlExp)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp);
			}
			catch(Exception exp)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp);
			}
		}

		public DialogResult Display(string title, 
			string instructions, 
			string option1Text, 
			string option2Text,
			string option3Text,
			int SelectedOption)
		{
			string METHOD_NAME = "Dislay()";
			try
			{
				this.Text = title;

				lblInstructions.Text = instructions;

				optOption1.Text = option1Text;
				optOption2.Text = option2Text;
				optOption3.Text = option3Text;
				// Set explicitly because the two-option overload hides this button, and the same
				// instance may be shown again with three options.
				optOption3.Visible = true;

			
				// Values other than 1, 2 or 3 fall back to option 1, so the dialog always opens
				// with one choice checked and optionSelection in range.
				switch (SelectedOption) 
				{
					case 1:
						optOption1.Checked = true;
						optionSelection=1;
						break;
					case 2:
						optOption2.Checked = true;
						optionSelection=2;
						break;
					// For example, SelectedOption 3 checks the third button and sets
					// optionSelection to 3; pressing OK then returns OK with OptionSelection still
					// 3.
					case 3:
						optOption3.Checked = true;
						optionSelection=3;
						break;
					default:
						optOption1.Checked = true;
						optionSelection=1;
						break;
				}

				DialogResult result = ShowDialog();
				// Same rule as the two-option overload: anything but OK ends with OptionSelection
				// at 0.
				if (result != DialogResult.OK)
					optionSelection = 0;
				return result;
			}
			catch(TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw exp;
			}
			catch(SqlException sqlExp)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp);
			}
			catch(Exception exp)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp);
			}
		}

		#endregion

		#region Windows Form Designer generated code

		/* This method is required for Win Form Designer support */

		private void InitializeComponent()
		{
			this.lblInstructions = new NLabel();
			this.fraOptions = new NGroupBox();
			this.optOption3 = new NRadioButton();
			this.optOption2 = new NRadioButton();
			this.optOption1 = new NRadioButton();
			this.btnOK = new NButton();
			this.btnCancel = new NButton();
			this.fraOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblInstructions
			// 
			this.lblInstructions.AssociatedLabel = null;
			this.lblInstructions.Location = new System.Drawing.Point(8, 8);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Required = false;
			this.lblInstructions.Size = new System.Drawing.Size(323, 40);
			this.lblInstructions.TabIndex = 0;
			this.lblInstructions.Text = "Instructions for this particular instance of the form on what you need to select" +
				" below.  There will be 1 of 3 options to choose from.";
			// 
			// fraOptions
			// 
			this.fraOptions.AssociatedLabel = null;
			this.fraOptions.BackColor = System.Drawing.Color.Transparent;
			this.fraOptions.CanGrowHorizontally = false;
			this.fraOptions.CanGrowVertically = false;
			this.fraOptions.Controls.Add(this.optOption3);
			this.fraOptions.Controls.Add(this.optOption2);
			this.fraOptions.Controls.Add(this.optOption1);
			this.fraOptions.FixedHeight = 0;
			this.fraOptions.FixedWidth = 0;
			this.fraOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fraOptions.HeightFactor = 1;
			this.fraOptions.Location = new System.Drawing.Point(8, 48);
			this.fraOptions.Name = "fraOptions";
			this.fraOptions.Required = false;
			this.fraOptions.Size = new System.Drawing.Size(323, 96);
			this.fraOptions.TabIndex = 1;
			this.fraOptions.TabStop = false;
			this.fraOptions.WidthFactor = 1;
			// 
			// optOption3
			// 
			this.optOption3.AssociatedLabel = null;
			this.optOption3.IsDirty = false;
			this.optOption3.Location = new System.Drawing.Point(12, 71);
			this.optOption3.Name = "optOption3";
			this.optOption3.Required = false;
			this.optOption3.Size = new System.Drawing.Size(305, 19);
			this.optOption3.TabIndex = 2;
			this.optOption3.Text = "Option 3";
			this.optOption3.CheckedChanged += new System.EventHandler(this.optOption3_CheckedChanged);
			// 
			// optOption2
			// 
			this.optOption2.AssociatedLabel = null;
			this.optOption2.IsDirty = false;
			this.optOption2.Location = new System.Drawing.Point(12, 42);
			this.optOption2.Name = "optOption2";
			this.optOption2.Required = false;
			this.optOption2.Size = new System.Drawing.Size(305, 19);
			this.optOption2.TabIndex = 1;
			this.optOption2.Text = "Option 2";
			this.optOption2.CheckedChanged += new System.EventHandler(this.optOption2_CheckedChanged);
			// 
			// optOption1
			// 
			this.optOption1.AssociatedLabel = null;
			this.optOption1.IsDirty = false;
			this.optOption1.Location = new System.Drawing.Point(12, 13);
			this.optOption1.Name = "optOption1";
			this.optOption1.Required = false;
			this.optOption1.Size = new System.Drawing.Size(305, 19);
			this.optOption1.TabIndex = 0;
			this.optOption1.Text = "Option 1";
			this.optOption1.CheckedChanged += new System.EventHandler(this.optOption1_CheckedChanged);
			// 
			// btnOK
			// 
			this.btnOK.AssociatedLabel = null;
			this.btnOK.ButtonFunction = NButton.ButtonType.Button;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOK.Location = new System.Drawing.Point(174, 148);
			this.btnOK.Name = "btnOK";
			this.btnOK.Required = false;
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "&OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.ButtonFunction = NButton.ButtonType.Button;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(256, 148);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SelectOption
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(338, 174);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.fraOptions);
			this.Controls.Add(this.lblInstructions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectOption";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Make a Selection";
			this.fraOptions.ResumeLayout(false);
			this.ResumeLayout(false);
		}


		#endregion

		#region EventHandlers
		/// <summary>
		/// ShowDialog returns OK because that is this button's DialogResult; optionSelection keeps
		/// the option that was last checked.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnOK_Click()";
			try
			{
				Close();
				
			}
			catch(TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				// Event handlers run from the message loop with no caller to catch, so errors are
				// shown here instead of rethrown.
				Error.Show(exp);
			}
			catch(SqlException sqlExp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp));
			}
		}

		/// <summary>
		/// Keeps optionSelection in step with clicks on the first button while the dialog is open.
		/// </summary>
		private void optOption1_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "optOption1_CheckedChanged()";
			try
			{
				optionSelection = 1
					;
				
			}
			catch(TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exp);
			}
			catch(SqlException sqlExp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp));
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "btnCancel_Click()";
			try
			{
				// 0 marks that no choice was made, so callers can tell a cancel from a pick even
				// though an option is still checked. Esc reaches this handler too, because this
				// button is the form's CancelButton.
				optionSelection = 0;
				// Ends ShowDialog with Cancel, this button's DialogResult, after which Display
				// clears the pick once more.
				Close();
				
			}
			catch(TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exp);
			}
			catch(SqlException sqlExp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp));
			}
		}

		/// <summary>
		/// Same pattern for the second button: a click on it moves optionSelection to 2.
		/// </summary>
		private void optOption2_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "optOption2_CheckedChanged()";
			try
			{
				optionSelection = 2;
				
			}
			catch(TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exp);
			}
			catch(SqlException sqlExp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp));
			}
		}

		/// <summary>
		/// A click on the third button, which is visible only in the three-option layout, sets
		/// optionSelection to 3.
		/// </summary>
		private void optOption3_CheckedChanged(object sender, System.EventArgs e)
		{
			string METHOD_NAME = "optOption3_CheckedChanged";
			try
			{
				optionSelection = 3;
				
			}
			catch(TortaraException exp)
			{
				exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(exp);
			}
			catch(SqlException sqlExp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, sqlExp));
			}
			catch(Exception exp)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, exp));
			}
		}
		#endregion
	}
}

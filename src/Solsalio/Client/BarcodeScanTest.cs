/*
 * A modal dialog for checking barcode label setup: the user types a number, scans a printed label,
 * and is told whether the two values match. Scanner input arrives as ordinary keystrokes, and the
 * form's KeyPress handler collects the characters that come between a code 2 and a code 3 into
 * lblScannerValue. It then parses that text as a number and compares it with the typed text. The
 * same typed number, the server name stored by Display and the bottle type set by the radio
 * buttons are passed to InventoryBottleInfo. Each handler reports its exceptions through
 * Error.Show, adding this class and method to the call stack.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Timers;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;

namespace Solsalio.Client
{
	/// <summary>
	/// The state shared between keystrokes is mbScannerOperation and the text already collected in
	/// lblScannerValue.
	/// </summary>
	public class BarcodeScanTest : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnPrintLabel;
		private System.Windows.Forms.TextBox txtNumToPrint;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpScanBarcode;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblScannerValue;
		private System.Windows.Forms.GroupBox grpBottleInformation;
		private System.Windows.Forms.RadioButton radBtnUnitBottle;
		private System.Windows.Forms.RadioButton radBtnBulkBottle;
		private System.Windows.Forms.Button btnGetBottleInfo;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// True only while a scan is between its start and end codes.
		/// </summary>
		private bool mbScannerOperation = false;
		/// <summary>
		/// 0 until a radio button is chosen, then 1 for bulk or 2 for unit; passed on to
		/// InventoryBottleInfo.
		/// </summary>
		private int bottleType = 0;
		private MainForm mainForm;
		/// <summary>
		/// Paired with each method's METHOD_NAME, so a reported error shows where it happened.
		/// </summary>
		private string CLASS_NAME = "BarcodeScanTest";
		/// <summary>
		/// Empty until Display sets it; btnGetBottleInfo_Click passes it on.
		/// </summary>
		private string serverName = "";

		public BarcodeScanTest()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The server name is stored before the modal ShowDialog, so the handlers that run during
		/// it can use it.
		/// </summary>
		public void Display(string remoteServerName)
		{
			const string METHOD_NAME = "Display()";

			try
			{
				serverName = remoteServerName;
				this.Focus();
				// ShowDialog blocks until the form closes, so the catch blocks below only see
				// exceptions that escape the dialog.
				this.ShowDialog();
			}
			catch (TortaraException nle)
			{
				// Adds this frame to the exception's call stack before it is shown; other
				// exceptions are wrapped instead.
				nle.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nle);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		#region Code

		/// <summary>
		/// With KeyPreview on, the form sees every keystroke before the focused control, so scanner
		/// input is caught whichever box has focus.
		/// </summary>
		private void BarcodeScanTest_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			const string METHOD_NAME = "BarcodeScanTest_KeyPress";
			int aChar = 0;

			try
			{
				// A key that is neither code 2 nor code 3 and comes outside a scan matches no
				// branch and keeps Handled false, so typing in txtNumToPrint still works.
				aChar = CommonMethods.GetAsciiValue(e.KeyChar.ToString());
				// Character code 2 opens a scan. The label is cleared so the new value does not
				// add to the last one.
				if (aChar == 2)
				{
					lblScannerValue.Text = "";
					mbScannerOperation = true;
					aChar = 0;
					e.Handled = true;
				}// starting character.
				else if (aChar == 3)
				{
					// For a scan that sends codes 2, '0', '4', '2', 3, the label goes from "" to
					// "0", "04" and "042", and here the flag is cleared before parsing gives 42.
					e.Handled = true;
					mbScannerOperation = false;
					int length = lblScannerValue.Text.Length;
					// Parsing drops leading zeros from the scanned value. For example, "00042"
					// becomes "42" and can match a typed "42". Empty, non-numeric or out-of-range
					// input throws and is reported by the catch below.
					int iNum = Convert.ToInt32(lblScannerValue.Text);
					// The normalised value is written back, so the label shows "42" rather than
					// "042".
					lblScannerValue.Text = iNum.ToString();
					
					// Only the scanned side is normalised; the typed text is compared exactly as
					// entered.
					if(lblScannerValue.Text == txtNumToPrint.Text)
						MessageBox.Show("Barcode Printed and Scanned Values Match. \nLabelWriter has been configured correctly.");
					else
						MessageBox.Show("Barcode Printed and Scanned Value DO NOT Match.  \nLabelWriter has NOT BEEN Configured Correctly.  \nPlease Check the value typed and Feed the labels properly and try Printing again.");
				}// ending character.
				else if (mbScannerOperation == true)
				{
					// Characters are collected only between the start and end codes. Marking them
					// handled keeps them out of the focused text box.
					lblScannerValue.Text = lblScannerValue.Text + Convert.ToChar(aChar);
					// A scan that never sends code 3 leaves the flag set, so later typed keys keep
					// being added to the label.
					e.Handled = true;
				}// allocate the incoming character to the appropriate scanned variable.
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nle);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			} 
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnClose_Click";
			
			try
			{
				// Closing the form ends the ShowDialog call in Display.
				this.Close();
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nle);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnGetBottleInfo_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnGetBottleInfo_Click";
			
			try
			{
				// These checks ensure a bottle type of 0 is never passed on.
				if (txtNumToPrint.Text == "")
					MessageBox.Show("Please Enter a Bottle Number.");
				else if (radBtnBulkBottle.Checked == false && radBtnUnitBottle.Checked == false)
					MessageBox.Show("Please Choose a Bottle Type: Bulk or Unit");
				else
				{
					InventoryBottleInfo frmInvBottInfo = new InventoryBottleInfo();
					// Convert.ToInt32 throws on text such as "12a" or a value above
					// Int32.MaxValue, and the catch below reports it, so no bottle form opens.
					frmInvBottInfo.Display(serverName, Convert.ToInt32(txtNumToPrint.Text), bottleType);
				}
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nle);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void radBtnBulkBottle_CheckedChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "radBtnBulkBottle_CheckedChanged";
			
			try
			{
				// Sets 1 for bulk without reading Checked; btnGetBottleInfo_Click is the only
				// reader.
				bottleType = 1;
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nle);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void radBtnUnitBottle_CheckedChanged(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "radBtnUnitBottle_CheckedChanged";
			
			try
			{
				// Sets 2 for unit; this value is only read when the info button is clicked.
				bottleType = 2;
			}
			catch (TortaraException nle)
			{
				nle.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nle);
			}
			catch (Exception ex)
			{
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			// disposing is true when called through Dispose(), so designer components are
			// released; from a finalizer only the base call runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Form call releases the window handle and the child controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarcodeScanTest));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnPrintLabel = new System.Windows.Forms.Button();
			this.txtNumToPrint = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.grpScanBarcode = new System.Windows.Forms.GroupBox();
			this.lblScannerValue = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.grpBottleInformation = new System.Windows.Forms.GroupBox();
			this.btnGetBottleInfo = new System.Windows.Forms.Button();
			this.radBtnUnitBottle = new System.Windows.Forms.RadioButton();
			this.radBtnBulkBottle = new System.Windows.Forms.RadioButton();
			this.btnClose = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.grpScanBarcode.SuspendLayout();
			this.grpBottleInformation.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnPrintLabel);
			this.groupBox1.Controls.Add(this.txtNumToPrint);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(2, 4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(288, 64);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Enter Test Number:";
			// 
			// btnPrintLabel
			// 
			this.btnPrintLabel.Location = new System.Drawing.Point(207, 25);
			this.btnPrintLabel.Name = "btnPrintLabel";
			this.btnPrintLabel.Size = new System.Drawing.Size(75, 23);
			this.btnPrintLabel.TabIndex = 0;
			this.btnPrintLabel.TabStop = false;
			this.btnPrintLabel.Text = "&Print Label";
			this.btnPrintLabel.UseVisualStyleBackColor = true;
			// 
			// txtNumToPrint
			// 
			this.txtNumToPrint.Location = new System.Drawing.Point(127, 25);
			this.txtNumToPrint.Name = "txtNumToPrint";
			this.txtNumToPrint.Size = new System.Drawing.Size(74, 20);
			this.txtNumToPrint.TabIndex = 0;
			this.txtNumToPrint.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(111, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Enter Number to Print:";
			// 
			// grpScanBarcode
			// 
			this.grpScanBarcode.Controls.Add(this.lblScannerValue);
			this.grpScanBarcode.Controls.Add(this.label2);
			this.grpScanBarcode.Location = new System.Drawing.Point(2, 72);
			this.grpScanBarcode.Name = "grpScanBarcode";
			this.grpScanBarcode.Size = new System.Drawing.Size(287, 70);
			this.grpScanBarcode.TabIndex = 1;
			this.grpScanBarcode.TabStop = false;
			this.grpScanBarcode.Text = "Scan Barcode to confirm a match:";
			// 
			// lblScannerValue
			// 
			this.lblScannerValue.AutoSize = true;
			this.lblScannerValue.Location = new System.Drawing.Point(162, 30);
			this.lblScannerValue.Name = "lblScannerValue";
			this.lblScannerValue.Size = new System.Drawing.Size(43, 13);
			this.lblScannerValue.TabIndex = 1;
			this.lblScannerValue.Text = "            ";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(145, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Value received from scanner:";
			// 
			// grpBottleInformation
			// 
			this.grpBottleInformation.Controls.Add(this.btnGetBottleInfo);
			this.grpBottleInformation.Controls.Add(this.radBtnUnitBottle);
			this.grpBottleInformation.Controls.Add(this.radBtnBulkBottle);
			this.grpBottleInformation.Location = new System.Drawing.Point(2, 146);
			this.grpBottleInformation.Name = "grpBottleInformation";
			this.grpBottleInformation.Size = new System.Drawing.Size(286, 91);
			this.grpBottleInformation.TabIndex = 2;
			this.grpBottleInformation.TabStop = false;
			this.grpBottleInformation.Text = "Get Detailed Bottle Information:";
			// 
			// btnGetBottleInfo
			// 
			this.btnGetBottleInfo.Location = new System.Drawing.Point(194, 45);
			this.btnGetBottleInfo.Name = "btnGetBottleInfo";
			this.btnGetBottleInfo.Size = new System.Drawing.Size(88, 23);
			this.btnGetBottleInfo.TabIndex = 0;
			this.btnGetBottleInfo.TabStop = false;
			this.btnGetBottleInfo.Text = "&Get Bottle Info";
			this.btnGetBottleInfo.UseVisualStyleBackColor = true;
			this.btnGetBottleInfo.Click += new System.EventHandler(this.btnGetBottleInfo_Click);
			// 
			// radBtnUnitBottle
			// 
			this.radBtnUnitBottle.AutoSize = true;
			this.radBtnUnitBottle.Location = new System.Drawing.Point(99, 45);
			this.radBtnUnitBottle.Name = "radBtnUnitBottle";
			this.radBtnUnitBottle.Size = new System.Drawing.Size(74, 17);
			this.radBtnUnitBottle.TabIndex = 0;
			this.radBtnUnitBottle.Text = "Unit Bottle";
			this.radBtnUnitBottle.UseVisualStyleBackColor = true;
			this.radBtnUnitBottle.CheckedChanged += new System.EventHandler(this.radBtnUnitBottle_CheckedChanged);
			// 
			// radBtnBulkBottle
			// 
			this.radBtnBulkBottle.AutoSize = true;
			this.radBtnBulkBottle.Location = new System.Drawing.Point(14, 45);
			this.radBtnBulkBottle.Name = "radBtnBulkBottle";
			this.radBtnBulkBottle.Size = new System.Drawing.Size(76, 17);
			this.radBtnBulkBottle.TabIndex = 0;
			this.radBtnBulkBottle.Text = "Bulk Bottle";
			this.radBtnBulkBottle.UseVisualStyleBackColor = true;
			this.radBtnBulkBottle.CheckedChanged += new System.EventHandler(this.radBtnBulkBottle_CheckedChanged);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(207, 243);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(77, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.TabStop = false;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// BarcodeScanTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(292, 271);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.grpBottleInformation);
			this.Controls.Add(this.grpScanBarcode);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "BarcodeScanTest";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Barcode Scan Test";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BarcodeScanTest_KeyPress);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.grpScanBarcode.ResumeLayout(false);
			this.grpScanBarcode.PerformLayout();
			this.grpBottleInformation.ResumeLayout(false);
			this.grpBottleInformation.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	} //end  of class
} //end of namespace

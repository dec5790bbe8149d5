/*
 * Builds a child document with a question text box, a checked list of available responses, and
 * Create, Done, New Response and Cancel buttons, all laid out in InitializeComponent. Display must
 * run before Cancel is clicked. It finds the hosting form, keeps it in popupForm when that host is
 * exactly a PopupDialog, and stores the main form in MainSDIForm in either case. Exceptions are
 * wrapped in TortaraException with the class and method name: Display rethrows them, while the
 * Cancel handler shows them to the user.
 */
using System;
using System.ComponentModel;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Client
{
	public class NewQuestion : PriroNixChildDoc, ISolsalioForm
	{
		/// <summary>
		/// Class name recorded with every wrapped exception and pushed onto existing call stacks by
		/// the handlers below.
		/// </summary>
		private string CLASS_NAME = "NewQuestion";
		/// <summary>
		/// Backing field for MainSDIForm, filled by Display from the popup's or this document's
		/// SdiParent.
		/// </summary>
		private MainForm _mainForm;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PopupDialog popupForm;
		private Tortara.Framework.Controls.NPanel NPanel1;
		private Tortara.Framework.Controls.NButton btnSelectAll;
		private Tortara.Framework.Controls.NButton nButton1;
		private Tortara.Framework.Controls.NButton btnCreate;
		private Tortara.Framework.Controls.NButton btnCancel;
		private Tortara.Framework.Controls.NSimpleTextBox txtName;
		private Tortara.Framework.Controls.NLabel lblName;
		private Tortara.Framework.Controls.NCheckedListBox lstProblems;
		private Tortara.Framework.Controls.NLabel lblRequired;
		private Tortara.Framework.Controls.NLabel nLabel1;
		private Tortara.Framework.Controls.NLabel nLabel2;

		/// <summary>
		/// Only builds the controls; the hosting forms are not known until Display runs.
		/// </summary>
		public NewQuestion()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose call, not during
			// finalization.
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
		private void InitializeComponent() {
			this.NPanel1 = new Tortara.Framework.Controls.NPanel();
			this.nLabel2 = new Tortara.Framework.Controls.NLabel();
			this.nLabel1 = new Tortara.Framework.Controls.NLabel();
			this.lblRequired = new Tortara.Framework.Controls.NLabel();
			this.lstProblems = new Tortara.Framework.Controls.NCheckedListBox();
			this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblName = new Tortara.Framework.Controls.NLabel();
			this.btnSelectAll = new Tortara.Framework.Controls.NButton();
			this.nButton1 = new Tortara.Framework.Controls.NButton();
			this.btnCreate = new Tortara.Framework.Controls.NButton();
			this.btnCancel = new Tortara.Framework.Controls.NButton();
			this.NPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// NPanel1
			// 
			this.NPanel1.BackColor = System.Drawing.Color.Transparent;
			this.NPanel1.CanGrowHorizontally = false;
			this.NPanel1.CanGrowVertically = false;
			this.NPanel1.Controls.Add(this.nLabel2);
			this.NPanel1.Controls.Add(this.nLabel1);
			this.NPanel1.Controls.Add(this.lblRequired);
			this.NPanel1.Controls.Add(this.lstProblems);
			this.NPanel1.Controls.Add(this.txtName);
			this.NPanel1.Controls.Add(this.lblName);
			this.NPanel1.Controls.Add(this.btnSelectAll);
			this.NPanel1.Controls.Add(this.nButton1);
			this.NPanel1.Controls.Add(this.btnCreate);
			this.NPanel1.Controls.Add(this.btnCancel);
			this.NPanel1.FixedHeight = 0;
			this.NPanel1.FixedWidth = 0;
			this.NPanel1.HeightFactor = 1;
			this.NPanel1.Location = new System.Drawing.Point(1, 2);
			this.NPanel1.Name = "NPanel1";
			this.NPanel1.Size = new System.Drawing.Size(575, 449);
			this.NPanel1.TabIndex = 1;
			this.NPanel1.WidthFactor = 1;
			this.NPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.NPanel1_Paint);
			// 
			// nLabel2
			// 
			this.nLabel2.AssociatedLabel = null;
			this.nLabel2.Location = new System.Drawing.Point(21, 15);
			this.nLabel2.Name = "nLabel2";
			this.nLabel2.Required = false;
			this.nLabel2.Size = new System.Drawing.Size(100, 13);
			this.nLabel2.TabIndex = 24;
			this.nLabel2.Text = "Question:";
			// 
			// nLabel1
			// 
			this.nLabel1.AssociatedLabel = null;
			this.nLabel1.Location = new System.Drawing.Point(21, 42);
			this.nLabel1.Name = "nLabel1";
			this.nLabel1.Required = false;
			this.nLabel1.Size = new System.Drawing.Size(119, 13);
			this.nLabel1.TabIndex = 22;
			this.nLabel1.Text = "Available Responses:";
			// 
			// lblRequired
			// 
			this.lblRequired.AssociatedLabel = null;
			this.lblRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
			this.lblRequired.Location = new System.Drawing.Point(15, 450);
			this.lblRequired.Name = "lblRequired";
			this.lblRequired.Required = false;
			this.lblRequired.Size = new System.Drawing.Size(62, 14);
			this.lblRequired.TabIndex = 21;
			this.lblRequired.Text = "*  Required";
			this.lblRequired.Visible = false;
			// 
			// lstProblems
			// 
			this.lstProblems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lstProblems.AssociatedLabel = null;
			this.lstProblems.CheckOnClick = true;
			this.lstProblems.Delimiter = ",";
			this.lstProblems.FormattingEnabled = true;
			this.lstProblems.IsDirty = false;
			this.lstProblems.Location = new System.Drawing.Point(17, 62);
			this.lstProblems.Name = "lstProblems";
			this.lstProblems.Required = true;
			this.lstProblems.SelectedIndicesList = "";
			this.lstProblems.Size = new System.Drawing.Size(541, 199);
			this.lstProblems.TabIndex = 20;
			// 
			// txtName
			// 
			this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtName.AssociatedLabel = this.lblName;
			this.txtName.HiddenText = "";
			this.txtName.IsDirty = false;
			this.txtName.Location = new System.Drawing.Point(134, 13);
			this.txtName.Name = "txtName";
			this.txtName.Required = true;
			this.txtName.ShowCutCopyPasteContextMenu = false;
			this.txtName.Size = new System.Drawing.Size(423, 19);
			this.txtName.TabIndex = 19;
			this.txtName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
			this.txtName.UnderlineYOffset = 0;
			// 
			// lblName
			// 
			this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblName.AssociatedLabel = null;
			this.lblName.Location = new System.Drawing.Point(20, 287);
			this.lblName.Name = "lblName";
			this.lblName.Required = false;
			this.lblName.Size = new System.Drawing.Size(60, 15);
			this.lblName.TabIndex = 18;
			this.lblName.Text = "Example:";
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSelectAll.AssociatedLabel = null;
			this.btnSelectAll.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SAVE;
			this.btnSelectAll.Location = new System.Drawing.Point(464, 285);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Required = false;
			this.btnSelectAll.Size = new System.Drawing.Size(91, 23);
			this.btnSelectAll.TabIndex = 14;
			this.btnSelectAll.Text = "&New Response";
			// 
			// nButton1
			// 
			this.nButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.nButton1.AssociatedLabel = null;
			this.nButton1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.BROWSE;
			this.nButton1.Location = new System.Drawing.Point(396, 415);
			this.nButton1.Name = "nButton1";
			this.nButton1.Required = false;
			this.nButton1.Size = new System.Drawing.Size(75, 23);
			this.nButton1.TabIndex = 17;
			this.nButton1.Text = "&Done";
			// 
			// btnCreate
			// 
			this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCreate.AssociatedLabel = null;
			this.btnCreate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SAVE;
			this.btnCreate.Location = new System.Drawing.Point(313, 415);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Required = false;
			this.btnCreate.Size = new System.Drawing.Size(75, 23);
			this.btnCreate.TabIndex = 16;
			this.btnCreate.Text = "&Create";
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.AssociatedLabel = null;
			this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CANCEL;
			this.btnCancel.Location = new System.Drawing.Point(480, 415);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Required = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "Cance&l";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// NewQuestion
			// 
			this.Controls.Add(this.NPanel1);
			this.Name = "NewQuestion";
			this.Size = new System.Drawing.Size(576, 453);
			this.NPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public override void RefreshScreen()
		{
		}

		/// <summary>
		/// Always false; assignments are ignored.
		/// </summary>
		public override bool IsPatientAware
		{
			get { return false; }
			set {  }
		}

		/// <summary>
		/// The arguments are not read; the call only resolves the hosting forms.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string methodName = "Display";			
			try
			{
				// Exact type match, so a subclass of PopupDialog takes the else branch. A null
				// ParentForm or a host that is not a MainForm throws here and is rethrown wrapped.
				if(typeof(PopupDialog) == this.ParentForm.GetType())
				{
					// popupForm is set only on this path; when hosted elsewhere it stays null, and
					// Cancel then fails inside its own try and reports the error through
					// Error.Show.
					popupForm = (PopupDialog)this.ParentForm;
					// In the popup case the main form is taken from the popup's SdiParent rather
					// than this document's own.
					MainSDIForm = (MainForm)popupForm.SdiParent; 
				}
				else
				{
					MainSDIForm = (MainForm)this.SdiParent;
				}
			}
			catch (TortaraException nlytEx)
			{
				// Already-wrapped errors only gain this frame on their call stack, so they are not
				// wrapped twice.
				nlytEx.CallStack.Push(CLASS_NAME, methodName);			
				throw nlytEx;
			}
			catch (Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				// SQL and other exceptions are wrapped the same way, with this class and method
				// attached.
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, sqlEx);
			}
			catch (Exception ex)
			{
				throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
			}
		}

		#region UIEventHandlers

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string methodName = "btnCancel_Click";
			try
			{

				// DialogResult is set before Close so the caller sees Cancel when the dialog
				// returns.
				popupForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				popupForm.Close();
			}
			catch(TortaraException nlytEx)
			{
				nlytEx.CallStack.Push(CLASS_NAME, methodName);			
				// Errors are shown here rather than rethrown, since this runs as a UI event with
				// no caller to handle them.
				Error.Show(nlytEx);
			}
			catch(Microsoft.Data.SqlClient.SqlException sqlEx)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, sqlEx));
			}
			catch(Exception ex)
			{
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
			}
		}

		#endregion

		/// <summary>
		/// Holds null until Display, or a derived class, assigns it.
		/// </summary>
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

		private void NPanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}
	}
}

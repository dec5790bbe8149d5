/*
 * Builds a screen with a required response-name box, a read-only grid and inputs for response
 * type, caption, style and scoring value, all placed inside one panel. Display has to run once the
 * form has a parent. It records the hosting popup, if there is one, and resolves the main window
 * into MainSDIForm. The cancel handler relies on that stored popup to close the dialog. Failures
 * surface as TortaraException: Display rethrows them, and the cancel handler shows them through
 * Error.Show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Xceed.Editors;
using Xceed.Grid;
using Microsoft.Data.SqlClient;
using DataRow = Xceed.Grid.DataRow;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for NewResponse.
	/// </summary>
	public class NewResponse :   PriroNixChildDoc,ISolsalioForm
	{
		private  MainForm _mainForm;
		private Tortara.Framework.Controls.NPanel pnlBottom;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Assigned only in Display, never in the designer code, so it stays null when the screen
		/// is hosted outside a PopupDialog.
		/// </summary>
		private Tortara.Framework.Forms.PopupDialog popupForm;
		private Tortara.Framework.Controls.NLabel nLabel1;
		/// <summary>
		/// The only control here with Required set to true; AssociatedLabel ties it to lblName.
		/// </summary>
		private Tortara.Framework.Controls.NSimpleTextBox txtName;
		private Tortara.Framework.Controls.NLabel lblName;
		/// <summary>
		/// Read-only, one row selectable at a time, and no row selector pane.
		/// </summary>
		private Tortara.Framework.Controls.NGrid nGrid1;
		private GroupByRow groupByRow1;
		private ColumnManagerRow columnManagerRow1;
		private DataRow dataRowTemplate1;
		/// <summary>
		/// nButton3, nButton2 and nButton4 are the New, Edit and Delete buttons under the grid;
		/// nButton1 saves and nButton6 cancels.
		/// </summary>
		private Tortara.Framework.Controls.NButton nButton2;
		private Tortara.Framework.Controls.NButton nButton3;
		private Tortara.Framework.Controls.NButton nButton4;
		private Tortara.Framework.Controls.NLabel lblRequired;
		private Tortara.Framework.Controls.NButton nButton1;
		private Tortara.Framework.Controls.NButton nButton5;
		private Tortara.Framework.Controls.NButton nButton6;
		private Tortara.Framework.Controls.NLabel nLabel2;
		private Tortara.Framework.Controls.NButton nButton7;
		private Tortara.Framework.Controls.NLabel nLabel3;
		/// <summary>
		/// nSimpleTextBox1 is free text next to the caption label; nSimpleTextBox2 is numerical and
		/// sits next to the scoring-value label.
		/// </summary>
		private Tortara.Framework.Controls.NSimpleTextBox nSimpleTextBox1;
		private Tortara.Framework.Controls.NSimpleTextBox nSimpleTextBox2;
		private Tortara.Framework.Controls.NLabel nLabel4;
		private Tortara.Framework.Controls.NLabel nLabel5;
		private Tortara.Framework.Controls.NCheckBox nCheckBox1;
		/// <summary>
		/// nStandardCombo1 sits by the response-type label and nStandardCombo2 by the style label;
		/// as DropDownList combos, both accept only a listed item, not typed text.
		/// </summary>
		private Tortara.Framework.Controls.NStandardCombo nStandardCombo2;
		private Tortara.Framework.Controls.NStandardCombo nStandardCombo1;
		private Tortara.Framework.Controls.NLabel nLabel6;
		/// <summary>
		/// Paired with each method's METHOD_NAME whenever an exception is wrapped or its call stack
		/// extended.
		/// </summary>
		private string CLASS_NAME = "NewResponse";
		public NewResponse()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, but the base call runs
			// either way so the form's own cleanup still happens.
			if( disposing )
			{
				if(components != null)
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
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.nStandardCombo2 = new Tortara.Framework.Controls.NStandardCombo();
            this.nStandardCombo1 = new Tortara.Framework.Controls.NStandardCombo();
            this.nLabel6 = new Tortara.Framework.Controls.NLabel();
            this.nCheckBox1 = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel5 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox2 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel4 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.nButton7 = new Tortara.Framework.Controls.NButton();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nButton1 = new Tortara.Framework.Controls.NButton();
            this.nButton5 = new Tortara.Framework.Controls.NButton();
            this.nButton6 = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.nButton2 = new Tortara.Framework.Controls.NButton();
            this.nButton3 = new Tortara.Framework.Controls.NButton();
            this.nButton4 = new Tortara.Framework.Controls.NButton();
            this.nGrid1 = new Tortara.Framework.Controls.NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.nStandardCombo2);
            this.pnlBottom.Controls.Add(this.nStandardCombo1);
            this.pnlBottom.Controls.Add(this.nLabel6);
            this.pnlBottom.Controls.Add(this.nCheckBox1);
            this.pnlBottom.Controls.Add(this.nLabel5);
            this.pnlBottom.Controls.Add(this.nSimpleTextBox2);
            this.pnlBottom.Controls.Add(this.nLabel4);
            this.pnlBottom.Controls.Add(this.nSimpleTextBox1);
            this.pnlBottom.Controls.Add(this.nLabel3);
            this.pnlBottom.Controls.Add(this.nButton7);
            this.pnlBottom.Controls.Add(this.nLabel2);
            this.pnlBottom.Controls.Add(this.nButton1);
            this.pnlBottom.Controls.Add(this.nButton5);
            this.pnlBottom.Controls.Add(this.nButton6);
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.nButton2);
            this.pnlBottom.Controls.Add(this.nButton3);
            this.pnlBottom.Controls.Add(this.nButton4);
            this.pnlBottom.Controls.Add(this.nGrid1);
            this.pnlBottom.Controls.Add(this.txtName);
            this.pnlBottom.Controls.Add(this.lblName);
            this.pnlBottom.Controls.Add(this.nLabel1);
            this.pnlBottom.FixedHeight = ((double)(0));
            this.pnlBottom.FixedWidth = ((double)(0));
            this.pnlBottom.HeightFactor = 1;
            this.pnlBottom.Location = new System.Drawing.Point(0, 0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(788, 494);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.WidthFactor = 1;
            this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
            // 
            // nStandardCombo2
            // 
            this.nStandardCombo2.AssociatedLabel = null;
            this.nStandardCombo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nStandardCombo2.FormattingEnabled = true;
            this.nStandardCombo2.IsDirty = false;
            this.nStandardCombo2.Location = new System.Drawing.Point(123, 331);
            this.nStandardCombo2.Name = "nStandardCombo2";
            this.nStandardCombo2.Required = false;
            this.nStandardCombo2.Size = new System.Drawing.Size(277, 21);
            this.nStandardCombo2.TabIndex = 31;
            // 
            // nStandardCombo1
            // 
            this.nStandardCombo1.AssociatedLabel = null;
            this.nStandardCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nStandardCombo1.FormattingEnabled = true;
            this.nStandardCombo1.IsDirty = false;
            this.nStandardCombo1.Location = new System.Drawing.Point(123, 278);
            this.nStandardCombo1.Name = "nStandardCombo1";
            this.nStandardCombo1.Required = false;
            this.nStandardCombo1.Size = new System.Drawing.Size(559, 21);
            this.nStandardCombo1.TabIndex = 30;
            // 
            // nLabel6
            // 
            this.nLabel6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nLabel6.AssociatedLabel = null;
            this.nLabel6.Location = new System.Drawing.Point(19, 366);
            this.nLabel6.Name = "nLabel6";
            this.nLabel6.Required = false;
            this.nLabel6.Size = new System.Drawing.Size(82, 13);
            this.nLabel6.TabIndex = 29;
            this.nLabel6.Text = "Example:";
            // 
            // nCheckBox1
            // 
            this.nCheckBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nCheckBox1.AssociatedLabel = null;
            this.nCheckBox1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.nCheckBox1.IsDirty = false;
            this.nCheckBox1.Location = new System.Drawing.Point(612, 334);
            this.nCheckBox1.Name = "nCheckBox1";
            this.nCheckBox1.Required = false;
            this.nCheckBox1.Size = new System.Drawing.Size(69, 18);
            this.nCheckBox1.TabIndex = 28;
            this.nCheckBox1.Text = "Required";
            // 
            // nLabel5
            // 
            this.nLabel5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nLabel5.AssociatedLabel = null;
            this.nLabel5.Location = new System.Drawing.Point(19, 340);
            this.nLabel5.Name = "nLabel5";
            this.nLabel5.Required = false;
            this.nLabel5.Size = new System.Drawing.Size(47, 16);
            this.nLabel5.TabIndex = 26;
            this.nLabel5.Text = "Style:";
            this.nLabel5.Click += new System.EventHandler(this.nLabel5_Click);
            // 
            // nSimpleTextBox2
            // 
            this.nSimpleTextBox2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nSimpleTextBox2.AssociatedLabel = null;
            this.nSimpleTextBox2.HiddenText = "";
            this.nSimpleTextBox2.IsDirty = false;
            this.nSimpleTextBox2.Location = new System.Drawing.Point(536, 333);
            this.nSimpleTextBox2.Name = "nSimpleTextBox2";
            this.nSimpleTextBox2.Required = false;
            this.nSimpleTextBox2.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox2.Size = new System.Drawing.Size(59, 19);
            this.nSimpleTextBox2.TabIndex = 25;
            this.nSimpleTextBox2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.NUMERICAL;
            this.nSimpleTextBox2.UnderlineYOffset = 0;
            this.nSimpleTextBox2.TextChanged += new System.EventHandler(this.nSimpleTextBox2_TextChanged);
            // 
            // nLabel4
            // 
            this.nLabel4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nLabel4.AssociatedLabel = null;
            this.nLabel4.Location = new System.Drawing.Point(406, 336);
            this.nLabel4.Name = "nLabel4";
            this.nLabel4.Required = false;
            this.nLabel4.Size = new System.Drawing.Size(153, 16);
            this.nLabel4.TabIndex = 24;
            this.nLabel4.Text = "Scoring Value (optional):";
            this.nLabel4.Click += new System.EventHandler(this.nLabel4_Click);
            // 
            // nSimpleTextBox1
            // 
            this.nSimpleTextBox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nSimpleTextBox1.AssociatedLabel = null;
            this.nSimpleTextBox1.HiddenText = "";
            this.nSimpleTextBox1.IsDirty = false;
            this.nSimpleTextBox1.Location = new System.Drawing.Point(123, 307);
            this.nSimpleTextBox1.Name = "nSimpleTextBox1";
            this.nSimpleTextBox1.Required = false;
            this.nSimpleTextBox1.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox1.Size = new System.Drawing.Size(558, 19);
            this.nSimpleTextBox1.TabIndex = 23;
            this.nSimpleTextBox1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.nSimpleTextBox1.UnderlineYOffset = 0;
            this.nSimpleTextBox1.TextChanged += new System.EventHandler(this.nSimpleTextBox1_TextChanged);
            // 
            // nLabel3
            // 
            this.nLabel3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.Location = new System.Drawing.Point(19, 310);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(101, 16);
            this.nLabel3.TabIndex = 22;
            this.nLabel3.Text = "Caption (optional):";
            this.nLabel3.Click += new System.EventHandler(this.nLabel3_Click);
            // 
            // nButton7
            // 
            this.nButton7.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nButton7.AssociatedLabel = null;
            this.nButton7.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.MISC;
            this.nButton7.Enabled = false;
            this.nButton7.Location = new System.Drawing.Point(691, 274);
            this.nButton7.Name = "nButton7";
            this.nButton7.Required = false;
            this.nButton7.Size = new System.Drawing.Size(75, 23);
            this.nButton7.TabIndex = 21;
            this.nButton7.Text = "&Add Values";
            this.nButton7.Click += new System.EventHandler(this.nButton7_Click);
            // 
            // nLabel2
            // 
            this.nLabel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.Location = new System.Drawing.Point(19, 281);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(90, 16);
            this.nLabel2.TabIndex = 19;
            this.nLabel2.Text = "Response Type:";
            this.nLabel2.Click += new System.EventHandler(this.nLabel2_Click);
            // 
            // nButton1
            // 
            this.nButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nButton1.AssociatedLabel = null;
            this.nButton1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SAVE;
            this.nButton1.Location = new System.Drawing.Point(607, 463);
            this.nButton1.Name = "nButton1";
            this.nButton1.Required = false;
            this.nButton1.Size = new System.Drawing.Size(75, 23);
            this.nButton1.TabIndex = 18;
            this.nButton1.Text = "&Save";
            // 
            // nButton5
            // 
            this.nButton5.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nButton5.AssociatedLabel = null;
            this.nButton5.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.MISC;
            this.nButton5.Enabled = false;
            this.nButton5.Location = new System.Drawing.Point(100, 463);
            this.nButton5.Name = "nButton5";
            this.nButton5.Required = false;
            this.nButton5.Size = new System.Drawing.Size(85, 23);
            this.nButton5.TabIndex = 17;
            this.nButton5.Text = "Add A&ttributes";
            this.nButton5.Visible = false;
            // 
            // nButton6
            // 
            this.nButton6.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nButton6.AssociatedLabel = null;
            this.nButton6.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CANCEL;
            this.nButton6.Location = new System.Drawing.Point(691, 463);
            this.nButton6.Name = "nButton6";
            this.nButton6.Required = false;
            this.nButton6.Size = new System.Drawing.Size(75, 23);
            this.nButton6.TabIndex = 16;
            this.nButton6.Text = "&Cancel";
            this.nButton6.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.Location = new System.Drawing.Point(19, 470);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(62, 14);
            this.lblRequired.TabIndex = 15;
            this.lblRequired.Text = "*  Required";
            this.lblRequired.Visible = false;
            this.lblRequired.Click += new System.EventHandler(this.lblRequired_Click_1);
            // 
            // nButton2
            // 
            this.nButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nButton2.AssociatedLabel = null;
            this.nButton2.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.EDIT;
            this.nButton2.Location = new System.Drawing.Point(105, 242);
            this.nButton2.Name = "nButton2";
            this.nButton2.Required = false;
            this.nButton2.Size = new System.Drawing.Size(75, 23);
            this.nButton2.TabIndex = 14;
            this.nButton2.Text = "&Edit";
            this.nButton2.Click += new System.EventHandler(this.nButton2_Click);
            // 
            // nButton3
            // 
            this.nButton3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nButton3.AssociatedLabel = null;
            this.nButton3.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.INSERT;
            this.nButton3.Location = new System.Drawing.Point(22, 242);
            this.nButton3.Name = "nButton3";
            this.nButton3.Required = false;
            this.nButton3.Size = new System.Drawing.Size(75, 23);
            this.nButton3.TabIndex = 13;
            this.nButton3.Text = "&New";
            this.nButton3.Click += new System.EventHandler(this.nButton3_Click);
            // 
            // nButton4
            // 
            this.nButton4.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.nButton4.AssociatedLabel = null;
            this.nButton4.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.DELETE;
            this.nButton4.Location = new System.Drawing.Point(189, 242);
            this.nButton4.Name = "nButton4";
            this.nButton4.Required = false;
            this.nButton4.Size = new System.Drawing.Size(75, 23);
            this.nButton4.TabIndex = 12;
            this.nButton4.Text = "&Delete";
            this.nButton4.Click += new System.EventHandler(this.nButton4_Click);
            // 
            // nGrid1
            // 
            this.nGrid1.AllowCellNavigation = false;
            this.nGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))); 
            this.nGrid1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nGrid1.DataRowTemplate = this.dataRowTemplate1;
            this.nGrid1.FixedHeaderRows.Add(this.groupByRow1);
            this.nGrid1.FixedHeaderRows.Add(this.columnManagerRow1);
            this.nGrid1.Location = new System.Drawing.Point(20, 62);
            this.nGrid1.Name = "nGrid1";
            this.nGrid1.ReadOnly = true;
            this.nGrid1.RowSelectorPane.Visible = false;
            this.nGrid1.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nGrid1.Size = new System.Drawing.Size(747, 175);
            this.nGrid1.TabIndex = 9;
            // 
            // txtName
            // 
            this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtName.AssociatedLabel = this.lblName;
            this.txtName.HiddenText = "";
            this.txtName.IsDirty = false;
            this.txtName.Location = new System.Drawing.Point(112, 10);
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.ShowCutCopyPasteContextMenu = false;
            this.txtName.Size = new System.Drawing.Size(654, 19);
            this.txtName.TabIndex = 8;
            this.txtName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtName.UnderlineYOffset = 0;
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblName.AssociatedLabel = null;
            this.lblName.Location = new System.Drawing.Point(19, 12);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(99, 15);
            this.lblName.TabIndex = 7;
            this.lblName.Text = "Response Name:";
            // 
            // nLabel1
            // 
            this.nLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.Location = new System.Drawing.Point(19, 43);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(122, 13);
            this.nLabel1.TabIndex = 6;
            this.nLabel1.Text = "Response List:";
            // 
            // NewResponse
            // 
            this.Controls.Add(this.pnlBottom);
            this.Name = "NewResponse";
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Nothing is reloaded here, so the response list shows no changes made elsewhere while the
		/// screen stays open.
		/// </summary>
		public override void RefreshScreen()
		{
			
		}
		
	
		/// <summary>
		/// Always false, and the setter discards any value, so the base framework never treats this
		/// screen as tied to the current patient.
		/// </summary>
		public override bool  IsPatientAware
		{
			get
			{
				return false;
			}
			set
			{
				
			}
		}
		
		/// <summary>
		/// Display runs after the form has a parent; ParentForm is read without a null check, and
		/// any failure reaches the caller as a TortaraException.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string METHOD_NAME = "Display";
			try
			{
				// The parent type is matched exactly, so a subclass of PopupDialog takes the else
				// branch and is treated as hosted in the main window. When hosted in a popup, the
				// main form is reached through the popup's SdiParent rather than this form's own.
				if(typeof(Tortara.Framework.Forms.PopupDialog) == this.ParentForm.GetType())
				{
					this.popupForm = (Tortara.Framework.Forms.PopupDialog) this.ParentForm;
					// Both casts throw InvalidCastException if the parent or SdiParent has another
					// type; the general catch below then wraps that exception.
					this.MainSDIForm = (MainForm) this.popupForm.SdiParent;
				}
				else 
					this.MainSDIForm = (MainForm) this.SdiParent;
			}
			
			catch(TortaraException ne)
			{	
				// The call stack is extended and the same exception rethrown, so callers see one
				// TortaraException carrying every method it passed through.
				ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ne;
			}
			catch(SqlException sqle)
			{
				// SQL and other exceptions are wrapped with an empty message, so the class and
				// method names and the inner exception are what identify the failure.
				TortaraException fe = new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
				throw fe;
			}
			catch(Exception e)
			{
				// Any other failure ends here, including a null ParentForm or a failed cast, and
				// is wrapped with this class and method name.
				TortaraException fe = new TortaraException("", CLASS_NAME, METHOD_NAME, e);
				throw fe;
			}
			
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			const string METHOD_NAME = "btnCancel_Click";
			
			try 
			{
				// Setting DialogResult before Close lets the code that opened the popup read
				// Cancel once it returns. This needs Display to have run inside a popup; otherwise
				// popupForm is null, and the failure is wrapped and shown through Error.Show
				// rather than thrown.
				this.popupForm.DialogResult = DialogResult.Cancel;
				// Close is reached only if the DialogResult assignment succeeded, so a missing
				// popup never leaves a half-closed dialog.
				this.popupForm.Close();
			}
			catch (TortaraException cbe)
			{
				cbe.CallStack.Push(this.CLASS_NAME, METHOD_NAME);
				Error.Show(cbe);
			}
			catch (SqlException sqle)
			{
				TortaraException fe = new TortaraException("", CLASS_NAME, METHOD_NAME, sqle);
				Error.Show(fe);
			}
			catch (Exception c)
			{
				TortaraException fe = new TortaraException("", CLASS_NAME, METHOD_NAME, c);
				Error.Show(fe);
			}
		}

		private void lblRequired_Click(object sender, System.EventArgs e)
		{
		
		}

		private void btnCancel_Click_1(object sender, System.EventArgs e)
		{
		
		}

		private void nButton4_Click(object sender, System.EventArgs e)
		{
		
		}

		private void nLabel3_Click(object sender, System.EventArgs e)
		{
		
		}

		private void pnlBottom_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void nSimpleTextBox1_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void lblRequired_Click_1(object sender, System.EventArgs e)
		{
		
		}

		private void nButton7_Click(object sender, System.EventArgs e)
		{
		
		}

		private void nComboBox1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void nComboBox2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void nSimpleTextBox2_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void nLabel4_Click(object sender, System.EventArgs e)
		{
		
		}

		private void nLabel5_Click(object sender, System.EventArgs e)
		{
		
		}

		private void nLabel2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void nButton2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void nButton3_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Holds the main window whether the screen sits in a popup or directly in it; it stays
		/// null until Display has run.
		/// </summary>
		protected MainForm MainSDIForm
		{
			get
			{
				return _mainForm;
			}
			// The property is protected, so only this form or a subclass can change which main
			// window it points to.
			set
			{
				_mainForm = value;
			}
		}
	}

}

/*
 * A new/edit screen that takes a caption, an optional scoring value and an optional sort order in
 * three text boxes placed on the inherited details panel. Display must run first: it finds the
 * owning MainForm, through a PopupDialog parent's SdiParent or the screen's own SdiParent, and
 * keeps that popup so the cancel handler can close it. Failures carry the class and method names
 * in a TortaraException.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;


namespace Solsalio.Client
{
	public class NewResponseValues : BaseNewEditForm, ISolsalioForm
	{


		#region Member  Variables
		/// <summary>
		/// Null until Display assigns it through MainSDIForm.
		/// </summary>
		private MainForm _mainForm;
		/// <summary>
		/// Paired with each method's METHOD_NAME to tag TortaraException call stacks.
		/// </summary>
		private string CLASS_NAME = "NewResponseValues";
		#endregion
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Assigned only when Display finds a PopupDialog parent; otherwise it stays null.
        /// </summary>
        private Tortara.Framework.Forms.PopupDialog popupForm;
        private Tortara.Framework.Controls.NPanel nPanel1;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel nLabel3;
        private Tortara.Framework.Controls.NSimpleTextBox nSimpleTextBox1;
        private Tortara.Framework.Controls.NSimpleTextBox nSimpleTextBox2;
        private Tortara.Framework.Controls.NSimpleTextBox nSimpleTextBox3;

		#region Constructor

		public NewResponseValues() : base()
		{
			InitializeComponent();
			
		}

		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nLabel2 = new Tortara.Framework.Controls.NLabel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.nSimpleTextBox1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nSimpleTextBox2 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nSimpleTextBox3 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEnterCancel
            // 
            this.pnlEnterCancel.Location = new System.Drawing.Point(0, 0);
            this.pnlEnterCancel.Size = new System.Drawing.Size(382, 40);
            // 
            // pnlNewEditDelete
            // 
            this.pnlNewEditDelete.Location = new System.Drawing.Point(8, 279);
            this.pnlNewEditDelete.Size = new System.Drawing.Size(382, 40);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Location = new System.Drawing.Point(0, 0);
            this.pnlGrid.Size = new System.Drawing.Size(382, 271);
            // 
            // pnlTop
            // 
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Size = new System.Drawing.Size(382, 24);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(-1941, 8);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(-2021, 8);
            // 
            // lblRequired
            // 
            this.lblRequired.Location = new System.Drawing.Point(6, 14);
            // 
            // chkShowGroupByRow
            // 
            this.chkShowGroupByRow.Location = new System.Drawing.Point(-1626, 5);
            // 
            // grdDetails
            // 
            this.grdDetails.Location = new System.Drawing.Point(0, 0);
            this.grdDetails.Size = new System.Drawing.Size(382, 247);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            this.btnPrint.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.btnPrint.Location = new System.Drawing.Point(-1548, 8);
            this.btnPrint.Visible = false;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.nSimpleTextBox3);
            this.pnlDetails.Controls.Add(this.nSimpleTextBox2);
            this.pnlDetails.Controls.Add(this.nSimpleTextBox1);
            this.pnlDetails.Controls.Add(this.nLabel3);
            this.pnlDetails.Controls.Add(this.nLabel2);
            this.pnlDetails.Controls.Add(this.nLabel1);
            this.pnlDetails.Location = new System.Drawing.Point(8, 319);
            this.pnlDetails.Size = new System.Drawing.Size(382, 135);
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(3, 494);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Location = new System.Drawing.Point(401, 0);
            this.pnlRightSizable.Size = new System.Drawing.Size(4, 494);
            // 
            // pnlMain
            // 
            this.pnlMain.Location = new System.Drawing.Point(3, 0);
            this.pnlMain.Size = new System.Drawing.Size(398, 494);
            // 
            // nPanel1
            // 
            this.nPanel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.FixedHeight = 0;
            this.nPanel1.FixedWidth = 0;
            this.nPanel1.HeightFactor = 1;
            this.nPanel1.Location = new System.Drawing.Point(2, 1);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Size = new System.Drawing.Size(471, 455);
            this.nPanel1.TabIndex = 0;
            this.nPanel1.WidthFactor = 1;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.Location = new System.Drawing.Point(20, 22);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(100, 13);
            this.nLabel1.TabIndex = 0;
            this.nLabel1.Text = "Caption:";
            // 
            // nLabel2
            // 
            this.nLabel2.AssociatedLabel = null;
            this.nLabel2.Location = new System.Drawing.Point(20, 53);
            this.nLabel2.Name = "nLabel2";
            this.nLabel2.Required = false;
            this.nLabel2.Size = new System.Drawing.Size(128, 13);
            this.nLabel2.TabIndex = 1;
            this.nLabel2.Text = "Scoring Value (optional):";
            this.nLabel2.Click += new System.EventHandler(this.nLabel2_Click);
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.Location = new System.Drawing.Point(20, 84);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(119, 13);
            this.nLabel3.TabIndex = 2;
            this.nLabel3.Text = "Sort Order (optional):";
            // 
            // nSimpleTextBox1
            // 
            this.nSimpleTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox1.AssociatedLabel = null;
            this.nSimpleTextBox1.AutoSize = false;
            this.nSimpleTextBox1.HiddenText = "";
            this.nSimpleTextBox1.IsDirty = false;
            this.nSimpleTextBox1.Location = new System.Drawing.Point(167, 19);
            this.nSimpleTextBox1.Name = "nSimpleTextBox1";
            this.nSimpleTextBox1.Required = false;
            this.nSimpleTextBox1.Size = new System.Drawing.Size(0, 19);
            this.nSimpleTextBox1.TabIndex = 3;
            this.nSimpleTextBox1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TEXT;
            // 
            // nSimpleTextBox2
            // 
            this.nSimpleTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox2.AssociatedLabel = null;
            this.nSimpleTextBox2.AutoSize = false;
            this.nSimpleTextBox2.HiddenText = "";
            this.nSimpleTextBox2.IsDirty = false;
            this.nSimpleTextBox2.Location = new System.Drawing.Point(167, 50);
            this.nSimpleTextBox2.Name = "nSimpleTextBox2";
            this.nSimpleTextBox2.Required = false;
            this.nSimpleTextBox2.Size = new System.Drawing.Size(0, 19);
            this.nSimpleTextBox2.TabIndex = 4;
            this.nSimpleTextBox2.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TEXT;
            // 
            // nSimpleTextBox3
            // 
            this.nSimpleTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox3.AssociatedLabel = null;
            this.nSimpleTextBox3.AutoSize = false;
            this.nSimpleTextBox3.HiddenText = "";
            this.nSimpleTextBox3.IsDirty = false;
            this.nSimpleTextBox3.Location = new System.Drawing.Point(167, 78);
            this.nSimpleTextBox3.Name = "nSimpleTextBox3";
            this.nSimpleTextBox3.Required = false;
            this.nSimpleTextBox3.Size = new System.Drawing.Size(0, 19);
            this.nSimpleTextBox3.TabIndex = 5;
            this.nSimpleTextBox3.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.TEXT;
            // 
            // NewResponseValues
            // 
            this.Controls.Add(this.nPanel1);
            this.Name = "NewResponseValues";
            this.Size = new System.Drawing.Size(405, 494);
            this.Controls.SetChildIndex(this.nPanel1, 0);
            this.Controls.SetChildIndex(this.pnlLeftSizable, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.pnlRightSizable, 0);
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Public Methods
        /// <summary>
        /// Empty, so a refresh reloads nothing on this screen.
        /// </summary>
        public override void RefreshScreen()
		{
		
		}
        #endregion

        #region Properties
        /// <summary>
        /// Always reports false; the setter discards any assigned value.
        /// </summary>
        public override bool IsPatientAware 
		{
			get
			{
				return false;
            }
            set
            {
            }
        }

		#endregion

        #region Public Methods
		/// <summary>
		/// Finds the main form through the popup's SdiParent or this screen's own; arguments are
		/// ignored. Every failure leaves as a TortaraException.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string METHOD_NAME = "Display";
			try
			{
                // An exact type match, so a PopupDialog subclass goes to the else branch. A null
                // ParentForm throws here and leaves as a TortaraException with an empty message.
                if (typeof(Tortara.Framework.Forms.PopupDialog) == this.ParentForm.GetType())
                {
                    popupForm = (Tortara.Framework.Forms.PopupDialog)this.ParentForm;
                    // The cast throws if SdiParent is not a MainForm; the general catch wraps
                    // that.
                    MainSDIForm = (MainForm)popupForm.SdiParent;

                }
                else
                {
                    MainSDIForm = (MainForm)SdiParent;

                }
			}
			catch(TortaraException ns)
			{
				// Adds this frame to the existing call stack instead of wrapping the exception
				// again.
				ns.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw ns;
			}
			catch(SqlException ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		#endregion

		#region Private and Protected Methods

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

		/// <summary>
		/// Closes the parent popup form with a Cancel result
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{

			string METHOD_NAME = "btnCancel_Click";
            try
            {
                // If Display found no popup, popupForm is null; the resulting exception is caught
                // below and shown.
                popupForm.DialogResult = DialogResult.Cancel;
                popupForm.Close(); 
            }
            catch (TortaraException ns)
            {
                ns.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // This is an event handler, so errors go to Error.Show rather than being rethrown.
                Error.Show(ns);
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

		#endregion

        private void lblRequired_Click(object sender, EventArgs e) {

        }

        private void btnCancel_Click_1(object sender, EventArgs e) {

        }

        /// <summary>
        /// Bound to nLabel2.Click in InitializeComponent; the empty body makes clicking the label
        /// do nothing.
        /// </summary>
        private void nLabel2_Click(object sender, EventArgs e) {

        }
    }
}

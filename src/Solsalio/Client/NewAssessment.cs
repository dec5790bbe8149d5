/*
 * A Windows Forms child control that lays out a two-field header over a docked panel holding a
 * checked list, two check boxes, a hidden required-field note and three buttons. Display must run
 * first: it inspects the hosting form, keeps the popup host in popupForm and the main form in
 * MainSDIForm, and the cancel handler later reads popupForm. Every method wraps its failures as
 * TortaraException, tagged with CLASS_NAME and the method name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using Solsalio.Client;
using Solsalio.Common.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// Dialog for creating a new assessment question group.
    /// </summary>
    public class NewAssessment : PriroNixChildDoc, ISolsalioForm
    {
        #region Instance Variables
        /// <summary>
        /// Paired with each method's METHOD_NAME to tag exceptions and call-stack entries raised
        /// here.
        /// </summary>
        private string CLASS_NAME = "NewAssessment";

        /// <summary>
        /// Assigned only in Display, and only when the parent form's type is exactly PopupDialog.
        /// </summary>
        private Tortara.Framework.Forms.PopupDialog popupForm;
        #endregion

        /// <summary>
        /// Backing field for MainSDIForm; it holds no value until Display assigns it.
        /// </summary>
        private MainForm _mainForm;
        private Tortara.Framework.Controls.NPanel pnlFirstTop;
        private Tortara.Framework.Controls.NLabel lblName;
        private Tortara.Framework.Controls.NSimpleTextBox txtName;
        private Tortara.Framework.Controls.NPanel pnlBottom;

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Constructor Destructor
        public NewAssessment()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, managed members are left alone and only the base cleanup
            // runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Base dispose
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
                /// <summary> 
                /// Required method for Designer support - do not modify 
                /// the contents of this method with the code editor.
                /// </summary> 
        private void InitializeComponent()
        {
            this.pnlFirstTop = new Tortara.Framework.Controls.NPanel();
            this.nSimpleTextBox1 = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.nCheckBox2 = new Tortara.Framework.Controls.NCheckBox();
            this.nCheckBox1 = new Tortara.Framework.Controls.NCheckBox();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.nButton1 = new Tortara.Framework.Controls.NButton();
            this.btnCreate = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lstProblems = new Tortara.Framework.Controls.NCheckedListBox();
            this.pnlFirstTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFirstTop
            // 
            this.pnlFirstTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlFirstTop.CanGrowHorizontally = false;
            this.pnlFirstTop.CanGrowVertically = false;
            this.pnlFirstTop.Controls.Add(this.nSimpleTextBox1);
            this.pnlFirstTop.Controls.Add(this.nLabel3);
            this.pnlFirstTop.Controls.Add(this.txtName);
            this.pnlFirstTop.Controls.Add(this.lblName);
            this.pnlFirstTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFirstTop.FixedHeight = 0D;
            this.pnlFirstTop.FixedWidth = 0D;
            this.pnlFirstTop.HeightFactor = 1D;
            this.pnlFirstTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFirstTop.Name = "pnlFirstTop";
            this.pnlFirstTop.Size = new System.Drawing.Size(576, 61);
            this.pnlFirstTop.TabIndex = 0;
            this.pnlFirstTop.WidthFactor = 1D;
            // 
            // nSimpleTextBox1
            // 
            this.nSimpleTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nSimpleTextBox1.AssociatedLabel = this.nLabel3;
            this.nSimpleTextBox1.HiddenText = "";
            this.nSimpleTextBox1.IsDirty = false;
            this.nSimpleTextBox1.Location = new System.Drawing.Point(139, 32);
            this.nSimpleTextBox1.Name = "nSimpleTextBox1";
            this.nSimpleTextBox1.Required = true;
            this.nSimpleTextBox1.ShowCutCopyPasteContextMenu = false;
            this.nSimpleTextBox1.Size = new System.Drawing.Size(420, 19);
            this.nSimpleTextBox1.TabIndex = 3;
            this.nSimpleTextBox1.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.nSimpleTextBox1.UnderlineYOffset = 0;
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.Location = new System.Drawing.Point(18, 35);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(87, 15);
            this.nLabel3.TabIndex = 2;
            this.nLabel3.Text = "Description:";
            // 
            // txtName
            // 
            this.txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtName.AssociatedLabel = this.lblName;
            this.txtName.HiddenText = "";
            this.txtName.IsDirty = false;
            this.txtName.Location = new System.Drawing.Point(139, 8);
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.ShowCutCopyPasteContextMenu = false;
            this.txtName.Size = new System.Drawing.Size(420, 19);
            this.txtName.TabIndex = 1;
            this.txtName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtName.UnderlineYOffset = 0;
            // 
            // lblName
            // 
            this.lblName.AssociatedLabel = null;
            this.lblName.Location = new System.Drawing.Point(18, 9);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(122, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Question Group Name:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.nCheckBox2);
            this.pnlBottom.Controls.Add(this.nCheckBox1);
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.nButton1);
            this.pnlBottom.Controls.Add(this.btnCreate);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.lstProblems);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 61);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(576, 264);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // nCheckBox2
            // 
            this.nCheckBox2.AssociatedLabel = null;
            this.nCheckBox2.IsDirty = false;
            this.nCheckBox2.Location = new System.Drawing.Point(19, 227);
            this.nCheckBox2.Name = "nCheckBox2";
            this.nCheckBox2.Required = false;
            this.nCheckBox2.Size = new System.Drawing.Size(119, 24);
            this.nCheckBox2.TabIndex = 18;
            this.nCheckBox2.Text = "C&reate Copy";
            // 
            // nCheckBox1
            // 
            this.nCheckBox1.AssociatedLabel = null;
            this.nCheckBox1.IsDirty = false;
            this.nCheckBox1.Location = new System.Drawing.Point(19, 6);
            this.nCheckBox1.Name = "nCheckBox1";
            this.nCheckBox1.Required = false;
            this.nCheckBox1.Size = new System.Drawing.Size(279, 24);
            this.nCheckBox1.TabIndex = 17;
            this.nCheckBox1.Text = "&Use Existing Module(s) (optional):";
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.Location = new System.Drawing.Point(22, 236);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(62, 14);
            this.lblRequired.TabIndex = 16;
            this.lblRequired.Text = "*  Required";
            this.lblRequired.Visible = false;
            // 
            // nButton1
            // 
            this.nButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nButton1.AssociatedLabel = null;
            this.nButton1.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Save;
            this.nButton1.Location = new System.Drawing.Point(398, 229);
            this.nButton1.Name = "nButton1";
            this.nButton1.Required = false;
            this.nButton1.Size = new System.Drawing.Size(75, 23);
            this.nButton1.TabIndex = 15;
            this.nButton1.Text = "&Create";
            // 
            // btnCreate
            // 
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.AssociatedLabel = null;
            this.btnCreate.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.SelectAll;
            this.btnCreate.Location = new System.Drawing.Point(315, 229);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Required = false;
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 14;
            this.btnCreate.Text = "&Select All";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(482, 229);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cance&l";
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
            this.lstProblems.Location = new System.Drawing.Point(16, 30);
            this.lstProblems.Name = "lstProblems";
            this.lstProblems.Required = true;
            this.lstProblems.SelectedIndicesList = "";
            this.lstProblems.Size = new System.Drawing.Size(542, 169);
            this.lstProblems.TabIndex = 4;
            // 
            // NewAssessment
            // 
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlFirstTop);
            this.Name = "NewAssessment";
            this.Size = new System.Drawing.Size(576, 325);
            this.pnlFirstTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region ISolsalioForm Interface Implementations

        /// <summary>
        /// Nothing on this dialog depends on outside data, so a refresh request has nothing to
        /// reload.
        /// </summary>
        public override void RefreshScreen()
        {
        }

        /// <summary>
        /// The dialog is not tied to a patient; the setter ignores assigned values so the answer is
        /// always false.
        /// </summary>
        public override bool IsPatientAware
        {
            get { return false; }
            set { }
        }

        /// <summary>
        /// The arguments array is accepted but not read; only the hosting form decides what is
        /// stored.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display";
            try
            {
                // Exact type match only: a parent form derived from PopupDialog takes the else
                // branch and is treated as an SDI child.
                if (typeof(Tortara.Framework.Forms.PopupDialog) == this.ParentForm.GetType())
                {
                    // Stored so that btnCancel_Click can set the popup's result and close it
                    // later.
                    popupForm = (Tortara.Framework.Forms.PopupDialog)this.ParentForm;
                    // Both casts throw InvalidCastException if the host is not a MainForm; the
                    // catch below wraps it as a TortaraException.
                    MainSDIForm = (MainForm)popupForm.SdiParent;
                }
                else
                {
                    // When the form is not hosted in a popup, popupForm stays null, so
                    // btnCancel_Click would fail on its first line.
                    MainSDIForm = (MainForm)this.SdiParent;
                }
            }
            catch (TortaraException ne)
            {
                // Framework exceptions get this frame pushed onto their call stack and are
                // rethrown; any other exception is wrapped once here.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                // SqlException is caught on its own but is wrapped exactly like any other
                // exception type.
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region Event Handlers

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Used only when an error is wrapped or pushed onto a call stack below.
            string METHOD_NAME = "btnCancel_Click";

            try
            {
                // Setting DialogResult before Close lets the code that opened the popup see Cancel
                // as the outcome.
                popupForm.DialogResult = DialogResult.Cancel;
                popupForm.Close();
            }
            catch (TortaraException ne)
            {
                // The frame is pushed before the error is shown, so the displayed stack ends at
                // this handler.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Errors in a click handler are shown to the user rather than rethrown, since no
                // caller above the UI event could handle them.
                Tortara.Framework.Common.Error.Show(ne);
            }
            catch (SqlException se)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion

        /// <summary>
        /// Runs no code when the event fires.
        /// </summary>
        private void lblRequired_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs no code when the event fires.
        /// </summary>
        private void btnCancel_Click_1(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Set by Display from the hosting form, and null until Display has run.
        /// </summary>
        protected MainForm MainSDIForm
        {
            get
            {
                return this._mainForm;

            }
            set
            {
                this._mainForm = value;

            }


        }
        /// <summary>
        /// Set to toggle a check on a single click, join selections with a comma, and count as a
        /// required field.
        /// </summary>
        private NCheckedListBox lstProblems;
        /// <summary>
        /// Second required text field in the top panel, linked to the "Description:" label nLabel3.
        /// </summary>
        private NSimpleTextBox nSimpleTextBox1;
        private NLabel nLabel3;
        /// <summary>
        /// Shows "&amp;Create" and uses the Save button function; it sits left of btnCancel at x
        /// 398.
        /// </summary>
        private NButton nButton1;
        /// <summary>
        /// Despite its name, this button shows "&amp;Select All" and uses the SelectAll function.
        /// </summary>
        private NButton btnCreate;
        private NButton btnCancel;
        /// <summary>
        /// Starts hidden; InitializeComponent anchors it to the bottom-left of pnlBottom.
        /// </summary>
        private NLabel lblRequired;
        /// <summary>
        /// Labelled for using existing modules and placed directly above lstProblems.
        /// </summary>
        private NCheckBox nCheckBox1;
        /// <summary>
        /// Labelled "C&amp;reate Copy" and placed near the bottom edge, where lblRequired is also
        /// placed.
        /// </summary>
        private NCheckBox nCheckBox2;
    }
}

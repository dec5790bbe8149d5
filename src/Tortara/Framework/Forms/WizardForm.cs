using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;

namespace Tortara.Framework.Forms
{
    public abstract class WizardForm : Form
    {
        #region private variables

        /// <summary>
        /// None leaves CurrentIndex unchanged in SetNextUserControl.
        /// </summary>
        protected enum Direction
        {
            None,
            Previous, 
            Next
        } 

        #endregion

        #region properties

        /// <summary>
        /// This property will contains the fully qualified user control class names that are being used to display. This list can then be used to navigate forward or backgward.
        /// </summary>
        /// <value>The user control list.</value>
        protected List<string> UserControlList { get; set; }

        /// <summary>
        /// this property will contain the instance of the main SdiForm. It will be used to display the WIZARD WITHIN the main SdiForm instead of creating a new winform. This is usefull when you want to embed a Wizard within a main application.
        /// </summary>
        /// <value>The SdiForm.</value>
        public SdiForm MainSdiForm { get; set; }

        /// <summary>
        /// This property keep track of the current index in the UserControList so we can pass to Next() or Previous() methods to know where we are in the List that contains the full path names.
        /// </summary>
        /// <value>The index of the current.</value>
        public int CurrentIndex { get; set; }

        /// <summary>
        /// Set to true to make the the Wizard continue looping back to the first form if you are at the last form and ready to go forward. Or go back to the last form if at the firstform and you go previous. 
        /// </summary>
        /// <value><c>true</c> if [carousel mode]; otherwise, <c>false</c>.</value>
        protected bool CarouselMode { get; set; }

        #endregion

        #region constructor and destructors

        public WizardForm()
        {
            InitializeComponent();
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Gets the create params.
        /// This method reduce the flicker effect when the system resizes the Form.
        /// </summary>
        /// <value>The create params.</value>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x02000000 is WS_EX_COMPOSITED. Windows then paints the form and its children
                // bottom-to-top with double buffering.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        protected void ResizeForm(SdiChildDoc userControl)
        {
            int extraWidth = 15;
            int extraHeight = 26;

            // note: you also have to add 26 to the height for whatever reason
            this.Width = userControl.Width + extraWidth;
            // Height is the page height plus the button panel height plus 15 plus 26. For a 300
            // high page and the 42 high panel, that gives 383.
            this.Height = userControl.Height + this.pnlActionButtons.Height + extraWidth + extraHeight;
        }

        protected void DisplayUserControl(SdiChildDoc userControl,object [] userControlParams)
        {
            // The container stays hidden while pages are swapped. It also stays hidden when
            // userControl is null or an error is shown.
            pnlDocContainer.Visible = false;

            try
            {
                //dispose and clear old control (if any is loaded)
                foreach (Control ctl in pnlDocContainer.Controls)
                {
                    ctl.Dispose();
                }

                //if no control is being passed in then, exit the method
                if (userControl == null) return;

                //set parent of the child to that display on top
                userControl.Parent = pnlDocContainer;

                // The form is sized before Display runs, so the page is shown at its own design
                // size.
                this.ResizeForm(userControl);

                userControl.Display(userControlParams);

                //display new user control
                pnlDocContainer.Visible = true;

            }
            catch (Exception ex)
            {
                Error.Show(ex);
            }
          
           
        }

        protected void SetNextUserControl(Direction direction)
        {
            switch (direction)
            {
                case Direction.Previous:

                    // Example with 3 pages: Previous from 0 goes to 2 in carousel mode and stays
                    // at 0 otherwise. Any other index just steps back by one.
                    this.CurrentIndex = this.CurrentIndex == 0 ? CarouselMode ? this.UserControlList.Count - 1 : 0 : this.CurrentIndex - 1;

                    break;

                case Direction.Next:

                    // Example with 3 pages: Next from 2 goes to 0 in carousel mode and stays at 2
                    // otherwise. UserControlList must be set and non-empty for these bounds to
                    // hold.
                    if (this.CurrentIndex == this.UserControlList.Count - 1)
                    {
                        if (this.CarouselMode)
                            this.CurrentIndex = 0;
                    }
                    else
                    {
                        this.CurrentIndex = this.CurrentIndex + 1;
                    }
                    break;
            }


        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        protected NPanel pnlActionButtons;
        protected NButton btnNext;
        protected NButton btnPrevious;
        protected NPanel pnlDocContainer;
        protected NButton btnClose;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlActionButtons = new NPanel();
            this.btnClose = new NButton();
            this.btnNext = new NButton();
            this.btnPrevious = new NButton();
            this.pnlDocContainer = new NPanel();
            this.pnlActionButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlActionButtons
            // 
            this.pnlActionButtons.AssociatedLabel = null;
            this.pnlActionButtons.BackColor = System.Drawing.Color.Transparent;
            this.pnlActionButtons.CanGrowHorizontally = false;
            this.pnlActionButtons.CanGrowVertically = false;
            this.pnlActionButtons.Controls.Add(this.btnClose);
            this.pnlActionButtons.Controls.Add(this.btnNext);
            this.pnlActionButtons.Controls.Add(this.btnPrevious);
            this.pnlActionButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlActionButtons.FixedHeight = 0D;
            this.pnlActionButtons.FixedWidth = 0D;
            this.pnlActionButtons.HeightFactor = 1D;
            this.pnlActionButtons.Location = new System.Drawing.Point(0, 366);
            this.pnlActionButtons.Name = "pnlActionButtons";
            this.pnlActionButtons.Required = false;
            this.pnlActionButtons.Size = new System.Drawing.Size(691, 42);
            this.pnlActionButtons.TabIndex = 4;
            this.pnlActionButtons.WidthFactor = 1D;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.ButtonFunction = default(NButton.ButtonType);
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(604, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.AssociatedLabel = null;
            this.btnNext.AssociatedMenuName = null;
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.ButtonFunction = default(NButton.ButtonType);
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNext.Location = new System.Drawing.Point(499, 9);
            this.btnNext.Name = "btnNext";
            this.btnNext.Required = false;
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "&Next";
            this.btnNext.UseVisualStyleBackColor = false;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.AssociatedLabel = null;
            this.btnPrevious.AssociatedMenuName = null;
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.ButtonFunction = default(NButton.ButtonType);
            this.btnPrevious.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPrevious.Location = new System.Drawing.Point(417, 9);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Required = false;
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "&Previous";
            this.btnPrevious.UseVisualStyleBackColor = false;
            // 
            // pnlDocContainer
            // 
            this.pnlDocContainer.AssociatedLabel = null;
            this.pnlDocContainer.BackColor = System.Drawing.Color.Transparent;
            this.pnlDocContainer.CanGrowHorizontally = false;
            this.pnlDocContainer.CanGrowVertically = false;
            this.pnlDocContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDocContainer.FixedHeight = 0D;
            this.pnlDocContainer.FixedWidth = 0D;
            this.pnlDocContainer.HeightFactor = 1D;
            this.pnlDocContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlDocContainer.Name = "pnlDocContainer";
            this.pnlDocContainer.Required = false;
            this.pnlDocContainer.Size = new System.Drawing.Size(691, 408);
            this.pnlDocContainer.TabIndex = 5;
            this.pnlDocContainer.WidthFactor = 1D;
            // 
            // WizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 408);
            this.Controls.Add(this.pnlActionButtons);
            this.Controls.Add(this.pnlDocContainer);
            this.Name = "WizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WizardForm";
            this.pnlActionButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * Keeps pnlMain centred inside a child document by resizing spacer panels around it on every
 * Resize. The main panel is docked left after a left spacer whose width is recomputed from the
 * spare width, while the right spacer fills what remains. When CenterVertically is set, the top
 * and bottom spacers are sized from the parent's dwManager height minus TAB_HEIGHT and the height
 * recorded at construction.
 */
using System.Resources;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// Child document that keeps its main panel centred when resized.
    /// </summary>
    public class CenteredSdiChildDoc : Tortara.Framework.Forms.SdiChildDoc
    {
        /// <summary>
        /// Subtracted from the dwManager height before the vertical spare space is split.
        /// </summary>
        private int TAB_HEIGHT = 25;
        
        protected Tortara.Framework.Controls.NPanel pnlLeftSizable;
        protected Tortara.Framework.Controls.NPanel pnlRightSizable;
        protected Tortara.Framework.Controls.NPanel pnlMain;
        protected Tortara.Framework.Controls.NPanel pnlTopSizable;
        protected Tortara.Framework.Controls.NPanel pnlBottomSizable;

        private bool _centerVertically = false;
        private bool _centerHorizontally = true;
        private int _originalFormHeight;
        private int _originalFormWidth;
        private System.ComponentModel.IContainer components;

        public CenteredSdiChildDoc() :
            base()
        {
            // Captured before InitializeComponent runs, so these hold the size set by the base
            // constructor.
            _originalFormHeight = this.Height;
            _originalFormWidth = this.Width;
            InitializeComponent();
        }

        protected override void Dispose (bool disposing)
        {
            if (disposing)
            {
                // Detaches the handler added in InitializeComponent.
                this.Resize -= new System.EventHandler(this.CenteredSdiChildDoc_Resize);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.pnlLeftSizable = new Tortara.Framework.Controls.NPanel();
            this.pnlMain = new Tortara.Framework.Controls.NPanel();
            this.pnlRightSizable = new Tortara.Framework.Controls.NPanel();
            this.pnlTopSizable = new Tortara.Framework.Controls.NPanel();
            this.pnlBottomSizable = new Tortara.Framework.Controls.NPanel();
            this.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeftSizable.CanGrowHorizontally = true;
            this.pnlLeftSizable.CanGrowVertically = true;
            this.pnlLeftSizable.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeftSizable.FixedHeight = 0;
            this.pnlLeftSizable.FixedWidth = 0;
            this.pnlLeftSizable.HeightFactor = 1;
            this.pnlLeftSizable.Location = new System.Drawing.Point(0, 1);
            this.pnlLeftSizable.Name = "pnlLeftSizable";
            this.pnlLeftSizable.Size = new System.Drawing.Size(1, 492);
            this.pnlLeftSizable.TabIndex = 0;
            this.pnlLeftSizable.WidthFactor = 0.5;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.CanGrowHorizontally = false;
            this.pnlMain.CanGrowVertically = true;
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMain.FixedHeight = 0;
            this.pnlMain.FixedWidth = 0;
            this.pnlMain.HeightFactor = 1;
            this.pnlMain.Location = new System.Drawing.Point(1, 1);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(786, 492);
            this.pnlMain.TabIndex = 1;
            this.pnlMain.WidthFactor = 1;
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.BackColor = System.Drawing.Color.Transparent;
            this.pnlRightSizable.CanGrowHorizontally = true;
            this.pnlRightSizable.CanGrowVertically = true;
            this.pnlRightSizable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRightSizable.FixedHeight = 0;
            this.pnlRightSizable.FixedWidth = 0;
            this.pnlRightSizable.HeightFactor = 1;
            this.pnlRightSizable.Location = new System.Drawing.Point(787, 1);
            this.pnlRightSizable.Name = "pnlRightSizable";
            this.pnlRightSizable.Size = new System.Drawing.Size(1, 492);
            this.pnlRightSizable.TabIndex = 2;
            this.pnlRightSizable.WidthFactor = 0.5;
            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopSizable.CanGrowHorizontally = true;
            this.pnlTopSizable.CanGrowVertically = true;
            this.pnlTopSizable.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopSizable.FixedHeight = 0;
            this.pnlTopSizable.FixedWidth = 0;
            this.pnlTopSizable.HeightFactor = 0;
            this.pnlTopSizable.Location = new System.Drawing.Point(0, 0);
            this.pnlTopSizable.Name = "pnlTopSizable";
            this.pnlTopSizable.Size = new System.Drawing.Size(788, 1);
            this.pnlTopSizable.TabIndex = 3;
            this.pnlTopSizable.WidthFactor = 1;
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottomSizable.CanGrowHorizontally = true;
            this.pnlBottomSizable.CanGrowVertically = true;
            this.pnlBottomSizable.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottomSizable.FixedHeight = 0;
            this.pnlBottomSizable.FixedWidth = 0;
            this.pnlBottomSizable.HeightFactor = 1;
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 493);
            this.pnlBottomSizable.Name = "pnlBottomSizable";
            this.pnlBottomSizable.Size = new System.Drawing.Size(788, 1);
            this.pnlBottomSizable.TabIndex = 4;
            this.pnlBottomSizable.WidthFactor = 1;
            // 
            // CenteredSdiChildDoc
            // 
            this.Controls.Add(this.pnlRightSizable);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlLeftSizable);
            this.Controls.Add(this.pnlTopSizable);
            this.Controls.Add(this.pnlBottomSizable);
            this.Name = "CenteredSdiChildDoc";
            this.Resize += new System.EventHandler(this.CenteredSdiChildDoc_Resize);
            this.ResumeLayout(false);

        }

        protected virtual void CenteredSdiChildDoc_Resize(object sender, System.EventArgs e)
        {
            this.SuspendLayout();
            // Hides the main panel and suspends every panel's layout so the new spacer sizes are
            // applied together on resume.
            pnlMain.Visible = false;
            pnlLeftSizable.SuspendLayout();
            pnlRightSizable.SuspendLayout();
            pnlTopSizable.SuspendLayout();
            pnlBottomSizable.SuspendLayout();
            this.pnlMain.SuspendLayout();
            // Left width is the spare width times the right spacer's WidthFactor; for example a
            // 1000-wide form with the 786-wide main panel gives (1000 - 786) * 0.5 = 107, and the
            // right spacer fills the rest.
            if (CenterHorizontally)
                pnlLeftSizable.Size = new System.Drawing.Size((int)((this.Width - this.pnlMain.Width) * pnlRightSizable.WidthFactor), pnlRightSizable.Height);
            if (CenterVertically)
            {
                // With the designer's factors (top 0, bottom 1) the top spacer gets 0 and the
                // bottom gets all spare height; for example 700 - 25 - 500 = 175 gives top 0 and
                // bottom 175.
                pnlTopSizable.Size = new System.Drawing.Size(pnlTopSizable.Width, (int)((SdiParent.dwManager.Height - TAB_HEIGHT - this.OriginalFormHeight) * pnlTopSizable.HeightFactor));
                pnlBottomSizable.Size = new System.Drawing.Size(pnlBottomSizable.Width, (int)((SdiParent.dwManager.Height - TAB_HEIGHT - this.OriginalFormHeight) * pnlBottomSizable.HeightFactor));
            }
            pnlLeftSizable.ResumeLayout();
            pnlRightSizable.ResumeLayout();
            pnlTopSizable.ResumeLayout();
            pnlBottomSizable.ResumeLayout();
            this.pnlMain.ResumeLayout();
            pnlMain.Visible = true;
            this.ResumeLayout();
        }

        public virtual bool CenterVertically
        {
            get
            {
                return _centerVertically;
            }
            set
            {
                _centerVertically = value;
            }
        }

        public virtual bool CenterHorizontally
        {
            get
            {
                return _centerHorizontally;
            }
            set
            {
                _centerHorizontally = value;
            }
        }

        public virtual int OriginalFormHeight
        {
            get
            {
                return _originalFormHeight;
            }
        }

        public virtual int OriginalFormWidth
        {
            get
            {
                return _originalFormWidth;
            }
        }
    }
}

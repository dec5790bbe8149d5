/*
 * Adds a "Drug Screen Group" box, with a label and a combo, to the top panel of the inherited
 * patient selection screen, and turns off that screen's filter once the controls are built.
 */
namespace Solsalio.Client
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Data.SqlClient;

    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.ExceptionManagement;
    using System.ComponentModel;
    using static Tortara.Framework.WebAPI.Core.Shared.Structures;
    using System.Diagnostics.Eventing.Reader;
    using Xceed.Grid;
    using Janus.Windows.CalendarCombo;
    using Microsoft.Data.SqlClient;

   

    /// <summary>
    /// Summary description for PatientDrugScreenGroupMapping.
    /// </summary>
    public class PatientDrugScreenGroupMapping : PatientSelection
    {
        #region Private Members

        private Tortara.Framework.Controls.NGroupBox grpGroup;
        private Tortara.Framework.Controls.NStandardCombo nStandardCombo1;
        private Tortara.Framework.Controls.NLabel lblGroup;
        #endregion

        #region Constructor


        /// <summary>
        /// Screen that maps patients to a drug screen group. The group box sits above the inherited
        /// search and selection grids, and the filter is turned off.
        /// </summary>
        public PatientDrugScreenGroupMapping()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it overrides whatever the base constructor left in
            // place.
            HasFilter = false;
        }
        #endregion
        
        #region Designer generated code

        /// <summary>
        /// The top panel grows to 115 pixels high and the middle panel is moved to start at y =
        /// 115, so the two do not overlap.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpGroup = new Tortara.Framework.Controls.NGroupBox();
            this.lblGroup = new Tortara.Framework.Controls.NLabel();
            this.nStandardCombo1 = new Tortara.Framework.Controls.NStandardCombo();
            this.grpSearch.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            this.grpGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.grpGroup);
            this.pnlTop.Size = new System.Drawing.Size(694, 115);
            this.pnlTop.Controls.SetChildIndex(this.grpGroup, 0);
            this.pnlTop.Controls.SetChildIndex(this.grpSearch, 0);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(0, 351);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Location = new System.Drawing.Point(0, 115);
            // 
            // pnlDetail
            // 
            this.grdSelected.FixedColumnSplitter.Visible = false;
            this.grdSelected.RowSelectorPane.Visible = false;
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            this.grdAvailable.RowSelectorPane.Visible = false;
            this.pnlDetail.Location = new System.Drawing.Point(0, 347);
            // 
            // grpGroup
            // 
            this.grpGroup.AssociatedLabel = null;
            this.grpGroup.CanGrowHorizontally = false;
            this.grpGroup.CanGrowVertically = false;
            this.grpGroup.Controls.Add(this.nStandardCombo1);
            this.grpGroup.Controls.Add(this.lblGroup);
            this.grpGroup.FixedHeight = 0D;
            this.grpGroup.FixedWidth = 0D;
            this.grpGroup.HeightFactor = 1D;
            this.grpGroup.Location = new System.Drawing.Point(8, 62);
            this.grpGroup.Name = "grpGroup";
            this.grpGroup.Required = false;
            this.grpGroup.Size = new System.Drawing.Size(675, 47);
            this.grpGroup.TabIndex = 1;
            this.grpGroup.TabStop = false;
            this.grpGroup.Text = "Drug Screen Group";
            this.grpGroup.WidthFactor = 1D;
            // 
            // lblGroup
            //
            this.lblGroup.AssociatedLabel = null;
            this.lblGroup.AutoSize = true;
            this.lblGroup.IsDataLabel = false;
            this.lblGroup.Location = new System.Drawing.Point(8, 20);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Required = false;
            this.lblGroup.Size = new System.Drawing.Size(39, 13);
            this.lblGroup.TabIndex = 0;
            this.lblGroup.Text = "Group:";

            // nStandardCombo1
            // 
            this.nStandardCombo1.AssociatedLabel = null;
            this.nStandardCombo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.nStandardCombo1.FormattingEnabled = true;
            this.nStandardCombo1.IsDirty = false;
            this.nStandardCombo1.Location = new System.Drawing.Point(74, 17);
            this.nStandardCombo1.Name = "nStandardCombo1";
            this.nStandardCombo1.Required = false;
            this.nStandardCombo1.Size = new System.Drawing.Size(208, 21);
            this.nStandardCombo1.TabIndex = 1;
            //
            // PatientDrugScreenGroupMapping
            //
            this.ClientSize = new System.Drawing.Size(694, 383);
            this.Name = "PatientDrugScreenGroupMapping";
            this.Text = "Patient Drug Screen Group Mapping";
            this.grpSearch.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            this.grpGroup.ResumeLayout(false);
            this.grpGroup.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

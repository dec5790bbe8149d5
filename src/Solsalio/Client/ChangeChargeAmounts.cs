/*
 * Reuses the inherited two-grid selection form for changing charge amounts. Its own code only
 * relabels the OK button and resizes and positions the inherited buttons, grids and group box. It
 * adds no data or behaviour of its own.
 */
using System.Drawing;
using System.Windows.Forms;

using Tortara.Framework;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.Common.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using System.ComponentModel;
using Xceed.Grid;

namespace Solsalio.Client
{
    public class ChangeChargeAmounts : BaseSelectionForm
    {
        /// <summary>
        /// Assigned to the form's Name during InitializeComponent.
        /// </summary>
        public const string CLASS_NAME = "ChangeChargeAmounts";
        /// <summary>
        /// Freed by Dispose, which skips it while it is still null.
        /// </summary>
        private IContainer components = null;

        public ChangeChargeAmounts()
        {
            // By this point the base constructor has created the inherited controls that
            // InitializeComponent adjusts. The buttons line up with the grid box: OK spans x 477
            // to 577 and Cancel x 583 to 683, matching the group box's right edge (10 + 673).
            InitializeComponent();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Frees only this form's own container. The base class disposes its own controls
                // through the call below.
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Method "InitializeComponent"
        /// 
        /// This method is required for Windows Forms
        /// designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(477, 6);
            this.btnOK.Size = new System.Drawing.Size(100, 23);
            this.btnOK.Text = "Change Amounts";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(583, 6);
            this.btnCancel.Size = new System.Drawing.Size(100, 23);
            // 
            // grpGrid
            // 
            this.grpGrid.Location = new System.Drawing.Point(10, 6);
            this.grpGrid.Size = new System.Drawing.Size(673, 220);
            // 
            // grdSelected
            // 
            this.grdSelected.FixedColumnSplitter.Visible = false;
            this.grdSelected.Location = new System.Drawing.Point(393, 31);
            this.grdSelected.RowSelectorPane.Visible = false;
            // 
            // grdAvailable
            // 
            this.grdAvailable.FixedColumnSplitter.Visible = false;
            this.grdAvailable.Location = new System.Drawing.Point(8, 31);
            this.grdAvailable.RowSelectorPane.Visible = false;
            // 
            // ChangeChargeAmounts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(693, 326);
            this.Name = ChangeChargeAmounts.CLASS_NAME;
            this.pnlBottom.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAvailable)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

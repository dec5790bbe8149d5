/*
 * Edit form built on BaseEditForm whose setup only sizes grdDetails to 770 by 234.
 */
using Tortara.Framework.Forms;

namespace Tortara.Framework.Report
{
    public class Report_Prefs : BaseEditForm
    {
        public Report_Prefs()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            //
            // grdDetails
            //
            this.grdDetails.Size = new System.Drawing.Size(770, 234);
            //
            // Report_Prefs
            //
            this.Name = "Report_Prefs";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

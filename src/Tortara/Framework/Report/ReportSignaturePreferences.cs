/*
 * Shows a report's signature lines in a list inside a dialog. The constructor builds the controls,
 * puts the report description in the title and loads a ReportSignatureInfos collection from the
 * app's server. It adds one row per signature, then blocks in ShowDialog until the dialog closes;
 * errors leave as TortaraException with this class and constructor on its call stack.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Report
{
    // Tortara.Framework.App (src/Tortara/Framework/Resource) would otherwise take the name App inside this namespace.
    using App = Tortara.Framework.Common.Forms.App;

    /// <summary>
    /// The signature lines a report carries (report_signature_info_retreive_p), opened from the
    /// Signatures button of ReportPreferences. Constructing it shows it as a dialog, which is the
    /// whole action there.
    /// </summary>
    public class ReportSignaturePreferences : Form
    {
        private const string CLASS_NAME = "ReportSignaturePreferences";
        private ListView lvwSignatures;
        private Button btnClose;

        public ReportSignaturePreferences(int reportId, string reportDescription, App appObject)
        {
            const string METHOD_NAME = "ReportSignaturePreferences";
            try
            {
                InitializeComponent();
                this.Text = "Report Signatures - " + reportDescription;

                ReportSignatureInfos signatures = new ReportSignatureInfos(appObject.Server, reportId);
                foreach (ReportSignatureInfo info in signatures)
                {
                    // Rows follow the collection's order, and the columns match the headers set in
                    // InitializeComponent: sequence, value member, type id, then Yes or No for
                    // Active.
                    ListViewItem item = new ListViewItem(info.DisplaySequence.ToString());
                    item.SubItems.Add(info.ValueMember);
                    item.SubItems.Add(info.SignatureTypeID.ToString());
                    item.SubItems.Add(info.Active ? "Yes" : "No");
                    lvwSignatures.Items.Add(item);
                }

                // The dialog is modal, so the constructor returns only after the user closes it
                // and the caller never has to show the form.
                this.ShowDialog();
            }
            catch (TortaraException re)
            {
                // An existing TortaraException gets only this frame added, while SQL and other
                // errors are wrapped with an empty message.
                re.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw re;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, e);
            }
        }

        private void InitializeComponent()
        {
            this.lvwSignatures = new ListView();
            this.btnClose = new Button();
            this.SuspendLayout();

            this.lvwSignatures.View = View.Details;
            this.lvwSignatures.FullRowSelect = true;
            this.lvwSignatures.Columns.Add("Sequence", 70);
            this.lvwSignatures.Columns.Add("Signature", 200);
            this.lvwSignatures.Columns.Add("Type", 60);
            this.lvwSignatures.Columns.Add("Active", 60);
            this.lvwSignatures.Location = new System.Drawing.Point(8, 8);
            this.lvwSignatures.Size = new System.Drawing.Size(410, 200);
            this.lvwSignatures.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(343, 216);
            this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(426, 248);
            this.Controls.Add(this.lvwSignatures);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ReportSignaturePreferences";
            this.ResumeLayout(false);
        }
    }
}

/*
 * Prints HCFA claim forms from the claims grid. The click handler asks whether to print the
 * selected claim or every claim on screen. The single-claim choice goes to PrintServerBasedReport.
 * The all-claims choice asks for confirmation, then loops over the grid rows and prints one
 * server-based report per claim with the chosen receiver format. The printing method wraps every
 * failure in a TortaraException and rethrows it, and the handler shows it to the user.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Telerik.WinControls.UI;

using Solsalio.Integration;
#endregion

namespace Solsalio.Client
{
    public partial class BillingClaimsMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Declares
        private enum mode
        {
            cleared = 0,
            loaded = 1,
            initial = 2
        }
        #endregion

        #region Print Methods
        /// <see cref="BillingClaimsMgmt.btnPrintHCFA_Click(object, System.EventArgs)"/>
        /// <param name="reportID">The ReportID/DocumentType to print</param>
        /// <exception cref="TortaraException">Any general exception that we want to log and show to the End-User</exception>
        private void PrintServerBasedReportWholeScreen(int reportID)
        {
            // Label pushed with CLASS_NAME onto the exception call stack, so logged errors show
            // which method failed.
            string sMethod = "PrintServerBasedReport()";

            try
            {
                //get receiving format from dropdown box
                object val = cboReceiverFormat.SelectedValue;

                //set rows to claims
                Xceed.Grid.Collections.DataRowList drl = grdMain.DataRows;

                // An empty grid prints nothing and only shows a message.
                if (drl.Count > 0)
                {
                    int receivingFormat;
                    // The selection must parse as an integer to pass this check, but the report
                    // parameter below gets the original selected value, not the parsed number.
                    if (val == null || !int.TryParse(val.ToString(), out receivingFormat))
                        MessageBox.Show("Before printing a HCFA form you must select a Receiver Format from the dropdown box!", "Unable to Print", MessageBoxButtons.OK);
                    else
                    {
                        //print out individual rpt format
                        for (int i = 0; i < drl.Count; i++)
                        {
                            // Each row must have a ClaimId cell, and its value becomes that
                            // claim's report parameter.
                            object claimId = drl[i].Cells["ClaimId"].Value;

                            //gen params list 
                            List<ReportParameterInfo> rptParams = ReportRenderingHelperMethods.GetGlobalReportParameters(
                                                    MainSDIForm.Server, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteID, reportID, "", null);
                            // The two dynamic parameters come after the global ones, each at
                            // position Count + 1 at the time it is added. For example, with three
                            // global parameters the claim id gets position 4 and the receiver
                            // format gets position 5. The interpolation produces the names
                            // "dynamicParam1" and "dynamicParam2".
                            rptParams.Add(new ReportParameterInfo($"dynamicParam{1}", claimId, rptParams.Count + 1));
                            rptParams.Add(new ReportParameterInfo($"dynamicParam{2}", val, rptParams.Count + 1));


                            //now we have all we need. executing report printing.  
                            using (PrintReportSelector prs = new PrintReportSelector(MainSDIForm, false, reportID, 3, rptParams))
                            {
                                // One print job is sent per claim, and the selector is disposed
                                // before the next row.
                                prs.Print();
                            }
                        }
                    }
                }
                else
                    MessageBox.Show("Before printing HCFA forms there must be claims in Grid!", "Unable to Print", MessageBoxButtons.OK);
            }
            //ExManager section; handling exceptions
            catch (TortaraException ex) //ExMngr
            {
                // Adds this method to the exception's trail and passes it up to the click handler,
                // which displays it.
                ex.CallStack.Push(CLASS_NAME, sMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                // SQL and other errors are wrapped so the click handler receives only
                // TortaraException.
                throw new TortaraException("", CLASS_NAME, sMethod, sqlEx);
            }
            catch (Exception ex)
            {
                // Any other failure is wrapped the same way, so callers only need to catch
                // TortaraException.
                throw new TortaraException("", CLASS_NAME, sMethod, ex);
            }
        }
        /// <summary>
        /// Entry point for HCFA printing; every exception stops here and is shown to the user
        /// rather than propagated.
        /// </summary>
        private void btnPrintHCFA_Click(object sender, System.EventArgs e)
        {
            string sMethod = "btnPrint_Click()";

            try
            {
                const int DOCUMENT_TYPE = 858;

                //first ask how many we want to print
                SelectOption opt = new SelectOption();
                // Only an OK result leads to printing; the chosen option is then read from
                // OptionSelection.
                DialogResult objResult = opt.Display("What would you like to print?",
               "Would you like to print the selected claim or all claims on screen?", "Print this claim", "Print all claims on Screen");

                //oncce we have the user's selection then 
                if (objResult == DialogResult.OK)
                {
                    const int SOLE = 1;
                    const int ALL = 2;

                    // An OptionSelection other than 1 or 2 matches no case, so nothing is printed.
                    switch (opt.OptionSelection)
                    {
                        case SOLE:
                            PrintServerBasedReport(DOCUMENT_TYPE);
                            break;
                        case ALL:
                            int cnt = grdMain.DataRows.Count;
                            // The confirmation shows the row count, which is how many separate
                            // print jobs the loop will send.
                            DialogResult result2 = MessageBox.Show($"You are about to print {cnt} HCFA forms. Are you sure? ",
                                "Print Confirmation", MessageBoxButtons.YesNo);

                            if (result2 == DialogResult.Yes)
                            {
                                // The wait cursor covers the per-claim loop and is reset to Arrow
                                // once it returns normally.
                                this.Cursor = Cursors.WaitCursor;
                                PrintServerBasedReportWholeScreen(DOCUMENT_TYPE);
                                this.Cursor = Cursors.Arrow;
                            }
                            break;
                    }
                }
            }
            //ExManager section; handling exceptions
            catch (TortaraException ex) //ExMngr
            {
                ex.CallStack.Push(CLASS_NAME, sMethod);
                // Error.Show is where all failures from both print paths end up.
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethod, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, sMethod, ex));
            }
        }
        #endregion
    }
}

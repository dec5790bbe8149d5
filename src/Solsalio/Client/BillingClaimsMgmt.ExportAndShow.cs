/*
 * Builds EDI 837 claim content for the billing claims screen and sends it to a processing queue,
 * saves it to a local file, or shows it as text, alongside grid selection, close, disposal and
 * report printing helpers for the same form. Export and Show both copy the same filter controls
 * into a BillingParamsDTO and block on BillingClaimsWrapper.CreateExport for the content, and both
 * are gated by boolean preference 3637. The grid helpers share the _Claims list and the
 * _selectedClaim field with the rest of the partial class. The try/catch methods share one error
 * pattern: a TortaraException gets the method name pushed on its call stack, and any other
 * exception is wrapped with CLASS_NAME and the method name; click handlers show the error, while
 * helpers rethrow it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client.Pump;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Interfaces;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.ProcessingQueues;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Extensions;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;

using Tortara.Framework.Azure.TelemetryTracking;

using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Utils.Collections;
using Solsalio.Common;

using static Tortara.Framework.WebAPI.Shared.Interfaces.ProcessingQueues.Extensions.ProcessingQueueMgrExtensions;
using Tortara.Framework.WebAPI.Core.Shared.Preferences.Extensions;
using Tortara.Framework.WebAPI.Billing.Shared.Waystar;

using DataRow = Xceed.Grid.DataRow;

namespace Solsalio.Client
{
    public partial class BillingClaimsMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Works out a file extension, checks the feature gate and the unsubmitted-only case, then
        /// builds the 837 content and lets the user pick a queue or a file target. Nothing is
        /// queued or saved unless the dialog returns OK with a valid selection.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string ksThisMethodName = "btnExport_Click";
            ExportQueueSelectionForm frmExportQueueSel = null;
            ExportQueueSelectionForm.ExportQueueSelectionFormResult exportQueueSelection;
            ProcessingQueue targetWaystarQueue = null;
            ProcessingQueueItem waystarQueueItem = null;
            string fileExtension = string.Empty;
            string receiverFormatDescription = string.Empty;
            string waystarPreferenceName = string.Empty;

            // The extension is resolved in its own try so that any failure here falls back to
            // DEFAULT_FILE_EXT instead of stopping the export. The chain runs: selected format's
            // description, trimmed, then the mapped preference name, then that preference's value.
            // A blank result at any step leaves the default.
            try
            {
                //If our combobox selection is valid, see if we can figure out the file extension of the 
                //selected receiver format by looking for the associated 837 Extension preference.
                if (cboReceiverFormat.SelectedIndex >= 0)
                {
                    // SelectedValue holds only the natural_id, so the bound rows are scanned to
                    // find the matching format_description. Both sides go through Convert.ToInt32,
                    // so a boxed long or a numeric string still matches an int id.
                    foreach (DataRowView row in cboReceiverFormat.Items)
                    {
                        if (Convert.ToInt32(row["natural_id"]).Equals(
                            Convert.ToInt32(cboReceiverFormat.SelectedValue)))
                        {
                            receiverFormatDescription = Convert.ToString(row["format_description"]);
                            break;
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(receiverFormatDescription))
                {
                    waystarPreferenceName = WaystarFileExtensionPreferenceMap.GetMappingPreferenceName(receiverFormatDescription.Trim());
                }

                // Fetch the right preference
                if (!string.IsNullOrWhiteSpace(waystarPreferenceName))
                {
                    fileExtension = ((App)MainSDIForm.appObject).Preferences.GetPreference(waystarPreferenceName);
                }

                //If we didn't get anything, use the default.
                if (string.IsNullOrWhiteSpace(fileExtension))
                {
                    fileExtension = DEFAULT_FILE_EXT;
                }
            }
            catch
            {
                fileExtension = DEFAULT_FILE_EXT;
            }

            // The dot is added once here so both the queue filename and the success message can
            // append fileExtension directly. For example, a preference value "txt" becomes ".txt",
            // and ".txt" stays unchanged.
            if (!fileExtension.StartsWith("."))
            {
                fileExtension = "." + fileExtension;
            }

            try
            {
                // When preference 3637 is false, the else branch only shows the not-enabled
                // message and no content is built.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference(3637))
                {
                    // The queue is fetched before any user prompt because its type and the queue
                    // itself become the dialog's defaults below.
                    targetWaystarQueue = ProcessingQueueWrapper.ProcessingQueueManager.GetWaystarExportQueue();

                    // The lambda also tests chkUnsubmitted, so this is true only when the checkbox
                    // is checked and every claim is Submitted. On an empty _Claims list, All
                    // returns true, so a checked box alone brings up the message. The return still
                    // passes through the finally block, which resets the cursor.
                    if (_Claims.All(clm => clm.Submitted == true && chkUnsubmitted.Checked == true))
                    {
                        StringBuilder strAllSubmitted = new StringBuilder();
                        strAllSubmitted.Append("You have selected to export Unsubmitted claims only, however the Claim Status of all claims on the grid is Submitted.").AppendLine().AppendLine()
                            .Append("Either Reset the Claim Status for one or more claims, Generate or View other claims, or unselect the Unsubmitted Only checkbox to export a valid file.");

                        MessageBox.Show(strAllSubmitted.ToString(), "Export File Will Not Contain Claims", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return;
                    }

                    //Show Hour Glass until export is done.
                    this.Cursor = Cursors.WaitCursor;

                    List<int> payerIds = new List<int>();

                    if (rbtnCategory.Checked)
                    {
                        // In category mode, the payer combobox holds a category id, and this keeps
                        // one entry per PayerId among filter rows in that category. For example,
                        // rows (cat 5, payer 10), (cat 5, payer 10), (cat 5, payer 12) and (cat 7,
                        // payer 13), with category 5 selected, give [10, 12].
                        payerIds = billingFilter
                            .Where(filterItem => filterItem.PayerCatId == (int)cboPayer.SelectedValue)
                            .GroupBy(item => item.PayerId).Select(grp => grp.First())
                            .ToList()
                            .Select(item => item.PayerId)
                            .ToList();
                    }
                    else
                    {
                        // In payer mode, the selected value is itself the payer id. The unboxing
                        // cast throws if the value is null or not an int, and the general catch
                        // then reports it.
                        payerIds.Add((int)cboPayer.SelectedValue);
                    }

                    BillingParamsDTO filterSettings = new BillingParamsDTO();

                    filterSettings.PatientDisplayId = txtPatientID.Text;
                    filterSettings.PayerIds = payerIds;
                    filterSettings.BillableServiceIds = clbServices.SelectedIndicesList;
                    // Both date casts throw if BindableValue is null, so the dates must be set
                    // before export.
                    filterSettings.FromDate = (DateTime)dteFromDate.BindableValue;
                    filterSettings.ToDate = (DateTime)dteToDate.BindableValue;
                    filterSettings.UserId = ((App)MainSDIForm.appObject).UserID;
                    filterSettings.WorkstationId = ((App)MainSDIForm.appObject).MachineName;
                    filterSettings.ReceiverFormatNaturalId = Convert.ToInt32(cboReceiverFormat.SelectedValue);
                    filterSettings.UnSubmittedOnly = chkUnsubmitted.Checked;
                    // Sender tells the server which button made the request; Show sends its own
                    // value.
                    filterSettings.Sender = "BillingClaimsMgmt.btnExport";
                    string strBillingExportFileDirectoryLocation = "";
                    // The value of preference 398 goes to the server as the export directory
                    // location, together with the filter.
                    strBillingExportFileDirectoryLocation = ((App)MainSDIForm.appObject).Preferences.GetPreference(398);
                    filterSettings.BillingExportFileDirectoryLocation = strBillingExportFileDirectoryLocation;

                    int payersInFilter = payerIds.Count();
                    int billableServicesInFilter = clbServices.CheckedIndices.Count;
                    // The base name is the GenerateFileNamePrefix text, then "837_", then the
                    // first 8 hex characters of a new GUID. The extension is kept separate so the
                    // queue item can carry both a plain name and a filename.
                    string queueItemFileName = DateTime.Now.GenerateFileNamePrefix() + "837_" + Guid.NewGuid().ToString().Substring(0, 8);

                    // These properties are sent to telemetry only after a successful queue push or
                    // file save. The first two keys always hold the literal "NA".
                    Dictionary<string, string> dictExportProps = new Dictionary<string, string>();
                    dictExportProps.Add("MapFileHeaderId", "NA");
                    dictExportProps.Add("StagingTable", "NA");
                    dictExportProps.Add("PayerCount", payersInFilter.ToString());
                    dictExportProps.Add("BillableServiceCount", billableServicesInFilter.ToString());

                    // We always create and export list of claims...
                    string claimsExport = Task.Run(async () =>
                        await BillingClaimsWrapper.CreateExport(MainSDIForm.Server, filterSettings)
                    ).Result;

                    // The CreateExport call above runs on a thread-pool thread, and .Result blocks
                    // the UI thread until it ends. A failure arrives as an AggregateException and
                    // reaches the general catch. Returned text that begins with "837I" is shown to
                    // the user as a message, and nothing is queued or saved.
                    if (claimsExport.StartsWith("837I"))
                    {
                        MessageBox.Show(claimsExport, "837I Not Enabled", MessageBoxButtons.OK);
                    }
                    else
                    {
                        // The dialog starts on the queue fetched above and its queue type. Its
                        // configured flag comes from the site preferences.
                        frmExportQueueSel = new ExportQueueSelectionForm(ProcessingQueueWrapper.ProcessingQueueManager,
                            targetWaystarQueue.QueueType, targetWaystarQueue,
                            ((App)MainSDIForm.appObject).Preferences.IsWaystarConfigured(),
                            true, true, "Waystar");

                        frmExportQueueSel.StartPosition = FormStartPosition.CenterScreen;

                        // ShowDialog here returns a result object rather than a bare DialogResult.
                        // Its DialogResult, SelectionValid and SelectedQueue fields decide
                        // everything below, and Cancel does nothing further.
                        exportQueueSelection = frmExportQueueSel.ShowDialog();

                        if (exportQueueSelection.DialogResult == DialogResult.OK)
                        {
                            if (!exportQueueSelection.SelectionValid)
                            {
                                MessageBox.Show("Please select an export filename or output queue and try your request again.", "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                if (exportQueueSelection.SelectedQueue != null)
                                {
                                    //The export was being sent to a valid Processing Queue - either the default Waystar Export 
                                    //queue or a Claims Export queue - so create a Processing Queue Item and push it there.
                                    waystarQueueItem = new ProcessingQueueItem(Guid.NewGuid(), exportQueueSelection.SelectedQueue, queueItemFileName,
                                        Encoding.UTF8.GetBytes(claimsExport), queueItemFileName + fileExtension, "text/plain", true, false, String.Empty,
                                        ((App)MainSDIForm.appObject).UserName, DateTime.Now, String.Empty, null, String.Empty, null);

                                    // The item stores the content as UTF-8 bytes with type
                                    // text/plain. Its name is the base filename, and the stored
                                    // filename has the extension added. It is saved before the
                                    // success message is shown.
                                    ProcessingQueueItemWrapper.ProcessingQueueItemManager.SaveProcessingQueueItem(waystarQueueItem);
                                    MessageBox.Show("File " + queueItemFileName + fileExtension + " successfully added to processing queue.");
                                }
                                else
                                {
                                    //The export was being sent to either the desktop or a directory on the network.  
                                    //So handle the file save locally.
                                    SaveFile(claimsExport, exportQueueSelection);
                                }

                                this.Cursor = Cursors.WaitCursor;
                                // Telemetry is sent and ViewClaims is called only after a valid
                                // queue or file target was handled.
                                AzureTelemetryTracker.TrackTelemetryEvent(TelemetryTrackingEventType.Event, "Billing Export File Generated", dictExportProps);
                                ViewClaims();
                            }
                        }
                    }
                }
                else
                {
                    // This text is identical to the one in btnShow_Click, so both gates present
                    // the same message.
                    StringBuilder strCheckSetupFields = new StringBuilder();
                    strCheckSetupFields.Append("Billing Export is a Premium feature that provides the ability to export Claims and Service Lines as EDI 837P and/or 837I files.").AppendLine()
                                       .Append("This feature is not currently enabled for this site.").AppendLine().AppendLine()
                                       .AppendLine("To enable the Billing Export feature, please contact Solsalio Customer Support toll-free at (800) 555-0100.").AppendLine();

                    MessageBox.Show(strCheckSetupFields.ToString(), "Billing Export is Not Enabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ksThisMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ksThisMethodName, sqlx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ksThisMethodName, ex));
            }
            finally
            {
                // This runs on every path, including the early return and any caught error. It
                // restores the cursor and disposes the dialog if one was created and is still
                // open.
                this.Cursor = Cursors.Default;

                if (frmExportQueueSel != null && !frmExportQueueSel.IsDisposed)
                {
                    frmExportQueueSel.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the same filter as btnExport_Click and shows the returned content in a
        /// SearchableText window. It does not resolve an extension, does not read the directory
        /// preference, shows no dialog and sends no telemetry. Text that begins with "837I" is
        /// displayed as content here.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            string ksThisMethodName = "btnShow_Click";

            try
            {
                // The same preference 3637 gate as export; when it is false, only the not-enabled
                // message appears.
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference(3637))
                {
                    #region Build Command For Send To DOF
                    //Show Hour Glass until export is done.
                    this.Cursor = Cursors.WaitCursor;

                    // Payer ids are chosen exactly as in btnExport_Click: distinct payers of the
                    // selected category, or the single selected payer.
                    List<int> payerIds = new List<int>();

                    if (rbtnCategory.Checked)
                    {
                        payerIds = billingFilter
                            .Where(filterItem => filterItem.PayerCatId == (int)cboPayer.SelectedValue)
                            .GroupBy(item => item.PayerId).Select(grp => grp.First())
                            .ToList()
                            .Select(item => item.PayerId)
                            .ToList();
                    }
                    else
                    {
                        payerIds.Add((int)cboPayer.SelectedValue);
                    }

                    BillingParamsDTO filterSettings = new BillingParamsDTO();

                    filterSettings.PatientDisplayId = txtPatientID.Text;
                    filterSettings.PayerIds = payerIds;
                    filterSettings.BillableServiceIds = clbServices.SelectedIndicesList;
                    filterSettings.FromDate = (DateTime)dteFromDate.BindableValue;
                    filterSettings.ToDate = (DateTime)dteToDate.BindableValue;
                    filterSettings.UserId = ((App)MainSDIForm.appObject).UserID;
                    filterSettings.WorkstationId = ((App)MainSDIForm.appObject).MachineName;
                    filterSettings.ReceiverFormatNaturalId = Convert.ToInt32(cboReceiverFormat.SelectedValue);
                    filterSettings.UnSubmittedOnly = chkUnsubmitted.Checked;
                    filterSettings.Sender = "BillingClaimsMgmt.btnShow";
                    
                    // We always create and export list of claims...
                    string claimsExport = Task.Run(async () =>
                        await BillingClaimsWrapper.CreateExport(MainSDIForm.Server, filterSettings)
                    ).Result;

                    // The window is centered on screen, and the content is displayed under the
                    // title "837 Content" with the size arguments 440 and 660.
                    var full837Content = new SearchableText { StartPosition = FormStartPosition.CenterScreen };
                    full837Content.Display(claimsExport, "837 Content", 440, 660);
                    
                    this.Cursor = Cursors.Default;
                    #endregion
                }
                else
                {
                    StringBuilder strCheckSetupFields = new StringBuilder();
                    strCheckSetupFields.Append("Billing Export is a Premium feature that provides the ability to export Claims and Service Lines as EDI 837P and/or 837I files.").AppendLine()
                                       .Append("This feature is not currently enabled for this site.").AppendLine().AppendLine()
                                       .AppendLine("To enable the Billing Export feature, please contact Solsalio Customer Support toll-free at (800) 555-0100.").AppendLine();

                    MessageBox.Show(strCheckSetupFields.ToString(), "Billing Export is Not Enabled", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ksThisMethodName);
                Error.Show(nex);
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ksThisMethodName, sqlx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ksThisMethodName, ex));
            }
        }

        /// <summary>
        /// Passes any change in grid selection to CurrentRowChanged. Errors are wrapped and
        /// rethrown to the grid event caller instead of being shown here.
        /// </summary>
        private void grdMain_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            string ksThisMethodName = "grdMain_SelectedRowsChanged";
            try
            {
                this.CurrentRowChanged();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ksThisMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlx)
            {
                throw new TortaraException("", CLASS_NAME, ksThisMethodName, sqlx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ksThisMethodName, ex);
            }
        }

        /// <summary>
        /// Reads ClaimId from the first selected grid row and finds the matching claim in _Claims.
        /// The claim is both stored in _selectedClaim and returned.
        /// </summary>
        private Claim FillClaimFromSelectedRow()
        {
            string ksThisMethodName = "FillClaimFromSelectedRow";

            try
            {
                // Index 0 requires at least one selected row. With none selected this throws, and
                // the error is wrapped as a TortaraException.
                DataRow row = (DataRow)this.grdMain.SelectedRows[0];

                // The unboxing cast requires the ClaimId cell to hold an int.
                int claimId = (int)row.Cells["ClaimId"].Value;

                // Single requires exactly one matching claim. No match, or a duplicate ClaimId in
                // _Claims, throws and is wrapped below.
                _selectedClaim = _Claims.Where(clm => clm.ClaimId == claimId).Single();

                return _selectedClaim;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ksThisMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlx)
            {
                throw new TortaraException("", CLASS_NAME, ksThisMethodName, sqlx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ksThisMethodName, ex);
            }
        }

        /// <summary>
        /// Restores a selection after the grid changes. An index of 0 means "keep the current
        /// selection's position"; any other index selects that row. In both cases the selected row
        /// is scrolled to the top.
        /// </summary>
        private void SelectGridRow(int rowIndexToSelect)
        {
            string ksThisMethodName = "SelectGridRow";
            try
            {
                if (this.grdMain.DataRows.Count > 0 && rowIndexToSelect == 0)
                {
                    // For example, if the selected row sat at index 4 of 10 data rows, row 4 is
                    // selected again and made the first visible row. The clamp moves an index
                    // greater than Count back to the last row.
                    int delIndex = this.grdMain.DataRows.IndexOf(((DataRow)this.grdMain.SelectedRows[0]));
                    this.grdMain.SelectedRows.Clear();
                    if (delIndex > this.grdMain.DataRows.Count)
                    {
                        delIndex = this.grdMain.DataRows.Count - 1;
                    }
                    this.grdMain.SelectedRows.Add(this.grdMain.DataRows[delIndex]);
                    this.grdMain.FirstVisibleRow = (Row)this.grdMain.SelectedRows[0];
                }
                else if (this.grdMain.DataRows.Count > 0 && rowIndexToSelect != 0)
                {
                    // An explicit non-zero index must be within DataRows, or the indexer throws
                    // and the error is wrapped.
                    this.grdMain.SelectedRows.Clear();
                    this.grdMain.SelectedRows.Add(this.grdMain.DataRows[rowIndexToSelect]);
                    this.grdMain.FirstVisibleRow = this.grdMain.SelectedRows[0];
                }
                else if (this.grdMain.DataRows.Count == 0 && rowIndexToSelect == 0)
                {
                    // With an empty grid and index 0, the selection is cleared and
                    // UpdateOwnedServiceLines is called with true. An empty grid with a non-zero
                    // index takes no branch and changes nothing.
                    this.grdMain.SelectedRows.Clear();
                    this.UpdateOwnedServiceLines(true);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ksThisMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlx)
            {
                throw new TortaraException("", CLASS_NAME, ksThisMethodName, sqlx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ksThisMethodName, ex);
            }
        }

        /// <summary>
        /// When an owned form exists, it is asked to close. The result is true only if that form
        /// still exists and is neither disposed nor disposing after Close. Without an owned form,
        /// the base class decides.
        /// </summary>
        public override bool CancelClosePrompt()
        {
            bool blnClosed = false;

            if (OwnedForm != null)
            {
                OwnedForm.Close();
                if (OwnedForm != null && !OwnedForm.IsDisposed && !OwnedForm.Disposing)
                {
                    blnClosed = true;
                }
            }
            else
            {
                blnClosed = base.CancelClosePrompt();
            }

            return blnClosed;
        }

        /// <summary>
        /// Unhooks the form's grid, row, cell, button and filter handlers before base disposal.
        /// Removing with a new delegate works because delegates compare equal when their target and
        /// method match.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.grdMain.SelectedRowsChanged -= new System.EventHandler(this.grdMain_SelectedRowsChanged);
                // Each data row carries its own DoubleClick subscription, and the row template
                // cells carry theirs, so both sets are removed.
                foreach (DataRow row in this.grdMain.DataRows)
                {
                    row.DoubleClick -= new EventHandler(this.btnEditSL_Click);
                }
                foreach (DataCell cell in this.grdMain.DataRowTemplate.Cells)
                {
                    cell.DoubleClick -= new EventHandler(this.btnEditSL_Click);
                }
                if (components != null)
                {
                    components.Dispose();
                }
                if (grdMain != null)
                {
                    grdMain.Dispose();
                }
                btnChargeStatus.Click -= new EventHandler(this.btnChargeStatus_Click);
                btnClose.Click -= new EventHandler(this.btnClose_Click);
                btnResetSelected.Click -= new EventHandler(this.btnResetSelected_Click);
                btnResetAll.Click -= new EventHandler(this.btnResetAll_Click);
                btnEditSLs.Click -= new EventHandler(this.btnEditSL_Click);
                btnDeleteAll.Click -= new EventHandler(this.btnDeleteAll_Click);
                btnDeleteSelected.Click -= new EventHandler(this.btnDeleteSelected_Click);
                btnClear.Click -= new EventHandler(this.btnClear_Click);
                cboPayer.SelectedIndexChanged -= new EventHandler(cboPayer_SelectedIndexChanged);
                this.rbtnPayer.CheckedChanged -= payerCatChanged;
                this.btnUnselectAll.Click -= new EventHandler(this.btnUnselectAll_Click);
                btnPatientSearch.Click -= new EventHandler(this.btnPatientSearch_Click);
                this.btnSelectAll.Click -= new EventHandler(this.btnSelectAll_Click);
                this.dteToDate.BindableValueChanged -= new EventHandler(this.dteToDate_BindableValueChanged);
                this.dteFromDate.BindableValueChanged -= new EventHandler(this.dteFromDate_BindableValueChanged);
                this.btnCreateClaims.Click -= new EventHandler(this.btnGenerate_Click);
                btnExport.Click -= new EventHandler(this.btnExport_Click);
                btnShow.Click -= new EventHandler(this.btnShow_Click);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Prints the report reportID for the grid's current claim and the selected receiver
        /// format. The report's global parameters come first, followed by two positional dynamic
        /// parameters.
        /// </summary>
        private void PrintServerBasedReport(int reportID)
        {
            string ksThisMethodName = "PrintServerBasedReport()";

            try
            {
                // This reads CurrentRow, not SelectedRows, so the claim printed is the one with
                // focus.
                object selectedClaimId = ((DataRow)grdMain.CurrentRow).Cells["ClaimId"].Value;

                object receiverFormatId = cboReceiverFormat.SelectedValue;

                // Both values must parse as int before printing; otherwise a message is shown and
                // the method returns. The parsed ints are not used further, and the original
                // objects are passed to the report.
                if (selectedClaimId == null || !int.TryParse(selectedClaimId.ToString(), out int claimId))
                {
                    MessageBox.Show("Before printing a HCFA form you must select a claim from the Grid!", "Unable to Print",
                                     MessageBoxButtons.OK);
                    return;
                }
                else if (receiverFormatId == null || !int.TryParse(receiverFormatId.ToString(), out int recvrFmtID))
                {
                    MessageBox.Show("Before printing a HCFA form you must select a Receiver Format from the dropdown box!", "Unable to Print",
                                     MessageBoxButtons.OK);
                    return;
                }

                // The empty string is passed as the name filter, so all global parameters for the
                // site and report are returned.
                List<ReportParameterInfo> parameterInfoList = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server,
                    ((App)MainSDIForm.appObject).SiteID, reportID, ""); // No name filter.

                //Add report parameters. 

                //These paramter names are dynamically assigned to be dynamicParam1 ... dynamicParamN
                //Parameter order in report is important.
                parameterInfoList.Add(new ReportParameterInfo($"dynamicParam{1}", selectedClaimId, parameterInfoList.Count + 1));
                // Each position is the current list count plus one. For example, with 3 global
                // parameters, dynamicParam1 gets position 4 and dynamicParam2 gets position 5.
                parameterInfoList.Add(new ReportParameterInfo($"dynamicParam{2}", receiverFormatId, parameterInfoList.Count + 1));

                #region Build Command For Send To DOF

                // The selector is disposed by the using block as soon as Print returns.
                using (PrintReportSelector printReportSelector = new PrintReportSelector(MainSDIForm, false, reportID, 3, parameterInfoList))
                {
                    printReportSelector.Print();
                }

                #endregion
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, ksThisMethodName);
                throw nex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlx)
            {
                throw new TortaraException("", CLASS_NAME, ksThisMethodName, sqlx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, ksThisMethodName, ex);
            }
        }
    }
}

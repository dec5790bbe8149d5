/*
 * Loads 835 electronic remittance data into the batch payments screen and saves the batch. The 835
 * can come from a file on disk or a processing-queue item, chosen by cboPaymentMode, or from
 * transactions already stored in a date range. File or queue text is joined into one transmission
 * string and sent to the EDI service. The user picks a transaction in a dialog, and its id is kept
 * in transaction835Id, which the detail, segment and full-835 buttons and the payment builders all
 * read. Loading a transaction rebuilds gridRows and appliedPayments from its service lines, and
 * SaveData later sends appliedPayments to the billing service with the batch header.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading.Tasks;

using Microsoft.Data.SqlClient;

using Solsalio;
using Solsalio.Common;
using Solsalio.Common.Forms;

using Xceed.Grid;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;

namespace Solsalio.Client
{
    public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region "Event Handlers"

        /// <summary>
        /// Fetches the details text for the transaction in transaction835Id and shows it in a
        /// searchable text dialog. Errors are shown to the user here rather than rethrown.
        /// </summary>
        private void btn835TransDetails_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btn835TransDetails_Click()";
            try
            {
                // .Result blocks the UI thread until the service returns. A failure inside the
                // task comes out of .Result as an AggregateException, so the general Exception
                // branch handles it.
                string transDetailsText = Task.Run(() => EDIServiceWrapper.Get835TransactionDetailsById(
                        MainSDIForm.Server, this.transaction835Id)).Result;

                var custDialog = new SearchableText() { StartPosition = FormStartPosition.CenterScreen };
                custDialog.Display(transDetailsText, "Transaction Details", 440, 660);
            }
            catch (TortaraException ex)
            {
                // Adds this handler to the existing exception's call stack before showing it, so
                // the displayed trace includes this step.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show((Exception)ex);
            }
            catch (SqlException sqlEx)
            {
                // Wraps the SQL error in a TortaraException tagged with this class and method, so
                // Error.Show always receives the same exception type.
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // Runs whether the call succeeded or failed, so the cursor never stays in a busy
                // state after an error.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the whole 835 transmission the loaded transaction came in, formatted, as stored.
        /// </summary>
        private void btnShowFull835_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnShowFull835_Click()";
            try
            {
                // The wait cursor stays on through both blocking service calls below, and the
                // finally block restores it.
                Cursor = Cursors.WaitCursor;

                // The second call takes the transaction info object, not the id, so this lookup
                // must finish first. If the id does not resolve, the failure surfaces inside the
                // try and is shown as an error.
                EDI835TransactionInfo transactionInfo = Task.Run(() => EDIServiceWrapper.GetTransactionInfoById(this.transaction835Id)).Result;
                string full835Text = Task.Run(() => EDIServiceWrapper.GetFull835FormattedTransmissionByTransactionIdFromDB(
                        MainSDIForm.Server, transactionInfo)).Result;

                var custDialog = new SearchableText() { StartPosition = FormStartPosition.CenterScreen };
                custDialog.Display(full835Text, "Full 835", 440, 660);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show((Exception)ex);
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves the batch, its number, check and check amount, with every payment applied in it.
        /// Returns the saved batch id, or -1 when the server refuses because the rows changed on
        /// other screens meanwhile.
        /// </summary>
        private int SaveData()
        {
            // Builds the save request from the batch, check and amount text boxes plus the current
            // user and site.
            BatchPaymentsDTO batchPaymentsDTO = new BatchPaymentsDTO();
            batchPaymentsDTO.BatchInfo = new BatchPaymentInformation();
            batchPaymentsDTO.BatchInfo.BatchNumber = txtBatchPayment.Text;
            batchPaymentsDTO.BatchInfo.CheckNumber = txtCheckPayment.Text;
            // CheckAmount is set only when the box has text, so an empty box leaves it at its
            // default. The text goes through RemoveCurrencyFormating before Convert.ToDecimal.
            // Text that still does not parse makes Convert throw, and SaveData has no catch, so
            // the exception reaches its caller.
            if (ntxtCheckAmountPayment.Text.Length > 0)
            {
                batchPaymentsDTO.BatchInfo.CheckAmount = Convert.ToDecimal(Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(ntxtCheckAmountPayment.Text));
            }
            // The create date comes from the local clock of this machine at save time.
            batchPaymentsDTO.BatchInfo.CreateDate = DateTime.Now;
            batchPaymentsDTO.BatchInfo.CreateUser = MainSDIForm.appObject.UserID;
            batchPaymentsDTO.SiteId = MainSDIForm.appObject.SiteID;
            batchPaymentsDTO.UserId = MainSDIForm.appObject.UserID;
            // The request carries the form's appliedPayments collection, so the collection must be
            // fully built by the loaders before this is called.
            batchPaymentsDTO.Payments = appliedPayments;

            return Task.Run(() => BillingPaymentsServiceWrapper.SaveBatchPayments(MainSDIForm.Server, batchPaymentsDTO)).Result;
        }

        /// <summary>
        /// Like the transaction details button, but it asks the service for the formatted segments
        /// of the transaction in transaction835Id.
        /// </summary>
        private void btn835Segments_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btn835Segments_Click()";
            try
            {
                string transDetailsText = Task.Run(() => EDIServiceWrapper.Get835FormattedTransById(
                        MainSDIForm.Server, this.transaction835Id)).Result;

                var custDialog = new SearchableText() { StartPosition = FormStartPosition.CenterScreen };
                custDialog.Display(transDetailsText, "Transaction Details", 440, 660);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show((Exception)ex);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks the EDI service to migrate transaction metadata for the current user and shows the
        /// message string the service returns.
        /// </summary>
        private void btnMigrate_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnMigrate_Click()";

            try
            {
                Cursor = Cursors.WaitCursor;

                // The user id is read on the UI thread and captured as a local, so the lambda
                // running on the thread pool uses that fixed value.
                int userId = MainSDIForm.appObject.UserID;
                string result = Task.Run(() => EDIServiceWrapper.MigrateTransMetaData(
                    MainSDIForm.Server, userId)).Result;

                MessageBox.Show(result, "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show((Exception)ex);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads a transmission the same way Load835PaymentsFromFile does, but only asks the
        /// service to format it for display. It does not call Process835Data or change
        /// transaction835Id, the grid or appliedPayments.
        /// </summary>
        private void btnShow835_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnShow835_Click()";

            try
            {
                Cursor = Cursors.WaitCursor;

                string transmissionString = "";
                string[] fileContents = null;
                string fileString = null;

                // Any mode other than the queue mode reads from the disk path in txtFilePath.
                if (cboPaymentMode.Text != PMTMODE_835_QUEUE)
                {
                    // An empty path opens the browse dialog first. If the user cancels (false),
                    // the handler returns with nothing shown, and the finally block still restores
                    // the cursor.
                    if (txtFilePath.Text.Length <= 0)
                    {
                        bool result = BrowseFiles();
                        if (result == false)
                            return;
                    }

                    if (!File.Exists(txtFilePath.Text))
                    {
                        MessageBox.Show("The File Path/Name entered does not exist, please browse for or enter another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bool result = BrowseFiles();
                        if (result == false)
                            return;
                    }

                    // Re-reads the file after each browse until it yields at least one line. An
                    // empty file shows a message and browses again, and cancelling ends the
                    // handler.
                    bool reenter = true;
                    while (reenter == true)
                    {
                        fileContents = File.ReadAllLines(txtFilePath.Text);
                        if (fileContents.Length >= 1)
                        {
                            // Lines are joined with no separator, so line breaks vanish. For
                            // example, the lines "AB~" and "CD~" become "AB~CD~".
                            transmissionString = String.Join("", fileContents);

                            reenter = false;
                        }
                        else
                        {
                            MessageBox.Show("The File Path/Name entered is invalid, please browse for or enter another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            bool result = BrowseFiles();
                            if (result == false)
                                return;
                        }
                    }
                }
                else
                {
                    // Queue mode needs both a name in txtFilePath and a SelectedQueueItem. If
                    // either is missing, the queue window is reopened so the user can pick an
                    // item, and the handler stops.
                    if (string.IsNullOrEmpty(txtFilePath.Text) || SelectedQueueItem == null)
                    {
                        MessageBox.Show("No file selected from the processing queue. Please select a file and try your request again.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.ShowProcessingQueue();
                        return;
                    }

                    //Determine transmission string from queue item
                    fileString = Encoding.UTF8.GetString(SelectedQueueItem.ItemData);
                    // ItemData is decoded as UTF-8 just above. CRLF is then turned into LF so a
                    // single split on '\n' handles both line-ending styles, and whitespace-only
                    // data becomes null.
                    fileString = !string.IsNullOrWhiteSpace(fileString) ? fileString.Replace("\r\n", "\n") : null;
                    // RemoveEmptyEntries drops blank lines. For example, "A\r\n\r\nB" becomes
                    // "A\n\nB" and then ["A","B"].
                    fileContents = !string.IsNullOrWhiteSpace(fileString) ? fileString.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries) : null;

                    // Both null data, from whitespace-only input, and an empty line array are
                    // rejected with a message, and the queue window is reopened.
                    if (fileContents != null && fileContents.Length >= 1)
                    {
                        transmissionString = String.Join("", fileContents);
                    }
                    else
                    {
                        MessageBox.Show("The file entered is invalid, please select another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.ShowProcessingQueue();
                        return;
                    }
                }

                // SelectedValue must hold a boxed int. If nothing is selected, the unboxing throws
                // and the general catch reports it.
                int receiverFormatNID = (int)cboReceiverFormat.SelectedValue;
                string formatted835 = Task.Run(() => EDIServiceWrapper.Get835Formatted(
                    MainSDIForm.Server, transmissionString, receiverFormatNID)).Result;

                var custDialog = new SearchableText() { StartPosition = FormStartPosition.CenterScreen };
                custDialog.Display(formatted835, "Formatted 835 File", 440, 660);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show((Exception)ex);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show((Exception)new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion
        #region "Loading 835s"
        /// <summary>
        /// Reads the transmission from disk or from the queue item, then sends it to Process835Data
        /// along with a path label, the user and the receiver format. It then lets the user pick
        /// one transaction from the result and loads it. Errors are wrapped and rethrown to the
        /// caller instead of being shown here.
        /// </summary>
        private void Load835PaymentsFromFile()
        {
            string METHOD_NAME = "Load835PaymentsFromFile";

            try
            {
                string transmissionString = "";
                string fileString = null;
                string filePath = null;
                string[] fileContents = null;
                // Cleared at the start of every load, even when the method returns early below.
                ediClaimServiceLineMappings = null;

                if (cboPaymentMode.Text != PMTMODE_835_QUEUE) 
                {
                    if (txtFilePath.Text.Length <= 0)
                    {
                        bool result = BrowseFiles();
                        if (result == false)
                            return;
                    }

                    if (!File.Exists(txtFilePath.Text))
                    {
                        MessageBox.Show("The File Path/Name entered does not exist, please browse for or enter another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        bool result = BrowseFiles();
                        if (result == false)
                            return;
                    }

                    bool reenter = true;
                    while (reenter == true)
                    {
                        fileContents = File.ReadAllLines(txtFilePath.Text);
                        if (fileContents.Length >= 1)
                        {
                            transmissionString = String.Join("", fileContents);

                            reenter = false;
                        }
                        else
                        {
                            MessageBox.Show("The File Path/Name entered is invalid, please browse for or enter another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            bool result = BrowseFiles();
                            if (result == false)
                                return;
                        }
                    }

                    // For disk input, the label sent to the service is the path text after any
                    // browsing.
                    filePath = txtFilePath.Text;
                }
                else
                {
                    if (string.IsNullOrEmpty(txtFilePath.Text) || SelectedQueueItem == null)
                    {
                        MessageBox.Show("No file selected from the processing queue. Please select a file and try your request again.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.ShowProcessingQueue();
                        return;
                    }

                    //Determine transmission string from queue item
                    fileString = Encoding.UTF8.GetString(SelectedQueueItem.ItemData);
                    fileString = !string.IsNullOrWhiteSpace(fileString) ? fileString.Replace("\r\n", "\n") : null;
                    fileContents = !string.IsNullOrWhiteSpace(fileString) ? fileString.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries) : null;

                    if (fileContents != null && fileContents.Length >= 1)
                    {
                        transmissionString = String.Join("", fileContents);
                    }
                    else
                    {
                        MessageBox.Show("The file entered is invalid, please select another one.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.ShowProcessingQueue();
                        return;
                    }

                    //Assign file path
                    filePath = SelectedQueueItem.ItemId.ToString("N") + "::" + txtFilePath.Text;
                }

                // For queue input, filePath was set just above to the queue item's ItemId
                // formatted with "N", then "::", then the text in txtFilePath.
                int receiverFormatNID = (int)cboReceiverFormat.SelectedValue;
                EDI835TransmissionInfo ediTransmissionInfo = Task.Run(() => EDIServiceWrapper.Process835Data(
                    MainSDIForm.Server, transmissionString, filePath, MainSDIForm.appObject.UserID, receiverFormatNID)).Result;

                // The dialog lists the transactions from the processed transmission.
                // SelectedTransId is read before Dispose, and this code treats 0 as no selection.
                BillingBatchTransDialog fileTransDialog = new BillingBatchTransDialog();
                fileTransDialog.Display(new object[] { ediTransmissionInfo });
                this.transaction835Id = fileTransDialog.SelectedTransId;
                fileTransDialog.Dispose();

                // Set after the dialog closes and before the load. This method never restores it,
                // so the caller is responsible for that.
                this.Cursor = Cursors.WaitCursor;

                // With no transaction picked, the screen returns to Search mode and the grid is
                // left untouched.
                if (this.transaction835Id == 0)
                {
                    SetOpMode(OpModes.Search);
                }
                else
                {
                    // Passes true for useRowByRow. The loader tags each payment with the field
                    // transaction835Id, which was just set to this same value.
                    this.Load835TransactionByTransactionId(this.transaction835Id, true);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The caller receives the same TortaraException with this method added to its call
                // stack.
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Lists 835 transactions stored within the chosen date range and lets the user pick one to
        /// load. Errors are wrapped and rethrown to the caller.
        /// </summary>
        private void Load835PaymentsFromDB()
        {
            string METHOD_NAME = "Load835PaymentsFromDB";

            try
            {
                ediClaimServiceLineMappings = null;

                // Both pickers must hold a DateTime value. A null value makes the unboxing throw,
                // and that is wrapped and rethrown.
                DateTime dateVal = (DateTime)dteFromDate.BindableValue;
                DateTime dateVal2 = (DateTime)dteToDate.BindableValue;

                // Dates are sent as eight-digit year, month and day strings with no separators.
                string fromDateStr = dateVal.ToString("yyyyMMdd");
                string toDateStr = dateVal2.ToString("yyyyMMdd");

                int receiverFormatNID = (int)cboReceiverFormat.SelectedValue; 
                List<EDI835TransactionInfo> transactionInfo = Task.Run(() => EDIServiceWrapper.GetStoredTransactionInfo(
                    MainSDIForm.Server, fromDateStr, toDateStr)).Result;

                // With no transactions found, the method returns after the message without
                // changing the mode, the grid or transaction835Id.
                if (transactionInfo == null || transactionInfo.Count <= 0)
                {
                    MessageBox.Show("No 835 Transactions were found within the specified date range, please select a different set of dates.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                BillingBatchAllTransDialog fileTransDialog = new BillingBatchAllTransDialog();
                fileTransDialog.Display(new object[] { transactionInfo });
                this.transaction835Id = fileTransDialog.SelectedTransId;
                fileTransDialog.Dispose();

                this.Cursor = Cursors.WaitCursor;

                if (this.transaction835Id == 0)
                {
                    SetOpMode(OpModes.Search);
                }
                else
                {
                    this.Load835TransactionByTransactionId(this.transaction835Id, true);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        
        /// <summary>
        /// Asks the billing service for the transaction's service lines, matched only by claim id
        /// and service line natural id. It rebuilds gridRows and appliedPayments from those lines,
        /// collapses the "NO" group and shows a partial-load report if one exists. Finally it picks
        /// the screen mode from what was loaded.
        /// </summary>
        private void Load835TransactionByTransactionId(int transactionId, bool useRowByRow)
        {
            string METHOD_NAME = "load835TransactionByTransactionId";

            try
            {
                // Detached so the selection and current-item changes caused by clearing and
                // rebinding do not run these handlers in the middle of the rebuild.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;

                MatchingParamsDTO matchingParams = new MatchingParamsDTO();
                // With UserSpecifiedParams false, only ClaimId and ServiceLineNaturalId are
                // switched on, and every patient, date and procedure field is off.
                matchingParams.UserSpecifiedParams = false;
                matchingParams.ClaimId = true;
                matchingParams.ServiceLineNaturalId = true;
                matchingParams.SubscriberIdCode = false;
                matchingParams.PatientLastName = false;
                matchingParams.PatientFirstName = false;
                matchingParams.PatientMiddleName = false;
                matchingParams.FromDate = false;
                matchingParams.ToDate = false;
                matchingParams.ProcedureCode = false;
                matchingParams.Modifier = false;

                BillingPaymentParamsDTO billingPaymentParams = new BillingPaymentParamsDTO();
                billingPaymentParams.TransactionId = transactionId;
                billingPaymentParams.IncludePaid = chkIncludePaid.Checked;
                billingPaymentParams.RowByRow = useRowByRow;
                billingPaymentParams.MatchingParams = matchingParams;
                this.payment835ServiceLinesInfo = Task.Run(() => BillingPaymentsServiceWrapper.Get835PaymentsUsingTransactionId(
                    MainSDIForm.Server, billingPaymentParams)).Result;

                // The binding source is detached while the list is emptied and refilled, then
                // rebound once when the list is complete.
                bs.DataSource = null;
                this.gridRows.Clear();
                // Emptied so the collection holds only this transaction's payments. Each call to
                // AddBatchPaymentRowFromPayment835ServiceLine below appends to it.
                this.appliedPayments.Clear();

                // Service lines are processed in the order the service returns them. Each one adds
                // one grid row and at least one applied payment.
                foreach (Payment835ServiceLine payment835ServiceLine in this.payment835ServiceLinesInfo.Payment835ServiceLines)
                {
                    BatchPaymentRow batchPaymentRow = AddBatchPaymentRowFromPayment835ServiceLine(payment835ServiceLine);
                    gridRows.Add(batchPaymentRow);
                }
                bs.DataSource = this.gridRows;


                // After rebinding, any group whose key equals the string "NO" starts collapsed,
                // and other groups keep their default state.
                foreach (Group g in grdMain.Groups)
                {
                    if (g.Key.Equals("NO"))
                    {
                        g.Collapse();
                    }
                }

                // The status text is shown only for GeneralLoadFailedPartially. Any other status
                // shows nothing.
                if (this.payment835ServiceLinesInfo.GeneralStatus == Status.GeneralLoadFailedPartially)
                {
                    TextZoom textDlg = new TextZoom();
                    textDlg.Display(this.payment835ServiceLinesInfo.GeneralStatusString, "General 835 Load Status", 600, 600);
                }

                // The checks run in this order. For example, three service lines give at least
                // three applied payments, so the mode is Apply. Zero lines leave both collections
                // empty, so the mode is Search.
                if (appliedPayments.Count > 0)
                {
                    SetOpMode(OpModes.Apply);
                }
                else if (gridRows.Count == 0)
                {
                    SetOpMode(OpModes.Search);
                }
                else
                {
                    SetOpMode(OpModes.ReadyToApply);
                }

                // Cleared after every fresh load, because the rows now come straight from the
                // service.
                this.reMatchesHaveBeenApplied = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Removing each handler before adding it leaves exactly one subscription, whether
                // or not the try block got as far as it did. Removing a handler that is not
                // attached does nothing.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;

                grdMain.SelectedRowsChanged += grdMain_SelectedRowsChanged;
                bs.CurrentChanged += bs_CurrentChanged;
            }
        }

        /// <summary>
        /// Builds the grid row and the base payment for one service line. It appends that payment,
        /// then one payment per discount detail and one per transfer detail, to appliedPayments.
        /// Claim-level adjustments among the entries just appended are then turned into service
        /// line events on the row.
        /// </summary>
        private BatchPaymentRow AddBatchPaymentRowFromPayment835ServiceLine(Payment835ServiceLine payment835ServiceLine)
        {
            string METHOD_NAME = "AddBatchPaymentRowFromPayment835ServiceLine";

            try
            {
                BatchPaymentRow batchPaymentRow = fillBPRowFrom835PaymentSL(payment835ServiceLine);

                BatchPayment appliedPayment = fillBPFromPaymentSL(payment835ServiceLine);
                // Every payment built here is marked as electronic remittance and tagged with the
                // field transaction835Id. That field must be set before any load.
                appliedPayment.PaymentSource = (int)PaymentSource.ElectronicRemittance;
                appliedPayment.EDI835TransactionId = this.transaction835Id;

                // The row totals come from the service line itself, not from the detail payments.
                batchPaymentRow.Payments = payment835ServiceLine.Payment;
                batchPaymentRow.Discounts = payment835ServiceLine.Discount;
                batchPaymentRow.Transfers = payment835ServiceLine.Transfer;

                // The count is taken before this line adds anything. For example, if 5 entries
                // already exist and this line adds a base payment, 1 discount and 1 transfer,
                // Skip(5) below yields exactly those 3.
                int firstLinePaymentIndex = appliedPayments.Count;
                appliedPayments.Add(appliedPayment);

                //There exists the possibility that there are 835 detail discounts and transfers
                if (payment835ServiceLine.Discount835Dtls != null)
                {
                    foreach (Payment835Dtl discount835Dtl in payment835ServiceLine.Discount835Dtls)
                    {
                        // Each detail becomes its own payment with a zero Payment amount, built by
                        // fillBPFromPaymentDtl.
                        BatchPayment discountDtlPayment = fillBPFromPaymentDtl(payment835ServiceLine, discount835Dtl, (int)BatchPayment.BatchPaymentType.Discount);
                        discountDtlPayment.PaymentSource = (int)PaymentSource.ElectronicRemittance;
                        discountDtlPayment.EDI835TransactionId = this.transaction835Id;

                        appliedPayments.Add(discountDtlPayment);
                    }
                }
                if (payment835ServiceLine.Transfer835Dtls != null)
                {
                    foreach (Payment835Dtl transfer835Dtl in payment835ServiceLine.Transfer835Dtls)
                    {
                        BatchPayment transferDtlPayment = fillBPFromPaymentDtl(payment835ServiceLine, transfer835Dtl, (int)BatchPayment.BatchPaymentType.Transfer);
                        transferDtlPayment.PaymentSource = (int)PaymentSource.ElectronicRemittance;
                        transferDtlPayment.EDI835TransactionId = this.transaction835Id;

                        appliedPayments.Add(transferDtlPayment);
                    }
                }

                // This scans only the entries of appliedPayments added for this line, so a
                // claim-level adjustment from an earlier line is not attached to later rows.
                List<BatchPayment> claimLevelAdjustments = appliedPayments.Skip(firstLinePaymentIndex).Where(s => s.IsClaimLevelAdjustment).ToList();
                // Each nonzero Payment, Discount and Transfer on a claim-level adjustment produces
                // its own event of the matching type, created with false as the last argument.
                foreach (BatchPayment payment in claimLevelAdjustments)
                {
                    // The comparison is exact, so a negative amount also creates an event and only
                    // an exact zero is skipped.
                    if (payment.Payment != 0.0m)
                    {
                        ServiceLineEvent createdEvent = CreateServiceLineEvent(batchPaymentRow, payment, (int)ServiceLineEvent.ServiceLineEventType.Payment, "", "", false);

                        // The event list is created lazily the first time the row gets an event.
                        if (batchPaymentRow.ServiceLineEvents == null)
                        {
                            batchPaymentRow.ServiceLineEvents = new List<ServiceLineEvent>();
                        }

                        batchPaymentRow.ServiceLineEvents.Add(createdEvent);
                    }

                    if (payment.Discount != 0.0m)
                    {
                        ServiceLineEvent createdEvent = CreateServiceLineEvent(batchPaymentRow, payment, (int)ServiceLineEvent.ServiceLineEventType.Discount, "", "", false);

                        if (batchPaymentRow.ServiceLineEvents == null)
                        {
                            batchPaymentRow.ServiceLineEvents = new List<ServiceLineEvent>();
                        }

                        batchPaymentRow.ServiceLineEvents.Add(createdEvent);
                    }

                    if (payment.Transfer != 0.0m)
                    {
                        ServiceLineEvent createdEvent = CreateServiceLineEvent(batchPaymentRow, payment, (int)ServiceLineEvent.ServiceLineEventType.Transfer, "", "", false);

                        if (batchPaymentRow.ServiceLineEvents == null)
                        {
                            batchPaymentRow.ServiceLineEvents = new List<ServiceLineEvent>();
                        }

                        batchPaymentRow.ServiceLineEvents.Add(createdEvent);
                    }

                    // Any group, reason or remarks code produces a VisibleToPatient event and one
                    // event per code present, each created with true as the last argument. The
                    // codes come from the service line, so two claim-level adjustments carrying
                    // one reason code yield two VisibleToPatient and two AdjustmentReasonCode
                    // events. A null code also passes this check, because it is compared with
                    // String.Empty.
                    if (payment835ServiceLine.GroupCode != String.Empty ||
                        payment835ServiceLine.ReasonCode != String.Empty ||
                        payment835ServiceLine.RemarksCode != String.Empty)
                    {
                        ServiceLineEvent createdEvent = CreateServiceLineEvent(batchPaymentRow, payment, (int)ServiceLineEvent.ServiceLineEventType.VisibleToPatient, "", "", true);

                        if (batchPaymentRow.ServiceLineEvents == null)
                        {
                            batchPaymentRow.ServiceLineEvents = new List<ServiceLineEvent>();
                        }

                        batchPaymentRow.ServiceLineEvents.Add(createdEvent);

                        if (payment835ServiceLine.GroupCode != String.Empty)
                        {
                            createdEvent = CreateServiceLineEvent(batchPaymentRow, payment, (int)ServiceLineEvent.ServiceLineEventType.AdjustmentGroupCode, "", "", true);

                            if (batchPaymentRow.ServiceLineEvents == null)
                            {
                                batchPaymentRow.ServiceLineEvents = new List<ServiceLineEvent>();
                            }

                            batchPaymentRow.ServiceLineEvents.Add(createdEvent);
                            // Called after each code event is added, so up to three times for each
                            // adjustment.
                            UpdateOwnedForm();
                        }

                        if (payment835ServiceLine.ReasonCode != String.Empty)
                        {
                            createdEvent = CreateServiceLineEvent(batchPaymentRow, payment, (int)ServiceLineEvent.ServiceLineEventType.AdjustmentReasonCode, "", "", true);

                            if (batchPaymentRow.ServiceLineEvents == null)
                            {
                                batchPaymentRow.ServiceLineEvents = new List<ServiceLineEvent>();
                            }

                            batchPaymentRow.ServiceLineEvents.Add(createdEvent);
                            UpdateOwnedForm();
                        }

                        if (payment835ServiceLine.RemarksCode != String.Empty)
                        {
                            createdEvent = CreateServiceLineEvent(batchPaymentRow, payment, (int)ServiceLineEvent.ServiceLineEventType.RemarkCode, "", "", true);

                            if (batchPaymentRow.ServiceLineEvents == null)
                            {
                                batchPaymentRow.ServiceLineEvents = new List<ServiceLineEvent>();
                            }

                            batchPaymentRow.ServiceLineEvents.Add(createdEvent);
                            UpdateOwnedForm();
                        }

                        // Set whenever any code is present. Nothing in this method resets it.
                        manualCodeEntry = true;
                    }
                }

                // The caller adds the row to gridRows, and the row's payments are already in
                // appliedPayments.
                return batchPaymentRow;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion //Loading 835s

        /// <summary>
        /// Builds one payment for a single discount or transfer detail of a service line. The
        /// Payment amount is zero, the payment journal type is NoPayment and the balance type is
        /// CurrentBal.
        /// </summary>
        private BatchPayment fillBPFromPaymentDtl(Payment835ServiceLine paymentServiceLine, Payment835Dtl payment835Dtl, int batchPaymentTypeId)
        {
            string METHOD_NAME = "fillBPFromPaymentDtl";

            try
            {
                BatchPayment batchPayment = new BatchPayment();

                batchPayment.BalanceTypeId = (int)BatchPayment.BalanceType.CurrentBal;

                // The discount sign is flipped, so a detail Discount of 12.50 becomes -12.50. A
                // transfer is copied unchanged. A type other than Discount or Transfer fills
                // neither amount.
                if (batchPaymentTypeId == (int)BatchPayment.BatchPaymentType.Discount)
                {
                    batchPayment.Discount = payment835Dtl.Discount * -1.0m;
                    batchPayment.DiscountJournalTypeId = payment835Dtl.DiscountJournalTypeId;
                }
                if (batchPaymentTypeId == (int)BatchPayment.BatchPaymentType.Transfer)
                {
                    batchPayment.Transfer = payment835Dtl.Transfer;
                    batchPayment.TransferJournalTypeId = payment835Dtl.TransferJournalTypeId;
                }

                // The payment is tied to the service line's patient, service line and service line
                // journal so it can be applied to that line.
                batchPayment.PatientId = paymentServiceLine.PatientId;
                batchPayment.Payment = 0.0m;
                batchPayment.PaymentJournalTypeId = (int)BatchPayment.JournalType.NoPayment;
                batchPayment.ServiceLineId = paymentServiceLine.ServiceLineId;
                batchPayment.ServiceLineJournalId = paymentServiceLine.ServiceLineJournalId;

                batchPayment.AdditionalInfo = "";
                batchPayment.BatchNumber = "";

                // ChargeHdrId is set to 0 rather than null. The check number and amount are left
                // null because SaveData sends them once in the batch header.
                batchPayment.ChargeHdrId = (int?)0;
                batchPayment.CheckAmount = null;
                batchPayment.CheckNumber = null;
                // The detail's comment is carried over, and the other descriptive fields are set
                // to empty or zero.
                batchPayment.Comment = payment835Dtl.Comment;
                batchPayment.CommentId = 0;
                batchPayment.PaymentMethodId = 0;
                batchPayment.PaymentMethodInfo = "";
                batchPayment.Reason = "";

                return batchPayment;
            }
            catch (TortaraException ex)
            {
                // The caller receives the same exception with this method added to its call stack.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}

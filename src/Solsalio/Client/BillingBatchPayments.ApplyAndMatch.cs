using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Billing;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.EDI.Shared;

namespace Solsalio.Client
{
    /// <summary>
    /// Applying a payment to the current row, the adjustment rules of a service line, manual and
    /// advanced matching of unmatched 835 lines, the 835 transaction information, and the grid and
    /// payment box handlers.
    /// </summary>
    public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Payment journal type of a payment applied here: the one the 835 path gives its payments,
        /// and the one the discount and transfer type lists leave out.
        /// </summary>
        private const int PAYMENT_JOURNAL_TYPE_ID = 32;

        /// <summary>
        /// Double-clicking a grid row opens its service line activity window, as the service line
        /// activities button does (inferred: the claims journal wires its rows' double-click to
        /// the same window). The handler goes on the row template's cells and is removed before it
        /// is added, so the BindGrid that calls this on every rebuild leaves one handler a cell.
        /// </summary>
        private void CaptureGridEvents()
        {
            string METHOD_NAME = "CaptureGridEvents";
            try
            {
                foreach (Xceed.Grid.DataCell cell in grdMain.DataRowTemplate.Cells)
                {
                    cell.DoubleClick -= btnGridDetails_Click;
                    cell.DoubleClick += btnGridDetails_Click;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Reads an amount box: blank is 0. Text that is no amount turns the box's label red and
        /// gives false.
        /// </summary>
        private bool ReadAmount(NNumericTextBox box, out decimal amount)
        {
            amount = 0.0m;
            if (box.Text.Trim().Length == 0 || Tortara.Framework.Common.CommonMethods.TryRemoveCurrencyFormatting(box.Text.Trim(), out amount))
            {
                return true;
            }
            box.AssociatedLabel.ForeColor = Color.Red;
            return false;
        }

        /// <summary>
        /// Refuses, with a message and the labels of the boxes at fault in red, a payment that has
        /// no row to go to, a payment, discount or transfer that is no amount, more than the row
        /// has remaining unless the AllowOverpayments preference allows it, or an adjustment group
        /// code without a reason code or the other way round (inferred: the two make one
        /// adjustment, as in an 835; ClearPaymentControls resets these labels' colour).
        /// </summary>
        private bool ValidatePayment()
        {
            string METHOD_NAME = "ValidatePayment";
            try
            {
                decimal payment, discount, transfer;
                BatchPaymentRow row = GetRow(GetCurrentRowID());

                ntxtPayment.AssociatedLabel.ForeColor = Color.Empty;
                ntxtDiscount.AssociatedLabel.ForeColor = Color.Empty;
                ntxtTransfer.AssociatedLabel.ForeColor = Color.Empty;
                cboGroupCode.AssociatedLabel.ForeColor = Color.Empty;
                cboReasonCode.AssociatedLabel.ForeColor = Color.Empty;

                if (row == null)
                {
                    MessageBox.Show("Please select the line to apply the payment to.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // All three boxes are read (no short cut), so each one at fault is marked.
                if (!(ReadAmount(ntxtPayment, out payment) & ReadAmount(ntxtDiscount, out discount) & ReadAmount(ntxtTransfer, out transfer)))
                {
                    MessageBox.Show("Please enter the payment, discount and transfer as amounts.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if (!allowOverpayment && payment + discount + transfer > row.Remaining)
                {
                    ntxtPayment.AssociatedLabel.ForeColor = Color.Red;
                    MessageBox.Show(String.Format("The payment, discount and transfer ({0:c}) are more than the {1:c} remaining on this line.", payment + discount + transfer, row.Remaining), "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                if ((cboGroupCode.SelectedIndex > 0) != (cboReasonCode.SelectedIndex > 0))
                {
                    cboGroupCode.AssociatedLabel.ForeColor = Color.Red;
                    cboReasonCode.AssociatedLabel.ForeColor = Color.Red;
                    MessageBox.Show("Please give the adjustment group code and reason code together.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Applies the payment boxes to the current row: one BatchPayment goes into appliedPayments,
        /// keyed the way DeletePayments finds it again in each mode, and the row's payments,
        /// discounts and transfers grow by the amounts (so its remaining and status follow). Built
        /// as the 835 path builds its payments: the payment and discount with their sign flipped,
        /// the transfer as entered, against the third-party balance, with payment journal type 32
        /// and the discount and transfer types of their combos. In service-line mode the payment
        /// and its codes post service line events; in the 835 modes the payment carries the loaded
        /// transaction as the load's payments do.
        /// </summary>
        private void ApplyPayment()
        {
            string METHOD_NAME = "ApplyPayment";
            try
            {
                decimal payment, discount, transfer;
                BatchPaymentRow row = GetRow(GetCurrentRowID());
                ReadAmount(ntxtPayment, out payment);
                ReadAmount(ntxtDiscount, out discount);
                ReadAmount(ntxtTransfer, out transfer);

                BatchPayment applied = new BatchPayment();
                applied.PatientId = row.PatientId;
                applied.BalanceTypeId = (int)BalanceTypes.enu3rdParty;
                applied.Payment = payment * -1.0m;
                applied.PaymentJournalTypeId = PAYMENT_JOURNAL_TYPE_ID;
                applied.Discount = discount * -1.0m;
                applied.DiscountJournalTypeId = Convert.ToInt32(cboDiscountType.SelectedValue);
                applied.Transfer = transfer;
                applied.TransferJournalTypeId = Convert.ToInt32(cboTransferType.SelectedValue);
                applied.BatchNumber = txtBatchPayment.Text;
                applied.CheckNumber = txtCheckPayment.Text;
                if (ntxtCheckAmountPayment.Text.Length > 0)
                {
                    applied.CheckAmount = Convert.ToDecimal(Tortara.Framework.Common.CommonMethods.RemoveCurrencyFormating(ntxtCheckAmountPayment.Text));
                }
                applied.Comment = txtCommentPayment.Text;
                applied.EffectiveDate = dteEffectiveDate.Value;
                applied.PaymentSource = (int)PaymentSource.Manual;
                if (cboGroupCode.SelectedIndex > 0)
                {
                    applied.GroupCodeId = Convert.ToInt32(cboGroupCode.SelectedValue);
                }
                if (cboReasonCode.SelectedIndex > 0)
                {
                    applied.ReasonCodeId = Convert.ToInt32(cboReasonCode.SelectedValue);
                }
                applied.RemarksCode = txtRemarksCode.Text;

                switch (currentPaymentMode)
                {
                    case paymentModes.Claims:
                        applied.ClaimId = row.ClaimId;
                        break;
                    case paymentModes.ServiceLines:
                        applied.ServiceLineId = row.ServiceLineId;
                        applied.ServiceLineJournalId = row.ServiceLineJournalId;
                        break;
                    case paymentModes.Charges:
                        applied.ChargeHdrId = row.ChargeHdrId;
                        break;
                    case paymentModes.EightThreeFiveFile:
                    case paymentModes.EightThreeFiveDB:
                        applied.ServiceLineId = row.ServiceLineId;
                        applied.ServiceLineJournalId = row.ServiceLineJournalId;
                        applied.PaymentSource = (int)PaymentSource.ElectronicRemittance;
                        applied.EDI835TransactionId = this.transaction835Id;
                        break;
                }

                appliedPayments.Add(applied);
                row.Payments += payment;
                row.Discounts += discount;
                row.Transfers += transfer;

                if (currentPaymentMode == paymentModes.ServiceLines)
                {
                    AddManualCodeEvents(applied, row);
                }

                UpdateOwnedForm();
                UpdateTotals();
                UpdatePatientTotals();
                UpdateStatusRow(row, true);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Fills the discount or the transfer from the current service line's first adjustment rule:
        /// what the payment in the box leaves of the line's remaining goes into the box its batch
        /// payment type names (2 discount, 3 transfer), under the rule's journal type. Inferred:
        /// the code does not say what the rule type and applies-to ids mean, so they are not read,
        /// and the line's rules are taken as already chosen for its payer and service.
        /// </summary>
        private void ApplyAdjustmentRules()
        {
            string METHOD_NAME = "ApplyAdjustmentRules";
            try
            {
                decimal payment;
                BatchPaymentRow row = GetRow(GetCurrentRowID());
                if (row == null || row.AdjustmentRules == null || row.AdjustmentRules.Count == 0 ||
                    !Tortara.Framework.Common.CommonMethods.TryRemoveCurrencyFormatting(ntxtPayment.Text.Trim(), out payment))
                {
                    return;
                }

                AdjustmentRule rule = row.AdjustmentRules[0];
                string left = Math.Max(row.Remaining - payment, 0.0m).ToString("0.00");
                if (rule.BatchPaymentTypesId == (int)BatchPayment.BatchPaymentType.Discount)
                {
                    ntxtDiscount.Text = left;
                    cboDiscountType.SelectedValue = rule.JournalTypesId;
                }
                else if (rule.BatchPaymentTypesId == (int)BatchPayment.BatchPaymentType.Transfer)
                {
                    ntxtTransfer.Text = left;
                    cboTransferType.SelectedValue = rule.JournalTypesId;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Shows what the server holds on the loaded 835 transaction (payer, service dates, pay date,
        /// reference and control numbers, sender, receiver, file). Inferred: with no transaction
        /// loaded yet there is nothing to show, and the user is told so.
        /// </summary>
        private void showTransactionInfo()
        {
            string METHOD_NAME = "showTransactionInfo";
            try
            {
                if (this.transaction835Id == 0)
                {
                    MessageBox.Show("No 835 transaction is loaded. Please load one to see its information.", "Batch Payments", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                EDI835TransactionInfo info = Task.Run(() => EDIServiceWrapper.GetTransactionInfoById(this.transaction835Id)).Result;

                string text = String.Join(Environment.NewLine, new string[]
                {
                    "Payer Name: " + info.TransactionPayerName,
                    "Service Date Range: " + info.TransactionServiceDateRange,
                    "Transaction Pay Date: " + (info.TransactionDate.HasValue ? info.TransactionDate.Value.ToShortDateString() : ""),
                    "Transaction Ref ID: " + info.TransactionReferenceIdentification,
                    "Functional Group Control Number: " + info.FunctionalGroupControlNumber,
                    "Interchange Control Number: " + info.TransmissionInterchangeControlNumber,
                    "Transmission Date: " + info.TransmissionDate.ToShortDateString(),
                    "Sender ID: " + info.TransmissionSenderId,
                    "Receiver ID: " + info.TransmissionReceiverId,
                    "File: " + info.TransmissionFilePath
                });

                var custDialog = new SearchableText() { StartPosition = FormStartPosition.CenterScreen };
                custDialog.Display(text, "835 Transaction Information", 440, 660);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Puts the line a match found in place of the unmatched row: the payments the 835 load
        /// applied to the unmatched row go, and the line is loaded as the load loads a line (its
        /// row and payments), marked matched and rematched.
        /// </summary>
        private void ReplaceUnmatchedRow(BatchPaymentRow unmatchedRow, Payment835ServiceLine matchedLine)
        {
            for (var i = appliedPayments.Count - 1; i >= 0; i--)
            {
                if (appliedPayments[i].ServiceLineJournalId == unmatchedRow.ServiceLineJournalId)
                {
                    appliedPayments.RemoveAt(i);
                }
            }
            gridRows.Remove(unmatchedRow);

            matchedLine.Match = "YES";
            matchedLine.IsRematched = true;
            gridRows.Add(AddBatchPaymentRowFromPayment835ServiceLine(matchedLine));
            reMatchesHaveBeenApplied = true;
        }

        /// <summary>
        /// Opens the manual matching dialog on the current (unmatched) 835 line. The dialog hands
        /// the service line picked back through UpdateFromManualMatching, and that line takes the
        /// unmatched row's place; Cancel leaves the grid as it is.
        /// </summary>
        private void btnManMatching_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnManMatching_Click";
            try
            {
                BatchPaymentRow unmatchedRow = (BatchPaymentRow)bs.Current;
                Payment835ServiceLine unmatchedLine = payment835ServiceLinesInfo.Payment835ServiceLines.First(line => line.ServiceLineJournalId == unmatchedRow.ServiceLineJournalId);

                manualMatchedPayment835ServiceLine = null;
                // Inferred: the dialog is opened under the security id of the screen's other
                // pop-up (batch selection).
                MainSDIForm.ShowDialogDoc("Solsalio.Client.BillingManualMatching", "Manual Matching", 245, false, 0, 0, new object[] { unmatchedLine, this.transaction835Id, this });

                if (manualMatchedPayment835ServiceLine != null)
                {
                    ReplaceUnmatchedRow(unmatchedRow, manualMatchedPayment835ServiceLine);
                    UpdateTotals();
                    SetOpMode(OpModes.Apply);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// The 835 Existing panel's button matches as the 835 File panel's does.
        /// </summary>
        private void btnManMatchingExisting_Click(object sender, EventArgs e)
        {
            btnManMatching_Click(sender, e);
        }

        /// <summary>
        /// Lets the user add fields (names, service dates, procedure code, modifier) to the load's
        /// matching by claim and service line id, has the server match the unmatched lines again
        /// with them, and puts each line it matched in place of its unmatched row (paired by the
        /// 835 service line id, inferred: the one id both carry).
        /// </summary>
        private void btnAdvMatching_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnAdvMatching_Click";
            try
            {
                MatchingParamsDTO matchingParams = new MatchingParamsDTO() { ClaimId = true, ServiceLineNaturalId = true };
                using (BillingAdvancedMatchSelect matchSelect = new BillingAdvancedMatchSelect())
                {
                    matchSelect.Display(matchingParams);
                }
                // Cancel, or closing the dialog, leaves UserSpecifiedParams false.
                if (!matchingParams.UserSpecifiedParams)
                {
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                List<Payment835ServiceLine> unmatchedLines = payment835ServiceLinesInfo.Payment835ServiceLines
                    .Where(line => gridRows.Any(row => row.Match == "NO" && row.ServiceLineJournalId == line.ServiceLineJournalId)).ToList();

                BillingPaymentParamsDTO billingPaymentParams = new BillingPaymentParamsDTO();
                billingPaymentParams.TransactionId = this.transaction835Id;
                billingPaymentParams.IncludePaid = chkIncludePaid.Checked;
                billingPaymentParams.RowByRow = true;
                billingPaymentParams.MatchingParams = matchingParams;
                billingPaymentParams.Payment835ServiceLines = unmatchedLines;
                Payment835ServiceLinesInfo rematched = Task.Run(() => BillingPaymentsServiceWrapper.Get835RematchServiceLines(
                    MainSDIForm.Server, billingPaymentParams)).Result;

                List<Payment835ServiceLine> matchedLines = rematched.Payment835ServiceLines.Where(line => line.Match == "YES").ToList();
                foreach (Payment835ServiceLine matchedLine in matchedLines)
                {
                    Payment835ServiceLine unmatchedLine = unmatchedLines.First(line => line.EDI835ServiceLineId == matchedLine.EDI835ServiceLineId);
                    ReplaceUnmatchedRow(gridRows.GetServiceLineJournal(unmatchedLine.ServiceLineJournalId), matchedLine);
                }

                if (matchedLines.Count == 0)
                {
                    MessageBox.Show("No Matching Service Lines Found", "No Matching Service Lines Found", MessageBoxButtons.OK);
                }
                else
                {
                    UpdateTotals();
                    SetOpMode(OpModes.Apply);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The 835 Existing panel's button matches as the 835 File panel's does.
        /// </summary>
        private void btnAdvMatchingExisting_Click(object sender, EventArgs e)
        {
            btnAdvMatching_Click(sender, e);
        }

        /// <summary>
        /// Keeps the totals line current while the batch and payment boxes are typed in, so the
        /// check remaining follows the check amount (inferred: nothing else on the screen depends on
        /// these keys). A check amount typed only in part (no amount yet) waits for the next key.
        /// </summary>
        private void ntxt_KeyUp(object sender, KeyEventArgs e)
        {
            string METHOD_NAME = "ntxt_KeyUp";
            try
            {
                decimal checkAmount;
                if (ntxtCheckAmountPayment.Text.Length == 0 || Tortara.Framework.Common.CommonMethods.TryRemoveCurrencyFormatting(ntxtCheckAmountPayment.Text, out checkAmount))
                {
                    UpdateTotals();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// In service-line mode the adjustment rules follow the payment as it is typed, as they
        /// follow the default filled in for a row.
        /// </summary>
        private void ntxtPayment_TextChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "ntxtPayment_TextChanged";
            try
            {
                if (currentPaymentMode == paymentModes.ServiceLines)
                {
                    ApplyAdjustmentRules();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}

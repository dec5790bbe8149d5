/*
 * Listens on a SignalR notification hub for pump status messages about the dose transaction this
 * form is showing, and also polls and reads the signature pad and runs pump maintenance buttons.
 * Each hub handler acts only when opioMappedSingleDoseCollection is set and its
 * TransactionHeaderId matches the message. Handlers run off the UI thread, so they marshal control
 * and dialog work onto the form through Invoke. Completion, cancellation and per-dose messages
 * share the opioDosingCompleted and opioDosingCanceled flags with the rest of the form. Hub
 * handlers are registered before StartAsync is called, and expiration prompts reply through the
 * same hubConnection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Client.Pump;
using Tortara.Framework.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Microsoft.AspNetCore.SignalR.Client;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Solsalio.Client
{
    public partial class PumpDispense : Form
    {

        #region Declarations

        /// <summary>
        /// Members take the values 0 to 22 in declaration order, so inserting or reordering a
        /// member changes the number of every member after it.
        /// </summary>
        private enum gridColumns
        {
            collID,
            colTransactionHdrId,
            colPatientID,
            colDoseNumber,
            coldteDoseDate,
            colTakeOnDate,
            coliDosedBy,
            colDoseAmount,
            coliInventoryUnitTypeId,
            coliDrugTypeId,
            coliPrimaryDoseTypeId,
            colbVoid,
            colsCurrentPhase,
            colbSpecialTakeout,
            coliDosesReturned,
            coliEmptiesReturned,
            colbSplitDose,
            colbSkipDose,
            coliExceptionTypeID,
            colbisTakeOut,
            colsSplitInventoryDescription,
            colTest,
            colCurrentStatus,
        }

        #endregion

        /// <summary>
        /// Builds the hub connection, wires five message handlers, then starts the connection
        /// without blocking the form.
        /// </summary>
        private void RunSignalRStatusListener()
        {
            // The hub URL is BaseURL with the hub name appended directly, so BaseURL must already
            // end in a slash. The auth token is sent as a header when the connection is
            // negotiated.
            hubConnection = new HubConnectionBuilder()
             .WithUrl($"{MasterAuthTokenSingleton.Instance.BaseURL}OpioNotificationHub", options =>
             {
                 options.Headers.Add("AuthToken", MasterAuthTokenSingleton.Instance.AuthToken);
             })
             .WithAutomaticReconnect(new TimeSpan[]
             {
                new TimeSpan(0,0,30),
                new TimeSpan(0,0,30),
                new TimeSpan(0,0,30),
             })
             .Build();

            // SignalR client handlers run on a background thread. This one only filters by
            // transaction id and passes the message to CancelOpioDosing, which updates the UI
            // itself.
            hubConnection.On<Tortara.Framework.WebAPI.Opio.Shared.CancelDoseDTO>("ReceiveCancelStatus", (dto) =>
            {
                // Messages that arrive before a dose collection is loaded, or after it is cleared,
                // are dropped.
                if (opioMappedSingleDoseCollection != null)
                {
                    if (dto.TransactionHdrId == opioMappedSingleDoseCollection.TransactionHeaderId)
                    {
                        CancelOpioDosing(dto);
                    }
                }
            });

            hubConnection.On<Tortara.Framework.WebAPI.Opio.Shared.CompleteStatusDTO>("ReceiveCompleteStatus", (dto) =>
            {
                if (opioMappedSingleDoseCollection != null)
                {
                    if (dto.TransactionHeaderId == opioMappedSingleDoseCollection.TransactionHeaderId)
                    {
                        // The flag is set on the hub thread before the UI update is queued, so
                        // other code can see completion before the label changes.
                        opioDosingCompleted = true;

                        // Builds the plural suffix. For example, DoseNumber 3 gives "3 doses
                        // dispensed", while 1 or 0 gives the singular "dose".
                        string pluralDoses = "";
                        if (dto.DoseNumber > 1)
                        {
                            pluralDoses = "s";
                        }

                        this.Invoke(new Action(() =>
                        {
                            lblPumpStatus.Text = $"Pumping completed {dto.DoseNumber} dose{pluralDoses} dispensed";
                            // Passes false and a zero amount, unlike the per-dose handler, which
                            // passes true and the amount of the dose just dispensed.
                            OpioDoPostPump(false, 0);
                            btnPumpDose.Enabled = false;
                        }));
                    }
                }
            });

            hubConnection.On<Tortara.Framework.WebAPI.Opio.Shared.DosingStatusDTO>("ReceiveDoseStatus", (dto) =>
            {
                if (opioMappedSingleDoseCollection != null)
                {
                    if (dto.TransactionHdrId == opioMappedSingleDoseCollection.TransactionHeaderId)
                    {

                        // DoseNumber is treated as 1-based. Dose 2 reads oSingleDoses[1], so a
                        // DoseNumber below 1 or above the number of entries throws here, before
                        // anything is logged.
                        double dispensedAmount = oSingleDoses[dto.DoseNumber - 1].DoseAmount;
                        // The dispense is logged as pump activity on the hub thread before the
                        // form is updated.
                        oIPump.InsertPumpActivity($"After Dispense {dispensedAmount} mgs", (int)Pump.PumpInfo.PumpActivityType.PmpAct_DoseEnd);

                        this.Invoke(new Action(() =>
                        {
                            // For example, DoseNumber 2 and DoseCount 3 show "Dose 2 of 3
                            // dispensed".
                            lblPumpStatus.Text = $"Dose {dto.DoseNumber} of {dto.DoseCount} dispensed";
                            OpioDoPostPump(true, dispensedAmount);
                            btnPumpDose.Enabled = false;
                        }));
                    }
                }
            });


            // The server reports that the running order has gone without a pump update for longer
            // than its threshold. The user chooses between closing the form and waiting one more
            // threshold period.
            hubConnection.On<Tortara.Framework.WebAPI.SignalR.Shared.Opio.CurrentOrderExpirationNotification>("CurrentOrderExpirationNotification", (dto) =>
            {
                if (opioMappedSingleDoseCollection != null)
                {
                    if (dto.TransactionHeaderId == opioMappedSingleDoseCollection.TransactionHeaderId)
                    {
                        this.Invoke(new Action(() =>
                        {
                            // The prompt is modal inside Invoke, so the UI thread waits for the
                            // answer before it handles any later queued updates.
                            if (MessageBox.Show($"{oPumpInfo.PumpName} has not sent an update for {dto.SecondsElapsed} seconds, which exceeds the timeout limit of {dto.TimeoutThreshold} seconds. " +
                                $"{dto.DosesDispensed} of the {dto.TotalDoses} doses have been dispensed. " +
                                $"Would you like to continue waiting for an additional {dto.TimeoutThreshold} seconds? If not, the order will be aborted.", "Dose Expiration Notification", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                this.Close();
                            }
                            else
                            {
                                // Asks the hub to restart the timeout for this transaction,
                                // sending the id as a string. The call is not awaited, so a
                                // failure here is not reported.
                                hubConnection.InvokeAsync("RefreshOrderExpirationNotification", $"{dto.TransactionHeaderId}");
                            }
                        }));
                    }
                }
            });

            // Same flow as the current-order case, for an order that is still queued. The message
            // carries no dose counts.
            hubConnection.On<Tortara.Framework.WebAPI.SignalR.Shared.Opio.QueuedOrderExpirationNotification>("QueuedOrderExpirationNotification", (dto) =>
            {
                if (opioMappedSingleDoseCollection != null)
                {
                    if (dto.TransactionHeaderId == opioMappedSingleDoseCollection.TransactionHeaderId)
                    {
                        this.Invoke(new Action(() =>
                        {
                            if (MessageBox.Show($"{oPumpInfo.PumpName} has not sent an update for {dto.SecondsElapsed} seconds, which exceeds the timeout limit of {dto.TimeoutThreshold} seconds. " +
                                $"The order is still marked as queued. " +
                                $"Would you like to continue waiting for an additional {dto.TimeoutThreshold} seconds? If not, the order will be aborted.", "Dose Expiration Notification", MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                this.Close();
                            }
                            else
                            {
                                hubConnection.InvokeAsync("RefreshOrderExpirationNotification", $"{dto.TransactionHeaderId}");
                            }
                        }));
                    }
                }
            });

            // The start is not awaited. Notices sent before the connection is open are not
            // received, and a failure to connect is shown once the start task ends.
            hubConnection.StartAsync().ContinueWith(t =>
            {
                // The continuation runs on a pool thread, so the error dialog is marshalled to the
                // form. GetBaseException unwraps the AggregateException down to the underlying
                // connection error.
                if (t.IsFaulted)
                {
                    this.Invoke(new Action(() =>
                    {
                        Error.Show(new TortaraException("", CLASS_NAME, "RunSignalRStatusListener", t.Exception.GetBaseException()));
                    }));
                }
            });

        }


        /// <summary>
        /// Handles a cancel message at most once per form, using opioDosingCanceled. The steps run
        /// in order: log the abort, update the label and disable Cancel, tell the user, then set
        /// the flags.
        /// </summary>
        private void CancelOpioDosing(Tortara.Framework.WebAPI.Opio.Shared.CancelDoseDTO dto)
        {
            string METHOD_NAME = "CancelDosing";
            try
            {
                // Repeats the caller's transaction check, so a direct call with a different id
                // does nothing.
                if (dto.TransactionHdrId == opioMappedSingleDoseCollection.TransactionHeaderId)
                {
                    if (!opioDosingCanceled)
                    {
                        oIPump.InsertPumpActivity($"After Abort", (int)Pump.PumpInfo.PumpActivityType.PmpAct_Abort);
                        this.Invoke(new Action(() =>
                        {
                            lblPumpStatus.Text = $"Pumping Cancelled";
                            btnCancel.Enabled = false;
                        }));

                        string msg = "";
                        // A DosesCompleted of 1 uses "dose was". Every other count, including 0,
                        // uses "doses were".
                        if (dto.DosesCompleted == 1)
                        {
                            msg = $"Cancel notification received from Zing device. {dto.DosesCompleted} dose was dispensed.";
                        }
                        else
                        {
                            msg = $"Cancel notification received from Zing device. {dto.DosesCompleted} doses were dispensed.";
                        }
                        MessageBox.Show(msg, "Cancel Received", MessageBoxButtons.OK);
                        // The flag is set only after the user closes the message box.
                        opioDosingCanceled = true;
                        FormClose = false;
                    }
                }
            }
            catch (TortaraException ne)
            {
                // Framework exceptions get this method added to their call stack, and SQL and
                // other exceptions are wrapped. All of them are shown here rather than passed to
                // the hub thread.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void statusForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Polls the pad's connection state on each tick. The timer stops once the pad reports
        /// Connected and otherwise keeps running, so polling repeats until the pad connects, with
        /// the label green or red to match.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            string METHOD_NAME = "Timer_Tick";
            try
            {
                if (sigPadManagement.SigPadTimerTick(SigPlusNET) == (int)Tortara.Framework.Common.Forms.SigPadManagement.SigPadStatus.Connected)
                {
                    Timer.Enabled = false;
                    lblSignal.BackColor = Color.Green;
                }
                else
                {
                    Timer.Enabled = true;
                    lblSignal.BackColor = Color.Red;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Returns Yes after storing the signature text and image when capture succeeds. Otherwise
        /// it asks the user and returns their Yes or No. Errors are wrapped and rethrown, not
        /// shown, so the caller must handle them.
        /// </summary>
        private DialogResult ProcessSignature()
        {
            string METHOD_NAME = "ProcessSignature";
            try
            {

                if (sigPadManagement.ProcessSignature(SigPlusNET) == (int)Tortara.Framework.Common.Forms.SigPadManagement.SigPadStatus.Success)
                {
                    msSignature = sigPadManagement.Signature;
                    mSignatureImage = sigPadManagement.SignatureImage;
                    lblSignal.BackColor = Color.Green;
                    return DialogResult.Yes;
                }
                else
                {
                    // On this path msSignature and mSignatureImage are left as they were. A Yes
                    // answer here means continuing without a new signature.
                    return MessageBox.Show("Patient has not Signed for their dose. No signature will be saved. Do you want to Continue?", "Signature Missing!", MessageBoxButtons.YesNo);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, se);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void btnPumpDose_EnabledChanged(object sender, EventArgs e)
        {
        }

        private void lblPDose_Click(object sender, EventArgs e)
        {

        }

        private void btnBubbleClear_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnBubbleClear_Click";
            try
            {
                // The button does nothing unless this pump field is set. The command itself goes
                // through the oIPump interface.
                if (oIvekAccuvertPump != null)
                {
                    oIPump.BubbleClear();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnClearFault_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnClearFault_Click";
            try
            {
                // Uses the same guard as the bubble-clear button before telling the pump to clear
                // its faults.
                if (oIvekAccuvertPump != null)
                {
                    oIPump.ClearFaults();
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void SigPlusNET_Paint(object sender, PaintEventArgs e)
        {
            string METHOD_NAME = "SigPlusNET_Paint";
            try
            {
                // Draws a solid 2-pixel black border on all four sides of the signature control's
                // client area each time it repaints.
                ControlPaint.DrawBorder(e.Graphics, SigPlusNET.ClientRectangle,
                     Color.Black, 2, ButtonBorderStyle.Solid,
                     Color.Black, 2, ButtonBorderStyle.Solid,
                     Color.Black, 2, ButtonBorderStyle.Solid,
                     Color.Black, 2, ButtonBorderStyle.Solid);
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ne);
            }
            catch (Microsoft.Data.SqlClient.SqlException se)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, se));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
    }
}

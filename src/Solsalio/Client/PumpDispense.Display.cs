using System;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Client.Pump;
using Xceed.Grid;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Solsalio.Common;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared;
using System.Collections.Generic;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using System.Threading.Tasks;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Tortara.Framework.Scanning;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;

namespace Solsalio.Client
{
    public partial class PumpDispense : Form
    {
        private void OtherInitialize()
        {
            string ProcName = "OtherInitialize()";
            try
            {
                // Hooks the close check that decides whether the form may actually close.
                Closing += new System.ComponentModel.CancelEventHandler(PumpDispense_Cancel);
                FormClose = false;
                FormClose = false;

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
        }
        private void PumpDispense_Cancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string ProcName = "PumpDispense_Cancel()";
            try
            {
                // Any close that was not an explicit OK, including the window close box, is
                // reported to the caller as Cancel.
                if (ButtonPressed != DialogResult.OK)
                {
                    ButtonPressed = DialogResult.Cancel;
                }
                // Runs before the FormClose check, so unload work happens even when the close is
                // refused below.
                PumpDispenseUnload();
                if (FormClose)
                {
                    e.Cancel = false;

                    // Only an Opio Zing pump in "All Doses" mode with dosing started and not yet
                    // canceled or completed needs a remote cancel before the form may close; any
                    // other pump closes straight away.
                    if (oIPump is OpioZingPump && AppSettings.ZingMode == "All Doses" && opioDosingStarted && !opioDosingCanceled && !opioDosingCompleted)
                    {
                        lblPumpStatus.Text = "Sending cancel request. Please wait...";

                        CancelDoseRequestDTO requestDto = new CancelDoseRequestDTO
                        {
                            TransactionHdrId = opioMappedSingleDoseCollection.TransactionHeaderId,
                            ZingId = AppSettings.ZingDeviceID
                        };
                        // Blocks the UI thread until the service answers. Task.Run keeps the
                        // awaited call off the WinForms synchronization context, so waiting on
                        // Result here does not deadlock the way a direct wait would.
                        CancelDoseDTO cancelDosesDTO = Task.Run(() => OpioPumpServiceWrapper.CancelDose(requestDto)).Result;

                        // A reply for a different transaction header is treated as a failed
                        // cancel. A null reply, or one that matches, falls to the else branch
                        // below.
                        if (cancelDosesDTO != null && cancelDosesDTO.TransactionHdrId != opioMappedSingleDoseCollection.TransactionHeaderId)
                        {
                            if (MessageBox.Show("An error was encountered when attempting to cancel the dose. Zing may not be tracking this dose anymore or an error could have occurred while the message was in transit. Would you like to close the Pump Dispense screen? Press No if you'd like to try to cancel again.", "Zing Cancel Error", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                e.Cancel = false;
                            }
                            else
                            {
                                // Clearing FormClose keeps the form open and lets the user press
                                // Cancel again to resend the request.
                                e.Cancel = true;
                                FormClose = false;
                            }
                        }
                        else
                        {
                            // On a matching or null reply the close is still held back, so the
                            // form stays open after the request is sent and the label above keeps
                            // showing the pending status.
                            e.Cancel = true;
                        }
                    }
                    else if (AppSettings.ZingMode == "Batch Takeouts" && !opioDosingCanceled)
                    {
                        e.Cancel = false;
                        FormClose = true;
                        opioDosingCanceled = true;
                    }
                }
                else
                {
                    // While FormClose is false every close attempt is refused, so only code that
                    // sets FormClose can let the dialog end.
                    e.Cancel = true;
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                Tortara.Framework.Common.Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
        }
        /// <summary>
        /// MainSDIForm - sets the parent form for this window
        /// </summary>
        protected MainForm MainSDIForm
        {
            get
            {
                return _mainForm;
            }
            set
            {
                _mainForm = value;
            }
        }
        /// <summary>
        /// PatientSignature - Get/Set the patient signature.  Used to include signature on label print
        /// </summary>
        public string PatientSignature
        {
            get
            {
                return msSignature;
            }
            set
            {
                msSignature = value;
            }
        }
        /// <summary>
        /// SignatureImage - return the signature image so it can be passed back to calling form
        /// </summary>
        public System.Drawing.Image SignatureImage
        {
            get
            {
                return mSignatureImage;
            }
            set
            {
                mSignatureImage = value;
            }
        }
        /// <summary>
        /// ButtonPressed - Allow us to see if the user has pressed ok or cancel
        /// </summary>
        public DialogResult ButtonPressed
        {
            get
            {
                return meButtonPressed;
            }
            set
            {
                meButtonPressed = value;
            }
        }

        //BULK BOTTLE STUFF
        public BulkBottleInfoCollection SourceBottleCollection { get; set; } //Bottles available for filling doses
        public BulkBottleInfo CurrentWorkingBottle { get; set; } //Current bottle we are filling doses from

        //EYE FAULT STUFF
        public bool HasEyeFault
        {
            get
            {
                return hasEyeFault;
            }
            set
            {
                hasEyeFault = value;
            }
        }
        public int MaxBottlesAllowed { get; set; }

        /// <summary>
        /// btnCancel_Click - close the form without saving
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string ProcName = "btnCancel_Click";

            try
            {
                // Close runs the PumpDispense_Cancel handler synchronously, so FormClose and
                // opioDosingCanceled already reflect its decision when the check below runs.
                this.Close();

                //Opio Zing
                if (FormClose && AppSettings.ZingMode == "Batch Takeouts")
                {
                    OnBatchTakeoutCanceled(new System.ComponentModel.CancelEventArgs());
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
        }

        /// <summary>
        /// Shows the dialog modally and returns OK only when the user finishes. Everything else is
        /// reported as Cancel by the close handler. poSingleDoses must hold at least one dose,
        /// because CreateOpumpObjects reads its first entry.
        /// </summary>
        public DialogResult Display(PumpInfo poPumpInfo, Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection poSingleDoses, bool pbAllowSkippedDoses, bool pbCaptureSignature, SdiForm SDIForm, BulkBottleInfoCollection sourceBottles, bool allowSelectBottle, int maxBottlesAllowed, params string[] arguments)
        {
            string ProcName = "Display";

            // These three are assigned before the try block, so CreateOpumpObjects can read
            // oSingleDoses even if a later step fails.
            this.oPumpInfo = poPumpInfo;
            this.oSingleDoses = poSingleDoses;
            this.mbAllowSkippedDoses = pbAllowSkippedDoses;
            try
            {
                AllowSelectBottle = allowSelectBottle;
                MaxBottlesAllowed = maxBottlesAllowed;

                this.MainSDIForm = (MainForm)SDIForm;
                // MainSDIForm must be set first, because the pump constructors take their server,
                // user and machine from it.
                CreateOpumpObjects();
                ctCodeTables = MainSDIForm.appObject.CodeTables;

                // Works on a clone, so bottle changes made while dosing are not written into the
                // caller's collection.
                SourceBottleCollection = (BulkBottleInfoCollection)sourceBottles.Clone();
                if (SourceBottleCollection.Count > 0)
                {
                    CurrentWorkingBottle = SourceBottleCollection[0]; //We always start with the first bottle in the list
                }
                else
                {
                    // With no source bottles an empty bottle is used, so CurrentWorkingBottle is
                    // never null.
                    CurrentWorkingBottle = new BulkBottleInfo();
                }
                TotalDispensedFromCurrentBottle = 0;
                if (!mbAllowSkippedDoses)
                {
                    this.btnSkipDosePumping.Visible = false;
                }
                bUseSigPad = pbCaptureSignature;
                if (bUseSigPad)
                {
                    // Shows at most the first two earlier signatures for the current patient, for
                    // comparison.
                    System.Collections.Generic.List<Image> prevImages = Solsalio.Common.Common.LoadPreviousSignatureImages(MainSDIForm.Server, Enumerators.ImageTypes.SignatureImage, MainSDIForm.CurrentPatientID, true);
                    if (prevImages.Count > 0)
                    {
                        prevSig1.Image = prevImages[0];
                    }
                    if (prevImages.Count > 1)
                    {
                        prevSig2.Image = prevImages[1];
                    }
                }

                bUsePump2 = AppSettings.UsePump2;
                if (pbCaptureSignature)
                {
                    //IF WE PASS IN ARGS, THEN USE THOSE AS THE TEXT FOR THE SIG LINES
                    switch (arguments.Length)
                    {
                        case 1:
                            sLine1 = arguments[0].ToString();
                            break;
                        case 2:
                            sLine1 = arguments[0].ToString();
                            sLine2 = arguments[1].ToString();
                            break;
                        case 3:
                            sLine1 = arguments[0].ToString();
                            sLine2 = arguments[1].ToString();
                            sLine3 = arguments[2].ToString();
                            break;
                        case 4:
                            sLine1 = arguments[0].ToString();
                            sLine2 = arguments[1].ToString();
                            sLine3 = arguments[2].ToString();
                            sSignatureLine = arguments[3].ToString();
                            break;
                    }

                    sigPadManagement = new SigPadManagement(sLine1, sLine2, sLine3, sSignatureLine, AppSettings.SigPadType);
                    sigPadManagement.CaptureJustifyMode = MainSDIForm.appObject.Preferences.GetIntPreference("TopazJustifyModePumpDisp");
                    // Types 1 and 2 select different pad init calls. Any unknown type is set up
                    // the same way as type 1.
                    switch (AppSettings.SigPadType)
                    {
                        case 1:
                            sigPadManagement.InitializeLCDSignaturePad(SigPlusNET);
                            sigPadManagement.InitLCDForm(SigPlusNET);
                            lblSignal.BackColor = Color.Red;
                            break;
                        case 2:
                            sigPadManagement.InitializeBasicSigPad(SigPlusNET);
                            sigPadManagement.InitBasicPadForm(SigPlusNET);
                            lblSignal.BackColor = Color.Red;
                            break;
                        case 3:
                            //1x5 pads.  No classes for these tabletpc devices so we just call init methods
                            sigPadManagement.Initialize1x5LCDBSBPad(SigPlusNET);
                            break;
                        default:
                            sigPadManagement.InitializeLCDSignaturePad(SigPlusNET);
                            sigPadManagement.InitLCDForm(SigPlusNET);
                            lblSignal.BackColor = Color.Red;
                            break;
                    }

                    // The timer is enabled only when a signature is captured.
                    Timer.Enabled = true;
                }
                else
                {
                    pnlSignature.Visible = false;
                }

                InitForm();
                //Bubble Sensing
                grdDetails.Enabled = false;
                // Blocks until the form closes. ButtonPressed has been set by then, either by
                // btnFinished_Click or by the close handler.
                ShowDialog();
                return ButtonPressed;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
        }

        private void CreateOpumpObjects()
        {
            string ProcName = "CreateOpumpObjects";
            try
            {
                //ThermoFisher uses the pump number passed in to address the add on boards.
                //AS of 4/25/12 we have to set it here because we don't know if we are dosing with Pump1 OR Pump2 until we open the dosing
                //window. So we set it here in the constructor. 

                //get the current de's being pulled....
                //we can make up our own rule e.g. if primary dose type = 'IN' then pressues pump 1 

                int iPumpToSet = 1;
                if (oSingleDoses[0].DrugTypeId == AppSettings.Pump1DrugTypeId && oSingleDoses[0].PrimaryDoseTypeId == AppSettings.Pump1DoseTypeId)
                {
                    iPumpToSet = 1;
                }
                else if (oSingleDoses[0].DrugTypeId == AppSettings.Pump2DrugTypeId && oSingleDoses[0].PrimaryDoseTypeId == AppSettings.Pump2DoseTypeId)
                {
                    iPumpToSet = 2;
                }

                // Every supported pump type is created here, whichever one is configured.
                oIvekPump = new IVEKPump(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                oSciLogPump = new SciLogPump(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                oWatsonMarlowPump = new WatsonMarlowPump(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                oIvekAccuvertPump = new IVEKAccuvert(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                oThermoFisher = new ThermoFLite(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                // The pump number is passed only to ThermoFLite, and only after it has been
                // constructed.
                oThermoFisher.SetPumpNumber(iPumpToSet);
                oImeasurePump = new IMeasure(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
                oOpioZingPump = new OpioZingPump(MainSDIForm.Server, MainSDIForm.appObject.UserID, MainSDIForm.appObject.MachineName);
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
        }

        /// <summary>
        /// btnFinished_Click - Finsihed with Methadone so return OK
        /// </summary>
        private void btnFinished_Click(object sender, EventArgs e)
        {
            string ProcName = "btnFinished_Click";
            try
            {
                // Reconciliation runs before the skip warning, so it runs even if the user then
                // cancels.
                if (AppSettings.AccuvertZeroTransferMode)
                {
                    DoAutoReconcile();
                }

                // The warning appears only when the skipped doses add up to more than zero mg.
                // Skips that all total 0 mg finish without asking.
                if (_skipCount > 0 && _skipMgs > 0)
                {
                    if (MessageBox.Show("You have skipped " + _skipCount.ToString() + " doses totaling " + _skipMgs.ToString() + " mgs.  These doses WILL be taken out of inventory and shown on the patients dosing history.  \n\nPress OK to continue or Cancel to stop this dosing operation.", "Attention!", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        // Choosing Cancel still closes the form, but the caller receives Cancel.
                        ButtonPressed = DialogResult.Cancel;
                        Close();
                    }
                    else
                    {
                        ButtonPressed = DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    ButtonPressed = DialogResult.OK;
                    Close();
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
        }
        /// <summary>
        /// btnAbort_Click() - abort the current dose.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            string ProcName = "btnAbort_Click()";
            try
            {
                AbortDose();
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
        }

        /// <summary>
        /// btnSkipDosePumping_Click - Skip the currently selected dose, do not pump this dose
        /// </summary>
        private void btnSkipDosePumping_Click(object sender, EventArgs e)
        {
            string ProcName = "btnSkipDosePumping_Click";
            try
            {
                if (grdDetails.SelectedRows.Count > 0)
                {
                    // Both buttons are disabled before the skip, and SkipDose turns them back on
                    // based on whether all doses are done.
                    btnSkipDosePumping.Enabled = false;
                    btnPumpDose.Enabled = false;
                    SkipDose();
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
        }
        /// <summary>
        /// btnPumpDose_Click - call pumpdose
        /// </summary>
        private void btnPumpDose_Click(object sender, EventArgs e)
        {
            string ProcName = "btnPumpDose_Click";
            try
            {
                if (grdDetails.SelectedRows.Count > 0)
                {
                    this.Cursor = Cursors.WaitCursor;
                    btnPumpDose.Enabled = false;
                    btnSkipDosePumping.Enabled = false;
                    btnCancel.Enabled = false;
                    //Bubble sensing button stuff
                    btnBubbleClear.Enabled = false;
                    btnClearFault.Enabled = false;

                    //Opio Zing
                    if (oIPump is OpioZingPump && AppSettings.ZingIsConfigured && AppSettings.ZingMode == "All Doses")
                    {
                        OpioPumpDose(_originProgramArea);
                    }
                    else
                    {
                        PumpDose();
                    }
                }
                // Sits inside the try, so on an exception the wait cursor is not reset here. The
                // catch blocks below only re-enable the buttons.
                this.Cursor = Cursors.Default;
            }
            catch (TortaraException err)
            {
                //Turn back on for flags if they screwed up bag calibration
                btnPumpDose.Enabled = true;
                btnSkipDosePumping.Enabled = true;
                btnCancel.Enabled = true;
                //Bubble sensing button stuff
                btnBubbleClear.Enabled = true;
                btnClearFault.Enabled = true;

                err.CallStack.Push(CLASS_NAME, ProcName);
                Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                //Turn back on for flags if they screwed up bag calibration
                btnPumpDose.Enabled = true;
                btnSkipDosePumping.Enabled = true;
                btnCancel.Enabled = true;
                //Bubble sensing button stuff
                btnBubbleClear.Enabled = true;
                btnClearFault.Enabled = true;
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
            catch (Exception err)
            {
                //Turn back on for flags if they screwed up bag calibration
                btnPumpDose.Enabled = true;
                btnSkipDosePumping.Enabled = true;
                btnCancel.Enabled = true;
                //Bubble sensing button stuff
                btnBubbleClear.Enabled = true;
                btnClearFault.Enabled = true;
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
        }
        /// <summary>
        /// SkipDose - Skip the currently selected dose.
        /// </summary>
        private void SkipDose()
        {
            string ProcName = "SkipDose";
            int iTempCurrent;
            //preserve the value of the current cell
            iTempCurrent = cm.Position;
            try
            {
                // This only exits when the row is past the end. A value equal to Count still
                // reaches the indexer below and throws.
                if (iCurrentRow > grdDetails.DataRows.Count)
                {
                    return;
                }
                grdDetails.DataRows[iCurrentRow].Cells["Status"].Value = "Skipped";
                // On the last row, selection stays in place. Otherwise it moves to the next row.
                if (iCurrentRow == grdDetails.DataRows.Count - 1)
                {
                    GetDoseDetail(iCurrentRow);
                }
                else
                {
                    GetDoseDetail(iCurrentRow + 1);
                }
                _skipCount++;
                // DoseAmount goes through Convert.ToInt32, which rounds fractional amounts to the
                // nearest even integer. For example, 2.5 becomes 2.
                _skipMgs += System.Convert.ToInt32(grdDetails.DataRows[iTempCurrent].Cells["DoseAmount"].Value);
                if (IsFinished())
                {
                    btnFinished.Enabled = true;
                    btnPumpDose.Enabled = false;
                    btnSkipDosePumping.Enabled = false;
                    btnFinished.Focus();
                    btnCancel.Enabled = true;

                }
                else
                {
                    btnPumpDose.Enabled = true;
                    btnSkipDosePumping.Enabled = true;
                    btnCancel.Enabled = true;
                    btnPumpDose.Focus();
                }

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
        }
        /// <summary>
        /// GetDoseDetail - Get the current dose detail
        /// </summary>
        private void GetDoseDetail(int pCurrentRow)
        {
            string ProcName = "GetDoseDetail()";
            string tempString;
            try
            {
                // Out-of-range rows are ignored, so moving past the last dose changes nothing.
                if (pCurrentRow > grdDetails.DataRows.Count - 1)
                {
                    return;
                }

                grdDetails.SelectedRows.Clear();
                grdDetails.SelectedRows.Add(grdDetails.DataRows[pCurrentRow]);
                iCurrentRow = pCurrentRow;
                // Setting cm.Position also fires cm_PositionChanged, which selects the same row
                // again.
                cm.Position = iCurrentRow;
                // The counter is one-based. For example, row index 0 of 5 reads "1 of 5".
                lblPumpDose.Text = System.Convert.ToString(pCurrentRow + 1) + " of " + NumberofDoses;
                UpdateProgressBar();
                tempString = System.Convert.ToString(grdDetails.DataRows[iCurrentRow].Cells["Status"].Value);
                tempString = tempString.ToUpper();
                // The status check is not case-sensitive. Skipped or unset doses stay pumpable, so
                // a skipped dose can still be pumped later.
                if (tempString == "DISPENSED" || tempString == "ABORTED")
                {
                    btnPumpDose.Enabled = false;
                    btnSkipDosePumping.Enabled = false;
                }
                else
                {
                    btnPumpDose.Enabled = true;
                    btnSkipDosePumping.Enabled = true;
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
        }
        private void cm_PositionChanged(object sender, EventArgs e)
        {
            string ProcName = "cm_PositionChanged()";
            try
            {
                // Checks the bounds because the currency manager can report -1 or a stale position
                // while the list is empty or changing.
                if (cm.Position >= 0 && grdDetails.DataRows.Count > 0 && cm.Position < grdDetails.DataRows.Count)
                {
                    grdDetails.SelectedRows.Clear();
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[cm.Position]);
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                Tortara.Framework.Common.Error.Show(err);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, ProcName, err));
            }
        }
        /// <summary>
        /// UpdateProgressBar - Update the value of the progress bar
        /// </summary>
        private void UpdateProgressBar()
        {
            string ProcName = "UpdateProgressBar";
            int iNumber;
            try
            {
                if (grdDetails.DataRows.Count > 0)
                {
                    iNumber = NumberProcessed();
                    // Integer division truncates the percentage. For example, 2 of 3 processed
                    // shows 66.
                    pbPumpProgress.Value = iNumber * 100 / grdDetails.DataRows.Count;
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
        }
        /// <summary>
        /// NumberProcessed - return the number of doses that have been processed
        /// </summary>
        private int NumberProcessed()
        {
            string ProcName = "NumberProcessed";
            int i;
            string sTemp;
            int iNumber = 0;
            try
            {
                for (i = 0; i < grdDetails.DataRows.Count; i++)
                {
                    sTemp = System.Convert.ToString(grdDetails.DataRows[i].Cells["Status"].Value);
                    // A row counts as processed when its status is neither empty nor "0". This
                    // covers dispensed, skipped and aborted rows alike.
                    if (sTemp.Length > 0)
                    {
                        if (sTemp != "0")
                        {
                            iNumber++;
                        }
                    }
                }

                return iNumber;

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, ProcName);
                throw err;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, ProcName, err);
            }
        }
    }
}

/*
 * Shows a fingerprint capture window that reads one finger from a DigitalPersona reader and either
 * identifies the matching client or verifies a given client through the biometrics web service.
 * Loading the form creates the capture operation with the form as its event handler and starts
 * capture; each completed sample arrives in OnComplete, which hands it to Process to draw the
 * image, extract features and call the server. The outcome is left in IdentifiedPatientID,
 * VerifyResultDTO and the dialog results, and closing the window, by the Close button or
 * otherwise, stops capture. Helper methods rethrow failures as TortaraException, while event
 * handlers show them to the user instead of letting them escape.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Biometrics;
using DPFP;
using DPFP.Capture;
using DPFP.Processing;
using DPFP.Verification;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Biometrics.DTOs;
using System.Windows.Forms;

namespace Tortara.Framework.Biometrics
{
    /// <summary>
    /// Acts as its own capture event handler, so reader callbacks land on this form's OnComplete
    /// and on the other interface methods, which do nothing.
    /// </summary>
    public class DigitalPersonaFingerIdentify : BaseFingerIdentify, DPFP.Capture.EventHandler, IDisposable
    {
        #region Member Variables
        /// <summary>
        /// Class name pushed onto TortaraException call stacks together with each method's
        /// methodName constant.
        /// </summary>
        private const string CLASS_NAME = "DigitalPersonaFingerIdentify";
        private int _clientID;
        private int _clientTypeID;

        private bool btnCancelUsed = false;

        /// <summary>
        /// Created in Init and released in Dispose, where its event handler is detached first;
        /// Start and Stop do nothing while it is null.
        /// </summary>
        private DPFP.Capture.Capture Capturer;
        private System.Windows.Forms.GroupBox groupBox2;
        private Tortara.Framework.Controls.NPictureBox nPictureBox1;
        private Tortara.Framework.Controls.NLabel lblWaiting;
        private Tortara.Framework.Controls.NButton btnClose;

        private DPFP.Template Template;
        private DPFP.Verification.Verification Verificator;

        /// <summary>
        /// Chooses the Process path: Verify checks one known client, any other value searches for a
        /// matching client by client type.
        /// </summary>
        private FingerprintSearchMode mode;

        /// <summary>
        /// Client checked in Verify mode; after a verify it also becomes IdentifiedPatientID, and a
        /// value of 0 makes closing the form record a skipped result.
        /// </summary>
        private int ClientIDForVerification;
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless delegate used to pass anonymous blocks to Invoke.
        /// </summary>
        private delegate void Function();

        /// <summary>
        /// Client type sent with every server call; OnComplete passes it to Process.
        /// </summary>
        public int ClientTypeID { get; set; }

        /// <summary>
        /// Result of the Verify call, or a Skipped result when the session is cancelled; in
        /// Identify mode it stays null unless the Close button is pressed.
        /// </summary>
        public BiometricDTO VerifyResultDTO { get; set; }
        #endregion

        /// <summary>
        /// Server address handed unchanged to each biometrics service call.
        /// </summary>
        private string _server = "";
        /// <summary>
        /// With the defaults the form identifies; in Verify mode client_id_for_verification names
        /// the client checked, and leaving it 0 makes every close record a skipped result.
        /// </summary>
        public DigitalPersonaFingerIdentify(string server, int clientTypeID, FingerprintSearchMode modeToUse = FingerprintSearchMode.Identify, int client_id_for_verification = 0)
        {
            InitializeComponent();
            // FormClosing is wired here rather than in InitializeComponent; Dispose removes it
            // along with the handlers wired by the designer code.
            this.FormClosing += DigitalPersonaFingerIdentify_FormClosing;
            _server = server;
            ClientIDForVerification = client_id_for_verification;
            mode = modeToUse;
            ClientTypeID = clientTypeID;
            if (modeToUse == FingerprintSearchMode.Verify)
            {
                this.Text = "Fingerprint Verification";
            }
        }


        /// <summary>
        /// Failures here are shown to the user and not rethrown, so the close goes ahead.
        /// </summary>
        private void DigitalPersonaFingerIdentify_FormClosing(object sender, FormClosingEventArgs e)
        {
            const string methodName = "DigitalPersonaFingerIdentify_FormClosing";
            try
            {
                // A verify with no client ID counts as skipped whenever the form closes, even
                // after Process has stored a verify result and closed it; with a client set,
                // closing leaves the results untouched.
                if (mode == FingerprintSearchMode.Verify && ClientIDForVerification == 0)
                {
                    SetupForCloseCancel();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                // Exception handling used throughout: a TortaraException gets this class and
                // method pushed onto its call stack, while SQL and other exceptions are wrapped in
                // a new TortaraException.
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, exc));
            }
        }

        #region Private Methods
        /// <summary>
        /// Builds the picture box, red status label and Close button inside one group box, and
        /// hooks Load to start capture and FormClosed to stop it.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.nPictureBox1 = new Tortara.Framework.Controls.NPictureBox();
            this.lblWaiting = new Tortara.Framework.Controls.NLabel();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnClose);
            this.groupBox2.Controls.Add(this.nPictureBox1);
            this.groupBox2.Controls.Add(this.lblWaiting);
            this.groupBox2.Location = new System.Drawing.Point(12, 1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(318, 408);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Finger Image";
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.NullButton;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(235, 379);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // nPictureBox1
            // 
            this.nPictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.nPictureBox1.Location = new System.Drawing.Point(7, 14);
            this.nPictureBox1.Name = "nPictureBox1";
            this.nPictureBox1.Size = new System.Drawing.Size(303, 342);
            this.nPictureBox1.TabIndex = 3;
            this.nPictureBox1.TabStop = false;
            // 
            // lblWaiting
            // 
            this.lblWaiting.AssociatedLabel = null;
            this.lblWaiting.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWaiting.ForeColor = System.Drawing.Color.Red;
            this.lblWaiting.IsDataLabel = false;
            this.lblWaiting.Location = new System.Drawing.Point(6, 359);
            this.lblWaiting.Name = "lblWaiting";
            this.lblWaiting.Required = false;
            this.lblWaiting.Size = new System.Drawing.Size(223, 46);
            this.lblWaiting.TabIndex = 5;
            // 
            // DigitalPersonaFingerIdentify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(339, 421);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DigitalPersonaFingerIdentify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.MSFingerIdentify_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DigitalPersonaFingerIdentify_FormClosed);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nPictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Init must run before Start because Start needs the Capturer that Init creates; without
        /// it Start silently does nothing.
        /// </summary>
        private void MSFingerIdentify_Load(object sender, EventArgs e)
        {
            const string methodName = "MSFingerIdentify_Load";

            try
            {
                Init();
                Start();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, exc));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            const string methodName = "btnClose_Click";

            try
            {
                // Records the cancel outcome before closing, so FormClosing and the caller see it;
                // only LogicalButtonResult is set here, not the form's DialogResult.
                SetupForCloseCancel();
                this.Close();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, exc));
            }
        }

        /// <summary>
        /// Marks the session as cancelled: LogicalButtonResult becomes Cancel and VerifyResultDTO
        /// is replaced with a Skipped result, discarding any earlier verify result.
        /// </summary>
        private void SetupForCloseCancel()
        {
            const string methodName = "SetupForCloseCancel";
            try
            {
                logicalButtonResult = System.Windows.Forms.DialogResult.Cancel;
                VerifyResultDTO = new BiometricDTO()
                {
                    bioverifyResult = CommonEnumerators.BioverifyResult.Skipped
                };
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Replaces the shown image through Invoke, which waits until the UI thread has done it,
        /// disposing the previous bitmap first; the copy is scaled to the picture box, so any
        /// sample is shown at 303 by 342 pixels.
        /// </summary>
        private void DrawPicture(Bitmap bitmap)
        {
            const string methodName = "DrawPicture";
            try
            {
                this.Invoke(new Function(delegate ()
                {
                    if (nPictureBox1.Image != null)
                    {
                        nPictureBox1.Image.Dispose();
                        nPictureBox1.Image = null;
                    }
                    nPictureBox1.Image = new Bitmap(bitmap, nPictureBox1.Size);
                }
                ));
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Shows message in the red status label and plays the Asterisk sound, through Invoke so it
        /// runs on the form's thread; the text stays until another message replaces it.
        /// </summary>
        private void SetSpecialMessageText(string message)
        {
            const string methodName = "SetSpecialMessageText";
            try
            {
                this.Invoke(new Function(delegate ()
                {
                    lblWaiting.Text = message;
                    System.Media.SystemSounds.Asterisk.Play();
                }
                ));
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
        }
        #endregion
        #region DigitalPersona UareU
        /// <summary>
        /// Convert the captured sample into .Net Framework Bitmap to draw on picture box
        /// </summary>
        /// <param name="Sample"></param>
        /// <returns></returns>
        protected Bitmap ConvertSampleToBitmap(DPFP.Sample Sample)
        {
            const string methodName = "ConvertSampleToBitmap";
            try
            {

                DPFP.Capture.SampleConversion Convertor = new DPFP.Capture.SampleConversion();  // Create a sample convertor.
                Bitmap bitmap = null;
                // ConvertToPicture assigns the bitmap through the ref parameter; it is returned
                // unscaled and DrawPicture resizes it.
                Convertor.ConvertToPicture(Sample, ref bitmap);
                return bitmap;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Process the captured sample and create a feature set for the given purpose
        /// </summary>
        /// <param name="Sample"></param>
        /// <returns></returns>
        protected DPFP.FeatureSet ExtractFeatures(DPFP.Sample Sample, DPFP.Processing.DataPurpose Purpose)
        {
            const string methodName = "ExtractFeatures";
            try
            {
                DPFP.Processing.FeatureExtraction Extractor = new DPFP.Processing.FeatureExtraction();  // Create a feature extractor
                DPFP.Capture.CaptureFeedback feedback = DPFP.Capture.CaptureFeedback.None;
                DPFP.FeatureSet features = new DPFP.FeatureSet();
                Extractor.CreateFeatureSet(Sample, Purpose, ref feedback, ref features);
                // Only Good feedback yields features; any other feedback returns null, which
                // Process treats as nothing to send to the server.
                if (feedback == DPFP.Capture.CaptureFeedback.Good)
                {
                    return features;
                }
                else
                {
                    return null;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Begins capture on the reader; StartCapture failures are swallowed, so a failed start
        /// leaves the form open with no error shown.
        /// </summary>
        protected void Start()
        {
            const string methodName = "Start()";
            try
            {
                if (Capturer != null)
                {
                    try
                    {
                        Capturer.StartCapture();
                    }
                    catch
                    {
                        // this is ok, sometimes it conflicts with other operations, ok
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Called from FormClosed; failures from StopCapture or from re-enabling the Close button
        /// are swallowed by the inner catch.
        /// </summary>
        protected void Stop()
        {
            const string methodName = "Stop";
            try
            {
                if (Capturer != null)
                {
                    try
                    {
                        Capturer.StopCapture();
                        this.Invoke(new Function(delegate ()
                        {
                            btnClose.Enabled = true;
                        }
                        ));
                    }
                    catch
                    {
                        // didn't start capture, discard
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Handles one completed sample: draws it, extracts verification features, serializes them
        /// and asks the server to verify or identify. A verify result or an identified client
        /// closes the form; no match or a poor sample leaves it open with a message.
        /// </summary>
        protected void Process(DPFP.Sample Sample, int clientTypeID)
        {
            const string methodName = "Process";
            try
            {
                // Draw sample picture
                DrawPicture(ConvertSampleToBitmap(Sample));

                // Inner try separates failures: an AggregateException from a server call is
                // rethrown as an error, anything else becomes the quality message. The wait cursor
                // is queued with BeginInvoke, so Process does not wait for it.
                try
                {                    
                    // Busy Cursor
                    this.BeginInvoke(new Action(delegate ()
                    {
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    }
                    ));
                    
                    // Both modes extract features for the Verification purpose. ExtractFeatures
                    // wraps its own failures in a TortaraException, which the inner catch turns
                    // into the quality message rather than an error dialog.
                    DPFP.FeatureSet features = ExtractFeatures(Sample, DPFP.Processing.DataPurpose.Verification);

                    if (features != null)
                    {
                        // The buffer is sized from features.Size before Serialize fills it through
                        // the ref parameter.
                        byte[] serializedTemplace = new byte[features.Size];
                        features.Serialize(ref serializedTemplace);
                        // Both branches wait on Task.Run(...).Result, so this method blocks until
                        // the server answers, and a failure inside the call arrives wrapped in an
                        // AggregateException.
                        if (mode == FingerprintSearchMode.Verify)
                        {
                            //verify taken fingerprint against the fingerprints stored for the client
                            VerifyResultDTO = Task.Run<BiometricDTO>(() =>
                            {
                                return DigitalPersonaBiometricsServiceWrapper.Verify(
                                    _server,
                                    ClientIDForVerification,
                                    clientTypeID,
                                    serializedTemplace);
                            }).Result;
                            // IdentifiedPatientID is set to the requested client whatever the
                            // server decided, and DialogResult becomes OK on both match and
                            // mismatch; the actual outcome is only in VerifyResultDTO.
                            this.IdentifiedPatientID = ClientIDForVerification;
                            this.Invoke(new Function(delegate ()
                            {
                                this.DialogResult = DialogResult.OK;
                                this.Close();
                            }));
                        }
                        else
                        {
                            // Identify returns the matched client ID, and 0 is treated as no
                            // match.
                            _identPatientID = Task.Run<int>(() =>
                                    {
                                        return DigitalPersonaBiometricsServiceWrapper.Identify(
                                            _server,
                                            serializedTemplace,
                                            clientTypeID);
                                    }).Result;
                            if (_identPatientID == 0)
                            {
                                //bad picture or no match?
                                SetSpecialMessageText("No matching patient found");
                                // Disposes the shown bitmap so the next sample starts from an
                                // empty picture box.
                                this.Invoke(new Function(delegate ()
                                {
                                    if (nPictureBox1.Image != null)
                                    {
                                        nPictureBox1.Image.Dispose();
                                        nPictureBox1.Image = null;
                                    }
                                }));
                            }
                            else
                            {
                                // A non-zero ID closes the form without setting DialogResult; the
                                // caller reads IdentifiedPatientID.
                                this.Invoke(new Function(delegate ()
                                {
                                    this.Close();
                                }));
                            }
                        }
                    }
                }
                catch (AggregateException)
                {
                    // Server call failures arrive wrapped by Task.Result and are passed on to be
                    // shown.
                    throw;
                }
                catch (Exception) // Can't Generate Template
                {
                    // Other failures in extraction end here and do not propagate.
                    SetSpecialMessageText("The captured image is not high enough quality, please try again.");
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                // A rethrown AggregateException from a server call ends here and is wrapped, so
                // OnComplete shows it as an error dialog.
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
            finally
            {
                // Queued after the wait cursor, so the cursor returns to Arrow on every way out of
                // Process, including a failure in DrawPicture before the wait cursor was queued.
                this.BeginInvoke(new Action(delegate ()
                {
                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                }
                ));
            }
        }

        /// <summary>
        /// Creates the capture operation and registers this form for its callbacks; it must run
        /// before Start. Verificator is created here and cleared in Dispose.
        /// </summary>
        protected void Init()
        {
            const string methodName = "Init";
            try
            {
                Capturer = new DPFP.Capture.Capture();				// Create a capture operation.

                if (Capturer != null)
                {
                    // From here on completed samples are delivered to OnComplete.
                    Capturer.EventHandler = this;                    // Subscribe for capturing events.
                }
                else
                {
                    SetSpecialMessageText("Can't initiate capture operation!");
                }

                Verificator = new DPFP.Verification.Verification();		// Create a fingerprint template verificator
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, err);
            }
            catch (Exception exc)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, exc);
            }
        }

        /// <summary>
        /// Entry point for each captured sample; passes the form's ClientTypeID to Process and
        /// shows any failure rather than throwing it back into the capture library.
        /// </summary>
        public void OnComplete(object Capture, string ReaderSerialNumber, DPFP.Sample Sample)
        {
            const string methodName = "OnComplete";
            try
            {
                Process(Sample, ClientTypeID);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, exc));
            }
        }

        /// <summary>
        /// These remaining callbacks are required by the capture event handler interface and do
        /// nothing, so touch, lift, reader connection and quality events give no feedback.
        /// </summary>
        public void OnFingerGone(object Capture, string ReaderSerialNumber)
        {
        }

        public void OnFingerTouch(object Capture, string ReaderSerialNumber)
        {
        }

        public void OnReaderConnect(object Capture, string ReaderSerialNumber)
        {
        }

        public void OnReaderDisconnect(object Capture, string ReaderSerialNumber)
        {
        }

        public void OnSampleQuality(object Capture, string ReaderSerialNumber, DPFP.Capture.CaptureFeedback CaptureFeedback)
        {
        }
        #endregion
        #region IDisposable Implementation

        /// <summary>
        /// Stops capture once the form has closed, whichever way it was closed.
        /// </summary>
        private void DigitalPersonaFingerIdentify_FormClosed(object sender, FormClosedEventArgs e)
        {
            const string methodName = "DigitalPersonaFingerIdentify_FormClosed";

            try
            {
                Stop();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, exc));
            }
        }
        /// <summary>
        /// Releases the shown bitmap and picture box, unhooks all four handlers wired in the
        /// constructor and InitializeComponent, and detaches the capturer before base.Dispose runs.
        /// Failures are shown rather than thrown.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            const string methodName = "Dispose";
            try
            {
                if (nPictureBox1.Image != null)
                {
                    nPictureBox1.Image.Dispose();
                    nPictureBox1.Image = null;
                }
                nPictureBox1.Dispose();
                this.FormClosing -= DigitalPersonaFingerIdentify_FormClosing;
                this.Load -= MSFingerIdentify_Load;
                this.btnClose.Click -= new System.EventHandler(btnClose_Click);
                this.FormClosed -= DigitalPersonaFingerIdentify_FormClosed;

                if (Capturer != null)
                {
                    // Clearing the handler before dropping the reference keeps the capture
                    // operation from calling OnComplete on a disposed form.
                    Capturer.EventHandler = null;
                    Capturer = null;
                }

                if (Verificator != null)
                {
                    Verificator = null;
                }

                base.Dispose(disposing);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException err)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, err));
            }
            catch (Exception exc)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, exc));
            }
        }

        #endregion
    }
}

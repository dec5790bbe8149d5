/*
 * Shows fingerprint samples from a DigitalPersona reader in a picture box and turns each captured
 * sample into serialized verification features for subscribers. A host calls BeginCapture, which
 * builds the capture and verification objects, registers this control as the capture callback and
 * starts capturing; EndCapture or Dispose stops it. Each completed sample arrives in OnComplete,
 * which passes it with ClientTypeID to Process. Process draws the sample, extracts features, and
 * raises BioIdentifyComplete with the serialized bytes, or StatusChanged when extraction fails.
 * Methods wrap errors in TortaraException and push their class and method name; OnComplete shows
 * errors with Error.Show instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DPFP;
using DPFP.Capture;
using DPFP.Processing;
using DPFP.Verification;

using System.Drawing;

using Tortara.Framework.Forms;



using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Microsoft.Data.SqlClient;


namespace Tortara.Framework.Biometrics
{    
    /// <summary>
    /// Implements the DPFP capture callback interface. Init assigns this instance to
    /// Capturer.EventHandler, so reader events reach the methods in the EventHandler Interface
    /// region.
    /// </summary>
    public class DigitalPersonaFingerprintUserControl : UserControl, DPFP.Capture.EventHandler
    {

        #region Class Constants
            
        /// <summary>
        /// Name recorded in TortaraException call stacks. It differs from the type name, so search
        /// logged traces for this string.
        /// </summary>
        private const string CLASS_NAME = "DigitalPersonaFingerIdentify";
        
        #endregion Constants

        #region Fields

        /// <summary>
        /// Fills the control. DrawPicture replaces its image with a copy of each sample, scaled to
        /// the box's current size.
        /// </summary>
        private Tortara.Framework.Controls.NPictureBox nPicFingerImg;
        /// <summary>
        /// Null until BeginCapture runs Init, and set back to null by Dispose. Start and Stop do
        /// nothing while it is null.
        /// </summary>
        private DPFP.Capture.Capture Capturer;
        private DPFP.Template Template;
        private DPFP.Verification.Verification Verificator;

        #endregion Fields

        #region Delegates

        /// <summary>
        /// Parameterless delegate type that lets DrawPicture pass an anonymous method to
        /// Control.Invoke.
        /// </summary>
        private delegate void Function();

        public delegate void OnTemplateEventHandler(DPFP.Template template);

        #endregion

        #region Lifecycle

        public DigitalPersonaFingerprintUserControl()
        {
            InitializeComponent();
        }

        #endregion Lifecycle

        # region Methods

        public event OnTemplateEventHandler OnTemplate;

        public string Server { get; set; }

        /// <summary>
        /// Not read by the control itself beyond OnComplete, which copies it into every
        /// BioIdentityCompleteEventArgs. Set it before capture starts so that each event carries
        /// the intended value.
        /// </summary>
        public int ClientTypeID { get; set; }


        /// <summary>
        /// This event is fired when OnStatusChanged is called.
        /// </summary>
        public event StatusChangedEventHandler StatusChanged;
        public delegate void StatusChangedEventHandler(Object sender, StatusChangedEventArgs e);

        /// <summary>
        /// This event is fired when features are successfully extracted from a fingerprint sample.
        /// </summary>
        public event BioIdentifyCompleteEventHandler BioIdentifyComplete;
        public delegate void BioIdentifyCompleteEventHandler(Object sender, BioIdentityCompleteEventArgs e);

        /// <summary>
        /// This event is raised to notify any subscribers that the current status of fingerprint process
        /// </summary>
        protected virtual void OnStatusChanged(StatusChangedEventArgs e)
        {            
            // Skips raising the event when nothing is subscribed, because invoking a null delegate
            // would throw.
            if (this.StatusChanged != null)
            {
                StatusChanged(this, e);
            }
            
        }/* OnStatusChanged */ 

        /// <summary>
        /// This event is raised to notify any subscribers that the Bio Identity has been changed.
        /// </summary>
        protected virtual void OnBioIdentityCompleteChanged(BioIdentityCompleteEventArgs e)
        {            
            if (this.BioIdentifyComplete  != null)
            {
                BioIdentifyComplete (this, e);
            }
        }/* OnBioIdentityCompleteChanged */


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nPicFingerImg = new Tortara.Framework.Controls.NPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nPicFingerImg)).BeginInit();
            this.SuspendLayout();
            // 
            // nPicFingerImg
            // 
            this.nPicFingerImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nPicFingerImg.Location = new System.Drawing.Point(0, 0);
            this.nPicFingerImg.Name = "nPicFingerImg";
            this.nPicFingerImg.Size = new System.Drawing.Size(150, 150);
            this.nPicFingerImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.nPicFingerImg.TabIndex = 0;
            this.nPicFingerImg.TabStop = false;
            // 
            // DigitalPersonaFingerprintUserControl
            // 
            this.Controls.Add(this.nPicFingerImg);
            this.Name = "DigitalPersonaFingerprintUserControl";
            this.Load += new System.EventHandler(this.DigitalPersonaFingerprintUserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nPicFingerImg)).EndInit();
            this.ResumeLayout(false);

        }

        #region Event Handlers

        /// <summary>
        /// Empty handler; InitializeComponent subscribes it and Dispose unsubscribes it.
        /// </summary>
        private void DigitalPersonaFingerprintUserControl_Load(object sender, EventArgs e)
        {
            
        }

        #endregion Event Handlers

        private void DrawPicture(Bitmap bitmap)
        {
            const string METHOD_NAME = "DrawPicture";
            try
            {
               // Control.Invoke blocks until the control's owning thread has run the delegate.
               // This keeps the image assignment on the UI thread even when Process runs from the
               // reader callback.
               this.Invoke(new Function(delegate()
                {                                            
                    // Creates a scaled copy at the box's size, for example 150x150 with the
                    // designer size, whatever the sample's own dimensions.
                    nPicFingerImg.Image = new Bitmap(bitmap, nPicFingerImg.Size);
                }));
            }
            catch (TortaraException ex)
            {
                // Same pattern in every method: a TortaraException gets this class and method
                // pushed onto its call stack and is rethrown. SqlException and any other exception
                // are wrapped in a new TortaraException with an empty message.
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* DrawPicture */

        protected Bitmap ConvertSampleToBitmap(DPFP.Sample Sample)
        {            
            const string METHOD_NAME = "ConvertSampleToBitmap";
            try
            {
                DPFP.Capture.SampleConversion Convertor = new DPFP.Capture.SampleConversion();
                Bitmap bitmap = null;
                // The conversion fills the bitmap through the ref parameter, starting from null.
                Convertor.ConvertToPicture(Sample, ref bitmap);
                return bitmap;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* ConvertSampleToBitmap */


        protected FeatureSet ExtractFeatures(DPFP.Sample Sample, DataPurpose Purpose)
        {            
            const string METHOD_NAME = "ExtractFeatures";
            try                        
            {
                DPFP.Processing.FeatureExtraction Extractor = new DPFP.Processing.FeatureExtraction();
                CaptureFeedback feedback = CaptureFeedback.None;
                DPFP.FeatureSet features = new DPFP.FeatureSet();
                // Fills both the feedback value and the feature set through ref parameters.
                Extractor.CreateFeatureSet(Sample, Purpose, ref feedback, ref features);

                // Only Good feedback yields features. Any other feedback returns null, and Process
                // then raises no event for that sample.
                if (feedback == CaptureFeedback.Good)
                {                    
                    return features;
                }
                else
                {
                    return null;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* ExtractFeatures */

        public void BeginCapture()
        {
            const string METHOD_NAME = "BeginCapture";
            try
            {
                // Init must run first because Start needs Capturer. Each call builds a new capture
                // object and replaces the previous reference.
                Init();
                Start();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* BeginCapture */

        public void EndCapture()
        {
            const string METHOD_NAME = "EndCapture";
            try
            {
                // Delegates to Stop, which does nothing if capture was never begun.
                Stop();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }    
            
        }/* EndCapture */

        public int IdentifiedClientID = 0;
       

        #region private methods

        protected void Start()
        {
            const string METHOD_NAME = "Start()";
            try
            {
                // No-op while Capturer is null, for example when Init could not create the capture
                // object.
                if (Capturer != null)
                {
                    // Any exception from StartCapture is discarded here. The outer handlers never
                    // see it, and BeginCapture returns normally.
                    try
                    {
                        Capturer.StartCapture();
                    }
                    catch { }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* Start */

        /// <summary>
        /// Public and also called from EndCapture and Dispose. Exceptions from StopCapture are
        /// discarded the same way as in Start.
        /// </summary>
        public void Stop()
        {
            const string METHOD_NAME = "Stop";
            try
            {
                if (Capturer != null)
                {
                    try
                    {
                        Capturer.StopCapture();
                    }
                    catch { }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* Stop */

        protected void Init()
        {
            const string METHOD_NAME = "Init";
            try
            {
                // Any exception inside this inner block is discarded. If the capture constructor
                // throws, Capturer keeps its previous value, which is null on the first call, and
                // Start then does nothing.
                try
                {
                    Capturer = new DPFP.Capture.Capture();

                    if (Capturer != null)
                    {
                        // Routes OnComplete and the other reader callbacks on the capture object
                        // to this control.
                        Capturer.EventHandler = this;
                    }
                    else
                    {
                        OnStatusChanged(new StatusChangedEventArgs { Status = "Can't initiate capture operation!" });
                    }

                    Verificator = new DPFP.Verification.Verification();
                }
                catch { }
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* Init */
        
        /// <summary>
        /// Draws the sample first and then extracts features, so the displayed image updates even
        /// for a sample whose features are rejected.
        /// </summary>
        protected void Process(DPFP.Sample Sample, int clientTypeID)
        {
            const string METHOD_NAME = "Process";
            try
            {                                
                DrawPicture(ConvertSampleToBitmap(Sample));
                
                // A throw from extraction or serialization is turned into a StatusChanged message
                // rather than propagated. A null feature set, meaning feedback was not Good,
                // raises nothing at all.
                try
                {
                    FeatureSet features = ExtractFeatures(Sample, DPFP.Processing.DataPurpose.Verification);
                    
                    if (features != null)
                    {
                        // The buffer is sized from features.Size, and Serialize fills it through
                        // the ref parameter.
                        byte[] Bytes = new byte[features.Size];
                        features.Serialize(ref Bytes);

                        // Subscribers receive the client type passed in and the serialized feature
                        // bytes, not the bitmap.
                        OnBioIdentityCompleteChanged(new BioIdentityCompleteEventArgs { ClientTypeID = clientTypeID, FingerArray = Bytes });
                    }
                }
                catch
                {
                    OnStatusChanged(new StatusChangedEventArgs { Status = "The captured image is not high enough quality, please try again." });
                }
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* Process */

        #endregion private methods


        #region EventHandler Interface

        /// <summary>
        /// Called by the capture object when a sample is complete. The capture object is the
        /// caller, so errors are shown with Error.Show instead of being thrown back to it.
        /// </summary>
        public void OnComplete(object Capture, string ReaderSerialNumber, DPFP.Sample Sample)
        {
            const string METHOD_NAME = "OnComplete";
            try
            {
                Process(Sample, ClientTypeID);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex));
            }            
            
        }/* OnComplete */

        /// <summary>
        /// Empty, like the remaining callbacks below; they exist only to satisfy the capture
        /// interface.
        /// </summary>
        public void OnFingerGone(object Capture, string ReaderSerialNumber)
        {
        }/* OnFingerGone */

        public void OnFingerTouch(object Capture, string ReaderSerialNumber)
        {
        }/* OnFingerTouch */

        public void OnReaderConnect(object Capture, string ReaderSerialNumber)
        {
        }/* OnReaderConnect */

        public void OnReaderDisconnect(object Capture, string ReaderSerialNumber)
        {
        }/* OnReaderDisconnect */

        /// <summary>
        /// Quality feedback is ignored here; ExtractFeatures checks it per sample instead.
        /// </summary>
        public void OnSampleQuality(object Capture, string ReaderSerialNumber, DPFP.Capture.CaptureFeedback CaptureFeedback)
        {
        }/* OnSampleQuality */

        #endregion EventHandler Interface

        #region Dispose

        /// <summary>
        /// Runs the same steps whatever the value of disposing. It stops capture, releases the
        /// displayed image and picture box, unsubscribes Load, detaches from the capturer, and
        /// finally calls base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            const string METHOD_NAME = "Dispose";
            try
            {                
                // Stopping first ends capture before the control and its picture box are torn down
                // below.
                Stop();

                // The image is disposed and then cleared, so the picture box no longer references
                // a disposed bitmap before it is itself disposed.
                if (nPicFingerImg.Image != null)
                {
                    nPicFingerImg.Image.Dispose();
                    nPicFingerImg.Image = null;
                }

                nPicFingerImg.Dispose();

                this.Load -= new global::System.EventHandler(this.DigitalPersonaFingerprintUserControl_Load);

                if (this.Capturer != null)
                {
                    // Clearing EventHandler before dropping the reference means the capture object
                    // no longer holds this control as its callback target.
                    Capturer.EventHandler = null;
                    Capturer = null;
                }

                if (Verificator != null)
                {
                    Verificator = null;
                }

                base.Dispose(disposing);

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", DigitalPersonaFingerprintUserControl.CLASS_NAME, METHOD_NAME, ex);
            }            
            
        }/* Dispose */


        #endregion Dispose

        #endregion Methods

    }/* DigitalPersonaFingerprintUserControl */
}

/*
 * Shows a modal dialog that captures a signature from a pad through the SigPlusNET control, next
 * to up to three earlier signature images. Display reads the caller's arguments, sets the prompt
 * lines, builds a SigPadManagement helper for the chosen pad type and initializes the pad, then
 * blocks in ShowDialog. While the dialog is open, a 300 ms timer polls the helper until the pad
 * reports ready. Accept hands the capture to the helper and copies its text and image into this
 * form when it succeeds. Closing the form runs the Closing handler, which resets the pad and
 * settles ButtonPressed to Yes or No for the caller to read along with Signature and
 * SignatureImage.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Tortara.Framework.Forms
{
    /// <summary>
    /// One instance can be shown more than once: Display resets the result fields on each call,
    /// while the prompt-line fields carry over between calls.
    /// </summary>
    public class SignatureCapture : System.Windows.Forms.Form
    {
        /// <summary>
        /// Class name recorded in every TortaraException frame this class pushes or creates.
        /// </summary>
        private string CLASS_NAME = "SignatureCapture";
        private SdiForm _mainForm = null;
        /// <summary>
        /// Pad type chosen by Display: 2 selects the basic pad path, 3 the 1x5 LCD path, and 1 or
        /// any other value the LCD path; Clear and Close1 branch on it too.
        /// </summary>
        private int miSigPadType = 1;
        /// <summary>
        /// Gate read by the Closing handler; Close1 sets it true once the pad reset has been
        /// attempted, which lets the close go ahead.
        /// </summary>
        private bool FormClose = false;
        /// <summary>
        /// Captured image, taken from the helper on a successful accept; Dispose releases this same
        /// object, so a caller must finish with SignatureImage before disposing the form.
        /// </summary>
        private System.Drawing.Image mSignatureImage = null;
        /// <summary>
        /// Backing field of ButtonPressed; ProcessSignature also writes a MessageBox answer
        /// straight into it.
        /// </summary>
        private System.Windows.Forms.DialogResult ds;
        private System.Drawing.Bitmap ok;
        private System.Drawing.Bitmap clear;
        private System.Drawing.Bitmap sign;
        /// <summary>
        /// Prompt texts; Display overwrites only the ones the caller passes, so the rest keep these
        /// defaults or the values from an earlier Display on the same instance.
        /// </summary>
        private string sLine1 = "First Line";
        private string sLine2 = "Second Line";
        private string sLine3 = "Third line";
        private string sSignatureLine = "Signature Line";
        /// <summary>
        /// Signature text from the helper, reset to an empty string by each Display.
        /// </summary>
        private string msSignature = "";
        /// <summary>
        /// Earlier signatures for the preview slots; Display may replace this list with the
        /// caller's own, and Dispose disposes every image in it, the caller's included.
        /// </summary>
        private List<Image> PreviousSigImages = new List<Image>();
        /// <summary>
        /// Built anew by each Display; every method that uses it assumes Display has already run.
        /// </summary>
        private SigPadManagement sigPadManagement;

        private System.Diagnostics.Stopwatch sw;
        /// <summary>
        /// Created only when debug logging is on at construction; WriteDebug checks the same flag
        /// before using it.
        /// </summary>
        private DebugLogWriter debugWriter;

        /// <summary>
        /// Container the designer registers the timer with; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NLabel lblLine1;
        private Tortara.Framework.Controls.NLabel lblLine2;
        private Tortara.Framework.Controls.NLabel lblLine3;
        private Tortara.Framework.Controls.NLabel lblSignatureLine;
        private Tortara.Framework.Controls.NButton btnOK;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NButton btnClear;
        private System.Windows.Forms.Timer Timer;
        private Tortara.Framework.Controls.NButton btnSignAgain;
        private Tortara.Framework.Controls.NGroupBox grpSignature;
        private Topaz.SigPlusNET SigPlusNET;
        /// <summary>
        /// Pad status indicator: red while polling or waiting, green once the helper's poll returns
        /// 0.
        /// </summary>
        private Tortara.Framework.Controls.NLabel lblSignal;
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        private Tortara.Framework.Controls.NPictureBox prevSig3;
        private Tortara.Framework.Controls.NPictureBox prevSig2;
        private Tortara.Framework.Controls.NPictureBox prevSig1;
        private Tortara.Framework.Controls.NPanel nPanel1;

        public SignatureCapture()
        {
            // The writer must exist before the first WriteDebug call, which uses it whenever
            // logging is on.
            if (ClientSettings.WriteDebugValues)
                debugWriter = new DebugLogWriter(ClientSettings.DebugFileName);

            this.WriteDebug("In Signature Capture Constructor", true);
            InitializeComponent();
            OtherInitialize();
            this.WriteDebug("Leaving Signature Capture Constructor", true);
        }

        public string Signature
        {
            get { return msSignature; }
            set { msSignature = value; }
        }

        public Image SignatureImage
        {
            get { return mSignatureImage; }
            set { mSignatureImage = value; }
        }

        private void OtherInitialize()
        {
            string METHOD_NAME = "OtherInitialize()";
            try
            {
                this.WriteDebug("In OtherInitialize", true);
                // Hooks the Closing event so that every close, from a button or the title bar,
                // runs SignatureCapture_Cancel and resets the pad.
                this.Closing += new System.ComponentModel.CancelEventHandler(this.SignatureCapture_Cancel);
                this.FormClose = false;
                this.FormClose = false;

                this.WriteDebug("Leaving OtherInitialize", true);
                
            }
            catch (TortaraException NE)
            {
                // Framework exceptions get this frame pushed and are rethrown; SQL and other
                // exceptions are wrapped in a new TortaraException naming this class and method,
                // so callers deal with a single exception type.
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NE;
            }
            catch (SqlException SqlE)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE);
            }
            catch (Exception E)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, E);
            }
        }

        /// <summary>
        /// Closing handler: Close1 resets the pad, and the close goes ahead once FormClose is set.
        /// A Yes from Accept is kept; anything else becomes No, including the None that Display
        /// sets when the user closes from the title bar, so callers see only Yes or No.
        /// </summary>
        private void SignatureCapture_Cancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string METHOD_NAME = "SignatureCapture_Cancel()";
            try
            {
                Close1();

                if (this.FormClose)
                {
                    if (ButtonPressed != DialogResult.Yes)
                        ButtonPressed = DialogResult.No;
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NE;
            }
            catch (SqlException SqlE)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE);
            }
            catch (Exception E)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, E);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    if (mSignatureImage != null)
                        mSignatureImage.Dispose();
                    if (ok != null)
                        ok.Dispose();
                    if (clear != null)
                        clear.Dispose();
                    if (sign != null)
                        sign.Dispose();
                    if (SigPlusNET != null)
                    {
                        SigPlusNET.Close();
                        SigPlusNET.Dispose();
                    }

                    components.Dispose();
                }
            }

            // Runs whether or not disposing is true, and the images released here may be the ones
            // the caller passed to Display.
            foreach (Image sigImg in this.PreviousSigImages)
            {
                sigImg.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Set by Display from arguments[0]; Display reads the justify preference through it.
        /// </summary>
        protected SdiForm MainSDIForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        /// <summary>
        /// Used for toggeling sig pad on
        /// </summary>
        private void Timer_Tick(object sender, System.EventArgs e)
        {
            // Polls the pad through the helper. The timer is disabled before the call and is
            // restarted only when the helper returns nonzero, which keeps the signal red; a result
            // of 0 leaves polling off and turns the signal green.
            string METHOD_NAME = "Timer_Tick";
            try
            {        
                this.Timer.Enabled = false;

                if (this.sigPadManagement.SigPadTimerTick(this.SigPlusNET) == 0)
                { //Turn off Timer
                    Timer.Enabled = false;
                    lblSignal.BackColor = Color.Green;
                }
                else
                {                 
                    Timer.Enabled = true;
                    lblSignal.BackColor = Color.Red;
                }
            }
            catch (TortaraException NE)
            {
                // If the helper throws, the timer stays disabled because it was stopped before the
                // call, so polling ends until Clear or Sign Again restarts it; errors are reported
                // with Error.Show rather than rethrown.
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(NE);
            }
            catch (SqlException SqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE));
            }
            catch (Exception E)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, E));
            }
        }

        /// <summary>
        /// Outcome for the caller after Display returns: None while the dialog is open, Yes after a
        /// successful or confirmed-empty accept, No otherwise.
        /// </summary>
        public DialogResult ButtonPressed
        {
            get { return ds; }
            set { ds = value; }
        }

        public void Display(params Object[] arguments)
        {
            // Arguments by position: [0] the SdiForm, [1] to [3] prompt lines, [4] signature line,
            // [5] pad type, [6] a List<Image> of earlier signatures. A count from 1 to 7 reads
            // that many; any other count matches no case. Returns only after the dialog closes.
            string METHOD_NAME = "Display";
            try
            {
                this.WriteDebug("In Display", true);
                // Results are cleared first so a reused instance does not report the previous
                // capture.
                this.ButtonPressed = DialogResult.None;
                this.msSignature = "";
                this.mSignatureImage = null;
                // The pad type falls back to 1 unless a sixth argument is passed.
                this.miSigPadType = 1;
                
                int iArglength = arguments.Length;
                switch (iArglength)
                {
                    case 1:
                        this.MainSDIForm = (SdiForm)arguments[0];
                        break;
                    case 2:
                        MainSDIForm = (SdiForm)arguments[0];
                        lblLine1.Text = sLine1 = arguments[1].ToString();
                        break;
                    case 3:
                        MainSDIForm = (SdiForm)arguments[0];
                        lblLine1.Text = sLine1 = arguments[1].ToString();
                        lblLine2.Text = sLine2 = arguments[2].ToString();
                        break;
                    case 4:
                        MainSDIForm = (SdiForm)arguments[0];
                        lblLine1.Text = sLine1 = arguments[1].ToString();
                        lblLine2.Text = sLine2 = arguments[2].ToString();
                        lblLine3.Text = sLine3 = arguments[3].ToString();
                        break;

                    case 5:
                        MainSDIForm = (SdiForm)arguments[0];
                        lblLine1.Text = sLine1 = arguments[1].ToString();
                        lblLine2.Text = sLine2 = arguments[2].ToString();
                        lblLine3.Text = sLine3 = arguments[3].ToString();
                        lblSignatureLine.Text = sSignatureLine = arguments[4].ToString();
                        break;

                    case 6:
                        MainSDIForm = (SdiForm)arguments[0];
                        lblLine1.Text = sLine1 = arguments[1].ToString();
                        lblLine2.Text = sLine2 = arguments[2].ToString();
                        lblLine3.Text = sLine3 = arguments[3].ToString();
                        lblSignatureLine.Text = sSignatureLine = arguments[4].ToString();
                        // Read through ToString, so both 2 and "2" give type 2; text that is not
                        // an integer throws and surfaces as a TortaraException.
                        this.miSigPadType = System.Convert.ToInt32(arguments[5].ToString());
                        break;

                    case 7:
                        MainSDIForm = (SdiForm)arguments[0];
                        lblLine1.Text = sLine1 = arguments[1].ToString();
                        lblLine2.Text = sLine2 = arguments[2].ToString();
                        lblLine3.Text = sLine3 = arguments[3].ToString();
                        lblSignatureLine.Text = sSignatureLine = arguments[4].ToString();
                        this.miSigPadType = System.Convert.ToInt32(arguments[5].ToString());
                        // Must be a List<Image>; the form keeps this list and disposes its images
                        // along with the form.
                        this.PreviousSigImages = (List<Image>)arguments[6];
                        break;
                }

                // Labels are written again from the fields, so lines not passed show their field
                // text instead of the designer's placeholder.
                lblLine1.Text = sLine1;
                lblLine2.Text = sLine2;
                lblLine3.Text = sLine3;
                lblSignatureLine.Text = sSignatureLine;

                // Built after the texts are settled, so the helper receives the same four lines
                // the labels show.
                this.sigPadManagement = new SigPadManagement(sLine1, sLine2, sLine3, sSignatureLine, miSigPadType);

                // Needs MainSDIForm: with no arguments it keeps its earlier value, null on a new
                // form, and this lookup then throws.
                sigPadManagement.CaptureJustifyMode = this.MainSDIForm.appObject.Preferences.GetIntPreference("TopazJustifyModeSigCap");

                // Types 1 and any unlisted value start polling with the signal red; type 2 starts
                // no polling; type 3 clears the tablet first and leaves polling off, so its signal
                // stays red.
                switch (miSigPadType)
                {
                    case 1: //TopazSigLCD102RBK
                        sigPadManagement.InitializeLCDSignaturePad(SigPlusNET);
                        sigPadManagement.InitLCDForm(SigPlusNET);
                        Timer.Enabled = true; //Used for toggeling sig pad on.
                        lblSignal.BackColor = System.Drawing.Color.Red;
                        btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
                        break;
                    case 2: //Topaz Basic Pad (will not be displayed)
                        sigPadManagement.InitializeBasicSigPad(SigPlusNET);
                        sigPadManagement.InitBasicPadForm(SigPlusNET);
                        btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
                        break;
                    case 3: //Topaz 1x5LCD BSB ( will not be displayed )
                        sigPadManagement.ClearTablet(SigPlusNET);
                        sigPadManagement.Initialize1x5LCDBSBPad(SigPlusNET);
                        Timer.Enabled = false;
                        lblSignal.BackColor = System.Drawing.Color.Red;
                        btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
                        break;
                    default:
                        sigPadManagement.InitializeLCDSignaturePad(SigPlusNET);
                        sigPadManagement.InitLCDForm(SigPlusNET);
                        Timer.Enabled = true; //Used for toggeling sig pad on.
                        lblSignal.BackColor = System.Drawing.Color.Red;
                        btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
                        break;
                }

                // Preview slots are filled before ShowDialog so they show when the dialog opens.
                this.LoadPreviousSignatureImages();
                // Blocks until the form closes, and by then the Closing handler has set
                // ButtonPressed to Yes or No.
                this.ShowDialog();

                this.WriteDebug("Leaving Display", true);
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NE;
            }
            catch (SqlException SqlE)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE);
            }
            catch (Exception E)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, E);
            }
        }

        /// <summary>
        /// Assumes that: this.PreviousSigImages has been filled.
        /// </summary>
        private void LoadPreviousSignatureImages()
        {
            string METHOD_NAME = "LoadPreviousSignatureImages";
            try
            {
                // Fills slots in list order; a count of 0 or more than 3 clears all three, so a
                // list of 4 images shows none rather than the first three.
                switch (this.PreviousSigImages.Count)
                {
                    case 1:
                        this.prevSig1.Image = this.PreviousSigImages[0];
                        this.prevSig2.Image = null;
                        this.prevSig3.Image = null;
                        break;
                    case 2:
                        this.prevSig1.Image = this.PreviousSigImages[0];
                        this.prevSig2.Image = this.PreviousSigImages[1];
                        this.prevSig3.Image = null;
                        break;
                    case 3:
                        this.prevSig1.Image = this.PreviousSigImages[0];
                        this.prevSig2.Image = this.PreviousSigImages[1];
                        this.prevSig3.Image = this.PreviousSigImages[2];
                        break;
                    default:
                        this.prevSig1.Image = null;
                        this.prevSig2.Image = null;
                        this.prevSig3.Image = null;
                        break;
                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NE;
            }
            catch (SqlException SqlE)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE);
            }
            catch (Exception E)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, E);
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnOK_Click";
            try
            {
                this.WriteDebug("In btnOK_Click", true);

                // Buttons stay disabled during processing so a second click cannot start another
                // capture; on No they are enabled again and the dialog stays open for another try.
                btnOK.Enabled = btnSignAgain.Enabled = btnCancel.Enabled = btnClear.Enabled = false;

                this.ProcessSignature();

                if (ButtonPressed == DialogResult.Yes)
                {
                    // Close raises Closing, which resets the pad and keeps the Yes result.
                    this.Close();
                }
                else
                {
                    btnOK.Enabled = btnSignAgain.Enabled = btnCancel.Enabled = btnClear.Enabled = true;
                }

                this.WriteDebug("Leaving btnOK_Click", true);
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(NE);
            }
            catch (SqlException SqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE));
            }
            catch (Exception E)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, E));
            }
        }

        private void btnSignAgain_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnSignAgain_Click";
            try
            {
                // Hidden in the designer. Polling stops, Clear reinitializes the pad for the
                // current type, then this handler runs the LCD form setup again and restarts
                // polling, whatever the pad type.
                this.Timer.Enabled = false;

                btnOK.Enabled = btnSignAgain.Enabled = btnCancel.Enabled = btnClear.Enabled = false;

                this.Clear();
                sigPadManagement.InitLCDForm(this.SigPlusNET);
                this.Timer.Enabled = true; //Used for toggeling sig pad on.
                lblSignal.BackColor = Color.Red;
                btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(NE);
            }
            catch (SqlException SqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE));
            }
            catch (Exception E)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, E));
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";
            try
            {
                btnOK.Enabled = btnSignAgain.Enabled = btnCancel.Enabled = btnClear.Enabled = false;
                // Set before closing so the Closing handler keeps No; the form's CancelButton
                // routes the Esc key to this same handler.
                ButtonPressed = DialogResult.No;
                this.Close();
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(NE);
            }
            catch (SqlException SqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE));
            }
            catch (Exception E)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, E));
            }
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnClear_Click";
            try
            {
                // Only Yes clears the pad; No changes nothing.
                if (MessageBox.Show("Are you sure you want to clear this signature?", "Clear Signature?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Clear();
                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(NE);
            }
            catch (SqlException SqlE)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE));
            }
            catch (Exception E)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, E));
            }
        }

        /// <summary>
        /// Invoked to initialize the form.  The sig pad is cleared and re-init.
        /// </summary>
        public void Clear()
        {
            string METHOD_NAME = "Clear";
            try
            {
                this.WriteDebug("In Clear", true);

                btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = false;

                // Follows the same per-type setup as Display, without the one-time Initialize
                // calls for types 1 and 2; type 3 repeats its full initialize after clearing the
                // tablet.
                switch (this.miSigPadType)
                {
                    case 1: //TopazSigLCD102RBK
                        this.sigPadManagement.InitLCDForm(this.SigPlusNET);
                        this.Timer.Enabled = true; //Used for toggeling sig pad on.
                        this.lblSignal.BackColor = Color.Red;
                        btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
                        break;
                    case 2: //Topaz Basic Pad (will not be displayed)
                        this.sigPadManagement.InitBasicPadForm(this.SigPlusNET);
                        btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
                        break;
                    case 3: //Topaz 1x5LCD BSB ( will not be displayed )
                        sigPadManagement.ClearTablet(SigPlusNET);
                        this.sigPadManagement.Initialize1x5LCDBSBPad(this.SigPlusNET);
                        this.Timer.Enabled = false;
                        this.lblSignal.BackColor = Color.Red;
                        btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
                        break;
                    default:
                        this.sigPadManagement.InitLCDForm(this.SigPlusNET);
                        this.Timer.Enabled = true; //Used for toggeling sig pad on.
                        this.lblSignal.BackColor = Color.Red;
                        btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;
                        break;
                }

                btnOK.Enabled = btnSignAgain.Enabled = btnClear.Enabled = btnCancel.Enabled = true;

                this.WriteDebug("Leaving Clear", true);
            }
            catch (TortaraException NE)
            {
                // Unlike the click handlers, Clear rethrows, so btnClear_Click and
                // btnSignAgain_Click report its failures through Error.Show.
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NE;
            }
            catch (SqlException SqlE)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE);
            }
            catch (Exception E)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, E);
            }
        }

        private void Close1()
        {
            // Frames from this method are recorded under the name Close.
            string METHOD_NAME = "Close";
            try
            {
                this.WriteDebug("In Close1", true);

                this.Timer.Enabled = false;

                // The pad reset runs on the UI thread and finishes before the close continues. A
                // failure asks the user to unplug the pad.
                try
                {
                    this.SigPlusNET.ClearTablet();
                    this.SigPlusNET.SetTabletState(0);
                    this.SigPlusNET.KeyPadClearHotSpotList();
                    // LCDClear is skipped only for pad type 2, the basic pad path in Display.
                    if (this.miSigPadType != 2)
                        this.SigPlusNET.LCDClear();
                }
                catch (Exception padEx)
                {
                    // A reset failure is shown and swallowed, so FormClose is still set and the
                    // close still proceeds.
                    MessageBox.Show("The signature pad encountered an error while trying to reset. Please unplug the unit to reset it.\n\n" + padEx.ToString());
                }

                // Set once the reset has finished, so the pad is idle when the form closes.
                this.FormClose = true;

                this.WriteDebug("Leaving Close1", true);
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NE;
            }
            catch (SqlException SqlE)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE);
            }
            catch (Exception E)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, E);
            }
        }

        private void ProcessSignature()
        {
            string METHOD_NAME = "ProcessSignature";
            try
            {
                this.WriteDebug("In ProcessSignature", true);

                // A helper result of 0 means a signature was captured; its text and image are then
                // copied here and the result is Yes. Any other result asks whether to continue
                // without one.
                if (this.sigPadManagement.ProcessSignature(this.SigPlusNET) == 0)
                {
                    this.msSignature = this.sigPadManagement.Signature;
                    this.mSignatureImage = this.sigPadManagement.SignatureImage;
                    ButtonPressed = DialogResult.Yes;
                }
                else
                {
                    // ds is the field behind ButtonPressed, so the answer is stored there at once;
                    // choosing Yes leaves Signature empty and SignatureImage null, as Display
                    // reset them, and choosing No keeps the dialog open.
                    ds = MessageBox.Show("No signature was captured and is missing. No signature will be saved. Do you want to Continue?", "Signature Missing!", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (ds == DialogResult.Yes)
                    {
                        ButtonPressed = DialogResult.Yes;
                    }
                    else if (ds == DialogResult.No)
                    {
                        ButtonPressed = DialogResult.No;
                    }
                }

                this.WriteDebug("Leaving ProcessSignature", true);
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NE;
            }
            catch (SqlException SqlE)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE);
            }
            catch (Exception E)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, E);
            }
        }

        private void WriteDebug(string DebugText, bool appendMemUsage)
        {
            string METHOD_NAME = "WriteDebug";
            try
            {

                // Writes only while debug logging is on and relies on the constructor having
                // created the writer under the same flag; each entry is prefixed with
                // SIGNATURECAPTURE-- and tagged with the namespace.
                if (ClientSettings.WriteDebugValues)
                {
                    this.debugWriter.WriteLogEntry("SIGNATURECAPTURE-- " + DebugText, appendMemUsage, "Tortara.Framework.Forms");
                }
            }
            catch (TortaraException NE)
            {
                NE.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NE;
            }
            catch (SqlException SqlE)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, SqlE);
            }
            catch (Exception E)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, E);
            }
        }

        #region Designer Generated Code

        /// <summary>
        /// Designer layout: sets the 300 ms poll interval, hides Sign In Again, starts the signal
        /// label in a red shade, makes Accept the Enter-key button and Cancel the Esc-key button,
        /// and gives the Cancel button DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignatureCapture));
            this.Timer = new System.Windows.Forms.Timer(this.components);
            this.SigPlusNET = new Topaz.SigPlusNET();
            this.btnClear = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnOK = new Tortara.Framework.Controls.NButton();
            this.lblSignatureLine = new Tortara.Framework.Controls.NLabel();
            this.lblLine3 = new Tortara.Framework.Controls.NLabel();
            this.lblLine2 = new Tortara.Framework.Controls.NLabel();
            this.lblLine1 = new Tortara.Framework.Controls.NLabel();
            this.btnSignAgain = new Tortara.Framework.Controls.NButton();
            this.grpSignature = new Tortara.Framework.Controls.NGroupBox();
            this.nPanel1 = new Tortara.Framework.Controls.NPanel();
            this.lblSignal = new Tortara.Framework.Controls.NLabel();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.prevSig3 = new Tortara.Framework.Controls.NPictureBox();
            this.prevSig2 = new Tortara.Framework.Controls.NPictureBox();
            this.prevSig1 = new Tortara.Framework.Controls.NPictureBox();
            this.grpSignature.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prevSig3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevSig2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevSig1)).BeginInit();
            this.SuspendLayout();
            // 
            // Timer
            // 
            this.Timer.Interval = 300;
            this.Timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // SigPlusNET
            // 
            this.SigPlusNET.BackColor = System.Drawing.Color.White;
            this.SigPlusNET.Dock = System.Windows.Forms.DockStyle.Top;
            this.SigPlusNET.ForeColor = System.Drawing.Color.Black;
            this.SigPlusNET.Location = new System.Drawing.Point(3, 16);
            this.SigPlusNET.Name = "SigPlusNET";
            this.SigPlusNET.Size = new System.Drawing.Size(277, 82);
            this.SigPlusNET.TabIndex = 9;
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.AssociatedLabel = null;
            this.btnClear.AssociatedMenuName = null;
            this.btnClear.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClear.Location = new System.Drawing.Point(298, 284);
            this.btnClear.Name = "btnClear";
            this.btnClear.Required = false;
            this.btnClear.Size = new System.Drawing.Size(71, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "Clea&r";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(375, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(71, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOK.AssociatedLabel = null;
            this.btnOK.AssociatedMenuName = null;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(529, 284);
            this.btnOK.Name = "btnOK";
            this.btnOK.Required = false;
            this.btnOK.Size = new System.Drawing.Size(71, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Accept";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblSignatureLine
            // 
            this.lblSignatureLine.AssociatedLabel = null;
            this.lblSignatureLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSignatureLine.IsDataLabel = false;
            this.lblSignatureLine.Location = new System.Drawing.Point(306, 211);
            this.lblSignatureLine.Name = "lblSignatureLine";
            this.lblSignatureLine.Required = false;
            this.lblSignatureLine.Size = new System.Drawing.Size(298, 16);
            this.lblSignatureLine.TabIndex = 12;
            this.lblSignatureLine.Text = "XX";
            // 
            // lblLine3
            // 
            this.lblLine3.AssociatedLabel = null;
            this.lblLine3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLine3.IsDataLabel = false;
            this.lblLine3.Location = new System.Drawing.Point(306, 52);
            this.lblLine3.Name = "lblLine3";
            this.lblLine3.Required = false;
            this.lblLine3.Size = new System.Drawing.Size(298, 14);
            this.lblLine3.TabIndex = 5;
            this.lblLine3.Text = "XX";
            // 
            // lblLine2
            // 
            this.lblLine2.AssociatedLabel = null;
            this.lblLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLine2.IsDataLabel = false;
            this.lblLine2.Location = new System.Drawing.Point(306, 32);
            this.lblLine2.Name = "lblLine2";
            this.lblLine2.Required = false;
            this.lblLine2.Size = new System.Drawing.Size(298, 14);
            this.lblLine2.TabIndex = 4;
            this.lblLine2.Text = "XX";
            // 
            // lblLine1
            // 
            this.lblLine1.AssociatedLabel = null;
            this.lblLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLine1.IsDataLabel = false;
            this.lblLine1.Location = new System.Drawing.Point(306, 12);
            this.lblLine1.Name = "lblLine1";
            this.lblLine1.Required = false;
            this.lblLine1.Size = new System.Drawing.Size(298, 14);
            this.lblLine1.TabIndex = 3;
            this.lblLine1.Text = "XX";
            // 
            // btnSignAgain
            // 
            this.btnSignAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSignAgain.AssociatedLabel = null;
            this.btnSignAgain.AssociatedMenuName = null;
            this.btnSignAgain.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.None;
            this.btnSignAgain.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSignAgain.Location = new System.Drawing.Point(452, 284);
            this.btnSignAgain.Name = "btnSignAgain";
            this.btnSignAgain.Required = false;
            this.btnSignAgain.Size = new System.Drawing.Size(71, 23);
            this.btnSignAgain.TabIndex = 3;
            this.btnSignAgain.Text = "&Sign In Again";
            this.btnSignAgain.UseVisualStyleBackColor = true;
            this.btnSignAgain.Visible = false;
            this.btnSignAgain.Click += new System.EventHandler(this.btnSignAgain_Click);
            // 
            // grpSignature
            // 
            this.grpSignature.AssociatedLabel = null;
            this.grpSignature.CanGrowHorizontally = false;
            this.grpSignature.CanGrowVertically = false;
            this.grpSignature.Controls.Add(this.SigPlusNET);
            this.grpSignature.Controls.Add(this.nPanel1);
            this.grpSignature.FixedHeight = 0D;
            this.grpSignature.FixedWidth = 0D;
            this.grpSignature.HeightFactor = 1D;
            this.grpSignature.Location = new System.Drawing.Point(302, 70);
            this.grpSignature.Name = "grpSignature";
            this.grpSignature.Required = false;
            this.grpSignature.Size = new System.Drawing.Size(283, 138);
            this.grpSignature.TabIndex = 18;
            this.grpSignature.TabStop = false;
            this.grpSignature.Text = "Signature:";
            this.grpSignature.WidthFactor = 1D;
            // 
            // nPanel1
            // 
            this.nPanel1.AssociatedLabel = null;
            this.nPanel1.BackColor = System.Drawing.Color.Black;
            this.nPanel1.CanGrowHorizontally = false;
            this.nPanel1.CanGrowVertically = false;
            this.nPanel1.FixedHeight = 0D;
            this.nPanel1.FixedWidth = 0D;
            this.nPanel1.HeightFactor = 1D;
            this.nPanel1.Location = new System.Drawing.Point(2, 15);
            this.nPanel1.Name = "nPanel1";
            this.nPanel1.Required = false;
            this.nPanel1.Size = new System.Drawing.Size(279, 84);
            this.nPanel1.TabIndex = 10;
            this.nPanel1.WidthFactor = 1D;
            // 
            // lblSignal
            // 
            this.lblSignal.AssociatedLabel = null;
            this.lblSignal.BackColor = System.Drawing.Color.Firebrick;
            this.lblSignal.IsDataLabel = false;
            this.lblSignal.Location = new System.Drawing.Point(589, 73);
            this.lblSignal.Name = "lblSignal";
            this.lblSignal.Required = false;
            this.lblSignal.Size = new System.Drawing.Size(15, 129);
            this.lblSignal.TabIndex = 19;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.prevSig3);
            this.nGroupBox1.Controls.Add(this.prevSig2);
            this.nGroupBox1.Controls.Add(this.prevSig1);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(288, 271);
            this.nGroupBox1.TabIndex = 19;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Previous 3 Signatures:";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // prevSig3
            // 
            this.prevSig3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.prevSig3.Location = new System.Drawing.Point(5, 185);
            this.prevSig3.Name = "prevSig3";
            this.prevSig3.Size = new System.Drawing.Size(277, 82);
            this.prevSig3.TabIndex = 27;
            this.prevSig3.TabStop = false;
            // 
            // prevSig2
            // 
            this.prevSig2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.prevSig2.Location = new System.Drawing.Point(5, 98);
            this.prevSig2.Name = "prevSig2";
            this.prevSig2.Size = new System.Drawing.Size(277, 82);
            this.prevSig2.TabIndex = 26;
            this.prevSig2.TabStop = false;
            // 
            // prevSig1
            // 
            this.prevSig1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.prevSig1.Location = new System.Drawing.Point(5, 13);
            this.prevSig1.Name = "prevSig1";
            this.prevSig1.Size = new System.Drawing.Size(277, 82);
            this.prevSig1.TabIndex = 25;
            this.prevSig1.TabStop = false;
            // 
            // SignatureCapture
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(608, 310);
            this.Controls.Add(this.nGroupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSignal);
            this.Controls.Add(this.grpSignature);
            this.Controls.Add(this.btnSignAgain);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSignatureLine);
            this.Controls.Add(this.lblLine3);
            this.Controls.Add(this.lblLine2);
            this.Controls.Add(this.lblLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SignatureCapture";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Signature Capture";
            this.grpSignature.ResumeLayout(false);
            this.nGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.prevSig3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevSig2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prevSig1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

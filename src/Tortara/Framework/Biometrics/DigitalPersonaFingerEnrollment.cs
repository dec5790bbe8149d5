/*
 * Runs a modal Windows Forms dialog that enrolls one fingerprint for the client given to the
 * constructor, using a DigitalPersona reader and a web service at Server. The user picks one of
 * ten finger radio buttons and clicks Start Enrollment. Enroll then calls Init to build fresh
 * Capturer and Enroller objects and Start to begin capture. Each captured sample arrives in
 * OnComplete, which passes it to Process. Process shows the image, extracts feature sets and feeds
 * them to Enroller until the template is Ready or Failed. On Ready, EnrollFinger serializes the
 * template and a verification feature set and sends them to the service, with an overwrite prompt
 * when the finger is already enrolled. The capture callbacks change controls only through Invoke
 * or BeginInvoke.
 */
using DPFP.Capture;
using DPFP.Processing;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Biometrics;
using Tortara.Framework.WebAPI.Shared.Biometrics;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.Data.SqlClient;
using System.Media;
using System.Diagnostics;
using Tortara.Framework.Biometrics.Properties;
using System.Threading.Tasks;
namespace Tortara.Framework.Biometrics {
	/// <summary>
	/// Implements the capture EventHandler interface so that Init can register the form itself as
	/// the receiver of reader callbacks.
	/// </summary>
	public class DigitalPersonaFingerEnrollment : Form, DPFP.Capture.EventHandler {
		/// <summary>
		/// Pushed with a method name onto TortaraException call stacks in every catch block below.
		/// </summary>
		private const string CLASS_NAME = "DigitalPersonaFingerEnrollment";
		/// <summary>
		/// Forms delegate
		/// </summary>
		private delegate void Function();
		///<summary>
		/// Identifies a template Event handler
		/// </summary>
		public delegate void OnTemplateEventHandler(DPFP.Template template);
		/// <summary>
		/// Capture component
		/// </summary>
		private DPFP.Capture.Capture Capturer;
		/// <summary>
		/// Component used for enrollment of fingerprints
		/// </summary>
		private DPFP.Processing.Enrollment Enroller;
		///<summary>
		/// Raised when template is created
		/// </summary>
		public event OnTemplateEventHandler OnTemplate;
		/// <summary>
		/// Local web service url
		/// </summary>
		public string Server { get; set; }
		/// <summary>
		/// The ID of the client we're about to enroll
		/// </summary>
		int ClientID;
		/// <summary>
		/// Identify the type of client: 0-Patient|1-Doc|2-All
		/// </summary>
		int ClientTypeID;
		/// <summary>
		/// Capture does not start here; Enroll must run first, and it needs a selected finger.
		/// </summary>
		public DigitalPersonaFingerEnrollment(string server, int clientID, int clientTypeID) {
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
			this.Server = server;
			this.ClientID = clientID;
			this.ClientTypeID = clientTypeID;
			// The designer creates both buttons disabled, so the constructor enables them.
			btnEnroll.Enabled = true;
			btnClose.Enabled = true;
		}
		/// <summary>
		/// Set status of the finger enroll
		/// </summary>
		/// <param name="status"></param>
		protected void SetStatus(string status) {
			string METHOD_NAME = "SetStatus";
			try {
				// Invoke is synchronous, so the caller waits until the UI thread has updated the
				// label. When called on the UI thread, the delegate runs directly.
				Invoke(new Function(delegate () {

					lblWaiting.Visible = true;
					lblWaiting.Text = status;
				}));
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Update status
		/// </summary>
		private void UpdateStatus() {
			string METHOD_NAME = "UpdateStatus";
			// Enroller.FeaturesNeeded drops as samples are accepted, so this shows the remaining
			// count. It dereferences Enroller, so it may only be called after Init.
			try {
				// Show number of samples needed.
				SetStatus(string.Format("Fingerprint samples needed: {0}", Enroller.FeaturesNeeded));
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Initiate the finger capturing session
		/// </summary>
		protected void Init() {
			string METHOD_NAME = "Init()";
			try {

				// Each Enroll click replaces both objects, which discards any samples gathered for
				// an earlier attempt.
				Capturer = new DPFP.Capture.Capture();				// Create a capture operation.

				if (null != Capturer)
					Capturer.EventHandler = this;					// Subscribe for capturing events.
				else
					MessageBox.Show("Can't initiate capture operation!");
				// A new Enrollment starts with its full count of needed features, and UpdateStatus
				// shows that count right away.
				Enroller = new DPFP.Processing.Enrollment();		// Create an enrollment.

				UpdateStatus();
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Create background gradient
		/// </summary>
		private void CreateGradient() {
			string METHOD_NAME = "CreateGradient";
			try {
				// The brush gradient spans the client rectangle while the bitmap covers the whole
				// window size. Past the brush rectangle, LinearGradientBrush repeats the gradient
				// by tiling.
				Rectangle formRectangle = this.ClientRectangle;

				// create a bitmap with a gradient
				Bitmap formBackgroundBitmap = new System.Drawing.Bitmap(this.Width, this.Height);

				// get a graphics object from the image so we can draw on it
				Graphics formGraphics = Graphics.FromImage(formBackgroundBitmap); // construct a gradient brush the same size as the window

				// An angle of 90 degrees runs the gradient vertically, from CadetBlue at the top
				// of the rectangle to AliceBlue at the bottom.
				LinearGradientBrush brushBackground = new LinearGradientBrush(formRectangle, Color.CadetBlue, Color.AliceBlue, 90);

				// fill the entire image with the gradient
				formGraphics.FillRectangle(brushBackground,
										 new Rectangle(0, 0, this.Width, this.Height));

				// tell the form to use the newly created image
				this.BackgroundImage = formBackgroundBitmap;
				this.BackgroundImageLayout = ImageLayout.Stretch;
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// This is a top-level UI event, so errors are shown with Error.Show instead of rethrown,
		/// which would escape the event handler.
		/// </summary>
		private void btnEnroll_Click(object sender, EventArgs e) {
			string METHOD_NAME = "btnEnroll_Click";
			try {

				Enroll();
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlEx) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void Enroll() {
			// Call-stack entries pushed or created by this method carry an empty method name.
			string context = "";
			try {
				// If no finger is selected, nothing is created or started and the button stays
				// enabled. The button is disabled only after Start, and Stop or clearFingers
				// enables it again.
				if (ValidateBeforeEnrolment()) {
					Init();						// Initialize capture operation.
					Start();                   // Start capture operation.
					btnEnroll.Enabled = false;
				}

			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, context);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, context, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, context, ex);
			}
		}
		/// <summary>
		/// Validates that we have a finger selected to enroll
		/// </summary>
		/// <returns></returns>
		private bool ValidateBeforeEnrolment() {
			string METHOD_NAME = "ValidateBeforeEnrolment";
			try {

				// All ten radio buttons sit in groupBox1, so at most one can be checked. This
				// check requires exactly one.
				if (!(rdoLeftIndex.Checked ||
					rdoLeftLittle.Checked ||
					rdoLeftMiddle.Checked ||
					rdoLeftRing.Checked ||
					rdoLeftThumb.Checked ||
					rdoRightIndex.Checked ||
					rdoRightLittle.Checked ||
					rdoRightMiddle.Checked ||
					rdoRightRing.Checked ||
					rdoRightThumb.Checked)) {
					MessageBox.Show("You must choose a finger to enroll.", "Please choose a finger");
					return false;
				}


				return true;
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Draws the finger image picture box
		/// </summary>
		/// <param name="bitmap"></param>
		private void DrawPicture(Bitmap bitmap) {
			string METHOD_NAME = "DrawPicture";
			try {
				Invoke(new Function(delegate () {
					// Scales the sample bitmap to the picture box size, creating the new Bitmap on
					// the UI thread inside Invoke.
					picFingerImage.Image = new Bitmap(bitmap, picFingerImage.Size);
				}));
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Converts capture sample into bitmap
		/// </summary>
		/// <param name="Sample"></param>
		/// <returns></returns>
		protected Bitmap ConvertSampleToBitmap(DPFP.Sample Sample) {
			string METHOD_NAME = "ConvertSampleToBitmap";
			try {
				SampleConversion Convertor = new SampleConversion();   // Create a sample convertor.
				Bitmap bitmap = null;
				// ConvertToPicture fills the bitmap through the ref argument, and DrawPicture then
				// scales that bitmap.
				Convertor.ConvertToPicture(Sample, ref bitmap);
				return bitmap;
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Extracts features from finger
		/// </summary>
		/// <param name="Sample"></param>
		/// <param name="Purpose"></param>
		/// <returns></returns>
		protected DPFP.FeatureSet ExtractFeatures(DPFP.Sample Sample, DPFP.Processing.DataPurpose Purpose) {
			string METHOD_NAME = "ExtractFeatures";
			try {
				DPFP.Processing.FeatureExtraction Extractor = new DPFP.Processing.FeatureExtraction();   // Create a feature extractor
				DPFP.Capture.CaptureFeedback feedback = DPFP.Capture.CaptureFeedback.None;
				DPFP.FeatureSet features = new DPFP.FeatureSet();
				// Feedback and features are passed by ref and filled in by the extractor.
				Extractor.CreateFeatureSet(Sample, Purpose, ref feedback, ref features);
				// Any feedback other than Good returns null, and Process then skips the sample
				// without adding it to the enrollment.
				if (feedback == DPFP.Capture.CaptureFeedback.Good)
					return features;
				return null;
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Process the capture session
		/// </summary>
		/// <param name="Sample"></param>
		/// <returns></returns>
		protected bool Process(DPFP.Sample Sample) {
			string METHOD_NAME = "Process()";
			try {
				// False tells OnComplete to prompt for another scan. True means the enrollment
				// reached Ready or Failed and capture was stopped.
				bool ret = false;
				DrawPicture(ConvertSampleToBitmap(Sample));

				try {
					// BeginInvoke queues the cursor change without blocking the capture callback.
					// The outer finally queues the reset to Arrow.
					this.BeginInvoke(new Action(() => { // Allow cross-threading calls to change the form cursor

						this.Cursor = Cursors.WaitCursor;
					}));

					// The same sample is extracted twice. The Enrollment-purpose set is fed to
					// Enroller, and the Verification-purpose set goes to the service with the
					// finished template.
					DPFP.FeatureSet features = ExtractFeatures(Sample, DPFP.Processing.DataPurpose.Enrollment);

					DPFP.FeatureSet featuresrev = ExtractFeatures(Sample, DPFP.Processing.DataPurpose.Verification);
					// A null enrollment feature set skips everything below, so ret stays false and
					// the user is asked to scan again.
					if (null != features) {
						try {
							// If AddFeatures throws, the message box is shown. The finally block
							// still refreshes the count and checks TemplateStatus, so a rejected
							// sample that leaves the status Failed is reset below.
							Enroller.AddFeatures(features);		// Add feature set to template.
						}
						catch (Exception) {
							Invoke(new Function(delegate () {
								MessageBox.Show("The samples do not match, enrollment must be restarted.");
							}));
						}
						finally {
							UpdateStatus();
							// Check if template has been created.
							switch (Enroller.TemplateStatus) {
								// Capture stops before the upload so that no further samples
								// arrive while EnrollFinger waits on the service inside this
								// callback.
								case DPFP.Processing.Enrollment.Status.Ready:	// report success and stop capturing

									ret = true;
									Stop();
									EnrollFinger(Enroller.Template, featuresrev);
									break;
								// Clear empties the enrollment and Stop halts the reader.
								// clearFingers resets the selection and enables Start Enrollment,
								// so the user must pick a finger and start again.
								case DPFP.Processing.Enrollment.Status.Failed:	// report failure and restart capturing
									Enroller.Clear();
									Stop();
									Invoke(new Function(delegate () {
										clearFingers();
									}));
									ret = true;
									break;
							}
						}
					}
				}
				catch (TortaraException) {
					Invoke(new Function(delegate () {
						MessageBox.Show("Failed to get a good read, please try that finger again.");
					}));
				}



				return ret;
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
			finally {
				this.BeginInvoke(new Action(() => { // Allow cross-threading calls to change the form cursor

					this.Cursor = Cursors.Arrow;
				}));
			}

		}
		/// <summary>
		/// Enrolls a finger with the web service
		/// </summary>
		/// <param name="template"></param>
		/// <param name="featureset"></param>
		private void EnrollFinger(DPFP.Template template, DPFP.FeatureSet featureset) {
			string METHOD_NAME = "EnrollFinger";
			try {
				// Each buffer is sized from the object's Size before Serialize fills it. Both
				// arrays are reused if the enrollment is retried below.
				byte[] serializedTemplace = new byte[template.Size];
				template.Serialize(ref serializedTemplace);


				byte[] serializedFeatureSet = new byte[featureset.Size];
				featureset.Serialize(ref serializedFeatureSet);

				// Task.Run(...).Result blocks this thread until the service answers. A service
				// exception arrives wrapped in AggregateException and is rewrapped by the generic
				// catch.
				FingerprintError success = Task.Run(() => { return DigitalPersonaBiometricsServiceWrapper.Enroll(Server, serializedTemplace, serializedFeatureSet, ClientID, ClientTypeID, getSelectedFinger()); }).Result;
				// ErrorCode 1 is treated as success and 3 as already enrolled. Any other code
				// shows no message and leaves the finger selection as it is.
				if (success.ErrorCode == 1) {
					Invoke(new Function(delegate () {
						MessageBox.Show("Finger Enrolled Successfully.");
						clearFingers();
					}));
				}
				else if (success.ErrorCode == 3) {
					String enrolledToDisplayID = "";
					// authorityType is set to 0 and never changed, so the else branch,
					// GetClientDisplayId, is the one that runs.
					int authorityType = 0;
					String message = "";
					if (authorityType == 2) {
						enrolledToDisplayID = CommonMethods.GetUserDisplayIDFromActualID(Server, success.EnrolledClientID);
					}
					else {
						enrolledToDisplayID = CommonMethods.GetClientDisplayId(Server, success.EnrolledClientID);
					}
					// EnrolledFingerID is shown as the raw number from the finger id table on
					// getSelectedFinger, for example 6 for Left Index.
					message = "This fingerprint is already enrolled in the system for: " + enrolledToDisplayID + "\nFor finger: " + success.EnrolledFingerID + " What would you like to do?";
					SelectOption _select = new SelectOption();
					DialogResult _result = DialogResult.None;
					// The dialog is created and shown on the UI thread. Because Invoke is
					// synchronous, _select and _result hold the user's answer when the next line
					// reads them.
					Invoke(new Function(delegate () {
					_select = new SelectOption();
					_result = _select.Display("Fingerprint Already Enrolled", message, "Register the finger for this patient ONLY.", "Try another Finger.");

					}));
					if (_result == DialogResult.OK) {
						// Option 1 removes the existing enrollment, using the client, type and
						// finger ids that the service reported, and then re-sends the same
						// serialized data for this client. Any other option, or a cancelled
						// dialog, only resets the form.
						if (_select.OptionSelection == 1) {
							// The delete result is discarded, and only the retried Enroll's
							// ErrorCode decides which message is shown.
							_ = Task.Run(() => { return DigitalPersonaBiometricsServiceWrapper.DeleteFinger(Server, success.EnrolledClientID, success.ClientTypeID, success.EnrolledFingerID); }).Result;
							success = Task.Run(() => { return DigitalPersonaBiometricsServiceWrapper.Enroll(Server, serializedTemplace, serializedFeatureSet, ClientID, ClientTypeID, getSelectedFinger()); }).Result;
							Invoke(new Function(delegate () {
								if (success.ErrorCode == 1)
									MessageBox.Show("Finger Enrolled Successfully.");
								else
									MessageBox.Show("The finger could not be enrolled.");
								clearFingers();
							}));
						}
						else {
							Invoke(new Function(delegate () {
								clearFingers();
							}));
						}
					}
					else {
						Invoke(new Function(delegate () {
							clearFingers();
						}));
					}
				}
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Touches controls directly, so callers off the UI thread wrap it in Invoke. Unchecking
		/// the radio buttons fires rdoFingers_CheckedChanged, which sets a prompt and plays a
		/// sound. lblPrompt is therefore set last so that its text wins.
		/// </summary>
		private void clearFingers() {
			string METHOD_NAME = "clearFingers";
			try {
				rdoLeftLittle.Checked = false;
				rdoLeftRing.Checked = false;
				rdoLeftMiddle.Checked = false;
				rdoLeftIndex.Checked = false;
				rdoLeftThumb.Checked = false;
				rdoRightLittle.Checked = false;
				rdoRightRing.Checked = false;
				rdoRightMiddle.Checked = false;
				rdoRightIndex.Checked = false;
				rdoRightThumb.Checked = false;
				btnEnroll.Enabled = true;
				btnClose.Enabled = true;
				picFingerImage.BackgroundImage = null;
				picFingerImage.Image = null;
				lblWaiting.Text = "";
				lblPrompt.Text = "Select a finger.";
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Serializes the feature set and shows the ToString of the service's Identify result in a
		/// message box. Errors are shown rather than rethrown, and they carry an empty method name.
		/// </summary>
		private void TestIdentify(DPFP.FeatureSet features, int clientTypeID) {
			string METHOD_NAME = "";
			try {
				byte[] serializedTemplace = new byte[features.Size];
				features.Serialize(ref serializedTemplace);
				MessageBox.Show(Task.Run(() => { return DigitalPersonaBiometricsServiceWrapper.Identify(Server, serializedTemplace, clientTypeID); }).Result.ToString());



			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlEx) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		
		/// <summary>
		/// The radio buttons are positioned on the form in an 'untraditional' order,
		/// so each one is mapped to its finger id explicitly.
		/// 
		/// id | fingerName
		/// 0  Undefined
		/// 1  Right Index
		/// 2  Right Middle
		/// 3  Right Ring	
		/// 4  Right Little
		/// 5  Right Thumb
		/// 6  Left Index
		/// 7  Left Middle
		/// 8  Left Ring
		/// 9  Left Little
		/// 10 Left Thumb
		/// </summary>
		/// <returns></returns>
		private int getSelectedFinger() {
			// Returns 0 when no button is checked. Each check overwrites the value, so if several
			// were checked, the last match in this order would win. For example, only rdoLeftIndex
			// checked gives 6.
			string METHOD_NAME = "getSelectedFinger";
			try {
				int selectedFinger = 0;
				if (rdoRightLittle.Checked) {
					selectedFinger = 4;
				}
				if (rdoRightRing.Checked) {
					selectedFinger = 3;
				}
				if (rdoRightMiddle.Checked) {
					selectedFinger = 2;
				}
				if (rdoRightIndex.Checked) {
					selectedFinger = 1;
				}
				if (rdoRightThumb.Checked) {
					selectedFinger = 5;
				}
				if (rdoLeftLittle.Checked) {
					selectedFinger = 9;
				}
				if (rdoLeftRing.Checked) {
					selectedFinger = 8;
				}
				if (rdoLeftMiddle.Checked) {
					selectedFinger = 7;
				}
				if (rdoLeftIndex.Checked) {
					selectedFinger = 6;
				}
				if (rdoLeftThumb.Checked) {
					selectedFinger = 10;
				}
				return selectedFinger;
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Starts checking for the scan
		/// </summary>
		protected void Start() {
			string METHOD_NAME = "Start()";
			try {
				// Before Init, Capturer is null and this does nothing. A StartCapture failure is
				// reported in the prompt instead of being thrown.
				if (Capturer != null) {
					try {
						Capturer.StartCapture();
						SetPrompt("Place the selected finger onto the reader.");
					}
					catch {
						SetPrompt("Can't initiate capture!");
					}
				}
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Ends checking for the scan
		/// </summary>
		protected void Stop() {
			string METHOD_NAME = "Stop()";
			try {
				// Called from Process on the capture callback and from FormClosed. Before any
				// Init, it does nothing. A StopCapture failure is reported in the prompt, and the
				// buttons are then left as they were.
				if (Capturer != null) {
					try {
						Capturer.StopCapture();
						Invoke(new Function(delegate () {
							btnEnroll.Enabled = true;
							btnClose.Enabled = true;
						}));
					}
					catch {
						SetPrompt("Can't terminate capture!");
					}
				}
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		/// <summary>
		/// Set the prompt of the form (i.e.: Place the finger...)
		/// </summary>
		/// <param name="prompt"></param>
		protected void SetPrompt(string prompt) {
			string METHOD_NAME = "SetPrompt";
			try {
				Invoke(new Function(delegate () {
					// The asterisk sound plays with every prompt change, including each radio
					// button change.
					SystemSounds.Asterisk.Play();
					lblPrompt.Text = prompt;
				}));
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}
		private void DigitalPersonaFingerEnrollment_FormClosed(object sender, FormClosedEventArgs e) {
			string METHOD_NAME = "DigitalPersonaFingerEnrollment_FormClosed";
			try {
				// Stops the reader so that capture callbacks stop reaching the closed form.
				Stop();
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlEx) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			// Only Enroller is cleared here; Capturer is left as it is.
			Enroller = null;
			base.Dispose(disposing);
		}

		/// <summary>
		/// Called by the capture component for each completed sample, with Capture being the
		/// capture object rather than the Capture class. Errors are rethrown to that caller instead
		/// of being shown.
		/// </summary>
		public void OnComplete(object Capture, string ReaderSerialNumber, DPFP.Sample Sample) {
			string METHOD_NAME = "OnComplete";
			try {
				if (!Process(Sample)) {
					SetPrompt("Scan the same fingerprint again.");
				}
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				throw nex;
			}
			catch (SqlException sqlEx) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
			}
			catch (Exception ex) {
				throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
			}
		}

		/// <summary>
		/// Empty handlers exist because the EventHandler interface requires them.
		/// </summary>
		public void OnFingerGone(object Capture, string ReaderSerialNumber) {
		}

		public void OnFingerTouch(object Capture, string ReaderSerialNumber) {
		}

		public void OnReaderConnect(object Capture, string ReaderSerialNumber) {
		}

		public void OnReaderDisconnect(object Capture, string ReaderSerialNumber) {
		}

		public void OnSampleQuality(object Capture, string ReaderSerialNumber, DPFP.Capture.CaptureFeedback CaptureFeedback) {
		}

		private void DigitalPersonaFingerEnrollment_Load(object sender, EventArgs e) {

		}

		private void btnClose_Click(object sender, EventArgs e) {
			string METHOD_NAME = "btnClose_Click";
			try {
				// Close raises FormClosed, which calls Stop on any running capture.
				Close();
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlEx) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		private void btnTest_Click(object sender, EventArgs e) {
			string METHOD_NAME = "btnTest_Click";
			try {
				// Opens the identification dialog modally for this form's client type. A form
				// shown with ShowDialog is not disposed when it closes, so it is disposed
				// explicitly.
				DigitalPersonaFingerIdentify dpIdentify = new DigitalPersonaFingerIdentify(Server, ClientTypeID, FingerprintSearchMode.Identify, 0);
				dpIdentify.ShowDialog();
				dpIdentify.Dispose();

			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (SqlException sqlEx) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		/// <summary>
		/// Shared by all ten radio buttons. CheckedChanged fires for both checking and unchecking,
		/// so switching fingers runs this twice, and clearFingers triggers it for the button it
		/// unchecks.
		/// </summary>
		private void rdoFingers_CheckedChanged(object sender, EventArgs e) {
			string METHOD_NAME = "rdoFingers_CheckedChanged";
			try {
				SetPrompt("Select Start Enrollment.");
			}
			catch (TortaraException nex) {
				nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
				Error.Show(nex);
			}
			catch (Exception ex) {
				Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
			}
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// InitializeComponent never assigns this, so the null check in Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private GroupBox groupBox2;
		private NPictureBox picFingerImage;
		private NButton btnEnroll;
		private GroupBox groupBox1;
		private NButton btnClose;
		private RadioButton rdoRightLittle;
		private RadioButton rdoRightRing;
		private RadioButton rdoRightMiddle;
		private RadioButton rdoRightIndex;
		private RadioButton rdoRightThumb;
		private RadioButton rdoLeftThumb;
		private RadioButton rdoLeftIndex;
		private RadioButton rdoLeftMiddle;
		private RadioButton rdoLeftRing;
		private RadioButton rdoLeftLittle;
		private NPictureBox picHands;
		private NLabel lblPrompt;
		private NLabel lblWaiting;

		/// <summary>
		/// Designer layout. All ten radio buttons are placed in groupBox1 over the picHands image,
		/// which makes them one exclusive group, and all share rdoFingers_CheckedChanged. Both
		/// buttons start disabled until the constructor enables them.
		/// </summary>
		private void InitializeComponent() {
			this.groupBox2 = new GroupBox();
			this.lblWaiting = new NLabel();
			this.picFingerImage = new NPictureBox();
			this.btnEnroll = new NButton();
			this.groupBox1 = new GroupBox();
			this.lblPrompt = new NLabel();
			this.btnClose = new NButton();
			this.rdoRightLittle = new RadioButton();
			this.rdoRightRing = new RadioButton();
			this.rdoRightMiddle = new RadioButton();
			this.rdoRightIndex = new RadioButton();
			this.rdoRightThumb = new RadioButton();
			this.rdoLeftThumb = new RadioButton();
			this.rdoLeftIndex = new RadioButton();
			this.rdoLeftMiddle = new RadioButton();
			this.rdoLeftRing = new RadioButton();
			this.rdoLeftLittle = new RadioButton();
			this.picHands = new NPictureBox();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picFingerImage)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picHands)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lblWaiting);
			this.groupBox2.Controls.Add(this.picFingerImage);
			this.groupBox2.Controls.Add(this.btnEnroll);
			this.groupBox2.Dock = DockStyle.Left;
			this.groupBox2.Location = new Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(318, 401);
			this.groupBox2.TabIndex = 10;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Finger Image";
			// 
			// lblWaiting
			// 
			this.lblWaiting.AssociatedLabel = null;
			this.lblWaiting.IsDataLabel = false;
			this.lblWaiting.Location = new Point(143, 382);
			this.lblWaiting.Name = "lblWaiting";
			this.lblWaiting.Required = false;
			this.lblWaiting.Size = new Size(167, 13);
			this.lblWaiting.TabIndex = 5;
			// 
			// picFingerImage
			// 
			this.picFingerImage.BackgroundImageLayout = ImageLayout.Stretch;
			this.picFingerImage.Location = new Point(7, 14);
			this.picFingerImage.Name = "picFingerImage";
			this.picFingerImage.Size = new Size(303, 356);
			this.picFingerImage.TabIndex = 3;
			this.picFingerImage.TabStop = false;
			// 
			// btnEnroll
			// 
			this.btnEnroll.AssociatedLabel = null;
			this.btnEnroll.AssociatedMenuName = null;
			this.btnEnroll.ButtonFunction = default(NButton.ButtonType);
			this.btnEnroll.Enabled = false;
			this.btnEnroll.FlatStyle = FlatStyle.System;
			this.btnEnroll.Location = new Point(7, 374);
			this.btnEnroll.Name = "btnEnroll";
			this.btnEnroll.Required = false;
			this.btnEnroll.Size = new Size(94, 23);
			this.btnEnroll.TabIndex = 4;
			this.btnEnroll.Text = "Start Enrollment";
			this.btnEnroll.UseVisualStyleBackColor = true;
			this.btnEnroll.Click += new System.EventHandler(this.btnEnroll_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblPrompt);
			this.groupBox1.Controls.Add(this.btnClose);
			this.groupBox1.Controls.Add(this.rdoRightLittle);
			this.groupBox1.Controls.Add(this.rdoRightRing);
			this.groupBox1.Controls.Add(this.rdoRightMiddle);
			this.groupBox1.Controls.Add(this.rdoRightIndex);
			this.groupBox1.Controls.Add(this.rdoRightThumb);
			this.groupBox1.Controls.Add(this.rdoLeftThumb);
			this.groupBox1.Controls.Add(this.rdoLeftIndex);
			this.groupBox1.Controls.Add(this.rdoLeftMiddle);
			this.groupBox1.Controls.Add(this.rdoLeftRing);
			this.groupBox1.Controls.Add(this.rdoLeftLittle);
			this.groupBox1.Controls.Add(this.picHands);
			this.groupBox1.Dock = DockStyle.Left;
			this.groupBox1.Location = new Point(318, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(438, 401);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Finger Selection";
			// 
			// lblPrompt
			// 
			this.lblPrompt.AssociatedLabel = null;
			this.lblPrompt.AutoSize = true;
			this.lblPrompt.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblPrompt.ForeColor = Color.Red;
			this.lblPrompt.IsDataLabel = false;
			this.lblPrompt.Location = new Point(7, 377);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Required = false;
			this.lblPrompt.Size = new Size(116, 20);
			this.lblPrompt.TabIndex = 23;
			this.lblPrompt.Text = "Select a Finger";
			// 
			// btnClose
			// 
			this.btnClose.AssociatedLabel = null;
			this.btnClose.AssociatedMenuName = null;
			this.btnClose.ButtonFunction = default(NButton.ButtonType);
			this.btnClose.Enabled = false;
			this.btnClose.FlatStyle = FlatStyle.System;
			this.btnClose.Location = new Point(337, 374);
			this.btnClose.Name = "btnClose";
			this.btnClose.Required = false;
			this.btnClose.Size = new Size(94, 23);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// rdoRightLittle
			// 
			this.rdoRightLittle.AutoSize = true;
			this.rdoRightLittle.Location = new Point(412, 110);
			this.rdoRightLittle.Name = "rdoRightLittle";
			this.rdoRightLittle.Size = new Size(14, 13);
			this.rdoRightLittle.TabIndex = 22;
			this.rdoRightLittle.TabStop = true;
			this.rdoRightLittle.UseVisualStyleBackColor = true;
			this.rdoRightLittle.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoRightRing
			// 
			this.rdoRightRing.AutoSize = true;
			this.rdoRightRing.Location = new Point(378, 64);
			this.rdoRightRing.Name = "rdoRightRing";
			this.rdoRightRing.Size = new Size(14, 13);
			this.rdoRightRing.TabIndex = 21;
			this.rdoRightRing.TabStop = true;
			this.rdoRightRing.UseVisualStyleBackColor = true;
			this.rdoRightRing.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoRightMiddle
			// 
			this.rdoRightMiddle.AutoSize = true;
			this.rdoRightMiddle.Location = new Point(337, 41);
			this.rdoRightMiddle.Name = "rdoRightMiddle";
			this.rdoRightMiddle.Size = new Size(14, 13);
			this.rdoRightMiddle.TabIndex = 20;
			this.rdoRightMiddle.TabStop = true;
			this.rdoRightMiddle.UseVisualStyleBackColor = true;
			this.rdoRightMiddle.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoRightIndex
			// 
			this.rdoRightIndex.AutoSize = true;
			this.rdoRightIndex.Location = new Point(300, 60);
			this.rdoRightIndex.Name = "rdoRightIndex";
			this.rdoRightIndex.Size = new Size(14, 13);
			this.rdoRightIndex.TabIndex = 19;
			this.rdoRightIndex.TabStop = true;
			this.rdoRightIndex.UseVisualStyleBackColor = true;
			this.rdoRightIndex.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoRightThumb
			// 
			this.rdoRightThumb.AutoSize = true;
			this.rdoRightThumb.Location = new Point(229, 174);
			this.rdoRightThumb.Name = "rdoRightThumb";
			this.rdoRightThumb.Size = new Size(14, 13);
			this.rdoRightThumb.TabIndex = 18;
			this.rdoRightThumb.TabStop = true;
			this.rdoRightThumb.UseVisualStyleBackColor = true;
			this.rdoRightThumb.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoLeftThumb
			// 
			this.rdoLeftThumb.AutoSize = true;
			this.rdoLeftThumb.Location = new Point(199, 174);
			this.rdoLeftThumb.Name = "rdoLeftThumb";
			this.rdoLeftThumb.Size = new Size(14, 13);
			this.rdoLeftThumb.TabIndex = 17;
			this.rdoLeftThumb.TabStop = true;
			this.rdoLeftThumb.UseVisualStyleBackColor = true;
			this.rdoLeftThumb.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoLeftIndex
			// 
			this.rdoLeftIndex.AutoSize = true;
			this.rdoLeftIndex.Location = new Point(130, 60);
			this.rdoLeftIndex.Name = "rdoLeftIndex";
			this.rdoLeftIndex.Size = new Size(14, 13);
			this.rdoLeftIndex.TabIndex = 16;
			this.rdoLeftIndex.TabStop = true;
			this.rdoLeftIndex.UseVisualStyleBackColor = true;
			this.rdoLeftIndex.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoLeftMiddle
			// 
			this.rdoLeftMiddle.AutoSize = true;
			this.rdoLeftMiddle.Location = new Point(91, 41);
			this.rdoLeftMiddle.Name = "rdoLeftMiddle";
			this.rdoLeftMiddle.Size = new Size(14, 13);
			this.rdoLeftMiddle.TabIndex = 15;
			this.rdoLeftMiddle.TabStop = true;
			this.rdoLeftMiddle.UseVisualStyleBackColor = true;
			this.rdoLeftMiddle.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoLeftRing
			// 
			this.rdoLeftRing.AutoSize = true;
			this.rdoLeftRing.Location = new Point(52, 64);
			this.rdoLeftRing.Name = "rdoLeftRing";
			this.rdoLeftRing.Size = new Size(14, 13);
			this.rdoLeftRing.TabIndex = 14;
			this.rdoLeftRing.TabStop = true;
			this.rdoLeftRing.UseVisualStyleBackColor = true;
			this.rdoLeftRing.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// rdoLeftLittle
			// 
			this.rdoLeftLittle.AutoSize = true;
			this.rdoLeftLittle.Location = new Point(19, 110);
			this.rdoLeftLittle.Name = "rdoLeftLittle";
			this.rdoLeftLittle.Size = new Size(14, 13);
			this.rdoLeftLittle.TabIndex = 13;
			this.rdoLeftLittle.TabStop = true;
			this.rdoLeftLittle.UseVisualStyleBackColor = true;
			this.rdoLeftLittle.CheckedChanged += new System.EventHandler(this.rdoFingers_CheckedChanged);
			// 
			// picHands
			// 
			this.picHands.BackgroundImage = Resources.MethaHands;
			this.picHands.BackgroundImageLayout = ImageLayout.Stretch;
			this.picHands.Location = new Point(6, 14);
			this.picHands.Name = "picHands";
			this.picHands.Size = new Size(426, 356);
			this.picHands.TabIndex = 12;
			this.picHands.TabStop = false;
			// 
			// DigitalPersonaFingerEnrollment
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(761, 401);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DigitalPersonaFingerEnrollment";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Fingerprint Enrollment";
			this.Load += new System.EventHandler(this.DigitalPersonaFingerEnrollment_Load);
			this.FormClosed += new FormClosedEventHandler(this.DigitalPersonaFingerEnrollment_FormClosed);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picFingerImage)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picHands)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
